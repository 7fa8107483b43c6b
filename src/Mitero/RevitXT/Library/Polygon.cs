/*
 * Polygons for clipping: a polygon is a list of contours, each a vertex list marked as an outer
 * contour or a hole.
 */
using System.Collections.Generic;
using System.Linq;

namespace Mitero.RevitXT.Library
{
    public class VertexList
    {
        /// <summary>
        /// NofVertices is a count kept beside Vertex, set by the caller.
        /// </summary>
        public int NofVertices;

        public Vertex[] Vertex;

        public VertexList()
        {
        }
    }

    public class Polygon
    {
        private readonly List<VertexList> _contours = new List<VertexList>();
        private readonly List<bool> _holes = new List<bool>();

        public int NofContours { get { return _contours.Count; } }

        public VertexList[] Contour { get { return _contours.ToArray(); } }

        public bool[] ContourIsHole { get { return _holes.ToArray(); } }

        public Polygon()
        {
        }

        public void AddContour(VertexList contour, bool contourIsHole)
        {
            _contours.Add(contour);
            _holes.Add(contourIsHole);
        }

        /// <summary>
        /// The Boolean operation of this polygon with another (even-odd fill), done by the Clipper2
        /// package; an outer contour of the result runs counter-clockwise, a hole clockwise.
        /// </summary>
        public Polygon Clip(GpcOperation operation, Polygon clipPolygon)
        {
            Clipper2Lib.ClipType clipType = operation == GpcOperation.Union ? Clipper2Lib.ClipType.Union
                : operation == GpcOperation.Intersection ? Clipper2Lib.ClipType.Intersection
                : operation == GpcOperation.XOr ? Clipper2Lib.ClipType.Xor : Clipper2Lib.ClipType.Difference;
            Clipper2Lib.PathsD solution = Clipper2Lib.Clipper.BooleanOp(clipType, ToPaths(), clipPolygon.ToPaths(), Clipper2Lib.FillRule.EvenOdd, 6);

            Polygon result = new Polygon();
            foreach (Clipper2Lib.PathD path in solution)
            {
                VertexList contour = new VertexList();
                contour.Vertex = path.Select(p => new Vertex(p.x, p.y)).ToArray();
                contour.NofVertices = contour.Vertex.Length;
                result.AddContour(contour, !Clipper2Lib.Clipper.IsPositive(path));
            }
            return result;
        }

        private Clipper2Lib.PathsD ToPaths()
        {
            Clipper2Lib.PathsD paths = new Clipper2Lib.PathsD();
            foreach (VertexList contour in _contours)
            {
                Clipper2Lib.PathD path = new Clipper2Lib.PathD();
                for (int i = 0; i < contour.NofVertices; i++)
                {
                    path.Add(new Clipper2Lib.PointD(contour.Vertex[i].X, contour.Vertex[i].Y));
                }
                paths.Add(path);
            }
            return paths;
        }
    }
}
