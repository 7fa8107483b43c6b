/*
 * Stand-in for the Revit API: the members that the add-in's shared library calls beyond the
 * core model (tags and their leaders, schedules, compound structures, crop shapes, units).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB
{
    public partial class ElementId
    {
        public static bool TryParse(string value, out ElementId id)
        {
            long v;
            var ok = long.TryParse(value, out v);
            id = ok ? new ElementId(v) : ElementId.InvalidElementId;
            return ok;
        }
    }

    public partial class Category
    {
        public static bool IsBuiltInCategory(ForgeTypeId typeId) { return typeId.TypeId.StartsWith("category:"); }
        public static BuiltInCategory GetBuiltInCategory(ForgeTypeId typeId)
        {
            BuiltInCategory bic;
            return Enum.TryParse(typeId.TypeId.Substring(typeId.TypeId.IndexOf(':') + 1), out bic) ? bic : BuiltInCategory.INVALID;
        }
        public void set_Visible(View view, bool visible) { view.SetCategoryHidden(Id, !visible); }
        public bool get_Visible(View view) { return !view.GetCategoryHidden(Id); }
    }

    public partial class GeometryElement
    {
        public IList<GeometryObject> GetObjects() { return this.ToList(); }
    }

    public partial class View
    {
        public ElementId AssociatedAssemblyInstanceId { get; internal set; } = ElementId.InvalidElementId;
    }

    public partial class ViewPlan
    {
        /// <summary>
        /// AreaScheme is always null in this stub, even on an area plan, unlike Revit, which gives
        /// an area plan its area scheme element.
        /// </summary>
        public Element AreaScheme { get { return null; } }
    }

    public partial class ViewCropRegionShapeManager
    {
        /// <summary>
        /// CanHaveAnnotationCrop is always false here, unlike Revit, which reports true for views
        /// that support an annotation crop.
        /// </summary>
        public bool CanHaveAnnotationCrop { get { return false; } }
        /// <summary>
        /// GetAnnotationCropShape always gives null in this stub; Revit gives the annotation crop
        /// boundary where the view has one.
        /// </summary>
        public CurveLoop GetAnnotationCropShape() { return null; }
        public bool IsCropRegionShapeValid(CurveLoop boundary) { return !boundary.IsOpen(); }
    }

    public partial class ScheduleDefinition
    {
        public bool IsKeySchedule { get; internal set; }
    }

    public partial class ViewSchedule
    {
        public ScheduleDefinition Definition { get; } = new ScheduleDefinition();
        public bool IsTitleblockRevisionSchedule { get; internal set; }
    }

    public partial class ViewSheet
    {
        public ElementId GetCurrentRevision()
        {
            var r = Document.All.OfType<Revision>().OrderBy(x => x.SequenceNumber).LastOrDefault();
            return r == null ? ElementId.InvalidElementId : r.Id;
        }

        public static ViewSheet CreatePlaceholder(Document document)
        {
            var sheet = Create(document, ElementId.InvalidElementId);
            sheet.IsPlaceholder = true;
            return sheet;
        }
    }

    public partial class ScheduleSheetInstance
    {
        public static ScheduleSheetInstance Create(Document document, ElementId viewSheetId, ElementId scheduleId, XYZ origin)
        {
            document.RequireTransaction();
            // The new instance gets a bounding box of zero size at the placement point, where
            // Revit's box spans the schedule as drawn on the sheet.
            return document.AddElement(new ScheduleSheetInstance { OwnerViewId = viewSheetId, ScheduleId = scheduleId, Point = origin, Name = document.GetElement(scheduleId).Name,
                BoundingBox = new BoundingBoxXYZ { Min = origin, Max = origin } });
        }
    }

    public partial class ScheduleFilter
    {
        public bool IsDoubleValue { get { return false; } }
        public bool IsElementIdValue { get { return false; } }
        public bool IsIntegerValue { get { return false; } }
        public void SetValue(string value) { Value = value; }
    }

    public partial class CompoundStructure
    {
        /// <summary>
        /// GetWidth is always 0 in this stub; Revit gives the total thickness of the structure's
        /// layers.
        /// </summary>
        public double GetWidth() { return 0; }
    }

    public partial class HostObjAttributes
    {
        internal CompoundStructure Structure { get; set; }
        public CompoundStructure GetCompoundStructure() { return Structure; }
    }

    public enum WallKind { Unknown = -1, Basic, Curtain, Stacked }

    public partial class WallType
    {
        public WallKind Kind { get; internal set; }
    }

    public partial class Floor
    {
        public FloorType FloorType { get { return Document.GetElement(TypeId) as FloorType; } set { ChangeTypeId(value.Id); } }
    }

    public partial class CurtainGridSet : List<Element> { }

    public partial class RoofBase
    {
        /// <summary>
        /// CurtainGrids is always null here, even for a curtain roof, for which Revit gives the
        /// roof's grids.
        /// </summary>
        public CurtainGridSet CurtainGrids { get { return null; } }
    }

    public partial class FamilyInstance
    {
        /// <summary>
        /// get_Space ignores the phase and always gives null; Revit gives the space that holds the
        /// instance in that phase.
        /// </summary>
        public Autodesk.Revit.DB.Mechanical.Space get_Space(Phase phase) { return null; }
    }

    public partial class FamilyParameter
    {
        public bool IsReporting { get; internal set; }
    }

    public partial class ExternalDefinitionCreationOptions
    {
        public bool HideWhenNoValue { get; set; }
    }

    public partial class SubTransaction
    {
        public bool HasStarted() { return _status == TransactionStatus.Started; }
    }

    public partial class IndependentTag
    {
        private readonly Dictionary<ElementId, XYZ> _ends = new Dictionary<ElementId, XYZ>();
        private readonly Dictionary<ElementId, XYZ> _elbows = new Dictionary<ElementId, XYZ>();

        public static IndependentTag Create(Document document, ElementId symbolId, ElementId ownerViewId, Reference reference, bool addLeader, TagOrientation orientation, XYZ point)
        {
            document.RequireTransaction();
            var tagged = document.GetElement(reference);
            var symbol = document.GetElement(symbolId);
            var tag = document.AddElement(new IndependentTag { Name = symbol == null ? "Tag" : symbol.Name, Category = symbol == null ? null : symbol.Category, OwnerViewId = ownerViewId, TaggedId = reference.ElementId, HasLeader = addLeader, TagOrientation = orientation, TagHeadPosition = point });
            tag.TypeId = symbolId;
            tag.TagText = tagged == null ? string.Empty : tagged.Name;
            return tag;
        }

        public ISet<LinkElementId> GetTaggedElementIds() { return new HashSet<LinkElementId> { new LinkElementId(TaggedId) }; }
        public IList<Reference> GetTaggedReferences() { var e = Document.GetElement(TaggedId); return e == null ? new List<Reference>() : new List<Reference> { new Reference(e) }; }
        public bool IsLeaderVisible(Reference reference) { return HasLeader; }
        public bool HasLeaderElbow(Reference reference) { return _elbows.ContainsKey(reference.ElementId); }
        public XYZ GetLeaderElbow(Reference reference) { XYZ p; if (!_elbows.TryGetValue(reference.ElementId, out p)) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The leader has no elbow."); return p; }
        public void SetLeaderElbow(Reference reference, XYZ point) { _elbows[reference.ElementId] = point; }
        public XYZ GetLeaderEnd(Reference reference) { XYZ p; return _ends.TryGetValue(reference.ElementId, out p) ? p : TagHeadPosition; }
        public void SetLeaderEnd(Reference reference, XYZ point) { _ends[reference.ElementId] = point; }
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public partial class Pipe
    {
        public static Pipe Create(Document document, ElementId systemTypeId, ElementId pipeTypeId, ElementId levelId, XYZ startPoint, XYZ endPoint)
        {
            document.RequireTransaction();
            var pipe = document.AddElement(new Pipe { Location = new LocationCurve(Line.CreateBound(startPoint, endPoint)), LevelId = levelId, Category = Category.GetCategory(document, BuiltInCategory.OST_PipeCurves) });
            pipe.TypeId = pipeTypeId;
            return pipe;
        }
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public partial class Rebar
    {
        internal ElementId HostId { get; set; } = ElementId.InvalidElementId;
        public ElementId GetHostId() { return HostId; }
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIApplication
    {
        /// <summary>
        /// The extents are a fixed 1600 by 900 rectangle, not the size of an actual window as in
        /// Revit.
        /// </summary>
        public Autodesk.Revit.DB.Rectangle DrawingAreaExtents { get { return new Autodesk.Revit.DB.Rectangle(0, 0, 1600, 900); } }
    }

    public partial class TaskDialog
    {
        public string Id { get; set; }
        public bool TitleAutoPrefix { get; set; }
        public bool AllowCancellation { get; set; }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public partial class Selection
    {
        public IList<Reference> GetReferences() { return GetElementIds().Select(id => new Reference(_doc.GetElement(id))).ToList(); }
    }
}

namespace Autodesk.Revit.Creation
{
    public partial class Application
    {
        public CategorySet NewCategorySet() { return new CategorySet(); }
        public Options NewGeometryOptions() { return new Options(); }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public Autodesk.Revit.Creation.Application Create { get; } = new Autodesk.Revit.Creation.Application();
    }
}

namespace Autodesk.Revit.DB
{
    public static partial class ElementTransformUtils
    {
        public static void MoveElement(Document document, ElementId id, XYZ translation)
        {
            document.RequireTransaction();
            var e = document.GetElement(id);
            if (e.Location != null) e.Location.Move(translation);
            var b = e.BoundingBox;
            if (b != null) e.BoundingBox = new BoundingBoxXYZ { Min = b.Min + translation, Max = b.Max + translation };
            var tag = e as IndependentTag;
            if (tag != null) tag.TagHeadPosition = tag.TagHeadPosition + translation;
            var schedule = e as ScheduleSheetInstance;
            if (schedule != null) schedule.Point = schedule.Point + translation;
        }
    }
}

namespace Autodesk.Revit.DB
{
    public static partial class ElementTransformUtils
    {
        public static ICollection<ElementId> CopyElement(Document document, ElementId id, XYZ translation)
        {
            document.RequireTransaction();
            var copy = document.CopyElement(document.GetElement(id));
            MoveElement(document, copy.Id, translation);
            return new List<ElementId> { copy.Id };
        }
    }

    public partial class Document
    {
        public IEnumerable<BasePoint> BasePoints { get { return All.OfType<BasePoint>(); } }
        /// <summary>
        /// ExportImage ignores its options and writes no file, unlike Revit, which exports the
        /// image.
        /// </summary>
        public void ExportImage(ImageExportOptions options) { }
    }

    public partial class BasePoint
    {
        public bool IsShared { get; internal set; }
    }

    public partial class Element
    {
        public ElementId GroupId { get; internal set; } = ElementId.InvalidElementId;
    }

    public static partial class SpecUtils
    {
        public static bool IsSpec(ForgeTypeId typeId) { return typeId.TypeId.StartsWith("spec:"); }
        public static IList<ForgeTypeId> GetAllSpecs() { return UnitUtils.GetAllMeasurableSpecs(); }
    }

    public static partial class ParameterUtils
    {
        public static bool IsBuiltInGroup(ForgeTypeId typeId) { return typeId.TypeId.StartsWith("group:"); }
        /// <summary>
        /// IsBuiltInParameter is always false in this stub; Revit gives true for the type ids of
        /// built-in parameters.
        /// </summary>
        public static bool IsBuiltInParameter(ForgeTypeId typeId) { return false; }
    }

    public partial class AreaVolumeSettings : Element
    {
        public bool ComputeVolumes { get; set; }
        public static AreaVolumeSettings GetAreaVolumeSettings(Document document)
        {
            return document.All.OfType<AreaVolumeSettings>().FirstOrDefault() ?? document.AddElement(new AreaVolumeSettings { Name = "Area and Volume Computations" });
        }
    }
}

namespace Autodesk.Revit.UI
{
    public enum UITheme { Light, Dark }

    public static partial class UIThemeManager
    {
        public static UITheme CurrentTheme { get; set; }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class View3D
    {
        public static View3D CreateIsometric(Document document, ElementId viewFamilyTypeId)
        {
            document.RequireTransaction();
            var v = document.AddElement(new View3D { ViewType = ViewType.ThreeD, Name = "{3D}", Category = Category.GetCategory(document, BuiltInCategory.OST_Views) });
            v.TypeId = viewFamilyTypeId;
            return v;
        }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Material
    {
        public ElementId CutForegroundPatternId { get; set; } = ElementId.InvalidElementId;
        public ElementId SurfaceForegroundPatternId { get; set; } = ElementId.InvalidElementId;
    }

    public static partial class ParameterUtils
    {
        public static IList<ForgeTypeId> GetAllBuiltInGroups() { return typeof(GroupTypeId).GetProperties().Select(p => (ForgeTypeId)p.GetValue(null)).ToList(); }
    }
}

namespace Autodesk.Revit.DB.Electrical
{
    public partial class ElectricalSystem : Autodesk.Revit.DB.MEPSystem { }
}

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public bool IsHidden(View view) { return view.HiddenElements.Contains(Id); }
    }

    public partial class View
    {
        internal HashSet<ElementId> HiddenElements { get; } = new HashSet<ElementId>();
    }
}

namespace Autodesk.Revit.DB
{
    public partial class View
    {
        internal HashSet<ElementId> IsolatedElements { get; private set; }
        public void IsolateElementsTemporary(ICollection<ElementId> ids) { IsolatedElements = new HashSet<ElementId>(ids); }
        /// <summary>
        /// The mode argument is ignored: any mode clears the temporary isolation, where Revit turns
        /// off only the mode that is named.
        /// </summary>
        public void DisableTemporaryViewMode(TemporaryViewMode mode) { IsolatedElements = null; }
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public partial class Rebar
    {
        private readonly HashSet<ElementId> _unobscured = new HashSet<ElementId>();
        private readonly HashSet<ElementId> _solid = new HashSet<ElementId>();
        public bool IsSolidInView(View3D view) { return _solid.Contains(view.Id); }
        public void SetSolidInView(View3D view, bool solid)
        {
            Document.RequireTransaction();
            if (solid) _solid.Add(view.Id); else _solid.Remove(view.Id);
        }
        public bool IsUnobscuredInView(View view) { return _unobscured.Contains(view.Id); }
        public void SetUnobscuredInView(View view, bool unobscured)
        {
            Document.RequireTransaction();
            if (unobscured) _unobscured.Add(view.Id); else _unobscured.Remove(view.Id);
        }
    }
}
