using System.IO;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.View.Models
{
    // A grid (of the model or a linked model) that SectionBoxEditorForm lists and fits the section box to.
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class GridModel
    {
        public Element RvtElement { get; set; }
        public string Name { get; set; }
        public string FileName { get; set; }

        public GridModel(Element element)
        {
            RvtElement = element as Grid;
            Name = RvtElement?.Name;
            FileName = Path.GetFileName(element?.Document?.PathName ?? "");
        }

        // The grid's box, moved by its link's transform when the grid stands in a linked model (as RoomData does).
        internal BoundingBoxXYZ GetBoundingBox(UIApplication uiapp)
        {
            var bbox = RvtElement.get_BoundingBox(null);
            var doc = RvtElement.Document;
            if (bbox != null && doc.IsLinked)
            {
                foreach (var inst in uiapp.ActiveUIDocument.Document.GetFromModel(BuiltInCategory.OST_RvtLinks))
                    if (inst is RevitLinkInstance li && li.GetRevitLinkType().Name.IsEqualTo(doc.Title))
                        bbox.Transform = li.GetTransform();
            }

            return bbox;
        }
    }
}
