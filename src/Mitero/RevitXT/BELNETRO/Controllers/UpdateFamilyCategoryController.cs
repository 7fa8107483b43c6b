/*
 * Batch-edits Revit family (.rfa) files in a chosen folder and, optionally, its subfolders. The
 * constructor runs ReadData before LoadSettings, because restoring the saved category searches the
 * ModelElements list that ReadData builds. For each family, ProcessFolder runs one transaction
 * that may change the category, the OmniClass and assembly codes and the family flags, and may
 * apply a JSON definition that imports, deletes, fills and reorders parameters. It then saves the
 * file. Messages gather in Logs across all files for ShowLogs to display, and UI choices
 * round-trip as JSON through the application settings.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.BELNETRO.Models;
using Mitero.RevitXT.BELNETRO.Properties;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Library.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Mitero.RevitXT.Library.Controllers;
using Newtonsoft.Json;
using Messages = Mitero.Library.Messages;
using ParameterUtils = Mitero.RevitXT.Library.ParameterUtils;
using Settings = Mitero.RevitXT.BELNETRO.Properties.Settings;

namespace Mitero.RevitXT.BELNETRO.Controllers {

    internal class UpdateFamilyCategoryController : RvtController {

        #region DATA

        public List<CategoryData2> ModelElements { get; set; }

        public CategoryData2 SelectedCategory { get; set; }

        public UiUpdateFamilyCategoryModel UiModel { get; set; }

        #endregion DATA

        #region PUBLIC FUNCTIONS

        public Dictionary<string, int> ParameterOrderOptions {
            get;
            set;
        }

        public string TreeViewDisplayMembers {
            get;
            set;
        }

        #endregion PUBLIC FUNCTIONS

        /// <summary>
        /// Passed by ref into the ParameterUtils import calls, so any value they set carries over
        /// to later files.
        /// </summary>
        private string DefaultGroup = string.Empty;

        public SharedParameters SharedParams;
        private List<SharedParameterData> SharedParamData;

        private List<ParameterData> _params;

        /// <summary>
        /// The previously processed family, closed only after the next one has been opened and
        /// activated.
        /// </summary>
        private Document _oldDocument;

        public UpdateFamilyCategoryController(UIApplication uiapp) : base(uiapp) {
            ReadData();
            LoadSettings();
        }

        public override void LoadSettings() {
            //  FIRST -- READ SETTINGS FILE
            var uiModel = Settings.Default.UiUpdateCategoryModel;
            if (uiModel.IsNotEmpty()) {
                this.UiModel = JsonConvert.DeserializeObject<UiUpdateFamilyCategoryModel>(uiModel);
                // Replaced below by the matching ModelElements entry, and kept only if that lookup
                // throws.
                this.SelectedCategory = new CategoryData2(this.GetCategory(this.UiModel.CategoryId));
            } else {
                this.UiModel = new UiUpdateFamilyCategoryModel();
            }
            //  NOW SELECT THE ELEMENTS
            try {
                // A stored invalid-id hash selects the first entry not flagged as built-in, such
                // as the "Leave Original" entry from ReadData. Otherwise the entry whose category
                // id hash matches is chosen, or null if none does.
                if (this.UiModel.CategoryId == ElementId.InvalidElementId.GetHashCode()) {
                    this.SelectedCategory = this.ModelElements.Where(m => m.IsBuiltinCategory == false).FirstOrDefault();
                } else {
                    this.SelectedCategory = this.ModelElements.Where(m => m.CategoryObj?.Id.GetHashCode() == this.UiModel.CategoryId).FirstOrDefault();
                }
            } catch {
                //Do Nothing
            }
        }

        public override void SaveSettings() {
            //  DETERMINE ALL ELEMENTS
            if (this.SelectedCategory.CategoryObj is null) {
                // An entry without a category object, such as "Leave Original", is stored as the
                // invalid-id hash, which LoadSettings turns back into the first non-built-in
                // entry.
                this.UiModel.CategoryId = ElementId.InvalidElementId.GetHashCode();
            } else {
                this.UiModel.CategoryId = this.SelectedCategory.CategoryObj.GetHashCode();
            }

            //  SAVE TO SETTINGS FILE
            var str = JsonConvert.SerializeObject(this.UiModel);
            // Settings are written only when serialization produced text, so an empty result never
            // overwrites the stored model.
            if (str.IsNotEmpty()) {
                Settings.Default.UiUpdateCategoryModel = str;
                Settings.Default.Save();
            }
        }

        public override void Execute() {
            // Nothing runs when the folder no longer exists. The trailing backslash gives
            // ProcessFolder the same path form it receives for subfolders.
            if (Directory.Exists(this.UiModel.FamilyPath)) {
                string pathToDir = this.UiModel.FamilyPath;
                if (Directory.Exists(this.UiModel.FamilyPath)) {
                    pathToDir = pathToDir.EnsureEndsWithBackslash();
                }
                this.ProcessFolder(pathToDir);
            }
        }

        public override void ReadData() {
            // Integer keys of the categories to offer, checked against each document category's
            // hash below.
            var lst = CategoryModel.GetModelCategories().ToArray();
            // The list starts with a "Leave Original" entry. After the sort by name it sits
            // wherever its translated text falls alphabetically.
            this.ModelElements = new List<CategoryData2> {
                new CategoryData2("Leave Original".Translate()) {
                    IsBuiltinCategory = false
                }
            };
            foreach (Category cat in this.Doc.Settings.Categories) {
                if (lst.Contains(cat.GetHashCode())) {
                    this.ModelElements.Add(new CategoryData2(cat));
                }
            }
            this.ModelElements = this.ModelElements.OrderBy(c => c.CategoryNameProperty).ToList();
            // Property name a tree view uses to display each category entry.
            this.TreeViewDisplayMembers = "CategoryNameProperty";


            //  LOAD SHARED PARAMS NOW
            this.SharedParams = new SharedParameters(this.UiApp);
            this.SharedParamData = new List<SharedParameterData>();
            // Without a shared parameter file, SharedParamData stays an empty list.
            if (this.SharedParams.DefFile != null) {
                foreach (DefinitionGroup grp in this.SharedParams.DefFile.Groups) {
                    foreach (Definition df in grp.Definitions) {
                        this.SharedParamData.Add(new SharedParameterData(df));
                    }
                }
                this.SharedParamData = this.SharedParamData.OrderBy(s => s.ParameterName).ToList();
            }

            // Maps each order's description text to its enum value as an int.
            this.ParameterOrderOptions = new Dictionary<string, int> {
                { ParametersOrder.Ascending.ToDescription(), (int)ParametersOrder.Ascending },
                { ParametersOrder.Descending.ToDescription(), (int)ParametersOrder.Descending },
            };
        }

        /// <summary>
        /// Linear search for the category whose hash equals the stored value. When none matches, it
        /// falls back to the Generic Model category.
        /// </summary>
        private Category GetCategory(int index) {
            foreach (Category cat in this.Doc.Settings.Categories) {
                if (cat.GetHashCode() == index) {
                    return cat;
                }
            }
            return BuiltInCategory.OST_GenericModel.ToCategory(this.UiDoc);
        }

        private void ProcessFolder(string path) {
            var dirInfo = new DirectoryInfo(path);
            // Only .rfa files directly in this folder are handled here. Subfolders are handled by
            // recursion at the end.
            foreach (FileInfo fileInfo in dirInfo.GetFiles("*.rfa")) {

                //  WORKAROUND TO PREVENT OPENING OF BACKUP FILES.
                if (Mitero.RevitXT.Library.File.IsBackupFile(fileInfo.FullName)) { continue; }

                // The Revit API will not close the active document, so the next family is
                // activated first and only then is the previous one closed. The last family
                // processed therefore stays open.
                var uiDoc = this.UiApp.OpenAndActivateDocument(fileInfo.FullName);
                var fileNameWithOutExt = Path.GetFileNameWithoutExtension(fileInfo.FullName);
                var doc = uiDoc.Document;
                var familyMan = doc.FamilyManager;

                if (this._oldDocument != null) {
                    this._oldDocument.Close();
                }

                if (doc != null) {
                    string json = string.Empty;
                    // The definition file is re-read for every family. json stays empty when no
                    // path is set or the file is missing.
                    if (this.UiModel.JsonDefinitionFile.IsNotEmpty() && System.IO.File.Exists(this.UiModel.JsonDefinitionFile)) {
                        using (StreamReader r = new StreamReader(this.UiModel.JsonDefinitionFile)) {
                            json = r.ReadToEnd();
                        }
                    }

                    // All edits to one family share this transaction. An exception rolls all of
                    // them back and shows an error, but the file is still saved below.
                    using (var t = new MyTransaction(doc)) {
                        t.Start($"{Msg.ProductName}: Change Family Category");
                        try {
                            /*  WORKAROUND: IF THE FAMILY DOESNT CONTAIN ANY TYPE, CREATE ONE THEN CONTINUE EVALUATION. */
                            if (familyMan.Types.Size == 0) {
                                familyMan.NewType("Type 1");
                                this.Logs.Add(new LogModel("Created new type: Type 1".Translate(), LogLevel.Information) { FileName = doc.PathName });
                            }
                            // Entries like "Leave Original" are not built-in, so the family keeps
                            // its current category.
                            if (this.SelectedCategory.IsBuiltinCategory && this.SelectedCategory.CategoryObj != null) {
                                doc.OwnerFamily.FamilyCategory = this.SelectedCategory.CategoryObj;
                            }

                            if (this.UiModel.UpdateOmniClassNumber) {
                                var omniClass = doc.OwnerFamily.get_Parameter(BuiltInParameter.OMNICLASS_CODE);
                                if (omniClass != null) {
                                    omniClass.Set(this.UiModel.OmniClassNumber);
                                    this.Logs.Add(new LogModel("Updated OmniClass Number: ".Translate() + this.UiModel.OmniClassNumber, LogLevel.Information) { FileName = doc.PathName });
                                }
                            }

                            if (this.UiModel.UpdateAssemblyCodeNumber) {
                                // The assembly code is found among the family parameters by its
                                // built-in id. FamilyManager.Set writes to the current type only,
                                // so each type is made current in turn and the last type is left
                                // current.
                                var acp = familyMan.GetParameters()
                                                .Where(x => BuiltInParameter.UNIFORMAT_CODE == (x.Definition as InternalDefinition)?.BuiltInParameter)
                                                .FirstOrDefault();
                                if (acp != null) {
                                    foreach (FamilyType ft in familyMan.Types) {
                                        familyMan.CurrentType = ft;
                                        familyMan.Set(acp, this.UiModel.AssemblyCodeNumber);
                                    }
                                    this.Logs.Add(new LogModel("Updated Assembly Code Number: ".Translate() + this.UiModel.AssemblyCodeNumber, LogLevel.Information) { FileName = doc.PathName });
                                }
                            }

                            if (this.UiModel.ProcessFamilyParameters) {
                                Parameter pCalculationPoint = doc.OwnerFamily.get_Parameter(BuiltInParameter.ROOM_CALCULATION_POINT);
                                if (pCalculationPoint != null) {
                                    // The UI flags are converted with ToInt before being set on
                                    // the family's own integer parameters.
                                    pCalculationPoint.Set(this.UiModel.RoomCalculationPoint.ToInt());
                                }
                                Parameter pCutWithVoids = doc.OwnerFamily.get_Parameter(BuiltInParameter.FAMILY_ALLOW_CUT_WITH_VOIDS);
                                if (pCutWithVoids != null) {
                                    pCutWithVoids.Set(this.UiModel.CutWithVoidsWhenLoaded.ToInt());
                                }
                                Parameter pShared = doc.OwnerFamily.get_Parameter(BuiltInParameter.FAMILY_SHARED);
                                if (pShared != null) {
                                    pShared.Set(this.UiModel.Shared.ToInt());
                                }
                            }

                            // The JSON steps also need the file to have held text.
                            if (this.UiModel.JsonDefinitionFile.IsNotEmpty() && System.IO.File.Exists(this.UiModel.JsonDefinitionFile) && json.IsNotEmpty()) {
                                // Snapshot taken before import. The list is re-read right after
                                // the import so that value import sees the added parameters.
                                this._params = ParameterData.GetListOfParameters(doc, true);
                                var data = FamilyProcessModel.LoadJson(json);
                                if (data != null) {
                                    var prms = data.ExportList;
                                    var tmpLogs = new List<LogModel>();
                                    // Import messages collect in tmpLogs and join Logs only at the
                                    // end, so they are dropped when a later step throws.
                                    ParameterUtils.ImportJsonDefinition(doc, doc.FamilyManager, prms, this._params, ref tmpLogs, ref this.SharedParams, ref this.DefaultGroup);
                                    this._params = ParameterData.GetListOfParameters(doc, false);

                                    //  Parameters listed in the json file for deletion.
                                    var factoryDelete = new List<FamilyParameter>();
                                    // Names that are not found are ignored, and a parameter listed
                                    // twice is queued only once.
                                    foreach (var item in data.DeleteList) {
                                        var fm = familyMan.get_Parameter(item);
                                        if (fm != null && factoryDelete.Where(r => r.Definition.Name.IsEqualTo(fm.Definition.Name)).FirstOrDefault() == null) {
                                            factoryDelete.Add(fm);
                                        }
                                    }

                                    bool hasDeleted = false;
                                    foreach (var p in factoryDelete) {
                                        if (p.Definition != null) {
                                            doc.FamilyManager.RemoveParameter(p);
                                            hasDeleted = true;
                                        }
                                    }

                                    // The message lists every name in DeleteList, including any
                                    // that matched no parameter.
                                    if (hasDeleted && data.DeleteList.Count > 0) {
                                        this.Logs.Add(new LogModel("Deleted parameters: ".Translate() + String.Join(", ", data.DeleteList.ToArray()), LogLevel.Information) { FileName = doc.PathName });
                                    }

                                    //  Check to make sure there are types.
                                    if (doc.FamilyManager.Types == null || doc.FamilyManager.Types.Size == 0) {
                                        this.Logs.Add(new LogModel("Can not update parameter values if no type exists in a family.".Translate(), LogLevel.Information) { FileName = doc.PathName });

                                    } else {
                                        // Values are matched through the file name without
                                        // extension and the refreshed parameter list.
                                        ParameterUtils.ImportParameterValues(doc, fileNameWithOutExt, data.TypeList, this._params, ref tmpLogs, ref this.SharedParams, ref this.DefaultGroup);
                                    }
                                    var orderedParams = new List<FamilyParameter>();

                                    // The final order is the OrderFirstList matches in list order,
                                    // then the rest, then the OrderLastList matches. Example: A,
                                    // B, C, D, E with first = [C], last = [A] and "asc" gives C,
                                    // B, D, E, A. Any other direction leaves the rest in the order
                                    // the list returned them.
                                    if (data.OrderFirstList != null || data.OrderLastList != null) {
                                        // Re-read after deletions so that removed parameters are
                                        // not passed to ReorderParameters.
                                        var tmp = ParameterData.GetListOfParameters(doc, true);
                                        foreach (string s in data.OrderFirstList ?? Enumerable.Empty<string>()) {
                                            var first = tmp.Where(p => p.ParameterName.IsEqualTo(s)).FirstOrDefault();
                                            if (first != null) {
                                                orderedParams.Add(first.FamilyParameterObj);
                                                // Removing each match keeps a parameter from showing
                                                // up in more than one group.
                                                tmp.Remove(first);
                                            }
                                        }
                                        var last = new List<FamilyParameter>();

                                        foreach (string s in data.OrderLastList ?? Enumerable.Empty<string>()) {
                                            var lastitem = tmp.Where(p => p.ParameterName.IsEqualTo(s)).FirstOrDefault();
                                            if (lastitem != null) {
                                                last.Add(lastitem.FamilyParameterObj);
                                                tmp.Remove(lastitem);
                                            }
                                        }

                                        // Only "asc" and "desc" sort the remaining parameters.
                                        if (data.OrderDirection.IsEqualTo("asc")) {
                                            tmp = tmp.OrderBy(m => m.ParameterName).ToList();
                                        } else if (data.OrderDirection.IsEqualTo("desc")) {
                                            tmp = tmp.OrderByDescending(m => m.ParameterName).ToList();
                                        }

                                        var order = new List<FamilyParameter>();
                                        foreach (var item in tmp) {
                                            order.Add(item.FamilyParameterObj);
                                        }
                                        orderedParams.AddRange(order);
                                        orderedParams.AddRange(last);
                                        doc.FamilyManager.ReorderParameters(orderedParams);
                                    }
                                    this.Logs.AddRange(tmpLogs);
                                }
                            }
                            t.Commit();
                        } catch (Exception ex) {
                            t.RollBack();
                            Messages.ShowError(Locale._T("Error processing file"), ex.Message, null);
                        }
                    }

                    // Compact saving follows the UI choice.
                    SaveOptions svOption = new SaveOptions {
                        Compact = this.UiModel.CompactFiles
                    };
                    /*  THIS IS REALLY HARD TO PIN DOWN AND TROUBLESHOOT BUT THIS IS PROBABLY THE NEED FOR THIS LINE */
                    var v = Views.GetAllViews(doc).Where(v1 => v1.Name.IsEqualTo("Ref. Level")).FirstOrDefault();
                    // Detail component families get no 3D preview. Other families use the "View 1"
                    // 3D view as their preview when one is returned.
                    if (doc.OwnerFamily.FamilyCategory.ToBuiltinCategory() != BuiltInCategory.OST_DetailComponents) {
                        var viewFor3D = doc.GetDefault3DView("View 1");
                        if (viewFor3D != null) {
                            svOption.PreviewViewId = viewFor3D.Id;
                        }
                    }
                    doc.Save(svOption);
                    // Kept open until the next family is active, then closed at the top of the
                    // loop.
                    this._oldDocument = doc;
                }
            }

            // Recursion is depth-first, after this folder's own files. _oldDocument carries across
            // folders, so closing continues seamlessly.
            if (this.UiModel.ProcessSubfolders) {
                foreach (DirectoryInfo dir in dirInfo.GetDirectories()) {
                    this.ProcessFolder(dir.FullName.EnsureEndsWithBackslash());
                }
            }
        }

        /// <summary>
        /// Nothing is shown when no messages were gathered. Otherwise the shared log form groups
        /// the entries by level and by file.
        /// </summary>
        internal void ShowLogs() {
            if (this.Logs != null && this.Logs.Count > 0) {
                var logform = LogForm.Instance;
                logform.GroupByType = true;
                logform.GroupByFile = true;
                logform.SetLogs(this.Logs);
                logform.Show();
            }
        }
    }
}
