/*
 * Stand-in for the Revit API (not Autodesk code): the members the 007 Annotation tools call
 * (tags, dimensions, text note leaders, schedule tables).
 */
using System;
using System.Collections.Generic;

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

    /// <summary>A schedule's table: its sections.</summary>
    public partial class TableData
    {
        private readonly Dictionary<SectionType, TableSectionData> _sections = new Dictionary<SectionType, TableSectionData>();
        public TableSectionData GetSectionData(SectionType sectionType)
        {
            TableSectionData data;
            if (!_sections.TryGetValue(sectionType, out data))
                _sections[sectionType] = data = new TableSectionData();
            return data;
        }
    }

    /// <summary>The rows, columns and cells of one section of a schedule's table.</summary>
    public partial class TableSectionData
    {
    }

    public partial class TableCellStyle
    {
    }

    public partial class TableCellStyleOverrideOptions
    {
    }

    public partial class ViewSchedule
    {
        private TableData _tableData;
        public TableData GetTableData() { return _tableData ?? (_tableData = new TableData()); }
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
