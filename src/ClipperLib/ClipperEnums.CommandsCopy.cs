/*
 * Option enums for polygon clipping and offsetting: the boolean operation, which polygon is the
 * subject or the clip, the fill rule, and the shape of offset ends and joins. EdgeSide and
 * Protects are flags, so ipBoth equals ipLeft | ipRight, which is 1 + 2 = 3.
 */
namespace ClipperLib
{
    public enum ClipType
    {
        ctIntersection,
        ctUnion,
        ctDifference,
        ctXor
    }

    internal enum Direction
    {
        dRightToLeft,
        dLeftToRight
    }

    [System.Flags]
    internal enum EdgeSide
    {
        esLeft = 1,
        esRight = 2
    }

    public enum EndType
    {
        etClosed,
        etButt,
        etSquare,
        etRound
    }

    public enum JoinType
    {
        jtSquare,
        jtRound,
        jtMiter
    }

    public enum PolyFillType
    {
        pftEvenOdd,
        pftNonZero,
        pftPositive,
        pftNegative
    }

    public enum PolyType
    {
        ptSubject,
        ptClip
    }

    [System.Flags]
    internal enum Protects
    {
        ipNone = 0,
        ipLeft = 1,
        ipRight = 2,
        ipBoth = 3
    }
}
