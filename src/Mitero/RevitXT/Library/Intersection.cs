/*
 * Decides whether two Revit elements overlap by intersecting every solid of one with every solid
 * of the other, and whether two geometry objects overlap by testing the faces of the first against
 * short straight lines built from the tessellated edges of the second. Overloaded GetAllFaces and
 * GetAllCurves walk GeometryElement, GeometryInstance and Solid recursively and append to a list
 * the caller passes in. The geometry-object test is one-way, because faces come only from A and
 * curves only from B.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;
using Mitero.Library.Extensions;

namespace Mitero.RevitXT.Library
{

    internal class Intersection
    {
        public static bool IsOverlapped(Element elementA, Element elementB)
        {
            var doc = elementA.Document;
            // An element compared with itself reports false rather than a full self-overlap.
            if (elementA.Id.IntegerValueEx() == elementB.Id.IntegerValueEx())
            {
                return false;
            }

            // Default geometry options, shared by both elements so their solids are read with the
            // same settings.
            var geOptions = doc.Application.Create.NewGeometryOptions();
            return IsSolidOverlapped(doc, elementA, elementB, geOptions);
        }

        public static bool IsSolidOverlapped(Document doc, Element elementA, Element elementB,
            Options geOptions)
        {
            var geoA = elementA.GetSolids(geOptions);
            var geoB = elementB.GetSolids(geOptions);

            foreach (var solidA in geoA)
            {
                foreach (var solidB in geoB)
                {
                    var resultIntersectionSolid
                        = BooleanOperationsUtils.ExecuteBooleanOperation(solidA,
                            solidB, BooleanOperationsType.Intersect);
                    // A null result or a volume that the EQ extension treats as zero counts as no
                    // overlap, so solids that only touch are not reported.
                    if (resultIntersectionSolid != null
                        && !resultIntersectionSolid.Volume.EQ(0))
                    {
                        // Stops at the first overlapping pair, so the worst case is one boolean
                        // operation per pair: 3 solids against 4 means 12.
                        return true;
                    }
                }
            }

            return false;
        }

        public static bool IsOverlapped(Document doc, GeometryObject geometryA, GeometryObject geometryB)
        {
            var facesA = new List<Face>();
            var curvesB = new List<Curve>();
            GetAllFaces(doc, geometryA, facesA);
            GetAllCurves(doc, geometryB, curvesB);
            foreach (var face in facesA)
            {
                foreach (var curve in curvesB)
                {
                    // Only Overlap counts, and every other comparison result is treated as a miss.
                    if (face.Intersect(curve) == SetComparisonResult.Overlap)
                        return true;
                }
            }
            return false;
        }

        private static void GetAllFaces(Document doc, GeometryObject geometry, List<Face> faces)
        {
            // Geometry of any other type contributes no faces.
            if (geometry is GeometryElement)
            {
                GetAllFaces(doc, geometry as GeometryElement, faces);
                return;
            }

            if (geometry is GeometryInstance)
            {
                // Faces are collected from the instance's geometry as returned by
                // GetInstanceGeometry, not from its symbol geometry.
                GetAllFaces(doc, (geometry as GeometryInstance).GetInstanceGeometry(), faces);
                return;
            }

            if (geometry is Solid)
            {
                GetAllFaces(doc, geometry as Solid, faces);
                return;
            }
        }

        private static void GetAllFaces(Document doc, GeometryElement geoElement, List<Face> faces)
        {
            var geoObjects = geoElement.GetObjects();
            foreach (var geoObject in geoObjects)
            {
                GetAllFaces(doc, geoObject, faces);
            }
        }

        private static void GetAllFaces(Document doc, Solid solid, List<Face> faces)
        {
            foreach (var face in solid.Faces)
            {
                // Each face is appended even if an earlier call already added it, so the list can
                // hold duplicates.
                faces.Add(face as Face);
            }
        }

        private static void GetAllCurves(Document doc, GeometryObject geometry, List<Curve> curves)
        {
            // Geometry of any other type, such as loose curves, contributes no curves; only solid
            // faces supply edges.
            if (geometry is GeometryElement)
            {
                GetAllCurves(doc, geometry as GeometryElement, curves);
                return;
            }

            if (geometry is GeometryInstance)
            {
                GetAllCurves(doc, (geometry as GeometryInstance).GetInstanceGeometry(), curves);
                return;
            }

            if (geometry is Solid)
            {
                GetAllCurves(doc, geometry as Solid, curves);
                return;
            }
        }

        private static void GetAllCurves(Document doc, GeometryElement geoElement, List<Curve> curves)
        {
            var geoObjects = geoElement.GetObjects();
            foreach (var geoObject in geoObjects)
            {
                GetAllCurves(doc, geoObject, curves);
            }
        }

        private static void GetAllCurves(Document doc, Solid solid, List<Curve> curves)
        {
            foreach (var face in solid.Faces)
            {
                // A shared edge is read once per adjacent face, so its segments are added twice.
                GetAllCurves(doc, face as Face, curves);
            }
        }

        private static void GetAllCurves(Document doc, Face face, List<Curve> curves)
        {
            foreach (EdgeArray edgeArray in face.EdgeLoops)
            {
                foreach (Edge edge in edgeArray)
                {
                    // The edge's curve is approximated by the polyline through these points, so
                    // curved edges become chords.
                    var pts = edge.Tessellate();
                    // With n tessellated points the loop makes n-1 segments, for example 4 points
                    // give 3 lines; fewer than 2 points give none.
                    for (var i = 0; i < pts.Count - 1; i++)
                    {
                        // This is the only place the doc parameter threaded through the recursion
                        // is used.
                        var line = doc.CreateNewLineBound(pts[i], pts[i + 1]);
                        curves.Add(line);
                    }
                }
            }
        }
    }
}
