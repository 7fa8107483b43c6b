/*
 * Stand-in for the Revit API (part of the Revit stand-in): the members the BIM query grid (BIMQL) calls.
 * Worksets, revisions and clouds, wall layer structures, override colours, schedule definitions and
 * their table data (a schedule's table is not computed here: its sections have no rows), new rooms and areas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Architecture;

namespace Autodesk.Revit.DB
{
    public partial class Workset
    {
        public bool IsVisibleByDefault { get; internal set; } = true;
        public bool IsEditable { get; internal set; } = true;
        public bool IsDefaultWorkset { get; internal set; }
        public bool IsOpen { get; internal set; } = true;

        public static Workset Create(Document document, string name)
        {
            // Every workset made here has id 0 and is not added to the document, unlike Revit,
            // which gives each new workset its own id in a workshared model.
            document.RequireTransaction();
            return new Workset { Name = name, Id = new WorksetId(0) };
        }
    }

    public partial class Level
    {
        public static Level Create(Document document, double elevation)
        {
            document.RequireTransaction();
            return document.AddElement(new Level { Elevation = elevation, Category = Category.GetCategory(document, BuiltInCategory.OST_Levels) });
        }
    }

    public partial class Revision
    {
        /// <summary>
        /// Here the number is always the sequence number as text, whereas Revit builds it from the
        /// revision's numbering settings.
        /// </summary>
        public string RevisionNumber { get { return SequenceNumber.ToString(); } }
    }

    public partial class RevisionCloud : Element
    {
        // The sheets that show the cloud's view, or the view itself when it is a sheet
        public ISet<ElementId> GetSheetIds()
        {
            var sheets = Document.All.OfType<ViewSheet>().Where(s => s.Id == OwnerViewId || s.GetAllPlacedViews().Contains(OwnerViewId));
            return new HashSet<ElementId>(sheets.Select(s => s.Id));
        }
    }

    public enum MaterialFunctionAssignment
    {
        None = 0,
        Structure = 1,
        Substrate = 2,
        Insulation = 3,
        Finish1 = 4,
        Finish2 = 5,
        Membrane = 100,
        StructuralDeck = 200
    }

    public enum ShellLayerType { Exterior, Interior }

    public partial class CompoundStructureLayer
    {
        public CompoundStructureLayer() { }
        public CompoundStructureLayer(double width, MaterialFunctionAssignment function, ElementId materialId) { Width = width; Function = function; MaterialId = materialId; }
        public double Width { get; set; }
        public MaterialFunctionAssignment Function { get; set; }
        public ElementId MaterialId { get; set; } = ElementId.InvalidElementId;
        public bool LayerCapFlag { get; set; }
        public int LayerId { get; set; }
    }

    public partial class CompoundStructure
    {
        private List<CompoundStructureLayer> _layers = new List<CompoundStructureLayer>();
        private int _exteriorShell;
        private int _interiorShell;

        public int StructuralMaterialIndex { get; set; } = -1;

        public static CompoundStructure CreateSimpleCompoundStructure(IList<CompoundStructureLayer> layers)
        {
            var s = new CompoundStructure { _layers = layers.ToList() };
            for (int i = 0; i < s._layers.Count; i++) s._layers[i].LayerId = i;
            return s;
        }

        public IList<CompoundStructureLayer> GetLayers() { return _layers.ToList(); }
        public int GetFirstCoreLayerIndex() { return _exteriorShell; }
        public int GetLastCoreLayerIndex() { return _layers.Count - 1 - _interiorShell; }

        public void SetNumberOfShellLayers(ShellLayerType type, int number)
        {
            if (type == ShellLayerType.Exterior) _exteriorShell = Math.Max(0, number);
            else _interiorShell = Math.Max(0, number);
        }
    }

    public partial class HostObjAttributes
    {
        public void SetCompoundStructure(CompoundStructure structure)
        {
            Document.RequireTransaction();
            Structure = structure;
        }
    }

    public partial class OverrideGraphicSettings
    {
        public Color CutBackgroundPatternColor { get; private set; }
        public ElementId CutBackgroundPatternId { get; private set; } = ElementId.InvalidElementId;
        public Color SurfaceBackgroundPatternColor { get; private set; }
        public ElementId SurfaceBackgroundPatternId { get; private set; } = ElementId.InvalidElementId;
        public OverrideGraphicSettings SetCutBackgroundPatternColor(Color c) { CutBackgroundPatternColor = c; return this; }
        public OverrideGraphicSettings SetCutBackgroundPatternId(ElementId id) { CutBackgroundPatternId = id; return this; }
        public OverrideGraphicSettings SetSurfaceBackgroundPatternColor(Color c) { SurfaceBackgroundPatternColor = c; return this; }
        public OverrideGraphicSettings SetSurfaceBackgroundPatternId(ElementId id) { SurfaceBackgroundPatternId = id; return this; }
    }

    public enum CellType { Parameter, Text, CalculatedValue, Graphic, ParameterText, CombinedParameter, CustomField, Inherited }

    public partial class ScheduleDefinition
    {
        public bool IsItemized { get; set; } = true;
        public bool IsMaterialTakeoff { get; internal set; }
        public ScheduleField GetField(int index) { return Resolved()[index]; }
    }

    // Cell types and texts that the add-in sets in a section; unset texts are the computed ones
    public partial class TableSectionData
    {
        private readonly Dictionary<Tuple<int, int>, string> _text = new Dictionary<Tuple<int, int>, string>();
        private readonly Dictionary<Tuple<int, int>, CellType> _types = new Dictionary<Tuple<int, int>, CellType>();
        public CellType GetCellType(int row, int column) { CellType t; return _types.TryGetValue(Tuple.Create(row, column), out t) ? t : CellType.Text; }
        public void SetCellType(int row, int column, CellType type) { _types[Tuple.Create(row, column)] = type; }
        public void SetCellText(int row, int column, string text) { _text[Tuple.Create(row, column)] = text; }
        /// <summary>
        /// Only a count is kept: stored cell texts and types keep their row indexes, unlike Revit,
        /// where inserting a row shifts the rows below it.
        /// </summary>
        public void InsertRow(int index) { _insertedRows++; }
        public string GetCellText(int row, int column) { string s; return _text.TryGetValue(Tuple.Create(row, column), out s) ? s : _schedule.GetCellText(_section, row, column); }
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public partial class Document
    {
        public Room NewRoom(Level level, UV point)
        {
            _doc.RequireTransaction();
            var room = _doc.AddElement(new Room { Category = Category.GetCategory(_doc, BuiltInCategory.OST_Rooms), Location = new LocationPoint(new XYZ(point.U, point.V, level.Elevation)) });
            room.LevelId = level.Id;
            return room;
        }

        public Room NewRoom(Phase phase)
        {
            _doc.RequireTransaction();
            return _doc.AddElement(new Room { Category = Category.GetCategory(_doc, BuiltInCategory.OST_Rooms) });
        }

        public Area NewArea(ViewPlan areaView, UV point)
        {
            _doc.RequireTransaction();
            var area = _doc.AddElement(new Area { Category = Category.GetCategory(_doc, BuiltInCategory.OST_Areas), Location = new LocationPoint(new XYZ(point.U, point.V, 0)) });
            area.LevelId = areaView.GenLevel == null ? ElementId.InvalidElementId : areaView.GenLevel.Id;
            return area;
        }
    }
}
