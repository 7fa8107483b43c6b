/*
 * Stand-in for the Revit API elements: an element has an id, a name, a category, its document,
 * parameters (read and written for real, with their storage type), a type id, a level, a location
 * and a bounding box as the model gives them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Element : IDisposable
    {
        private string _name = string.Empty;
        internal readonly List<Parameter> _parameters = new List<Parameter>();

        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
        public string UniqueId { get { return "mitero-" + Id; } }
        public Document Document { get; internal set; }
        public virtual string Name { get { return _name; } set { _name = value; } }
        public Category Category { get; internal set; }
        public ElementId LevelId { get; internal set; } = ElementId.InvalidElementId;
        public ElementId OwnerViewId { get; internal set; } = ElementId.InvalidElementId;
        public bool ViewSpecific { get { return OwnerViewId != ElementId.InvalidElementId; } }
        public bool Pinned { get; set; }
        public virtual Location Location { get; internal set; }
        public ElementId CreatedPhaseId { get; set; } = ElementId.InvalidElementId;
        public ElementId DemolishedPhaseId { get; set; } = ElementId.InvalidElementId;
        public bool IsValidObject { get { return Document != null && Document.Contains(this); } }

        internal ElementId TypeId { get; set; } = ElementId.InvalidElementId;
        internal BoundingBoxXYZ BoundingBox { get; set; }
        internal GeometryElement Geometry { get; set; }
        /// <summary>
        /// For a family or a type: an element holding the parameters that its instances carry (model key "instanceParameters").
        /// </summary>
        internal Element InstanceParameters { get; set; }

        public ParameterSet Parameters { get { var set = new ParameterSet(); set.AddRange(_parameters); return set; } }
        public IList<Parameter> GetOrderedParameters() { return _parameters.ToList(); }
        public Parameter LookupParameter(string name) { return _parameters.FirstOrDefault(p => p.Definition.Name == name); }
        public IList<Parameter> GetParameters(string name) { return _parameters.Where(p => p.Definition.Name == name).ToList(); }
        public Parameter get_Parameter(BuiltInParameter parameter) { return _parameters.FirstOrDefault(p => p.Definition is InternalDefinition && ((InternalDefinition)p.Definition).BuiltInParameter == parameter); }
        public Parameter get_Parameter(Guid guid) { return _parameters.FirstOrDefault(p => p.IsShared && p.GUID == guid); }
        public Parameter get_Parameter(Definition definition) { return _parameters.FirstOrDefault(p => p.Definition.Name == definition.Name); }

        public ElementId GetTypeId() { return TypeId; }
        public virtual void ChangeTypeId(ElementId typeId) { TypeId = typeId; }
        public virtual BoundingBoxXYZ get_BoundingBox(View view) { return BoundingBox; }
        /// <summary>
        /// The element's geometry; a model element with a box and no geometry of its own gives its box as a solid.
        /// </summary>
        public GeometryElement get_Geometry(Options options)
        {
            if (Geometry != null) return Geometry;
            return BoundingBox == null || ViewSpecific || this is View ? new GeometryElement() : new GeometryElement(new[] { GeometryCreationUtilities.Box(BoundingBox) });
        }

        /// <summary>
        /// Adds a parameter to the element (the model file and the project's parameter bindings do).
        /// </summary>
        public Parameter AddParameter(Definition definition, object value)
        {
            var p = new Parameter(this, definition);
            _parameters.Add(p);
            if (value != null) p.SetObject(value);
            return p;
        }

        public void Dispose() { }

        public override string ToString() { return string.Format("{0} {1} \"{2}\"", GetType().Name, Id, Name); }
    }

    public partial class ElementType : Element
    {
        public string FamilyName { get; internal set; } = string.Empty;
        public virtual bool CanBeDeleted { get { return true; } }
        public ElementType Duplicate(string name)
        {
            var copy = (ElementType)Document.CopyElement(this);
            copy.Name = name;
            // A duplicated type stays in its family.
            if (copy is FamilySymbol) ((FamilySymbol)copy).FamilyId = ((FamilySymbol)this).FamilyId;
            return copy;
        }
    }

    public partial class ParameterSet : List<Parameter>
    {
        public int Size { get { return Count; } }
        public bool IsEmpty { get { return Count == 0; } }
        public ParameterSetIterator ForwardIterator() { return new ParameterSetIterator(this); }
    }

    public partial class ParameterSetIterator
    {
        private readonly ParameterSet _set;
        private int _i = -1;
        internal ParameterSetIterator(ParameterSet set) { _set = set; }
        public bool MoveNext() { return ++_i < _set.Count; }
        public object Current { get { return _set[_i]; } }
        public void Reset() { _i = -1; }
    }

    public abstract partial class Location
    {
        public virtual bool Move(XYZ translation) { return false; }
        public virtual bool Rotate(Line axis, double angle) { return false; }
    }

    public partial class LocationPoint : Location
    {
        public LocationPoint(XYZ point) { Point = point; }
        public XYZ Point { get; set; }
        public double Rotation { get; internal set; }
        public override bool Move(XYZ translation) { Point = Point + translation; return true; }
        public override bool Rotate(Line axis, double angle)
        {
            Point = Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin).OfPoint(Point);
            Rotation += angle;
            return true;
        }
    }

    public partial class LocationCurve : Location
    {
        public LocationCurve(Curve curve) { Curve = curve; }
        public Curve Curve { get; set; }
        public override bool Move(XYZ translation) { Curve = Curve.CreateTransformed(Transform.CreateTranslation(translation)); return true; }
        public override bool Rotate(Line axis, double angle) { Curve = Curve.CreateTransformed(Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin)); return true; }
    }

    public partial class ElementSet : IEnumerable
    {
        private readonly List<Element> _elements = new List<Element>();
        public int Size { get { return _elements.Count; } }
        public bool IsEmpty { get { return _elements.Count == 0; } }
        public bool Insert(Element e) { if (_elements.Contains(e)) return false; _elements.Add(e); return true; }
        public bool Contains(Element e) { return _elements.Contains(e); }
        public bool Erase(Element e) { return _elements.Remove(e); }
        public void Clear() { _elements.Clear(); }
        public IEnumerator GetEnumerator() { return _elements.GetEnumerator(); }
    }
}
