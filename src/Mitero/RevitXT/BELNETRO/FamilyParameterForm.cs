/*
 * Runs a dialog that edits the parameters of the active Revit family document: it converts checked
 * parameters to shared, instance or type, toggles formulas, removes them, imports shared
 * definitions from the loaded shared parameter file, and exports or applies JSON parameter
 * definitions. FillData is the hub: it rebuilds _params from the FamilyManager, binds the grid to
 * that list, and refills both tree views, so every handler reads the Checked flags from the
 * current _params and calls FillData after changing the document. Most handlers follow the same
 * order: ClearLogs, do the work while adding LogModel entries to the shared _logs list, FillData,
 * then ShowLogs.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DevComponents.DotNetBar.Controls;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Library.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using static Mitero.RevitXT.Library.Data.ParameterData;
using InputBox = Mitero.Library.InputBox;
using Messages = Mitero.Library.Messages;
using ParameterUtils = Mitero.RevitXT.Library.ParameterUtils;

namespace Mitero.RevitXT.BELNETRO
{
    public partial class FamilyParameterForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Kept so FillData can read the application's shared parameter file name on every refresh.
        /// </summary>
        private UIApplication _uiapp = null;
        private Autodesk.Revit.DB.Document _doc = null;
        /// <summary>
        /// Editable family parameters shown in the grid; replaced wholesale by each FillData, so
        /// references to its items go stale after a refresh.
        /// </summary>
        private List<ParameterData> _params = null;
        private Library.SharedParameters _sharedParams = null;
        /// <summary>
        /// Definitions read from the shared parameter file, sorted by name; it stays empty when no
        /// file is loaded.
        /// </summary>
        private List<SharedParameterData> _shared = null;
        private RadTreeHelper _helper = null;
        private RadTreeHelper _helper3 = null;
        /// <summary>
        /// Passed by ref into ParameterUtils calls, so a group chosen during one conversion can
        /// carry over to later parameters in the same run.
        /// </summary>
        private string _defaultGroup = string.Empty;
        /// <summary>
        /// Accumulates messages for a single user action; ClearLogs empties it and ShowLogs
        /// displays it.
        /// </summary>
        private List<LogModel> _logs = new List<LogModel>();
        /// <summary>
        /// Requires an active UI document, because the document is taken from ActiveUIDocument.
        /// </summary>
        public FamilyParameterForm(UIApplication uiapp)
        {
            // Set DPI Awareness
            Mitero.Library.WindowHandle.FixDisplayScaling(this);

            // The display-scaling fix runs before the controls are built and the DPI scaling runs
            // after, so the scaling applies to controls that already exist.
            this.InitializeComponent();

            // Accommodate DPI scaling
            Mitero.Library.WindowHandle.ScaleByDpi(this);

            // Set locale
            Mitero.Library.ControlLocalizator.Localize(this);
            // The form's Tag holds the untranslated title, so the caption is always rebuilt from
            // it rather than from the designer Text.
            this.Text = Locale._T(this.Tag.ToString());

            // Set theme
            TelerikUtilities.SetTheme(tvt.TreeView);
            // Theme is applied to the hidden tree (tvt) and the shared-file tree (tvt3) alike.
            TelerikUtilities.SetTheme(tvt3.TreeView);
            Mitero.Library.Components.TelerikUtilities.SetTheme(grid);

            this._uiapp = uiapp;
            // Every FamilyManager call in this form works on this document.
            this._doc = uiapp.ActiveUIDocument.Document;

            // Wraps the application's shared parameter file; later replaced by ref inside
            // ParameterUtils helpers.
            this._sharedParams = new Library.SharedParameters(_uiapp);

            this._helper = new RadTreeHelper(tvt.TreeView);
            // Both trees show check boxes without needing node selection; btnImport reads these
            // check states.
            this._helper.ShowCheckboxesWithoutSelection();

            this._helper3 = new RadTreeHelper(tvt3.TreeView);
            this._helper3.ShowCheckboxesWithoutSelection();

            // Subscribed before the first FillData so that the columns generated on the first
            // binding already get their renamed headers and widths.
            this.grid.AutoGeneratingColumn += this.Grid_AutoGeneratingColumn;

            // First population of grid and trees.
            FillData();

            // Tab pages were added in the order Available, Export Shared, Import Shared, so index
            // 1 is the Export Shared page; detaching it leaves two tabs.
            tabControl1.TabPages[1].Parent = null;
            // Their handlers stay wired but cannot be reached while the buttons are hidden.
            btnGroup.Visible = false;
            btnCompare.Visible = false;
        }

        private void FamilyParameterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the grid handler so the form no longer references it once closing.
            this.grid.AutoGeneratingColumn -= this.Grid_AutoGeneratingColumn;
            this._sharedParams = null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Lets the user pick a different shared parameter file, then refreshes the shared tree
        /// from it.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = Locale._T("Browse for Shared Parameter File");
            dlg.DefaultExt = "txt";
            dlg.Filter = Locale._T("Shared Parameter Files (*.txt)|*.txt");
            dlg.AddExtension = true;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtFileName.Text = dlg.FileName;
                // FillData afterwards rewrites the text box from the application's
                // SharedParametersFilename setting.
                this._sharedParams.LoadFile(txtFileName.Text);
                FillData();
            }
        }

        private void butUpgrade_Click(object sender, EventArgs e)
        {
            // Making a parameter shared writes a new definition to the file, so a read-only file
            // stops the action before any log or document change.
            if (this._sharedParams.IsFileReadOnly())
            {
                Mitero.Library.Messages.ShowInfo(Locale._T("Read only"), Locale._T("File is read only, please choose different shared parameter file."));
                return;
            }

            this.ClearLogs();
            UpgradeSelected();
            FillData();
            this.ShowLogs();
        }

        private void btnInstance_Click(object sender, EventArgs e)
        {
            this.ClearLogs();
            ToInstanceSelected();
            FillData();
            this.ShowLogs();
        }

        private void btnType_Click(object sender, EventArgs e)
        {
            this.ClearLogs();
            ToTypeSelected();
            FillData();
            this.ShowLogs();
        }

        /// <summary>
        /// Removes checked parameters after confirmation, or, when none are checked, removes
        /// parameters whose names match patterns typed by the user.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            this.ClearLogs();
            FamilyManager manager = this._doc.FamilyManager;

            // Read-only and built-in parameters are never removed through the check boxes even
            // when checked.
            var selected_params = this._params.Where(x => x.Checked && !x.IsReadOnly && !x.IsBuiltin).ToList();

            if (selected_params.Count == 0)
            {
                InputBox input = new InputBox();

                input.FormCaption = "Delete parameters".Translate();
                input.FormPrompt = "Provide parameter names separated by comma. Regular expressions are allowed.".Translate();
                input.DefaultValue = "";

                if (input.ShowDialog() == DialogResult.OK && input.InputResponse.IsNotEmpty())
                {
                    // Each comma-separated piece is its own pattern; for "Width,Height" the loop
                    // first removes everything matching Width, then everything matching Height.
                    var pp = input.InputResponse.Split(",");
                    foreach (var p in pp)
                    {
                        // One pattern may match several parameters and all of them are removed; an
                        // unmatched pattern only adds a warning.
                        var deleted = this._params.Where(part => part.ParameterName.IsMatchingTo(p)).ToList();

                        if (deleted.Count == 0)
                        {
                            this._logs.Add(new LogModel("Parameter not found: " + p, LogLevel.Warning));
                        }
                        else
                        {
                            foreach (var d in deleted)
                            {
                                _logs.Add(new LogModel(("Removed :" + d.ParameterName), LogLevel.Information));
                                manager.RemoveParameter(d.FamilyParameterObj);
                            }
                        }

                        // Rebuilds _params after each pattern, so the next pattern is matched
                        // against parameters that still exist.
                        FillData();
                    }
                }
            }
            else
            {
                // The prompt shows how many parameters will go; answering No leaves the document
                // untouched but still refreshes.
                if (Messages.ShowYesNo("Confirmation".Translate(), string.Format("You are about to delete {0} parameters. Would you like to proceed?".Translate(), selected_params.Count)) == DialogResult.Yes)
                {
                    foreach (ParameterData pd in selected_params)
                    {
                        // A failure on one parameter is logged as an error and the loop moves to
                        // the next.
                        try
                        {
                            manager.RemoveParameter(pd.FamilyParameterObj);
                        }
                        catch (Exception ex)
                        {
                            this._logs.Add(new LogModel(ex.Message, LogLevel.Error));
                        }
                    }
                }
            }

            FillData();
            this.ShowLogs();
        }

        /// <summary>
        /// Adds checked shared-file definitions to the family, all with one group and one
        /// instance/type choice from a single dialog.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            this.ClearLogs();
            SharedParameterImportForm sfrm = null;
            FamilyManager manager = this._doc.FamilyManager;

            // The tree has two levels: group nodes, whose children carry SharedParameterData in
            // Value; only children are examined.
            foreach (RadTreeNode node in tvt3.TreeView.Nodes)
            {
                foreach (RadTreeNode child in node.Nodes)
                {
                    if (child.Checked && child.Value != null)
                    {
                        // The settings dialog opens lazily on the first checked definition, so
                        // nothing is asked when nothing is checked.
                        if (sfrm == null)
                        {
                            sfrm = new SharedParameterImportForm();
                            sfrm.ShowDialog();

                            if (sfrm.DialogResult != DialogResult.OK)
                            {
                                // Cancelling abandons the whole import, skipping the refresh and
                                // the log window.
                                return;
                            }
                        }

                        // Definitions already present in the family by name are skipped without a
                        // log entry.
                        if (child.Value is SharedParameterData spd && !manager.ParameterExists(spd.ParameterName))
                        {
                            var parameterData = ParameterUtils.ImportSharedParameter(this._doc, this._shared, spd.ParameterName, sfrm.SelectedGroup, sfrm.IsInstance, ref this._logs);

                            if (parameterData != null)
                            {
                                // The added entry only matters until FillData rebuilds _params
                                // just below.
                                this._params.Add(parameterData);
                            }
                        }
                    }
                }
            }

            FillData();
            this.ShowLogs();
        }

        /// <summary>
        /// Applies a JSON definition in three phases that must run in this order: add or update the
        /// exported parameters, delete the listed ones, then reorder what is left.
        /// </summary>
        private void btnImportJson_Click(object sender, EventArgs e)
        {
            FamilyManager manager = this._doc.FamilyManager;

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = Locale._T("Import Parameter Definition");
            dlg.DefaultExt = "json";
            dlg.Filter = Locale._T("Parameter Definition (*.json)|*.json");
            dlg.AddExtension = true;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                using (StreamReader sr = new StreamReader(dlg.FileName))
                {
                    this.ClearLogs();
                    var familyProcessModel = FamilyProcessModel.LoadJson(sr.ReadToEnd());
                    var exports = familyProcessModel.ExportList;

                    // Same _params, _logs, _sharedParams and _defaultGroup as the other actions,
                    // passed by ref so the helper can replace them.
                    ParameterUtils.ImportJsonDefinition(_doc, manager, exports, _params, ref _logs, ref _sharedParams, ref _defaultGroup);

                    if (familyProcessModel.DeleteList != null)
                    {
                        // Reloads the list so it reflects parameters just created by the import
                        // step.
                        _params = ParameterData.GetListOfParameters(_doc, true);

                        List<FamilyParameter> deletedList = new List<FamilyParameter>();
                        foreach (var par in familyProcessModel.DeleteList)
                        {
                            var fp = manager.get_Parameter(par);

                            // Skips a parameter whose definition name matches one already queued,
                            // so a name listed twice is removed only once.
                            if (fp != null && deletedList.Where(r => r.Definition.Name.IsEqualTo(fp.Definition.Name)).FirstOrDefault() == null)
                            {
                                deletedList.Add(fp);
                            }
                        }

                        // Using deletedList in the foreach loop solves the fact that the parameter list contains non-unique parameters.
                        foreach (var fp in deletedList)
                        {
                            if (fp.Definition != null)
                            {
                                // The name is captured before removal so it can still be logged
                                // afterwards.
                                string temp = fp.Definition.Name;
                                _doc.FamilyManager.RemoveParameter(fp);
                                _logs.Add(new LogModel(string.Format("Deleted parameter: {0}".Translate(), temp), LogLevel.Information));
                            }
                        }
                    }

                    List<FamilyParameter> order = new List<FamilyParameter>();
                    // Reordering runs when at least one of the two order lists is present;
                    // otherwise the family's order is left alone.
                    if (familyProcessModel.OrderFirstList != null || familyProcessModel.OrderLastList != null)
                    {
                        // Fresh list after imports and deletions, so the order covers the current
                        // parameters.
                        _params = ParameterData.GetListOfParameters(_doc, true);

                        // Order first.
                        if (familyProcessModel.OrderFirstList != null)
                        foreach (var s in familyProcessModel.OrderFirstList)
                        {
                            // Takes the first match by name and removes it from _params so it
                            // cannot appear again in the last list or the middle; names with no
                            // match are skipped without a log entry.
                            var first = _params.Where(p => p.ParameterName.IsEqualTo(s)).FirstOrDefault();

                            if (first != null)
                            {
                                order.Add(first.FamilyParameterObj);
                                _params.Remove(first);
                            }
                        }

                        // Order last.
                        List<FamilyParameter> lastList = new List<FamilyParameter>();
                        if (familyProcessModel.OrderLastList != null)
                        foreach (var s in familyProcessModel.OrderLastList)
                        {
                            // Same matching as the first list, with items removed from _params so
                            // the middle holds only unplaced parameters.
                            var last = _params.Where(p => p.ParameterName.IsEqualTo(s)).FirstOrDefault();

                            if (last != null)
                            {
                                lastList.Add(last.FamilyParameterObj);
                                _params.Remove(last);
                            }
                        }

                        // Any OrderDirection other than asc or desc keeps the middle in the order
                        // GetListOfParameters returned it.
                        if (familyProcessModel.OrderDirection.IsEqualTo("asc"))
                        {
                            _params = _params.OrderBy(m => m.ParameterName).ToList();
                        }
                        else if (familyProcessModel.OrderDirection.IsEqualTo("desc"))
                        {
                            _params = _params.OrderByDescending(m => m.ParameterName).ToList();
                        }

                        List<FamilyParameter> middle = new List<FamilyParameter>();
                        foreach (var m in _params)
                        {
                            middle.Add(m.FamilyParameterObj);
                        }

                        // Final order is first list, sorted middle, last list: with parameters A,
                        // B, C, D, first ["B"], last ["A"] and asc, the result is B, C, D, A.
                        order.AddRange(middle);
                        order.AddRange(lastList);

                        manager.ReorderParameters(order);
                    }

                    FillData();

                    this.ShowLogs();
                }
            }
        }

        /// <summary>
        /// Writes the checked, non-read-only parameters to a JSON definition that
        /// btnImportJson_Click and btnCompare_Click can read back.
        /// </summary>
        private void btnExportJson_Click(object sender, EventArgs e)
        {
            FamilyProcessModel familyProcessModel = new FamilyProcessModel();
            FamilyManager manager = this._doc.FamilyManager;

            foreach (ParameterData pd in this._params)
            {
                if (pd.Checked && !pd.IsReadOnly)
                {
                    // StorageType.GetHashCode yields the enum's integer value, so ParameterType
                    // holds a number rather than a name.
                    familyProcessModel.ExportList.Add(new ParameterExportModel
                    {
                        ParameterName = pd.ParameterName,
                        IsInstance = pd.IsInstance,
                        IsShared = pd.IsShared,
                        Guid = pd.GetGuid(),
                        Formula = pd.FamilyParameterObj.Formula,
                        ParameterType = pd.FamilyParameterObj.StorageType.GetHashCode(),
                        ParameterDefinitionGroup = pd.FamilyParameterObj.Definition.GetGroupHashEx(),
                        ParameterDefinitionType = pd.FamilyParameterObj.Definition.GetDataTypeHashFix()
                    });
                }
            }

            // With nothing eligible checked, no dialog appears and no file is written.
            if (familyProcessModel.ExportList.Count > 0)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Title = Locale._T("Save Parameter Definition");
                dlg.DefaultExt = "json";
                dlg.Filter = Locale._T("Parameter Definition (*.json)|*.json");
                dlg.AddExtension = true;
                dlg.OverwritePrompt = true;
                dlg.RestoreDirectory = true;

                var result = dlg.ShowDialog();

                if (result == DialogResult.OK)
                {
                    string json = familyProcessModel.GetJson();

                    using (StreamWriter outputFile = new StreamWriter(dlg.FileName))
                    {
                        outputFile.Write(json);
                    }
                }
            }
        }

        private void btnToFormula_Click(object sender, EventArgs e)
        {
            this.ClearLogs();
            ToFormulaSelected();
            FillData();
            this.ShowLogs();
        }
        /// <summary>
        /// Rebuilds every view from the document; the handlers above call it after each change
        /// because their ParameterData and tree contents no longer match the family.
        /// </summary>
        private void FillData()
        {
            this.txtFileName.Text = this._uiapp.Application.SharedParametersFilename;

            this._params = new List<ParameterData>();
            // Only parameters whose value can be changed are kept; the others appear neither in
            // the grid nor in the trees.
            foreach (FamilyParameter fpar in this._doc.FamilyManager.Parameters)
            {
                var pd = new ParameterData(fpar);
                if (pd.CanChangeValue)
                    this._params.Add(pd);
            }

            // Sorting by group, then by name, gives both the grid and the tree a stable order.
            this._params = this._params.OrderBy(p => p.ParameterGroup).ThenBy(p => p.ParameterName).ToList();

            using (this.tvt.TreeView.DeferRefresh())
            {
                // Fills tvt, which the designer leaves invisible, keyed by the parameter's group.
                this.tvt.TreeView.BeginUpdate();
                this._helper.Init();
                for (int i = 0, iLen = this._params.Count; i < iLen; i++)
                {
                    ParameterData pd = this._params[i];
                    this._helper.AddNewNode(pd.ParameterWithAttributes, pd, true, false, pd.ParameterGroup);
                }

                this._helper.SortAndUpdateCount(false);
                this.tvt.TreeView.EndUpdate();
            }

            this.grid.SuspendLayout();
            // Clearing the source first lets the grid regenerate its columns, which raises
            // Grid_AutoGeneratingColumn again.
            this.grid.DataSource = null;
            this.grid.AutoGenerateColumns = true;
            this.grid.ShowGroupedColumns = false;
            this.grid.ShowGroupPanel = false;

            // Groups the grid rows by the ParameterGroup property in ascending order; the group
            // panel itself stays hidden.
            var group_descriptor = new GroupDescriptor();
            group_descriptor.GroupNames.Add("ParameterGroup", System.ComponentModel.ListSortDirection.Ascending);
            this.grid.GroupDescriptors.Clear();
            this.grid.GroupDescriptors.Add(group_descriptor);

            // The handlers read Checked from these same ParameterData objects that the grid is
            // bound to.
            this.grid.DataSource = this._params;
            this.grid.ResumeLayout();

            this._shared = new List<SharedParameterData>();
            // Without a loaded definition file, _shared stays empty and tvt3 keeps the nodes from
            // its last fill.
            if (this._sharedParams.DefFile != null)
            {
                // Flattens every group of the shared file into one list, then sorts it by name
                // before building the tree.
                foreach (DefinitionGroup dg in this._sharedParams.DefFile.Groups)
                {
                    foreach (Definition def in dg.Definitions)
                    {
                        this._shared.Add(new SharedParameterData(def));
                    }
                }

                this._shared = this._shared.OrderBy(s => s.ParameterName).ToList();

                using (this.tvt3.TreeView.DeferRefresh())
                {
                    this.tvt3.TreeView.BeginUpdate();
                    this._helper3.Init();
                    for (int i = 0, iLen = this._shared.Count; i < iLen; i++)
                    {
                        SharedParameterData spd = this._shared[i];
                        // Nodes are grouped by the definition's group name in the shared file.
                        this._helper3.AddNewNode(spd.ParameterName, spd, true, false, spd.GroupName);
                    }

                    this._helper3.SortAndUpdateCount(false);
                    this.tvt3.TreeView.EndUpdate();
                }
            }
        }

        private void Grid_AutoGeneratingColumn(object sender, GridViewAutoGeneratingColumnEventArgs e)
        {
            switch (e.Column.HeaderText)
            {
                case "Checked":
                    e.Column.HeaderText = "";
                    e.Column.Width = 32;
                    break;
                case "ParameterName":
                    e.Column.HeaderText = "Name";
                    // The name column gets a fifth of the grid width, for example 147 pixels when
                    // the grid is 735 wide.
                    e.Column.Width = this.grid.Width / 5;
                    break;
                case "ParameterGroup":
                    e.Column.HeaderText = "Group";
                    break;
                case "InstanceColumn":
                    e.Column.HeaderText = "Instance";
                    e.Column.TextAlignment = ContentAlignment.MiddleCenter;
                    break;
                case "SharedColumn":
                    e.Column.HeaderText = "Shared";
                    e.Column.TextAlignment = ContentAlignment.MiddleCenter;
                    break;
                case "BuiltinColumn":
                    e.Column.HeaderText = "Built-in";
                    e.Column.TextAlignment = ContentAlignment.MiddleCenter;
                    break;
                case "ReadOnlyColumn":
                    e.Column.HeaderText = "Read-only";
                    e.Column.TextAlignment = ContentAlignment.MiddleCenter;
                    break;
                case "FormulaColumn":
                    e.Column.HeaderText = "Formula";
                    e.Column.TextAlignment = ContentAlignment.MiddleCenter;
                    break;
                case "TypeColumn":
                    e.Column.HeaderText = "Type";
                    break;
            }
        }

        /// <summary>
        /// Converts checked non-shared, writable parameters to shared ones and keeps any formula
        /// they had.
        /// </summary>
        private void UpgradeSelected()
        {
            // Reset at the start of each run so a group chosen in an earlier conversion does not
            // carry over.
            _defaultGroup = string.Empty;
            FamilyManager manager = this._doc.FamilyManager;

            foreach (ParameterData selected in this._params)
            {
                if (selected.Checked)
                {
                    ParameterData pd = selected;
                    // Holds the formula text, read before conversion because the shared parameter
                    // returned by MakeShared is a different object.
                    string temporaryParameterName = pd.FamilyParameterObj.Formula;

                    if (pd != null && pd.IsShared == false && pd.IsReadOnly == false)
                    {
                        pd = ParameterUtils.MakeShared(this._doc, pd, pd.ParameterName, ref _logs, ref this._sharedParams, ref this._defaultGroup);
                        if (temporaryParameterName.IsNotEmpty())
                        {
                            // Applied to the returned parameter, not the original one.
                            manager.SetFormula(pd.FamilyParameterObj, temporaryParameterName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each checked parameter is switched on its own, so one failure does not stop the rest.
        /// </summary>
        private void ToInstanceSelected()
        {
            FamilyManager manager = this._doc.FamilyManager;

            // Family Manager can set only parameters from the current family type.
            // Iterate checked parameters and logging errors if any.
            foreach (ParameterData pd in this._params)
            {
                if (pd.Checked)
                {
                    try
                    {
                        manager.MakeInstance(pd.FamilyParameterObj);
                    }
                    catch (Exception ex)
                    {
                        this._logs.Add(new LogModel(ex.Message, LogLevel.Error));
                    }
                }
            }
        }

        /// <summary>
        /// Moves checked shared parameters into another group by replacing each one and rebuilding
        /// it as shared under its old name.
        /// </summary>
        private void ToGroupSelected(ForgeTypeId group)
        {
            FamilyManager manager = this._doc.FamilyManager;

            foreach (ParameterData pd in this._params)
            {
                if (pd.Checked)
                {
                    var tmp = "TemporaryParamGroup".Translate();
                    // Non-shared parameters only get a warning and are left unchanged.
                    if (pd.IsShared == false)
                    {
                        this._logs.Add(new LogModel(string.Format("Can not change group for parameter: {0}".Translate(), pd.ParameterName), LogLevel.Warning));
                        continue;
                    }

                    var parameterName = pd.ParameterName;
                    var formula = pd.FamilyParameterObj.Formula;
                    // Formula and current-type value are captured before the parameter is
                    // replaced, to restore one of them afterwards.
                    var defaultValue = manager.CurrentType.ParseParameter(pd.FamilyParameterObj);
                    string parameterValue = defaultValue.ToString();

                    // Created under a temporary name so it can exist next to the original until
                    // that is removed; it then takes back the original name.
                    FamilyParameter param = manager.ReplaceParameter(pd.FamilyParameterObj, parameterName.ConcatWith("replacing"), group, pd.IsInstance);
                    manager.RemoveParameter(pd.FamilyParameterObj);
                    manager.RenameParameter(param, parameterName);

                    ParameterData tempPD = new ParameterData(param);
                    ParameterData newPD = ParameterUtils.MakeShared(_doc, tempPD, tempPD.ParameterName, ref _logs, ref _sharedParams, ref _defaultGroup);

                    // A formula wins over the saved value; the value is restored only when there
                    // was no formula.
                    if (formula.IsNotEmpty())
                    {
                        manager.SetFormula(newPD.FamilyParameterObj, formula);
                    }
                    else if (parameterValue.IsNotEmpty())
                    {
                        // Replace all family types with a new value
                        // if the newly created parameter has lost its formula.
                        foreach (FamilyType type in manager.Types)
                        {
                            // Switching CurrentType lets the value be written to each type in
                            // turn; the last type stays current afterwards.
                            manager.CurrentType = type;
                            ParameterExtension.SetParameter(
                                manager,
                                this._doc,
                                newPD.FamilyParameterObj,
                                defaultValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of ToInstanceSelected: errors are logged per parameter and the loop continues.
        /// </summary>
        private void ToTypeSelected()
        {
            FamilyManager manager = this._doc.FamilyManager;

            // Family Manager can set only parameters from the current family type.
            // Iterate checked parameters and logging errors if any.
            foreach (ParameterData pd in this._params)
            {
                if (pd.Checked)
                {
                    try
                    {
                        manager.MakeType(pd.FamilyParameterObj);
                    }
                    catch (Exception ex)
                    {
                        this._logs.Add(new LogModel(ex.Message, LogLevel.Error));
                    }
                }
            }
        }
        /// <summary>
        /// Toggles formulas: a checked parameter with a formula loses it, and one without gets a
        /// formula the user picks, starting from its current value.
        /// </summary>
        private void ToFormulaSelected()
        {
            FamilyManager manager = this._doc.FamilyManager;
            // CurrentType is read below, which needs at least one family type.
            if (manager.Types.Size == 0)
            {
                Messages.ShowInfo("No Types".Translate(), "Can not set formula if no types exist in a family.".Translate());
                return;
            }

            foreach (ParameterData pd in this._params)
            {
                if (pd.Checked)
                {
                    List<string> values = new List<string>();

                    if (pd.HasFormula)
                    {
                        // Setting the formula to null clears it, turning the parameter back into a
                        // plain value.
                        manager.SetFormula(pd.FamilyParameterObj, null);
                    }
                    else
                    {
                        if (pd != null)
                        {
                            var paramStr = manager.CurrentType.ParseParameterString(pd.FamilyParameterObj);
                            if (!paramStr.IsEmpty())
                            {
                                values.Add(paramStr);
                            }
                        }

                        // One dialog opens per checked parameter without a formula, prefilled with
                        // the current type's value as text.
                        ValueSelectForm frm = new ValueSelectForm
                        {
                            Values = values,
                            DefaultValue = manager.CurrentType.ParseParameterString(pd.FamilyParameterObj),
                            Title = string.Format("Formula for parameter: {0}", pd.ParameterName),
                            GroupText = "Define Formula".Translate()
                        };

                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                manager.SetFormulaValue(pd.FamilyParameterObj, frm.SelectedValue);
                            }
                            catch (Exception ee)
                            {
                                // Errors here are shown at once in a message box rather than added
                                // to the logs.
                                Messages.ShowError("Exception", ee.Message, null);
                            }
                        }

                    }
                }
            }
        }

        private void ClearLogs()
        {
            this._logs.Clear();
        }

        private void ShowLogs()
        {
            // Only non-empty logs open the window, so an action with no messages stays silent.
            if (this._logs != null && this._logs.Count > 0)
            {
                // A single shared log window is reused and refilled for each action.
                LogForm frm = LogForm.Instance;
                frm.GroupByType = true;
                frm.SetLogs(this._logs);
                frm.Show();
            }
        }

        /// <summary>
        /// Asks for a target group and moves the checked parameters into it.
        /// </summary>
        private void btnGroup_Click(object sender, EventArgs e)
        {
            this.ClearLogs();
            SharedParameterImportForm sfrm = new SharedParameterImportForm();
            sfrm.ShowDialog();
            // Cancelling leaves logs cleared but changes nothing and does not refresh.
            if (sfrm.DialogResult != DialogResult.OK)
            {
                return;
            }
            this.ToGroupSelected(sfrm.SelectedGroup);
            FillData();
            this.ShowLogs();
        }

        /// <summary>
        /// Reports differences between a JSON definition and the family without changing the
        /// document.
        /// </summary>
        private void btnCompare_Click(object sender, EventArgs e)
        {
            FamilyManager manager = this._doc.FamilyManager;

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = Locale._T("Import Parameter Definition");
            dlg.DefaultExt = "json";
            dlg.Filter = Locale._T("Parameter Definition (*.json)|*.json");
            dlg.AddExtension = true;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                using (StreamReader sr = new StreamReader(dlg.FileName))
                {
                    this.ClearLogs();
                    var familyProcessModel = FamilyProcessModel.LoadJson(sr.ReadToEnd());
                    var exports = familyProcessModel.ExportList;

                    List<ParameterData> comparison = new List<ParameterData>();

                    foreach (var pem in exports)
                    {
                        // Only the first family parameter with the name is considered; when it is
                        // missing, an error is logged.
                        var parameter = this._params.Where(p => p.ParameterName.IsEqualTo(pem.ParameterName)).FirstOrDefault();

                        if (parameter == null)
                        {
                            _logs.Add(new LogModel(string.Format("Parameter not found in family: {0}", pem.ParameterName), LogLevel.Error));
                        }
                        else
                        {
                            comparison.Add(parameter);
                        }

                        // Flags parameters that have a formula in the JSON but none in the family;
                        // the opposite case is not reported.
                        if (parameter != null && pem.Formula.IsNotEmpty() && parameter.FamilyParameterObj.Formula.IsEmpty())
                        {
                            _logs.Add(new LogModel(string.Format("Parameter formula is empty: {0}", parameter.ParameterName), LogLevel.Warning));
                        }
                    }

                    // Extra family parameters are looked for only when the counts differ: family
                    // A, B, C against JSON A, B, X reports X missing in the family, then 2 ≠ 3 and
                    // C missing in the JSON.
                    if (comparison.Count != this._params.Count)
                    {
                        foreach (var pd in this._params)
                        {
                            // Matching uses element ids, so parameters with the same name but
                            // different ids count as different.
                            if (comparison.Where(p => p.FamilyParameterObj.Id == pd.FamilyParameterObj.Id).FirstOrDefault() == null)
                            {
                                _logs.Add(new LogModel(string.Format("Parameter not found in JSON: {0}", pd.ParameterName), LogLevel.Error));
                            }
                        }
                    }

                    this.ShowLogs();
                }
            }
        }
    }
}
