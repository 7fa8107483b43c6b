/*
 * Controller of the copy-legend tool, written from its caller: the command needs only IsValid, true
 * when the selection holds a legend placed on a sheet (a viewport whose view is a legend), and
 * Cleanup.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Library.Controllers;

namespace Mitero.RevitXT.WPF.CopyLegend.Controllers
{
    internal class CopyLegendController : RvtController
    {
        public CopyLegendController(UIApplication uiapp) : base(uiapp)
        {
            IsValid = IsValid && RvtSelection.GetElements(Doc).OfType<Viewport>()
                .Any(vp => Doc.GetElement(vp.OwnerViewId) is ViewSheet && (Doc.GetElement(vp.ViewId) as Autodesk.Revit.DB.View)?.ViewType == ViewType.Legend);
        }
    }
}
