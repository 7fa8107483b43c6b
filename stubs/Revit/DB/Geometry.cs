/*
 * Stand-in for the Revit API geometry: real vector, transform and curve math; solids, faces and
 * meshes hold what the model gives and no modeller stands behind them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class XYZ
    {
        public static readonly XYZ Zero = new XYZ(0, 0, 0);
        public static readonly XYZ BasisX = new XYZ(1, 0, 0);
        public static readonly XYZ BasisY = new XYZ(0, 1, 0);
        public static readonly XYZ BasisZ = new XYZ(0, 0, 1);

        public XYZ() : this(0, 0, 0) { }
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
        public double this[int i] { get { return i == 0 ? X : i == 1 ? Y : Z; } }

        public double GetLength() { return Math.Sqrt(X * X + Y * Y + Z * Z); }
        public XYZ Normalize() { var l = GetLength(); return l == 0 ? this : new XYZ(X / l, Y / l, Z / l); }
        public XYZ Add(XYZ o) { return this + o; }
        public XYZ Subtract(XYZ o) { return this - o; }
        public XYZ Multiply(double d) { return this * d; }
        public XYZ Divide(double d) { return new XYZ(X / d, Y / d, Z / d); }
        public XYZ Negate() { return -this; }
        public double DotProduct(XYZ o) { return X * o.X + Y * o.Y + Z * o.Z; }
        public XYZ CrossProduct(XYZ o) { return new XYZ(Y * o.Z - Z * o.Y, Z * o.X - X * o.Z, X * o.Y - Y * o.X); }
        public double DistanceTo(XYZ o) { return (this - o).GetLength(); }
        public bool IsAlmostEqualTo(XYZ o) { return IsAlmostEqualTo(o, 1e-9); }
        public bool IsAlmostEqualTo(XYZ o, double tolerance) { return DistanceTo(o) <= tolerance; }
        public bool IsZeroLength() { return GetLength() < 1e-9; }
        public bool IsUnitLength() { return Math.Abs(GetLength() - 1) < 1e-9; }
        public double AngleTo(XYZ o)
        {
            var c = DotProduct(o) / (GetLength() * o.GetLength());
            return Math.Acos(Math.Max(-1, Math.Min(1, c)));
        }
        public double AngleOnPlaneTo(XYZ right, XYZ normal)
        {
            var a = Math.Atan2(normal.DotProduct(CrossProduct(right)), DotProduct(right));
            return a < 0 ? a + 2 * Math.PI : a;
        }

        public static XYZ operator +(XYZ a, XYZ b) { return new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static XYZ operator -(XYZ a, XYZ b) { return new XYZ(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static XYZ operator -(XYZ a) { return new XYZ(-a.X, -a.Y, -a.Z); }
        public static XYZ operator *(XYZ a, double d) { return new XYZ(a.X * d, a.Y * d, a.Z * d); }
        public static XYZ operator *(double d, XYZ a) { return a * d; }
        public static XYZ operator /(XYZ a, double d) { return a.Divide(d); }
        public override string ToString() { return string.Format("({0:0.000000000}, {1:0.000000000}, {2:0.000000000})", X, Y, Z); }
    }

    public partial class UV
    {
        public static readonly UV Zero = new UV(0, 0);
        public UV() { }
        public UV(double u, double v) { U = u; V = v; }
        public double U { get; private set; }
        public double V { get; private set; }
        public double DistanceTo(UV o) { return Math.Sqrt((U - o.U) * (U - o.U) + (V - o.V) * (V - o.V)); }
        public static UV operator +(UV a, UV b) { return new UV(a.U + b.U, a.V + b.V); }
        public static UV operator -(UV a, UV b) { return new UV(a.U - b.U, a.V - b.V); }
        public static UV operator *(UV a, double d) { return new UV(a.U * d, a.V * d); }
    }

    public partial class Transform
    {
        public Transform(Transform source)
        {
            Origin = source.Origin; BasisX = source.BasisX; BasisY = source.BasisY; BasisZ = source.BasisZ;
        }
        private Transform() { Origin = XYZ.Zero; BasisX = XYZ.BasisX; BasisY = XYZ.BasisY; BasisZ = XYZ.BasisZ; }

        public static Transform Identity { get { return new Transform(); } }
        public static Transform CreateTranslation(XYZ v) { return new Transform { Origin = v }; }
        public static Transform CreateRotation(XYZ axis, double angle) { return CreateRotationAtPoint(axis, angle, XYZ.Zero); }
        public static Transform CreateRotationAtPoint(XYZ axis, double angle, XYZ origin)
        {
            var t = new Transform();
            Func<XYZ, XYZ> rot = v =>
            {
                var k = axis.Normalize();
                return v * Math.Cos(angle) + k.CrossProduct(v) * Math.Sin(angle) + k * (k.DotProduct(v) * (1 - Math.Cos(angle)));
            };
            t.BasisX = rot(XYZ.BasisX); t.BasisY = rot(XYZ.BasisY); t.BasisZ = rot(XYZ.BasisZ);
            t.Origin = origin - t.OfVector(origin);
            return t;
        }

        public XYZ Origin { get; set; }
        public XYZ BasisX { get; set; }
        public XYZ BasisY { get; set; }
        public XYZ BasisZ { get; set; }
        public bool IsIdentity { get { return Origin.IsZeroLength() && BasisX.IsAlmostEqualTo(XYZ.BasisX) && BasisY.IsAlmostEqualTo(XYZ.BasisY) && BasisZ.IsAlmostEqualTo(XYZ.BasisZ); } }
        public bool IsTranslation { get { return BasisX.IsAlmostEqualTo(XYZ.BasisX) && BasisY.IsAlmostEqualTo(XYZ.BasisY) && BasisZ.IsAlmostEqualTo(XYZ.BasisZ); } }

        public XYZ OfVector(XYZ v) { return BasisX * v.X + BasisY * v.Y + BasisZ * v.Z; }
        public XYZ OfPoint(XYZ p) { return Origin + OfVector(p); }
        public Transform Multiply(Transform right)
        {
            return new Transform { Origin = OfPoint(right.Origin), BasisX = OfVector(right.BasisX), BasisY = OfVector(right.BasisY), BasisZ = OfVector(right.BasisZ) };
        }
        public Transform Inverse
        {
            get
            {
                // The basis is taken as orthonormal, as the model's transforms are.
                var t = new Transform
                {
                    BasisX = new XYZ(BasisX.X, BasisY.X, BasisZ.X),
                    BasisY = new XYZ(BasisX.Y, BasisY.Y, BasisZ.Y),
                    BasisZ = new XYZ(BasisX.Z, BasisY.Z, BasisZ.Z)
                };
                t.Origin = -t.OfVector(Origin);
                return t;
            }
        }
        public static Transform operator *(Transform a, Transform b) { return a.Multiply(b); }
    }

    public partial class BoundingBoxXYZ
    {
        public BoundingBoxXYZ() { Min = XYZ.Zero; Max = XYZ.Zero; Transform = Transform.Identity; Enabled = true; }
        public XYZ Min { get; set; }
        public XYZ Max { get; set; }
        public Transform Transform { get; set; }
        public bool Enabled { get; set; }
        /// <summary>
        /// Every dimension reads as enabled and the setters below change nothing, while Revit's
        /// BoundingBoxXYZ keeps a separate enabled flag for each bound and dimension.
        /// </summary>
        public bool get_MinEnabled(int dim) { return true; }
        public bool get_MaxEnabled(int dim) { return true; }
        public void set_MinEnabled(int dim, bool value) { }
        public void set_MaxEnabled(int dim, bool value) { }
    }

    public partial class BoundingBoxUV
    {
        public BoundingBoxUV() { Min = UV.Zero; Max = UV.Zero; }
        public BoundingBoxUV(double minU, double minV, double maxU, double maxV) { Min = new UV(minU, minV); Max = new UV(maxU, maxV); }
        public UV Min { get; set; }
        public UV Max { get; set; }
    }

    public partial class Outline
    {
        public Outline(XYZ min, XYZ max) { MinimumPoint = min; MaximumPoint = max; }
        public XYZ MinimumPoint { get; set; }
        public XYZ MaximumPoint { get; set; }
        public bool Contains(XYZ p, double tolerance)
        {
            return p.X >= MinimumPoint.X - tolerance && p.Y >= MinimumPoint.Y - tolerance && p.Z >= MinimumPoint.Z - tolerance
                && p.X <= MaximumPoint.X + tolerance && p.Y <= MaximumPoint.Y + tolerance && p.Z <= MaximumPoint.Z + tolerance;
        }
        public bool Intersects(Outline o, double tolerance)
        {
            return MinimumPoint.X <= o.MaximumPoint.X + tolerance && o.MinimumPoint.X <= MaximumPoint.X + tolerance
                && MinimumPoint.Y <= o.MaximumPoint.Y + tolerance && o.MinimumPoint.Y <= MaximumPoint.Y + tolerance
                && MinimumPoint.Z <= o.MaximumPoint.Z + tolerance && o.MinimumPoint.Z <= MaximumPoint.Z + tolerance;
        }
    }

    public abstract partial class GeometryObject
    {
        public ElementId GraphicsStyleId { get; set; } = ElementId.InvalidElementId;
        /// <summary>
        /// Both values are fixed in this stub, while Revit reports them for each object, so
        /// invisible objects and non-element geometry are not told apart here.
        /// </summary>
        public bool IsElementGeometry { get { return true; } }
        public Visibility Visibility { get { return Visibility.Visible; } }
    }

    public enum Visibility { Invisible, Visible }

    public enum SetComparisonResult { Disjoint, Overlap, Subset, Superset, Equal }

    public partial class IntersectionResult
    {
        public XYZ XYZPoint { get; set; }
        public UV UVPoint { get; set; }
        public double Parameter { get; set; }
        public double Distance { get; set; }
    }

    public partial class IntersectionResultArray : List<IntersectionResult>
    {
        public int Size { get { return Count; } }
        public IntersectionResult get_Item(int i) { return this[i]; }
    }

    public abstract partial class Curve : GeometryObject
    {
        public abstract XYZ GetEndPoint(int index);
        public abstract double Length { get; }
        public double ApproximateLength { get { return Length; } }
        public bool IsBound { get; protected set; } = true;
        /// <summary>
        /// IsCyclic is always false and Reference always null here, while Revit reports cyclic
        /// curves such as full circles and gives a Reference to curves obtained with
        /// ComputeReferences.
        /// </summary>
        public bool IsCyclic { get { return false; } }
        public Reference Reference { get { return null; } }
        public abstract XYZ Evaluate(double parameter, bool normalized);
        public abstract Curve CreateTransformed(Transform transform);
        /// <summary>
        /// For a curve type that does not override them, reversal gives back the same curve
        /// unchanged and tessellation gives only its two end points, while Revit reverses and
        /// tessellates every curve.
        /// </summary>
        public virtual Curve CreateReversed() { return this; }
        public virtual IList<XYZ> Tessellate() { return new List<XYZ> { GetEndPoint(0), GetEndPoint(1) }; }
        public XYZ ComputeDerivatives(double parameter, bool normalized, out XYZ d) { d = null; return null; }
        /// <summary>
        /// End parameters run from 0 to the length for every curve here, while Revit's arcs use
        /// angles in radians.
        /// </summary>
        public double GetEndParameter(int index) { return index == 0 ? 0 : Length; }
        public virtual IntersectionResult Project(XYZ point)
        {
            var pts = Tessellate();
            IntersectionResult best = null;
            for (var i = 0; i + 1 < pts.Count; i++)
            {
                var a = pts[i]; var b = pts[i + 1]; var ab = b - a;
                // t is the fraction along one tessellation segment, clamped to 0..1, so Parameter
                // is not a curve parameter as in Revit; for the point (5,3,0) and a segment from
                // (0,0,0) to (10,0,0), t = 50/100 = 0.5, the foot is (5,0,0) and Distance is 3.
                var t = ab.IsZeroLength() ? 0 : Math.Max(0, Math.Min(1, (point - a).DotProduct(ab) / ab.DotProduct(ab)));
                var p = a + ab * t;
                if (best == null || p.DistanceTo(point) < best.Distance) best = new IntersectionResult { XYZPoint = p, Distance = p.DistanceTo(point), Parameter = t };
            }
            return best;
        }
        public double Distance(XYZ point) { return Project(point).Distance; }
        public SetComparisonResult Intersect(Curve other)
        {
            IntersectionResultArray results;
            return Intersect(other, out results);
        }
        public SetComparisonResult Intersect(Curve other, out IntersectionResultArray results)
        {
            results = null;
            // Only the straight chords between end points are tested, in X and Y alone, so arcs
            // count as chords, Z is ignored and parallel or collinear curves give Disjoint, where
            // Revit reports overlaps; for (0,0)-(2,0) and (1,-1)-(1,1), rxs = 4, t = u = 0.5 and
            // the hit is (1,0,0).
            var p = GetEndPoint(0); var r = GetEndPoint(1) - p;
            var q = other.GetEndPoint(0); var s = other.GetEndPoint(1) - q;
            var rxs = r.X * s.Y - r.Y * s.X;
            if (Math.Abs(rxs) < 1e-12) return SetComparisonResult.Disjoint;
            var qp = q - p;
            var t = (qp.X * s.Y - qp.Y * s.X) / rxs;
            var u = (qp.X * r.Y - qp.Y * r.X) / rxs;
            if (t < -1e-9 || t > 1 + 1e-9 || u < -1e-9 || u > 1 + 1e-9) return SetComparisonResult.Disjoint;
            results = new IntersectionResultArray { new IntersectionResult { XYZPoint = p + r * t, Parameter = t } };
            return SetComparisonResult.Overlap;
        }
    }

    public partial class Line : Curve
    {
        private XYZ _p0, _p1;
        public static Line CreateBound(XYZ p0, XYZ p1) { return new Line { _p0 = p0, _p1 = p1 }; }
        public static Line CreateUnbound(XYZ origin, XYZ direction) { return new Line { _p0 = origin, _p1 = origin + direction, IsBound = false }; }
        public XYZ Direction { get { return (_p1 - _p0).Normalize(); } }
        public XYZ Origin { get { return _p0; } }
        public override XYZ GetEndPoint(int index) { return index == 0 ? _p0 : _p1; }
        public override double Length { get { return _p0.DistanceTo(_p1); } }
        public override XYZ Evaluate(double parameter, bool normalized) { return _p0 + (_p1 - _p0) * (normalized ? parameter : parameter / Math.Max(Length, 1e-12)); }
        /// <summary>
        /// The result is always bound, even for a line made by CreateUnbound, which Revit keeps
        /// unbound.
        /// </summary>
        public override Curve CreateTransformed(Transform t) { return CreateBound(t.OfPoint(_p0), t.OfPoint(_p1)); }
        public override Curve CreateReversed() { return CreateBound(_p1, _p0); }
    }

    public partial class Arc : Curve
    {
        private XYZ _p0, _p1, _mid;
        public static Arc Create(XYZ end0, XYZ end1, XYZ pointOnArc) { return new Arc { _p0 = end0, _p1 = end1, _mid = pointOnArc }; }
        public static Arc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            Func<double, XYZ> at = a => center + xAxis * (radius * Math.Cos(a)) + yAxis * (radius * Math.Sin(a));
            return new Arc { _p0 = at(startAngle), _p1 = at(endAngle), _mid = at((startAngle + endAngle) / 2) };
        }
        public static Arc Create(Plane plane, double radius, double startAngle, double endAngle) { return Create(plane.Origin, radius, startAngle, endAngle, plane.XVec, plane.YVec); }
        public XYZ Center
        {
            get
            {
                // The circumcentre of the three points.
                var a = _p0; var b = _mid; var c = _p1;
                var ab = b - a; var ac = c - a; var n = ab.CrossProduct(ac);
                var toCenter = (n.CrossProduct(ab) * ac.DotProduct(ac) + ac.CrossProduct(n) * ab.DotProduct(ab)) / (2 * n.DotProduct(n));
                return a + toCenter;
            }
        }
        public double Radius { get { return Center.DistanceTo(_p0); } }
        public XYZ Normal { get { return (_mid - _p0).CrossProduct(_p1 - _mid).Normalize(); } }
        public XYZ XDirection { get { return (_p0 - Center).Normalize(); } }
        public XYZ YDirection { get { return Normal.CrossProduct(XDirection); } }
        private double Sweep { get { var c = Center; return (_p0 - c).AngleOnPlaneTo(_p1 - c, Normal); } }
        public override XYZ GetEndPoint(int index) { return index == 0 ? _p0 : _p1; }
        public override double Length { get { return Radius * Sweep; } }
        public override XYZ Evaluate(double parameter, bool normalized)
        {
            // A raw parameter is taken as a length along the arc here, while Revit's raw arc
            // parameters are angles.
            var a = (normalized ? parameter : parameter / Math.Max(Length, 1e-12)) * Sweep;
            return Center + XDirection * (Radius * Math.Cos(a)) + YDirection * (Radius * Math.Sin(a));
        }
        /// <summary>
        /// Always 17 points, in 16 equal steps of the sweep, while Revit's tessellation adapts to
        /// the curve.
        /// </summary>
        public override IList<XYZ> Tessellate() { return Enumerable.Range(0, 17).Select(i => Evaluate(i / 16.0, true)).ToList(); }
        public override Curve CreateTransformed(Transform t) { return Create(t.OfPoint(_p0), t.OfPoint(_p1), t.OfPoint(_mid)); }
        public override Curve CreateReversed() { return Create(_p1, _p0, _mid); }
    }

    public partial class Plane : GeometryObject
    {
        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin)
        {
            var n = normal.Normalize();
            var x = Math.Abs(n.Z) > 0.9 ? XYZ.BasisX : XYZ.BasisZ.CrossProduct(n).Normalize();
            return new Plane { Normal = n, Origin = origin, XVec = x, YVec = n.CrossProduct(x) };
        }
        public static Plane CreateByThreePoints(XYZ a, XYZ b, XYZ c) { return CreateByNormalAndOrigin((b - a).CrossProduct(c - a), a); }
        public static Plane CreateByOriginAndBasis(XYZ origin, XYZ x, XYZ y) { return new Plane { Origin = origin, XVec = x, YVec = y, Normal = x.CrossProduct(y).Normalize() }; }
        public XYZ Normal { get; private set; }
        public XYZ Origin { get; private set; }
        public XYZ XVec { get; private set; }
        public XYZ YVec { get; private set; }
        public void Project(XYZ point, out UV uv, out double distance)
        {
            var d = point - Origin;
            uv = new UV(d.DotProduct(XVec), d.DotProduct(YVec));
            distance = Math.Abs(d.DotProduct(Normal));
        }
    }

    public partial class CurveLoop : IEnumerable<Curve>
    {
        private readonly List<Curve> _curves = new List<Curve>();
        public static CurveLoop Create(IList<Curve> curves) { var l = new CurveLoop(); l._curves.AddRange(curves); return l; }
        public static CurveLoop CreateViaTransform(CurveLoop loop, Transform t) { return Create(loop.Select(c => c.CreateTransformed(t)).ToList()); }
        public void Append(Curve curve) { _curves.Add(curve); }
        public int NumberOfCurves() { return _curves.Count; }
        public bool IsOpen() { return _curves.Count == 0 || !_curves[0].GetEndPoint(0).IsAlmostEqualTo(_curves[_curves.Count - 1].GetEndPoint(1), 1e-6); }
        public double GetExactLength() { return _curves.Sum(c => c.Length); }
        public IEnumerator<Curve> GetEnumerator() { return _curves.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class CurveArray : List<Curve>
    {
        public int Size { get { return Count; } }
        public bool IsEmpty { get { return Count == 0; } }
        public void Append(Curve c) { Add(c); }
        public Curve get_Item(int i) { return this[i]; }
    }

    public partial class CurveArrArray : List<CurveArray>
    {
        public int Size { get { return Count; } }
        public bool IsEmpty { get { return Count == 0; } }
        public void Append(CurveArray c) { Add(c); }
    }

    public partial class Point : GeometryObject
    {
        public static Point Create(XYZ coord) { return new Point { Coord = coord }; }
        public XYZ Coord { get; private set; }
    }

    public partial class Edge : GeometryObject
    {
        public Edge(Curve curve) { _curve = curve; }
        private readonly Curve _curve;
        public Curve AsCurve() { return _curve; }
        public double ApproximateLength { get { return _curve.Length; } }
        public IList<XYZ> Tessellate() { return _curve.Tessellate(); }
    }

    public partial class EdgeArray : List<Edge>
    {
        public int Size { get { return Count; } }
    }

    public partial class EdgeArrayArray : List<EdgeArray>
    {
        public int Size { get { return Count; } }
    }

    public partial class Mesh : GeometryObject
    {
        public IList<XYZ> Vertices { get; } = new List<XYZ>();
        /// <summary>
        /// Always zero triangles here, and Triangulate below gives an empty mesh, while Revit
        /// triangulates the face.
        /// </summary>
        public int NumTriangles { get { return 0; } }
    }

    public partial class Face : GeometryObject
    {
        public double Area { get; set; }
        public EdgeArrayArray EdgeLoops { get; } = new EdgeArrayArray();
        /// <summary>
        /// Reference is always null, and the queries below have no surface behind them: the normal
        /// is BasisZ unless PlanarFace overrides it, Project gives null, IsInside false, the UV box
        /// and Evaluate zeros and Intersect Disjoint, where Revit computes each from the face.
        /// </summary>
        public Reference Reference { get { return null; } }
        public ElementId MaterialElementId { get; set; } = ElementId.InvalidElementId;
        public virtual IList<CurveLoop> GetEdgesAsCurveLoops()
        {
            return EdgeLoops.Select(loop => CurveLoop.Create(loop.Select(e => e.AsCurve()).ToList())).ToList();
        }
        public virtual XYZ ComputeNormal(UV point) { return XYZ.BasisZ; }
        public Mesh Triangulate() { return new Mesh(); }
        public IntersectionResult Project(XYZ point) { return null; }
        public virtual bool IsInside(UV point) { return false; }
        public virtual BoundingBoxUV GetBoundingBox() { return new BoundingBoxUV(); }
        public XYZ Evaluate(UV point) { return XYZ.Zero; }
        public SetComparisonResult Intersect(Curve curve) { return SetComparisonResult.Disjoint; }
        public SetComparisonResult Intersect(Curve curve, out IntersectionResultArray results) { results = null; return SetComparisonResult.Disjoint; }
    }

    public partial class PlanarFace : Face
    {
        public XYZ FaceNormal { get; set; } = XYZ.BasisZ;
        public XYZ Origin { get; set; } = XYZ.Zero;
        public XYZ XVector { get; set; } = XYZ.BasisX;
        public XYZ YVector { get; set; } = XYZ.BasisY;
        public override XYZ ComputeNormal(UV point) { return FaceNormal; }
    }

    public partial class FaceArray : List<Face>
    {
        public int Size { get { return Count; } }
        public bool IsEmpty { get { return Count == 0; } }
        public Face get_Item(int i) { return this[i]; }
    }

    public partial class Solid : GeometryObject
    {
        public double Volume { get; set; }
        public double SurfaceArea { get { return Faces.Sum(f => f.Area); } }
        public FaceArray Faces { get; } = new FaceArray();
        public EdgeArray Edges { get; } = new EdgeArray();
        /// <summary>
        /// The centroid and bounding box are zero here, not computed from the faces as in Revit.
        /// </summary>
        public XYZ ComputeCentroid() { return XYZ.Zero; }
        public BoundingBoxXYZ GetBoundingBox() { return new BoundingBoxXYZ(); }
    }

    public partial class GeometryInstance : GeometryObject
    {
        public GeometryInstance(GeometryElement symbolGeometry, Transform transform) { _symbol = symbolGeometry; Transform = transform; }
        private readonly GeometryElement _symbol;
        public Transform Transform { get; private set; }
        /// <summary>
        /// The symbol geometry comes back untransformed whatever transform is passed, while Revit's
        /// GetInstanceGeometry applies the instance's transform.
        /// </summary>
        public GeometryElement GetInstanceGeometry() { return _symbol; }
        public GeometryElement GetInstanceGeometry(Transform t) { return _symbol; }
        public GeometryElement GetSymbolGeometry() { return _symbol; }
        public GeometryElement SymbolGeometry { get { return _symbol; } }
    }

    public partial class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        private readonly List<GeometryObject> _objects = new List<GeometryObject>();
        public GeometryElement() { }
        public GeometryElement(IEnumerable<GeometryObject> objects) { _objects.AddRange(objects); }
        /// <summary>
        /// Returns this same element untransformed, unlike Revit, which gives a transformed copy.
        /// </summary>
        public GeometryElement GetTransformed(Transform t) { return this; }
        public IEnumerator<GeometryObject> GetEnumerator() { return _objects.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public enum ViewDetailLevelOption { }

    public partial class Options
    {
        public bool ComputeReferences { get; set; }
        public bool IncludeNonVisibleObjects { get; set; }
        public ViewDetailLevel DetailLevel { get; set; }
        public View View { get; set; }
    }

    public static partial class SolidUtils
    {
        /// <summary>
        /// Both return the given solid itself, with no copy and, for CreateTransformed, no
        /// transform, while Revit returns a new solid.
        /// </summary>
        public static Solid Clone(Solid solid) { return solid; }
        public static Solid CreateTransformed(Solid solid, Transform t) { return solid; }
    }

    public enum BooleanOperationsType { Union, Difference, Intersect }

    public static partial class BooleanOperationsUtils
    {
        /// <summary>
        /// No modeller stands behind the stand-in: the result of a boolean is an empty solid.
        /// </summary>
        public static Solid ExecuteBooleanOperation(Solid a, Solid b, BooleanOperationsType type) { return new Solid(); }
    }

    public static partial class GeometryCreationUtilities
    {
        public static Solid CreateExtrusionGeometry(IList<CurveLoop> profile, XYZ direction, double distance)
        {
            if (profile.Count == 0) return new Solid();
            // Only the first loop is used, so inner loops make no holes as they would in Revit,
            // and curves become their tessellation points, with the last point of each dropped as
            // the next curve's start.
            return Extrude(profile[0].SelectMany(c => c.Tessellate().Take(c.Tessellate().Count - 1)).ToList(), direction.Normalize(), distance);
        }

        /// <summary>
        /// A box as a solid: its bottom extruded up by its height.
        /// </summary>
        internal static Solid Box(BoundingBoxXYZ b)
        {
            var corners = new List<XYZ> { b.Min, new XYZ(b.Max.X, b.Min.Y, b.Min.Z), new XYZ(b.Max.X, b.Max.Y, b.Min.Z), new XYZ(b.Min.X, b.Max.Y, b.Min.Z) };
            return Extrude(corners, XYZ.BasisZ, b.Max.Z - b.Min.Z);
        }

        /// <summary>
        /// The planar faces of a polygon swept along the unit normal n: its bottom, its top and a side per edge, with their areas and outward normals.
        /// </summary>
        private static Solid Extrude(IList<XYZ> pts, XYZ n, double distance)
        {
            var offset = n * distance;
            double area = 0;
            for (var i = 0; i < pts.Count; i++) area += pts[i].CrossProduct(pts[(i + 1) % pts.Count]).DotProduct(n) / 2;
            var solid = new Solid { Volume = Math.Abs(area) * distance };
            solid.Faces.Add(Face(pts, -n, Math.Abs(area)));
            solid.Faces.Add(Face(pts.Select(p => p + offset).ToList(), n, Math.Abs(area)));
            for (var i = 0; i < pts.Count; i++)
            {
                XYZ p = pts[i], q = pts[(i + 1) % pts.Count];
                solid.Faces.Add(Face(new List<XYZ> { p, q, q + offset, p + offset }, (q - p).CrossProduct(n).Normalize() * Math.Sign(area), p.DistanceTo(q) * distance));
            }
            return solid;
        }

        private static PlanarFace Face(IList<XYZ> corners, XYZ normal, double area)
        {
            var x = (corners[1] - corners[0]).Normalize();
            var face = new PlanarFace { Origin = corners[0], FaceNormal = normal, XVector = x, YVector = normal.CrossProduct(x), Area = area };
            var loop = new EdgeArray();
            for (var i = 0; i < corners.Count; i++) loop.Add(new Edge(Line.CreateBound(corners[i], corners[(i + 1) % corners.Count])));
            face.EdgeLoops.Add(loop);
            return face;
        }
    }
}
