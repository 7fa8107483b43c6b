/*
 * Stand-in for the Revit API: the members that the 006 tools (QTO, TextMasker) call. The
 * model file gives no geometry, so an element's material quantities are
 * its computed area and volume when one of its (or its type's) material parameters names the
 * material. Rotating an element turns its location, its bounding box (the box around the turned
 * corners), a text's base direction and a filled region's boundary.
 */
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        /// <summary>
        /// The paint flag is ignored, and the element's whole HOST_AREA_COMPUTED value is returned,
        /// where Revit measures only the faces that carry the material.
        /// </summary>
        public double GetMaterialArea(ElementId materialId, bool usePaintMaterial)
        {
            return UsesMaterial(materialId) ? ComputedValue(BuiltInParameter.HOST_AREA_COMPUTED) : 0.0;
        }

        public double GetMaterialVolume(ElementId materialId)
        {
            return UsesMaterial(materialId) ? ComputedValue(BuiltInParameter.HOST_VOLUME_COMPUTED) : 0.0;
        }

        private bool UsesMaterial(ElementId materialId)
        {
            var type = Document == null ? null : Document.GetElement(TypeId);
            return _parameters.Concat(type == null ? Enumerable.Empty<Parameter>() : type._parameters)
                .Any(p => p.StorageType == StorageType.ElementId && p.AsElementId() == materialId);
        }

        private double ComputedValue(BuiltInParameter parameter)
        {
            var p = get_Parameter(parameter);
            return p == null ? 0.0 : p.AsDouble();
        }
    }

    public partial class TextElement
    {
        public XYZ BaseDirection { get; internal set; } = XYZ.BasisX;
    }

    public partial class TextNote
    {
        public int LeaderCount { get; internal set; }

        public void RemoveLeaders()
        {
            Document.RequireTransaction();
            LeaderCount = 0;
        }
    }

    public partial class TextNote
    {
        public static TextNote Create(Document document, ElementId viewId, XYZ position, double width, string text, ElementId typeId)
        {
            document.RequireTransaction();
            var note = document.AddElement(new TextNote { OwnerViewId = viewId, TypeId = typeId, Text = text, Category = Category.GetCategory(document, BuiltInCategory.OST_TextNotes) });
            note.Name = text;
            note.Coord = position;
            return note;
        }
    }

    public enum CutFailureReason { CutAllowed, CutNotAllowed }

    /// <summary>Cuts between solids are kept as pairs (cutting, cut) in the document; any element with geometry may cut another.</summary>
    public static partial class SolidSolidCutUtils
    {
        public static bool CutExistsBetweenElements(Element first, Element second, out bool firstCutsSecond)
        {
            firstCutsSecond = first.Document.SolidCuts.Contains(System.Tuple.Create(first.Id, second.Id));
            return firstCutsSecond || first.Document.SolidCuts.Contains(System.Tuple.Create(second.Id, first.Id));
        }

        public static bool CanElementCutElement(Element cuttingElement, Element cutElement, out CutFailureReason reason)
        {
            var can = cuttingElement.Id != cutElement.Id && cuttingElement.Category != null && cutElement.Category != null;
            reason = can ? CutFailureReason.CutAllowed : CutFailureReason.CutNotAllowed;
            return can;
        }

        public static void AddCutBetweenSolids(Document document, Element solidToBeCut, Element cuttingSolid)
        {
            document.RequireTransaction();
            // The pair is added without checking CanElementCutElement or an existing cut, so a
            // pair stored a second time is simply absorbed by the set.
            document.SolidCuts.Add(System.Tuple.Create(cuttingSolid.Id, solidToBeCut.Id));
        }
    }

    public partial class FilledRegion : Element
    {
        internal IList<CurveLoop> Boundaries { get; set; } = new List<CurveLoop>();
        internal ElementId LineStyleId { get; private set; } = ElementId.InvalidElementId;
        public bool IsMasking { get; internal set; }

        public static FilledRegion CreateMaskingRegion(Document document, ElementId viewId, IList<CurveLoop> profileLoops)
        {
            document.RequireTransaction();
            var region = new FilledRegion { IsMasking = true, OwnerViewId = viewId, Category = Category.GetCategory(document, BuiltInCategory.OST_DetailComponents) };
            region.SetBoundaries(profileLoops);
            return document.AddElement(region);
        }

        public void SetLineStyleId(ElementId lineStyleId)
        {
            Document.RequireTransaction();
            LineStyleId = lineStyleId;
        }

        internal void SetBoundaries(IList<CurveLoop> loops)
        {
            Boundaries = loops;
            BoundingBox = Box(loops.SelectMany(l => l).SelectMany(c => c.Tessellate()));
        }

        internal static BoundingBoxXYZ Box(IEnumerable<XYZ> points)
        {
            var pts = points.ToList();
            return new BoundingBoxXYZ { Min = new XYZ(pts.Min(p => p.X), pts.Min(p => p.Y), pts.Min(p => p.Z)), Max = new XYZ(pts.Max(p => p.X), pts.Max(p => p.Y), pts.Max(p => p.Z)) };
        }
    }

    public static partial class ElementTransformUtils
    {
        public static void RotateElement(Document document, ElementId elementToRotate, Line axis, double angle)
        {
            document.RequireTransaction();
            var e = document.GetElement(elementToRotate);
            var t = Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin);
            if (e.Location != null) e.Location.Rotate(axis, angle);
            var text = e as TextElement;
            if (text != null) text.BaseDirection = t.OfVector(text.BaseDirection);
            var region = e as FilledRegion;
            if (region != null) region.SetBoundaries(region.Boundaries.Select(l => CurveLoop.CreateViaTransform(l, t)).ToList());
            else if (e.BoundingBox != null)
            {
                XYZ min = e.BoundingBox.Min, max = e.BoundingBox.Max;
                e.BoundingBox = FilledRegion.Box(new[] { min.X, max.X }.SelectMany(x => new[] { min.Y, max.Y }.SelectMany(y => new[] { min.Z, max.Z }.Select(z => t.OfPoint(new XYZ(x, y, z))))));
            }
        }
    }

    public enum ImageTypeSource { Import, Link }

    public enum BoxPlacement { TopLeft, TopRight, Center, BottomLeft, BottomRight }

    public partial class ImageTypeOptions
    {
        /// <summary>
        /// useRelativePath is dropped; the path is kept exactly as it was passed, with no relative
        /// form stored.
        /// </summary>
        public ImageTypeOptions(string path, bool useRelativePath, ImageTypeSource sourceType) { Path = path; SourceType = sourceType; }
        public string Path { get; set; }
        public ImageTypeSource SourceType { get; set; }
    }

    public partial class ImagePlacementOptions
    {
        public ImagePlacementOptions(XYZ location, BoxPlacement placementPoint) { Location = location; PlacementPoint = placementPoint; }
        public XYZ Location { get; set; }
        public BoxPlacement PlacementPoint { get; set; }
    }

    /// <summary>An image type keeps the bytes of its file, read when it is made.</summary>
    public partial class ImageType : ElementType
    {
        public string Path { get; private set; }
        internal byte[] Data { get; private set; }

        public static ImageType Create(Document document, ImageTypeOptions options)
        {
            document.RequireTransaction();
            return document.AddElement(new ImageType { Name = System.IO.Path.GetFileName(options.Path), Path = options.Path, Data = System.IO.File.ReadAllBytes(options.Path), Category = Category.GetCategory(document, BuiltInCategory.OST_RasterImages) });
        }
    }

    public partial class ImageInstance : Element
    {
        public static ImageInstance Create(Document document, View view, ElementId typeId, ImagePlacementOptions options)
        {
            document.RequireTransaction();
            var image = document.AddElement(new ImageInstance { OwnerViewId = view.Id, TypeId = typeId, Category = Category.GetCategory(document, BuiltInCategory.OST_RasterImages) });
            image.Name = document.GetElement(typeId).Name;
            image.Location = new LocationPoint(options.Location);
            return image;
        }
    }

    public partial class Document
    {
        private BindingMap _parameterBindings;
        internal HashSet<System.Tuple<ElementId, ElementId>> SolidCuts { get; } = new HashSet<System.Tuple<ElementId, ElementId>>();
    }

    public partial class Transaction
    {
        private bool _disposed;
        /// <summary>A transaction is valid until it is disposed.</summary>
        public bool IsValidObject { get { return !_disposed; } }
    }

    public partial class Category
    {
        /// <summary>The stand-in's categories hold no graphics styles of their own.</summary>
        public GraphicsStyle GetGraphicsStyle(GraphicsStyleType graphicsStyleType) { return null; }
    }

    public partial class BindingMap
    {
        internal Document Document { get; set; }

        /// <summary>A bound project parameter is given to the elements (instance binding) or types of its categories.</summary>
        private void Bind(Definition key, Binding binding)
        {
            var categories = (binding as ElementBinding)?.Categories;
            if (Document == null || categories == null) return;
            foreach (var e in Document.All.Where(e => e.Category != null && categories.Contains(e.Category) && (e is ElementType) == (binding is TypeBinding) && e.LookupParameter(key.Name) == null))
                e.AddParameter(key, null);
        }
    }

    /// <summary>
    /// A schedule of one category: its fields (the model file names them by parameter in "Fields",
    /// its category in "ScheduleCategory") and its elements, the category's instances by id.
    /// </summary>
    public partial class ViewSchedule
    {
        internal BuiltInCategory ScheduleCategory
        {
            get { return (BuiltInCategory)Definition.CategoryId.Value; }
            set { Definition.CategoryId = new ElementId(value); Definition.Schedule = this; }
        }

        internal string[] Fields { set { Definition.PendingFields.AddRange(value); Definition.Schedule = this; } }

        internal List<Element> Contents()
        {
            return Document.All.Where(e => e.Category != null && e.Category.Id == Definition.CategoryId && !(e is ElementType) && !e.ViewSpecific).ToList();
        }

        private TableData _tableData;
        public TableData GetTableData() { return _tableData ?? (_tableData = new TableData(this)); }

        /// <summary>Body: the headings row, a blank row, then one row an element; Header: the title.</summary>
        public string GetCellText(SectionType sectionType, int row, int column)
        {
            if (sectionType == SectionType.Header) return Name;
            var field = Definition.Resolved()[column];
            if (row == 0) return field.ColumnHeading;
            if (row == 1) return string.Empty;
            var e = Contents()[row - 2];
            var type = Document.GetElement(e.GetTypeId());
            var p = ScheduleDefinition.Find(e, field.ParameterId) ?? (type == null ? null : ScheduleDefinition.Find(type, field.ParameterId));
            if (p == null || !p.HasValue) return string.Empty;
            return p.StorageType == StorageType.String ? p.AsString() : p.AsValueString();
        }
    }

    public partial class ScheduleDefinition
    {
        public ElementId CategoryId { get; internal set; } = ElementId.InvalidElementId;
        internal ViewSchedule Schedule { get; set; }
        internal List<string> PendingFields { get; } = new List<string>();
        private List<ScheduleField> _fields = new List<ScheduleField>();

        /// <summary>The fields, those the model file names added once the document is loaded.</summary>
        internal List<ScheduleField> Resolved()
        {
            if (PendingFields.Count > 0 && Schedule?.Document != null)
            {
                var names = PendingFields.ToList();
                PendingFields.Clear();
                foreach (var name in names) AddField(GetSchedulableFields().First(f => f.Name == name));
            }
            return _fields;
        }

        internal static Parameter Find(Element e, ElementId parameterId)
        {
            return e.GetOrderedParameters().FirstOrDefault(p => p.Id == parameterId);
        }

        public IList<SchedulableField> GetSchedulableFields()
        {
            var elements = Schedule == null ? new List<Element>() : Schedule.Contents();
            var types = elements.Select(e => Schedule.Document.GetElement(e.GetTypeId())).Where(t => t != null);
            return elements.Concat(types).SelectMany(e => e.GetOrderedParameters()).GroupBy(p => p.Definition.Name)
                .Select(g => new SchedulableField(g.First().Id, g.Key)).ToList();
        }

        public ScheduleField AddField(SchedulableField field)
        {
            var added = new ScheduleField { FieldId = new ScheduleFieldId(Resolved().Count), ParameterId = field.ParameterId, ColumnHeading = field.Name };
            _fields.Add(added);
            return added;
        }

        public IList<ScheduleFieldId> GetFieldOrder() { return Resolved().Select(f => f.FieldId).ToList(); }
        public void SetFieldOrder(IList<ScheduleFieldId> order) { _fields = order.Select(id => Resolved().First(f => f.FieldId.IntegerValue == id.IntegerValue)).ToList(); }
    }

    public partial class SchedulableField
    {
        internal SchedulableField(ElementId parameterId, string name) { ParameterId = parameterId; Name = name; }
        public ElementId ParameterId { get; private set; }
        internal string Name { get; private set; }
        public string GetName(Document document) { return Name; }
    }

    public partial class ScheduleField
    {
        public ScheduleFieldId FieldId { get; internal set; }
        public ElementId ParameterId { get; internal set; }
        public string ColumnHeading { get; set; }
    }

    public partial class TableData
    {
        private readonly ViewSchedule _schedule;
        internal TableData(ViewSchedule schedule) { _schedule = schedule; }
        private readonly Dictionary<SectionType, TableSectionData> _sections = new Dictionary<SectionType, TableSectionData>();
        public TableSectionData GetSectionData(SectionType sectionType) { TableSectionData d; if (!_sections.TryGetValue(sectionType, out d)) _sections[sectionType] = d = new TableSectionData(_schedule, sectionType); return d; }
    }

    public partial class TableSectionData
    {
        private readonly ViewSchedule _schedule;
        private readonly SectionType _section;
        internal TableSectionData(ViewSchedule schedule, SectionType section) { _schedule = schedule; _section = section; }
        private int _insertedRows;
        public int NumberOfRows { get { return (_section == SectionType.Header ? 1 : _schedule.Contents().Count + 2) + _insertedRows; } }
        private int _insertedColumns;
        public int NumberOfColumns { get { return (_section == SectionType.Header ? 1 : _schedule.Definition.Resolved().Count) + _insertedColumns; } }
        public ElementId GetCellCategoryId(int row, int column) { return _schedule.Definition.CategoryId; }

        /// <summary>The field's parameter in the element rows; none in the headings and blank rows.</summary>
        public ElementId GetCellParamId(int row, int column)
        {
            return _section == SectionType.Body && row >= 2 ? _schedule.Definition.Resolved()[column].ParameterId : ElementId.InvalidElementId;
        }
    }

    public enum DuplicateTypeAction { Abort, UseDestinationTypes }

    public partial class DuplicateTypeNamesHandlerArgs { }

    public interface IDuplicateTypeNamesHandler
    {
        DuplicateTypeAction OnDuplicateTypeNamesFound(DuplicateTypeNamesHandlerArgs args);
    }

    public partial class CopyPasteOptions
    {
        internal IDuplicateTypeNamesHandler Handler { get; private set; }
        /// <summary>
        /// The handler is stored but never consulted by CopyElements, so a duplicate type name is
        /// never reported, unlike Revit, which calls the handler when a copy brings a duplicate
        /// type name.
        /// </summary>
        public void SetDuplicateTypeNamesHandler(IDuplicateTypeNamesHandler handler) { Handler = handler; }
    }

    public static partial class ElementTransformUtils
    {
        /// <summary>Copies the elements into the other document, moved by the transform's origin.</summary>
        public static ICollection<ElementId> CopyElements(Document sourceDocument, ICollection<ElementId> elementsToCopy, Document destinationDocument, Transform transform, CopyPasteOptions options)
        {
            destinationDocument.RequireTransaction();
            return elementsToCopy.Select(id =>
            {
                var copy = destinationDocument.CopyElement(sourceDocument.GetElement(id));
                // Only the transform's origin is applied, as a move of the location: any rotation
                // in the transform is dropped, and the bounding box is not moved, unlike Revit,
                // which applies the whole transform to the element.
                if (copy.Location != null && transform != null) copy.Location.Move(transform.Origin);
                return copy.Id;
            }).ToList();
        }

        /// <summary>Copies view-specific elements from one view into the other.</summary>
        public static ICollection<ElementId> CopyElements(View sourceView, ICollection<ElementId> elementsToCopy, View destinationView, Transform additionalTransform, CopyPasteOptions options)
        {
            // The additional transform is applied only as a move, and no transform is derived from
            // the two views themselves, as Revit would derive.
            var ids = CopyElements(sourceView.Document, elementsToCopy, destinationView.Document, additionalTransform, options);
            foreach (var id in ids) destinationView.Document.GetElement(id).OwnerViewId = destinationView.Id;
            return ids;
        }
    }

    /// <summary>A plan's view range: every plane on the plan's level, at Revit's default offsets.</summary>
    public partial class PlanViewRange
    {
        private readonly ElementId _levelId;
        internal PlanViewRange(ElementId levelId) { _levelId = levelId; }
        public ElementId GetLevelId(PlanViewPlane planViewPlane) { return _levelId; }
        public double GetOffset(PlanViewPlane planViewPlane)
        {
            // The bottom plane and the view depth both give 0 here, and every plane is on the
            // plan's level; the cut plane is 1200 / 304.8 ≈ 3.94 ft and the top clip plane 2300 /
            // 304.8 ≈ 7.55 ft.
            return planViewPlane == PlanViewPlane.CutPlane ? 1200 / 304.8 : planViewPlane == PlanViewPlane.TopClipPlane ? 2300 / 304.8 : 0.0;
        }
    }

    public partial class ViewPlan
    {
        public PlanViewRange GetViewRange() { return new PlanViewRange(LevelId); }
    }

    public partial class View
    {
        /// <summary>The view's extent on paper: its crop box at the view's scale.</summary>
        public BoundingBoxUV Outline
        {
            get
            {
                var box = CropBox ?? new BoundingBoxXYZ();
                return new BoundingBoxUV(box.Min.X / Scale, box.Min.Y / Scale, box.Max.X / Scale, box.Max.Y / Scale);
            }
        }
    }

    public partial class UV
    {
        public static UV operator /(UV a, double d) { return new UV(a.U / d, a.V / d); }
    }

    public partial class ViewOrientation3D
    {
        public ViewOrientation3D(XYZ eyePosition, XYZ upDirection, XYZ forwardDirection) { EyePosition = eyePosition; UpDirection = upDirection; ForwardDirection = forwardDirection; }
        public XYZ EyePosition { get; }
        public XYZ UpDirection { get; }
        public XYZ ForwardDirection { get; }
    }

    public partial class View3D
    {
        public void SetOrientation(ViewOrientation3D newViewOrientation3D)
        {
            Origin = newViewOrientation3D.EyePosition;
            UpDirection = newViewOrientation3D.UpDirection;
            ViewDirection = newViewOrientation3D.ForwardDirection.Negate();
        }
    }

    public partial class RevisionCloud : Element
    {
        public ElementId RevisionId { get; private set; }
        internal IList<Curve> Curves { get; private set; }

        public static RevisionCloud Create(Document document, View view, ElementId revisionId, IList<Curve> curves)
        {
            document.RequireTransaction();
            var cloud = document.AddElement(new RevisionCloud { OwnerViewId = view.Id, RevisionId = revisionId, Curves = curves, Category = Category.GetCategory(document, BuiltInCategory.OST_RevisionClouds) });
            cloud.BoundingBox = FilledRegion.Box(curves.SelectMany(c => c.Tessellate()));
            cloud.AddParameter(new InternalDefinition("ALL_MODEL_INSTANCE_COMMENTS", SpecTypeId.String.Text) { BuiltInParameter = BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, Id = new ElementId(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS) }, null);
            return cloud;
        }
    }

    public partial class Ceiling
    {
        internal IList<CurveLoop> Boundaries { get; private set; }

        public static Ceiling Create(Document document, IList<CurveLoop> profile, ElementId floorTypeId, ElementId levelId)
        {
            document.RequireTransaction();
            var ceiling = document.AddElement(new Ceiling { Boundaries = profile, TypeId = floorTypeId, LevelId = levelId, Category = Category.GetCategory(document, BuiltInCategory.OST_Ceilings) });
            ceiling.BoundingBox = FilledRegion.Box(profile.SelectMany(l => l).SelectMany(c => c.Tessellate()));
            ceiling.AddParameter(new InternalDefinition("CEILING_HEIGHTABOVELEVEL_PARAM", SpecTypeId.Length) { BuiltInParameter = BuiltInParameter.CEILING_HEIGHTABOVELEVEL_PARAM, Id = new ElementId(BuiltInParameter.CEILING_HEIGHTABOVELEVEL_PARAM) }, 0.0);
            return ceiling;
        }
    }

    public partial class CurveLoop
    {
        /// <summary>
        /// A loop of lines moved sideways by the distance (to the right of each line, seen along the
        /// normal), its corners where the moved lines meet.
        /// </summary>
        public static CurveLoop CreateViaOffset(CurveLoop original, double offsetDist, XYZ normal)
        {
            // Each curve is replaced by the straight line between its ends, so an arc is offset as
            // its chord, unlike Revit, which offsets arcs as arcs.
            var lines = original.Select(c => Line.CreateBound(c.GetEndPoint(0), c.GetEndPoint(1))).ToList();
            var moved = lines.Select(l => { var shift = l.Direction.CrossProduct(normal).Normalize() * offsetDist; return new[] { l.GetEndPoint(0) + shift, l.GetEndPoint(1) + shift }; }).ToList();
            var corners = new List<XYZ>();
            for (var i = 0; i < moved.Count; i++)
            {
                XYZ[] a = moved[(i + moved.Count - 1) % moved.Count], b = moved[i];
                XYZ da = a[1] - a[0], db = b[1] - b[0];
                // Corners are found in the XY plane only; when two neighbouring moved lines are
                // parallel, the start of the second line is taken as the corner.
                var cross = da.X * db.Y - da.Y * db.X;
                corners.Add(System.Math.Abs(cross) < 1e-9 ? b[0] : a[0] + da * (((b[0].X - a[0].X) * db.Y - (b[0].Y - a[0].Y) * db.X) / cross));
            }
            return Create(corners.Select((p, i) => (Curve)Line.CreateBound(p, corners[(i + 1) % corners.Count])).ToList());
        }
    }

    public partial class FreeFormElement : Element
    {
        public static FreeFormElement Create(Document document, Solid geometry)
        {
            document.RequireTransaction();
            return document.AddElement(new FreeFormElement { Geometry = new GeometryElement(new[] { geometry }) });
        }
    }

    public partial class DWGImportOptions { }

    public partial class Document
    {
        /// <summary>The stand-in reads no DWG file: nothing is imported.</summary>
        public bool Import(string file, DWGImportOptions options, View pDBView, out ElementId elementId)
        {
            RequireTransaction();
            elementId = ElementId.InvalidElementId;
            return false;
        }
    }

    public partial class Category
    {
        /// <summary>The built-in categories can't be deleted; the user's subcategories can.</summary>
        public bool IsReadOnly { get { return BuiltInCategory != BuiltInCategory.INVALID; } }
    }

    /// <summary>A model file has no version: every file is of the current one.</summary>
    public partial class BasicFileInfo : System.IDisposable
    {
        public static BasicFileInfo Extract(string file)
        {
            if (!System.IO.File.Exists(file)) throw new System.IO.FileNotFoundException(file);
            return new BasicFileInfo();
        }

        public bool IsSavedInCurrentVersion { get { return true; } }
        public bool IsSavedInLaterVersion { get { return false; } }
        public void Dispose() { }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        /// <summary>A new family document, named after its template.</summary>
        public Autodesk.Revit.DB.Document NewFamilyDocument(string templateFileName)
        {
            return new Autodesk.Revit.DB.Document(this, System.IO.Path.GetFileNameWithoutExtension(templateFileName), true);
        }
    }
}

