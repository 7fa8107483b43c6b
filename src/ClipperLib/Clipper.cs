/*
 * Enums for polygon clipping: the Boolean operation, whether a polygon is subject or clip, fill
 * rules, and joins and line ends for offsetting. The internal enums track edge direction and side
 * while clipping runs.
 */
using System;

namespace ClipperLib
{
    public enum ClipType { ctIntersection, ctUnion, ctDifference, ctXor };
    public enum PolyType { ptSubject, ptClip };

    //By far the most widely used filling rules for polygons are EvenOdd
    //and NonZero, sometimes called Alternate and Winding respectively.
    //https://en.wikipedia.org/wiki/Nonzero-rule
    public enum PolyFillType { pftEvenOdd, pftNonZero, pftPositive, pftNegative };

    public enum JoinType { jtSquare, jtRound, jtMiter };
    public enum EndType { etClosed, etButt, etSquare, etRound };

    internal enum Direction { dRightToLeft, dLeftToRight };

    [Flags]
    internal enum EdgeSide { esLeft = 1, esRight = 2 };

    /// <summary>
    /// ipBoth is ipLeft and ipRight combined.
    /// </summary>
    [Flags]
    internal enum Protects { ipNone = 0, ipLeft = 1, ipRight = 2, ipBoth = 3 };

} // End of ClipperLib namespace
