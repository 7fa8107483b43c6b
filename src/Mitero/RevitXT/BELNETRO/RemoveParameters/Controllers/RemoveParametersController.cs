/*
 * Batch-edits the door families loaded in the active Revit project. Each door family is opened for
 * editing, and depending on the UI options its family parameters are removed, created, renamed and
 * filled. The family file is then saved and loaded back into the project. Optionally, specialty
 * equipment families nested in each door go through the same steps first and are reloaded into the
 * door family, so the door is saved with the updated components. Parameter lookups use a cached
 * list of editable family parameters that FillData rebuilds from the FamilyManager before each
 * editing step. Most per-parameter failures are collected as log entries and shown once at the end
 * of Execute.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.BELNETRO.RemoveParameters.Models;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Data;
using Customer = Mitero.RevitXT.BELNETRO.Properties.Settings;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Mitero.RevitXT.BELNETRO.RemoveParameters.Controllers
{
    using View = Autodesk.Revit.DB.View;
    /// <summary>
    /// Controller whose state is built in the constructor (settings, shared parameter definitions,
    /// solution table) and then consumed by Execute. All parameter helpers work on whichever family
    /// document was last passed to FillData.
    /// </summary>
    internal class RemoveParametersController : RvtController
    {
        /// <summary>
        /// Definition group name passed by reference to MakeShared when a shared parameter is
        /// re-created under a new name, so the helper can change it.
        /// </summary>
        private string _defaultGroup = string.Empty;
        /// <summary>
        /// Log entries gathered by every step, also passed by reference into library helpers so
        /// they can append their own entries; ShowLogs displays them at the end of Execute.
        /// </summary>
        public List<LogModel> _logs;
        /// <summary>
        /// Cache of the editable parameters of the family document being edited. FillData clears
        /// and refills it, so its contents belong to the document most recently passed to FillData,
        /// and it goes stale after renames or removals until it is refilled.
        /// </summary>
        public List<ParameterData> _parameters;
        /// <summary>
        /// Wrapper over the shared parameter file; its DefFile is read in the constructor and it is
        /// handed by reference to MakeShared.
        /// </summary>
        public SharedParameters _sharedParams;
        /// <summary>
        /// Flat list of every definition from every group of the shared parameter file, sorted by
        /// name; CreateParameter imports from it.
        /// </summary>
        public List<SharedParameterData> _shared;
        /// <summary>
        /// Fixed table of door solutions built by FillSolutions and searched by GetSolution.
        /// </summary>
        private List<Solution> _solutions;

        public List<RemoveParametersModel> ModelElements { get; set; }

        public List<RemoveParametersModel> FilteredElements { get; set; }

        public List<RemoveParametersModel> SelectedElements { get; set; }

        /// <summary>
        /// Path of the application's shared parameter file, filled by ReadData.
        /// </summary>
        public string SharedParameterFile { get; set; }

        public string TreeViewDisplayMembers { get; set; }

        public string TreeViewGroupingMembers { get; set; }

        public UiRemoveParametersModel UiModel { get; set; }

        /// <summary>
        /// Constructor order matters: ReadData and FillSolutions run first, then the shared
        /// definitions are gathered, and LoadSettings runs last so UiModel is ready before Execute
        /// reads its options.
        /// </summary>
        public RemoveParametersController(UIApplication uiapp) : base(uiapp)
        {
            _logs = new List<LogModel>();

            ModelElements = new List<RemoveParametersModel>();

            _parameters = new List<ParameterData>();
            _sharedParams = new SharedParameters(UiApp);
            _defaultGroup = "BIMobject General";
            ReadData();
            FillSolutions();
            _shared = new List<SharedParameterData>();
            // When no shared parameter file is available, DefFile is null and _shared stays empty,
            // so CreateParameter has nothing to import from and only logs that the parameter could
            // not be added.
            if (_sharedParams.DefFile != null)
            {
                foreach (DefinitionGroup g in _sharedParams.DefFile.Groups)
                {
                    foreach (Definition c in g.Definitions)
                    {
                        _shared.Add(new SharedParameterData(c));
                    }
                }
                // Definitions from all groups are merged into one list ordered by name, regardless
                // of the group they came from.
                _shared = _shared.OrderBy(s => s.ParameterName).ToList();
            }
            LoadSettings();
        }

        /// <summary>
        /// Restores the UI options from a JSON string kept in the application settings.
        /// </summary>
        public override void LoadSettings()
        {
            var json = Customer.Default.UiRemoveParametersModel;
            UiModel = UiRemoveParametersModel.LoadJson(json);
        }

        /// <summary>
        /// Serializes UiModel to JSON and persists it in the application settings; the inverse of
        /// LoadSettings.
        /// </summary>
        public override void SaveSettings()
        {
            var json = UiModel.GetJson();
            Customer.Default.UiRemoveParametersModel = json;
            Customer.Default.Save();
        }

        /// <summary>
        /// Reads the shared parameter file path from the running application.
        /// </summary>
        public override void ReadData()
        {
            SharedParameterFile = UiApp.Application.SharedParametersFilename;
        }

        /// <summary>
        /// Processes every door family of the project. For each one, nested specialty equipment is
        /// optionally handled first and reloaded into the door family. The door's own parameters
        /// are edited next, then the door file is saved and reloaded into the project. A family
        /// whose file cannot be located on disk is skipped, but its editing document is still
        /// closed.
        /// </summary>
        public override void Execute()
        {
            var families = Library.Selection.GetFamilies(Doc, BuiltInCategory.OST_Doors);
            foreach (var item in families)
            {
                var fam = item as Autodesk.Revit.DB.Family;
                if (fam != null)
                {
                    // EditFamily opens a separate family document. The finally block closes it
                    // without saving, because the changes have already been written by SaveAs.
                    var doc = Doc.EditFamily(fam);
                    try
                    {
                    var path = doc.PathName;

                    // If the family document has no usable path, the folder of the project file
                    // and its subfolders are searched for a file built from the family name and
                    // ".rfa". If nothing is found, path stays unusable and the family is skipped.
                    if (!System.IO.File.Exists(path))
                    {
                        var file = Library.File.FindInSubfolders(System.IO.Path.GetDirectoryName(Doc.PathName), fam.Name.ConcatWith(".rfa"));
                        if (file != null)
                        {
                            path = file.FullName;
                        }
                    }

                    // Only families backed by an existing file are edited, saved and reloaded.
                    if (System.IO.File.Exists(path))
                    {
                        // Nested families
                        if (UiModel.ExportNestedEquipment)
                        {
                            // Nested families are taken from the door family document, not from
                            // the project, so only components placed inside this door are
                            // processed.
                            var nestedFamilies = Library.Selection.GetFamilies(doc, BuiltInCategory.OST_SpecialityEquipment);
                            foreach (var item2 in nestedFamilies)
                            {
                                var fam2 = item2 as Autodesk.Revit.DB.Family;
                                if (fam2 != null)
                                {
                                    // Same open, locate, edit, save and close pattern as the door
                                    // family, one level down, with the path search still rooted at
                                    // the project folder.
                                    var doc2 = doc.EditFamily(fam2);
                                    try
                                    {
                                    var path2 = doc2.PathName;

                                    if (!System.IO.File.Exists(path2))
                                    {
                                        var file = Library.File.FindInSubfolders(System.IO.Path.GetDirectoryName(Doc.PathName), fam2.Name.ConcatWith(".rfa"));
                                        if (file != null)
                                        {
                                            path2 = file.FullName;
                                        }
                                    }

                                    if (System.IO.File.Exists(path2))
                                    {
                                        // Each stage runs in its own named transaction, because
                                        // FamilyManager edits need an open transaction.
                                        if (UiModel.RemoveParameters)
                                        {
                                            // Remove parameters
                                            using (MyTransaction transaction = new MyTransaction(doc2))
                                            {
                                                transaction.Start("Remove parameters");
                                                RemoveHardwareParameters(doc2);
                                                transaction.Commit();
                                            }
                                        }


                                        // Translation runs before copying: the copy step looks up
                                        // parameters by the names that translation and creation
                                        // have just produced.
                                        if (UiModel.TranslateParameters)
                                        {
                                            // Translate parameters
                                            using (MyTransaction transaction = new MyTransaction(doc2))
                                            {
                                                transaction.Start("Replace Parameters");
                                                TranslateHardwareParameters(doc2);
                                                transaction.Commit();
                                            }

                                            // Copy parameters
                                            using (MyTransaction transaction = new MyTransaction(doc2))
                                            {
                                                transaction.Start("Copy Values");
                                                CopyHardwareParameterValues(doc2);
                                                // The deletion runs after the value copy inside the
                                                // same transaction, so both changes are committed
                                                // together.
                                                DeleteParametersFromHardwareFamily(doc2);
                                                transaction.Commit();
                                            }

                                        }

                                        var opts1 = FamilySaveAsOptions(doc2);
                                        // A read-only nested file is only logged and not saved,
                                        // but it is still loaded into the door family below.
                                        if (doc2.IsReadOnly)
                                        {
                                            _logs.Add(new LogModel("File is read only: " + path2, LogLevel.Warning));
                                        }
                                        else
                                        {
                                            doc2.SaveAs(path2, opts1);
                                        }

                                        var loadOpts = new OverwriteParameterLoadOptions(true, true);
                                        // The nested family is loaded into the door family
                                        // document before the door itself is edited and saved, so
                                        // the saved door file carries the updated component.
                                        doc2.LoadFamily(doc, loadOpts);
                                        _logs.Add(new LogModel("Loaded component: " + path2 + " in family " + path, LogLevel.Information));
                                    }
                                    }
                                    finally
                                    {
                                        // Closed without saving; any result was already written by
                                        // SaveAs above.
                                        doc2?.Close(false);
                                    }
                                }
                            }
                        }


                        // Door-level editing in three transactions: remove old parameters, create
                        // the required ones, then translate, fill and prune.
                        if (UiModel.RemoveParameters)
                        {
                            // Remove parameters
                            using (MyTransaction transaction = new MyTransaction(doc))
                            {
                                transaction.Start("Removing parameters from door");
                                RemoveHardwareParameters(doc);
                                transaction.Commit();
                            }
                            // Create parameters
                            using (MyTransaction transaction = new MyTransaction(doc))
                            {
                                transaction.Start("Creating parameters for door");

                                // Creation runs in its own committed transaction before
                                // translation, so the new parameters exist when
                                // TranslateSolutionParameters refills the cache and sets their
                                // values.
                                CreateSolutionParameters(doc);
                                transaction.Commit();
                            }

                            using (MyTransaction transaction = new MyTransaction(doc))
                            {
                                transaction.Start("Updating parameters for door");

                                TranslateSolutionParameters(doc);
                                DeleteSolutionParametersFromFamily(doc);
                                transaction.Commit();
                            }

                        }

                        // Save options come from FamilySaveAsOptions: compacted, overwriting the
                        // existing file, and with a preview view when one is found.
                        var opts = FamilySaveAsOptions(doc);
                        // A read-only door file is logged as a warning and not saved, but the
                        // edited family is still loaded into the project.
                        if (doc.IsReadOnly)
                        {
                            _logs.Add(new LogModel("File is read only: " + path, LogLevel.Warning));
                        }
                        else
                        {
                            doc.SaveAs(path, opts);
                        }

                        var loadOptions = new OverwriteParameterLoadOptions(true, true);
                        // Loads the edited door family back into the project document that Execute
                        // started from.
                        doc.LoadFamily(Doc, loadOptions);
                        _logs.Add(new LogModel("Loaded family: " + path + " in project " + Doc.PathName, LogLevel.Information));
                    }
                    }
                    finally
                    {
                        doc?.Close(false);
                    }
                }
            }

            // Logs are shown once, after all door families have been processed.
            ShowLogs();
        }

        /// <summary>
        /// Ensures the parameters needed by a door solution exist. The cache is refilled first, so
        /// the existence checks inside CreateParameter see the document's current parameters.
        /// </summary>
        private void CreateSolutionParameters(Document doc)
        {
            FillData(doc);
            var fm = doc.FamilyManager;
            CreateParameter(doc, fm, "BIMobject Brand", BuiltInParameterGroup.PG_IDENTITY_DATA);
            CreateParameter(doc, fm, "Function", BuiltInParameterGroup.PG_DATA);
            CreateParameter(doc, fm, "BIMobject Unique ref", BuiltInParameterGroup.PG_IDENTITY_DATA);
            CreateParameter(doc, fm, "BIMobject Product Page", BuiltInParameterGroup.PG_IDENTITY_DATA);
            CreateParameter(doc, fm, "BIMobject Instructions Video", BuiltInParameterGroup.PG_IDENTITY_DATA);
        }

        /// <summary>
        /// Renames the custom size parameters, writes fixed values, and then writes the values of
        /// the solution chosen in the UI. If UiModel.SolutionTag matches no entry in _solutions,
        /// the solution-specific values are skipped and only the fixed values and brand formula are
        /// applied.
        /// </summary>
        private void TranslateSolutionParameters(Document doc)
        {
            FillData(doc);
            var fm = doc.FamilyManager;
            TranslateParameter(doc, fm, "Custom Width", "Frame Width");
            TranslateParameter(doc, fm, "Custom Height", "Frame Height");
            SetParameterValues(doc, fm, "Region Europe", "Norway");
            CopyParameterValues(doc, fm, "BIMobject Product Group", "BIMobject Product Group");
            CopyParameterValues(doc, fm, "BIMobject Product Family", "BIMobject Product Family");
            SetParameterValues(doc, fm, "BIMobject Instructions Video", "https://www.youtube.com/user/BIMobject");
            var sol = GetSolution(UiModel.SolutionTag);
            if (sol != null)
            {
                SetParameterValues(doc, fm, "URL", sol.Url);
                SetParameterValues(doc, fm, "Function", sol.FunctionValue);
                SetParameterValues(doc, fm, "Hardware Set", sol.HWSet);
                SetParameterValues(doc, fm, "BIMobject Unique ref", sol.UniqueRef);
                // Both the unique reference and the product page receive the solution's UniqueRef
                // value.
                SetParameterValues(doc, fm, "BIMobject Product Page", sol.UniqueRef);

            }

            // The brand parameter gets a formula instead of per-type values.
            var bprand = fm.get_Parameter("BIMobject Brand");
            if (bprand != null)
            {
                // The formula text is a quoted string literal, which makes the parameter a
                // constant text value in every family type.
                fm.SetFormula(bprand, "\"Doorvendor Locks\"");
            }
        }

        /// <summary>
        /// Renames parameters of a nested hardware family to the target names, then creates any
        /// target parameters that are still missing. A shared parameter is renamed by creating a
        /// shared one under the new name (see TranslateParameter); a non-shared one is renamed in
        /// place.
        /// </summary>
        private void TranslateHardwareParameters(Document doc)
        {
            FillData(doc);
            var fm = doc.FamilyManager;
            // The sort only decides which entry the name lookups find first when two cached
            // entries share a name.
            _parameters = _parameters.OrderBy(p => p.ParameterGroup).ThenBy(p => p.ParameterName).ToList();

            TranslateParameter(doc, fm, "Product group_2", "BIMobject Product Group");
            TranslateParameter(doc, fm, "Product family", "BIMobject Product Family");
            TranslateParameter(doc, fm, "Brand", "BIMobject Brand");
            TranslateParameter(doc, fm, "Revit Instructions Video", "BIMobject Instructions Video");
            TranslateParameter(doc, fm, "Strikes, Magnetic Locks and Bolts_Strike Plate", "Strikes Magnetic Locks and Bolts_Strike Plate");
            TranslateParameter(doc, fm, "Strikes, Magnetic Locks and Bolts_Electric Strike Plate", "Strikes Magnetic Locks and Bolts_Electric Strike Plate");
            TranslateParameter(doc, fm, "Strikes, Magnetic Locks and Bolts", "Strikes Magnetic Locks and Bolts");

            // Refilled after the renames, since MakeShared and RenameParameter change the
            // document's parameters and the cache would still hold the old names.
            FillData(doc);
            CreateParameter(doc, fm, "BIMobject Brand", BuiltInParameterGroup.PG_IDENTITY_DATA);
            CreateParameter(doc, fm, "BIMobject Product Page", BuiltInParameterGroup.PG_IDENTITY_DATA);
            CreateParameter(doc, fm, "BIMobject Unique ref", BuiltInParameterGroup.PG_IDENTITY_DATA);
            CreateParameter(doc, fm, "BIMobject Instructions Video", BuiltInParameterGroup.PG_IDENTITY_DATA);
            CreateParameter(doc, fm, "Function", BuiltInParameterGroup.PG_DATA);
        }

        /// <summary>
        /// Fills the hardware family's target parameters from existing data, and also writes fixed
        /// texts and the brand formula.
        /// </summary>
        public void CopyHardwareParameterValues(Document doc)
        {
            FillData(doc);
            var fm = doc.FamilyManager;

            // The built-in model URL is copied first; the "Product data url" copies below then
            // overwrite the same targets whenever they have a non-empty value. Example: if the URL
            // holds "a" and "Product data url" holds "b", both targets end up as "b".
            CopyParameterValues(doc, fm, "BIMobject Unique ref", BuiltInParameter.ALL_MODEL_URL);
            CopyParameterValues(doc, fm, "BIMobject Product Page", BuiltInParameter.ALL_MODEL_URL);
            CopyParameterValues(doc, fm, "BIMobject Unique ref", "Product data url");
            CopyParameterValues(doc, fm, "BIMobject Product Page", "Product data url");
            SetParameterValues(doc, fm, "BIMobject Instructions Video", "https://www.youtube.com/user/BIMobject");
            SetParameterValues(doc, fm, "Region Europe", "Norway");
            CopyParameterValues(doc, fm, "BIMobject Product Group", "Product Range");
            CopyParameterValues(doc, fm, "BIMobject Product Family", "Product Group");
            SetParameterValues(doc, fm, "Contact Provider", "http://www.doorvendor.example/contact-project-team");
            SetParameterValues(doc, fm, "URL", "http://www.doorvendor.example/contact-project-team");

            var bprand = fm.get_Parameter("BIMobject Brand");
            if (bprand != null)
            {
                fm.SetFormula(bprand, "\"Doorvendor Locks\"");
            }
        }

        /// <summary>
        /// Removes a fixed set of parameters from the given family document. An exception stops the
        /// remaining removals and is logged as an error instead of propagating.
        /// </summary>
        public void RemoveHardwareParameters(Document doc)
        {
            try
            {
                // Refilled first because RemoveParameter finds its targets only through the cache.
                FillData(doc);
                var fm = doc.FamilyManager;
                RemoveParameter(fm, "BIMobject Brand");
                RemoveParameter(fm, "BIMobject Product Page");
                RemoveParameter(fm, "QR code");
                RemoveParameter(fm, "Product data url");
            }
            catch (Exception ex)
            {
                _logs.Add(new LogModel(ex.Message, LogLevel.Error));
            }
        }

        /// <summary>
        /// Rebuilds _parameters from the document's FamilyManager, keeping only parameters whose
        /// ParameterData reports CanChangeValue. Parameters that fail that check are invisible to
        /// every helper that looks up names in the cache.
        /// </summary>
        private void FillData(Document doc)
        {
            var fm = doc.FamilyManager;
            _parameters.Clear();
            foreach (FamilyParameter para in fm.Parameters)
            {
                var pd = new ParameterData(para);
                if (pd.CanChangeValue) _parameters.Add(pd);
            }
        }


        /// <summary>
        /// Adds a parameter only when the cache has no entry with that name, importing its
        /// definition from _shared into the given group. Failure to import is logged at Debug
        /// level, and exceptions are logged as errors.
        /// </summary>
        private void CreateParameter(Document doc, FamilyManager fm, string paramName, BuiltInParameterGroup group)
        {
            try
            {
                // An existing parameter with this name counts as success, even if it sits in a
                // different group.
                var par = _parameters.Where(p => p.ParameterName.IsEqualTo(paramName)).FirstOrDefault();
                if (par == null)
                {
                    par = Library.ParameterUtils.ImportSharedParameter(doc, _shared, paramName, Autodesk.Revit.DB.ParameterUtils.GetParameterGroupTypeId(group), false, ref _logs);
                }
                if (par == null)
                {
                    _logs.Add(new LogModel("Could not add parameter: " + paramName, LogLevel.Debug));
                }

            }
            catch (Exception ex)
            {
                _logs.Add(new LogModel(ex.Message, LogLevel.Error));
            }
        }

        /// <summary>
        /// Copies the first non-empty value of a built-in parameter into the named parameter for
        /// every family type. Example: with types A (source empty) and B (source "x"), the first
        /// pass stops at B with "x", and the second pass writes "x" to both A and B. If the target
        /// is missing from the cache or no type has a value, nothing is written.
        /// </summary>
        private void CopyParameterValues(Document doc, FamilyManager fm, string paramName, BuiltInParameter param)
        {
            try
            {
                var par = _parameters.Where(p => p.ParameterName.IsEqualTo(paramName)).FirstOrDefault();
                if (par != null && fm.Types != null)
                {
                    var value = string.Empty;
                    foreach (FamilyType type in fm.Types)
                    {
                        if (fm.CurrentType == null) fm.CurrentType = type;
                        var p = fm.get_Parameter(param);
                        if (p != null)
                        {
                            // FamilyType.AsString reads the value stored for that specific type,
                            // so the read pass does not need to switch the current type.
                            value = type.AsString(p);
                            if (value.IsNotEmpty()) break;
                        }
                    }
                    if (value.IsNotEmpty())
                    {
                        foreach (FamilyType type in fm.Types)
                        {
                            // FamilyManager.Set writes to the current type, so the current type is
                            // switched to each type before writing.
                            fm.CurrentType = type;
                            var p = fm.get_Parameter(par.ParameterName);
                            if (p != null)
                                fm.Set(p, value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logs.Add(new LogModel(ex.Message, LogLevel.Error));
            }
        }

        /// <summary>
        /// Same two-pass copy as the built-in overload, but the source is found by parameter name.
        /// When the source and target names are equal, the first non-empty value is spread to all
        /// types.
        /// </summary>
        private void CopyParameterValues(Document doc, FamilyManager fm, string paramName, string copyFromParam)
        {
            try
            {
                var par = _parameters.Where(p => p.ParameterName.IsEqualTo(paramName)).FirstOrDefault();
                if (par != null && fm.Types != null)
                {
                    var value = string.Empty;
                    foreach (FamilyType type in fm.Types)
                    {
                        if (fm.CurrentType == null) fm.CurrentType = type;
                        var p = fm.get_Parameter(copyFromParam);
                        if (p != null)
                        {
                            value = type.AsString(p);
                            if (value.IsNotEmpty()) break;
                        }
                    }
                    if (value.IsNotEmpty())
                    {
                        foreach (FamilyType type in fm.Types)
                        {
                            fm.CurrentType = type;
                            var p = fm.get_Parameter(par.ParameterName);
                            if (p != null)
                                fm.Set(p, value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logs.Add(new LogModel(ex.Message, LogLevel.Error));
            }
        }

        /// <summary>
        /// Writes one text value to the named parameter in every family type. An empty value, a
        /// parameter missing from the cache, or a missing type set means nothing is written.
        /// </summary>
        private void SetParameterValues(Document doc, FamilyManager fm, string paramName, string value)
        {
            try
            {
                var par = _parameters.Where(p => p.ParameterName.IsEqualTo(paramName)).FirstOrDefault();
                if (par != null && value.IsNotEmpty() && fm.Types != null)
                {
                    foreach (FamilyType type in fm.Types)
                    {
                        fm.CurrentType = type;
                        var p = fm.get_Parameter(par.ParameterName);
                        if (p != null)
                            fm.Set(p, value);
                    }
                }
            }
            catch (Exception ex)
            {
                _logs.Add(new LogModel(ex.Message, LogLevel.Error));
            }
        }

        /// <summary>
        /// Integer overload of SetParameterValues; unlike the text version it has no empty check,
        /// so 0 is written like any other value.
        /// </summary>
        private void SetParameterValues(Document doc, FamilyManager fm, string paramName, int value)
        {
            try
            {
                var par = _parameters.Where(p => p.ParameterName.IsEqualTo(paramName)).FirstOrDefault();
                if (par != null && fm.Types != null)
                {
                    foreach (FamilyType type in fm.Types)
                    {
                        fm.CurrentType = type;
                        var p = fm.get_Parameter(par.ParameterName);
                        if (p != null)
                            fm.Set(p, value);
                    }
                }
            }
            catch (Exception ex)
            {
                _logs.Add(new LogModel(ex.Message, LogLevel.Error));
            }
        }

        /// <summary>
        /// Removes the parameter only if it is both in the cache and in the FamilyManager, then
        /// drops it from the cache so later lookups in the same pass do not find it. Exceptions are
        /// not caught here and reach the caller.
        /// </summary>
        private void RemoveParameter(FamilyManager fm, string paramName)
        {
            var par = _parameters.Where(p => p.ParameterName.IsEqualTo(paramName)).FirstOrDefault();
            if (par != null)
            {
                FamilyParameter p = fm.get_Parameter(par.ParameterName);
                if (p != null)
                {
                    fm.RemoveParameter(p);
                    _parameters.Remove(par);
                }
            }
        }

        /// <summary>
        /// Renames a parameter found in the cache. Shared parameters go through MakeShared, whose
        /// result is returned; non-shared ones are renamed in place and the method returns null. A
        /// missing old name is a silent no-op, and exceptions are logged with the old name
        /// appended.
        /// </summary>
        private ParameterData TranslateParameter(Document doc, FamilyManager fm, string oldName, string newName)
        {
            ParameterData np = null;
            try
            {
                var par = _parameters.Where(p => p.ParameterName.IsEqualTo(oldName)).FirstOrDefault();
                if (par != null)
                {
                    if (par.IsShared)
                    {
                        np = Library.ParameterUtils.MakeShared(doc, par, newName, ref _logs, ref _sharedParams, ref _defaultGroup);
                    }
                    else
                    {
                        fm.RenameParameter(par.FamilyParameterObj, newName);
                    }
                }
            }
            catch (Exception ex)
            {
                _logs.Add(new LogModel(ex.Message + " -> " + oldName, LogLevel.Error));
            }
            return np;
        }


        /// <summary>
        /// Builds compacting save options, using as preview the 3D view whose key matches "View 1"
        /// when such a view exists.
        /// </summary>
        private static SaveOptions FamilySaveOptions(Document doc)
        {
            var opts = new SaveOptions();
            opts.Compact = true;
            var views = Library.Views.Get3DViews(doc);
            View v = null;
            if (views != null && views.Count > 0)
            {
                // When no key matches, FirstOrDefault yields a default pair whose Value is null,
                // so no preview view is set.
                v = views.Where(v1 => v1.Key.IsEqualTo("View 1")).FirstOrDefault().Value;
            }
            if (v != null)
            {
                opts.PreviewViewId = v.Id;
            }

            return opts;
        }

        /// <summary>
        /// Same preview and compaction choice as FamilySaveOptions, and additionally allows
        /// overwriting the existing file while keeping at most one backup.
        /// </summary>
        private static SaveAsOptions FamilySaveAsOptions(Document doc)
        {
            var opts = new SaveAsOptions();
            opts.Compact = true;
            var views = Library.Views.Get3DViews(doc);
            View v = null;
            if (views != null && views.Count > 0)
            {
                v = views.Where(v1 => v1.Key.IsEqualTo("View 1")).FirstOrDefault().Value;
            }
            if (v != null)
            {
                opts.PreviewViewId = v.Id;
            }
            opts.OverwriteExistingFile = true;
            opts.MaximumBackups = 1;
            return opts;
        }

        /// <summary>
        /// Deletes a fixed list of parameters from a door family. Names starting with "Region" are
        /// deleted except "Region Europe"; for example, "Region Asia" is removed and "Region
        /// Europe" is kept. The prefix test uses StartsWith, which is case-sensitive.
        /// </summary>
        private void DeleteSolutionParametersFromFamily(Document doc)
        {
            FillData(doc);
            // Matches are collected first and removed in a second loop, so the FamilyManager's
            // parameter set is not changed while it is being enumerated.
            var paramsToDelete = new List<FamilyParameter>();
            var fm = doc.FamilyManager;
            foreach (FamilyParameter param in fm.Parameters)
            {
                if (param.Definition.Name.IsEqualTo("Manufacturer Country") ||
                    param.Definition.Name.IsEqualTo("Design Country") ||
                    param.Definition.Name.IsEqualTo("BIMobject Instructions Video") ||
                    param.Definition.Name.IsEqualTo("Material secondary") ||
                    param.Definition.Name.IsEqualTo("Material main") ||
                    param.Definition.Name.IsEqualTo("Weight Net (Kg)") ||
                    param.Definition.Name.IsEqualTo("QR code") ||
                    param.Definition.Name.IsEqualTo("Product SKU") ||
                    param.Definition.Name.IsEqualTo("Nominal width") ||
                    param.Definition.Name.IsEqualTo("Nominal height") ||
                    param.Definition.Name.IsEqualTo("Manufacturer name") ||
                    param.Definition.Name.IsEqualTo("Youtube clip") ||
                    param.Definition.Name.IsEqualTo("Technical description") ||
                    param.Definition.Name.IsEqualTo("Product data url") ||
                    param.Definition.Name.IsEqualTo("Product certification") ||
                    param.Definition.Name.IsEqualTo("Installation instructions") ||
                    param.Definition.Name.IsEqualTo("Hardware Set") ||
                    param.Definition.Name.IsEqualTo("EAN code") ||
                    (param.Definition.Name.StartsWith("Region") && param.Definition.Name.IsNotEqualTo("Region Europe")))
                {
                    paramsToDelete.Add(param);
                }
            }

            foreach (var param in paramsToDelete)
            {
                doc.FamilyManager.RemoveParameter(param);
            }
            // One summary entry is logged per document, whether or not anything matched.
            _logs.Add(new LogModel("Deleted parameters:" + doc.PathName, LogLevel.Information));
        }
        /// <summary>
        /// Same collect-then-remove deletion as for door families, with the name list used for
        /// nested hardware families; this list includes "Material" and keeps "Product data url" and
        /// "Hardware Set".
        /// </summary>
        private void DeleteParametersFromHardwareFamily(Document doc)
        {
            FillData(doc);
            var paramsToDelete = new List<FamilyParameter>();
            var fm = doc.FamilyManager;
            foreach (FamilyParameter param in fm.Parameters)
            {
                if (param.Definition.Name.IsEqualTo("Manufacturer Country") ||
                    param.Definition.Name.IsEqualTo("Design Country") ||
                    param.Definition.Name.IsEqualTo("BIMobject Instructions Video") ||
                    param.Definition.Name.IsEqualTo("Material secondary") ||
                    param.Definition.Name.IsEqualTo("Material main") ||
                    param.Definition.Name.IsEqualTo("Material") ||
                    param.Definition.Name.IsEqualTo("Weight Net (Kg)") ||
                    param.Definition.Name.IsEqualTo("Nominal width") ||
                    param.Definition.Name.IsEqualTo("Nominal height") ||
                    param.Definition.Name.IsEqualTo("Manufacturer name") ||
                    param.Definition.Name.IsEqualTo("BIMobject Unique ref.") ||
                    param.Definition.Name.IsEqualTo("BIMobject Instructions Video") ||
                    param.Definition.Name.IsEqualTo("Youtube clip") ||
                    param.Definition.Name.IsEqualTo("Technical description") ||
                    param.Definition.Name.IsEqualTo("Product certification") ||
                    param.Definition.Name.IsEqualTo("Installation instructions") ||
                    param.Definition.Name.IsEqualTo("EAN code") ||
                    (param.Definition.Name.StartsWith("Region") && param.Definition.Name.IsNotEqualTo("Region Europe")))
                {
                    paramsToDelete.Add(param);
                }
            }

            foreach (var param in paramsToDelete)
            {
                doc.FamilyManager.RemoveParameter(param);
            }
            _logs.Add(new LogModel("Deleted parameters:" + doc.PathName, LogLevel.Information));
        }
        /// <summary>
        /// Shorter deletion variant that removes only the country parameters and the Region
        /// parameters other than "Region Europe".
        /// </summary>
        private void DeleteParametersFromDoorFamily(Document doc)
        {
            FillData(doc);
            var paramsToDelete = new List<FamilyParameter>();
            var fm = doc.FamilyManager;
            foreach (FamilyParameter param in fm.Parameters)
            {
                if (param.Definition.Name.IsEqualTo("Manufacturer Country") ||
                    param.Definition.Name.IsEqualTo("Design Country") ||
                    (param.Definition.Name.StartsWith("Region") && param.Definition.Name.IsNotEqualTo("Region Europe")))
                {
                    paramsToDelete.Add(param);
                }
            }

            foreach (var param in paramsToDelete)
            {
                doc.FamilyManager.RemoveParameter(param);
            }
            _logs.Add(new LogModel("Deleted parameters:" + doc.PathName, LogLevel.Information));
        }

        /// <summary>
        /// Shows the collected entries grouped by type in the shared log form; when there are no
        /// entries, nothing is shown.
        /// </summary>
        private void ShowLogs()
        {
            if (_logs != null && _logs.Count > 0)
            {
                var log = LogForm.Instance;
                log.GroupByType = true;
                log.SetLogs(_logs);
                log.Show();
            }
        }


        /// <summary>
        /// Builds the fixed table of 13 door solutions, keyed by Name, that
        /// TranslateSolutionParameters selects from through the UI's solution tag.
        /// </summary>
        private void FillSolutions()
        {
            _solutions = new List<Solution>();

            _solutions.Add(new Solution() { Name = "NO01", LongName = "Toilet Door", Function = "Interior", HWSet = "ID1.WC", Url = "http://www.doorvendor.example/door-solutions/toilet-door", UniqueRef = "http://bimobject.com/doorvendor/product/id1-wc-no01" });
            _solutions.Add(new Solution() { Name = "NO02", LongName = "Shop Entry Door FG", Function = "Exterior", HWSet = "YD1.SY.LL.FG .DA", Url = "http://www.doorvendor.example/door-solutions/shop-entry-door-fg", UniqueRef = "http://bimobject.com/doorvendor/product/yd1-sy-ll-fg-da-no02" });
            _solutions.Add(new Solution() { Name = "NO03", LongName = "Entrance Door Apartment FG", Function = "Interior / Exterior", HWSet = "YD1.SY.FG", Url = "http://www.doorvendor.example/door-solutions/entrance-door-apartment-fg", UniqueRef = "http://bimobject.com/doorvendor/product/yd1-sy-fg-no03" });
            _solutions.Add(new Solution() { Name = "NO04", LongName = "Exterior Door with Card Reader", Function = "Interior / Exterior", HWSet = "YD1.DBL.SM ARTair.IP54", Url = "http://www.doorvendor.example/door-solutions/exterior-door-with-card-reader", UniqueRef = "http://bimobject.com/doorvendor/product/yd1-dbl-smartair-ip54-no04" });
            _solutions.Add(new Solution() { Name = "NO05", LongName = "Entrance Door with Card Reader", Function = "Exterior", HWSet = "YD2.AK.DA.S MARTair.leser", Url = "http://www.doorvendor.example/door-solutions/entrance-door-with-card-reader", UniqueRef = "http://bimobject.com/doorvendor/product/yd2-ak-da-smartair-leser-no05" });
            _solutions.Add(new Solution() { Name = "NO06", LongName = "Office Door with Key", Function = "Interior", HWSet = "ID1.SY", Url = "http://www.doorvendor.example/door-solutions/office-door-with-key", UniqueRef = "http://bimobject.com/doorvendor/product/id1-sy-no06" });
            _solutions.Add(new Solution() { Name = "NO07", LongName = "Office Door with Wireless Card Lock", Function = "Interior", HWSet = "ID1.SY.DBL.A perio.E100", Url = "http://www.doorvendor.example/door-solutions/office-door-with-wireless-card-lock", UniqueRef = "http://bimobject.com/doorvendor/product/id1-sy-dbl-aperio-e100-no07" });
            _solutions.Add(new Solution() { Name = "NO08", LongName = "Corridor Door with Door Automatic", Function = "Interior", HWSet = "ID1.BRC.BL.DA", Url = "http://www.doorvendor.example/door-solutions/corridor-door-with-door-automatic", UniqueRef = "http://bimobject.com/doorvendor/product/id1-brc-bl-da-no08" });
            _solutions.Add(new Solution() { Name = "NO09", LongName = "Office Door Secure Entrance", Function = "Exterior", HWSet = "ID1.BRC.AK. DA", Url = "http://www.doorvendor.example/door-solutions/office-door-secure-entrance", UniqueRef = "http://bimobject.com/doorvendor/product/id1-brc-ak-da-no09" });
            _solutions.Add(new Solution() { Name = "NO10", LongName = "Double Door Secure Entrance", Function = "Exterior", HWSet = "ID2.BRC.AK. DA", Url = "http://www.doorvendor.example/door-solutions/double-door-secure-entrance", UniqueRef = "http://bimobject.com/doorvendor/product/id2-brc-ak-da-no10" });
            _solutions.Add(new Solution() { Name = "NO11", LongName = "Exterior Door High Security Entrance", Function = "Exterior", HWSet = "YD2.AK.FG.DA", Url = "http://www.doorvendor.example/door-solutions/exterior-door-high-security-entrance", UniqueRef = "http://bimobject.com/doorvendor/product/yd2-ak-fg-da-no11" });
            _solutions.Add(new Solution() { Name = "NO12", LongName = "Egress Door with FG-approved Motorlock", Function = "Exterior", HWSet = "YD2.PB.LL.FG", Url = "http://www.doorvendor.example/door-solutions/egress-door-with-fg-approved-motorlock", UniqueRef = "http://bimobject.com/doorvendor/product/yd2-pb-ll-fg-no12" });
            _solutions.Add(new Solution() { Name = "NO13", LongName = "Internal Door with Door Closer", Function = "Interior", HWSet = "ID1.BR.SY.DL", Url = "http://www.doorvendor.example/door-solutions/internal-door-with-door-closer", UniqueRef = "http://bimobject.com/doorvendor/product/id1-br-sy-dl-no13" });
        }

        /// <summary>
        /// Returns the first solution whose Name matches through IsEqualTo, or null when none
        /// matches.
        /// </summary>
        private Solution GetSolution(string name)
        {
            return _solutions.Where(s => s.Name.IsEqualTo(name)).FirstOrDefault();
        }
    }
}
