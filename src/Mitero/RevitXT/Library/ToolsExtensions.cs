/*
 * Helpers that the 006 tools call on numbers and elements.
 */
using System;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library
{
    public static class ToolsExtensions
    {
        /// <summary>
        /// Feet to metres; apply twice for areas and three times for volumes.
        /// </summary>
        public static double F2M(this double feet)
        {
            return feet * 0.3048;
        }

        /// <summary>
        /// Whether the text holds the part, ignoring case.
        /// </summary>
        public static bool ContainsIgnoreCase(this string value, string part)
        {
            return value != null && value.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// The element as the user knows it: category, name and id.
        /// </summary>
        public static string GetElementDescription(this Element element)
        {
            return string.Format("{0}: {1} [{2}]", element.Category == null ? string.Empty : element.Category.Name, element.Name, element.Id);
        }
    
        /// <summary>
        /// The point a solid is tagged at: its centroid.
        /// </summary>
        public static XYZ GetPoint(this Solid solid)
        {
            return solid.ComputeCentroid();
        }
    }
}

namespace Mitero.Library.Extensions
{
    public static class ToolsStringExtensions
    {
        /// <summary>
        /// The number with its sign turned.
        /// </summary>
        public static double Negate(this double value)
        {
            return -value;
        }

        /// <summary>
        /// The text as a long integer, 0 when it is none.
        /// </summary>
        public static long ToLongEx(this string value)
        {
            return value.ToLongEx(0L);
        }
    }
}
