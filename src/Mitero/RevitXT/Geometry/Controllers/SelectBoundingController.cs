/*
 * Replaces the current selection with the elements that Selection.GetFromBoundingBox returns for
 * the selected elements.
 */
namespace Mitero.RevitXT.Geometry.Controllers
{
    using System.Collections.Generic;
    using Autodesk.Revit.DB;
    using Mitero.RevitXT.Library;
    using Mitero.RevitXT.Library.Controllers;
    using Mitero.RevitXT.Library.Extensions;

    internal class SelectBoundingController : RvtController
    {
        internal SelectBoundingController(Autodesk.Revit.UI.UIApplication uiapp) : base(uiapp)
        {
        }

        public override void Execute()
        {
            List<Element> boundingElements = Selection.GetFromBoundingBox(Doc,
                RvtSelection.GetElements(Doc));
            // The selection is cleared first, so that afterwards it holds only the bounding
            // results.
            RvtSelection.ClearSelection();
            RvtSelection.Add(boundingElements);
        }
    }
}
