/*
 * Lists the four boolean operations: difference, intersection, exclusive or and union.
 */
namespace Mitero.RevitXT.Library {
    /// <summary>
    /// The possible boolean operations
    /// </summary>
    public enum GpcOperation {
        Difference,
        Intersection,
        XOr,
        Union
    };
}
