/*
 * Stand-in for the Revit API: the members that the LANROVIA tools (008-011) call. Line styles are
 * GraphicsStyle elements whose category is Lines; the stand-in keeps each one as a single element
 * whose subcategory carries the element's id, name, pattern, weight and colour, so deleting the
 * subcategory deletes the style. Views hold their filters with visibility and overrides. Analysis
 * results (SpatialFieldManager) are kept in memory per view, without transactions, as in Revit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Mitero.RevitXT.Tests")]

namespace Autodesk.Revit.DB
{
    public enum GraphicsStyleType { Projection, Cut }

    public enum ViewDiscipline { Architectural = 1, Structural = 2, Mechanical = 4, Electrical = 8, Plumbing = 16, Coordination = 4095 }

    public enum LinePatternSegmentType { Dash, Space, Dot }

    public partial class GraphicsStyle : Element
    {
        private Category _styleCategory;
        public GraphicsStyleType GraphicsStyleType { get; internal set; } = GraphicsStyleType.Projection;
        internal ElementId LinePatternId { get; set; } = ElementId.InvalidElementId;
        internal int LineWeight { get; set; } = 1;
        internal Color LineColor { get; set; } = new Color(0, 0, 0);

        /// <summary>
        /// The style's category: the element's category itself for its own style (same name), else
        /// its subcategory named after the style.
        /// </summary>
        public Category GraphicsStyleCategory
        {
            get
            {
                if (Category == null || Name == Category.Name) return Category;
                return _styleCategory ?? (_styleCategory = new Category(this));
            }
        }
    }

    public partial class Category
    {
        private ElementId _linePatternId = ElementId.InvalidElementId;
        private int? _lineWeight;

        internal Category(GraphicsStyle style)
        {
            Id = style.Id;
            Name = style.Name;
            BuiltInCategory = BuiltInCategory.INVALID;
            CategoryType = style.Category.CategoryType;
            Parent = style.Category;
            SubCategories = new CategoryNameMap();
            _linePatternId = style.LinePatternId;
            _lineWeight = style.LineWeight;
            LineColor = style.LineColor;
        }

        public Color LineColor { get; set; } = new Color(0, 0, 0);
        public ElementId GetLinePatternId(GraphicsStyleType graphicsStyleType) { return _linePatternId; }
        public int? GetLineWeight(GraphicsStyleType graphicsStyleType) { return _lineWeight; }
    }

    public partial class LinePatternElement : Element
    {
        internal List<LinePatternSegment> Segments { get; set; } = new List<LinePatternSegment>();
        public LinePattern GetLinePattern() { return new LinePattern(Name) { Segments = Segments.ToList() }; }

        /// <summary>
        /// The pattern of the line pattern element with that id; null for any other id (Solid).
        /// </summary>
        public static LinePattern GetLinePattern(Document document, ElementId id)
        {
            var element = document.GetElement(id) as LinePatternElement;
            return element == null ? null : element.GetLinePattern();
        }
    }

    public partial class LinePattern
    {
        public LinePattern(string name) { Name = name; }
        public string Name { get; set; }
        internal List<LinePatternSegment> Segments { get; set; } = new List<LinePatternSegment>();
        public IList<LinePatternSegment> GetSegments() { return Segments.ToList(); }
    }

    public partial class LinePatternSegment
    {
        public LinePatternSegment(LinePatternSegmentType type, double length) { Type = type; Length = length; }
        public LinePatternSegmentType Type { get; set; }
        public double Length { get; set; }
    }

    public abstract partial class CurveElement
    {
        internal ElementId LineStyleId { get; set; } = ElementId.InvalidElementId;
    }

    public partial class FilterElement : Element { }

    public partial class View
    {
        private readonly List<ElementId> _filters = new List<ElementId>();
        private readonly HashSet<ElementId> _hiddenFilters = new HashSet<ElementId>();
        private readonly Dictionary<ElementId, OverrideGraphicSettings> _filterOverrides = new Dictionary<ElementId, OverrideGraphicSettings>();
        private ElementId _analysisDisplayStyleId = ElementId.InvalidElementId;

        public ViewDiscipline Discipline { get; set; } = ViewDiscipline.Architectural;

        /// <summary>
        /// The model file's "FilterIds": the filters applied to the view, visible, without overrides.
        /// </summary>
        internal long[] FilterIds
        {
            get { return _filters.Select(f => f.Value).ToArray(); }
            set { _filters.Clear(); _filters.AddRange(value.Select(v => new ElementId(v))); }
        }

        public ICollection<ElementId> GetFilters() { return _filters.ToList(); }

        public void AddFilter(ElementId filterElementId)
        {
            Document.RequireTransaction();
            if (!(Document.GetElement(filterElementId) is FilterElement)) throw new Autodesk.Revit.Exceptions.ArgumentException("The element is not a filter.");
            if (_filters.Contains(filterElementId)) throw new Autodesk.Revit.Exceptions.ArgumentException("The filter is already applied to the view.");
            _filters.Add(filterElementId);
        }

        private void RequireFilter(ElementId filterElementId)
        {
            if (!_filters.Contains(filterElementId)) throw new Autodesk.Revit.Exceptions.ArgumentException("The filter is not applied to the view.");
        }

        public bool GetFilterVisibility(ElementId filterElementId) { RequireFilter(filterElementId); return !_hiddenFilters.Contains(filterElementId); }

        public void SetFilterVisibility(ElementId filterElementId, bool visibility)
        {
            Document.RequireTransaction();
            RequireFilter(filterElementId);
            if (visibility) _hiddenFilters.Remove(filterElementId); else _hiddenFilters.Add(filterElementId);
        }

        public OverrideGraphicSettings GetFilterOverrides(ElementId filterElementId)
        {
            RequireFilter(filterElementId);
            OverrideGraphicSettings o;
            return _filterOverrides.TryGetValue(filterElementId, out o) ? o : new OverrideGraphicSettings();
        }

        public void SetFilterOverrides(ElementId filterElementId, OverrideGraphicSettings settings)
        {
            Document.RequireTransaction();
            RequireFilter(filterElementId);
            _filterOverrides[filterElementId] = settings;
        }

        public ElementId AnalysisDisplayStyleId
        {
            get { return _analysisDisplayStyleId; }
            set { Document.RequireTransaction(); _analysisDisplayStyleId = value; }
        }
    }

    public partial class Document
    {
        public event EventHandler<Autodesk.Revit.DB.Events.DocumentClosingEventArgs> DocumentClosing;
        public event EventHandler<Autodesk.Revit.DB.Events.DocumentSavedAsEventArgs> DocumentSavedAs;
    }

    public partial class PlanarFace
    {
        private IList<UV> Outline()
        {
            return EdgeLoops.Count == 0 ? new List<UV>() : EdgeLoops[0].SelectMany(e => e.Tessellate().Take(e.Tessellate().Count - 1))
                .Select(p => new UV((p - Origin).DotProduct(XVector), (p - Origin).DotProduct(YVector))).ToList();
        }

        /// <summary>
        /// The box, in the face's (Origin, XVector, YVector) coordinates, of its outer edge loop.
        /// </summary>
        public override BoundingBoxUV GetBoundingBox()
        {
            var pts = Outline();
            if (pts.Count == 0) return new BoundingBoxUV();
            return new BoundingBoxUV(pts.Min(p => p.U), pts.Min(p => p.V), pts.Max(p => p.U), pts.Max(p => p.V));
        }

        /// <summary>
        /// Whether the point lies inside the outer edge loop (even-odd rule).
        /// </summary>
        public override bool IsInside(UV point)
        {
            var pts = Outline();
            var inside = false;
            for (int i = 0, j = pts.Count - 1; i < pts.Count; j = i++)
            {
                if ((pts[i].V > point.V) != (pts[j].V > point.V)
                    && point.U < (pts[j].U - pts[i].U) * (point.V - pts[i].V) / (pts[j].V - pts[i].V) + pts[i].U)
                    inside = !inside;
            }
            return inside;
        }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        /// <summary>
        /// Opens a model file (see ModelFile) as a document of its own.
        /// </summary>
        public Autodesk.Revit.DB.Document OpenDocumentFile(string modelPath)
        {
            var document = Autodesk.Revit.DB.ModelFile.Open(this, modelPath);
            Documents.Insert(document);
            return document;
        }
    }
}

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentClosingEventArgs : EventArgs { }
    public partial class DocumentSavedAsEventArgs : EventArgs { }
}

namespace Autodesk.Revit.DB.Analysis
{
    public enum AnalysisDisplayStyleMarkerTextLabelType { ShowAll, ShowNone }

    public enum AnalysisDisplayStyleColorSettingsType { GradientColor, SolidColorRanges }

    /// <summary>
    /// The analysis results of one view: registered result schemas and the primitives (a face's
    /// points and values) painted under them.
    /// </summary>
    public partial class SpatialFieldManager : Element
    {
        internal int NumberOfMeasurements { get; private set; }
        internal List<AnalysisResultSchema> Results { get; } = new List<AnalysisResultSchema>();
        internal Dictionary<int, SpatialFieldPrimitive> Primitives { get; } = new Dictionary<int, SpatialFieldPrimitive>();
        private int _nextPrimitive;

        public static SpatialFieldManager GetSpatialFieldManager(View view)
        {
            return view.Document.All.OfType<SpatialFieldManager>().FirstOrDefault(m => m.OwnerViewId == view.Id);
        }

        public static SpatialFieldManager CreateSpatialFieldManager(View view, int numberOfMeasurements)
        {
            if (GetSpatialFieldManager(view) != null) throw new Autodesk.Revit.Exceptions.ArgumentException("The view already has a SpatialFieldManager.");
            return view.Document.AddElement(new SpatialFieldManager { OwnerViewId = view.Id, NumberOfMeasurements = numberOfMeasurements });
        }

        public IList<int> GetRegisteredResults() { return Enumerable.Range(0, Results.Count).ToList(); }

        public int RegisterResult(AnalysisResultSchema resultSchema) { Results.Add(resultSchema); return Results.Count - 1; }

        /// <summary>
        /// Removes the painted primitives; the registered results stay.
        /// </summary>
        public void Clear() { Primitives.Clear(); }

        public int AddSpatialFieldPrimitive(Reference reference)
        {
            Primitives[_nextPrimitive] = new SpatialFieldPrimitive { Reference = reference };
            return _nextPrimitive++;
        }

        public void UpdateSpatialFieldPrimitive(int idx, FieldDomainPoints fieldDomainPoints, FieldValues fieldValues, int resultIndex)
        {
            if (!Primitives.ContainsKey(idx)) throw new Autodesk.Revit.Exceptions.ArgumentException("No primitive with this index.");
            if (resultIndex < 0 || resultIndex >= Results.Count) throw new Autodesk.Revit.Exceptions.ArgumentException("No result registered with this index.");
            if (fieldDomainPoints.Count != fieldValues.Values.Count) throw new Autodesk.Revit.Exceptions.ArgumentException("Points and values differ in number.");
            var primitive = Primitives[idx];
            primitive.Points = fieldDomainPoints;
            primitive.Values = fieldValues;
            primitive.ResultIndex = resultIndex;
        }
    }

    internal class SpatialFieldPrimitive
    {
        internal Reference Reference { get; set; }
        internal FieldDomainPoints Points { get; set; }
        internal FieldValues Values { get; set; }
        internal int ResultIndex { get; set; }
    }

    public partial class AnalysisResultSchema
    {
        public AnalysisResultSchema(string name, string description) { Name = name; Description = description; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public abstract partial class FieldDomainPoints
    {
        internal abstract int Count { get; }
    }

    public partial class FieldDomainPointsByUV : FieldDomainPoints
    {
        public FieldDomainPointsByUV(IList<UV> points) { Points = points.ToList(); }
        internal List<UV> Points { get; private set; }
        internal override int Count { get { return Points.Count; } }
    }

    public partial class FieldValues
    {
        public FieldValues(IList<ValueAtPoint> values) { Values = values.ToList(); }
        internal List<ValueAtPoint> Values { get; private set; }
    }

    public partial class ValueAtPoint
    {
        public ValueAtPoint(IList<double> values) { Values = values.ToList(); }
        internal List<double> Values { get; private set; }
        internal int Flags { get; private set; }
        public void SetFlags(int flags) { Flags = flags; }
    }

    public partial class AnalysisDisplayColoredSurfaceSettings
    {
        public bool ShowGridLines { get; set; } = true;
    }

    public partial class AnalysisDisplayMarkersAndTextSettings
    {
        public AnalysisDisplayStyleMarkerTextLabelType TextLabelType { get; set; }
    }

    public partial class AnalysisDisplayColorSettings
    {
        public AnalysisDisplayStyleColorSettingsType ColorSettingsType { get; set; }
        public Color MaxColor { get; set; }
        public Color MinColor { get; set; }
    }

    public partial class AnalysisDisplayLegendSettings
    {
        public int NumberOfSteps { get; set; }
        public double Rounding { get; set; }
        public bool ShowDataDescription { get; set; }
        public bool ShowLegend { get; set; }
    }

    public partial class AnalysisDisplayStyle : Element
    {
        internal object StyleSettings { get; private set; }
        internal AnalysisDisplayColorSettings ColorSettings { get; private set; }
        internal AnalysisDisplayLegendSettings LegendSettings { get; private set; }

        public static AnalysisDisplayStyle CreateAnalysisDisplayStyle(Document document, string name, AnalysisDisplayColoredSurfaceSettings coloredSurfaceSettings, AnalysisDisplayColorSettings colorSettings, AnalysisDisplayLegendSettings legendSettings)
        {
            return Create(document, name, coloredSurfaceSettings, colorSettings, legendSettings);
        }

        public static AnalysisDisplayStyle CreateAnalysisDisplayStyle(Document document, string name, AnalysisDisplayMarkersAndTextSettings markersAndTextSettings, AnalysisDisplayColorSettings colorSettings, AnalysisDisplayLegendSettings legendSettings)
        {
            return Create(document, name, markersAndTextSettings, colorSettings, legendSettings);
        }

        private static AnalysisDisplayStyle Create(Document document, string name, object styleSettings, AnalysisDisplayColorSettings colorSettings, AnalysisDisplayLegendSettings legendSettings)
        {
            document.RequireTransaction();
            if (document.All.OfType<AnalysisDisplayStyle>().Any(s => s.Name == name)) throw new Autodesk.Revit.Exceptions.ArgumentException("An analysis display style with this name exists.");
            return document.AddElement(new AnalysisDisplayStyle { Name = name, StyleSettings = styleSettings, ColorSettings = colorSettings, LegendSettings = legendSettings });
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public partial class Selection : IDisposable
    {
        public void Dispose() { }
    }
}
