/*
 * A small window with a title and one line of text, centred on a given point, shown while a tool
 * prepares its form; it stays until CloseDialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Mitero.Library.Forms
{
    public static class WaitingDialog
    {
        private static Form _form;

        public static void ShowOneLiner(string title, string text, int centerX, int centerY)
        {
            CloseDialog();
            _form = new Form
            {
                Text = title,
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ControlBox = false,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.Manual,
                ClientSize = new Size(260, 40)
            };
            _form.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            _form.Location = new Point(centerX - _form.Width / 2, centerY - _form.Height / 2);
            _form.Show();
            _form.Refresh();
        }

        public static void CloseDialog()
        {
            if (_form != null)
            {
                _form.Close();
                _form.Dispose();
                _form = null;
            }
        }
    }
}
