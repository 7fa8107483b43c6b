/*
 * A controller whose Execute does nothing, so running it changes neither the document nor the
 * selection.
 */
namespace Mitero.RevitXT.Geometry.Controllers
{
    using Mitero.RevitXT.Library.Controllers;

    internal class SelectController : RvtController
    {
        internal SelectController(Autodesk.Revit.UI.UIApplication uiapp) : base(uiapp)
        {
        }

        public override void Execute()
        {

        }
    }
}
