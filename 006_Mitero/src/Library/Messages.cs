/*
 * Message boxes shown by the tools, with their titles translated by the caller.
 */
using System.Windows.Forms;

namespace Mitero.Library
{
    public static class Messages
    {
        public static DialogResult ShowError(string title, string message, IWin32Window owner)
        {
            return MessageBox.Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    
        public static DialogResult ShowInfo(string title, string message)
        {
            return MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowYesNo(IWin32Window owner, string title, string message)
        {
            return MessageBox.Show(owner, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ShowWarning(string message, IWin32Window owner)
        {
            return MessageBox.Show(owner, message, Locale._T("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    
        public static DialogResult ShowClose(string title, string message, IWin32Window owner)
        {
            return MessageBox.Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