namespace Autodesk.Revit.Creation
{
    public partial class Document
    {
        /// <summary>Finding the closed regions of a level needs a modeller: none are found.</summary>
        public ICollection<Autodesk.Revit.DB.ElementId> NewRooms2(Autodesk.Revit.DB.Level level)
        {
            _doc.RequireTransaction();
            return new List<Autodesk.Revit.DB.ElementId>();
        }
    }
}

namespace Autodesk.Revit.UI
{
    public partial class TaskDialog : System.IDisposable
    {
        public void Dispose() { }
    }
}

namespace Autodesk.Revit.DB.Analysis
{
    public enum PathOfTravelCalculationStatus { Success, InvalidStartPoint, InvalidEndPoint, ResultPathIsEmpty }

    /// <summary>
    /// A path of travel: no route solver here, the path is the straight line between its points,
    /// its length that line's and its travel time that length at Revit's default walking speed.
    /// </summary>
    public partial class PathOfTravel : Element
    {
        internal const double WalkingSpeed = 1.3 / 0.3048; // feet per second

        public ElementId LineStyle { get; set; } = ElementId.InvalidElementId;

        public static PathOfTravel Create(View derivedViewPlan, XYZ pathStart, XYZ pathEnd, out PathOfTravelCalculationStatus resultStatus)
        {
            var doc = derivedViewPlan.Document;
            doc.RequireTransaction();
            if (pathStart.IsAlmostEqualTo(pathEnd))
            {
                resultStatus = PathOfTravelCalculationStatus.ResultPathIsEmpty;
                return null;
            }
            resultStatus = PathOfTravelCalculationStatus.Success;
            // The path is always the straight segment between the two points, even through walls,
            // and any obstacle in the plan is ignored.
            var line = Line.CreateBound(pathStart, pathEnd);
            var path = doc.AddElement(new PathOfTravel { OwnerViewId = derivedViewPlan.Id, Location = new LocationCurve(line), Category = Category.GetCategory(doc, BuiltInCategory.OST_PathOfTravelLines) });
            path.AddParameter(new InternalDefinition("CURVE_ELEM_LENGTH", SpecTypeId.Length) { BuiltInParameter = BuiltInParameter.CURVE_ELEM_LENGTH, Id = new ElementId(BuiltInParameter.CURVE_ELEM_LENGTH) }, line.Length).IsReadOnly = true;
            path.AddParameter(new InternalDefinition("PATH_OF_TRAVEL_TIME", SpecTypeId.Number) { BuiltInParameter = BuiltInParameter.PATH_OF_TRAVEL_TIME, Id = new ElementId(BuiltInParameter.PATH_OF_TRAVEL_TIME) }, line.Length / WalkingSpeed).IsReadOnly = true;
            return path;
        }
    }
}

