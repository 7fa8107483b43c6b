/*
 * A point of integral coordinates, the unit the clipping works in.
 */
using System;

namespace ClipperLib
{
    public struct IntPoint
    {
        public Int64 X;
        public Int64 Y;

        public IntPoint(Int64 x, Int64 y)
        {
            this.X = x;
            this.Y = y;
        }
    }
}
