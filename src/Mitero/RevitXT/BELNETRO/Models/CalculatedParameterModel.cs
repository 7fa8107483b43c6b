/*
 * Evaluates formulas stored as JSON on Revit elements. Each key in the JSON names a target
 * parameter or a special action, and each value is an NCalc expression. Update and UpdateSelected
 * send each element either to HandleInstance (family instances) or to HandleSystemFamily (all
 * other elements). Both handlers decode each expression, hook in custom functions and parameter
 * lookups, evaluate it, and then either write the result into the target parameter or route it
 * into static accumulators (sum, count, renumber lists) or active-view actions. Callers must call
 * InitializeLogs and ClearSumCountParameters before an update, because the handlers add to Logs
 * and SumElements without creating them, and afterwards read the accumulated statics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Reflection;
using Mitero.Library;
using NCalc;
using Mitero.Library.Extensions;
using Math = System.Math;
using Mitero.RevitXT.Library.Models;
using Document = Autodesk.Revit.DB.Document;
using Messages = Mitero.Library.Messages;

namespace Mitero.RevitXT.BELNETRO.Models
{
    /// <summary>
    /// Every member is static, so all elements in one run, and every caller, share the same logs,
    /// flags and accumulators. A second run started before the caller has read the results
    /// overwrites them.
    /// </summary>
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class CalculatedParameterModel
    {
        #region Calculated_Parameters

        /// <summary>
        /// Built-in parameter holding the JSON formula on a family type; HandleInstance reads it
        /// from the symbol and HandleSystemFamily from the element's type when no formula is passed
        /// in.
        /// </summary>
        private const BuiltInParameter FormulaTypeParameter = (BuiltInParameter)(-1010109);
        /// <summary>
        /// Built-in parameter holding the JSON formula on a Room; HandleSystemFamily reads it only
        /// when the element is a Room and no formula is passed in.
        /// </summary>
        private const BuiltInParameter FormulaRoomParameter = (BuiltInParameter)(-1010106);

        /// <summary>
        /// Collects warnings and errors from every handler and custom function. Nothing here
        /// creates it except InitializeLogs, and nothing clears it, so entries pile up until
        /// InitializeLogs replaces the list.
        /// </summary>
        public static List<LogModel> Logs { get; set; }
        /// <summary>
        /// Replaced with an empty list at the start of Update and UpdateSelected.
        /// </summary>
        public static List<string> Errors { get; set; }
        /// <summary>
        /// Reset to false at the start of each element and set to true by parameter lookups and
        /// most custom functions. SetParameterValue uses it to choose between writing the raw
        /// formula text and the evaluated value. HandleSystemFamily also uses it to skip the
        /// routing step when nothing was looked up.
        /// </summary>
        public static bool ParametersEvaluated { get; set; }
        /// <summary>
        /// Target parameter name of the last contributing sum formula, or the literal "MessageBox"
        /// when the sum was requested through the MessageBox key.
        /// </summary>
        public static string SumParameterName { get; set; }
        /// <summary>
        /// Running total for sumif and sumparams. It is dynamic so that "+" adds numbers or
        /// concatenates text, depending on the seed value that GetStorageType picks. For example,
        /// seeded with 0.0, the values "2.5" and "1.5" give 4.0; seeded with "", the values "A" and
        /// "B" give "AB".
        /// </summary>
        public static dynamic SumParameterValue { get; set; }
        /// <summary>
        /// Elements whose sum formula had addToSum true. It is created only by
        /// ClearSumCountParameters, so that call must come before any sum is evaluated.
        /// </summary>
        public static List<Autodesk.Revit.DB.Element> SumElements { get; set; }
        /// <summary>
        /// Holds the decoded formula text of a MessageBox sum, or the literal "MessageBox" when a
        /// Count was requested through the MessageBox key.
        /// </summary>
        public static string MessageName { get; set; }
        /// <summary>
        /// Count groups keyed by identifier, created lazily in GetStorageType. Each CountModel
        /// keeps its element/host pairs, the first element's formula text and target parameter
        /// name, and whether the target lives on a host.
        /// </summary>
        public static List<CountModel> CountElements { get; set; }
        /// <summary>
        /// Elements that asked for Renumber, each paired with the RenumberMethod value current when
        /// it was added. Created lazily in GetStorageType.
        /// </summary>
        public static List<RenumberModel> RenumberElements { get; set; }
        /// <summary>
        /// Cache of document levels sorted by elevation, filled on first use by the floor and level
        /// functions. ClearSumCountParameters sets it back to null so the next run reloads it.
        /// </summary>
        public static List<Autodesk.Revit.DB.Level> Levels { get; set; }
        /// <summary>
        /// Method text from the most recent Renumber call. It is read when the element is queued,
        /// so each RenumberModel gets the value from its own element's formula.
        /// </summary>
        public static string RenumberMethod { get; set; }

        /// <summary>
        /// Runs the stored formulas of the active selection. Passing a null formula makes each
        /// handler fall back to the JSON stored on the element or its type.
        /// </summary>
        internal static void UpdateSelected(Autodesk.Revit.UI.UIApplication uiapp)
        {
            Errors = new List<string>();

            var doc = uiapp.ActiveUIDocument.Document;
            // Unit data is built once per run and passed down, so every element converts values
            // with the same project units and decimal symbol.
            var pud = new ProjectUnitData(doc.MyUnits(), uiapp);

            foreach (var elem in uiapp.ActiveUIDocument.Selection.GetElements(doc))
            {
                // Family instances have a host, a symbol and rooms; anything else goes down the
                // system-family path, which supports a different set of functions.
                if (elem is Autodesk.Revit.DB.FamilyInstance)
                {
                    HandleInstance(elem as Autodesk.Revit.DB.FamilyInstance, null, pud);
                }
                else
                {
                    HandleSystemFamily(elem, null, pud);
                }
            }
        }

        /// <summary>
        /// Must run before any update, because every handler, custom function and exception path
        /// adds to Logs without checking it for null.
        /// </summary>
        internal static void InitializeLogs()
        {
            Logs = new List<LogModel>();
        }

        /// <summary>
        /// Resets the cross-element accumulators so a new run starts with an empty sum, no counts
        /// and no renumber list. Setting SumParameterValue to null lets GetStorageType re-seed it
        /// for the new run's first target.
        /// </summary>
        internal static void ClearSumCountParameters()
        {
            Levels = null;
            SumElements = new List<Autodesk.Revit.DB.Element>();
            SumParameterName = string.Empty;
            SumParameterValue = null;
            MessageName = string.Empty;
            CountElements = null;
            RenumberElements = null;
        }

        /// <summary>
        /// Applies one formula to every element in the list. A null or empty formula makes each
        /// element use its own stored JSON, the same as UpdateSelected.
        /// </summary>
        internal static void Update(Autodesk.Revit.UI.UIApplication uiapp, List<Autodesk.Revit.DB.Element> elements, String formula)
        {
            Errors = new List<string>();

            var pud = new ProjectUnitData(uiapp.ActiveUIDocument.Document.MyUnits(), uiapp);

            foreach (var elem in elements)
            {
                if (elem is Autodesk.Revit.DB.FamilyInstance)
                {
                    HandleInstance(elem as Autodesk.Revit.DB.FamilyInstance, formula, pud);
                }
                else
                {
                    HandleSystemFamily(elem, formula, pud);
                }
            }
        }

        /// <summary>
        /// Adds one element's evaluated value to the running sum, converting it according to the
        /// target's storage type. For example, with a Double target and a total of 3.0, a value of
        /// "1.25" gives 4.25. With an Integer target, "7" is added as 7. Any other storage type
        /// appends the value's text.
        /// </summary>
        internal static void SetSumParameterValue(StorageType storageType, object val, ProjectUnitData pud)
        {
            if (storageType == StorageType.Double)
            {
                SumParameterValue = SumParameterValue + val.ToString().ToDouble();
            }
            else if (storageType == StorageType.Integer)
            {
                SumParameterValue = SumParameterValue + val.ToString().ToInt();
            }
            else
            {
                SumParameterValue = SumParameterValue + val.ToString();
            }
        }

        /// <summary>
        /// Writes an evaluated value into the target parameter, so p1 must be non-null. For Double
        /// targets, if nothing was looked up, the decoded formula text goes to SetValueString so
        /// Revit parses the literal with the project's display units. Otherwise the value's text is
        /// tried first, and if Revit rejects it (SetValueString returns false) it is converted with
        /// pud.ToProjectNubmer and written again.
        /// </summary>
        internal static void SetParameterValue(Autodesk.Revit.DB.Parameter p1, string html, object val, ProjectUnitData pud)
        {
            if (p1.StorageType == StorageType.Double)
            {
                if (ParametersEvaluated == false)
                {
                    p1.SetValueString(html);
                }
                else if (p1.SetValueString(val.ToString()) == false)
                {
                    p1.SetValueString(pud.ToProjectNubmer(val.ToString()));
                }
            }
            else if (p1.StorageType == StorageType.String)
            {
                // String targets always receive the value's text, converted with the project
                // decimal symbol, so numbers keep the regional separator.
                p1.SetParameterValue(val.ToString(), pud.DecimalSymbol);
            }
            else
            {
                // Integer and ElementId targets receive the raw evaluated object and leave
                // conversion to the extension.
                p1.SetParameterValue(val, pud.DecimalSymbol);
            }
        }

        /// <summary>
        /// Evaluates one family instance's JSON formulas key by key. For each key it finds the
        /// target parameter (instance, then type, then a host form such as Type('Name')), builds an
        /// NCalc expression from the HTML-decoded value, wires in custom functions and parameter
        /// lookups bound to this instance, and evaluates it. The result is then either queued into
        /// the shared sum, count or renumber state, applied as a view or type action, or written
        /// into the target.
        /// </summary>
        private static void HandleInstance(Autodesk.Revit.DB.FamilyInstance fi, string formula, ProjectUnitData pud)
        {
            // These flags and captures are declared once per element, not once per key. Flags that
            // only the custom functions set (sum, count, renumber, host) therefore stay set for
            // later keys in the same JSON object once an earlier key sets them, and those later
            // keys are routed the same way.
            bool isMessageBoxParameter = false;
            bool isColorizeParameter = false;
            bool isTypeParameter = false;
            bool isCountFunction = false;
            bool addToSum = false;
            bool isSumFunction = false;
            bool setHostParameter = false;
            bool isRenumberFunction = false;
            bool isVisibilityParameter = false;
            bool isDuplicateParameter = false;
            var rvtHost = null as Autodesk.Revit.DB.Element;
            var locationModel = null as LocationModel;
            var countFormula = string.Empty;

            // Reset per element so that SetParameterValue can tell whether this element's formulas
            // looked anything up.
            ParametersEvaluated = false;

            var doc = fi.Document;
            var json = formula;

            //If editor value is empty then try get from the family parameter
            if (json.IsEmpty())
            {
                json = fi.Symbol.GetParameter(FormulaTypeParameter);
            }

            // Elements with no formula, either passed in or stored, are skipped silently without a
            // log entry.
            if (json.IsNotEmpty())
            {
                try
                {
                    // The cast requires a JSON object. Malformed JSON or a top-level array throws,
                    // and the catch at the bottom logs it, so no key of this element is processed.
                    JObject obj = (JObject)JsonConvert.DeserializeObject(json);
                    // An empty object "{}" has no values and leaves the element untouched.
                    if (obj.HasValues)
                    {
                        // Declared outside the key loop because the closures below capture the
                        // variable itself. It is reassigned for each key before that key's
                        // Evaluate, so lookups use the current key's storage type.
                        var sType = StorageType.None;

                        foreach (KeyValuePair<String, JToken> entry in obj)
                        {
                            var p1 = null as Parameter;

                            // The special keys decide what happens to the result: show it,
                            // colorize, change type, toggle visibility or only evaluate. They are
                            // recomputed for every key.
                            isMessageBoxParameter = entry.Key.IsEqualTo("MessageBox");
                            isColorizeParameter = entry.Key.IsEqualTo(ResourceMgr.COLOR_PARMETER);
                            isTypeParameter = entry.Key.IsEqualTo(ResourceMgr.FAMILY_AND_TYPE_PARAMETER);
                            isVisibilityParameter = entry.Key.IsEqualTo(ResourceMgr.CALC_PARAM_VISIBILITY);
                            isDuplicateParameter = entry.Key.IsEqualTo(ResourceMgr.CALC_PARAM_DUPLICATE);

                            // Target resolution order is the instance parameter, then the type
                            // parameter, then the host form below. The first match wins.
                            p1 = fi.GetParameterByName(entry.Key);
                            if (p1 == null)
                            {
                                p1 = fi.Symbol.GetParameterByName(entry.Key);
                            }
                            if (p1 == null)
                            {
                                // A key such as "Type('Mark')" splits into the source "Type" and
                                // the parameter "Mark", with quotes removed, so the result can be
                                // written to a parameter of the host, room, space or type.
                                var s1 = entry.Key;
                                var type = s1.GetBefore("(").Trim();
                                var param = s1.GetBetween("(", ")").ReplaceWith("'", "");
                                var hostValue = string.Empty;
                                // GetHost falls back to the instance itself when the source is not
                                // Host, Room, Space or Type, so it never returns null here.
                                // setHostParameter is therefore set for every key not found
                                // directly, even when the lookup then fails.
                                var hostElement = GetHost(fi, type, StorageType.None, out hostValue);

                                if (hostElement != null)
                                {
                                    setHostParameter = true;
                                    p1 = hostElement.GetParameterByName(param);
                                    if (p1 == null)
                                    {
                                        // A second lookup through the host's type catches
                                        // parameters the host element does not expose itself.
                                        p1 = hostElement.GetParameterObjFromType(param);
                                    }
                                }
                            }
                            // Only keys with a resolved target, or the MessageBox, color and type
                            // keys, are evaluated. Every other key, including visibility and
                            // duplicate keys whose names are not parameters here, is logged as a
                            // missing target.
                            if (p1 != null || isMessageBoxParameter || isColorizeParameter || isTypeParameter)
                            {
                                // Besides choosing the storage type, this call seeds the sum and
                                // creates the count and renumber lists, so it must run before
                                // Evaluate can reach the Count or Renumber routing.
                                sType = GetStorageType(p1, isMessageBoxParameter, isColorizeParameter, isTypeParameter, isVisibilityParameter, isDuplicateParameter);
                                // The stored expression may be HTML-encoded, so "&gt;" becomes ">"
                                // before NCalc parses it.
                                var html = WebUtility.HtmlDecode(entry.Value.ToString());
                                var exp = new Expression(html);

                                exp.Options = EvaluateOptions.MatchStringsWithIgnoreCase;
                                
                                // Syntax errors are caught here and logged as warnings with
                                // NCalc's message, and the key is skipped without touching the
                                // element.
                                if (!exp.HasErrors())
                                {
                                    // Each function block checks the name on its own, with no else
                                    // chain, so only the matching block sets args.Result.
                                    // Arguments are mostly read as text, not evaluated:
                                    // ParsedExpression.ToString() gives "[Width]" or "'abc'", and
                                    // the regexes strip the outer brackets so that "[Width]"
                                    // becomes "Width". Most blocks also strip the quotes.
                                    exp.EvaluateFunction += delegate (string name, FunctionArgs args)
                                    {
                                        if (name.IsEqualTo("UserName"))
                                        {
                                            args.Result = doc.Application.Username;
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("Date"))
                                        {
                                            if (args.Parameters.Count() >= 1)
                                            {
                                                // With Date('yyyy-MM-dd') the format argument
                                                // arrives as "'yyyy-MM-dd'" and ends up as
                                                // yyyy-MM-dd after the quotes are removed. An empty
                                                // format gives the default UTC string, "UTC" gives
                                                // the UTC tick count, and anything else formats
                                                // local time.
                                                var format = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                if (format.IsEmpty())
                                                {
                                                    args.Result = DateTime.UtcNow.ToString();
                                                }
                                                else if (format.IsEqualTo("UTC"))
                                                {
                                                    args.Result = DateTime.UtcNow.Ticks.ToString();
                                                }
                                                else
                                                {
                                                    args.Result = DateTime.Now.ToString(format);
                                                }
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "Date"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        // Host(...) resolves a related element in this order: the
                                        // instance's host, then a rebar host, then the family this
                                        // instance is nested in. Each argument is looked up on it
                                        // with the broader Any lookup, and each one overwrites the
                                        // result, so only the last argument counts.
                                        if (name.IsEqualTo("Host"))
                                        {
                                            var el = fi.Host;
                                            if (el == null)
                                            {
                                                Element hostSource = fi;
                                                var rebar = hostSource as Autodesk.Revit.DB.Structure.Rebar;
                                                if (rebar != null)
                                                {
                                                    el = doc.GetElement(rebar.GetHostId());
                                                }
                                            }
                                            if (el == null)
                                            {
                                                el = fi.SuperComponent;
                                            }
                                            if (el != null)
                                            {
                                                foreach (Expression expParam in args.Parameters)
                                                {
                                                    expParam.Options = EvaluateOptions.MatchStringsWithIgnoreCase;
                                                    var name2 = expParam.ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");

                                                    if (el is Autodesk.Revit.DB.FamilyInstance)
                                                    {
                                                        var hostFi = el as Autodesk.Revit.DB.FamilyInstance;
                                                        args.Result = GetAnyParamValue(hostFi, name2, sType);
                                                    }
                                                    else
                                                    {
                                                        args.Result = GetAnyParamValue(el, name2, sType);
                                                    }
                                                }
                                            }
                                            ParametersEvaluated = true;
                                            // If no host or parameter was found, the result falls
                                            // back to 0 or an empty string to match the target's
                                            // storage type, so the expression still evaluates.
                                            SetDefaultValue(ref args, p1);
                                        }
                                        // Level(a, b) treats a as an instance parameter holding a
                                        // level ElementId and reads parameter b from that level.
                                        // The result stays 0 if any step fails, and calls with
                                        // fewer than two arguments are not handled by this block.
                                        if (name.IsEqualTo("Level") && args.Parameters.Count() >= 2)
                                        {
                                            args.Result = 0;

                                            if (args.Parameters.Count() >= 2)
                                            {
                                                var paramName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                                var paramValue = args.Parameters[1].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                                var param = fi.GetParameterByName(paramName);
                                                if (param != null)
                                                {
                                                    var level = doc.GetElementFromDocument(param.AsElementId()) as Autodesk.Revit.DB.Level;
                                                    if (level != null)
                                                    {
                                                        var levelParam = level.GetParameterByName(paramValue);

                                                        if (levelParam != null)
                                                        {
                                                            args.Result = GetParamValue(level, paramValue, sType);
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "Level"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        // Measures the vertical gap between this instance and the
                                        // first Floor in the current selection, using bounding
                                        // boxes. For example, a floor top at Z=10 and an instance
                                        // bottom at Z=12 give 2 internal units, converted to
                                        // project length for EleaFloorBelow. If the boxes overlap
                                        // or the floor is on the other side, the result stays 0.
                                        if (name.IsEqualTo("EleaFloorBelow") || name.IsEqualTo("EleaFloorAbove"))
                                        {
                                            args.Result = 0;

                                            if (Levels == null)
                                            {
                                                Levels = RevitExtensions.GetLevels(doc).OrderBy(l => l.Elevation).ToList();
                                            }

                                            // The floor comes from the user's current selection,
                                            // not from the elements being updated, so nothing is
                                            // measured unless a floor is selected.
                                            var selectElements = new UIApplication(doc.Application).ActiveUIDocument.Selection.GetElements(doc);

                                            Floor floor = null;
                                            foreach (var foundElem in selectElements)
                                            {
                                                var foundFloor = foundElem as Floor;
                                                if (foundFloor != null)
                                                {
                                                    floor = foundFloor;
                                                    break;
                                                }
                                            }

                                            if (floor != null)
                                            {
                                                var floorBB = floor.get_BoundingBox(null);
                                                var famBB = fi.get_BoundingBox(null);

                                                if (name.IsEqualTo("EleaFloorBelow"))
                                                {
                                                    if (floorBB.Max.Z < famBB.Min.Z)
                                                    {
                                                        args.Result = pud.GetProjectLength(famBB.Min.Z - floorBB.Max.Z, 0.0);
                                                    }
                                                }
                                                else
                                                {
                                                    if (floorBB.Min.Z > famBB.Max.Z)
                                                    {
                                                        args.Result = pud.GetProjectLength(floorBB.Min.Z - famBB.Max.Z, 0.0);
                                                    }
                                                }
                                            }

                                            ParametersEvaluated = true;
                                        }
                                        // FloorAbove and FloorBelow cast a ray from the centre of
                                        // the instance's bounding box, down from its bottom or up
                                        // from its top, and return the distance to the closest
                                        // element hit, converted to project units. The result is 0
                                        // when the instance has no bounding box or the ray hits
                                        // nothing.
                                        if (name.IsEqualTo("FloorAbove") || name.IsEqualTo("FloorBelow"))
                                        {
                                            var distance = 0.0;

                                            args.Result = 0;

                                            Element hitFloor = null;

                                            var famBB = fi.get_BoundingBox(null);
                                            if (famBB != null)
                                            {
                                                XYZ center = famBB.GetMidPoint();
                                                // The ray test needs a 3D view. The view is created
                                                // inside a sub-transaction that the finally block
                                                // always rolls back, so no temporary view is left in
                                                // the model, even if the ray test throws.
                                                using (var t = new MySubTransaction(doc))
                                                {
                                                    t.Start("Temp 3D view");
                                                    try
                                                    {
                                                        // A fresh GUID name keeps the temporary view from
                                                        // clashing with an existing view name.
                                                        var tempView = doc.Create3DView(Guid.NewGuid().ToString());
                                                        if (tempView != null)
                                                        {
                                                            XYZ start = XYZ.BasisZ.Negate();
                                                            XYZ origin = new XYZ(center.X, center.Y, famBB.Min.Z);

                                                            if (name.IsEqualTo("FloorAbove"))
                                                            {
                                                                start = XYZ.BasisZ;
                                                                origin = new XYZ(center.X, center.Y, famBB.Max.Z);
                                                            }

                                                            var closest = fi.GetClosestElement(origin, tempView, start, out hitFloor);
                                                            if (hitFloor != null)
                                                            {
                                                                distance = pud.ConvertLengthFromAPI(closest);
                                                            }
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        t.RollBack();
                                                    }
                                                }
                                            }
                                            args.Result = distance;

                                            ParametersEvaluated = true;
                                        }
                                        // Count(x) groups elements by a key. For Host, Room, Space
                                        // or Type the key is the related element's id hash; for
                                        // anything else it is the instance's value of parameter x.
                                        // Two doors in the same wall get the same host key and end
                                        // up in one CountModel with Count 2. The invalid-id hash
                                        // is only the starting value, and the routing step ignores
                                        // it as "no group".
                                        if (name.IsEqualTo("Count") && args.Parameters.Count() >= 1)
                                        {
                                            var headerTitle = string.Empty;

                                            args.Result = ElementId.InvalidElementId.GetHashCode();
                                            var paramName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").ReplaceWith("'", "");
                                            var hostValue = string.Empty;
                                            var hostElement = GetHost(fi, paramName, sType, out hostValue);

                                            if (hostElement != null)
                                            {
                                                args.Result = hostValue;
                                                headerTitle = hostElement.GetElementDescription();
                                                rvtHost = hostElement;
                                            }

                                            // The count's description text, for example "<host
                                            // description>: Count ('Doors')", is kept with the
                                            // group and filled in from the first element of each
                                            // group only.
                                            countFormula = string.Format("{0}: Count ('{1}')", headerTitle, fi.GetCategoryName());
                                            isCountFunction = true;
                                            ParametersEvaluated = true;
                                        }

                                        // Looks up the related space: Room uses the instance's
                                        // room, Space its MEP space, FromRoom and ToRoom the
                                        // door-style from/to rooms, and RoomAny tries all four in
                                        // that order until one is found. Each argument is read
                                        // from that element, with the last one winning. A missing
                                        // room falls back to the target's default.
                                        if (name.IsEqualTo("Room") || name.IsEqualTo("FromRoom") || name.IsEqualTo("ToRoom") || name.IsEqualTo("RoomAny") || name.IsEqualTo("Space") )
                                        {
                                            Element room = null;
                                            if (name.IsEqualTo("Room") || name.IsEqualTo("RoomAny"))
                                            {
                                                room = fi.GetRoom();
                                            }
                                            if (room == null)
                                            {
                                                if (name.IsEqualTo("Space") || name.IsEqualTo("RoomAny"))
                                                {
                                                    room = fi.GetSpace();
                                                }
                                            }

                                            if (room == null)
                                            {
                                                if (name.IsEqualTo("FromRoom") || name.IsEqualTo("RoomAny"))
                                                {
                                                    room = fi.GetFromRoom();
                                                }
                                            }

                                            if (room == null)
                                            {
                                                if (name.IsEqualTo("ToRoom") || name.IsEqualTo("RoomAny"))
                                                {
                                                    room = fi.GetToRoom();
                                                }
                                            }

                                            if (room != null)
                                            {
                                                foreach (Expression expParam in args.Parameters)
                                                {
                                                    expParam.Options = EvaluateOptions.MatchStringsWithIgnoreCase;
                                                    var name2 = expParam.ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                                     
                                                    args.Result = GetParamValue(room, name2, sType);
                                                }
                                            }
                                            ParametersEvaluated = true;
                                            SetDefaultValue(ref args, p1);
                                        }
                                        // In sumif, comparison arguments are conditions and other
                                        // arguments supply the value. For example, sumif([A] > 5,
                                        // [B]) with A = 7 sets addToSum to true and returns B.
                                        // With A = 3 the element is not added to the sum. The last
                                        // condition decides, and a condition that does not yield a
                                        // bool throws inside Evaluate and is logged by the outer
                                        // catch.
                                        if (name.IsEqualTo("sumif"))
                                        {
                                            addToSum = false;
                                            foreach (Expression expParam in args.Parameters)
                                            {
                                                if (expParam.ParsedExpression is NCalc.Domain.BinaryExpression)
                                                {
                                                    // The condition is re-evaluated as its own
                                                    // expression so that its parameter names resolve
                                                    // against this instance, independently of the outer
                                                    // expression's handlers.
                                                    var exp2 = new Expression(expParam.ParsedExpression);

                                                    exp2.Options = EvaluateOptions.MatchStringsWithIgnoreCase;
                                                    exp2.EvaluateParameter += delegate (string name2, ParameterArgs args2)
                                                    {
                                                        args2.Result = GetParamValue(fi, name2, sType);
                                                    };

                                                    var check = exp2.Evaluate();
                                                    addToSum = (bool)check;
                                                }
                                                else
                                                {
                                                    var name2 = expParam.ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                                    args.Result = GetParamValue(fi, name2, sType);
                                                }
                                            }
                                            isSumFunction = true;
                                            ParametersEvaluated = true;
                                            SetDefaultValue(ref args, p1);
                                        }
                                        // sumparams([A], [B]) adds the numeric values of the
                                        // listed parameters that exist on the instance itself.
                                        // With A = 2 and B = 3 the result is 5, and names not
                                        // found on the instance are skipped. Unlike sumif, every
                                        // element is added to the running sum.
                                        if (name.IsEqualTo("sumparams"))
                                        {
                                            addToSum = false;

                                            double total = 0;
                                            foreach (Expression expParam in args.Parameters)
                                            {
                                                expParam.Options = EvaluateOptions.MatchStringsWithIgnoreCase;
                                                var name2 = expParam.ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                                var param = fi.GetParameterByName(name2);

                                                if (param != null)
                                                {
                                                    total += GetParamValue(fi, name2, sType).ToString().ToDouble();
                                                }
                                            }
                                            args.Result = total;

                                            addToSum = true;
                                            isSumFunction = true;
                                            ParametersEvaluated = true;
                                            SetDefaultValue(ref args, p1);
                                        }
                                        // Reads a parameter of the document's Project Information
                                        // element. The result stays unset when the parameter is
                                        // not found there.
                                        if (name.IsEqualTo("ProjectInfo"))
                                        {
                                            if (args.Parameters.Count() >= 1)
                                            {
                                                ProjectInfo projInfo = doc.ProjectInformation;
                                                var paramName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                                if (projInfo.GetParameterByName(paramName) != null)
                                                {
                                                    args.Result = GetParamValue(projInfo, paramName, sType);
                                                }
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "ProjectInfo"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        // Renumber('method') only records the method and returns
                                        // empty text. The element is queued into RenumberElements
                                        // in the routing step, and the numbering itself is left to
                                        // whoever processes that list.
                                        if (name.IsEqualTo("Renumber"))
                                        {
                                            if (args.Parameters.Count() >= 1)
                                            {
                                                RenumberMethod = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                args.Result = string.Empty;

                                                isRenumberFunction = true;
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "Renumber"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        // Formats local time with the quoted format, for example
                                        // Timestamp('HH:mm').
                                        if (name.IsEqualTo("Timestamp"))
                                        {
                                            if (args.Parameters.Count() >= 1)
                                            {
                                                var format = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");

                                                args.Result = DateTime.Now.ToString(format);
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "Renumber"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        // Location(kind, name) passes both unquoted texts to a
                                        // LocationModel built from this instance and returns
                                        // whatever GetPoint gives back.
                                        if (name.IsEqualTo("Location"))
                                        {
                                            if (args.Parameters.Count() >= 2)
                                            {
                                                locationModel = new LocationModel(fi);

                                                var typeName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                var paramName = args.Parameters[1].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");

                                                args.Result = locationModel.GetPoint(typeName, paramName);
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "Location"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        // The sheet functions read from the active view, not from
                                        // the element, so the result depends on which view is open
                                        // when the update runs.
                                        if (name.IsEqualTo("SheetNumberName"))
                                        {
                                            args.Result = doc.ActiveView.SheetNumberName();
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("SheetNumber"))
                                        {
                                            args.Result = doc.ActiveView.SheetNumber();
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("SheetName"))
                                        {
                                            args.Result = doc.ActiveView.SheetName();
                                            ParametersEvaluated = true;
                                        }
                                        // Case conversion only runs when the named parameter
                                        // exists on the instance itself. A type-only parameter
                                        // leaves the result unset, even though GetParamValue could
                                        // read it from the symbol.
                                        if (name.IsEqualTo("ToUpperCase") || name.IsEqualTo("ToLowerCase") || name.IsEqualTo("ToTitleCase"))
                                        {
                                            if (args.Parameters.Count() >= 1)
                                            {
                                                var paramName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                                var param = fi.GetParameterByName(paramName);
                                                if (param != null)
                                                {
                                                    if (name.IsEqualTo("ToUpperCase"))
                                                    {
                                                        args.Result = GetParamValue(fi, paramName, sType).ToString().ToUpper();
                                                    }
                                                    else if (name.IsEqualTo("ToLowerCase"))
                                                    {
                                                        args.Result = GetParamValue(fi, paramName, sType).ToString().ToLower();
                                                    }
                                                    else if (name.IsEqualTo("ToTitleCase"))
                                                    {
                                                        args.Result = GetParamValue(fi, paramName, sType).ToString().ToTitleCase();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "ProjectInfo"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        // Reads a parameter of the active view, returning empty
                                        // text when the view lacks it. The name comes from the
                                        // first argument.
                                        if (name.IsEqualTo("ActiveView"))
                                        {
                                            args.Result = string.Empty;
                                            var paramName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                            if (doc.ActiveView.GetParameterByName(paramName) != null)
                                            {
                                                args.Result = GetParamValue(doc.ActiveView, paramName, sType);
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        // The argument's literal text is parsed as a number with
                                        // the regional decimal separator, not evaluated. For
                                        // example, RoundUp(2.1) gives 3 and RoundDown(2.9) gives
                                        // 2, while a reference such as [Width] becomes the text
                                        // "Width" rather than its value.
                                        if (name.IsEqualTo("RoundUp"))
                                        {
                                            var number = string.Empty;
                                            if (args.Parameters.Count() >= 1)
                                            {
                                                number = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                args.Result = Math.Ceiling(number.GetRegionalNumber().ToDouble()).ToInt();
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Can not convert {0} to integer."), number), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("RoundDown"))
                                        {
                                            var number = string.Empty;
                                            if (args.Parameters.Count() >= 1)
                                            {
                                                number = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                args.Result = Math.Floor(number.GetRegionalNumber().ToDouble()).ToInt();
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Can not convert {0} to integer."), number), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        // DuplicateSchedule(name, prefix, suffix, _, field, param)
                                        // copies the named schedule and names the copy prefix +
                                        // this element's param value + suffix. It then sets every
                                        // filter on the given field to that value, and the new
                                        // name is the result, or empty text if the copy was not
                                        // made.
                                        if (name.IsEqualTo("DuplicateSchedule"))
                                        {
                                            var newName = string.Empty;
                                            if (args.Parameters.Count() >= 6)
                                            {
                                                var scheduleName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                var prefixText = args.Parameters[1].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                var postfixText = args.Parameters[2].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                var prefixParam = args.Parameters[3].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                var scheduleFieldFilterWith = args.Parameters[4].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                var eleAriableParamName = args.Parameters[5].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                var schedulesFiltered = Mitero.RevitXT.Library.Views.GetSchedules(doc);
                                                var schedulePairs = schedulesFiltered.Where(s => s.Value.Name.IsEqualTo(scheduleName)).FirstOrDefault();
                                                var scheduleView = schedulePairs.Value;

                                                if (scheduleView != null)
                                                {
                                                    var scheduleToDuplicate = scheduleView as ViewSchedule;
                                                    if (scheduleToDuplicate != null)
                                                    {
                                                        var newId = scheduleToDuplicate.Duplicate(ViewDuplicateOption.Duplicate);

                                                        if (newId != null)
                                                        {
                                                            var newSchedule = doc.GetElementFromDocument(newId) as ViewSchedule;
                                                            // The document is regenerated after duplicating,
                                                            // before the copy is renamed and its filters are
                                                            // edited.
                                                            doc.RegenerateDocument();

                                                            if (newSchedule != null)
                                                            {
                                                                var paramValue = GetParamValue(fi, eleAriableParamName, sType).ToString();

                                                                newName = string.Format("{0}{1}{2}", prefixText, paramValue, postfixText);

                                                                // Name clashes are resolved against the schedule
                                                                // list taken before duplicating, and each clash
                                                                // appends the next index to the name so far. For
                                                                // example, "S" becomes "S 2", and if that also
                                                                // exists, "S 2 3".
                                                                var newNameIndex = 2;
                                                                while (schedulesFiltered.Where(s => s.Value.Name.IsEqualTo(newName)).Count() > 0)
                                                                {
                                                                    newName = string.Format("{0} {1}", newName, newNameIndex.ToString());
                                                                    newNameIndex = newNameIndex + 1;
                                                                }

                                                                newSchedule.Name = newName;

                                                                // Filters are walked from last to first by index,
                                                                // and each matching filter is written back at its
                                                                // own index.
                                                                for (int n = newSchedule.Definition.GetFilters().Count() - 1; n >= 0; n--)
                                                                {
                                                                    var filter = newSchedule.Definition.GetFilter(n);
                                                                    var field = newSchedule.Definition.GetField(filter.FieldId);

                                                                    if (field.GetName().IsEqualTo(scheduleFieldFilterWith))
                                                                    {
                                                                        filter.SetFilterValue(paramValue);
                                                                        field.Definition.SetFilter(n, filter);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            args.Result = newName;
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("TypeName"))
                                        {
                                            args.Result = string.Empty;
                                            args.Result = fi.Symbol.Name;
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("FamilyName"))
                                        {
                                            args.Result = string.Empty;
                                            args.Result = fi.Symbol.Family.Name;
                                            ParametersEvaluated = true;
                                        }
                                        // Replace([P], 'old', 'new') does a plain, case-sensitive
                                        // text replacement on the instance's value of P, with the
                                        // quotes removed from both texts. It does nothing if P is
                                        // not an instance parameter.
                                        if (name.IsEqualTo("Replace"))
                                        {
                                            if (args.Parameters.Count() >= 3)
                                            {
                                                var paramName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                                var old = args.Parameters[1].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                var newText = args.Parameters[2].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                var param = fi.GetParameterByName(paramName);
                                                if (param != null)
                                                {
                                                    args.Result = GetParamValue(fi, paramName, sType).ToString().Replace(old, newText);
                                                    ParametersEvaluated = true;
                                                }
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "ProjectInfo"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        // InStr([P], 'text') returns a bool telling whether the
                                        // value of P contains the text, ignoring case by
                                        // lower-casing both. For example, a value "Fire Door" with
                                        // 'door' gives true.
                                        if (name.IsEqualTo("InStr"))
                                        {
                                            if (args.Parameters.Count() >= 2)
                                            {
                                                var paramName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                                var text = args.Parameters[1].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                var param = fi.GetParameterByName(paramName);
                                                if (param != null)
                                                {
                                                    args.Result = GetParamValue(fi, paramName, sType).ToString().ToLower().Contains(text.ToLower());
                                                    ParametersEvaluated = true;
                                                }
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "ProjectInfo"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        // Returns the element's id as text and only when called
                                        // with no arguments. It does not set ParametersEvaluated.
                                        if (name.IsEqualTo("ElementId"))
                                        {
                                            if (args.Parameters.Count() == 0)
                                            {
                                                args.Result = fi.Id.IntegerValueEx().ToString();
                                            }
                                        }
                                        // Returns the sum of 1/d² over the other point-located
                                        // family instances, taken from the current selection or,
                                        // if nothing is selected, from every element of the same
                                        // category. For example, neighbours at distances 2 and 4
                                        // give 1/4 + 1/16 = 0.3125. Elements at distance 0 are
                                        // skipped to avoid dividing by zero.
                                        if (name.IsEqualTo("FoA"))
                                        {
                                            var value = 0.0;
                                            if (args.Parameters.Count() == 0 && fi != null)
                                            {
                                                var uiapp = new UIApplication(doc.Application);
                                                var category = fi.Category.ToBuiltinCategory();
                                                var elements = uiapp.ActiveUIDocument.Selection.GetElements(doc);
                                                if (elements.Count == 0)
                                                {
                                                    elements = Selection.GetFromModel(doc, category);
                                                }
                                                if (elements.Count > 0)
                                                {
                                                    var targetLocation = fi.Location as LocationPoint;
                                                    if (targetLocation != null)
                                                    {
                                                        foreach (var otherElem in elements)
                                                        {
                                                            if (otherElem.Id != fi.Id)
                                                            {
                                                                var otherfi = otherElem as Autodesk.Revit.DB.FamilyInstance;
                                                                if (otherfi != null)
                                                                {
                                                                    var otherLocation = otherfi.Location as LocationPoint;
                                                                    if (otherLocation != null)
                                                                    {
                                                                        var distance = targetLocation.Point.LengthTo(otherLocation.Point);
                                                                        if (distance > 0.0)
                                                                        {
                                                                            value = value + (1.0 / (distance * distance));
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            args.Result = value;
                                            ParametersEvaluated = true;
                                        }
                                        // Switches the project's parameter bindings whose names
                                        // appear in the argument text, and which are shared
                                        // parameters, to vary between group instances. The result
                                        // is the argument text. DontVaryBetweenGroups below does
                                        // the same with the opposite setting.
                                        if (name.IsEqualTo("VaryBetwenGroups"))
                                        {
                                            if (args.Parameters.Count() >= 1)
                                            {
                                                var paramNames = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");

                                                var commaParams = paramNames.Split(",");

                                                var iterator = doc.ParameterBindings.ForwardIterator();

                                                iterator.Reset();

                                                while (iterator.MoveNext())
                                                {
                                                    var paramName = iterator.Key.Name;

                                                    if (paramNames.Contains(paramName))
                                                    {
                                                        // The binding definition only gives a name, so the
                                                        // ParameterElement is found by exact name to reach
                                                        // the shared parameter's GUID. Parameters that are
                                                        // not shared are skipped.
                                                        ParameterElement parameterElement = new FilteredElementCollector(doc).OfClass(typeof(ParameterElement)).Cast<ParameterElement>().Where(e => e.Name.Equals(paramName)).FirstOrDefault();

                                                        if (parameterElement != null)
                                                        {
                                                            var share = parameterElement as SharedParameterElement;
                                                            if (share != null)
                                                            {
                                                                Mitero.RevitXT.Library.Parameters.SetInstanceParamVaryBetweenGroupsBehaviour(doc, share.GuidValue, true);
                                                            }
                                                        }
                                                    }
                                                }

                                                args.Result = paramNames;
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "Renumber"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("DontVaryBetweenGroups"))
                                        {
                                            if (args.Parameters.Count() >= 1)
                                            {
                                                var paramNames = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");

                                                var commaParams = paramNames.Split(",");

                                                var iterator = doc.ParameterBindings.ForwardIterator();

                                                iterator.Reset();

                                                while (iterator.MoveNext())
                                                {
                                                    var paramName = iterator.Key.Name;

                                                    if (paramNames.Contains(paramName))
                                                    {
                                                        ParameterElement parameterElement = new FilteredElementCollector(doc).OfClass(typeof(ParameterElement)).Cast<ParameterElement>().Where(e => e.Name.Equals(paramName)).FirstOrDefault();

                                                        if (parameterElement != null)
                                                        {
                                                            var share = parameterElement as SharedParameterElement;
                                                            if (share != null)
                                                            {
                                                                Mitero.RevitXT.Library.Parameters.SetInstanceParamVaryBetweenGroupsBehaviour(doc, share.GuidValue, false);
                                                            }
                                                        }
                                                    }
                                                }

                                                args.Result = paramNames;
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "Renumber"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                    };

                                    // Every bracketed name that is not a function call resolves
                                    // against this instance: the instance parameter first, then
                                    // the type. A missing name yields GetDefaultValue's text for
                                    // the current key's type; for example, a missing [Foo] gives
                                    // "0" for a numeric target and "Foo" for a string target.
                                    exp.EvaluateParameter += delegate (string name, ParameterArgs args)
                                    {
                                        args.Result = GetParamValue(fi, name, sType);

                                        ParametersEvaluated = true;
                                    };

                                    // Evaluation runs the handlers above as NCalc meets each
                                    // function and parameter, so the flags they set are ready for
                                    // the routing below.
                                    var val = exp.Evaluate();

                                    // Keys marked as duplicate only evaluate, which runs side
                                    // effects such as DuplicateSchedule. Their result is not
                                    // written anywhere.
                                    if (isDuplicateParameter == false)
                                    {
                                        // The routing is checked in a fixed order: sum, count,
                                        // visibility, MessageBox, color, type change, renumber,
                                        // and finally a plain parameter write. The first matching
                                        // case is the only one applied.
                                        if (isSumFunction)
                                        {
                                            if (addToSum)
                                            {
                                                SumElements.Add(fi);

                                                if (isMessageBoxParameter)
                                                {
                                                    // For a MessageBox sum, the decoded formula text is
                                                    // kept as the message label instead of a parameter
                                                    // name.
                                                    SumParameterName = "MessageBox";
                                                    MessageName = html;
                                                }
                                                else
                                                {
                                                    SumParameterName = GetDefinitionName(p1);
                                                }
                                                SetSumParameterValue(sType, val, pud);
                                            }
                                        }
                                        else if (isCountFunction)
                                        {
                                            // The count key comes back as text and is turned into
                                            // an int. The invalid-id hash marks "no group", so
                                            // elements with that key are not counted.
                                            var identifier = val.ToString().ToInt();
                                            if (identifier != ElementId.InvalidElementId.GetHashCode())
                                            {
                                                // Elements with the same key join an existing group,
                                                // which only increments the count and records the
                                                // element and its host. The formula, host flag and
                                                // parameter name stay those of the group's first
                                                // element.
                                                var count = CountElements.Where(c => c.Identifier == identifier).FirstOrDefault();

                                                if (count == null)
                                                {
                                                    count = new CountModel()
                                                    {
                                                        Identifier = identifier,
                                                        Count = 1
                                                    };
                                                    count.Elements.Add(new ElementHostModel()
                                                    {
                                                        RvtElement = fi,
                                                        RvtHost = rvtHost
                                                    });
                                                    count.Formula = countFormula;
                                                    count.ApplyToHost = setHostParameter;
                                                    if (p1 != null)
                                                    {
                                                        count.ParameterName = GetDefinitionName(p1);
                                                    }
                                                    CountElements.Add(count);
                                                }
                                                else
                                                {
                                                    count.Count++;
                                                    count.Elements.Add(new ElementHostModel()
                                                    {
                                                        RvtElement = fi,
                                                        RvtHost = rvtHost
                                                    });

                                                }

                                                if (isMessageBoxParameter)
                                                {
                                                    MessageName = "MessageBox";
                                                }
                                            }
                                        }
                                        else if (isVisibilityParameter)
                                        {
                                            // The result picks the visibility in the active view.
                                            // "True", "Yes" or "Show" unhides the element, and
                                            // "Halftone" unhides it and draws it halftone. "Hide"
                                            // or "No" hides it, but only when the text is not a
                                            // bool literal, because the last branch needs the
                                            // parse to have failed. So "False" parses as a bool
                                            // and leaves the element unchanged.
                                            List<ElementId> elements = new List<ElementId>();
                                            elements.Add(fi.Id);
                                            bool isVisibileAsBool;
                                            bool isVisibile = bool.TryParse(val.ToString(), out isVisibileAsBool);

                                            if (isVisibileAsBool || val.ToString().IsEqualTo("Yes")  || val.ToString().IsEqualTo("Show") )
                                            {
                                                doc.ActiveView.UnhideElements(elements);
                                            }
                                            else if (val.ToString().IsEqualTo("Halftone"))
                                            {
                                                doc.ActiveView.UnhideElements(elements);
                                                
                                                doc.ActiveView.SetHalftone(fi, true);
                                            }
                                            else if (isVisibileAsBool == isVisibile)
                                            {
                                                if (val.ToString().IsEqualTo("Hide") || val.ToString().IsEqualTo("No"))
                                                {
                                                    doc.ActiveView.HideElements(elements);
                                                }
                                            }
                                            // The return ends the whole element. Any JSON keys
                                            // after the visibility key are not evaluated, and the
                                            // graphics refresh below is skipped.
                                            return;
                                        }
                                        else if (isMessageBoxParameter)
                                        {
                                            // Shows the decoded formula next to its result, for
                                            // example "[Width] * 2 = 1200".
                                            Messages.ShowInfo("Calculated Parameter", string.Format("{0} = {1}", html, val));
                                        }
                                        else if (isColorizeParameter)
                                        {
                                            // A color result must be "r,g,b" text such as
                                            // "255,0,0". Fewer than three parts are ignored, and
                                            // the first three parts are converted to bytes and
                                            // applied as the element's color in the active view.
                                            if (val.ToString().IsNotEmpty())
                                            {
                                                var colorComps = val.ToString().Split(',');
                                                if (colorComps != null && colorComps.Count() >= 3)
                                                {
                                                    fi.SetColor(doc.ActiveView, colorComps[0].ToByte(), colorComps[1].ToByte(), colorComps[2].ToByte());
                                                }
                                            }
                                        }
                                        else if (isTypeParameter)
                                        {
                                            // A type result must be "Family : Type" with exactly
                                            // one colon. For example, "FamA : TypeB" looks up
                                            // family FamA within the instance's category, then its
                                            // type TypeB, and swaps the symbol only if both are
                                            // found.
                                            if (val.ToString().IsNotEmpty())
                                            {
                                                var comps = val.ToString().Split(':');
                                                if (comps != null && comps.Count() == 2 && fi.Category != null)
                                                {
                                                    var family = comps[0].Trim();
                                                    var fiType = comps[1].Trim();
                                                    var results = doc.GetFamilies(fi.Category.ToBuiltinCategory()).Where(f => f.Name.IsEqualTo(family)).FirstOrDefault();

                                                    if (results != null)
                                                    {
                                                        var revitFamily = results as Autodesk.Revit.DB.Family;
                                                        if (revitFamily != null)
                                                        {
                                                            var symbol = revitFamily.GetFamilySymbol(fiType);

                                                            if (symbol != null)
                                                            {
                                                                fi.Symbol = symbol;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (isRenumberFunction)
                                        {
                                            RenumberElements.Add(new RenumberModel(fi, RenumberMethod));
                                        }
                                        else
                                        {
                                            SetParameterValue(p1, html, val, pud);
                                        }
                                    }

                                    // Pinned elements are not redrawn.
                                    if (fi.Pinned == false)
                                    {
                                        fi.UpdateGraphics(fi.Document);
                                    }
                                }
                                else
                                {
                                    // Logged as a warning so the remaining keys of this element
                                    // still run.
                                    Logs.Add(new LogModel(exp.Error, LogLevel.Warning));
                                }
                            }
                            else
                            {
                                // Reported when the key matches no parameter on the instance, its
                                // type or a host form, and is not a special key.
                                Logs.Add(new LogModel(string.Format("Target parameter doesn't exist: {0}", entry.Key), LogLevel.Warning));
                            }
                        }
                    }
                }
                catch(Exception error)
                {
                    // Any exception, including ones thrown inside a custom function or a Revit
                    // call, stops the remaining keys of this element only, because the next
                    // element runs its own handler call.
                    Logs.Add(new LogModel(error.Message, LogLevel.Error));
                }
            }
        }

        /// <summary>
        /// Resolves a source name to an element and a grouping key. Host means the host, or else
        /// the family this instance is nested in. Room tries any room, Space the MEP space, and
        /// Type the symbol. The key is the found element's id hash as text. Any other name, or a
        /// source that is not found, returns the instance itself with that parameter's value as the
        /// key, so the result is never null.
        /// </summary>
        private static Autodesk.Revit.DB.Element GetHost(Autodesk.Revit.DB.FamilyInstance fi, string hostName, StorageType sType, out string hostValue)
        {
            hostValue = string.Empty;
            Autodesk.Revit.DB.Element host = null;

            if (hostName.IsEqualTo("Host"))
            {
                host = fi.Host;
                if (host == null)
                {
                    host = fi.SuperComponent;
                }
            }
            else if (hostName.IsEqualTo("Room"))
            {
                host = fi.GetRoomAny();
            }
            else if (hostName.IsEqualTo("Space"))
            {
                host = fi.GetSpace();
            }
            else if (hostName.IsEqualTo("Type"))
            {
                host = fi.Symbol;
            }

            if (host != null)
            {
                hostValue = host.Id.GetHashCode().ToString();
            }
            else
            {
                hostValue = GetParamValue(fi, hostName, sType).ToString();
                host = fi;
            }

            return host;
        }

        /// <summary>
        /// Handles elements that are not family instances, such as walls, rooms, detail lines and
        /// fabrication parts, in the same key-by-key way as HandleInstance. The two differ in where
        /// the formula is stored, in the function set (adding elevations, neighbouring levels,
        /// nested elements and pipe creation, but no Count or Location), in the Host lookup (rebar
        /// only), and in the final step, where routing happens only if something was looked up.
        /// </summary>
        private static void HandleSystemFamily(Autodesk.Revit.DB.Element elem, string formula, ProjectUnitData pud)
        {
            bool isMessageBoxParameter = false;
            bool isColorizeParameter = false;
            bool isTypeParameter = false;
            bool addToSum = false;
            bool isSumFunction = false;
            bool isRenumberFunction = false;
            bool isVisibilityParameter = false;
            bool isDuplicateParameter = false;

            ParametersEvaluated = false;

            var doc = elem.Document;
            var json = formula;

            // A room stores its formula in its own room parameter. Other elements first check an
            // instance parameter named "Calculated Parameter", then the type's formula parameter.
            var elemRoom = elem as Room;
            if (elemRoom != null && json.IsEmpty())
            {
                json = elemRoom.GetParameter(FormulaRoomParameter);
            }
            else if (json.IsEmpty())
            {
                var calcParam = elem.GetParameterByName("Calculated Parameter");
                if (calcParam != null)
                {
                    json = elem.GetParameter(calcParam);
                }
                else
                {
                    json = elem.GetParameterFromType(FormulaTypeParameter);
                }
            }

            if (json.IsNotEmpty())
            {
                try
                {
                    JObject obj = (JObject)JsonConvert.DeserializeObject(json);
                    if (obj.HasValues)
                    {
                        var sType = StorageType.None;

                        foreach (KeyValuePair<String, JToken> entry in obj)
                        {
                            var p1 = null as Parameter;

                            isMessageBoxParameter = entry.Key.IsEqualTo("MessageBox");
                            isColorizeParameter = entry.Key.IsEqualTo(ResourceMgr.COLOR_PARMETER);
                            isTypeParameter = entry.Key.IsEqualTo(ResourceMgr.FAMILY_AND_TYPE_PARAMETER);
                            isVisibilityParameter = entry.Key.IsEqualTo(ResourceMgr.CALC_PARAM_VISIBILITY);
                            isDuplicateParameter = entry.Key.IsEqualTo(ResourceMgr.CALC_PARAM_DUPLICATE);

                            // Target resolution is the element's own parameter first, then its
                            // type's. There is no host form here.
                            p1 = elem.GetParameterByName(entry.Key);
                            if (p1 == null)
                            {
                                p1 = elem.GetParameterObjFromType(entry.Key);
                            }
                            // Visibility and duplicate keys pass even without a target parameter
                            // here. A type-change key passes only if its name resolves to a real
                            // parameter.
                            if (p1 != null || isMessageBoxParameter || isVisibilityParameter || isDuplicateParameter || isColorizeParameter)
                            {
                                sType = GetStorageType(p1, isMessageBoxParameter, isColorizeParameter, isTypeParameter, isVisibilityParameter, isDuplicateParameter);
                                var html = WebUtility.HtmlDecode(entry.Value.ToString());
                                var exp = new Expression(html);

                                exp.Options = EvaluateOptions.MatchStringsWithIgnoreCase;

                                if (!exp.HasErrors())
                                {
                                    exp.EvaluateFunction += delegate (string name, FunctionArgs args)
                                    {
                                        if (name.IsEqualTo("UserName"))
                                        {
                                            args.Result = doc.Application.Username;
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("Date"))
                                        {
                                            if (args.Parameters.Count() >= 1)
                                            {
                                                var format = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                if (format.IsEmpty())
                                                {
                                                    args.Result = DateTime.UtcNow.ToString();
                                                }
                                                else if (format.IsEqualTo("UTC"))
                                                {
                                                    args.Result = DateTime.UtcNow.Ticks.ToString();
                                                }
                                                else
                                                {
                                                    args.Result = DateTime.Now.ToString(format);
                                                }
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "Date"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("Host"))
                                        {
                                            // Only rebar has a host in this path, so Host on any
                                            // other element leaves the result at the target's
                                            // default.
                                            Element el = null;
                                            var rebar = elem as Autodesk.Revit.DB.Structure.Rebar;
                                            if (rebar != null)
                                            {
                                                el = doc.GetElement(rebar.GetHostId());
                                            }
                                            if (el != null)
                                            {
                                                foreach (Expression expParam in args.Parameters)
                                                {
                                                    expParam.Options = EvaluateOptions.MatchStringsWithIgnoreCase;
                                                    var name2 = expParam.ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");

                                                    if (el is Autodesk.Revit.DB.FamilyInstance)
                                                    {
                                                        var hostFi = el as Autodesk.Revit.DB.FamilyInstance;
                                                        args.Result = GetAnyParamValue(hostFi, name2, sType);
                                                    }
                                                    else
                                                    {
                                                        args.Result = GetAnyParamValue(el, name2, sType);
                                                    }
                                                }
                                            }
                                            ParametersEvaluated = true;
                                            SetDefaultValue(ref args, p1);
                                        }
                                        // Level(a, b) follows the level id stored in parameter a
                                        // and reads parameter b from that level. The result stays
                                        // 0 when either lookup fails.
                                        if (name.IsEqualTo("Level") && args.Parameters.Count() >= 2)
                                        {
                                            args.Result = 0;

                                            var paramName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                            var paramValue = args.Parameters[1].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                            var param = elem.GetParameterByName(paramName);
                                            if (param != null)
                                            {
                                                var level = doc.GetElementFromDocument(param.AsElementId()) as Autodesk.Revit.DB.Level;
                                                if (level != null && level.GetParameterByName(paramValue) != null)
                                                {
                                                    args.Result = GetParamValue(level, paramValue, sType);
                                                }
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        // The argument is a literal elevation in internal units.
                                        // It is turned into the point (0, 0, z), transformed into
                                        // shared or project coordinates, and the transformed Z is
                                        // returned in project length units.
                                        if (name.IsEqualTo("SharedElevation") || name.IsEqualTo("ProjectElevation"))
                                        {
                                            args.Result = 0;

                                            var elevationValue = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").ToDouble();
                                            var point = new XYZ(0.0, 0.0, elevationValue);
                                            var sharedPoint = point.ToSharedCoordinates(doc.GetUiApplication().ActiveUIDocument);
                                            var projectPoint = point.ToProjectCoordinates(doc.GetUiApplication().ActiveUIDocument);

                                            if (name.IsEqualTo("SharedElevation"))
                                            {
                                                point = sharedPoint;
                                            }
                                            else
                                            {
                                                point = projectPoint;
                                            }

                                            args.Result = pud.ConvertLengthFromAPI(point.Z);
                                            ParametersEvaluated = true;
                                        }
                                        // These floor functions need a family instance's bounding
                                        // box and selection logic, so here they return empty text
                                        // and clear the flag. Unless another lookup in the same
                                        // expression sets it again, the final step writes the raw
                                        // formula text.
                                        if (name.IsEqualTo("EleaFloorBelow") || name.IsEqualTo("EleaFloorAbove"))
                                        {
                                            args.Result = "";
                                            ParametersEvaluated = false;
                                        }
                                        // Finds the nearest level strictly above or below the
                                        // centre of the element's bounding box and reads the named
                                        // parameter from it. For example, with levels at 0, 10 and
                                        // 20 and a centre at 12, LevelBelow keeps lowering its
                                        // limit to 0 and then 10 and picks 10, while LevelAbove
                                        // picks 20. If no level is found, the result stays 0.
                                        if (name.IsEqualTo("LevelAbove") || name.IsEqualTo("LevelBelow"))
                                        {
                                            if (args.Parameters.Count() >= 1)
                                            {
                                                args.Result = 0;

                                                var paramName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");

                                                if (Levels == null)
                                                {
                                                    Levels = RevitExtensions.GetLevels(doc).OrderBy(l => l.Elevation).ToList();
                                                }

                                                Autodesk.Revit.DB.Level foundLevel = null;
                                                // The limit starts at the opposite extreme so that
                                                // the first qualifying level always wins, and each
                                                // better match then tightens the limit.
                                                var limit = name.IsEqualTo("LevelAbove") ? double.MaxValue : double.MinValue;
                                                var elevation = elem.get_BoundingBox(null).GetMidPoint().Z;

                                                foreach (var level in Levels)
                                                {
                                                    if (level.ProjectElevation < elevation && level.ProjectElevation > limit && name.IsEqualTo("LevelBelow"))
                                                    {
                                                        foundLevel = level;
                                                        limit = foundLevel.ProjectElevation;
                                                    }
                                                    if (level.ProjectElevation > elevation && level.ProjectElevation < limit && name.IsEqualTo("LevelAbove"))
                                                    {
                                                        foundLevel = level;
                                                        limit = foundLevel.ProjectElevation;
                                                    }
                                                }

                                                if (foundLevel != null && foundLevel.GetParameterByName(paramName) != null)
                                                {
                                                    args.Result = GetParamValue(foundLevel, paramName, sType);
                                                }
                                                ParametersEvaluated = true;
                                            }
                                        }
                                        // Only for fabrication parts: parameter a holds an element
                                        // id, and parameter b is read from that element. Other
                                        // element kinds leave this function without a result.
                                        if (name.IsEqualTo("Nested") && args.Parameters.Count() >= 2)
                                        {
                                            var fabricationPart = elem as FabricationPart;
                                            if (fabricationPart != null)
                                            {
                                                args.Result = 0;

                                                var paramName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                                var nestedParamName = args.Parameters[1].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                                var param = elem.GetParameterByName(paramName);
                                                if (param != null)
                                                {
                                                    var nested = doc.GetElementFromDocument(param.AsElementId());
                                                    if (nested != null && nested.GetParameterByName(nestedParamName) != null)
                                                    {
                                                        args.Result = GetParamValue(nested, nestedParamName, sType);
                                                    }
                                                }
                                                ParametersEvaluated = true;
                                            }
                                        }
                                        // Only Room and RoomAny look anything up here, through the
                                        // element's room lookup. FromRoom, ToRoom and Space find
                                        // nothing and fall back to the target's default.
                                        if (name.IsEqualTo("Room") || name.IsEqualTo("FromRoom") || name.IsEqualTo("ToRoom") || name.IsEqualTo("RoomAny") || name.IsEqualTo("Space"))
                                        {
                                            Element room = null;
                                            if (name.IsEqualTo("Room") || name.IsEqualTo("RoomAny"))
                                            {
                                                room = elem.GetRoom(true);
                                            }

                                            if (room != null)
                                            {
                                                foreach (Expression expParam in args.Parameters)
                                                {
                                                    expParam.Options = EvaluateOptions.MatchStringsWithIgnoreCase;
                                                    var name2 = expParam.ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");

                                                    args.Result = GetParamValue(room, name2, sType);
                                                }
                                            }
                                            ParametersEvaluated = true;
                                            SetDefaultValue(ref args, p1);
                                        }
                                        if (name.IsEqualTo("sumif"))
                                        {
                                            addToSum = false;
                                            foreach (Expression expParam in args.Parameters)
                                            {
                                                if (expParam.ParsedExpression is NCalc.Domain.BinaryExpression)
                                                {
                                                    var exp2 = new Expression(expParam.ParsedExpression);

                                                    exp2.Options = EvaluateOptions.MatchStringsWithIgnoreCase;
                                                    // Condition parameters resolve against this element,
                                                    // so sumif conditions test the element's own values.
                                                    exp2.EvaluateParameter += delegate (string name2, ParameterArgs args2)
                                                    {
                                                        args2.Result = GetParamValue(elem, name2, sType);
                                                    };

                                                    var check = exp2.Evaluate();
                                                    addToSum = (bool)check;
                                                }
                                                else
                                                {
                                                    var name2 = expParam.ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                                    args.Result = GetParamValue(elem, name2, sType);
                                                }
                                            }
                                            isSumFunction = true;
                                            ParametersEvaluated = true;
                                            SetDefaultValue(ref args, p1);
                                        }
                                        if (name.IsEqualTo("sumparams"))
                                        {
                                            addToSum = false;

                                            double total = 0;
                                            foreach (Expression expParam in args.Parameters)
                                            {
                                                expParam.Options = EvaluateOptions.MatchStringsWithIgnoreCase;
                                                var name2 = expParam.ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");

                                                // Only parameters on the element itself are added.
                                                // Type parameters are ignored by this check.
                                                if (elem.GetParameterByName(name2) != null)
                                                {
                                                    total += GetParamValue(elem, name2, sType).ToString().ToDouble();
                                                }
                                            }
                                            args.Result = total;

                                            addToSum = true;
                                            isSumFunction = true;
                                            ParametersEvaluated = true;
                                            SetDefaultValue(ref args, p1);
                                        }
                                        if (name.IsEqualTo("ProjectInfo"))
                                        {
                                            if (args.Parameters.Count() >= 1)
                                            {
                                                ProjectInfo projInfo = doc.ProjectInformation;
                                                var paramName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                                if (projInfo.GetParameterByName(paramName) != null)
                                                {
                                                    args.Result = GetParamValue(projInfo, paramName, sType);
                                                }
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "ProjectInfo"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("Renumber"))
                                        {
                                            if (args.Parameters.Count() >= 1)
                                            {
                                                RenumberMethod = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                args.Result = string.Empty;

                                                isRenumberFunction = true;
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "Renumber"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("Timestamp"))
                                        {
                                            if (args.Parameters.Count() >= 1)
                                            {
                                                var format = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");

                                                args.Result = DateTime.Now.ToString(format);
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "Renumber"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("SheetNumberName"))
                                        {
                                            args.Result = doc.ActiveView.SheetNumberName();
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("SheetNumber"))
                                        {
                                            args.Result = doc.ActiveView.SheetNumber();
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("SheetName"))
                                        {
                                            args.Result = doc.ActiveView.SheetName();
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("ToUpperCase") || name.IsEqualTo("ToLowerCase") || name.IsEqualTo("ToTitleCase"))
                                        {
                                            if (args.Parameters.Count() >= 1)
                                            {
                                                var paramName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                                if (elem.GetParameterByName(paramName) != null)
                                                {
                                                    if (name.IsEqualTo("ToUpperCase"))
                                                    {
                                                        args.Result = GetParamValue(elem, paramName, sType).ToString().ToUpper();
                                                    }
                                                    else if (name.IsEqualTo("ToLowerCase"))
                                                    {
                                                        args.Result = GetParamValue(elem, paramName, sType).ToString().ToLower();
                                                    }
                                                    else if (name.IsEqualTo("ToTitleCase"))
                                                    {
                                                        args.Result = GetParamValue(elem, paramName, sType).ToString().ToTitleCase();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "ProjectInfo"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("ActiveView"))
                                        {
                                            args.Result = string.Empty;
                                            var paramName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                            if (doc.ActiveView.GetParameterByName(paramName) != null)
                                            {
                                                args.Result = GetParamValue(doc.ActiveView, paramName, sType);
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("RoundUp"))
                                        {
                                            var number = string.Empty;
                                            if (args.Parameters.Count() >= 1)
                                            {
                                                number = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                args.Result = Math.Ceiling(number.GetRegionalNumber().ToDouble()).ToInt();
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Can not convert {0} to integer."), number), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("RoundDown"))
                                        {
                                            var number = string.Empty;
                                            if (args.Parameters.Count() >= 1)
                                            {
                                                number = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                args.Result = Math.Floor(number.GetRegionalNumber().ToDouble()).ToInt();
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Can not convert {0} to integer."), number), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("DuplicateSchedule"))
                                        {
                                            var newName = string.Empty;
                                            if (args.Parameters.Count() >= 6)
                                            {
                                                var scheduleName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                var prefixText = args.Parameters[1].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                var postfixText = args.Parameters[2].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                var prefixParam = args.Parameters[3].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                var scheduleFieldFilterWith = args.Parameters[4].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                var eleAriableParamName = args.Parameters[5].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                var schedulesFiltered = Mitero.RevitXT.Library.Views.GetSchedules(doc);
                                                var schedulePairs = schedulesFiltered.Where(s => s.Value.Name.IsEqualTo(scheduleName)).FirstOrDefault();
                                                var scheduleView = schedulePairs.Value;

                                                if (scheduleView != null)
                                                {
                                                    var scheduleToDuplicate = scheduleView as ViewSchedule;
                                                    if (scheduleToDuplicate != null)
                                                    {
                                                        var newId = scheduleToDuplicate.Duplicate(ViewDuplicateOption.Duplicate);

                                                        if (newId != null)
                                                        {
                                                            var newSchedule = doc.GetElementFromDocument(newId) as ViewSchedule;
                                                            doc.RegenerateDocument();

                                                            if (newSchedule != null)
                                                            {
                                                                var paramValue = GetParamValue(elem, eleAriableParamName, sType).ToString();

                                                                newName = string.Format("{0}{1}{2}", prefixText, paramValue, postfixText);

                                                                var newNameIndex = 2;
                                                                while (schedulesFiltered.Where(s => s.Value.Name.IsEqualTo(newName)).Count() > 0)
                                                                {
                                                                    newName = string.Format("{0} {1}", newName, newNameIndex.ToString());
                                                                    newNameIndex = newNameIndex + 1;
                                                                }

                                                                newSchedule.Name = newName;

                                                                for (int n = newSchedule.Definition.GetFilters().Count() - 1; n >= 0; n--)
                                                                {
                                                                    var filter = newSchedule.Definition.GetFilter(n);
                                                                    var field = newSchedule.Definition.GetField(filter.FieldId);

                                                                    if (field.GetName().IsEqualTo(scheduleFieldFilterWith))
                                                                    {
                                                                        filter.SetFilterValue(paramValue);
                                                                        field.Definition.SetFilter(n, filter);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            args.Result = newName;
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("Replace"))
                                        {
                                            if (args.Parameters.Count() >= 3)
                                            {
                                                var paramName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                                var old = args.Parameters[1].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                var newText = args.Parameters[2].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                if (elem.GetParameterByName(paramName) != null)
                                                {
                                                    args.Result = GetParamValue(elem, paramName, sType).ToString().Replace(old, newText);
                                                    ParametersEvaluated = true;
                                                }
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "ProjectInfo"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("InStr"))
                                        {
                                            if (args.Parameters.Count() >= 2)
                                            {
                                                var paramName = args.Parameters[0].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "");
                                                var text = args.Parameters[1].ParsedExpression.ToString().ReplaceWith("^\\[", "").ReplaceWith("\\]$", "").Replace("'", "");
                                                if (elem.GetParameterByName(paramName) != null)
                                                {
                                                    args.Result = GetParamValue(elem, paramName, sType).ToString().ToLower().Contains(text.ToLower());
                                                    ParametersEvaluated = true;
                                                }
                                            }
                                            else
                                            {
                                                Logs.Add(new LogModel(string.Format(Locale._T("Wrong number of parameters for function {0}."), "ProjectInfo"), LogLevel.Error));
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        // Pipe() turns a detail line into a real pipe between its
                                        // end points, using the first pipe type and first piping
                                        // system type the collectors return. Other element kinds
                                        // are left alone.
                                        if (name.IsEqualTo("Pipe"))
                                        {
                                            var detailLine = elem as DetailLine;
                                            if (detailLine != null)
                                            {
                                                var start = detailLine.GeometryCurve.GetStartPoint();
                                                var end = detailLine.GeometryCurve.GetLastPoint();
                                                var pipeTypeCollector = new FilteredElementCollector(doc);
                                                pipeTypeCollector.OfClass(typeof(PipeType));
                                                var pipeType = pipeTypeCollector.FirstElement() as PipeType;
                                                var systemTypeCollector = new FilteredElementCollector(doc);
                                                systemTypeCollector.OfClass(typeof(PipingSystemType));
                                                var systemTypeId = systemTypeCollector.FirstElementId();

                                                if (pipeType != null)
                                                {
                                                    doc.CreatePipe(start, end, pipeType, systemTypeId);
                                                }
                                            }
                                            ParametersEvaluated = true;
                                        }
                                        if (name.IsEqualTo("ElementId"))
                                        {
                                            if (args.Parameters.Count() == 0)
                                            {
                                                args.Result = elem.Id.IntegerValueEx().ToString();
                                            }
                                        }
                                    };

                                    // Bare names resolve against this element, then its type, with
                                    // GetDefaultValue supplying text for missing names.
                                    exp.EvaluateParameter += delegate (string name, ParameterArgs args)
                                    {
                                        args.Result = GetParamValue(elem, name, sType);

                                        ParametersEvaluated = true;
                                    };

                                    var val = exp.Evaluate();

                                    // When nothing was looked up, the expression was plain
                                    // constant text. Routing is skipped, and the fallback below
                                    // writes it through SetParameterValue, where a Double target
                                    // parses the raw text.
                                    if (ParametersEvaluated)
                                    {
                                        if (isDuplicateParameter == false)
                                        {
                                            if (isSumFunction)
                                            {
                                                if (addToSum)
                                                {
                                                    SumElements.Add(elem);

                                                    if (isMessageBoxParameter)
                                                    {
                                                        SumParameterName = "MessageBox";
                                                        MessageName = html;
                                                    }
                                                    else
                                                    {
                                                        SumParameterName = GetDefinitionName(p1);
                                                    }
                                                    SetSumParameterValue(sType, val, pud);
                                                }
                                            }
                                            else if (isVisibilityParameter)
                                            {
                                                List<ElementId> elements = new List<ElementId>();
                                                elements.Add(elem.Id);
                                                bool isVisibileAsBool;
                                                bool isVisibile = bool.TryParse(val.ToString(), out isVisibileAsBool);

                                                if (isVisibileAsBool || val.ToString().IsEqualTo("Yes") || val.ToString().IsEqualTo("Show"))
                                                {
                                                    doc.ActiveView.UnhideElements(elements);
                                                }
                                                else if (val.ToString().IsEqualTo("Halftone"))
                                                {
                                                    doc.ActiveView.UnhideElements(elements);

                                                    doc.ActiveView.SetHalftone(elem, true);
                                                }
                                                else if (isVisibileAsBool == isVisibile)
                                                {
                                                    if (val.ToString().IsEqualTo("Hide") || val.ToString().IsEqualTo("No"))
                                                    {
                                                        doc.ActiveView.HideElements(elements);
                                                    }
                                                }
                                                // The return ends this element. Later keys are not
                                                // evaluated and no graphics refresh runs.
                                                return;
                                            }
                                            else if (isMessageBoxParameter)
                                            {
                                                Messages.ShowInfo("Calculated Parameter", string.Format("{0} = {1}", html, val));
                                            }
                                            else if (isColorizeParameter)
                                            {
                                                if (val.ToString().IsNotEmpty())
                                                {
                                                    var colorComps = val.ToString().Split(',');
                                                    if (colorComps != null && colorComps.Count() >= 3)
                                                    {
                                                        elem.SetColor(doc.ActiveView, colorComps[0].ToByte(), colorComps[1].ToByte(), colorComps[2].ToByte());
                                                    }
                                                }
                                            }
                                            else if (isTypeParameter)
                                            {
                                                if (val.ToString().IsNotEmpty())
                                                {
                                                    var comps = val.ToString().Split(':');
                                                    if (comps != null && comps.Count() == 2 && elem.Category != null)
                                                    {
                                                        var family = comps[0].Trim();
                                                        var typeName = comps[1].Trim();
                                                        // The new type is searched among the types Revit
                                                        // allows as replacements for the current one,
                                                        // matching both family name and type name. The first
                                                        // match is applied.
                                                        var elemType = elem.GetObjectType();

                                                        foreach (ElementId typeId in elemType.GetSimilarTypes())
                                                        {
                                                            var similarType = doc.GetElementFromDocument(typeId) as ElementType;
                                                            if (similarType != null && similarType.FamilyName.IsEqualTo(family) && similarType.Name.IsEqualTo(typeName))
                                                            {
                                                                elem.ChangeTypeId(typeId);
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else if (isRenumberFunction)
                                            {
                                                RenumberElements.Add(new RenumberModel(elem, RenumberMethod));
                                            }
                                            else
                                            {
                                                SetParameterValue(p1, html, val, pud);
                                            }
                                        }

                                        // Pinned elements are not redrawn.
                                        if (elem.Pinned == false)
                                        {
                                            elem.UpdateGraphics(doc);
                                        }
                                    }
                                    else
                                    {
                                        // In this branch ParametersEvaluated is false, so a Double
                                        // target receives the decoded formula text for Revit to
                                        // parse. Other targets receive the evaluated result.
                                        SetParameterValue(p1, html, val, pud);
                                    }
                                }
                                else
                                {
                                    Logs.Add(new LogModel(exp.Error, LogLevel.Warning));
                                }
                            }
                            else
                            {
                                Logs.Add(new LogModel(string.Format("Target parameter doesn't exist: {0}", entry.Key), LogLevel.Warning));
                            }
                        }
                    }
                }
                catch (Exception error)
                {
                    Logs.Add(new LogModel(error.Message, LogLevel.Error));
                }
            }
        }

        /// <summary>
        /// Gives a function that found nothing a result that matches the target: 0 for numeric
        /// targets, empty text otherwise. Without a target the result stays null.
        /// </summary>
        private static void SetDefaultValue(ref FunctionArgs args, Parameter p1)
        {
            if (p1 != null && args.Result == null)
            {
                if (p1.StorageType == StorageType.Double || p1.StorageType == StorageType.Integer)
                {
                    args.Result = 0;
                }
                else
                {
                    args.Result = string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns empty text when there is no target, as for MessageBox and color keys, so sum and
        /// count records still get a name.
        /// </summary>
        private static string GetDefinitionName(Parameter p1)
        {
            if (p1 == null)
            {
                return string.Empty;
            }

            return p1.Definition.Name;
        }

        /// <summary>
        /// Besides choosing the storage type used by lookups and defaults, this prepares the shared
        /// accumulators. The sum is seeded only while it is null, so the first key evaluated after
        /// ClearSumCountParameters fixes the total's type: 0.0 for a Double or missing target, 0
        /// for Integer, empty text otherwise.
        /// </summary>
        private static StorageType GetStorageType(Parameter p1, bool isMessageBoxParameter, bool isColorizeParameter, bool isTypeParameter, bool isVisibilityParameter, bool isDuplicateParameter)
        {
            if (SumParameterValue == null)
            {
                if (p1 == null)
                {
                    SumParameterValue = 0.0;
                }
                else if (p1.StorageType == StorageType.Double)
                {
                    SumParameterValue = 0.0;
                }
                else if (p1.StorageType == StorageType.Integer)
                {
                    SumParameterValue = 0;
                }
                else
                {
                    SumParameterValue = string.Empty;
                }
            }

            if (CountElements == null)
            {
                CountElements = new List<CountModel>();
            }

            if (RenumberElements == null)
            {
                RenumberElements = new List<RenumberModel>();
            }

            // Color, type-change, visibility and duplicate keys expect text results, so lookups
            // default missing names to the name itself rather than 0.
            if (isColorizeParameter || isTypeParameter)
            {
                return StorageType.String;
            }

            if (isVisibilityParameter || isDuplicateParameter)
            {
                return StorageType.String;
            }

            // With no target, or for MessageBox, lookups use numeric defaults so arithmetic in the
            // formula still evaluates.
            if (p1 == null || isMessageBoxParameter)
            {
                return StorageType.Double;
            }

            return p1.StorageType;
        }

        /// <summary>
        /// Instance lookup through the normal name search. GetAnyParamValue uses the Any search
        /// instead, which the Host function relies on.
        /// </summary>
        private static object GetParamValue(Autodesk.Revit.DB.FamilyInstance fi, string name, StorageType sType)
        {
            return GetParamValue(fi, name, sType, true);
        }

        private static object GetAnyParamValue(Autodesk.Revit.DB.FamilyInstance fi, string name, StorageType sType)
        {
            return GetParamValue(fi, name, sType, false);
        }

        /// <summary>
        /// The name "Id" returns the element id as text. Otherwise the instance parameter is tried,
        /// then the type's, and the value is parsed. For Double parameters the unit suffix is
        /// stripped and the number is normalized to the regional decimal form before conversion, so
        /// arithmetic gets a number rather than display text. A missing parameter returns
        /// GetDefaultValue's text for the given storage type.
        /// </summary>
        private static object GetParamValue(Autodesk.Revit.DB.FamilyInstance fi, string name, StorageType sType, bool lookupOnly)
        {
            if (name.IsEqualTo("Id"))
            {
                return fi.Id.ToString();
            }

            var val = GetDefaultValue(name, sType);
            Parameter p1 = null;
            if (lookupOnly)
            {
                p1 = fi.GetParameterByName(name);
                if (p1 == null)
                {
                    if (fi.Symbol != null)
                    {
                        p1 = fi.Symbol.GetParameterByName(name);
                    }
                }
            }
            else
            {
                p1 = fi.GetAnyParameterByName(name);
                if (p1 == null)
                {
                    if (fi.Symbol != null)
                    {
                        p1 = fi.Symbol.GetAnyParameterByName(name);
                    }
                }
            }

            if (p1 != null)
            {
                val = p1.ParseParameter(fi.Document, true);
            }

            if (p1 != null && p1.StorageType == StorageType.Double)
            {
                return (Mitero.Library.Math.StripUnits(val).ToString().GetRegionalNumber()).ToObject();
            }

            return val;
        }

        private static object GetParamValue(Autodesk.Revit.DB.Element elem, string name, StorageType sType)
        {
            return GetParamValue(elem, name, sType, true);
        }

        private static object GetAnyParamValue(Autodesk.Revit.DB.Element elem, string name, StorageType sType)
        {
            return GetParamValue(elem, name, sType, false);
        }

        /// <summary>
        /// Same as the instance overload, but the fallback reads from the element's type object
        /// instead of a family symbol.
        /// </summary>
        private static object GetParamValue(Autodesk.Revit.DB.Element elem, string name, StorageType sType, bool lookupOnly)
        {
            if (name.IsEqualTo("Id"))
            {
                return elem.Id.ToString();
            }

            var val = GetDefaultValue(name, sType);

            Parameter p1 = null;
            if (lookupOnly)
            {
                p1 = elem.GetParameterByName(name);
                if (p1 == null)
                {
                    p1 = elem.GetParameterObjFromType(name);
                }
            }
            else
            {
                p1 = elem.GetAnyParameterByName(name);
                if (p1 == null)
                {
                    p1 = elem.GetAnyParameterObjFromType(name);
                }
            }

            if (p1 != null)
            {
                val = p1.ParseParameter(elem.Document, true);
            }

            // Only Double parameters are stripped of units and converted. Other storage types
            // return the parsed value as it is.
            if (p1 != null && p1.StorageType == StorageType.Double)
            {
                return (Mitero.Library.Math.StripUnits(val).ToString().GetRegionalNumber()).ToObject();
            }

            return val;
        }
        private static string GetDefaultValue(string parameterName, StorageType sType)
        {
            switch (sType)
            {
                case StorageType.Integer:
                case StorageType.Double:
                    return "0";
                case StorageType.ElementId:
                    return "-1";
                case StorageType.String:
                    return parameterName;
            }
            return string.Empty;
        }
        #endregion
    }
}
