/*
 * A modal prompt for one line of text: an icon, a bold caption, the prompt, a text box filled from
 * value, and OK and Cancel buttons with the caller's texts. value takes the edited text only when
 * the result is OK.
 */
using System.Drawing;
using System.Windows.Forms;
using Mitero.Library.Extensions;

namespace Mitero.Library.Forms
{
    public static class BetterInputBox
    {
        public static DialogResult ShowDialog(string title, string caption, string prompt, string okText, string cancelText, Image icon, ref string value)
        {
            // The using block disposes the form and its controls once ShowDialog returns, because
            // a form shown modally is not disposed when it closes.
            using (var form = new Form())
            {
                // s is one pixel scaled to the screen and rounded, so it is 1 at 96 and 120 DPI
                // (1.25 rounds to 1) and 2 at 192 DPI; every position and size below is multiplied
                // by it.
                int s = UiExtensions.ScaleForm(1);
                var picture = new PictureBox { Image = icon, SizeMode = PictureBoxSizeMode.Zoom, Bounds = new Rectangle(10 * s, 10 * s, 32 * s, 32 * s) };
                var captionLabel = new Label { Text = caption, AutoSize = true, Location = new Point(52 * s, 10 * s) };
                captionLabel.Font = new Font(captionLabel.Font, FontStyle.Bold);
                var promptLabel = new Label { Text = prompt, AutoSize = true, Location = new Point(52 * s, 30 * s) };
                var textBox = new TextBox { Text = value, Bounds = new Rectangle(52 * s, 52 * s, 330 * s, 20 * s), Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
                // A button with a DialogResult closes the modal form when clicked, and that value
                // becomes the result of ShowDialog.
                var buttonOk = new Button { Text = okText, DialogResult = DialogResult.OK, Bounds = new Rectangle(226 * s, 84 * s, 75 * s, 23 * s), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
                var buttonCancel = new Button { Text = cancelText, DialogResult = DialogResult.Cancel, Bounds = new Rectangle(307 * s, 84 * s, 75 * s, 23 * s), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };

                form.Text = title;
                form.ClientSize = new Size(392 * s, 117 * s);
                form.Controls.AddRange(new Control[] { picture, captionLabel, promptLabel, textBox, buttonOk, buttonCancel });
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                // Enter clicks OK and Escape clicks Cancel, so the keyboard ends the prompt with
                // the same results as the buttons.
                form.AcceptButton = buttonOk;
                form.CancelButton = buttonCancel;
                // With the prefilled text selected, the first keystroke replaces it.
                textBox.SelectAll();

                // Blocks until the form closes; closing it from the title bar gives Cancel.
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The text is read before the form is disposed; on any other result the
                    // caller's value stays as passed in.
                    value = textBox.Text;
                }
                return result;
            }
        }
    }
}
