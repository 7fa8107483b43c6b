/*
 * Replaces the current selection with the elements that Selection.GetHosted finds hosted by the
 * selected elements.
 */
namespace Mitero.RevitXT.Geometry.Controllers
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Autodesk.Revit.DB;
    using Mitero.Library.Popups;
    using Mitero.RevitXT.Library;
    using Mitero.RevitXT.Library.Controllers;
    using Mitero.RevitXT.Library.Extensions;

    internal class SelectHosted : RvtController
    {
        internal SelectHosted(Autodesk.Revit.UI.UIApplication uiapp) : base(uiapp)
        {
        }

        public override void Execute()
        {
            // The selection is read before it is cleared, since clearing would leave nothing to
            // look up.
            List<Element> hosted = Selection.GetHosted(UiApp, RvtSelection.GetElements(Doc));
            RvtSelection.ClearSelection();
            RvtSelection.Add(hosted);
        }
    }
}
