/*
 * A viewport of the duplicated sheet: the source viewport, the new viewport (or schedule
 * instance) and view, and the source viewport's box on the sheet.
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.View.Models
{
    internal class DuplicateSheetModel
    {
        public DuplicateSheetModel(Element viewportObj)
        {
            RvtViewportElement = viewportObj;
        }

        public Element RvtViewportElement { get; set; }

        public Element RvtDuplicatedViewportElement { get; set; }

        public Element RvtDuplicatedViewElement { get; set; }

        public BoundingBoxXYZ ViewportBB { get; set; }
    }
}
