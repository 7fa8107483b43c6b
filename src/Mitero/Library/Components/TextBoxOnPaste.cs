/*
 * Subclasses an existing TextBox's window to intercept paste messages. When the clipboard holds
 * text, commas are stripped, and the paste is applied only if the resulting box content passes
 * Math.IsNumeric; otherwise it is dropped.
 */
using System;
using System.Windows.Forms;

namespace Mitero.Library.Components
{
    /// <summary>
    /// A TextBox with OnPaste event.
    /// </summary>
    public class TextBoxOnPaste : NativeWindow
    {
        #region Constructors
        TextBox tb;
        private TextBoxOnPaste() { }
        public TextBoxOnPaste(System.Windows.Forms.TextBox tb)
        {
            this.tb = tb;
            // Reading tb.Handle creates the window handle if needed, so the subclass attaches to a
            // live window.
            this.AssignHandle(tb.Handle);
        }
        #endregion
        #region Constants
        const int WM_PASTE = 0x0302;
        #endregion
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PASTE && Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                string data = Clipboard.GetDataObject().GetData(DataFormats.Text).ToString();
                //commas are bad
                data = data.Replace(",", "");
                // The candidate is the text before the selection, then the pasted data, then the
                // text after the selection. For example, with "12" selected-free caret between
                // "12" and "34" and "5,6" pasted, the candidate is "125634".
                if (Math.IsNumeric(tb.Text.Substring(0, tb.SelectionStart) + data//new pasted text
            + tb.Text.Substring(tb.SelectionStart + tb.SelectionLength)))  // rest existing text
                    tb.SelectedText = data;
                // Returning without calling the base procedure suppresses the default paste in
                // both cases. Non-text pastes fall through to the base handling.
                return;
            }
            base.WndProc(ref m);
        }
    }

}
