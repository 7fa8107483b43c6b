/*
 * The window of the running program (Revit), used as the owner of the tools' dialogs.
 */
using System.Diagnostics;

namespace Mitero.Library
{
    public static partial class ProcessFocus
    {
        public static WindowHandle GetCurrentProcessHandle()
        {
            return new WindowHandle(Process.GetCurrentProcess().MainWindowHandle);
        }

        /// <summary>
        /// Opens the file or folder with the program the system gives it.
        /// </summary>
        public static void ProcessStartEx(string path)
        {
            Process.Start(path);
        }
    }
}
