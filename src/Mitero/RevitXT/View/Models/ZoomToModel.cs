/*
 * Wraps a room, space or other Revit element as a row to list and zoom to. The constructor reads
 * the number, name, level, category and file name of the owning document once, falling back to
 * empty strings. It flags spatial elements that have no positive area as unplaced.
 */
using System.IO;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;

using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.View.Models
{
    // A room or space that ZoomToController lists and zooms to.
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class ZoomToModel
    {
        public Element RvtElement { get; set; }
        public string Number { get; set; }
        public string Name { get; set; }
        public string Level { get; set; }
        public string Category { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// Built on each read, e.g. Number "101" and Name "Office" give "101 Office"; an empty
        /// Number leaves a leading space.
        /// </summary>
        public string Description => $"{Number} {Name}";
        public bool IsUnplacedRoom { get; set; }

        public ZoomToModel(Element element)
        {
            RvtElement = element;
            Number = element.get_Parameter(BuiltInParameter.ROOM_NUMBER)?.AsString() ?? "";
            // Elements without a room-name value fall back to their Revit element name.
            Name = element.get_Parameter(BuiltInParameter.ROOM_NAME)?.AsString() ?? element.Name;
            Level = element.GetLevel()?.Name ?? "";
            Category = element.Category?.Name ?? "";
            FileName = Path.GetFileName(element.Document.PathName ?? "");
            // A room or space with no area is not placed or not enclosed.
            IsUnplacedRoom = element is SpatialElement se && se.Area <= 0;
        }

        internal BoundingBoxXYZ GetBoundingBox(UIApplication uiapp)
        {
            // Passing null asks for the element's model bounding box rather than the box for a
            // particular view.
            return RvtElement.get_BoundingBox(null);
        }
    }
}
