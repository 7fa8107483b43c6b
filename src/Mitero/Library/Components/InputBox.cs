/*
 * Builds a new modal form on each call with a prompt, a text box prefilled from value, and OK and
 * Cancel buttons. value is overwritten with the edited text only when the result is OK.
 */
using Mitero.Library.Extensions;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Mitero.Library.Components{
    /// <summary>Shows Dialog that allows user to input value </summary>
    public class InputBox{
        public static DialogResult Show(string title, string promptText, string okText, string cancelText, ref string value, Form parent = null){
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;

            buttonOk.Text = okText;
            buttonCancel.Text = cancelText;
            // These DialogResult values close the modal form with that result, and AcceptButton
            // and CancelButton below also tie Enter and Escape to them.
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            buttonOk.UseVisualStyleBackColor = true;
            buttonCancel.UseVisualStyleBackColor = true;

            label.SetBounds(10, 10, 480, 12);
            textBox.SetBounds(10, 40, 480, 20);
            buttonOk.SetBounds(330, 87, 75, 23);
            buttonCancel.SetBounds(415, 87, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(UiExtensions.ScaleForm(500), UiExtensions.ScaleForm(120));
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // The width is set after the controls are added because only then is the AutoSize
            // label's right edge known; it becomes the scaled 300 or the label's right edge plus
            // 10, whichever is larger, and the right-anchored text box and buttons follow.
            form.ClientSize = new Size(System.Math.Max(UiExtensions.ScaleForm(300), label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            textBox.SelectAll();
            textBox.Focus();
            DialogResult dialogResult;
            // With a parent the dialog is owned by it and centred on it; otherwise it is centred
            // on the screen.
            if (parent != null) {
                form.StartPosition = FormStartPosition.CenterParent;
                dialogResult = form.ShowDialog(parent);
            } else {
                dialogResult = form.ShowDialog();
            }
            if(dialogResult == DialogResult.OK) {
                value = textBox.Text;
            }
            form.Dispose();
            return dialogResult;
        }
    }
}
