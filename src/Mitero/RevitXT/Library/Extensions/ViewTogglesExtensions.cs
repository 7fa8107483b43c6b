/*
 * Fits boxes and crop shapes to a view's own axes. GetAlignedBBX projects all eight corners of a
 * box onto the view's right, up and view directions and keeps the extremes on each axis.
 * CropViewToBoundingBox projects only the box's Min and Max onto the view plane and sets a
 * four-line rectangular crop loop.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library.Extensions
{
    using View = Autodesk.Revit.DB.View;

    // View-aligned boxes for the crop region tools.
    public static class ViewTogglesExtensions
    {
        /// <summary>
        /// The smallest box along the view's right, up and view directions that holds the box.
        /// </summary>
        public static BoundingBoxXYZ GetAlignedBBX(this BoundingBoxXYZ bb, View view)
        {
            XYZ[] axes = { view.RightDirection, view.UpDirection, view.ViewDirection };
            List<XYZ> corners = new List<XYZ>();
            foreach (double x in new[] { bb.Min.X, bb.Max.X })
                foreach (double y in new[] { bb.Min.Y, bb.Max.Y })
                    foreach (double z in new[] { bb.Min.Z, bb.Max.Z })
                        corners.Add(new XYZ(x, y, z));
            // min[i] and max[i] are the smallest and largest corner coordinates along axis i; for
            // a view aligned with the world axes they equal bb.Min and bb.Max.
            double[] min = axes.Select(a => corners.Min(c => a.DotProduct(c))).ToArray();
            double[] max = axes.Select(a => corners.Max(c => a.DotProduct(c))).ToArray();
            // Recombines the per-axis extremes into points along the three view directions.
            return new BoundingBoxXYZ
            {
                Min = axes[0] * min[0] + axes[1] * min[1] + axes[2] * min[2],
                Max = axes[0] * max[0] + axes[1] * max[1] + axes[2] * max[2]
            };
        }

        /// <summary>
        /// Crops the view to the rectangle in its plane that the box's corners span.
        /// </summary>
        public static void CropViewToBoundingBox(this BoundingBoxXYZ bb, View view)
        {
            XYZ r = view.RightDirection;
            XYZ u = view.UpDirection;
            // Every corner gets the depth of bb.Min along the view direction, so the loop lies in
            // one plane.
            XYZ d = view.ViewDirection * view.ViewDirection.DotProduct(bb.Min);
            // Min and Max are taken so r0 ≤ r1 and u0 ≤ u1 even when an axis points against the
            // world axes.
            double r0 = System.Math.Min(r.DotProduct(bb.Min), r.DotProduct(bb.Max));
            double r1 = System.Math.Max(r.DotProduct(bb.Min), r.DotProduct(bb.Max));
            double u0 = System.Math.Min(u.DotProduct(bb.Min), u.DotProduct(bb.Max));
            double u1 = System.Math.Max(u.DotProduct(bb.Min), u.DotProduct(bb.Max));
            // Corners in the right/up frame: (r0,u0), (r1,u0), (r1,u1), (r0,u1).
            XYZ[] p = { r * r0 + u * u0 + d, r * r1 + u * u0 + d, r * r1 + u * u1 + d, r * r0 + u * u1 + d };
            List<Curve> curves = new List<Curve>();
            // The modulo joins the last corner back to the first, closing the loop.
            for (int i = 0; i < 4; i++)
                curves.Add(Line.CreateBound(p[i], p[(i + 1) % 4]));
            view.CropBoxActive = true;
            view.CropBoxVisible = true;
            view.GetCropRegionShapeManager().SetCropShape(CurveLoop.Create(curves));
        }
    }
}
