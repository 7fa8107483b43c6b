/*
 * Wraps a Revit family symbol as a table of its visible parameters keyed by parameter id, sorted
 * by group label before insertion. Each value is read or written only through Revit's display-text
 * conversions, with no project-unit handling.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Library.Properties
{
    public class FamilySymbol : IRevitObject
    {
        #region public properties

        public Dictionary<ElementId, Parameter> PropValue => _propValue;

        public string TypeName => _element.Name;

        public string CategoryName => _element.Category.Name;

        public string FamilyName => _element.Family.Name;
        #endregion

        #region private members

        private Autodesk.Revit.DB.FamilySymbol _element;

        private Dictionary<ElementId, Parameter> _propValue = new Dictionary<ElementId, Parameter>();
        #endregion

        public FamilySymbol(Autodesk.Revit.DB.FamilySymbol element)
        {
            _element = element;

            var allParams = new List<Parameter>();
            var tParameterList = _element.GetVisibleParameters();
            foreach (Parameter param in tParameterList)
                allParams.Add(param);
            allParams.Sort(CompareParamByGroup);

            foreach (var param in allParams)
            {
                // Dictionary.Add throws ArgumentException if two visible parameters share an id,
                // so construction fails in that case instead of skipping the repeat.
                _propValue.Add(param.Id, param);
            }
        }

        private static int CompareParamByGroup(Parameter x, Parameter y)
        {
            return x.Definition.ParameterGroupEx().GetLabelForEx().CompareTo(y.Definition.ParameterGroupEx().GetLabelForEx());
        }


        public bool IsInitialized { get; set; }

        public object GetProperty(ElementId propID)
        {
            if (_propValue.ContainsKey(propID))
            {
                // Returns Revit's formatted display text, or null when the id is not in the table.
                return _propValue[propID].AsValueString();
            }

            return null;
        }

        public void SetProperty(ElementId propID, string value)
        {
            if (_propValue.ContainsKey(propID))
            {
                // Revit parses the text as it would typed input. Unknown ids are silently ignored.
                _propValue[propID].SetValueString(value);
            }
        }
    }
}
