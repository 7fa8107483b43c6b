/*
 * Stand-in for the Revit API: the members that the BELNETRO tools (002) call beyond the rest of
 * the stand-in (the old parameter groups, the options a family is saved with, family parameter
 * renames, and opening a model file as the active document).
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public static partial class GroupTypeId
    {
        public static ForgeTypeId Data { get { return new ForgeTypeId("group:data"); } }
    }

    public static partial class ParameterUtils
    {
        public static ForgeTypeId GetParameterGroupTypeId(BuiltInParameterGroup group)
        {
            // Only PG_DATA and PG_IDENTITY_DATA map here, and any other group throws, whereas
            // Revit maps each built-in parameter group to its group id.
            switch (group)
            {
                case BuiltInParameterGroup.PG_DATA: return GroupTypeId.Data;
                case BuiltInParameterGroup.PG_IDENTITY_DATA: return GroupTypeId.IdentityData;
                default: throw new ArgumentException("Not a parameter group.", "group");
            }
        }
    }

    public partial class SaveOptions
    {
        public bool Compact { get; set; }
        public ElementId PreviewViewId { get; set; }
    }

    public partial class SaveAsOptions
    {
        public bool Compact { get; set; }
        public ElementId PreviewViewId { get; set; }
    }

    public partial class FamilyManager
    {
        public FamilyParameter get_Parameter(BuiltInParameter id)
        {
            return _parameters.FirstOrDefault(p => p.Definition is InternalDefinition && ((InternalDefinition)p.Definition).BuiltInParameter == id);
        }

        public void RenameParameter(FamilyParameter p, string name)
        {
            _doc.RequireTransaction();
            if (p.IsShared || p.Definition is InternalDefinition && ((InternalDefinition)p.Definition).BuiltInParameter != BuiltInParameter.INVALID)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("Only a family parameter can be renamed.");
            if (get_Parameter(name) != null) throw new Autodesk.Revit.Exceptions.ArgumentException("The name is already in use.");
            foreach (var t in _types)
            {
                object v;
                if (t.Values.TryGetValue(p.Definition.Name, out v)) { t.Values.Remove(p.Definition.Name); t.Values[name] = v; }
            }
            p.Definition.Name = name;
        }
    }

    public partial class FamilyManager
    {
        // Replaces a shared parameter by a family parameter of the given name; the old one stays
        // until the caller removes it.
        public FamilyParameter ReplaceParameter(FamilyParameter currentParameter, string parameterName, ForgeTypeId group, bool isInstance)
        {
            return AddParameter(parameterName, group, currentParameter.Definition.GetDataType(), isInstance);
        }

        /// <summary>
        /// The list replaces the family's parameters as given, with no check; Revit rejects a list
        /// that does not hold exactly the family's parameters.
        /// </summary>
        public void ReorderParameters(IList<FamilyParameter> parametersInNewOrder)
        {
            _doc.RequireTransaction();
            _parameters.Clear();
            _parameters.AddRange(parametersInNewOrder);
        }
    }

    public partial class BindingMap
    {
        private readonly Dictionary<string, Definition> _definitions = new Dictionary<string, Definition>();

        public DefinitionBindingMapIterator ForwardIterator()
        {
            return new DefinitionBindingMapIterator(_bindings.Keys.Select(k => _definitions[k]).ToList());
        }
    }

    public partial class DefinitionBindingMapIterator
    {
        private readonly IList<Definition> _keys;
        private int _i = -1;
        internal DefinitionBindingMapIterator(IList<Definition> keys) { _keys = keys; }
        public bool MoveNext() { return ++_i < _keys.Count; }
        public void Reset() { _i = -1; }
        public Definition Key { get { return _keys[_i]; } }
    }

    public partial class ParameterElement : Element
    {
        public InternalDefinition GetDefinition() { return new InternalDefinition(Name, null) { Id = Id }; }
    }

    public partial class SharedParameterElement : ParameterElement
    {
        public Guid GuidValue { get; internal set; }
    }

    public partial class InternalDefinition
    {
        public bool VariesAcrossGroups { get; private set; }
        public ICollection<ElementId> SetAllowVaryBetweenGroups(Document document, bool allowVaryBetweenGroups)
        {
            document.RequireTransaction();
            VariesAcrossGroups = allowVaryBetweenGroups;
            return new List<ElementId>();
        }
    }

    public partial class ReferencePoint : Element
    {
        public XYZ Position { get { var lp = Location as LocationPoint; return lp == null ? XYZ.Zero : lp.Point; } }
    }

    // Adaptive components need Revit's family editor: no family of the stand-in is adaptive.
    public static partial class AdaptiveComponentFamilyUtils
    {
        public static bool IsAdaptiveComponentFamily(Family family) { return false; }
    }

    public static partial class AdaptiveComponentInstanceUtils
    {
        /// <summary>
        /// This stub always returns an empty list, whereas Revit returns the placement point ids of
        /// an adaptive instance.
        /// </summary>
        public static IList<ElementId> GetInstancePlacementPointElementRefIds(FamilyInstance instance) { return new List<ElementId>(); }
    }

    public partial class ScheduleDefinition
    {
        private readonly List<ScheduleFilter> _filters = new List<ScheduleFilter>();
        public IList<ScheduleFilter> GetFilters() { return _filters.ToList(); }
        public ScheduleFilter GetFilter(int index) { return _filters[index]; }
        public ScheduleField GetField(ScheduleFieldId fieldId) { return Resolved().First(f => f.FieldId.IntegerValue == fieldId.IntegerValue); }
    }

    public partial class ScheduleField
    {
        public string GetName() { return ColumnHeading; }
    }

    public partial class ParameterFilterElement
    {
        // The stand-in keeps no filter rules: the filter passes the elements of its categories.
        public ElementFilter GetElementFilter()
        {
            return new ElementMulticategoryFilter(Categories.Select(c => (BuiltInCategory)(int)c.Value).ToList());
        }
    }

    public partial class ScheduleFilter
    {
        public void SetFilterValue(string value) { Value = value; }
    }

    public partial class ProjectLocation
    {
        public ProjectPosition GetProjectPositionFromLocation(XYZ point) { return GetProjectPosition(point); }
    }

    public partial class SharedParameterElement
    {
        public static SharedParameterElement Lookup(Document document, Guid guid)
        {
            return document.All.OfType<SharedParameterElement>().FirstOrDefault(p => p.GuidValue == guid);
        }
    }

    public partial class ElementType
    {
        /// <summary>The types of the same class and category, this one included.</summary>
        public ICollection<ElementId> GetSimilarTypes()
        {
            return Document.All.OfType<ElementType>().Where(t => t.GetType() == GetType() && t.Category?.Id == Category?.Id).Select(t => t.Id).ToList();
        }
    }

    public partial class ScheduleDefinition
    {
        public void SetFilter(int index, ScheduleFilter filter) { _filters[index] = filter; }
    }

    public partial class ScheduleField
    {
        public ScheduleDefinition Definition { get; internal set; }
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public partial class PipingSystemType : Autodesk.Revit.DB.ElementType { }
}

namespace Autodesk.Revit.UI
{
    public partial class UIApplication
    {
        /// <summary>Opens a model file (see ModelFile) and makes it the active document.</summary>
        public UIDocument OpenAndActivateDocument(string path)
        {
            ActiveUIDocument = new UIDocument(Application.OpenDocumentFile(path));
            return ActiveUIDocument;
        }
    }
}
