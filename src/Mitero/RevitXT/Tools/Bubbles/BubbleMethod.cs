/*
 * Names the two bubble modes: picking a point or updating visibility.
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Tools.Bubbles
{
    internal enum BubbleMethod
    {
        PickPoint,
        UpdateVisibility,
    }
}
