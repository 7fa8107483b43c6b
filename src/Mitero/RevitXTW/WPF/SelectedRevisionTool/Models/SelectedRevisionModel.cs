/*
 * One cloud to draw: the selected element, the view (or sheet) it is clouded in, its box there and,
 * for a cloud on the sheet, the viewport showing it.
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXTW.WPF.SelectedRevisionTool.Models
{
    internal class SelectedRevisionModel
    {
        public SelectedRevisionModel(Element element)
        {
            RvtElement = element;
        }

        public Element RvtElement { get; set; }

        public View ModelView { get; set; }

        public BoundingBoxXYZ BoundBox { get; set; }

        public Viewport OwnedViewPort { get; set; }
    }
}
