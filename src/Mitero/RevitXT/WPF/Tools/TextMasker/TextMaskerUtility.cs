/*
 * Geometry helpers that turn a bounding box's footprint into a closed rectangular curve loop.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;

namespace Mitero.RevitXT.WPF.Tools.TextMasker
{
    internal static class TextMaskerUtility
    {
        /// <summary>
        /// All corners lie at the box's minimum Z and are ordered so that consecutive points trace
        /// the rectangle's edges.
        /// </summary>
        public static List<XYZ> BottomCorners(this BoundingBoxXYZ bbx)
        {
            return new List<XYZ>
      {
        bbx.Min,
        new XYZ(bbx.Min.X, bbx.Max.Y, bbx.Min.Z),
        new XYZ(bbx.Max.X, bbx.Max.Y, bbx.Min.Z),
        new XYZ(bbx.Max.X, bbx.Min.Y, bbx.Min.Z)
      };
        }

        /// <summary>
        /// Joins consecutive points with lines and, when close is set, adds a line from last to
        /// first. Repeated consecutive points make Line.CreateBound throw.
        /// </summary>
        public static IEnumerable<CurveLoop> ToCurveLoopList(this IEnumerable<XYZ> Points, bool close = false)
        {
            List<Curve> list = new List<Curve>();
            for (int i = 1; i < Points.Count(); i++)
            {
                list.Add(Line.CreateBound(Points.ElementAt(i - 1), Points.ElementAt(i)));
            }
            if (close)
            {
                list.Add(Line.CreateBound(Points.ElementAt(Points.Count() - 1), Points.ElementAt(0)));
            }
            return new List<CurveLoop>
      {
        CurveLoop.Create(list)
      };
        }
    }
}
