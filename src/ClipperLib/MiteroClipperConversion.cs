using Autodesk.Revit.DB;
using ClipperLib;
using System;

namespace ClipperLib
{
    internal class ClipperException : Exception
    {
        public ClipperException(string description) : base(description) { }
    }


    internal class ClipperConversion
    {
        const double _eps = 1e-9;
        const double _feet_to_mm = 304.79999999999995;

        /// <summary>
        /// The Clipper library supports only integral coordinates,
        /// no floating point ones, so we need to convert them.
        /// Represent linear units, e.g. feet, by integers.
        /// Angles cannot be represented like this.
        /// </summary>
        internal static Int64 ConvertFeetToMillimetres(double d)
        {
            // Out of laziness, we apply +0.5 for positive
            // and -0.5 for negative coordinates to round their
            // fractional part to zero:

            if (0 < d)
                return (_eps > d) ? 0L : (Int64)((_feet_to_mm * d) + 0.5);
            else
                return (_eps > -d) ? 0L : (Int64)((_feet_to_mm * d) - 0.5);
        }
        internal static double ConvertMillimetresToFeet(Int64 d)
        {
            return d / _feet_to_mm;
        }
        internal static IntPoint GetIntPoint(XYZ p)
        {
            return new IntPoint(ConvertFeetToMillimetres(p.X), ConvertFeetToMillimetres(p.Y));
        }
        internal static XYZ GetXyzPoint(IntPoint p)
        {
            return new XYZ(ConvertMillimetresToFeet(p.X), ConvertMillimetresToFeet(p.Y), 0);
        }
    }
}
