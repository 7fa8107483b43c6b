/*
 * A message box with a warning icon and one button whose text the caller gives.
 */
using System.Drawing;
using System.Windows.Forms;
using Mitero.Library.Extensions;

namespace Mitero.Library.Forms
{
    public static class BetterMessageBox
    {
        public static DialogResult ShowWarning(string title, string message, string buttonText, IWin32Window owner)
        {
            using (var form = new Form())
            {
                int s = UiExtensions.ScaleForm(1);
                var picture = new PictureBox { Image = SystemIcons.Warning.ToBitmap(), SizeMode = PictureBoxSizeMode.Zoom, Bounds = new Rectangle(10 * s, 10 * s, 32 * s, 32 * s) };
                // MaximumSize with a height of 0 caps the width at 400 units and leaves the height
                // free, so a long message wraps and the label grows downward.
                var label = new Label { Text = message, AutoSize = true, MaximumSize = new Size(400 * s, 0), Location = new Point(52 * s, 12 * s) };
                var button = new Button { Text = buttonText, DialogResult = DialogResult.OK, AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };

                form.Text = title;
                form.Controls.AddRange(new Control[] { picture, label, button });
                // The width is at least 300 units, or the label's right edge plus a 10-unit margin
                // when that is wider; the height leaves 45 units below the taller of icon and
                // label for the button. At s = 1, a label ending at x 350 and y 60 gives 360 by
                // 105.
                form.ClientSize = new Size(System.Math.Max(300 * s, label.Right + 10 * s), System.Math.Max(picture.Bottom, label.Bottom) + 45 * s);
                // The button is placed only after ClientSize is known, 10 units in from the
                // bottom-right corner.
                button.Location = new Point(form.ClientSize.Width - button.Width - 10 * s, form.ClientSize.Height - button.Height - 10 * s);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.AcceptButton = button;
                // The one button serves as both Accept and Cancel, so Enter and Escape both close
                // the box with OK.
                form.CancelButton = button;
                // Without an owner the box is centred on the screen; with one it is centred on the
                // owner.
                return owner == null ? form.ShowDialog() : form.ShowDialog(owner);
            }
        }
    }
}
