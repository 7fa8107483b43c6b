/*
 * Stand-in for the Revit API: element ids.
 */
using System;

namespace Autodesk.Revit.DB
{
    public partial class ElementId : IEquatable<ElementId>, IComparable<ElementId>
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1L);

        public ElementId(long id) { Value = id; }
        public ElementId(int id) { Value = id; }
        public ElementId(BuiltInCategory category) { Value = (long)category; }
        public ElementId(BuiltInParameter parameter) { Value = (long)parameter; }

        public long Value { get; private set; }

        [Obsolete("Use Value.")]
        public int IntegerValue { get { return (int)Value; } }

        public bool Equals(ElementId other) { return !ReferenceEquals(other, null) && other.Value == Value; }
        public override bool Equals(object obj) { return Equals(obj as ElementId); }
        public override int GetHashCode() { return unchecked((int)Value); }
        public int Compare(ElementId other) { return Value.CompareTo(other.Value); }
        public int CompareTo(ElementId other) { return Value.CompareTo(other.Value); }
        public override string ToString() { return Value.ToString(); }

        public static bool operator ==(ElementId a, ElementId b) { return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b); }
        public static bool operator !=(ElementId a, ElementId b) { return !(a == b); }
        public static bool operator <(ElementId a, ElementId b) { return a.Value < b.Value; }
        public static bool operator >(ElementId a, ElementId b) { return a.Value > b.Value; }
    }

    public partial class LinkElementId
    {
        public LinkElementId(ElementId hostElementId) { HostElementId = hostElementId; LinkedElementId = ElementId.InvalidElementId; LinkInstanceId = ElementId.InvalidElementId; }
        public ElementId HostElementId { get; private set; }
        public ElementId LinkedElementId { get; private set; }
        public ElementId LinkInstanceId { get; private set; }
    }
}
