/*
 * Stand-in for the Revit API parameters: a value kept with its storage type, set and read for
 * real; definitions and the ForgeTypeId kinds of their data.
 */
using System;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    public partial class ForgeTypeId : IEquatable<ForgeTypeId>
    {
        public ForgeTypeId() : this(string.Empty) { }
        public ForgeTypeId(string typeId) { TypeId = typeId; }
        public string TypeId { get; private set; }
        public bool Empty() { return string.IsNullOrEmpty(TypeId); }
        public bool Equals(ForgeTypeId other) { return !ReferenceEquals(other, null) && other.TypeId == TypeId; }
        public override bool Equals(object obj) { return Equals(obj as ForgeTypeId); }
        public override int GetHashCode() { return TypeId.GetHashCode(); }
        public override string ToString() { return TypeId; }
        public static bool operator ==(ForgeTypeId a, ForgeTypeId b) { return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b); }
        public static bool operator !=(ForgeTypeId a, ForgeTypeId b) { return !(a == b); }
    }

    public abstract partial class Definition
    {
        protected Definition(string name, ForgeTypeId dataType) { Name = name; DataType = dataType ?? SpecTypeId.String.Text; }
        public string Name { get; internal set; }
        internal ForgeTypeId DataType { get; set; }
        public ForgeTypeId GetDataType() { return DataType; }
        public ForgeTypeId GetGroupTypeId() { return GroupTypeId ?? new ForgeTypeId(); }
        internal ForgeTypeId GroupTypeId { get; set; }
    }

    public partial class InternalDefinition : Definition
    {
        public InternalDefinition(string name, ForgeTypeId dataType) : base(name, dataType) { BuiltInParameter = BuiltInParameter.INVALID; }
        public BuiltInParameter BuiltInParameter { get; internal set; }
        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
        public bool Visible { get { return true; } }
    }

    public partial class ExternalDefinition : Definition
    {
        public ExternalDefinition(string name, ForgeTypeId dataType, Guid guid) : base(name, dataType) { GUID = guid; }
        public Guid GUID { get; private set; }
        public string Description { get; internal set; } = string.Empty;
        public bool Visible { get; internal set; } = true;
        public DefinitionGroup OwnerGroup { get; internal set; }
    }

    public partial class Parameter
    {
        private object _stored;
        // A parameter may stand for a property of its element (a viewport's view name): read and written through it.
        internal Func<object> Read;
        internal Action<object> Write;
        private object _value { get { return Read != null ? Read() : _stored; } set { if (Write != null) Write(value); else _stored = value; } }

        internal Parameter(Element element, Definition definition)
        {
            Element = element;
            Definition = definition;
            StorageType = StorageOf(definition.GetDataType());
        }

        public Element Element { get; private set; }
        public Definition Definition { get; private set; }
        public StorageType StorageType { get; internal set; }
        public bool IsReadOnly { get; internal set; }
        /// <summary>
        /// Here it just mirrors IsReadOnly. In Revit the two are separate, and a parameter that is
        /// not read-only can still be one the user cannot modify.
        /// </summary>
        public bool UserModifiable { get { return !IsReadOnly; } }
        public bool IsShared { get { return Definition is ExternalDefinition; } }
        public Guid GUID { get { var e = Definition as ExternalDefinition; if (e == null) throw new InvalidOperationException("The parameter is not shared."); return e.GUID; } }
        public bool HasValue { get { return _value != null; } }
        // A project or shared parameter has an id of its own too (from its name), as in Revit.
        public ElementId Id { get { var d = Definition as InternalDefinition; return d != null && d.Id != ElementId.InvalidElementId ? d.Id : new ElementId(1000000 + (Definition.Name.GetHashCode() & 0xFFFFF)); } }
        public ForgeTypeId GetUnitTypeId() { return Element.Document == null ? Units.DefaultUnitOf(Definition.GetDataType()) : Element.Document.GetUnits().GetFormatOptions(Definition.GetDataType()).GetUnitTypeId(); }

        /// <summary>
        /// Any spec other than text, yes/no, integer and material is stored as a double here. So
        /// the other text specs, such as URL or multiline text, and the other reference specs
        /// differ from Revit, which stores them as strings and element ids.
        /// </summary>
        internal static StorageType StorageOf(ForgeTypeId spec)
        {
            if (spec == SpecTypeId.String.Text) return StorageType.String;
            if (spec == SpecTypeId.Boolean.YesNo || spec == SpecTypeId.Int.Integer) return StorageType.Integer;
            if (spec == SpecTypeId.Reference.Material) return StorageType.ElementId;
            return StorageType.Double;
        }

        public string AsString() { return StorageType == StorageType.String ? (string)_value : null; }
        public double AsDouble() { return _value is double ? (double)_value : 0.0; }
        public int AsInteger() { return _value is int ? (int)_value : 0; }
        public ElementId AsElementId() { return _value as ElementId ?? ElementId.InvalidElementId; }

        /// <summary>
        /// The value as Revit shows it: a double in the display unit of its kind, a yes/no as
        /// Yes or No, an element id as the element's name.
        /// </summary>
        public string AsValueString()
        {
            switch (StorageType)
            {
                case StorageType.String: return AsString();
                case StorageType.Integer: return Definition.GetDataType() == SpecTypeId.Boolean.YesNo ? (AsInteger() == 1 ? "Yes" : "No") : AsInteger().ToString(CultureInfo.InvariantCulture);
                case StorageType.ElementId:
                    var e = Element.Document == null ? null : Element.Document.GetElement(AsElementId());
                    return e == null ? null : e.Name;
                case StorageType.Double:
                    if (!HasValue) return null;
                    return UnitUtils.ConvertFromInternalUnits(AsDouble(), GetUnitTypeId()).ToString("0.###", CultureInfo.InvariantCulture);
                default: return null;
            }
        }

        public bool SetValueString(string text)
        {
            if (IsReadOnly) return false;
            if (Element.Document != null) Element.Document.RequireTransaction();
            double d;
            switch (StorageType)
            {
                case StorageType.String: _value = text; return true;
                case StorageType.Integer:
                    int i;
                    if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return false;
                    _value = i; return true;
                case StorageType.Double:
                    if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return false;
                    _value = UnitUtils.ConvertToInternalUnits(d, GetUnitTypeId()); return true;
                default: return false;
            }
        }

        public bool Set(string value) { return SetChecked(StorageType.String, value); }
        public bool Set(double value) { return SetChecked(StorageType.Double, value); }
        public bool Set(int value) { return SetChecked(StorageType.Integer, value); }
        public bool Set(ElementId value) { return SetChecked(StorageType.ElementId, value); }

        private bool SetChecked(StorageType type, object value)
        {
            if (IsReadOnly) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The parameter is read-only.");
            if (Element.Document != null) Element.Document.RequireTransaction();
            if (type != StorageType) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The parameter's storage type is " + StorageType + ".");
            _value = value;
            return true;
        }

        /// <summary>
        /// Stores a value read from the model file, converted to the parameter's storage type.
        /// </summary>
        internal void SetObject(object value)
        {
            switch (StorageType)
            {
                case StorageType.String: _value = Convert.ToString(value, CultureInfo.InvariantCulture); break;
                case StorageType.Integer: _value = value is bool ? ((bool)value ? 1 : 0) : Convert.ToInt32(value, CultureInfo.InvariantCulture); break;
                case StorageType.Double: _value = Convert.ToDouble(value, CultureInfo.InvariantCulture); break;
                case StorageType.ElementId: _value = value as ElementId ?? new ElementId(Convert.ToInt64(value, CultureInfo.InvariantCulture)); break;
            }
        }
    }
}
