using System;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;
using Mitero.Library.Extensions;

namespace Mitero.RevitXT.Library
{
    public static class Math
    {
        public static XYZ IntersectLines(XYZ ps1, XYZ pe1, XYZ ps2, XYZ pe2)
        {
            double A1 = pe1.Y - ps1.Y;
            double B1 = ps1.X - pe1.X;
            double C1 = A1 * ps1.X + B1 * ps1.Y;

            double A2 = pe2.Y - ps2.Y;
            double B2 = ps2.X - pe2.X;
            double C2 = A2 * ps2.X + B2 * ps2.Y;
            double delta = A1 * B2 - A2 * B1;
            if (delta.EQ(0.0))
            {
                return null;
            }
            return new XYZ((B2 * C1 - B1 * C2) / delta, (A1 * C2 - A2 * C1) / delta, ps1.Z);
        }

        public static XYZ GetIntersectionWithPlane(XYZ planeOrigin, XYZ planePoint, XYZ startPoint, XYZ endPoint)
        {
            XYZ result = null;
            double A1 = planeOrigin.Y - planePoint.Y;
            double B1 = planePoint.X - planeOrigin.X;
            double C1 = planeOrigin.X * planePoint.Y - planePoint.X * planeOrigin.Y;
            double A2 = startPoint.Y - endPoint.Y;
            double B2 = endPoint.X - startPoint.X;
            double C2 = startPoint.X * endPoint.Y - endPoint.X * startPoint.Y;
            double delta = A1 * B2 - A2 * B1;
            if (!delta.EQ(0.0))
            {
                double x = (B1 * C2 - B2 * C1) / delta;
                double y = (A2 * C1 - A1 * C2) / delta;
                result = new XYZ(x, y, 0);
            }
            return result;
        }

        public static XYZ MinimizePoint(XYZ b1, XYZ b2)
        {
            return new XYZ(b1.X < b2.X ? b1.X : b2.X, b1.Y < b2.Y ? b1.Y : b2.Y, b1.Z < b2.Z ? b1.Z : b2.Z);
        }

        public static XYZ MaximizePoint(XYZ b1, XYZ b2)
        {
            return new XYZ(b1.X > b2.X ? b1.X : b2.X, b1.Y > b2.Y ? b1.Y : b2.Y, b1.Z > b2.Z ? b1.Z : b2.Z);
        }

        /// <summary>
        /// Retrieves the mid point between the two specified XYZ points
        /// </summary>
        /// <param name="p1"><c>XYZ</c> The first point</param>
        /// <param name="p2"><c>XYZ</c> The second point</param>
        /// <returns><c>XYZ</c> - The mid point</returns>
        public static XYZ GetMidPoint(XYZ p1, XYZ p2)
        {
            return (p1 + p2) / 2;
        }

        /// <summary>
        /// Retrieves the mid point for the bounding box object
        /// </summary>
        /// <param name="bbox"><c>BoundingBoxXYZ</c> The bounding box XYZ</param>
        /// <returns><c>XYZ</c> The mid point of the bounding box XYZ</returns>
        public static XYZ GetMidPoint(BoundingBoxXYZ bbox)
        {
            return bbox.GetMidPoint();
        }

        /// <summary>
        /// Retrieves the width of the Revit element
        /// </summary>
        /// <param name="doc"><c>Document</c> The Active Revit Document</param>
        /// <param name="elem">The Element to find the width of</param>
        /// <returns>Width of the Element</returns>
        public static double GetWidth(Document doc, Element elem)
        {
            var bb = elem.get_BoundingBox(doc.ActiveView);
            return bb.Max.X - bb.Min.X;
        }

        /// <summary>
        /// Retrieves the height of the Revit element
        /// </summary>
        /// <param name="doc"><c>Document</c> The Active Revit Document</param>
        /// <param name="elem">The Element to find the height of</param>
        /// <returns>Height of the Element</returns>
        public static double GetHeight(Document doc, Element elem)
        {
            var bb = elem.get_BoundingBox(doc.ActiveView);
            return bb.Max.Y - bb.Min.Y;
        }

        /// <summary>
        /// Returns angle on the XY Plane between <c>XYZ</c> points sp and ep, using the positive X axis as a reference, from 0 to <c>2*Pi</c>. 
        /// </summary>
        /// <param name="spt">Start point</param>
        /// <param name="ept">End point</param>
        /// <returns></returns>
        public static double AngleToX(XYZ spt, XYZ ept)
        {
            var vec = ept - spt;
            return new XYZ(1, 0, 0).AngleOnPlaneTo(vec, new XYZ(0, 0, 1));
        }

        /// <summary>
        /// Returns angle on the XY Plane between <c>XYZ</c> points sp and ep, using the positive X axis as a reference, from 0 to <c>2*Pi</c>. 
        /// </summary>
        /// <param name="spt">Start point</param>
        /// <param name="ept">End point</param>
        /// <returns></returns>
        public static double AngleToXAxis(XYZ spt, XYZ ept)
        {
            var vx = ept.X - spt.X;
            var vy = ept.Y - spt.Y;
            if (vx.EQ(0) && vy.EQ(0))
            {
                return 0;
            }
            if (vx.EQ(0))
            {
                return vy > 0 ? System.Math.PI / 2 : 3 * System.Math.PI / 2;
            }
            var theta = System.Math.Atan2(vy, vx);
            if (vy < 0)
            {
                theta += 2 * System.Math.PI;
            }
            return theta;
        }

        public static double AngleLessThanPi(double angle)
        {
            while (angle < 0)
            {
                angle += System.Math.PI;
            }
            while (angle > System.Math.PI)
            {
                angle -= System.Math.PI;
            }
            return angle;
        }
    }
}
