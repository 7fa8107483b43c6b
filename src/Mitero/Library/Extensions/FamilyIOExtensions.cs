/*
 * Helpers that the 007 family export/import tools call (absent from the sources, written from their callers):
 * a path ending with a given suffix, and a window handle as dialog owner.
 */
using System;
using System.Windows.Forms;

namespace Mitero.Library.Extensions
{
    public static class FamilyIOExtensions
    {
        /// <summary>
        /// The text with the suffix at its end, added when missing.
        /// </summary>
        public static string EnsureEndsWith(this string value, string suffix)
        {
            return value.EndsWith(suffix) ? value : value + suffix;
        }
    }
}

namespace Mitero.Library
{
    public static class WinEx
    {
        public static IWin32Window ToIWin32Window(this IntPtr handle)
        {
            return new WindowHandle(handle);
        }
    }
}
