/*
 * Message boxes shown by the tools, with their titles translated by the caller.
 */
using System.Windows.Forms;

namespace Mitero.Library
{
    public static partial class Messages
    {
        /// <summary>
        /// Error box tied to the given owner window, so it stays in front of that window; the
        /// caller supplies an already translated title.
        /// </summary>
        public static DialogResult ShowError(string title, string message, IWin32Window owner)
        {
            return MessageBox.Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Tells that a typed value is not accepted.
        /// </summary>
        public static DialogResult ShowErrorInput(string message)
        {
            // Unlike ShowError, the title is fixed: the "Error" key looked up through Locale,
            // which gives back the key itself when it has no translation.
            return MessageBox.Show(message, Locale._T("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    
        /// <summary>
        /// Writes the error to the log and shows it.
        /// </summary>
        public static void ShowLogError(string message)
        {
            // The message goes to the log first, so it is recorded before the modal box holds the
            // thread until the user closes it.
            MiteroLog.LogError(message);
            MessageBox.Show(message, Locale._T("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowInfo(string title, string message)
        {
            return MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Same as the two-argument ShowInfo, but owned by the given window.
        /// </summary>
        public static DialogResult ShowInfo(string title, string message, IWin32Window owner)
        {
            return MessageBox.Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // okText names the button; the standard box keeps its own OK.
        public static DialogResult ShowInfo(string title, string message, string okText, IWin32Window owner)
        {
            return ShowInfo(title, message, owner);
        }

        /// <summary>
        /// Returns DialogResult.Yes or DialogResult.No for the caller to branch on.
        /// </summary>
        public static DialogResult ShowYesNo(string title, string message)
        {
            return MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ShowYesNo(IWin32Window owner, string title, string message)
        {
            return MessageBox.Show(owner, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ShowWarning(string message, IWin32Window owner)
        {
            // The title is the translated "Warning" key; the caller passes only the text.
            return MessageBox.Show(owner, message, Locale._T("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    
        public static DialogResult ShowClose(string title, string message, IWin32Window owner)
        {
            // Exclamation shares its value with the Warning icon, so this box looks like
            // ShowWarning but keeps the caller's title.
            return MessageBox.Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static DialogResult ShowLogText(string title, string text)
        {
            // A null text is shown as an empty box instead of being passed on.
            return MessageBox.Show(text ?? string.Empty, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowYesNoCancel(IWin32Window owner, string title, string message)
        {
            // Three results: Yes, No or Cancel, which is also what closing the box gives.
            return MessageBox.Show(owner, message, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
    }
}
