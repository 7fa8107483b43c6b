/*
 * Part of the Revit stand-in (not Revit): assemblies, assembly views and sheets, view duplication,
 * parts and the few element, view and parameter members that the assembly, duplicate sheet and
 * tagging tools call. All work on the in-memory model; what needs a modeller returns empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        /// <summary>The assembly the element is a member of.</summary>
        public ElementId AssemblyInstanceId { get; internal set; } = ElementId.InvalidElementId;

        /// <summary>The elements passing the filter that are hosted by, tag or belong to this element.</summary>
        public IList<ElementId> GetDependentElements(ElementFilter filter)
        {
            return Document.All.Where(e => e.Id != Id && (filter == null || filter.PassesFilter(e))
                && ((e is FamilyInstance fi && fi.HostId == Id) || (e is IndependentTag t && t.TaggedId == Id) || e.OwnerViewId == Id || e.AssemblyInstanceId == Id))
                .Select(e => e.Id).ToList();
        }
    }

    public partial class Instance
    {
        /// <summary>
        /// Only a translation to the location point is built, so rotation and mirroring are lost,
        /// whereas Revit's transform includes the instance's orientation.
        /// </summary>
        public Transform GetTransform() { var p = Location as LocationPoint; return Transform.CreateTranslation(p == null ? XYZ.Zero : p.Point); }
    }

    public partial class AssemblyInstance
    {
        private Transform _transform;

        public ElementId NamingCategoryId { get; internal set; } = ElementId.InvalidElementId;

        public static AssemblyInstance Create(Document document, ICollection<ElementId> assemblyMemberIds, ElementId namingCategoryId)
        {
            document.RequireTransaction();
            if (!AreElementsValidForAssembly(document, assemblyMemberIds, ElementId.InvalidElementId))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The elements can't be made into an assembly.");
            int n = document.All.OfType<AssemblyInstance>().Count() + 1;
            var asm = document.AddElement(new AssemblyInstance
            {
                Name = "Assembly " + n,
                Category = Category.GetCategory(document, BuiltInCategory.OST_Assemblies),
                NamingCategoryId = namingCategoryId
            });
            asm.Members.AddRange(assemblyMemberIds);
            foreach (ElementId id in assemblyMemberIds) document.GetElement(id).AssemblyInstanceId = asm.Id;
            asm._transform = Transform.CreateTranslation(asm.GetCenter());
            return asm;
        }

        public static bool AreElementsValidForAssembly(Document document, ICollection<ElementId> assemblyMemberIds, ElementId assemblyInstanceId)
        {
            return assemblyMemberIds.Count > 0 && assemblyMemberIds.All(id =>
            {
                var e = document.GetElement(id);
                return e != null && !(e is ElementType) && !(e is View) && e.Category != null
                    && (e.AssemblyInstanceId == ElementId.InvalidElementId || e.AssemblyInstanceId == assemblyInstanceId);
            });
        }

        public static bool IsValidNamingCategory(Document document, ElementId namingCategoryId, ICollection<ElementId> assemblyMemberIds)
        {
            return assemblyMemberIds.Select(id => document.GetElement(id)).Any(e => e != null && e.Category != null && e.Category.Id == namingCategoryId);
        }

        public Transform GetTransform() { return _transform ?? Transform.Identity; }

        public void SetTransform(Transform transform) { Document.RequireTransaction(); _transform = transform; }

        /// <summary>The centre of the members' bounding boxes.</summary>
        public XYZ GetCenter()
        {
            var b = MembersBox();
            return b == null ? XYZ.Zero : (b.Min + b.Max) / 2;
        }

        internal BoundingBoxXYZ MembersBox()
        {
            var boxes = Members.Select(id => Document.GetElement(id)).Where(e => e != null).Select(e => e.get_BoundingBox(null)).Where(b => b != null).ToList();
            if (boxes.Count == 0) return null;
            return new BoundingBoxXYZ
            {
                Min = new XYZ(boxes.Min(b => b.Min.X), boxes.Min(b => b.Min.Y), boxes.Min(b => b.Min.Z)),
                Max = new XYZ(boxes.Max(b => b.Max.X), boxes.Max(b => b.Max.Y), boxes.Max(b => b.Max.Z))
            };
        }

        public override BoundingBoxXYZ get_BoundingBox(View view) { return MembersBox(); }
    }

    public static class AssemblyViewUtils
    {
        /// <summary>A sheet of the assembly with an instance of the title block type.</summary>
        public static ViewSheet CreateSheet(Document document, ElementId assemblyInstanceId, ElementId titleBlockId)
        {
            var sheet = ViewSheet.Create(document, titleBlockId);
            sheet.AssociatedAssemblyInstanceId = assemblyInstanceId;
            sheet.Name = "Sheet";
            var symbol = document.GetElement(titleBlockId) as FamilySymbol;
            if (symbol != null)
            {
                var tb = document.Create.NewFamilyInstance(XYZ.Zero, symbol, sheet);
                tb.BoundingBox = symbol.BoundingBox;
            }
            return sheet;
        }

        public static View3D Create3DOrthographic(Document document, ElementId assemblyInstanceId)
        {
            return AssemblyView(document, new View3D { ViewType = ViewType.ThreeD, ViewDirection = new XYZ(-1, 1, -1).Normalize() }, assemblyInstanceId, "3D View");
        }

        public static ViewSection CreateDetailSection(Document document, ElementId assemblyInstanceId, AssemblyDetailViewOrientation viewOrientation)
        {
            XYZ direction = viewOrientation == AssemblyDetailViewOrientation.ElevationFront ? -XYZ.BasisY
                : viewOrientation == AssemblyDetailViewOrientation.ElevationBack ? XYZ.BasisY
                : viewOrientation == AssemblyDetailViewOrientation.ElevationLeft ? -XYZ.BasisX
                : viewOrientation == AssemblyDetailViewOrientation.ElevationRight ? XYZ.BasisX : XYZ.BasisZ;
            var view = new ViewSection { ViewType = ViewType.Section, ViewDirection = direction };
            view.UpDirection = direction.IsAlmostEqualTo(XYZ.BasisZ) ? XYZ.BasisY : XYZ.BasisZ;
            view.RightDirection = view.UpDirection.CrossProduct(direction);
            return AssemblyView(document, view, assemblyInstanceId, "Detail Section " + viewOrientation);
        }

        private static T AssemblyView<T>(Document document, T view, ElementId assemblyInstanceId, string name) where T : View
        {
            document.RequireTransaction();
            var asm = (AssemblyInstance)document.GetElement(assemblyInstanceId);
            view.Name = asm.Name + " " + name;
            view.Category = Category.GetCategory(document, BuiltInCategory.OST_Views);
            view.AssociatedAssemblyInstanceId = assemblyInstanceId;
            view.Origin = asm.GetCenter();
            view.BoundingBox = asm.MembersBox();
            return document.AddElement(view);
        }
    }

    public partial class View
    {
        public bool IsAssemblyView { get { return AssociatedAssemblyInstanceId != ElementId.InvalidElementId; } }

        /// <summary>A copy of the view named "name Copy n"; with detailing the view's own elements are copied too.</summary>
        public ElementId Duplicate(ViewDuplicateOption duplicateOption)
        {
            Document.RequireTransaction();
            // Every option other than WithDetailing gives a plain copy, so AsDependent makes no
            // dependent view here, unlike Revit.
            var copy = (View)Document.CopyElement(this);
            copy.ViewType = ViewType;
            copy.Scale = Scale;
            copy.DetailLevel = DetailLevel;
            copy.DisplayStyle = DisplayStyle;
            copy.Origin = Origin;
            copy.ViewDirection = ViewDirection;
            copy.UpDirection = UpDirection;
            copy.RightDirection = RightDirection;
            copy.ViewTemplateId = ViewTemplateId;
            copy.AssociatedAssemblyInstanceId = AssociatedAssemblyInstanceId;
            int n = 1;
            while (Document.All.OfType<View>().Any(v => v.Name == Name + " Copy " + n)) n++;
            copy.Name = Name + " Copy " + n;
            if (duplicateOption == ViewDuplicateOption.WithDetailing)
            {
                foreach (var e in Document.All.Where(e => e.OwnerViewId == Id && !(e is Viewport)).ToList())
                    Document.CopyElement(e).OwnerViewId = copy.Id;
            }
            return copy.Id;
        }

        public void ApplyViewTemplateParameters(View sourceTemplateView)
        {
            Document.RequireTransaction();
            // Only scale, detail level and display style are copied, and hidden categories are
            // added to the existing set rather than replaced, whereas Revit applies every setting
            // the template controls.
            Scale = sourceTemplateView.Scale;
            DetailLevel = sourceTemplateView.DetailLevel;
            DisplayStyle = sourceTemplateView.DisplayStyle;
            HiddenCategories.UnionWith(sourceTemplateView.HiddenCategories);
        }
    }

    public partial class View3D
    {
        public bool IsLocked { get; internal set; }
    }

    public partial class ScheduleSheetInstance
    {
        public bool IsTitleblockRevisionSchedule { get { var s = Document.GetElement(ScheduleId) as ViewSchedule; return s != null && s.IsTitleblockRevisionSchedule; } }
    }

    public partial class Parameter
    {
        private ElementId _globalParameterId = ElementId.InvalidElementId;

        public bool CanBeAssociatedWithGlobalParameters() { return !IsReadOnly && StorageType != StorageType.None; }

        public ElementId GetAssociatedGlobalParameter() { return _globalParameterId; }

        /// <summary>
        /// Any id is stored without a transaction or type check, whereas Revit needs an open
        /// transaction and throws when the global parameter's type does not match.
        /// </summary>
        public void AssociateWithGlobalParameter(ElementId gpId) { _globalParameterId = gpId; }
    }

    public partial class Viewport
    {
        // Every viewport has its rotation on the sheet (an integer, 0 none, 1 clockwise, 2 counterclockwise, as in Revit)
        // and its attached detail group (an element id).
        public Viewport()
        {
            var rotation = BuiltInParameter.VIEWPORT_ROTATION_ON_SHEET;
            AddParameter(new InternalDefinition(rotation.ToString(), SpecTypeId.Int.Integer) { BuiltInParameter = rotation, Id = new ElementId(rotation) }, 0);
            var group = BuiltInParameter.VIEWPORT_ATTACHED_DETAIL_GROUP;
            AddParameter(new InternalDefinition(group.ToString(), SpecTypeId.Reference.Material) { BuiltInParameter = group, Id = new ElementId(group) }, ElementId.InvalidElementId);
            // "View Name" (-1005112): the name of the view it shows.
            var name = AddParameter(new InternalDefinition("View Name", SpecTypeId.String.Text) { BuiltInParameter = (BuiltInParameter)(-1005112), Id = new ElementId(-1005112) }, null);
            name.Read = () => Document.GetElement(ViewId)?.Name;
            name.Write = v => Document.GetElement(ViewId).Name = (string)v;
        }
    }

    public partial class ReferenceWithContext
    {
        internal Reference Reference { get; set; }

        public double Proximity { get; internal set; }

        public Reference GetReference() { return Reference; }
    }

    public partial class Part : Element
    {
        public bool Excluded { get; set; }

        internal List<ElementId> SourceElementIds { get; } = new List<ElementId>();

        public ICollection<LinkElementId> GetSourceElementIds() { return SourceElementIds.Select(id => new LinkElementId(id)).ToList(); }
    }
}
