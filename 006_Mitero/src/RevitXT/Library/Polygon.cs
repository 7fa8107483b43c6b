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
    }
}
