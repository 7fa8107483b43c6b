/*
 * One purgeable item of a cleanup (a pattern, line style, view template, design option or link):
 * its name, the group it is listed under and its element id.
 */
using Autodesk.Revit.DB;
using System.Reflection;

namespace Mitero.RevitXT.Family.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class LineCleanupModel
    {
        public string Name { get; set; }
        public string Group { get; set; }
        public ElementId RvtId { get; set; }

        /// <summary>
        /// Built-in items (negative ids, such as the built-in line styles) cannot be deleted.
        /// </summary>
        public bool IsReadOnly(Document doc)
        {
            return RvtId.Value < 0;
        }
    }
}
