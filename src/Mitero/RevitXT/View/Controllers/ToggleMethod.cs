/*
 * Names three view toggles: transparency, isolate and halftone.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.View.Controllers
{
    internal enum ToggleMethod
    {
        Transparency,
        Isolate,
        Halftone
    }
}
