/*
 * Controller of the copy-legend tool, written from its callers: IsValid is true when the selection
 * holds a legend placed on a sheet (a viewport whose view is a legend). Sheets are the other
 * sheets of the document; Execute places the legend on each of the SelectedSheets at the same
 * point and with the same viewport type as on its own sheet.
 */
using System.Collections.Generic;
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
            Legend = IsValid ? RvtSelection.GetElements(Doc).OfType<Viewport>()
                .FirstOrDefault(vp => Doc.GetElement(vp.OwnerViewId) is ViewSheet && (Doc.GetElement(vp.ViewId) as Autodesk.Revit.DB.View)?.ViewType == ViewType.Legend) : null;
            IsValid = Legend != null;
            if (IsValid)
                Sheets = new FilteredElementCollector(Doc).OfClass(typeof(ViewSheet)).Cast<ViewSheet>()
                    .Where(s => s.Id != Legend.SheetId).OrderBy(s => s.SheetNumber).ToList();
            SelectedSheets = new List<ViewSheet>();
        }

        public Viewport Legend { get; private set; }
        public List<ViewSheet> Sheets { get; private set; }
        public List<ViewSheet> SelectedSheets { get; set; }

        public override void Execute()
        {
            foreach (var sheet in SelectedSheets)
            {
                var copy = Viewport.Create(Doc, sheet.Id, Legend.ViewId, Legend.GetBoxCenter());
                copy.ChangeTypeId(Legend.GetTypeId());
            }
        }
    }
}
