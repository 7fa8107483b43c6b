/*
 * Stand-in for the Revit API attributes that an add-in puts on its commands and applications.
 */
using System;

namespace Autodesk.Revit.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public partial class TransactionAttribute : Attribute
    {
        /// <summary>
        /// The mode is ignored and not stored in this stub, unlike Revit's attribute, which exposes
        /// it as Mode.
        /// </summary>
        public TransactionAttribute(TransactionMode mode) { Mode = mode; }
        public TransactionMode Mode { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public partial class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option) { Option = option; }
        public RegenerationOption Option { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public partial class JournalingAttribute : Attribute
    {
        public JournalingAttribute(JournalingMode mode) { }
    }

    public enum JournalingMode { UsingCommandData, NoCommandData }
}
