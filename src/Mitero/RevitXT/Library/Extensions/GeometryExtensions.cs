/*
 * Extracts solids and meshes from an element's geometry, builds an axis-aligned bounding box from
 * the solids, and offers simple direction tests on vectors. Each extractor reads the element's
 * GeometryElement with the caller's Options and keeps top-level objects that pass IsEmpty.
 * Otherwise it descends one level into GeometryInstance objects; deeper nesting is not walked. The
 * IsEmpty overloads are extension methods that accept null, so the extractors pass the result of
 * an as-cast straight to them and a non-matching object simply counts as empty. GetBoundingBox
 * collects solids the same way as the transform-taking GetSolids and falls back to the element's
 * own box when no solid is found.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Mitero.Library.Extensions;
using System.Collections.Generic;

namespace Mitero.RevitXT.Library.Extensions
{
    static class GeometryExtensions
    {
        /// <summary>
        /// A solid counts as empty when it is null, has no faces, has no edges, or has a volume of
        /// exactly zero.
        /// </summary>
        public static bool IsEmpty(this Solid solid)
        {
            if (null == solid || 0 == solid.Faces.Size
                || 0 == solid.Edges.Size || solid.Volume == 0) return true;
            return false;
        }

        /// <summary>
        /// A mesh counts as empty when it is null or has no triangles.
        /// </summary>
        public static bool IsEmpty(this Mesh mesh)
        {
            if (null == mesh || 0 == mesh.NumTriangles) return true;
            return false;
        }

        public static List<Solid> GetSolids(this Autodesk.Revit.DB.Element elementA, Options geOptions)
        {
            GeometryElement geElement = elementA.get_Geometry(geOptions);
            List<Solid> solids = new List<Solid>();
            if (geElement == null) return solids;

            foreach (GeometryObject gObj in geElement)
            {
                Solid s = gObj as Solid;
                // When gObj is not a Solid, s is null and IsEmpty reports true, so control falls
                // through to the instance check below.
                if (!s.IsEmpty())
                {
                    solids.Add(s);
                    continue;
                }

                GeometryInstance inst = gObj as GeometryInstance;
                if (null != inst)
                {
                    // Symbol geometry is in the family's own coordinates. GetTransformed with the
                    // instance transform moves it to its placed position before the solids are
                    // taken.
                    foreach (GeometryObject instObj in inst.SymbolGeometry.GetTransformed(inst.Transform))
                    {
                        Solid isol = instObj as Solid;
                        if (!isol.IsEmpty())
                        {
                            solids.Add(isol);
                        }
                    }
                }
            }

            return solids;
        }
        public static List<Solid> GetSolidGeometry(this Autodesk.Revit.DB.Element elementA, Options geOptions)
        {
            GeometryElement geometry = elementA.get_Geometry(geOptions);
            List<Solid> result = new List<Solid>();

            if (geometry != null)
            {
                foreach (var geom in geometry)
                {
                    Solid solid = geom as Solid;
                    if (!solid.IsEmpty())
                    {
                        result.Add(solid);
                    }
                    else
                    {
                        GeometryInstance inst = geom as GeometryInstance;

                        if (null != inst)
                        {
                            // GetInstanceGeometry returns the instance's geometry already placed,
                            // so no extra transform is applied here, unlike the first GetSolids.
                            foreach (var geObj in inst.GetInstanceGeometry())
                            {
                                Solid s = geObj as Solid;

                                if (!s.IsEmpty())
                                {
                                    result.Add(s);
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        public static List<Mesh> GetMeshGeometry(this Autodesk.Revit.DB.Element elementA, Options geOptions)
        {
            GeometryElement geometry = elementA.get_Geometry(geOptions);
            List<Mesh> result = new List<Mesh>();

            if (geometry != null)
            {
                foreach (var geom in geometry)
                {
                    Mesh mesh = geom as Mesh;
                    // Only Mesh objects are collected and solids are skipped. A top-level object
                    // that is not a mesh reads as empty, so it falls through to the instance
                    // branch.
                    if (!mesh.IsEmpty())
                    {
                        result.Add(mesh);
                    }
                    else
                    {
                        GeometryInstance inst = geom as GeometryInstance;

                        if (null != inst)
                        {
                            foreach (var geObj in inst.GetInstanceGeometry())
                            {
                                Mesh m = geObj as Mesh;

                                if (!m.IsEmpty())
                                {
                                    result.Add(m);
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }
        public static bool IsHorizontal(this XYZ v)
        {
            // The vector is treated as horizontal when EQ judges its Z component equal to zero. X
            // and Y are not checked, so a zero vector also counts as horizontal.
            return v.Z.EQ(0d);
        }
        public static bool IsUp(this XYZ v)
        {
            // These are strict sign tests: a vector with Z exactly 0 is neither up nor down.
            return v.Z > 0;
        }
        public static bool IsDown(this XYZ v)
        {
            return v.Z < 0;
        }

        /// <summary>
        /// For an Instance, solids are collected from the top level and from each
        /// GeometryInstance's SymbolGeometry as returned. For any other element, the whole geometry
        /// is first moved by the inverse of transform, which re-expresses it in the coordinate
        /// system that transform maps from. transform is used only in that second branch.
        /// </summary>
        public static List<Solid> GetSolids
            (this Autodesk.Revit.DB.Element elem, Options geOptions, Transform transform)
        {
            GeometryElement geElement = elem.get_Geometry(geOptions);
            Instance inst = elem as Instance;

            List<Solid> solids = new List<Solid>();
            if (geElement == null) return solids;
            if (inst != null)
            {
                foreach (GeometryObject gObj in geElement)
                {
                    Solid s = gObj as Solid;
                    if (!s.IsEmpty())
                    {
                        solids.Add(s);
                        continue;
                    }

                    GeometryInstance ge = gObj as GeometryInstance;
                    if (null != ge)
                    {
                        foreach (GeometryObject o in ge.SymbolGeometry)
                        {
                            Solid isol = o as Solid;
                            if (!isol.IsEmpty())
                            {
                                solids.Add(isol);
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (GeometryObject gObj in geElement.GetTransformed(transform.Inverse))
                {
                    Solid s = gObj as Solid;
                    if (!s.IsEmpty())
                    {
                        solids.Add(s);
                    }
                }
            }

            return solids;
        }

        /// <summary>
        /// Collects solids the same way as the transform-taking GetSolids, then unions their boxes.
        /// If no solid is found, including when the element has no geometry, the element's own box
        /// from get_BoundingBox with no view is returned, and that box may itself be null.
        /// </summary>
        public static BoundingBoxXYZ GetBoundingBox
            (this Autodesk.Revit.DB.Element elem, Options geOptions, Transform transform)
        {
            // The start values are extremes, so the first box seen replaces each of them.
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double minZ = double.MaxValue;

            double maxX = double.MinValue;
            double maxY = double.MinValue;
            double maxZ = double.MinValue;

            List<Solid> solids = new List<Solid>();
            Instance inst = elem as Instance;

            GeometryElement geElement = elem.get_Geometry(geOptions);
            if (inst != null && geElement != null)
            {
                foreach (GeometryObject gObj in geElement)
                {
                    Solid s = gObj as Solid;
                    if (!s.IsEmpty())
                    {
                        solids.Add(s);
                        continue;
                    }

                    GeometryInstance ge = gObj as GeometryInstance;
                    if (null != ge)
                    {
                        foreach (GeometryObject o in ge.SymbolGeometry)
                        {
                            Solid isol = o as Solid;
                            if (!isol.IsEmpty())
                            {
                                solids.Add(isol);
                            }
                        }
                    }
                }
            }
            else if (geElement != null)
            {
                foreach (GeometryObject gObj in geElement.GetTransformed(transform.Inverse))
                {
                    Solid s = gObj as Solid;
                    if (!s.IsEmpty())
                    {
                        solids.Add(s);
                    }
                }
            }

            BoundingBoxXYZ result = null;

            if (solids.Count == 0)
            {
                result = elem.get_BoundingBox(null);
            }
            else
            {
                foreach (Solid s in solids)
                {
                    var bb = s.GetBoundingBox();
                    if (bb != null)
                    {
                        // A solid's box is given in its own frame through bb.Transform. Min and
                        // Max are mapped through it so that all boxes are compared in one space.
                        // Example: a box with Min (0,0,0) and Max (1,1,1), under a transform that
                        // translates by (5,0,0), contributes Min (5,0,0) and Max (6,1,1).
                        bb.Min = bb.Transform.OfPoint(bb.Min);
                        bb.Max = bb.Transform.OfPoint(bb.Max);
                        if (bb.Min.X < minX)
                        {
                            minX = bb.Min.X;
                        }
                        if (bb.Min.Y < minY)
                        {
                            minY = bb.Min.Y;
                        }
                        if (bb.Min.Z < minZ)
                        {
                            minZ = bb.Min.Z;
                        }

                        if (bb.Max.X > maxX)
                        {
                            maxX = bb.Max.X;
                        }
                        if (bb.Max.Y > maxY)
                        {
                            maxY = bb.Max.Y;
                        }
                        if (bb.Max.Z > maxZ)
                        {
                            maxZ = bb.Max.Z;
                        }
                    }
                }

                result = new BoundingBoxXYZ();
                result.Min = new XYZ(minX, minY, minZ);
                result.Max = new XYZ(maxX, maxY, maxZ);
            }

            return result;
        }
    }
}
