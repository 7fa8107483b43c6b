/*
 * Wraps a Revit element type as a table of its visible parameters keyed by parameter id, and reads
 * or writes each value as text shaped by the unit settings in a ProjectUnitData. The constructor
 * gathers the parameters, sorts them by group label and keeps the first one per id. The family
 * name is captured at that point, while the type, category and group names are read live.
 * GetProperty and SetProperty branch on storage type: lengths use Revit's own text when the
 * project shows fractional inches and ProjectUnitData conversion otherwise, other doubles go
 * through regional number conversion, and the remaining types use the Parameters helpers.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;
using Mitero.Library;

namespace Mitero.RevitXT.Library.Properties
{
    public class ElementTypeData : IRevitObject
    {
        #region public properties
        public const string FAMILY_NAME_PROPERTY = "FamilyNameProperty";
        public const string TYPE_NAME_PROPERTY = "TypeNameProperty";
        public const string CATEGORY_NAME_PROPERTY = "CategoryNameProperty";

        /// <summary>
        /// Returns the internal dictionary itself, so changes made through it affect what
        /// GetProperty and SetProperty can reach.
        /// </summary>
        public Dictionary<ElementId, Parameter> PropValue => _propValue;

        public ElementType Element => _element;

        public string FamilyNameProperty { get; set; }
        public string TypeNameProperty => _element.Name;
        public string CategoryNameProperty => _element.Category.Name;

        public string GroupName
        {
            get
            {
                // Returns an empty string rather than null when GetGroup finds no group.
                Group group = _element.GetGroup();
                if (group != null)
                {
                    return group.Name;
                }

                return "";
            }
        }
        #endregion



        #region private members

        private ElementType _element;
        private Dictionary<ElementId, Parameter> _propValue = new Dictionary<ElementId, Parameter>();
        private bool _changeSymbol;
        private string _decimalSymbol = string.Empty;
        private ProjectUnitData _pud = null;
        #endregion

        public ElementTypeData(ElementType element, bool changeSymbol, ProjectUnitData pud)
        {
            _pud = pud;
            _element = element;
            _changeSymbol = changeSymbol;
            // pud must not be null. Its DecimalSymbol is copied here, and its unit settings are
            // consulted on every later read and write.
            _decimalSymbol = _pud.DecimalSymbol;

            var allParams = new List<Parameter>();
            var tParameterList = _element.GetVisibleParameters();
            foreach (Parameter param in tParameterList)
                allParams.Add(param);
            // List.Sort is not stable, so parameters within the same group may end up in any
            // relative order.
            allParams.Sort(CompareParamByGroup);

            foreach (var param in allParams)
            {
                // When two visible parameters share an id, the first one in sorted order is kept
                // and later ones are dropped.
                if (!_propValue.ContainsKey(param.Id))
                {
                    _propValue.Add(param.Id, param);
                }
            }

            FamilyNameProperty = Mitero.RevitXT.Library.Family.GetFamilyName(element);
        }

        private static int CompareParamByGroup(Parameter x, Parameter y)
        {
            // Compares group labels with string.CompareTo, which is culture-sensitive, so the
            // order follows the labels' text.
            return x.Definition.ParameterGroupEx().GetLabelForEx().CompareTo(y.Definition.ParameterGroupEx().GetLabelForEx());
        }

        public bool IsInitialized { get; set; }

        public object GetProperty(ElementId propID)
        {
            if (_propValue.ContainsKey(propID))
            {
                Parameter param = _propValue[propID];

                string s = param.AsValueString();
                if (param.StorageType == StorageType.Double)
                {
                    if (param.StorageType == StorageType.Double && param.Definition.GetDataType() == ParameterExtension.GetLength())
                    {
                        // Fractional-inch displays keep Revit's own formatted text. Other length
                        // units convert the internal value with ConvertLengthFromAPI and then
                        // format it with FormatLength.
                        if (_pud.ProjectUnitObj.GetFormatOptions(SpecTypeId.Length).GetUnitTypeId() == UnitTypeId.FeetFractionalInches ||
                            _pud.ProjectUnitObj.GetFormatOptions(SpecTypeId.Length).GetUnitTypeId() == UnitTypeId.FractionalInches)
                        {
                            s = param.AsValueString();
                        }
                        else
                        {
                            s = _pud.FormatLength(_pud.ConvertLengthFromAPI(param.AsDouble())).ToString();
                        }
                    }
                    else
                    {
                        // Non-length doubles take the displayed text, strip units from it with
                        // StripUnits and reformat the number with regional settings.
                        s = _pud.ToRegionalNumber(Mitero.Library.Math.StripUnits(param.AsValueString()));
                    }
                    return s;
                }


                // Non-double parameters are turned into text by the shared Parameters helper.
                return Parameters.GetParameterValueString(param);
            }

            return null;
        }

        public void SetProperty(ElementId propID, object value)
        {
            if (_propValue.ContainsKey(propID))
            {
                Parameter param = _propValue[propID];
                // value must not be null, because it is turned into text before the storage type
                // is checked. Unknown ids are ignored, and any write needs an open Revit
                // transaction.
                string s = value.ToString();
                if (param.StorageType == StorageType.ElementId)
                {
                    // Only an ElementId value is written; any other object leaves the parameter
                    // unchanged.
                    ElementId id = value as ElementId;
                    if (id != null)
                        param.Set(id);
                }
                else if (param.StorageType == StorageType.Double)
                {
                    if (param.StorageType == StorageType.Double && param.Definition.GetDataType() == ParameterExtension.GetLength())
                    {
                        if (_pud.ProjectUnitObj.GetFormatOptions(SpecTypeId.Length).GetUnitTypeId() == UnitTypeId.FeetFractionalInches ||
                            _pud.ProjectUnitObj.GetFormatOptions(SpecTypeId.Length).GetUnitTypeId() == UnitTypeId.FractionalInches)
                        {
                            param.SetValueString(value.ToString());
                        }
                        else
                        {
                            double val = 0;
                            // Parsing uses the current culture's number format. Text that does not
                            // parse leaves the parameter unchanged, and a parsed value is
                            // converted to internal units before it is set.
                            if (double.TryParse(value.ToString(), out val))
                            {
                                param.Set(_pud.ConvertLengthToAPI(val));
                            }
                        }
                    }
                    else
                    {

                        // Other doubles are reformatted by ToProjectNubmer before Revit parses the
                        // text in its display units.
                        param.SetValueString(_pud.ToProjectNubmer(value.ToString()));
                    }
                }
                else
                    Parameters.SetParameterValue(param, s);
            }
        }
    }
}
