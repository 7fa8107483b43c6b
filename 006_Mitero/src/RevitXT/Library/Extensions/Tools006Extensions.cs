/*
 * Helpers that the 006 tools call on numbers and elements.
 */
using System;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library
{
    public static class Tools006Extensions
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
        /// The category of the id in the document.
        /// </summary>
        public static Category ToCategory(this ElementId categoryId, Autodesk.Revit.UI.UIDocument uidoc)
        {
            return Category.GetCategory(uidoc.Document, categoryId);
        }

        /// <summary>
        /// The point a solid is tagged at: its centroid.
        /// </summary>
        public static XYZ GetPoint(this Solid solid)
        {
            return solid.ComputeCentroid();
        }

        /// <summary>
        /// Draws the element's lines in the view in the colour.
        /// </summary>
        public static void SetColor(this Element element, Autodesk.Revit.DB.View view, byte red, byte green, byte blue)
        {
            var overrides = view.GetElementOverrides(element.Id);
            overrides.SetProjectionLineColor(new Color(red, green, blue));
            view.SetElementOverrides(element.Id, overrides);
        }
    }
}

namespace Mitero.Library.Extensions
{
    public static class Tools006StringExtensions
    {
        /// <summary>
        /// The text as an integer, or the default value when it is none.
        /// </summary>
        public static int ToInt(this string value, int defaultValue)
        {
            int i;
            return int.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out i) ? i : defaultValue;
        }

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

        /// <summary>
        /// The text with the suffix at its end, added only when missing.
        /// </summary>
        public static string EnsureEndsWith(this string value, string suffix)
        {
            return value.EndsWith(suffix) ? value : value + suffix;
        }
    }
}
