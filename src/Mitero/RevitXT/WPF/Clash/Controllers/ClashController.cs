/*
 * The clash tool's controller: the Revit context that the clash form's requests run in.
 */
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library.Controllers;

namespace Mitero.RevitXT.WPF.Clash.Controllers
{
    internal class ClashController : RvtController
    {
        public ClashController(UIApplication uiapp) : base(uiapp)
        {
        }
    }
}
