using System;
using System.Linq;
using Mitero.Library;
using Mitero.Library.Extensions;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;

namespace Mitero.RevitXT.Library.Extensions {
    using View = Autodesk.Revit.DB.View;

    /// <summary>
    /// Class with extension methods for Parameter class.
    /// </summary>
    public static class ParameterExtension {

        /// <summary>
        /// Determines whether parameter has a value
        /// </summary>
        /// <param name="param">The parameter to check for HasValue property.</param>
        /// <returns>True if parameter has a value, otherwise false.</returns>
        public static bool ParamHasValue (this Parameter param) {
            return param.HasValue;
        }

        /// <summary>
        /// Gets parameter value as string
        /// </summary>
        /// <param name="p">The parameter to get value from.</param>
        /// <param name="elem">The element.</param>
        /// <returns>System.String.</returns>
        public static string ParseParameter (this Parameter p, Element elem) {
            string value = string.Empty;
            if (p != null) {
                value = p.AsValueString();
                if (value == null) {
                    if (p.StorageType == StorageType.ElementId) {
                        var refElement = elem.Document.GetElementFromDocument(p.AsElementId());
                        if (refElement != null) {
                            value = refElement.Name;
                        }
                    } else {
                        value = p.AsString();
                    }
                }
            }
            return value ?? string.Empty;
        }

