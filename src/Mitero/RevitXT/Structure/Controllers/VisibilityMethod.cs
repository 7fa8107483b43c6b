/*
 * Names four display changes in two opposing pairs: obscured or unobscured, and solid or
 * wireframe.
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Structure.Controllers
{
    internal enum VisibilityMethod
    {
        MakeUnobscured,
        MakeObscured,
        MakeSolid,
        MakeWireframe
    }
}
