/*
 * Stand-in for the Revit API document: the elements of a plain in-memory model (see ModelFile),
 * looked up, added and deleted for real; transactions track their status.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Document : IDisposable
    {
        private readonly Dictionary<long, Element> _elements = new Dictionary<long, Element>();
        private long _nextId = 1;

        public Document(Autodesk.Revit.ApplicationServices.Application application, string title, bool isFamilyDocument)
        {
            Application = application;
            Title = title;
            PathName = string.Empty;
            IsFamilyDocument = isFamilyDocument;
            Settings = new Settings(this);
            Create = new Autodesk.Revit.Creation.Document(this);
            FamilyCreate = new Autodesk.Revit.Creation.FamilyItemFactory(this);
            if (isFamilyDocument) FamilyManager = new FamilyManager(this);
        }

        public Autodesk.Revit.ApplicationServices.Application Application { get; private set; }
        public string Title { get; internal set; }
        public string PathName { get; internal set; }
        public bool IsFamilyDocument { get; private set; }
        public bool IsWorkshared { get; internal set; }
        /// <summary>
        /// IsLinked and IsReadOnly are fixed at false in this stub, while in Revit they tell
        /// whether the document is a linked one and whether it was opened read-only.
        /// </summary>
        public bool IsLinked { get { return false; } }
        public bool IsReadOnly { get { return false; } }
        public bool IsModified { get; internal set; }
        public Settings Settings { get; private set; }
        public Autodesk.Revit.Creation.Document Create { get; private set; }
        public Autodesk.Revit.Creation.FamilyItemFactory FamilyCreate { get; private set; }
        public FamilyManager FamilyManager { get; private set; }
        public Family OwnerFamily { get; internal set; }
        public View ActiveView { get; set; }
        public ProjectInfo ProjectInformation { get { return All.OfType<ProjectInfo>().FirstOrDefault(); } }
        public ProjectLocation ActiveProjectLocation { get { return All.OfType<ProjectLocation>().FirstOrDefault() ?? new ProjectLocation(); } }
        public BindingMap ParameterBindings { get { return _parameterBindings ?? (_parameterBindings = new BindingMap { Document = this }); } }
        internal Units ProjectUnits { get; set; } = new Units(UnitSystem.Metric);
        internal Transaction OpenTransaction { get; set; }
        public bool IsModifiable { get { return OpenTransaction != null; } }

        internal IEnumerable<Element> All { get { return _elements.Values.OrderBy(e => e.Id.Value); } }
        internal bool Contains(Element e) { Element x; return _elements.TryGetValue(e.Id.Value, out x) && x == e; }

        public Element GetElement(ElementId id) { Element e; return id != null && _elements.TryGetValue(id.Value, out e) ? e : null; }
        public Element GetElement(string uniqueId) { return All.FirstOrDefault(e => e.UniqueId == uniqueId); }
        public Element GetElement(Reference reference) { return reference == null ? null : GetElement(reference.ElementId); }

        public Units GetUnits() { return ProjectUnits; }
        public void SetUnits(Units units) { ProjectUnits = units; }

        /// <summary>
        /// Adds an element to the model; it gets the next free id unless it has one.
        /// </summary>
        public T AddElement<T>(T element) where T : Element
        {
            if (element.Id == ElementId.InvalidElementId) element.Id = new ElementId(_nextId);
            _nextId = Math.Max(_nextId, element.Id.Value + 1);
            element.Document = this;
            _elements[element.Id.Value] = element;
            IsModified = true;
            return element;
        }

        internal Element CopyElement(Element source)
        {
            var copy = (Element)Activator.CreateInstance(source.GetType(), true);
            copy.Name = source.Name;
            copy.Category = source.Category;
            copy.LevelId = source.LevelId;
            copy.OwnerViewId = source.OwnerViewId;
            copy.TypeId = source.TypeId;
            copy.BoundingBox = source.BoundingBox;
            copy.Geometry = source.Geometry;
            copy.InstanceParameters = source.InstanceParameters;
            copy.Location = source.Location is LocationPoint ? new LocationPoint(((LocationPoint)source.Location).Point)
                : source.Location is LocationCurve ? new LocationCurve(((LocationCurve)source.Location).Curve) : source.Location;
            CopyParameters(source, copy);
            return AddElement(copy);
        }

        internal static void CopyParameters(Element source, Element copy)
        {
            foreach (var p in source._parameters)
            {
                var c = copy.AddParameter(p.Definition, null);
                c.StorageType = p.StorageType;
                c.IsReadOnly = p.IsReadOnly;
                if (p.HasValue) c.SetObject(p.StorageType == StorageType.String ? (object)p.AsString() : p.StorageType == StorageType.Double ? (object)p.AsDouble() : p.StorageType == StorageType.Integer ? (object)p.AsInteger() : p.AsElementId());
            }
        }

        /// <summary>
        /// Deletes the element and the elements that depend on it (those hosted by it, owned by
        /// it as a view, or of its type); returns the ids deleted.
        /// </summary>
        public ICollection<ElementId> Delete(ElementId id)
        {
            RequireTransaction();
            var deleted = new List<ElementId>();
            var e = GetElement(id);
            if (e == null) return deleted;
            _elements.Remove(id.Value);
            deleted.Add(id);
            foreach (var dependent in All.Where(x => x.OwnerViewId == id || x.TypeId == id || (x is FamilyInstance && ((FamilyInstance)x).HostId == id)
                || (x is FamilySymbol && ((FamilySymbol)x).FamilyId == id)).ToList())
            {
                deleted.AddRange(Delete(dependent.Id));
            }
            return deleted;
        }

        public ICollection<ElementId> Delete(ICollection<ElementId> ids)
        {
            return ids.ToList().SelectMany(Delete).ToList();
        }

        internal void RequireTransaction()
        {
            if (!IsModifiable) throw new Autodesk.Revit.Exceptions.ModificationOutsideTransactionException("Attempt to modify the model outside of transaction.");
        }

        /// <summary>
        /// Does nothing in this stub, unlike Revit, where Regenerate updates the model after
        /// changes.
        /// </summary>
        public void Regenerate() { }

        public bool Close() { return Close(false); }
        /// <summary>
        /// Returns true and closes nothing, unlike Revit, which closes the document.
        /// </summary>
        public bool Close(bool saveModified) { return true; }
        public void Save() { if (!string.IsNullOrEmpty(PathName)) ModelFile.Save(this, PathName); }
        public void Save(SaveOptions options) { Save(); }
        public void SaveAs(string path) { PathName = path; Title = System.IO.Path.GetFileNameWithoutExtension(path); ModelFile.Save(this, path); }
        /// <summary>
        /// The options are ignored in this stub, whereas Revit applies them, such as
        /// OverwriteExistingFile.
        /// </summary>
        public void SaveAs(string path, SaveAsOptions options) { SaveAs(path); }

        /// <summary>
        /// Always the invalid id in this stub, while Revit returns the document's default type for
        /// the group.
        /// </summary>
        public ElementId GetDefaultElementTypeId(ElementTypeGroup group) { return ElementId.InvalidElementId; }

        public Document EditFamily(Family family) { return family.FamilyDocument ?? (family.FamilyDocument = new Document(Application, family.Name, true) { OwnerFamily = family }); }

        public bool LoadFamily(string path) { Family family; return LoadFamily(path, out family); }
        public bool LoadFamily(string path, out Family family) { return LoadFamily(path, null, out family); }

        /// <summary>
        /// Loads a family file (a model file of its own, see ModelFile): its family and its
        /// types come into this document.
        /// </summary>
        public bool LoadFamily(string path, IFamilyLoadOptions options, out Family family)
        {
            family = null;
            if (!System.IO.File.Exists(path)) return false;
            var source = ModelFile.Open(Application, path);
            var name = System.IO.Path.GetFileNameWithoutExtension(path);
            // The load options are never consulted here, so a family of the same name makes this
            // return false, where Revit asks the IFamilyLoadOptions whether to reload it.
            if (All.OfType<Family>().Any(f => f.Name == name)) return false;
            family = AddElement(new Family { Name = name, FamilyDocument = source });
            foreach (var symbol in source.All.OfType<FamilySymbol>().ToList())
            {
                var copy = (FamilySymbol)CopyElement(symbol);
                copy.FamilyId = family.Id;
            }
            return true;
        }

        public Family LoadFamily(Document familyDocument, IFamilyLoadOptions options)
        {
            var family = All.OfType<Family>().FirstOrDefault(f => f.Name == familyDocument.Title) ?? AddElement(new Family { Name = familyDocument.Title });
            family.FamilyDocument = familyDocument;
            return family;
        }

        public WorksetTable GetWorksetTable() { return new WorksetTable(); }

        public void Dispose() { }

        public override bool Equals(object obj) { return ReferenceEquals(this, obj); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public partial class SaveAsOptions
    {
        public bool OverwriteExistingFile { get; set; }
        public int MaximumBackups { get; set; }
    }

    public partial class Settings
    {
        private readonly Document _doc;
        internal Settings(Document doc) { _doc = doc; }
        public Categories Categories { get { return new Categories(_doc); } }
    }

    public partial class WorksetTable
    {
        /// <summary>
        /// Always the workset id 0 in this stub, whereas Revit returns the workset that is
        /// currently active.
        /// </summary>
        public WorksetId GetActiveWorksetId() { return new WorksetId(0); }
    }

    public partial class WorksetId : ElementId
    {
        public WorksetId(int id) : base(id) { }
    }

    public partial class BindingMap
    {
        private readonly Dictionary<string, Binding> _bindings = new Dictionary<string, Binding>();
        public bool Insert(Definition key, Binding binding) { if (_bindings.ContainsKey(key.Name)) return false; _bindings[key.Name] = binding; _definitions[key.Name] = key; Bind(key, binding); return true; }
        /// <summary>
        /// The group is ignored in this stub, while Revit puts the bound parameter in that group.
        /// </summary>
        public bool Insert(Definition key, Binding binding, ForgeTypeId group) { return Insert(key, binding); }
        public bool ReInsert(Definition key, Binding binding) { _bindings[key.Name] = binding; _definitions[key.Name] = key; return true; }
        public bool ReInsert(Definition key, Binding binding, ForgeTypeId group) { return ReInsert(key, binding); }
        public bool Contains(Definition key) { return _bindings.ContainsKey(key.Name); }
        public bool Remove(Definition key) { return _bindings.Remove(key.Name); }
        public Binding get_Item(Definition key) { Binding b; return _bindings.TryGetValue(key.Name, out b) ? b : null; }
        public int Size { get { return _bindings.Count; } }
    }

    public abstract partial class Binding { }

    public abstract partial class ElementBinding : Binding
    {
        protected ElementBinding(CategorySet categories) { Categories = categories; }
        public CategorySet Categories { get; set; }
    }

    public partial class InstanceBinding : ElementBinding
    {
        public InstanceBinding(CategorySet categories) : base(categories) { }
    }

    public partial class TypeBinding : ElementBinding
    {
        public TypeBinding(CategorySet categories) : base(categories) { }
    }
}
