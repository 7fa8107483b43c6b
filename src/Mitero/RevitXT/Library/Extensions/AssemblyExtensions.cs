/*
 * Helpers that the assembly, duplicate sheet and tagging tools call: the closest element along a
 * ray in a 3D view and the number in a sheet number.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library.Extensions
{
    public static class AssemblyExtensions
    {
        /// <summary>
        /// Finds the element nearest to point along direction in the 3D view (another element
        /// than e); true when one is found.
        /// </summary>
        public static bool GetAnyClosestElement(this Element e, XYZ point, View3D view3D, XYZ direction, out Element closest)
        {
            closest = e.Document.FindReferencesWithContextByDirection(point, direction, view3D)
                .OrderBy(r => r.Proximity)
                .Select(r => e.Document.GetElement(r.GetReference().ElementId))
                .FirstOrDefault(x => x != null && x.Id != e.Id);
            return closest != null;
        }

        /// <summary>
        /// The last run of digits in the text ("A-101" gives "101"), or an empty string.
        /// </summary>
        public static string GetNumber(this string value)
        {
            MatchCollection matches = Regex.Matches(value ?? string.Empty, @"\d+");
            return matches.Count > 0 ? matches[matches.Count - 1].Value : string.Empty;
        }
    }
}
