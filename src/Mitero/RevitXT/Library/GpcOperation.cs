/*
 * Polygon Boolean operations; the numbering differs from ClipType, where Intersection is zero.
 */
namespace Mitero.RevitXT.Library
{
    public enum GpcOperation
    {
        Difference,
        Intersection,
        XOr,
        Union
    };
}
