/*
 * Wraps one Revit element as an export record. The constructor fills the identity text.
 * ReadParameters collects instance and type parameters into Attributes and builds at most one 2D
 * footprint in Geometry. ExtractSolids triangulates the element into a solid in Geometry3D and,
 * when a box is known, a box mesh in GeometryBB. ReadParameters caches the bounding box in _box
 * and ExtractSolids reads it, so the box mesh appears only if ReadParameters ran first and found a
 * box; every coordinate passes through the ApiToPbi overloads, and Get3DBound turns GeometryBB
 * into JSON.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Mitero.Common.Pbi;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;
using XYZ = Autodesk.Revit.DB.XYZ;
using Line = Autodesk.Revit.DB.Line;
#endregion

namespace Mitero.RevitXT.WPF.PbiExportTool.Models
{
    /// <summary>
    /// With OptIn, Newtonsoft serializes only members marked with JsonProperty, so RvtElement and
    /// _box, which carry no such attribute here, stay out of the JSON.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PbiExportModel : PbiExportModelBase
    {
        /// <summary>
        /// Model-space bounding box cached by ReadParameters and read by ExtractSolids for the box
        /// mesh; it stays null if ReadParameters has not run or the element has no box.
        /// </summary>
        BoundingBoxXYZ? _box;

        /// <summary>
        /// Starts all geometry lists and the attribute map empty so later calls can append without
        /// null checks. Name is assigned in up to four steps and the last matching rule wins:
        /// family and type by default, then the view name for views, the sheet number and name for
        /// sheets, and name plus number for rooms and spaces.
        /// </summary>
        public PbiExportModel(Element element)
        {
            Geometry = new List<MiteroGeometry>();
            Geometry3D = new List<MiteroGeometry>();
            GeometryBB = new List<MiteroGeometry>();

            Attributes = new Dictionary<string, PbiAttribute>();
            this.RvtElement = element;
            Id = RvtElement.Id.IntegerValueEx().ToString();
            Name    = RvtElement.GetFamilyAndType();
            Category = RvtElement.GetCategoryName();
            Family  = RvtElement.GetFamilyName();
            Type    = RvtElement.GetTypeName();
            // Level stays unset when the element reports none.
            var lvl = RvtElement.GetLevel();
            if (lvl != null)
            {
                this.Level = lvl.Name;
            }
            
            // Category can be null for some elements, so both category checks sit behind this
            // guard.
            if (RvtElement.Category is not null)
            {
                if (RvtElement.Category.Id.IntegerValueEx() == BuiltInCategory.OST_Views.GetHashCodeEx())
                {
                    Name = RvtElement.GetViewName();
                }

                if (RvtElement.Category.Id.IntegerValueEx() == BuiltInCategory.OST_Sheets.GetHashCodeEx())
                {
                    Name = RvtElement.SheetNumberName();
                }
            }

            // Rooms and spaces are matched by runtime type, not category, and overwrite any name
            // set above, e.g. a room named Office with number 101 becomes "Office 101".
            if (RvtElement is Autodesk.Revit.DB.Architecture.Room
                || RvtElement is Autodesk.Revit.DB.Mechanical.Space)
            {
                Name = $"{RvtElement.GetRoomName()} {RvtElement.GetRoomNumber()}";
            }
        }

        /// <summary>
        /// Adds attributes and at most one footprint to Geometry. unique is a list the caller
        /// shares across elements that gathers every parameter name seen, each once. It also caches
        /// the bounding box in _box, which ExtractSolids needs for GeometryBB, so call this first.
        /// </summary>
        public void ReadParameters(SpatialElementBoundaryOptions opts, bool stripUnits, ref List<string> unique)
        {
            MiteroGeometry? g = null;

            // Passing null asks for the model box rather than one tied to a view; its bottom and
            // depth give the elevation and height used by every footprint except rooms and spaces.
            _box = RvtElement.get_BoundingBox(null);
            double elevationZ = 0, height = 0;
            if (_box != null)
            {
                elevationZ = _box.Min.Z;
                height = _box.DZ();
            }
            else // Use level elevation if no bounding box is available.
            {
                var lvl = RvtElement.GetLevel();
                if (lvl != null)
                {
                    elevationZ = lvl.Elevation;
                }
                // Without a box the height is zero, and the elevation falls back to the level, or
                // stays zero when there is no level either.
                height = 0;
            }

            var room = RvtElement as Autodesk.Revit.DB.Architecture.Room;
            var space = RvtElement as Autodesk.Revit.DB.Mechanical.Space;
            var fi = RvtElement as FamilyInstance;
            // Instance parameters are read before type parameters and a key already present is
            // skipped, so an instance value shadows a type parameter of the same name, and a
            // second parameter sharing a name on one element is dropped.
            foreach (Parameter item in RvtElement.Parameters)
            {
                var key = item.Definition.Name;

                if (!Attributes.ContainsKey(key))
                {
                    // unique is a List, so Contains is a linear scan; the list only grows with
                    // names not yet seen on any element that was given the same list.
                    if (!unique.Contains(key))
                    {
                        unique.Add(key);
                    }

                    Attributes.Add(key, ApiToPbi(item, RvtElement.Document, stripUnits));
                }
            }

            // Type parameters follow the same first-wins rule, filling only names the instance did
            // not have.
            var type = RvtElement.GetObjectType();
            if (type != null)
            {
                foreach (Parameter item in type.Parameters)
                {
                    var key = item.Definition.Name;

                    if (!Attributes.ContainsKey(key))
                    {
                        if (!unique.Contains(key))
                        {
                            unique.Add(key);
                        }

                        Attributes.Add(key, ApiToPbi(item, RvtElement.Document, stripUnits));
                    }
                }
            }

            var found = false;
            // Rooms and spaces become a polygon traced along their boundary; all other elements go
            // through the branches below, where the first matching one sets g.
            if (room != null || space != null)
            {
                IList<IList<BoundarySegment>>? loops = null;
                // Room and Space are separate classes, so at most one of these assignments runs.
                if (room != null)
                {
                    loops = room.GetBoundarySegments(opts);
                }

                if (space != null)
                {
                    loops = space.GetBoundarySegments(opts);
                }


                if (loops != null)
                {
                    double height1 = 0;
                    if (room != null)
                    {
                        // Height comes from UnboundedHeight rather than the box height, while the
                        // elevation still comes from the box bottom.
                        height1 = room.UnboundedHeight;
                    }
                    if (space != null)
                    {
                        height1 = space.UnboundedHeight;
                    }

                    // The polygon exists as soon as loops is non-null, so an empty loop list still
                    // yields a polygon with no points.
                    g = new MiteroGeometry { PbiType = "MiteroPolygon", Elevation = ApiToPbi(elevationZ), Height = ApiToPbi(height1) };
                    List<List<BoundarySegment>> newLoops = new List<List<BoundarySegment>>();
                    // The break at the end of the body stops after the first loop, so only the
                    // first loop's segments reach g.Points. Each segment's tessellation includes
                    // its own endpoints, so a corner shared by two segments is added once per
                    // segment.
                    foreach (var loop in loops)
                    {
                        List<BoundarySegment> newLoop = new List<BoundarySegment>();
                        foreach (var item in loop)
                        {
                            var l = Line.CreateBound(item.GetCurve().GetStartPoint(), item.GetCurve().GetLastPoint());
                            newLoop.Add(item);
                            foreach (var pt in item.GetSegmentCurve().Tessellate())
                            {
                                g.Points.Add(ApiToPbi(pt));
                            }
                        }

                        newLoops.Add(newLoop);
                        break;
                    }
                }
            }
            else
            {
                // t is the element's transform, used for the rectangle's rotation and origin and
                // to move solids into the element's own axes.
                var loc = RvtElement.Location;
                var t = RvtElement.GetTransform();
                if (!found)
                {
                    // Family instances split two ways: generic models and doors with a point
                    // location become a sphere, and every other family instance becomes a rotated
                    // rectangle.
                    if (fi != null)
                    {
                        if (RvtElement.Category.Id.IntegerValueEx() == BuiltInCategory.OST_GenericModel.GetHashCodeEx()
                            || RvtElement.Category.Id.IntegerValueEx() == BuiltInCategory.OST_Doors.GetHashCodeEx())
                        {
                            if (loc is LocationPoint lp)
                            {
                                // The diameter is the smaller horizontal box side, e.g. a box 0.9
                                // by 0.2 gives 0.2; the sphere sits at the location point.
                                var b = RvtElement.get_BoundingBox(null);
                                var r = Math.Min(b.DX(), b.DY());
                                g = new MiteroGeometry { PbiType = "MiteroSphere", Diameter = ApiToPbi(r), Elevation = ApiToPbi(elevationZ), Height = ApiToPbi(height) };
                                g.Points.Add(new(ApiToPbi(lp.Point.X), ApiToPbi(lp.Point.Y), ApiToPbi(lp.Point.Z)));
                                found = true;
                            }
                        }
                        else
                        {
                            var geoOptions = RvtElement.Document.Application.Create.NewGeometryOptions();
                            geoOptions.DetailLevel = ViewDetailLevel.Fine;
                            // Rotation is the angle in the XY plane from the global X axis to the
                            // instance's own X axis, measured around Z, and unlike the other
                            // values it is not rounded. The transform origin is the rectangle's
                            // anchor point.
                            g = new MiteroGeometry { PbiType = "MiteroRectangle", Rotation = XYZ.BasisX.AngleOnPlaneTo(t.BasisX, XYZ.BasisZ), Elevation = ApiToPbi(elevationZ), Height = ApiToPbi(height) };
                            g.Points.Add(new(ApiToPbi(t.Origin.X), ApiToPbi(t.Origin.Y), ApiToPbi(t.Origin.Z)));
                            // The box is requested with the inverse of the instance transform, and
                            // its DX and DY become length and width; if no box comes back, the
                            // rectangle keeps only its origin and rotation.
                            var b = RvtElement.GetBoundingBox(geoOptions, t.Inverse);
                            if (b != null)
                            {
                                g.Length = ApiToPbi(b.DX());
                                g.Width = ApiToPbi(b.DY());
                                var mt = Transform.CreateTranslation(new XYZ(b.DX(), -b.DY(), 0));
                                var c = b.GetMidPoint();
                            }
                        }
                    }
                    else if (RvtElement is Railing r)
                    {
                        List<PbiPoint> rows = new();
                        List<PbiPoint> rows2 = new();

                        var curvea = r.GetPath();
                        var width = 1d;
                        foreach (var curve in curvea)
                        {
                            var p1 = curve.GetStartPoint();
                            var p2 = curve.GetLastPoint();
                            var x = p2 - p1;
                            // For a segment from (0,0) to (10,0), Z cross (10,0,0) is (0,10,0),
                            // normalized to (0,1,0), so rows gets (0,-0.5),(10,-0.5) and rows2
                            // gets (0,0.5),(10,0.5).
                            var n = XYZ.BasisZ.CrossProduct(x).Normalize();

                            rows.Add(ApiToPbi(p1 - n * width / 2));
                            rows.Add(ApiToPbi(p2 - n * width / 2));
                            rows2.Add(ApiToPbi(p1 + n * width / 2));
                            rows2.Add(ApiToPbi(p2 + n * width / 2));
                        }

                        g = new MiteroGeometry { PbiType = "MiteroPolygon", Elevation = ApiToPbi(elevationZ), Height = ApiToPbi(height) };

                        rows.ForEach(x => g.Points.Add(x));
                        // Reversing the second side before appending walks the outline in one
                        // direction, so the example yields (0,-0.5),(10,-0.5),(10,0.5),(0,0.5), a
                        // closed ring without a crossing.
                        rows2.Reverse();
                        rows2.ForEach(x => g.Points.Add(x));
                    }
                    else
                    {
                        // For the remaining elements the width w is the Y extent of the solids
                        // after moving them by the inverse transform. It falls back to the Y
                        // extent of bbxyz when there are no solids and stays 1 when bbxyz is null.
                        var geoOptions = RvtElement.Document.Application.Create.NewGeometryOptions();
                        geoOptions.DetailLevel = ViewDetailLevel.Fine;
                        var bbxyz = RvtElement.GetBoundingBox(geoOptions, t);
                        double w = 1;
                        if (bbxyz != null)
                        {
                            var inverseTransform = t.Inverse;
                            var solids = RvtElement.GetSolidGeometry(geoOptions);
                            if (solids.Count > 0)
                            {
                                var boundingBox = Selection.GetBoundingBox(solids
                                      .Select(x => SolidUtils.CreateTransformed(x, inverseTransform))
                                      .ToList());

                                w = Math.Abs(boundingBox.Max.Y - boundingBox.Min.Y);
                            }
                            else
                            {
                                w = Math.Abs(bbxyz.Max.Y - bbxyz.Min.Y);
                            }
                        }

                        // Elements with a curve location become a quad of width w centred on the
                        // straight chord between the curve endpoints, so an arc loses its bulge;
                        // the order p1-, p2-, p2+, p1+ goes around the quad.
                        if (loc is LocationCurve lc && w > 0)
                        {
                            var p1 = lc.Curve.GetStartPoint();
                            var p2 = lc.Curve.GetLastPoint();
                            var x = p2 - p1;
                            var n = XYZ.BasisZ.CrossProduct(x).Normalize();
                            g = new MiteroGeometry { PbiType = "MiteroPolygon", Elevation = ApiToPbi(elevationZ), Height = ApiToPbi(height) };
                            g.Points.Add(ApiToPbi(p1 - n * w / 2));
                            g.Points.Add(ApiToPbi(p2 - n * w / 2));
                            g.Points.Add(ApiToPbi(p2 + n * w / 2));
                            g.Points.Add(ApiToPbi(p1 + n * w / 2));
                        }
                        else if (bbxyz != null)
                        {
                            g = new MiteroGeometry { PbiType = "MiteroPolygon", Elevation = ApiToPbi(elevationZ), Height = ApiToPbi(height) };
                            g.Points.Add(ApiToPbi(bbxyz.Min)); // x min, ymin
                            g.Points.Add(ApiToPbi(new XYZ(bbxyz.Max.X, bbxyz.Min.Y, bbxyz.Min.Z))); // x max, ymin
                            g.Points.Add(ApiToPbi(bbxyz.Max)); // x max, ymax
                            g.Points.Add(ApiToPbi(new XYZ(bbxyz.Min.X, bbxyz.Max.Y, bbxyz.Min.Z))); // x min, y max
                        }
                    }
                }
            }

            // g stays null when no branch produced a shape, e.g. a room or space whose boundary
            // comes back null, and then Geometry is left untouched.
            if (g != null) this.Geometry.Add(g);
        }

        public Element RvtElement { get; set; }

        /// <summary>
        /// Serializes the box meshes with the invariant culture so numbers use a period as the
        /// decimal separator whatever the machine's locale; an empty GeometryBB gives "[]".
        /// </summary>
        internal string Get3DBound()
        {
            var setting = new JsonSerializerSettings() { Culture = CultureInfo.InvariantCulture };
            var json = JsonConvert.SerializeObject(GeometryBB, setting);
            return json;
        }

        /// <summary>
        /// Display text of name and id, e.g. a Name of "Basic Wall: Generic" with id 12345 gives
        /// "Basic Wall: Generic [12345]".
        /// </summary>
        public override string ToString()
        {
            return $"{Name} [{Id}]";
        }

        /// <summary>
        /// Builds one MiteroSolid from the element's geometry and adds it to Geometry3D, and when
        /// _box is set also adds a box mesh to GeometryBB; nothing is added if all three geometry
        /// lookups come back empty. lod is passed to Face.Triangulate as its level of detail.
        /// </summary>
        public void ExtractSolids(View v, Options solidOpts, ProjectUnitData pud, double lod)
        {
            PbiPoint lastPt = PbiPoint.Zero;
            // Fallback order: solids with solidOpts, then solids with fresh fine-detail Options,
            // then meshes with solidOpts; each later lookup runs only if the previous one gave
            // null or nothing.
            IEnumerable<GeometryObject>? geometry = this.RvtElement.GetSolidGeometry(solidOpts);
            if (geometry is null || geometry.Count() == 0)
            {
                Options geometryOptions = new Options();
                geometryOptions.DetailLevel = ViewDetailLevel.Fine;
                geometry = this.RvtElement.GetSolidGeometry(geometryOptions);
            }
            if (geometry is null || geometry.Count() == 0)
            {
                geometry = this.RvtElement.GetMeshGeometry(solidOpts);
            }

            var g2 = new MiteroGeometry() { PbiType = "MiteroSolid" };
            // The colour comes from the first material only, as uppercase hex RGB, e.g. red 255,
            // green 128, blue 0 gives "#FF8000"; with no materials Color stays unset.
            var materials = this.RvtElement.GetMaterials();
            if (materials is not null && materials.Count > 0)
            {
                var c = materials.First().Color;
                g2.Color = $"#{c.Red:X2}{c.Green:X2}{c.Blue:X2}";
            }

            if (geometry is not null && geometry.Count() > 0)
            {
                // Items that are neither Solid nor Mesh are skipped. lastPt is threaded through
                // every conversion, so it ends as the first vertex recorded while it was still
                // Zero.
                foreach (var item in geometry)
                {
                    if (item is Solid sld)
                    {
                        foreach (Face face in sld.Faces)
                        {
                            var mesh = face.Triangulate(lod);
                            lastPt = ConvertFromMesh(lastPt, g2, mesh);
                        }
                    }
                    else if (item is Mesh m)
                    {
                        lastPt = ConvertFromMesh(lastPt, g2, m);
                    }
                }

                // The two extra points are that vertex and a point offset by -100 in X and Y and
                // +100 in Z, e.g. (10,20,0) gives (-90,-80,100); the same pair is copied into the
                // box mesh.
                var p1 = ApiToPbi(lastPt);
                var p2 = new PbiPoint(lastPt.X - 100, lastPt.Y - 100, lastPt.Z + 100);
                g2.Points.Add(p1);
                g2.Points.Add(p2);
                Geometry3D.Add(g2);

                // The box mesh writes 36 vertices built from _box corners as flat x, y, z triples,
                // the same layout ConvertFromMesh uses for triangle vertices, which is 12
                // triangles' worth.
                if (_box != null)
                {
                    var g3 = new MiteroGeometry();
                    g3.Points.Add(p1);
                    g3.Points.Add(p2);

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Min.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Max.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    g3.PointsArray.Add(ApiToPbi(_box.Min.X));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Y));
                    g3.PointsArray.Add(ApiToPbi(_box.Max.Z));

                    this.GeometryBB.Add(g3);
                }
            }
        }

        /// <summary>
        /// Appends each mesh triangle to g2.Triangles and its nine coordinates to g2.PointsArray in
        /// the order P1, P2, P3, each as x, y, z. lastPt is returned unchanged unless it is still
        /// Zero, in which case it becomes P1 of a triangle; a null mesh adds nothing.
        /// </summary>
        private static PbiPoint ConvertFromMesh(PbiPoint lastPt, MiteroGeometry g2, Mesh mesh)
        {
            if (mesh != null)
            {
                for (int ii = 0; ii < mesh.NumTriangles; ii++)
                {
                    MeshTriangle tri = mesh.get_Triangle(ii);
                    var p1 = tri.get_Vertex(0);
                    var p2 = tri.get_Vertex(1);
                    var p3 = tri.get_Vertex(2);
                    PbiTriangle pt = new PbiTriangle(ApiToPbi(p1), ApiToPbi(p2), ApiToPbi(p3));

                    g2.Triangles.Add(pt);
                    g2.PointsArray.Add(ApiToPbi(pt.RvtP1.X));
                    g2.PointsArray.Add(ApiToPbi(pt.RvtP1.Y));
                    g2.PointsArray.Add(ApiToPbi(pt.RvtP1.Z));

                    g2.PointsArray.Add(ApiToPbi(pt.RvtP2.X));
                    g2.PointsArray.Add(ApiToPbi(pt.RvtP2.Y));
                    g2.PointsArray.Add(ApiToPbi(pt.RvtP2.Z));

                    g2.PointsArray.Add(ApiToPbi(pt.RvtP3.X));
                    g2.PointsArray.Add(ApiToPbi(pt.RvtP3.Y));
                    g2.PointsArray.Add(ApiToPbi(pt.RvtP3.Z));

                    if (lastPt == PbiPoint.Zero)
                        lastPt = pt.RvtP1;
                }
            }

            return lastPt;
        }

        /// <summary>
        /// Rounds to four decimals with Math.Round's default midpoint-to-even mode, e.g. 3.14159265
        /// becomes 3.1416; the exported lengths and coordinates pass through here.
        /// </summary>
        public static double ApiToPbi(double value)
        {
            return Math.Round(value, 4);
        }

        /// <summary>
        /// Rounds each coordinate separately through the double overload.
        /// </summary>
        public static PbiPoint ApiToPbi(XYZ p)
        {
            return new PbiPoint(ApiToPbi(p.X), ApiToPbi(p.Y), ApiToPbi(p.Z));
        }
        /// <summary>
        /// Copies the point into a new PbiPoint without rounding.
        /// </summary>
        public static PbiPoint ApiToPbi(PbiPoint p)
        {
            return new PbiPoint(p.X, p.Y, p.Z);
        }

        public static PbiAttribute ApiToPbi(Parameter p, Document doc, bool v)
        {
            var o = new PbiAttribute();
            o.Name = p.Definition.Name;
            
            string s = string.Empty;
            // Integer and Double prefer Revit's formatted display text and fall back to the raw
            // value when that is empty; a raw double goes through ToString in the current culture.
            switch (p.StorageType)
            {
                case StorageType.Integer:
                    var dummyInt = p.AsInteger();
                    s = p.AsValueString();
                    if (s.IsEmpty())
                    {
                        s = p.AsInteger().ToString();
                    }
                    break;
                case StorageType.ElementId:
                    // An ElementId parameter shows the referenced element's name when the document
                    // resolves it; otherwise it uses the formatted text, then the id's own text.
                    var e = doc.GetById(p.AsElementId());
                    if (e != null)
                    {
                        s = e.Name;
                    }
                    else
                    {
                        s = p.AsValueString();
                        if (s.IsEmpty())
                        {
                            s = p.AsElementId().ToString();
                        }
                    }
                    break;
                case StorageType.String:
                    // String values are taken as stored, with no fallback.
                    s = p.AsString();
                    break;
                case StorageType.Double:
                    s = p.AsValueString();
                    if (s.IsEmpty())
                    {
                        s = p.AsDouble().ToString();
                    }
                    break;
                case StorageType.None:
                    s = p.AsValueString();
                    break;
                default:
                    s = p.AsValueString();
                    break;
            }

            o.Value = s;
            // AttributeType is the text of the definition's data type, and AttributeValueType is
            // the storage type name, such as "Double" or "ElementId".
            o.AttributeType = p.Definition.GetDataType().ToString();
            o.AttributeValueType = p.StorageType.ToString();
            return o;
        }
    }
}
