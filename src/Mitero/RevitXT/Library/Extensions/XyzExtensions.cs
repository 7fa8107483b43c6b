/*
 * Geometry helpers over Revit XYZ points and bounding boxes. They cover componentwise comparison,
 * distances, midpoints and corners of element bounding boxes in a view, and projection of points
 * onto a plane. ConvertPointTo turns a point into shared coordinates by rotating it by the active
 * project location's angle and adding its offsets. For project coordinates it first converts to
 * shared, then subtracts the internal base point's parameters and applies the reverse rotation.
 */
#region Namespaces
using System;
using System.Collections.Generic; 
using System.Linq;
using UIA = Autodesk.Revit.UI;
using RIA = Autodesk.Revit.ApplicationServices;
using RDB = Autodesk.Revit.DB;
using static Mitero.Library.Extensions.DoubleExtensions;
#endregion

namespace Mitero.RevitXT.Library.Extensions
{
    // Info: Defines XYZ Extensions
    public static class XyzExtensions 
    {
        // The coordinate system a point is given in (1 and 2 as ConvertPointTo takes them).
        public enum CoordinateSystemE { Project = 1, Shared = 2 }

        public static RDB.Transform GetTranslationTransform(this RDB.XYZ vector)
        {
            return RDB.Transform.CreateTranslation(vector);
        }
        /// <summary>
        /// True only when all three coordinates are smaller. Neither LT nor GT holds for mixed
        /// points such as (0,2,0) against (1,1,1).
        /// </summary>
        public static bool LT(this RDB.XYZ p1, RDB.XYZ p2)
        {
            return p1.X.LT(p2.X) && p1.Y.LT(p2.Y) && p1.Z.LT(p2.Z);
        }
        public static bool GT(this RDB.XYZ p1, RDB.XYZ p2)
        {
            return p1.X.GT(p2.X) && p1.Y.GT(p2.Y) && p1.Z.GT(p2.Z);

        }
        public static double LengthTo(this RDB.XYZ value, RDB.XYZ toPoint) 
        {
            return (toPoint - value).GetLength();
        }

        public static RDB.XYZ GetMidPoint(this RDB.BoundingBoxXYZ bbox) 
        {
            return (bbox.Min + bbox.Max) / 2;
        }
        /// <summary>
        /// Uses the smaller X and Z but the larger Y, so for a box from (0,0,0) to (4,3,1) the
        /// result is (0,3,0).
        /// </summary>
        public static RDB.XYZ GetTopLeftPt(this RDB.BoundingBoxXYZ bbox) 
        {
            return new RDB.XYZ(bbox.Min.X, bbox.Max.Y, bbox.Min.Z);
        }

        public static RDB.XYZ get_MidCenterPoint(this RDB.Element element, RDB.View view)
        {
            RDB.BoundingBoxXYZ bbox = element.get_BoundingBox(view);
            return (bbox.Min + bbox.Max) / 2;
        }
        public static RDB.XYZ get_TopLeftPoint(this RDB.Element element, RDB.View view)
        {
            return element.get_BoundingBox(view).GetTopLeftPt();
        }

        public static RDB.XYZ GetLocationPoint(this RDB.Element element, RDB.View view)
        {
            // Uses the LocationPoint when there is one, and only otherwise evaluates the
            // bounding-box centre in the given view, for example for line-based elements. The
            // check below reapplies the same LocationPoint rule.
            RDB.XYZ pt = (element.Location as RDB.LocationPoint)?.Point ?? element.GetMidPoint(view);
            if (element.Location is RDB.Location loc)
            {
                if (loc is RDB.LocationPoint lp)
                {
                    pt = lp.Point;
                }
            }
            return pt;
        }

        public static RDB.XYZ GetMidPoint(this RDB.Element element, RDB.View view)
        {
            return element.get_BoundingBox(view).GetMidPoint();
        }
        
        public static RDB.XYZ GetMinPoint(this RDB.Element element, RDB.View view)
        {
            return element.get_BoundingBox(view).Min;
        }

        public static RDB.XYZ GetMaxPoint(this RDB.Element element, RDB.View view)
        {
            return element.get_BoundingBox(view).Max;
        }

        public static double get_DX(this RDB.BoundingBoxXYZ bbox)
        {
            return (bbox.Max.X - bbox.Min.X);
        }
        public static double get_DY(this RDB.BoundingBoxXYZ bbox) 
        {
            return (bbox.Max.Y - bbox.Min.Y);
        }
        public static double get_DZ(this RDB.BoundingBoxXYZ bbox) 
        {
            return (bbox.Max.Z - bbox.Min.Z);
        }
        
        /// <summary>
        /// Unlike the BoundingBoxXYZ overloads above, these element overloads return 0 when the
        /// element has no bounding box in the view.
        /// </summary>
        public static double get_DX(this RDB.Element element, RDB.View view)
        {
            RDB.BoundingBoxXYZ bbox = element.get_BoundingBox(view);
            if (bbox != null)
            {
                return (bbox.Max.X - bbox.Min.X);
            }
            return 0;
        }

        public static double get_DY(this RDB.Element element, RDB.View view)
        {
            RDB.BoundingBoxXYZ bbox = element.get_BoundingBox(view);
            if (bbox != null)
            {
                return (bbox.Max.Y - bbox.Min.Y);
            }
            return 0;
        }