        /// <summary>
        /// Parses this parameter to return its double value.
        /// </summary>
        /// <param name="param">The parameter to get parsed.</param>
        /// <returns>System.Double.</returns>
        public static double ParseD (this Parameter param) {
            double retVal = 0;
            if (param != null) {
                if (param.StorageType == StorageType.Double) {
                    retVal = param.AsDouble();
                } else if (param.StorageType == StorageType.Integer) {
                    retVal = param.AsInteger();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Parses instance parameter for int value.
        /// </summary>
        /// <param name="param">The parameter to be parsed.</param>
        /// <returns>System.Int32.</returns>
        public static int ParseI (this Parameter param) {
            int retVal = 0;
            if (param != null && param.StorageType == StorageType.Integer) {
                retVal = param.AsInteger();
            }
            return retVal;
        }

        /// <summary>
        /// Parses instance parameter for ElementId value.
        /// </summary>
        /// <param name="param">The parameter to be parsed.</param>
        /// <returns>ElementId.</returns>
        public static ElementId ParseID (this Parameter param) {
            ElementId retVal = ElementId.InvalidElementId;
            if (param != null && param.StorageType == StorageType.ElementId) {
                retVal = param.AsElementId();
            }
            return retVal;
        }

        /// <summary>
        /// Parses instance parameter for boolean value.
        /// </summary>
        /// <param name="param">The parameter to be parsed.</param>
        /// <returns>Boolean.</returns>
        public static bool ParseB (this Parameter param) {
            bool retVal = false;
            if (param != null && param.StorageType == StorageType.Integer) {
                retVal = param.AsInteger() != 0;
            }
            return retVal;
        }

        /// <summary>
        /// Parses the parameter.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <returns>System.Object.</returns>
        public static object ParseParameterValue (this Parameter p) {
            string val = string.Empty;
            switch (p.StorageType) {
                case var st when st == StorageType.Double:
                    return p.AsDouble();
                case var st when st == StorageType.ElementId:
                    return p.AsElementId();
                case var st when st == StorageType.Integer:
                    return p.AsInteger();
                case var st when st == StorageType.None:
                    val = p.AsValueString();
                    if (val == null || val.Length == 0) {
                        val = p.AsString();
                    }
                    return val;
                case var st when st == StorageType.String:
                    return p.AsString();
                default:
                    return val;
            }
        }

        /// <summary>
        /// Parses the parameter.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <param name="doc">The document.</param>
        /// <returns>System.String.</returns>
        public static string ParseParameter (this Parameter param, Document doc) {
            return ParseParameter(param, doc, false);
        }

        /// <summary>
        /// Parses the parameter.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <param name="doc">The document.</param>
        /// <param name="projectUnits">if set to <c>true</c> [project units].</param>
        /// <returns>System.String.</returns>
        public static string ParseParameter (this Parameter param, Document doc, bool projectUnits) {
            return ParseParameter(param, doc, projectUnits, false);
        }

        /// <summary>
        /// Parses the parameter.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <param name="doc">The document.</param>
        /// <param name="projectUnits">if set to <c>true</c> [project units].</param>
        /// <param name="stripUnits">if set to <c>true</c> [strip units].</param>
        /// <returns>System.String.</returns>
        public static string ParseParameter (
            this Parameter param, Document doc, bool projectUnits, bool stripUnits) {

            string value = null;
            if (param is null) {
                return string.Empty;
            }

            switch (param.StorageType) {
                case var st when st == StorageType.Integer:
                    value = param.AsInteger().ToString();
                    if (stripUnits) {
                        value = value.StripUnits();
                    }
                    break;
                case var st when st == StorageType.String:
                    value = param.AsString();
                    break;
                case var st when st == StorageType.Double:
                    if (projectUnits) {
                        value = param.AsValueString();
                        if (stripUnits) {
                            value = value.StripUnits();
                        }
                    } else {
                        value = param.AsDouble().ToString();
                        if (stripUnits) {
                            value = value.StripUnits();
                        }
                    }
                    break;
                case var st when st == StorageType.ElementId:
                    var value2 = param.AsElementId();
                    if (value2 != null) {
                        var elementById = Selection.GetById(doc, value2);
                        if (elementById != null) {
                            value = elementById.Name;
                            if (elementById is Material) {
                                value = elementById.Name;
                            }
                            if (elementById is Level) {
                                value = elementById.Name;
                            }
                            if (elementById is Room) {
                                value = elementById.Name;
                            }
                            if (elementById is Space) {
                                value = elementById.Name;
                            }
                            if (elementById is Phase) {
                                value = elementById.Name;
                            }
                            if (value == null) {
                                value = elementById.Name;
                            }
                        }
                    } else {
                        value = param.AsElementId().ToString();
                    }
                    break;
                default:
                    value = param.AsString();
                    break;
            }
            return value ?? string.Empty;
        }

        /// <summary>
        /// Gets the parameter id.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <returns>System.String.</returns>
        public static string GetParameterId (this Parameter p) {
            string retVal = string.Empty;
            if (p.Definition is ExternalDefinition definition) {
                retVal = definition.GUID.ToString();
            } else {
                int pid = p.Id.GetHashCode();
                if (pid != -1 && pid < 0) {
                    retVal = pid.ToString();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Sets the parameter value.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <param name="val">The value.</param>
        /// <param name="decimalSeparator">The decimal separator.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool SetParameterValue (this Parameter p, object val, string decimalSeparator) {

            if (p != null) {
                try {
                    switch (p.StorageType) {
                        case var st when st == StorageType.Double:
                            if (val is string) {
                                var v = val.ToString();
                                return p.SetValueString(v.GetRegionalNumber().Replace(
                                    RegionalSettings.DecimalSeparator(), decimalSeparator));
                            } else {
                                return p.Set((dynamic)val);
                            }
                        case var st when st == StorageType.ElementId:
                            if (val is ElementId) {
                                return p.Set((dynamic)val);
                            } else {
                                int l = -2;
                                if (val is int) {
                                    l = (int)val;
                                } else if (val is string && !int.TryParse(val.ToString(), out l)) {
                                    l = -2;
                                }

                                var setId = ((long)l).NewElementIdEx();
                                if (setId != null && setId.GetHashCode() > -2) {
                                    return p.Set(setId);
                                }
                                break;
                            }
                        case var st when st == StorageType.Integer:
                            int i = 0;
                            var priceString = val.ToString();
                            if (int.TryParse(priceString.GetRegionalNumber(), out i)) {
                                return p.Set(i);
                            } else {
                                double d = 0d;
                                if (double.TryParse(priceString.GetRegionalNumber(), out d)) {
                                    i = d.ToInt();
                                    return p.Set(i);
                                }
                            }
                            break;
                        default:
                            return p.Set((dynamic)val);
                    }
                } catch (Exception) {
                    // no params  to set value
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the visible parameters.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>IList&lt;Parameter&gt;.</returns>
        public static System.Collections.Generic.IList<Parameter> GetVisibleParameters (this Element element) {
            return element.GetOrderedParameters();
        }

        /// <summary>
        /// Gets the parameter from id.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="paramName">Name of the parameter.</param>
        /// <param name="paramId">The parameter id.</param>
        /// <returns>Parameter.</returns>
        public static Parameter GetParameterFromId (this Element element, string paramName, string paramId) {
            Parameter p = null;
            Guid pGuid;
            if (Guid.TryParse(paramId, out pGuid)) {
                p = element.get_Parameter(pGuid);
            } else {
                int id = -1;
                if (int.TryParse(paramId, out id)) {
                    BuiltInParameter bip = (BuiltInParameter)id;
                    p = element.get_Parameter(bip);
                }
            }
            if (p == null) {
                p = element.GetParameterByName(paramName);
            }
            return p;
        }

        /// <summary>
        /// Parses the parameter.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="paramName">Name of the parameter.</param>
        /// <param name="dval">The dval.</param>
        /// <returns>dynamic.</returns>
        public static object ParseParameter (this Element elem, dynamic paramName, dynamic dval) {
            Parameter param = elem.get_Parameter(paramName);
            if (param != null) {
                return elem.ParseParameter(param);
            }
            return dval;
        }

        /// <summary>
        /// Parses the parameter.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="paramName">Name of the parameter.</param>
        /// <returns>dynamic.</returns>
        public static object ParseParameter (this Element elem, dynamic paramName) {
            Parameter param = elem.get_Parameter(paramName);
            if (param != null) {
                return elem.ParseParameter(param);
            }
            return null;
        }

        /// <summary>
        /// Parses the parameter.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="bip">The bip.</param>
        /// <returns>System.Object.</returns>
        public static object ParseParameter (this Element elem, BuiltInParameter bip) {
            var param = elem.get_Parameter(bip);
            if (param != null) {
                return elem.ParseParameter(param);
            }
            return null;
        }

        /// <summary>
        /// Parses the parameter.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="param">The param.</param>
        /// <returns>System.Object.</returns>
        public static object ParseParameter (this Element elem, Parameter param) {
            dynamic val = null;

            if (param is null) {
                return string.Empty;
            }

            switch (param.StorageType) {
                case var st when st == StorageType.Integer:
                    val = param.AsInteger();
                    if (val == null) {
                        return string.Empty;
                    } else {
                        return val;
                    }
                case var st when st == StorageType.ElementId:
                    val = param.AsElementId();
                    if (val == null) {
                        return string.Empty;
                    } else {
                        return val;
                    }
                case var st when st == StorageType.String:
                    val = param.AsString();
                    break;
                case var st when st == StorageType.Double:
                    val = param.AsDouble();
                    if (val == null) {
                        return string.Empty;
                    } else {
                        return val;
                    }
                default:
                    val = param.AsString();
                    break;
            }

            if (val == null) {
                val = param.AsValueString();
                if (val == null) {
                    return string.Empty;
                }
            }
            return val;
        }
        /// <summary>
        /// Sets the parameter.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="p">The param.</param>
        /// <param name="value">The value.</param>
        public static void SetParameter (this Element elem, Parameter p, string value) {
            p?.Set(value);
        }

        /// <summary>
        /// Sets the parameter.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="param">The param.</param>
        /// <param name="value">The value.</param>
        public static void SetIdParameter (this Element elem, BuiltInParameter param, ElementId value) {
            var p = elem.get_Parameter(param);
            if (p != null) {
                p.Set(value);
            }
        }

        /// <summary>
        /// Sets the parameter.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="param">The param.</param>
        /// <param name="value">The value.</param>
        public static void SetParameter (this Element elem, BuiltInParameter param, string value) {
            var p = elem.get_Parameter(param);
            if (p != null) {
                p.Set(value);
            }
        }

        /// <summary>
        /// Sets the parameter.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="param">The param.</param>
        /// <param name="value">The value.</param>
        public static void SetParameter (this Element elem, BuiltInParameter param, double value) {
            Parameter p = elem.get_Parameter(param);
            if (p != null && p.StorageType == StorageType.Double) {
                p.Set(value);
            }
        }

        /// <summary>
        /// Sets the parameter.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="param">The param.</param>
        /// <param name="value">The value.</param>
        public static void SetParameter (this Element elem, BuiltInParameter param, int value) {
            Parameter p = elem.get_Parameter(param);
            if (p != null && p.StorageType == StorageType.Integer) {
                p.Set(value);
            }
        }

        /// <summary>
        /// Gets the parameter object.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="id">The identifier.</param>
        /// <returns>Parameter.</returns>
        public static Parameter GetParameterObj (this Element elem, ElementId id) {
            foreach (Parameter p in elem.Parameters) {
                if (p.Id.GetHashCode() == id.GetHashCode()) {
                    return p;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the parameter.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="param">The param.</param>
        /// <returns>System.String.</returns>
        public static string GetParameter (this Element elem, Parameter param) {
            string val = string.Empty;
            var p = elem.get_Parameter(param.Definition);
            if (p != null) {
                return p.ParseParameter(elem);
            }
            return val;
        }

        /// <summary>
        /// Gets the parameter.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="param">The param.</param>
        /// <returns>System.String.</returns>
        public static string GetParameter (this Element elem, BuiltInParameter param) {
            string val = string.Empty;
            var p = elem.get_Parameter(param);
            if (p != null) {
                switch (p.StorageType) {
                    case var st when st == StorageType.Integer:
                        val = p.AsInteger().ToString();
                        break;
                    case var st when st == StorageType.ElementId:
                        val = p.AsElementId().ToString();
                        break;
                    case var st when st == StorageType.String:
                        val = p.AsString();
                        break;
                    case var st when st == StorageType.Double:
                        val = p.AsDouble().ToString();
                        break;
                    default:
                        val = p.AsString();
                        break;
                }
            }
            return val;
        }

        /// <summary>
        /// Gets the parameter from type.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="param">The param.</param>
        /// <returns>System.String.</returns>
        public static string GetParameterFromType (this Element elem, BuiltInParameter param) {
            if (elem is Wall wall) {
                return wall.WallType.GetParameter(param);
            }

            if (elem is FamilyInstance type) {
                return type.Symbol.GetParameter(param);
            }
           
            return string.Empty;
        }

        /// <summary>
        /// Gets the type parameter if any instance or type parameter exists with this name, ignoring wether it is settable or if its Built-In Parameter
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="param">The param.</param>
        /// <returns>Autodesk.Revit.DB.Parameter.</returns>
        public static Parameter GetAnyParameterObjFromType (this Element elem, string param) {
            return elem.GetParameterObjFromType(param, false);
        }

        /// <summary>
        /// Gets the type parameter from the Element, by looking up String parameter name, within the Visible Parameters of the Element
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="param">The param.</param>
        /// <returns>Parameter.</returns>
        public static Parameter GetParameterObjFromType (this Element elem, string param) {
            return elem.GetParameterObjFromType(param, true);
        }

        /// <summary>
        /// Gets the type parameter from the Element.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="param">The param.</param>
        /// <param name="lookupOnly">Only Lookup Visible Parameter in Element as Type Parameters</param>
        /// <returns>Parameter.</returns>
        public static Parameter GetParameterObjFromType (this Element elem, string param, bool lookupOnly) {
            switch (elem) {
                case Wall wall:
                    return lookupOnly
                            ? wall.WallType.GetParameterByName(param)
                            : wall.WallType.GetAnyParameterByName(param);
                case FamilyInstance instance:
                    return lookupOnly
                            ? instance.Symbol.GetParameterByName(param)
                            : instance.Symbol.GetAnyParameterByName(param);
                case ExtrusionRoof roof:
                    return lookupOnly
                            ? roof.RoofType.GetParameterByName(param)
                            : roof.RoofType.GetAnyParameterByName(param);
                case FootPrintRoof featherRoof:
                    return lookupOnly
                            ? featherRoof.RoofType.GetParameterByName(param)
                            : featherRoof.RoofType.GetAnyParameterByName(param);
                case Floor floor:
                    return lookupOnly
                            ? floor.FloorType.GetParameterByName(param)
                            : floor.FloorType.GetAnyParameterByName(param);
                case Autodesk.Revit.DB.Structure.Rebar rb:
                    var rebarType = elem.Document.GetByClass<Autodesk.Revit.DB.Structure.RebarBarType>()
                            .Where(t => t.Id.IntegerValueEx() == rb.GetTypeId().IntegerValueEx())
                            .FirstOrDefault();
                    if (rebarType != null) {
                        return lookupOnly
                                ? rebarType.GetParameterByName(param)
                                : rebarType.GetAnyParameterByName(param);
                    }
                    break;
                case Autodesk.Revit.DB.Architecture.Stairs stairs:
                    return stairs.GetParameterByName(param);
                default:
                    return null;
            }

            return null;
        }

        /// <summary>
        /// Gets the parameter d.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="param">The param.</param>
        /// <returns>System.Double.</returns>
        public static double GetParameterD (this Element elem, BuiltInParameter param) {
            double val = 0;
            var p = elem.get_Parameter(param);
            if (p != null && p.StorageType == StorageType.Double) {
                val = p.AsDouble();
            }
            return val;
        }

        /// <summary>
        /// Gets the parameter i.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="param">The param.</param>
        /// <returns>System.Int32.</returns>
        public static int GetParameterI (this Element elem, BuiltInParameter param) {
            int val = 0;
            var p = elem.get_Parameter(param);
            if (p != null && p.StorageType == StorageType.Integer) {
                val = p.AsInteger();
            }
            return val;
        }

        /// <summary>
        /// Copies the parameters.
        /// </summary>
        /// <param name="newElement">The new element.</param>
        /// <param name="fromElement">From element.</param>
        /// <param name="skipBuiltinParameters">if set to <c>true</c> [skip builtin parameters].</param>
        public static void CopyParameters (this Element newElement, Element fromElement, bool skipBuiltinParameters) {
            foreach (Parameter p in fromElement.GetVisibleParameters()) {
                if (p.Id.GetHashCode() < ElementId.InvalidElementId.GetHashCode() && skipBuiltinParameters) {
                    continue;
                }
                var val = p.ParseParameter(fromElement.Document, true);
                var param = newElement.get_Parameter(p.Definition);
                if (param != null) {
                    Parameters.SetParameterValue(param, val);
                }
            }
        }

        /// <summary>
        /// Gets the parameter by name, ignores if this Element Parameter is a Built-In Parameter, or if its only a lookup Instance Parameter, faster performance.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>Autodesk.Revit.DB.Parameter.</returns>
        public static Parameter GetAnyParameterByName (this Element element, string parameterName) {
            var p = element.LookupParameter(parameterName);
            if (p == null) {
                foreach (Parameter pp in element.Parameters) {
                    if (pp.Definition.Name.IsEqualTo(parameterName)) {
                        p = pp; break;
                    }
                }
            }
            return p;
        }

        /// <summary>
        /// Gets any parameter by the ElementID
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="id">The identifier.</param>
        /// <returns>Parameter.</returns>
        public static Parameter GetAnyParameterById (this Element element, ElementId id) {
            foreach (Parameter pp in element.Parameters) {
                if (id.GetHashCode() == pp.Id.GetHashCode()) {
                    return pp;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the parameter by name.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>Autodesk.Revit.DB.Parameter.</returns>
        public static Parameter GetParameterByName (this Element element, string parameterName) {
            return element.LookupParameter(parameterName);
        }

        /// <summary>
        /// Gets the parameter object.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="bip">The bip.</param>
        /// <returns>Parameter.</returns>
        public static Parameter GetParameterObj (this Element element, BuiltInParameter bip) {
            Parameter p = null;
            foreach (Parameter pp in element.Parameters) {
                if (bip.GetHashCode() == pp.Id.GetHashCode()) {
                    p = pp; break;
                }
            }
            return p;
        }

        /// <summary>
        /// Converts this value into a Proj format value, depending on the ProjectUnitObj.GetFormatOptions(UnitType).Accuracy.
        /// I.e., it converts 12 FeetInches into its rounded off Value for 1/16 (0.0625) for example. 12.3248" into 12.3125"
        /// </summary>
        /// <param name="d">The d.</param>
        /// <returns>System.Double.</returns>
        public static double ToProj (this double d, ProjectUnitData pud, ForgeTypeId ut) {
            var trD = pud.ConvertFromAPI(pud.ProjectUnitObj.GetFormatOptions(ut).GetUnitTypeId(), d);
            var f = pud.ProjectUnitObj.GetFormatOptions(ut).Accuracy;
            return System.Math.Round(trD / f, 0) * f;
        }

        /// <summary>
        /// Parameters the exists.
        /// </summary>
        /// <param name="fm">The fm.</param>
        /// <param name="paramName">Name of the parameter.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool ParameterExists (this FamilyManager fm, string paramName) {
            foreach (FamilyParameter p in fm.Parameters) {
                if (p.Definition.Name.IsEqualTo(paramName)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Parses the parameter.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="p">The parameter obj.</param>
        /// <returns>System.Object.</returns>
        public static object ParseParameter (this FamilyType type, FamilyParameter p) {
            string val = string.Empty;
            switch (p.StorageType) {
                case var st when st == StorageType.Double:
                    if (p.Definition.GetDataType() != SpecTypeId.Number) {
                        return type.AsValueString(p);
                    } else {
                        return type.AsDouble(p);
                    }
                case var st when st == StorageType.ElementId:
                    return type.AsElementId(p);
                case var st when st == StorageType.Integer:
                    if (p.Definition.GetDataType() != SpecTypeId.Number) {
                        return type.AsValueString(p);
                    } else {
                        return type.AsInteger(p);
                    }
                case var st when st == StorageType.None:
                    val = type.AsValueString(p);
                    if (val == null || val.Length == 0) {
                        val = type.AsString(p);
                    }
                    return val;
                case var st when st == StorageType.String:
                    return type.AsString(p);
                default:
                    return val;
            }
        }

        /// <summary>
        /// Parses the parameter string.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="p">The p.</param>
        /// <returns>System.String.</returns>
        public static string ParseParameterString (this FamilyType type, FamilyParameter p) {
            if (p.StorageType != StorageType.ElementId) {
                return Convert.ToString(type.ParseParameter(p));
            }

            return string.Empty;
        }

        /// <summary>
        /// Sets the parameter.
        /// </summary>
        /// <param name="fm">The fm.</param>
        /// <param name="doc">The document.</param>
        /// <param name="p">The p.</param>
        /// <param name="value">The value.</param>
        public static void SetParameter (this FamilyManager fm, Document doc, FamilyParameter p, dynamic value) {
            switch (p.StorageType) {
                case var st when st == StorageType.Double:
                    if (value != null) {
                        double i = ((string)value).GetRegionalNumber().ToDouble();
                        fm.Set(p, i);

                    }
                    break;
                case var st when st == StorageType.ElementId:
                    if (value != null) {
                        var l = ((string)value).ToLongEx(-1);
                        if (l != 0) {
                            var id = l.NewElementIdEx();
                            var e = DocumentExtensions.GetById(doc, id);
                            if (e != null) {
                                fm.Set(p, id);
                            }
                        }
                    }
                    break;
                case var st when st == StorageType.Integer:
                    if (value != null) {
                        int i = ((string)value.ToString()).ToInt();
                        fm.Set(p, i);
                    }
                    break;
                default:
                    fm.Set(p, value);
                    break;
            }
        }

        /// <summary>
        /// Sets the formula value.
        /// </summary>
        /// <param name="fm">The fm.</param>
        /// <param name="fp">The FamilyParameter.</param>
        /// <param name="value">The value.</param>
        public static void SetFormulaValue (this FamilyManager fm, FamilyParameter fp, string value) {
            if (fp.StorageType == StorageType.String || fp.StorageType == StorageType.None) {
                _ = fm.SetFormula(fp, $"\"{value}\"");
            } else if (fp.StorageType == StorageType.Integer || fp.StorageType == StorageType.Double) {
                _ = fm.SetFormula(fp, value);
            }
        }

        /// <summary>
        /// Determines whether [is value read only] [the specified parameter].
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <returns><c>true</c> if [is value read only] [the specified parameter]; otherwise, <c>false</c>.</returns>
        public static bool IsValueReadOnly (this Parameter param) {
            return param.IsReadOnly;
        }

        /// <summary>
        /// Determines whether [is value read only] [the specified parameter].
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <returns><c>true</c> if [is value read only] [the specified parameter]; otherwise, <c>false</c>.</returns>
        public static bool IsValueReadOnly (this FamilyParameter param) {
            return param.IsReadOnly;
        }

        /// <summary>
        /// Gets the sheet name - sheet number.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.String.</returns>
        public static string SheetNumberName (this Element element) {
            return $"{element.SheetName()} - {element.SheetNumber()}";
        }

        /// <summary>
        /// Gets the sheet number - sheet name.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.String.</returns>
        public static string SheetDescription (this Element element) {
            return $"{element.SheetNumber()} - {element.SheetName()}";
        }

        /// <summary>
        /// Gets the sheet number.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.String.</returns>
        public static string SheetNumber (this Element element) {
            if (element is ViewSheet vs) {
                return vs.SheetNumber;
            }

            if (element is Viewport viewport_sheet) {
                var sh = element.Document.GetElementFromDocument(viewport_sheet.SheetId);
                if (sh != null) {
                    if (sh is ViewSheet sheet) {
                        return sheet.SheetNumber;
                    }
                }
            }

            Element v = null;
            if (element is View) {
                v = element;
            } else {
                v = element.Document.ActiveView;
            }

            var result = string.Empty;
            var param = v.get_Parameter((BuiltInParameter)(-1005206));
            if (param != null) {
                result = param.ParseParameter(v.Document);
            }

            return result;
        }

        /// <summary>
        /// Gets the sheet name.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.String.</returns>
        public static string SheetName (this Element element) {
            if (element is ViewSheet vs) {
                return vs.Name;
            }

            if (element is Viewport viewport_sheet) {
                var sh = element.Document.GetElementFromDocument(viewport_sheet.SheetId);
                if (sh != null) {
                    if (sh is ViewSheet sheet) {
                        return sheet.Name;
                    }
                }
            }

            Element v = null;
            if (element is View) {
                v = element;
            } else {
                v = element.Document.ActiveView;
            }

            var result = string.Empty;
            var param = v.get_Parameter((BuiltInParameter)(-1005207));
            if (param != null) {
                result = param.ParseParameter(v.Document);
            }

            return result;
        }

        /// <summary>
        /// Gets the area.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <returns>System.Double.</returns>
        internal static double GetArea (this Element elem) {
            var param = elem.get_Parameter((BuiltInParameter)(-1012805)); // Area
            if (param != null) {
                return param.AsDouble();
            }
            return 0;
        }

        /// <summary>
        /// Gets the name of the room.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <returns>System.String.</returns>
        internal static string GetRoomName (this Element elem) {
            var param = elem.get_Parameter((BuiltInParameter)(-1006900)); // Room name
            return param.ParseParameter(elem.Document);
        }

        /// <summary>
        /// Gets the room number
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <returns>System.String.</returns>
        internal static string GetRoomNumber (this Element elem) {
            var param = elem.get_Parameter((BuiltInParameter)(-1006901)); // Room number
            return param.ParseParameter(elem.Document);
        }

        /// <summary>
        /// Gets the mark parameter.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <returns>System.String.</returns>
        internal static string GetMark (this Element elem) {
            var param = elem.get_Parameter((BuiltInParameter)(-1001203)); // Mark
            return param.ParseParameter(elem.Document);
        }

        /// <summary>
        /// Sets the mark parameter.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="mark">The mark.</param>
        internal static void SetMark (this Element elem, string mark) {
            var param = elem.get_Parameter((BuiltInParameter)(-1001203)); // Mark
            if (param != null) {
                param.Set(mark);
            }
        }

        /// <summary>
        /// Gets the type mark parameter.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <returns>System.String.</returns>
        internal static string GetTypeMark (this Element elem) {
            var param = elem.GetObjectType().get_Parameter((BuiltInParameter)(-1001405)); // Type Mark
            return param.ParseParameter(elem.Document);
        }

        /// <summary>
        /// Parameters to string.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <returns>System.String.</returns>
        public static string P2S (this Parameter p) {
            string val = string.Empty;
            if (p != null) {
                val = p.AsString();
            }
            if (p != null && val.IsEmpty()) {
                val = p.AsValueString();
            }

            return val ?? string.Empty;
        }

        /// <summary>
        /// Gets the family and type.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.String.</returns>
        public static string GetFamilyAndType (this Element element) {
            var p = element.get_Parameter((BuiltInParameter)(-1002052)); // "Family and Type"
            if (p != null) {
                return p.P2S();
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the name of the family.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.String.</returns>
        public static string GetFamilyName (this Element element) {
            return element.get_Parameter((BuiltInParameter)(-1002051)).P2S();
        }

        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.String.</returns>
        public static string GetTypeName (this Element element) {
            return element.get_Parameter((BuiltInParameter)(-1002050)).P2S();
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.String.</returns>
        public static string GetDescription (this Element element) {
            return element.get_Parameter((BuiltInParameter)(-1010103)).P2S();
        }

        /// <summary>
        /// Gets the cost.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.Double.</returns>
        public static double GetCost (this Element element) {
            var p = element.get_Parameter((BuiltInParameter)(-1001205)); //"Cost"
            if (p != null) {
                return p.AsDouble();
            }
            return 0;
        }

        /// <summary>
        /// Gets the URL of this Element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.String.</returns>
        public static string GetUrl (this Element element) {
            return element.get_Parameter((BuiltInParameter)(-1010104)).P2S();
        }

        /// <summary>
        /// Gets the name of the view.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.String.</returns>
        public static string GetViewName (this Element element) {
            string val = string.Empty;
            var p = element.get_Parameter((BuiltInParameter)(-1005112));
            if (p != null) {
                val = p.P2S();
            }
            return val;
        }

        /// <summary>
        /// Gets the detail number.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.String.</returns>
        public static string GetDetailNumber (this Element element) {
            string val = string.Empty;
            var p = element.get_Parameter((BuiltInParameter)(-1005201)); // "Detail Number"
            if (p != null) {
                val = p.P2S();
            }
            return val;
        }

        /// <summary>
        /// Sets the name of the view.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetViewName (this Element element, string value) {
            var p = element.get_Parameter((BuiltInParameter)(-1005112));
            if (p != null) {
                _ = p.Set(value);
            }
        }

        /// <summary>
        /// Sets the detail number.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetDetailNumber (this Element element, string value) {
            var p = element.get_Parameter((BuiltInParameter)(-1005201));
            if (p != null) {
                p.Set(value);
            }
        }

        /// <summary>
        /// Need as decimal number to compare to Sqft of Room at Select Arbitrary Points, so remember this is not FeetInches
        /// in Decimal format, but the value it. I.e., 36" door will return "3" and 30" door will return "2.5" etc.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.Double.</returns>
        public static double GetDoorWidth (this Element element) {
            var p = element.get_Parameter((BuiltInParameter)(-1001301));
            if (p != null) {
                return p.AsDouble();
            }
            return 0;
        }

        /// <summary>
        /// Gets the height of the door.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.Double.</returns>
        /// <remarks>
        /// Need as decimal number to compare. I.e., 9042 Full Lite door will return
        /// "8.5" as value, not "400" as string value.
        /// </remarks>
        public static double GetDoorHeight (this Element element) {
            var p = element.get_Parameter((BuiltInParameter)(-1001300));
            if (p != null) {
                return p.AsDouble();
            }
            return 0;
        }

        /// <summary>
        /// Gets the width of the door rough.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.Double.</returns>
        /// <remarks>
        /// Need as decimal number to compare. I.e., 36" rough will return
        /// "3.5" as value, not "420" as string value.
        /// </remarks>
        public static double GetDoorRoughWidth (this Element element) {
            var p = element.get_Parameter((BuiltInParameter)(-1001305));
            if (p != null) {
                return p.AsDouble();
            }
            return 0;
        }

        /// <summary>
        /// Gets the height of the door rough.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.Double.</returns>
        /// <remarks>
        /// Need as decimal number to compare. I.e., 36" rough will return
        /// "3.5" as value, not "420" as string value.
        /// </remarks>
        public static double GetDoorRoughHeight (this Element element) {
            var p = element.get_Parameter((BuiltInParameter)(-1001304));
            if (p != null) {
                return p.AsDouble();
            }
            return 0;
        }

        /// <summary>
        /// Gets the name of the view.
        /// </summary>
        /// <param name="sh">The Sh.</param>
        /// <returns>System.String.</returns>
        public static string GetViewName (this ViewSheet sh) {
            return sh.Name;
        }

        /// <summary>
        /// Gets the name of the view.
        /// </summary>
        /// <param name="v">The View.</param>
        /// <returns>System.String.</returns>
        public static string GetViewName (this View v) {
            return v.Name;
        }

        /// <summary>
        /// Sets the name of the view.
        /// </summary>
        /// <param name="v">The View.</param>
        /// <param name="name">The name.</param>
        public static void SetViewName (this View v, string name) {
            v.Name = name;
        }

        /// <summary>
        /// Determines whether the specified type is material.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <returns><c>true</c> if the specified type is material; otherwise, <c>false</c>.</returns>
        public static bool IsMaterial (this Definition definition) {
            return definition.GetDataType() == GetMaterial();
        }

        /// <summary>
        /// Determines whether the specified type is YesNo.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <returns><c>true</c> if the specified type is YesNo; otherwise, <c>false</c>.</returns>
        public static bool IsYesNo (this Definition definition) {
            return definition.GetDataType() == GetYesNo();
        }

        /// <summary>
        /// Determines whether the specified type is text.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <returns><c>true</c> if the specified type is text; otherwise, <c>false</c>.</returns>
        public static bool IsText (this Definition definition) {
            return definition.GetDataType() == GetText();
        }

        /// <summary>
        /// Gets the type of the yes no.
        /// </summary>
        /// <returns>ForgeTypeId.</returns>
        public static ForgeTypeId GetYesNo () {
            return SpecTypeId.Boolean.YesNo;
        }

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <returns>ForgeTypeId.</returns>
        public static ForgeTypeId GetText () {
            return SpecTypeId.String.Text;
        }

        /// <summary>
        /// Gets the number.
        /// </summary>
        /// <returns>ForgeTypeId.</returns>
        public static ForgeTypeId GetNumber () {
            return SpecTypeId.Number;
        }

        /// <summary>
        /// Gets the length.
        /// </summary>
        /// <returns>ForgeTypeId.</returns>
        public static ForgeTypeId GetLength () {
            return SpecTypeId.Length;
        }

        /// <summary>
        /// Gets the angle.
        /// </summary>
        /// <returns>ForgeTypeId.</returns>
        public static ForgeTypeId GetAngle () {
            return SpecTypeId.Angle;
        }

        /// <summary>
        /// Gets the area.
        /// </summary>
        /// <returns>ForgeTypeId.</returns>
        public static ForgeTypeId GetArea () {
            return SpecTypeId.Area;
        }

        /// <summary>
        /// Gets the type of the integer.
        /// </summary>
        /// <returns>ForgeTypeId.</returns>
        public static ForgeTypeId GetInteger () {
            return SpecTypeId.Int.Integer;
        }

        /// <summary>
        /// Gets the type of the material.
        /// </summary>
        /// <returns>ForgeTypeId.</returns>
        public static ForgeTypeId GetMaterial () {
            return SpecTypeId.Reference.Material;
        }

        /// <summary>
        /// This finds a specific type based on following names: 1:1 -> 8 => Acoustic .... Warning -> prefixed with SpecTypeId, i.e., SpecTypeId.Acoustic prefixed with Autodesk.Revit.DB.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>Autodesk.Revit.DB.ForgeTypeId.</returns>
        public static Autodesk.Revit.DB.ForgeTypeId GetParameterType (string name) {
            return SpecUtils.GetAllSpecs()
                .Where(x => x.ToString() == name)
                .FirstOrDefault();
        }

        /// <summary>
        /// This finds a specific type based on following names: 1:1 -> 8 => Acoustic .... Warning -> prefixed with SpecTypeId, i.e., SpecTypeId.Acoustic prefixed with Autodesk.Revit.DB.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>Autodesk.Revit.DB.ForgeTypeId.</returns>
        public static Autodesk.Revit.DB.ForgeTypeId GetBuiltinParameterGroup (string name) {
            return UnitUtils.GetAllMeasurableSpecs()
                .Where(x => x.ToString() == name)
                .FirstOrDefault();
        }
    }
}
