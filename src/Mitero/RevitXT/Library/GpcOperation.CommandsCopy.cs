/*
 * Names the four boolean operations for combining polygons: difference, intersection, exclusive-or
 * and union.
 */
using Newtonsoft.Json;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Library
{
    public enum GpcOperation
    {
        Difference,
        Intersection,
        XOr,
        Union
    }
}
