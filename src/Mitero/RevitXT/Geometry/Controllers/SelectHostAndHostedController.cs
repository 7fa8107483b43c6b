/*
 * Widens the current selection to the selected elements plus their hosts and their hosted
 * elements, as found by Selection.GetHosts and Selection.GetHosted.
 */
namespace Mitero.RevitXT.Geometry.Controllers
{
    using System.Collections.Generic;
    using Autodesk.Revit.DB;
    using Mitero.RevitXT.Library;
    using Mitero.RevitXT.Library.Controllers;
    using Mitero.RevitXT.Library.Extensions;

    internal class SelectHostAndHostedController : RvtController
    {
        internal SelectHostAndHostedController(Autodesk.Revit.UI.UIApplication uiapp) : base(uiapp)
        {
        }

        public override void Execute()
        {
            List<Element> selected = RvtSelection.GetElements(Doc);
            List<Element> hosts    = Selection.GetHosts(UiApp, selected);
            List<Element> hosted   = Selection.GetHosted(UiApp, selected);

            // The originals, then their hosts, then the hosted elements are combined. This code
            // does not remove an element that appears in more than one list.
            List<Element> total = new List<Element>();
            total.AddRange(selected);
            total.AddRange(hosts);
            total.AddRange(hosted);

            RvtSelection.ClearSelection();
            RvtSelection.Add(total);
        }
    }
}
