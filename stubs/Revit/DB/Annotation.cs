/*
 * Stand-in for the Revit API (not Autodesk code): the members the 007 Annotation tools call
 * (tags, dimensions, text note leaders, schedule tables).
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum HorizontalAlignmentStyle { Left, Center, Right }

    public enum VerticalAlignmentStyle { Top, Middle, Bottom }

    public enum LeaderShape { Straight, Kinked, Arc }

    public enum TextNoteLeaderTypes { TNLT_STRAIGHT_L, TNLT_STRAIGHT_R, TNLT_ARC_L, TNLT_ARC_R }

    /// <summary>References kept in order.</summary>
    public partial class ReferenceArray : IEnumerable<Reference>
    {
        private readonly List<Reference> _items = new List<Reference>();
        public int Size { get { return _items.Count; } }
        public bool IsEmpty { get { return _items.Count == 0; } }
        public void Append(Reference reference) { _items.Add(reference); }
        public void Clear() { _items.Clear(); }
        public Reference get_Item(int index) { return _items[index]; }
        public IEnumerator<Reference> GetEnumerator() { return _items.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    public partial class Dimension : Element
    {
        public ReferenceArray References { get; internal set; } = new ReferenceArray();
        public Curve Curve { get; internal set; }
    }

    public partial class AreaTag : Element
    {
        public bool HasLeader { get; set; }
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    public partial class RoomTag : Element
    {
        public bool HasLeader { get; set; }
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public partial class SpaceTag : Element
    {
        public bool HasLeader { get; set; }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    [Flags]
    public enum ObjectSnapTypes { None = 0, Endpoints = 1, Midpoints = 2, Nearest = 4, Intersections = 8, Centers = 16 }
}

namespace Autodesk.Revit.DB
{
    /// <summary>Column widths, row heights, cell styles and merged cells of a table section (its cells are in Bimql.cs, its counts in Tools006.cs).</summary>
    public partial class TableSectionData
    {
        private readonly Dictionary<Tuple<int, int>, TableCellStyle> _styles = new Dictionary<Tuple<int, int>, TableCellStyle>();
        private readonly Dictionary<int, double> _columnWidths = new Dictionary<int, double>();
        private readonly Dictionary<int, double> _rowHeights = new Dictionary<int, double>();
        private readonly List<TableMergedCell> _merged = new List<TableMergedCell>();

        public bool NeedsRefresh { get; private set; }

        /// <summary>
        /// This only counts the insertion and marks the section for refresh, and the index is never
        /// read. Cell text, styles, widths and heights past the index keep their old column
        /// numbers, whereas Revit shifts every later column one place right.
        /// </summary>
        public void InsertColumn(int index) { _insertedColumns++; NeedsRefresh = true; }
        public void ClearCell(int row, int column) { SetCellText(row, column, string.Empty); _styles.Remove(Tuple.Create(row, column)); NeedsRefresh = true; }
        public bool AllowOverrideCellStyle(int row, int column) { return row >= 0 && row < NumberOfRows && column >= 0 && column < NumberOfColumns; }
        public TableCellStyle GetTableCellStyle(int row, int column) { TableCellStyle st; return _styles.TryGetValue(Tuple.Create(row, column), out st) ? new TableCellStyle(st) : new TableCellStyle(); }
        public void SetCellStyle(int row, int column, TableCellStyle style) { _styles[Tuple.Create(row, column)] = new TableCellStyle(style); NeedsRefresh = true; }
        /// <summary>
        /// A column whose width was never set gives 0 here, and likewise a row whose height was
        /// never set. Revit always gives the actual width or height the table has.
        /// </summary>
        public double GetColumnWidth(int column) { double w; return _columnWidths.TryGetValue(column, out w) ? w : 0; }
        public void SetColumnWidth(int column, double width) { _columnWidths[column] = width; NeedsRefresh = true; }
        public double GetRowHeight(int row) { double h; return _rowHeights.TryGetValue(row, out h) ? h : 0; }
        public void SetRowHeight(int row, double height) { _rowHeights[row] = height; NeedsRefresh = true; }
        public void MergeCells(TableMergedCell mergedCell) { _merged.Add(mergedCell); NeedsRefresh = true; }
        public void RefreshData() { NeedsRefresh = false; }
    }

    public partial class TableMergedCell
    {
        public TableMergedCell(int top, int left, int bottom, int right) { Top = top; Left = left; Bottom = bottom; Right = right; }
        public int Top { get; set; }
        public int Left { get; set; }
        public int Bottom { get; set; }
        public int Right { get; set; }
    }

    public partial class TableCellStyle
    {
        private TableCellStyleOverrideOptions _options = new TableCellStyleOverrideOptions();

        public TableCellStyle() { }

        internal TableCellStyle(TableCellStyle source)
        {
            FontName = source.FontName; TextSize = source.TextSize; IsFontBold = source.IsFontBold; IsFontItalic = source.IsFontItalic;
            TextColor = source.TextColor; BackgroundColor = source.BackgroundColor;
            BorderLeftLineStyle = source.BorderLeftLineStyle; BorderRightLineStyle = source.BorderRightLineStyle;
            BorderTopLineStyle = source.BorderTopLineStyle; BorderBottomLineStyle = source.BorderBottomLineStyle;
            FontHorizontalAlignment = source.FontHorizontalAlignment; FontVerticalAlignment = source.FontVerticalAlignment;
            _options = source._options.MemberwiseCloneOptions();
        }

        public string FontName { get; set; } = "Arial";
        public double TextSize { get; set; }
        public bool IsFontBold { get; set; }
        public bool IsFontItalic { get; set; }
        public Color TextColor { get; set; } = new Color(0, 0, 0);
        public Color BackgroundColor { get; set; } = new Color(255, 255, 255);
        public ElementId BorderLeftLineStyle { get; set; } = ElementId.InvalidElementId;
        public ElementId BorderRightLineStyle { get; set; } = ElementId.InvalidElementId;
        public ElementId BorderTopLineStyle { get; set; } = ElementId.InvalidElementId;
        public ElementId BorderBottomLineStyle { get; set; } = ElementId.InvalidElementId;
        public HorizontalAlignmentStyle FontHorizontalAlignment { get; set; }
        public VerticalAlignmentStyle FontVerticalAlignment { get; set; }
        public TableCellStyleOverrideOptions GetCellStyleOverrideOptions() { return _options.MemberwiseCloneOptions(); }
        public void SetCellStyleOverrideOptions(TableCellStyleOverrideOptions options) { _options = options.MemberwiseCloneOptions(); }
    }

    public partial class TableCellStyleOverrideOptions
    {
        public bool Font { get; set; }
        public bool FontSize { get; set; }
        public bool Bold { get; set; }
        public bool Italics { get; set; }
        public bool FontColor { get; set; }
        public bool BackgroundColor { get; set; }
        public bool HorizontalAlignment { get; set; }
        public bool VerticalAlignment { get; set; }
        public bool BorderLeftLineStyle { get; set; }
        public bool BorderRightLineStyle { get; set; }
        public bool BorderTopLineStyle { get; set; }
        public bool BorderBottomLineStyle { get; set; }
        internal TableCellStyleOverrideOptions MemberwiseCloneOptions() { return (TableCellStyleOverrideOptions)MemberwiseClone(); }
    }

    public partial class ScheduleField
    {
        public SchedulableField GetSchedulableField() { return new SchedulableField(ParameterId, ColumnHeading); }
    }

    public partial class ScheduleDefinition
    {
        public bool ShowHeaders { get; set; } = true;
    }

    public partial class ViewSchedule
    {
        /// <summary>A note block (a schedule) of the annotation family.</summary>
        public static ViewSchedule CreateNoteBlock(Document document, ElementId familyId)
        {
            document.RequireTransaction();
            var family = document.GetElement(familyId) as Family;
            return document.AddElement(new ViewSchedule { Name = family == null ? "Note Block" : family.Name });
        }
    }
}

namespace Autodesk.Revit.UI.Events
{
    public partial class TaskDialogShowingEventArgs : DialogBoxShowingEventArgs
    {
    }
}

namespace Autodesk.Revit.DB
{
    public partial class AnnotationSymbol
    {
        /// <summary>Its own box, else its type's box (as the model gives it) placed at its location point.</summary>
        public override BoundingBoxXYZ get_BoundingBox(View view)
        {
            // The view argument is never read here, so every view gets the same box. Revit gives
            // the box of the element as it is drawn in that view.
            if (BoundingBox != null)
                return BoundingBox;
            var typeBox = Document?.GetElement(TypeId)?.BoundingBox;
            var p = Location as LocationPoint;
            if (typeBox == null || p == null)
                return null;
            return new BoundingBoxXYZ { Min = typeBox.Min + p.Point, Max = typeBox.Max + p.Point };
        }
    }
}

namespace Autodesk.Revit.DB
{
    public enum LeadersPresentationMode { ShowAll, ShowNone, ShowOnlyOne, ShowBends }

    /// <summary>A leader of a text note: its anchor, elbow and end points.</summary>
    public partial class Leader
    {
        public XYZ Anchor { get; set; } = XYZ.Zero;
        public XYZ Elbow { get; set; } = XYZ.Zero;
        public XYZ End { get; set; } = XYZ.Zero;
        public LeaderShape LeaderShape { get; internal set; }
    }

    public partial class TextNote
    {
        private readonly List<Leader> _leaders = new List<Leader>();
        public XYZ UpDirection { get; internal set; } = XYZ.BasisY;

        /// <summary>Its LeaderCount leaders; those the model gives only by number start and end at the note's point.</summary>
        public IList<Leader> GetLeaders()
        {
            while (_leaders.Count > LeaderCount) _leaders.RemoveAt(_leaders.Count - 1);
            while (_leaders.Count < LeaderCount) _leaders.Add(new Leader { Anchor = Coord, Elbow = Coord, End = Coord });
            return _leaders.ToList();
        }

        /// <summary>A new leader starting at the note's point, an arc or straight one.</summary>
        public Leader AddLeader(TextNoteLeaderTypes leaderType)
        {
            var arc = leaderType == TextNoteLeaderTypes.TNLT_ARC_L || leaderType == TextNoteLeaderTypes.TNLT_ARC_R;
            var leader = new Leader { Anchor = Coord, Elbow = Coord, End = Coord, LeaderShape = arc ? LeaderShape.Arc : LeaderShape.Straight };
            GetLeaders();
            _leaders.Add(leader);
            LeaderCount++;
            return leader;
        }
    }

    public partial class IndependentTag
    {
        public LeadersPresentationMode LeadersPresentationMode { get; set; }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class TextNoteOptions
    {
        public HorizontalTextAlignment HorizontalAlignment { get; set; }
        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;
    }

    public partial class TextNote
    {
        /// <summary>A text note of the options' type at the point of the view.</summary>
        public static TextNote Create(Document document, ElementId viewId, XYZ position, string text, TextNoteOptions options)
        {
            document.RequireTransaction();
            // The alignment in the options is never applied here. Revit lays the new note out with
            // options.HorizontalAlignment.
            var note = document.AddElement(new TextNote { Name = text, OwnerViewId = viewId, Category = Category.GetCategory(document, BuiltInCategory.OST_TextNotes) });
            note.Text = text;
            note.Coord = position;
            note.TypeId = options.TypeId;
            return note;
        }
    }

    public partial class FilledRegionType : ElementType
    {
        public Color BackgroundPatternColor { get; set; } = new Color(0, 0, 0);
        public ElementId BackgroundPatternId { get; set; } = ElementId.InvalidElementId;
        public Color ForegroundPatternColor { get; set; } = new Color(0, 0, 0);
        public ElementId ForegroundPatternId { get; set; } = ElementId.InvalidElementId;
    }

    public partial class FilledRegion
    {
        /// <summary>A filled region of the type in the view, bounded by the loops.</summary>
        public static FilledRegion Create(Document document, ElementId typeId, ElementId viewId, IList<CurveLoop> boundaries)
        {
            // The loops and the view are taken without any check here. Revit throws when the loops
            // cannot form a valid boundary.
            document.RequireTransaction();
            var region = new FilledRegion { OwnerViewId = viewId, Category = Category.GetCategory(document, BuiltInCategory.OST_DetailComponents) };
            region.TypeId = typeId;
            region.SetBoundaries(boundaries);
            return document.AddElement(region);
        }
    }

    public partial class Material
    {
        public Color CutForegroundPatternColor { get; set; } = new Color(0, 0, 0);
        public Color SurfaceForegroundPatternColor { get; set; } = new Color(0, 0, 0);
    }

    /// <summary>A line and text style type (the type of legend components and detail items).</summary>
    public partial class LineAndTextAttrSymbol : ElementType
    {
    }
}

namespace Autodesk.Revit.DB
{
    public partial class CompoundStructure
    {
        public int LayerCount { get { return _layers.Count; } }
        public int GetNumberOfShellLayers(ShellLayerType type) { return type == ShellLayerType.Exterior ? _exteriorShell : _interiorShell; }
        public void DeleteLayer(int index) { _layers.RemoveAt(index); }
    }

    /// <summary>Side faces of walls need a modeller: the stand-in finds none.</summary>
    public static partial class HostObjectUtils
    {
        public static IList<Reference> GetSideFaces(HostObject hostObject, ShellLayerType shellLayerType) { return new List<Reference>(); }
    }

    public enum FindReferenceTarget { Element, Mesh, Edge, Curve, Face, All }

    /// <summary>A ray cast needs a modeller: the stand-in finds no references.</summary>
    public partial class ReferenceIntersector
    {
        public ReferenceIntersector(ElementFilter filter, FindReferenceTarget targetType, View3D view3d) { }
        public void SetTargetElementIds(ICollection<ElementId> elementIds) { }
        public IList<ReferenceWithContext> Find(XYZ origin, XYZ direction) { return new List<ReferenceWithContext>(); }
    }
}

namespace Autodesk.Revit.DB.Electrical
{
    public partial class Conduit : MEPCurve { }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public partial class Document
    {
        /// <summary>A dimension in the view along the line, measuring the references.</summary>
        public Dimension NewDimension(View view, Line line, ReferenceArray references)
        {
            // The references are copied in without any check, even when there are fewer than two.
            // Revit rejects references that a dimension along the line cannot measure.
            _doc.RequireTransaction();
            var dimension = _doc.AddElement(new Dimension { OwnerViewId = view.Id, Category = Category.GetCategory(_doc, BuiltInCategory.OST_Dimensions) });
            dimension.Curve = line;
            foreach (Reference r in references)
                dimension.References.Append(r);
            return dimension;
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public partial class Selection
    {
        /// <summary>
        /// The snap settings are ignored here, and the call is passed on to the plain PickPoint.
        /// Revit snaps the picked point to the given snap types.
        /// </summary>
        public Autodesk.Revit.DB.XYZ PickPoint(ObjectSnapTypes snapSettings, string statusPrompt) { return PickPoint(statusPrompt); }
    }
}
