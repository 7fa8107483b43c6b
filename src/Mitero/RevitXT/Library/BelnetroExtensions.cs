/*
 * Helpers that the BELNETRO tools (002) call: translation of a text, a text shortened for a
 * menu item, the read-only check of a file before it is written, and
 * Revit's yes/no integers as booleans.
 */
using System.IO;
using Mitero.Library;

namespace Mitero.RevitXT.Library
{
    internal static class BelnetroExtensions
    {
        public static string _T(this string text)
        {
            return Locale._T(text);
        }

        /// <summary>The first length characters and "..." when the text is longer (length 0: all of it).</summary>
        public static string Shorten(this string text, int length)
        {
            return length <= 0 || text.Length <= length ? text : text.Substring(0, length) + "...";
        }

        /// <summary>True, after telling the user, when the file exists and is read-only.</summary>
        public static bool IsFileReadOnlyMsg(this string path)
        {
            if (!System.IO.File.Exists(path) || !new FileInfo(path).IsReadOnly) return false;
            Mitero.Library.Messages.ShowWarning(Locale._T("The file is read-only:") + " " + path, null);
            return true;
        }

        public static bool ToBool(this int value)
        {
            return value != 0;
        }

        public static int ToInt(this bool value)
        {
            return value ? 1 : 0;
        }
    }
}
