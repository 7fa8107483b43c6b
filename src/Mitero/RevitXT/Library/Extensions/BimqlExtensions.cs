/*
 * Helpers that the BIM query form (007 Family/BIMQLForm) and its controller call, absent from the sources and
 * written from their callers: element helpers, the schedule's categories, string helpers, message boxes and the
 * Revit window's rectangle.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Mitero.RevitXT.Library.Extensions
{
    public static class BimqlExtensions
    {
        /// <summary>
        /// The room's number and name.
        /// </summary>
        public static string GetRoomDescription(this Autodesk.Revit.DB.Architecture.Room room)
        {
            return $"{room.Number} {room.Name}";
        }

        /// <summary>
        /// The space's number and name.
        /// </summary>
        public static string GetSpaceDescription(this Autodesk.Revit.DB.Mechanical.Space space)
        {
            return $"{space.Number} {space.Name}";
        }

        public static ElementId NewElementIdEx(this int id)
        {
            return new ElementId(id);
        }

        /// <summary>
        /// A new level at the given elevation.
        /// </summary>
        public static Level CreateLevel(this Document doc, double elevation)
        {
            return Level.Create(doc, elevation);
        }
    }
}

namespace Mitero.RevitXT.Library.Data
{
    public static partial class CategoryUtil
    {
        /// <summary>
        /// The schedule's category; INVALID for a multi-category schedule.
        /// </summary>
        public static List<BuiltInCategory> GetBuiltinCategories(UIDocument uidoc, ViewSchedule schedule)
        {
            return new List<BuiltInCategory> { (BuiltInCategory)schedule.Definition.CategoryId.IntegerValue };
        }
    }
}

namespace Mitero.Library.Extensions
{
    public static class BimqlStringExtensions
    {
        /// <summary>
        /// The same text, ignoring case and surrounding blanks.
        /// </summary>
        public static bool IsLike(this string value, string other)
        {
            return string.Equals((value ?? string.Empty).Trim(), (other ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The text after the last x, or empty when x is absent.
        /// </summary>
        public static string GetAfterLast(this string value, string x)
        {
            int i = value.LastIndexOf(x, StringComparison.OrdinalIgnoreCase);
            return i < 0 ? string.Empty : value.Substring(i + x.Length);
        }

        /// <summary>
        /// The text after the n-th match of the pattern, or empty.
        /// </summary>
        public static string GetAfterNthOccurenceRex(this string value, string pattern, int n)
        {
            var matches = Regex.Matches(value, pattern);
            if (matches.Count < n) return string.Empty;
            var m = matches[n - 1];
            return value.Substring(m.Index + m.Length);
        }

        public static string[] Split(this string value, string pattern, RegexOptions options)
        {
            return Regex.Split(value, pattern, options);
        }

        public static int ToInt(this string value, int defaultValue)
        {
            int i;
            return int.TryParse(value, out i) ? i : defaultValue;
        }

        /// <summary>
        /// The text as it is stored in the settings: trimmed.
        /// </summary>
        public static string ToDB(this string value)
        {
            return (value ?? string.Empty).Trim();
        }
    }
}

namespace Mitero.Library
{
    public static partial class Messages
    {
        public static DialogResult ShowInfo(string message)
        {
            return ShowInfo(Locale._T("Information"), message);
        }

        public static DialogResult ShowInfo(string message, IWin32Window owner)
        {
            return ShowInfo(Locale._T("Information"), message, owner);
        }
    }

    public static partial class ProcessFocus
    {
        /// <summary>
        /// The window's rectangle as left, top, right, bottom (the primary screen when the window is unknown).
        /// </summary>
        public static List<int> GetRectangle(IntPtr handle)
        {
            var control = Control.FromHandle(handle);
            var r = control != null ? control.Bounds : Screen.PrimaryScreen.Bounds;
            return new List<int> { r.Left, r.Top, r.Right, r.Bottom };
        }
    }
}

namespace Mitero.Library.Utilities
{
    public static partial class FileUtility
    {
        public static bool IsFileReadOnlyMsg(string path)
        {
            return Mitero.RevitXT.Library.BelnetroExtensions.IsFileReadOnlyMsg(path);
        }
    }
}