        public static double get_DZ(this RDB.Element element, RDB.View view)
        {
            RDB.BoundingBoxXYZ bbox = element.get_BoundingBox(view);
            if (bbox != null)
            {
                return (bbox.Max.Z - bbox.Min.Z);
            }
            return 0;
        }

        public static RDB.XYZ ToProjectCoordinates(this RDB.XYZ pt, UIA.UIDocument uidoc)
        {
            return ConvertPointTo(pt, 1, uidoc);

        }

        public static RDB.XYZ ToSharedCoordinates(this RDB.XYZ pt, UIA.UIDocument uidoc)
        {
            return ConvertPointTo(pt, 2, uidoc);
        }

        /// <summary>
        /// Argument 2 rotates by the location's Angle and then adds EastWest, NorthSouth and
        /// Elevation, all read at the internal origin. With angle 0, EastWest 100 and Elevation 10,
        /// point (5,0,0) maps to (105, NorthSouth, 10).
        /// </summary>
        private static RDB.XYZ ConvertPointTo(RDB.XYZ pt, int sharedCoordinates, UIA.UIDocument uidoc)
        {
            RDB.ProjectLocation ploc = uidoc.Document.ActiveProjectLocation;
            RDB.XYZ loc = new RDB.XYZ(0, 0, 0);
            RDB.ProjectPosition projectPosition = ploc.GetProjectPositionFromLocation(loc);
            double x = pt.X;
            double y = pt.Y;
            double z = pt.Z;
            double projected_x = 0;
            double projected_y = 0;
            double projected_z = 0;

            if (sharedCoordinates == 1)
            {
                double sharedX = 0;
                double sharedY = 0;
                double sharedZ = 0;
                // Takes the offsets from a base point that is not shared; if several qualify, the
                // last one seen wins, and if none does the offsets stay 0.
                foreach (RDB.BasePoint basePoint in uidoc.Document.BasePoints)
                {
                    if (!basePoint.IsShared)
                    {
                        var elem = basePoint as RDB.Element;
                        var dummy = elem.Location;
                        sharedX = elem.get_Parameter(RDB.BuiltInParameter.BASEPOINT_EASTWEST_PARAM).AsDouble();
                        sharedY = elem.get_Parameter(RDB.BuiltInParameter.BASEPOINT_NORTHSOUTH_PARAM).AsDouble();
                        sharedZ = elem.get_Parameter(RDB.BuiltInParameter.BASEPOINT_ELEVATION_PARAM).AsDouble();
                    }
                }

                // Project coordinates are produced by first converting to shared, subtracting the
                // base point offsets, then rotating by the transposed matrix, which is the inverse
                // rotation of the shared branch.
                RDB.XYZ sPt = ConvertPointTo(pt, 2, uidoc);
                x = sPt.X - sharedX;
                y = sPt.Y - sharedY;
                projected_x = x * System.Math.Cos(projectPosition.Angle) + y * System.Math.Sin(projectPosition.Angle);
                projected_y = -x * System.Math.Sin(projectPosition.Angle) + y * System.Math.Cos(projectPosition.Angle);
                projected_z = sPt.Z - sharedZ;

            }
            else
            {
                projected_x = projectPosition.EastWest + (x * System.Math.Cos(projectPosition.Angle) - y * System.Math.Sin(projectPosition.Angle));
                projected_y = projectPosition.NorthSouth + (x * System.Math.Sin(projectPosition.Angle) + y * System.Math.Cos(projectPosition.Angle));
                projected_z = z + projectPosition.Elevation;

            }
            return new RDB.XYZ(projected_x, projected_y, projected_z);
        }

        public static RDB.XYZ Project(this RDB.XYZ point, RDB.View view)
        {
            // Projects onto the plane through the view's origin that is perpendicular to its view
            // direction.
            RDB.Plane pl = RDB.Plane.CreateByNormalAndOrigin(view.ViewDirection, view.Origin);
            return point.Project(pl);
        }

        /// <summary>
        /// Removes the point's component along the unit normal: p - n·(n·(p - o)). With origin
        /// (0,0,0) and normal (0,0,2), point (3,4,5) becomes (3,4,0); normalizing makes the
        /// normal's length irrelevant.
        /// </summary>
        public static RDB.XYZ Project(this RDB.XYZ point, RDB.Plane plane)
        {
            RDB.XYZ origin = plane.Origin;
            RDB.XYZ normal = plane.Normal.Normalize();
            return
                point
                - normal.Multiply
                (
                    normal.DotProduct(point - origin)
                );
        }

        /// <summary>
        /// Builds the axis-aligned box enclosing all points, enumerating the sequence six times. It
        /// needs at least one point, because LINQ Min and Max throw InvalidOperationException on an
        /// empty sequence.
        /// </summary>
        public static RDB.BoundingBoxXYZ GetBounds(this IEnumerable<RDB.XYZ> points)
        {
            double minX = points.Min(o => o.X),
                   minY = points.Min(o => o.Y),
                   minZ = points.Min(o => o.Z);
            RDB.XYZ pMin = new RDB.XYZ(minX, minY, minZ);


            double maxX = points.Max(o => o.X),
                   maxY = points.Max(o => o.Y),
                   maxZ = points.Max(o => o.Z);
            RDB.XYZ pMax = new RDB.XYZ(maxX, maxY, maxZ);

            return new RDB.BoundingBoxXYZ { Min = pMin, Max = pMax };
        }
    }
}
