/*
 * A room boundary segment's curve, and a floor's sketch loops as polygons for clipping
 * (RoomToInstance).
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library.Extensions
{
    public static class GridRoomExtensions
    {
        public static Curve GetSegmentCurve(this BoundarySegment segment)
        {
            return segment.GetCurve();
        }

        /// <summary>
        /// One polygon per loop of the floor's sketch, flat in plan: the first loop is the outline,
        /// the others are holes.
        /// </summary>
        public static List<Polygon> get_Polygon(this Floor floor)
        {
            List<Polygon> result = new List<Polygon>();
            Sketch sketch = floor.Document.GetElement(floor.SketchId) as Sketch;
            if (sketch == null)
                return result;

            foreach (CurveArray loop in sketch.Profile)
            {
                // Each curve gives its tessellated points but the last, which starts the next curve.
                List<Vertex> vertices = new List<Vertex>();
                foreach (Curve curve in loop)
                {
                    IList<XYZ> points = curve.Tessellate();
                    vertices.AddRange(points.Take(points.Count - 1).Select(p => new Vertex(p.X, p.Y)));
                }

                VertexList vlist = new VertexList();
                vlist.NofVertices = vertices.Count;
                vlist.Vertex = vertices.ToArray();
                Polygon polygon = new Polygon();
                polygon.AddContour(vlist, result.Count > 0);
                result.Add(polygon);
            }
            return result;
        }
    }
}
