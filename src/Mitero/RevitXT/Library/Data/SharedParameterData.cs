/*
 * Wraps Revit parameter definitions for display and tests element parameter values against
 * user-entered criteria. SharedParameterData copies a Definition's name, group, data type label
 * and, for external definitions, owner group name and GUID into properties that a property grid
 * can show or hide. ValueCompareData reads the parameter with the same name from an element or its
 * type and renders it as text. It then compares that text with a comparator string under an
 * integer operation code: numerically when both sides parse as numbers, otherwise as strings. The
 * two classes share no state.
 */
namespace Mitero.RevitXT.Library.Data
{
    using System;

    using System.ComponentModel;

    using DevComponents.DotNetBar.SuperGrid;

    using Extensions;

    using Mitero.Library.Extensions;


    using Autodesk.Revit.DB;

    public class SharedParameterData
    {
        /// <summary>
        /// Each constant's value equals the name of a property below, so other code can refer to
        /// those properties by string.
        /// </summary>
        public const string PARAMETER_NAME_PROPERTY = "ParameterName";
        public const string GROUP_NAME_PROPERTY = "GroupName";
        public const string PARAMETER_GROUP_PROPERTY = "ParameterGroup";
        public const string PARAMETER_TYPE_PROPERTY = "ParameterType";
        public const string VISIBLE_PROPERTY = "Visible";

        /// <summary>
        /// Browsable(false) keeps the property out of property grids; the definition object is held
        /// for code, not for display.
        /// </summary>
        [Browsable(false)]
        public Definition DefinitionObj { get; set; }

        public string ParameterName { get; set; }

        public string GroupName { get; set; }

        [Browsable(false)]
        [ReadOnly(true)]
        public string ParameterGroup { get; set; }

        [Browsable(false)]
        public int DataCategory { get; set; }

        public string ParameterType { get; set; }

        [Browsable(false)]
        public Guid Guid { get; set; }

        [Browsable(false)]
        public bool Visible { get; set; }

        /// <summary>
        /// ParameterGroup stays null when ParameterGroupEx returns null. GroupName and Guid are
        /// filled only for an ExternalDefinition; for any other definition they remain null and
        /// Guid.Empty.
        /// </summary>
        public SharedParameterData(Definition definition)
        {
            DefinitionObj = definition;
            ParameterName = DefinitionObj.Name;

            var group = DefinitionObj.ParameterGroupEx();
            if (group != null)
            {
                ParameterGroup = group.ToString();
            }

            ParameterType = DefinitionObj.GetDataType().GetLabelForEx(null);

            if (DefinitionObj is ExternalDefinition)
            {
                var ed = (ExternalDefinition)DefinitionObj;
                GroupName = ed.OwnerGroup.Name;
                Guid = ed.GUID;
            }
        }
    }
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ValueCompareData
    {
        public string CompareName { get; set; }
        public int Operation { get; set; }

        public ValueCompareData(string compareName, int operation)
        {
            CompareName = compareName;
            Operation = operation;
        }

        /// <summary>
        /// The parameter p supplies only the name to look up and the storage type that selects the
        /// comparison mode. The value itself is read from e, or from e's type when
        /// instanceParameter is false.
        /// </summary>
        public bool CheckProperties(Parameter p, Element e, string comparator, ProjectUnitData pud, bool instanceParameter)
        {
            var propName = p.Definition.Name;
            Parameter par = null;
            if (instanceParameter)
            {
                par = e.GetParameterByName(propName);
            }
            else
            {
                var type = e.GetObjectType();
                if (type != null)
                {
                    par = type.GetParameterByName(propName);
                }
            }

            var compareString = par.ParseParameter(e);

            // For numbers, both strings pass through pud.ToRegionalNumber before parsing, so the
            // comparator and the value are read under the same number format. If either side fails
            // to parse, only an IsEqualTo match returns true; every other outcome reaches the
            // final false, whatever the Operation.
            if (p.StorageType == StorageType.Double || p.StorageType == StorageType.Integer)
            {
                double DoubleComp = 0;
                double DoubleSrc = 0;
                if (double.TryParse(pud.ToRegionalNumber(compareString), out DoubleSrc) && double.TryParse(pud.ToRegionalNumber(comparator), out DoubleComp))
                {
                    return CompareNumbers(DoubleSrc, DoubleComp);
                }
                if (compareString.IsEqualTo(comparator))
                {
                    return true;
                }
            }
            else if (p.StorageType == StorageType.ElementId)
            {
                double DoubleComp = 0;
                double DoubleSrc = 0;
                if (double.TryParse(compareString, out DoubleSrc) && double.TryParse(comparator, out DoubleComp))
                {
                    return CompareNumbers(DoubleSrc, DoubleComp);
                }
                else
                {
                    return CompareStrings(compareString, comparator);
                }
            }
            else
            {
                return CompareStrings(compareString, comparator);
            }
            return false;
        }

        /// <summary>
        /// Operation codes: 1 is equal (via EQ), 2 not equal, 3 greater, 5 less, 7 text
        /// containment; any other code returns false. Example for 7: o1 = 1250 and o2 = 25 give
        /// "1250".Contains("25"), which is true.
        /// </summary>
        private bool CompareNumbers(double o1, double o2)
        {
            switch (Operation)
            {
                case 1:
                    return o1.EQ(o2);
                case 2:
                    return !o1.EQ(o2);
                case 3:
                    return o1 > o2;
                case 5:
                    return o1 < o2;
                case 7:
                    return o1.ToString().Contains(o2.ToString());
                default:
                    return false;
            }
        }

        /// <summary>
        /// Codes match CompareNumbers, but 3 and 5 use string.CompareTo, a culture-sensitive
        /// ordering. Example: o1 = "B", o2 = "A", Operation 3 gives CompareTo &gt; 0, which is
        /// true.
        /// </summary>
        private bool CompareStrings(string o1, string o2)
        {
            switch (Operation)
            {
                case 1:
                    return o1 == o2;
                case 2:
                    return o1 != o2;
                case 3:
                    return o1.CompareTo(o2) > 0;
                case 5:
                    return o1.CompareTo(o2) < 0;
                case 7:
                    return o1.ToString().Contains(o2.ToString());
                default:
                    return false;
            }
        }
    }
}
