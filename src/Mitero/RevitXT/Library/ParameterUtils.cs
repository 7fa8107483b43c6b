/*
 * Static helpers that change a Revit family document's parameters through its FamilyManager.
 * ImportJsonDefinition first adds any missing parameters from exported definitions and then sets
 * formulas, calling MakeShared for entries flagged as shared. MakeShared replaces a family
 * parameter with one built from a shared-parameter definition and restores its per-type values or
 * formula and its dimension labels. The log list, the SharedParameters object and the default
 * group string are passed by ref, so log entries and a group chosen by the user carry over between
 * calls. ImportParameterValues writes exported values into the family types whose names match,
 * with "*" matching any name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Library.Models;

namespace Mitero.RevitXT.Library
{
    public class ParameterUtils
    {
        #region IMPORT, EXPORT, MANAGE Parameters and Values...
        /// <summary>
        /// Swaps pd's family parameter for a shared one named newName and returns the new
        /// ParameterData. pd comes back unchanged if no definition is found or created, or if the
        /// data types differ. If an exception is caught, it is logged and pd is returned as it
        /// stood at that point.
        /// </summary>
        internal static ParameterData MakeShared(Document doc, ParameterData pd, string newName, ref List<LogModel> _logs, ref SharedParameters _sharedParams, ref string _defaultGroup)
        {
            try
            {
                FamilyManager fm = doc.FamilyManager;

                Definition def;
                DefinitionGroup dg;

                // These properties and the per-type values below must be read now, because the
                // parameter is removed at 383 and its old FamilyParameter can no longer supply
                // them.
                bool isInstance = pd.FamilyParameterObj.IsInstance;
                ForgeTypeId defGroup = pd.FamilyParameterObj.Definition.ParameterGroupEx();
                ForgeTypeId paramGroup = pd.FamilyParameterObj.Definition.GetDataType();

                // Holds each type's value as text, keyed by type name. For types "A" and "B" this
                // yields two entries that the loop at 395 writes back after the parameter is added
                // again.
                Dictionary<string, string> values = [];
                foreach (FamilyType t in fm.Types)
                {
                    string value = t.ParseParameter(pd.FamilyParameterObj).ToString();
                    values.Add(t.Name, value);
                }

                string sname = newName;

                // The empty group argument makes the lookup cover any group. If the name is not
                // found, a group is needed to add it to the file.
                if (!_sharedParams.Exists(sname, string.Empty, out dg, out def))
                {
                    // The prompt appears only while the group is empty. Because _defaultGroup is
                    // passed by ref, the first answer is reused by later calls, so a batch asks
                    // only once.
                    if (_defaultGroup.IsEmpty())
                    {
                        InputBox InputForm2 = new() { Text = "BIMLIB", FormPrompt = "Shared Parameter Group".Translate().ConcatWith([": "]).ConcatWith([newName]), TopMost = true };

                        if (InputForm2 != null && InputForm2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            _defaultGroup = InputForm2.InputResponse;
                        }
                    }

                    // If the prompt was cancelled or left blank, the group stays empty and nothing
                    // is added to the shared file.
                    if (_defaultGroup.IsNotEmpty())
                    {
                        def = _sharedParams.AddToFile(sname, _defaultGroup, paramGroup, true);
                    }
                }

                if (def != null)
                {
                    // A shared definition whose data type differs from the existing parameter
                    // cannot take its place, so the method logs a warning and leaves the family
                    // untouched.
                    if (def.GetDataType() != pd.ParameterTypeObj)
                    {
                        _logs.Add(new LogModel("Existing parameter type and shared parameter type does not match.".Translate().ConcatWith([string.Format(" {0}", pd.ParameterName)]), LogLevel.Warning) { FileName = doc.PathName });

                        return pd;
                    }

                    // Collects dimensions whose DIM_LABEL points to this parameter before it is
                    // removed. Ids are compared as integers, and the loop at 422 points these
                    // dimensions at the new parameter id.
                    List<Element> eles = Selection.GetFromModel(doc, [BuiltInCategory.OST_Dimensions]);
                    List<Element> items = [];

                    foreach (Element e in eles)
                    {
                        Parameter pa = e.get_Parameter(BuiltInParameter.DIM_LABEL);
                        if (pa != null)
                        {
                            if ((pa.AsElementId()).IntegerValueEx() == (pd.FamilyParameterObj.Id).IntegerValueEx())
                            {
                                items.Add(e);
                            }
                        }
                    }

                    string formula = pd.FamilyParameterObj.Formula;

                    // The removal and the add are committed in one subtransaction. pd is replaced
                    // only when def is an ExternalDefinition.
                    using (MySubTransaction stx = new MySubTransaction(doc))
                    {
                        stx.Start("Import Shared Parameter");
                        fm.RemoveParameter(pd.FamilyParameterObj);

                        if (def is ExternalDefinition exdef)
                        {
                            pd = new ParameterData(fm.AddParameter(exdef, defGroup, isInstance));
                        }

                        stx.Commit();
                    }

                    // With no formula, the saved values are written back type by type.
                    // SetParameter writes to the current type, so CurrentType is switched first,
                    // and only when it differs.
                    if (formula.IsEmpty())
                    {
                        foreach (FamilyType t in fm.Types)
                        {

                            // Type names are matched with IsEqualTo. When nothing matches, the
                            // default KeyValuePair has a null Value and that type is skipped.
                            var entry = values.Where(d => d.Key.IsEqualTo(t.Name)).FirstOrDefault();

                            if (entry.Value != null)
                            {
                                if (fm.CurrentType != t)
                                {
                                    fm.CurrentType = t;
                                }
                                fm.SetParameter(doc, pd.FamilyParameterObj, entry.Value);
                            }
                        }
                    }
                    else
                    {
                        // SetFormula needs at least one family type, so an empty type list is
                        // logged as an error instead of being attempted.
                        if (fm.Types == null || fm.Types.Size == 0)
                        {
                            _logs.Add(new LogModel("Can not update formula if no type exists in a family.".Translate(), LogLevel.Error) { FileName = doc.PathName });
                        }
                        else
                        {
                            fm.SetFormula(pd.FamilyParameterObj, formula);
                        }
                    }

                    foreach (var item in items)
                    {
                        Parameter p = item.get_Parameter(BuiltInParameter.DIM_LABEL);
                        if (p != null)
                        {
                            p.Set(pd.FamilyParameterObj.Id);
                        }
                    }

                    // The formula is applied again after the dimension labels have been reassigned
                    // to the new parameter.
                    if (formula.IsNotEmpty())
                    {
                        if (fm.Types == null || fm.Types.Size == 0)
                        {
                            _logs.Add(new LogModel("Can not update formula if no type exists in a family.".Translate(), LogLevel.Error) { FileName = doc.PathName });
                        }
                        else
                        {
                            fm.SetFormula(pd.FamilyParameterObj, formula);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logs.Add(new LogModel(ex.Message, LogLevel.Error) { FileName = doc.PathName });
            }

            return pd;
        }

        /// <summary>
        /// Adds the first shared definition whose name matches paramName, but only when the family
        /// has no parameter of that name. Returns null if no entry matches, the parameter already
        /// exists, the definition is not an ExternalDefinition, or AddParameter throws (the
        /// exception is logged).
        /// </summary>
        internal static ParameterData? ImportSharedParameter(Document doc,
            List<SharedParameterData> _shared, string paramName, ForgeTypeId paramGroup, bool isInstance,
            ref List<LogModel> _logs)
        {
            ParameterData? pd = null;

            FamilyManager fm = doc.FamilyManager;

            SharedParameterData spd = (_shared.Where(s => s.ParameterName.IsEqualTo(paramName))).FirstOrDefault();

            if (spd != null && !fm.ParameterExists(spd.ParameterName))
            {
                try
                {
                    Definition def = spd.DefinitionObj;
                    ForgeTypeId ftypeId = def.GetDataType();

                    if (def is ExternalDefinition exdef)
                    {
                        pd = new ParameterData(fm.AddParameter(exdef, paramGroup, isInstance));
                    }
                }
                catch (Exception ex)
                {
                    _logs.Add(new LogModel(ex.Message, LogLevel.Error) { FileName = doc.PathName });
                }
            }
            return pd;
        }

        /// <summary>
        /// Runs two passes over exportParams. The first pass adds each missing parameter and
        /// appends it to _params, so the second pass can find it. Names that already exist are only
        /// logged. The second pass then makes parameters shared and sets their formulas.
        /// </summary>
        internal static void ImportJsonDefinition(Document doc, FamilyManager fm, List<ParameterExportModel> exportParams, List<ParameterData> _params,
                                                  ref List<LogModel> _logs, ref SharedParameters _sharedParams, ref string _defaultGroup,
                                                  bool forceDefault = false)
        {

            foreach (ParameterExportModel pm in exportParams)
            {
                if (!_params.Exists(p => p.ParameterName.IsEqualTo(pm.ParameterName)))
                {
                    try
                    {
                        FamilyParameter? fp = fm.AddParameter(pm.ParameterName, pm.GetParameterGroup(), pm.GetParameterType(), pm.IsInstance);
                        if (fp != null)
                        {
                            ParameterData pd = new ParameterData(fp);
                            _params.Add(pd);

                            _logs.Add(new LogModel(string.Format("Added parameter: {0}".Translate(), pm.ParameterName), LogLevel.Information) { FileName = doc.PathName });
                        }
                    }
                    catch (Exception ex)
                    {
                        _logs.Add(new LogModel(ex.Message, LogLevel.Error) { FileName = doc.PathName });
                    }
                }
                else
                {
                    _logs.Add(new LogModel(string.Format("Parameter exists: {0}".Translate(), pm.ParameterName), LogLevel.Warning) { FileName = doc.PathName });
                }
            }

            // Unless forceDefault is set, the group is cleared so that the first MakeShared call
            // in this batch prompts again. With forceDefault, a non-empty group from the caller is
            // used without asking.
            if (!forceDefault)
            {
                _defaultGroup = string.Empty;
            }

            foreach (ParameterExportModel pm in exportParams)
            {

                ParameterData? pd = (_params.Where(p => p.ParameterName.IsEqualTo(pm.ParameterName))).FirstOrDefault();

                // Entries that carry a formula are handled here. Entries without one, but flagged
                // as shared, fall through to the branch at 555.
                if (pd != null && pm.Formula != null && pm.Formula.IsNotEmpty())
                {
                    if (pd != null && !pd.IsShared && pm.IsShared)
                    {
                        // pd is replaced by the result so the SetFormula call below targets the
                        // re-added parameter rather than the removed one.
                        pd = ParameterUtils.MakeShared(doc, pd, pd.ParameterName, ref _logs, ref _sharedParams, ref _defaultGroup);
                        _logs.Add(new LogModel(string.Format("Moved to shared: {0}".Translate(), pm.ParameterName), LogLevel.Information) { FileName = doc.PathName });
                    }

                    // A null FamilyParameterObj is reported as a failure to create the shared
                    // parameter.
                    if (pd.FamilyParameterObj != null)
                    {
                        try
                        {
                            if (fm.Types == null || fm.Types.Size == 0)
                            {
                                _logs.Add(new LogModel("Can not update formula if no type exists in a family.".Translate(), LogLevel.Error) { FileName = doc.PathName });
                            }
                            else
                            {
                                fm.SetFormula(pd.FamilyParameterObj, pm.Formula);
                                _logs.Add(new LogModel(string.Format("Set formula: {0}: {1}".Translate(), pm.ParameterName, pm.Formula), LogLevel.Information) { FileName = doc.PathName });
                            }
                        }
                        catch (Exception ex)
                        {
                            _logs.Add(new LogModel(string.Format("Can not import formula: {0} for parameter {1}".Translate(), ex.Message, pm.Formula), LogLevel.Error) { FileName = doc.PathName });
                        }
                    }
                    else
                    {
                        _logs.Add(new LogModel(string.Format("Can not create shared parameter: {0}".Translate(), pm.ParameterName), LogLevel.Warning) { FileName = doc.PathName });
                    }
                }
                else if (pd != null && pm.IsShared == true)
                {

                    // The current formula is saved because MakeShared removes the parameter it
                    // belongs to. It is then applied to the parameter returned by MakeShared.
                    string formula = pd.FamilyParameterObj.Formula;

                    pd = ParameterUtils.MakeShared(doc, pd, pd.ParameterName, ref _logs, ref _sharedParams, ref _defaultGroup);

                    if (formula != null)
                    {
                        if (fm.Types == null || fm.Types.Size == 0)
                        {
                            _logs.Add(new LogModel("Can not update formula if no type exists in a family.".Translate(), LogLevel.Error) { FileName = doc.PathName });
                        }
                        else
                        {
                            fm.SetFormula(pd.FamilyParameterObj, formula);
                            _logs.Add(new LogModel(string.Format("Set formula: {0}: {1}".Translate(), pm.ParameterName, pm.Formula), LogLevel.Information) { FileName = doc.PathName });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each family type, applies every model whose family name and type name equal
        /// familyName and the type's name, or are "*". Models are applied in list order, so with
        /// rows for "*" and "Type 1", the "Type 1" row is written last for that type and its values
        /// win. Log entries record familyName as FileName.
        /// </summary>
        internal static void ImportParameterValues(Document doc, string familyName, List<TypeExportModel> teModels, List<ParameterData> _params,
                                                   ref List<LogModel> logs, ref SharedParameters SharedParams, ref string DefaultGroup)
        {

            FamilyManager fm = doc.FamilyManager;

            foreach (FamilyType fmType in fm.Types)
            {
                foreach (TypeExportModel teModel in teModels)
                {
                    if (teModel.FamilyName.IsEqualTo("*") || teModel.FamilyName.IsEqualTo(familyName))
                    {
                        if (teModel.TypeName.IsEqualTo("*") || teModel.TypeName.IsEqualTo(fmType.Name))
                        {
                            // SetParameter writes to the current type, so that type is selected
                            // first, and only when it differs.
                            if (fm.CurrentType != fmType)
                            {
                                fm.CurrentType = fmType;
                            }
                            foreach (ParameterValueModel pvModel in teModel.ParameterValues)
                            {
                                // Parameters not present in the family are skipped silently.
                                FamilyParameter fp = fm.get_Parameter(pvModel.ParameterName);
                                if (fp != null)
                                {
                                    if (!fp.IsReadOnly)
                                    {
                                        // Read-only parameters and parameters driven by a formula
                                        // are skipped, so their values stay under the formula's
                                        // control.
                                        if (fp.Formula.IsEmpty())
                                        {
                                            fm.SetParameter(doc, fp, pvModel.ParameterValue);

                                            logs.Add(new LogModel(string.Format("{0} = {1}", pvModel.ParameterName, pvModel.ParameterValue), LogLevel.Information) { FileName = familyName });
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }

        }
        #endregion

    }

}
