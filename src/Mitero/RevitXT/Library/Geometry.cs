/*
 * Wraps Revit document calls that add geometry: points or curves become model curves on a sketch
 * plane built through the curve's endpoints, or detail curves drawn in the active view through the
 * family or project factory. Other helpers read geometry back: they flatten the first solid's
 * outer boundary into a 2D polygon, merge per-element boxes from the active view into one box,
 * copy an element by a vector and project a point onto a plane. The calls that create elements
 * change the document, so callers need an open transaction.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitero.RevitXT.Library
{
    public static class Geometry
    {
        /// <summary>
        /// Create a line in model.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <returns></returns>
        public static Curve CreateModelLine(Document doc, XYZ startPoint, XYZ endPoint)
        {
            // Every exception is swallowed and null returned when the line or its model curve
            // cannot be made.
            Line l = null;
            try
            {
                l = doc.CreateNewLine(startPoint, endPoint, true);
                doc.Create.NewModelCurve(l, NewSketchPlanePassLine(doc, l));
            }
            catch { l = null; }
            return l;
        }

        /// <summary>
        /// Create a sketchPlane passing by a Line
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="line"></param>
        /// <returns></returns>
        public static SketchPlane NewSketchPlaneFromLine(Document doc, Line line)
        {
            // Parameters 0 and 1 are the curve's end indices, so these are its two endpoints.
            XYZ startPoint = line.GetCurvePoint(0);
            XYZ endPoint = line.GetCurvePoint(1);
            XYZ v = endPoint - startPoint;
            XYZ v2;
            // The basis is chosen so it is never parallel to a nonzero v: a matching X leaves v
            // with no X part, a matching Y with no Y part, and otherwise v has X and Y parts, so Z
            // is not parallel to it. EQ is used here, not exact equality.
            if (startPoint.X.EQ(endPoint.X))
            {
                v2 = XYZ.BasisX;
            }
            else if (startPoint.Y.EQ(endPoint.Y))
            {
                v2 = XYZ.BasisY;
            }
            else
            {
                v2 = XYZ.BasisZ;
            }

            // v × (v × basis) is perpendicular to v, so the plane through startPoint contains the
            // line. Example: (0,0,0) to (0,5,0) picks BasisX; v×X = (0,0,-5), v×(0,0,-5) =
            // (-25,0,0), normalized (-1,0,0), giving the plane x = 0.
            v2 = v.CrossProduct(v.CrossProduct(v2)).Normalize();
            Plane p1 = Plane.CreateByNormalAndOrigin(v2, startPoint);
            return doc.CreateNewSketchPlane(p1);
        }

        public static ModelCurve CreateCurve(Document doc, Curve curve)
        {
            // No plane is built; the curve goes on the active view's own sketch plane and must lie
            // on it.
            return doc.Create.NewModelCurve(curve, doc.ActiveView.SketchPlane);
        }

        /// <summary>
        /// Create a ModelLine and a sketchPlane passing by it if needed
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="line"></param>
        /// <returns></returns>
        public static ModelCurve CreateModelLine(Document doc, Line line)
        {
            // A new sketch plane is created on every call.
            return doc.Create.NewModelCurve(line, NewSketchPlanePassLine(doc, line));
        }

        public static ModelCurve CreateModelArc(Document doc, Arc arc)
        {
            // The arc's own plane, through its center with its normal, is used.
            return doc.Create.NewModelCurve(arc, doc.CreateNewSketchPlane(CreatePlane(doc, arc.Normal, arc.Center)));
        }

        /// <summary>
        /// Create a Line in family detail
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="pp1"></param>
        /// <param name="pp2"></param>
        /// <returns></returns>
        public static DetailCurve CreateDetailLine(Document doc, XYZ pp1, XYZ pp2)
        {
            DetailCurve dc = null;
            Line line = doc.CreateNewLine(pp1, pp2, true);
            // Family documents create detail curves through FamilyCreate and project documents
            // through Create; both draw in the active view.
            if (doc.IsFamilyDocument)
            {
                dc = doc.FamilyCreate.NewDetailCurve(doc.ActiveView, line);
            }
            else
            {
                dc = doc.Create.NewDetailCurve(doc.ActiveView, line);
            }

            return dc;
        }

        /// <summary>
        /// Create an Arc in family detail
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="pp1"></param>
        /// <param name="pp2"></param>
        /// <param name="pointOnArc"></param>
        /// <returns></returns>
        public static DetailCurve CreateDetailArc(Document doc, XYZ pp1, XYZ pp2, XYZ pointOnArc)
        {
            DetailCurve dc = null;
            Arc arc = doc.CreateNewArc(pp1, pp2, pointOnArc);
            if (doc.IsFamilyDocument)
            {
                dc = doc.FamilyCreate.NewDetailCurve(doc.ActiveView, arc);
            }
            else
            {
                dc = doc.Create.NewDetailCurve(doc.ActiveView, arc);
            }

            return dc;
        }

        public static Polygon GetPolygon(Autodesk.Revit.ApplicationServices.Application application, Element element)
        {
            // The top-level geometry uses the application's default options, while nested instance
            // geometry below uses a fresh Options.
            Options opt = application.Create.NewGeometryOptions();
            GeometryElement geo = element.get_Geometry(opt);
            List<Vertex> vertices = new List<Vertex>();

            foreach (GeometryObject gobj in geo.GetObjects())
            {
                Solid solid = gobj as Solid;
                // For an instance, the last solid found in its own geometry takes the place of
                // gobj's solid value.
                Instance instance = (object)gobj as Instance;
                if (instance != null)
                {
                    foreach (GeometryObject o in instance.get_Geometry(new Options()).GetObjects())
                    {
                        Solid s = o as Solid;
                        if (s != null)
                        {
                            solid = s;
                        }
                    }
                }

                if (null != solid)
                {
                    // Only the first edge loop of the first face is traced; each edge is
                    // tessellated and Z is dropped, so the vertices are XY points in edge order.
                    foreach (Edge edge in solid.Faces[0].EdgeLoops[0])
                    {
                        foreach (XYZ data in edge.Tessellate())
                        {
                            vertices.Add(new Vertex(data.X, data.Y));
                        }
                    }
                    // The loop stops at the first object that yields a solid, so later solids are
                    // ignored; if none does, the contour is empty.
                    break;
                }
            }

            VertexList vlist = new VertexList();
            // NofVertices is set by hand and has to match the array length.
            vlist.NofVertices = vertices.Count;
            vlist.Vertex = vertices.ToArray();
            Polygon polygon = new Polygon();
            polygon.AddContour(vlist, false);
            return polygon;
        }

        /// <summary>
        /// Get the BoundingBox of selected FamilyInstances
        /// </summary>
        /// <param name="sel"></param>
        /// <returns></returns>
        public static BoundingBoxXYZ GetBoundingBox(Document doc, Autodesk.Revit.UI.Selection.Selection sel)
        {
            // An empty selection returns null. The first element's box object becomes the
            // accumulator and is then widened in place.
            BoundingBoxXYZ bb = null;
            BoundingBoxXYZ bb_fi = null;

            foreach (Element fi in sel.GetElements(doc))
            {
                // Boxes are read for the active view, so the result depends on which view is
                // current.
                bb_fi = fi.get_BoundingBox(doc.ActiveView);
                if (null == bb_fi)
                {
                    continue;
                }

                if (null == bb)
                {
                    bb = bb_fi;
                }
                else
                {
                    // The corners are combined through Math.MinimizePoint and Math.MaximizePoint,
                    // min with min and max with max.
                    bb.Min = Math.MinimizePoint(bb.Min, bb_fi.Min);
                    bb.Max = Math.MaximizePoint(bb.Max, bb_fi.Max);
                }
            }
            return bb;
        }

        /// <summary>
        /// Get the BoundingBox of selected FamilyInstances
        /// </summary>
        /// <param name="sel"></param>
        /// <returns></returns>
        public static BoundingBoxXYZ GetBoundingBox(Document doc, List<Element> sel)
        {
            // Same merge as the Selection overload, fed from a list; an empty list returns null.
            BoundingBoxXYZ bb = null;
            BoundingBoxXYZ bb_fi = null;

            foreach (Element fi in sel)
            {
                bb_fi = fi.get_BoundingBox(doc.ActiveView);
                if (null == bb_fi)
                {
                    continue;
                }

                if (null == bb)
                {
                    bb = bb_fi;
                }
                else
                {
                    bb.Min = Math.MinimizePoint(bb.Min, bb_fi.Min);
                    bb.Max = Math.MaximizePoint(bb.Max, bb_fi.Max);
                }
            }
            return bb;
        }

        /// <summary>
        /// Copy an element
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="element"></param>
        /// <param name="moveVector"></param>
        /// <returns></returns>
        public static Element Copy(Document doc, Element element, XYZ moveVector)
        {
            // CopyElement can return several ids; only the first is looked up and returned, and an
            // empty set gives null.
            ICollection<ElementId> copiedElementsIds = ElementTransformUtils.CopyElement(doc, element.Id, moveVector);

            foreach (ElementId id in copiedElementsIds)
            {
                return Selection.GetById(doc, id);
            }
            return null;
        }

        /// <summary>
        /// Find the closest point on plane
        /// </summary>
        /// <param name="point"></param>
        /// <param name="normal"></param>
        /// <param name="origin"></param>
        /// <returns></returns>
        public static XYZ ClosestPointOnPlane(XYZ point, XYZ normal, XYZ origin)
        {
            // distFromPlane is dot(normal, point − origin), the signed distance scaled by the
            // normal's length.
            double distFromPlane =
                normal.X * (point.X - origin.X) + normal.Y *
                (point.Y - origin.Y) + normal.Z * (point.Z - origin.Z);

            double sqrOfNormal =
                normal.X * normal.X + normal.Y * normal.Y + normal.Z * normal.Z;

            // Dividing by the squared length lets a normal of any length work. Example: point
            // (1,2,5), normal (0,0,2), origin (0,0,1): dot 8, squared length 4, coff 2, result
            // (1,2,1).
            double coff = distFromPlane / sqrOfNormal;

            double x = point.X - normal.X * coff;
            double y = point.Y - normal.Y * coff;
            double z = point.Z - normal.Z * coff;

            return new XYZ(x, y, z);
        }

        /// <summary>
        /// Create a new SketchPlane passing by a line
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="curve"></param>
        /// <returns></returns>
        private static SketchPlane NewSketchPlanePassLine(Document doc, Curve curve)
        {
            XYZ startPoint = curve.GetCurvePoint(0);
            XYZ endPoint = curve.GetCurvePoint(1);
            XYZ normal;

            // Exact equality is used. A matching X gives the plane x = start.X and a matching Y
            // gives y = start.Y, and both contain the two endpoints; otherwise the normal is
            // perpendicular to the line, so the plane contains both endpoints.
            if (startPoint.X == endPoint.X)
            {
                normal = XYZ.BasisX;
            }
            else if (startPoint.Y == endPoint.Y)
            {
                normal = XYZ.BasisY;
            }
            else
            {
                XYZ v = endPoint - startPoint;
                normal = v.CrossProduct(v.CrossProduct(XYZ.BasisZ)).Normalize();
            }

            Plane plane = CreatePlane(doc, normal, startPoint);
            return doc.CreateNewSketchPlane(plane);
        }

        /// <summary>
        /// Create a new Plane reference
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="norm"></param>
        /// <param name="origin"></param>
        /// <returns></returns>
        public static Plane CreatePlane(Document doc, XYZ norm, XYZ origin)
        {
            // doc is not used; the result is plain geometry, not a document element.
            return Plane.CreateByNormalAndOrigin(norm, origin);
        }

        public static Options GeometryFineOptions()
        {
            // Fine detail level with hidden objects left out.
            return new Options() { DetailLevel = ViewDetailLevel.Fine, IncludeNonVisibleObjects = false };
        }
    }

    /// <summary>
    /// 2D point for polygon contours; no Z is stored.
    /// </summary>
    public struct Vertex
    {
        // Summary:
        //     The X coordinate of the vertex
        public double X;

        // Summary:
        //     The Y coordinate of the vertex
        public double Y;

        public Vertex(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }

        public override string ToString()
        {
            // Gives "(x,y)" using double.ToString, so numbers follow the current culture.
            return "(" + X.ToString() + "," + Y.ToString() + ")";
        }
    }

    public class Tristrip
    {
        /// <summary>
        /// NofStrips is a count kept beside Strip; nothing here keeps the two in step.
        /// </summary>
        public int NofStrips;

        public VertexList[] Strip;

        public Tristrip()
        {
        }
    }
}
