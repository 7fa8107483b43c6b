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
    }
}
