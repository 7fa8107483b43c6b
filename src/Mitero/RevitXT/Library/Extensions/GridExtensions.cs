/*
 * Computes axis-aligned bounding boxes for grids. A single Grid gets its box from the points of
 * its tessellated curve. A MultiSegmentGrid gets its box by merging the boxes of every grid in its
 * document whose name matches its own.
 */
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using System;
using System.Linq;

namespace Mitero.RevitXT.Library.Extensions

{
    static class GridExtensions
    {
        public static BoundingBoxXYZ GetBoundingBox(this Grid grid)
        {
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double minZ = double.MaxValue;

            double maxX = double.MinValue;
            double maxY = double.MinValue;
            double maxZ = double.MinValue;

            // Tessellation gives the endpoints of a straight grid and extra points along an arc,
            // so the box also covers an arc's bulge. Example: a line from (0,0,0) to (10,5,0)
            // gives Min (0,0,0) and Max (10,5,0).
            var gridPoints = grid.Curve.Tessellate();
            foreach (var point in gridPoints)
            {
                minX = System.Math.Min(minX, point.X);
                minY = System.Math.Min(minY, point.Y);
                minZ = System.Math.Min(minZ, point.Z);
                maxX = System.Math.Max(maxX, point.X);
                maxY = System.Math.Max(maxY, point.Y);
                maxZ = System.Math.Max(maxZ, point.Z);
            }
            BoundingBoxXYZ boundingBox = new BoundingBoxXYZ();
            boundingBox.Min = new XYZ(minX, minY, minZ);
            boundingBox.Max = new XYZ(maxX, maxY, maxZ);
            return boundingBox;
        }
        public static BoundingBoxXYZ GetBoundingBox(this Autodesk.Revit.DB.MultiSegmentGrid multiGrid)
        {

            // Segments are found by name, not by membership: the method includes every element
            // that Selection.GetFromModel returns for the grid category and whose name matches by
            // IsEqualTo.
            var grids = Selection.GetFromModel(multiGrid.Document, BuiltInCategory.OST_Grids).Where(g => g.Name.IsEqualTo(multiGrid.Name)).ToList();

            BoundingBoxXYZ totalBoundingBox = null;

            foreach (var e in grids)
            {
                Grid grid = e as Grid;
                if (grid != null)
                {
                    var boundingBox = grid.GetBoundingBox();
                    // The first box becomes the running total and is widened in place by later
                    // boxes. If no element is a matching Grid, the method returns null.
                    if (totalBoundingBox == null)
                    {
                        totalBoundingBox = boundingBox;
                    }
                    else
                    {
                        double minX = System.Math.Min(totalBoundingBox.Min.X, boundingBox.Min.X);
                        double minY = System.Math.Min(totalBoundingBox.Min.Y, boundingBox.Min.Y);
                        double minZ = System.Math.Min(totalBoundingBox.Min.Z, boundingBox.Min.Z);
                        double maxX = System.Math.Max(totalBoundingBox.Max.X, boundingBox.Max.X);
                        double maxY = System.Math.Max(totalBoundingBox.Max.Y, boundingBox.Max.Y);
                        double maxZ = System.Math.Max(totalBoundingBox.Max.Z, boundingBox.Max.Z);
                        totalBoundingBox.Min = new XYZ(minX, minY, minZ);
                        totalBoundingBox.Max = new XYZ(maxX, maxY, maxZ);
                    }
                }
            }

            return totalBoundingBox;
        }
    }
}
