/*
 * Runs the dialog where a user picks a level, a line style and a route template, edits the
 * template's list of rooms in a grid, checks that list and then draws or exports the routes. All
 * data lives in Controller and its UiModel. The form binds the active template's places to the
 * grid and writes user changes back through them. It also records a template mode (Unchanged,
 * Edit, Switch, Insert, Delete, Ignore), which drives the save button and the save prompt on
 * closing. Most grid rebinds follow one order: DisableEvents, ReloadDatagridView, EnableEvents,
 * then SelectRow, so only the final selection triggers SetControls, which re-validates the rows
 * and sets every button's state.
 */
#region NameSpaces
#region system

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;

#endregion

#region Internal

using Mitero.Library;
using Mitero.Library.Extensions;

#endregion
#region PathAnalyzer

using Mitero.RevitXT.Library.Extensions;

#endregion
#endregion

namespace Mitero.RevitXT.WPF.PathAnalyzerTool;

internal partial class PathAnalyzerForm : Form
{
    /// <summary>
    /// Row offsets passed to GetSelectedRowIndex and Controller.MovePath; -1 moves toward the top
    /// of the grid.
    /// </summary>
    private const int MOVE_UP = -1;
    private const int MOVE_DOWN = 1;
    /// <summary>
    /// Named values for the bool argument of AddTemplate, so call sites read as duplicate or empty
    /// instead of a bare true or false.
    /// </summary>
    private const bool T_DUPLICATE = true; // for readability, do not use directly
    private const bool T_EMPTY = false; // for readability, do not use directly
    /// <summary>
    /// When true, DgvPaths_OnCellContentClick and DgvPaths_RowStateChanged return at once, while
    /// DgvPaths_CellValueChanged does not check it. It is set around grid rebinds and programmatic
    /// selection so SetControls does not run on half-bound rows.
    /// </summary>
    private bool DisableGridEvents;

    /// <summary>
    /// Must be assigned before the form is shown, because Form_Load and nearly every handler
    /// dereference it without a null check.
    /// </summary>
    public Controllers.PathAnalyzerController Controller { get; set; }

    #region Constructor

    public PathAnalyzerForm()
    {
        // WindowHandle.FixDisplayScaling runs before InitializeComponent creates the controls and
        // WindowHandle.ScaleByDpi runs after, so the second call works on the designer layout.
        WindowHandle.FixDisplayScaling(this);
        InitializeComponent();
        WindowHandle.ScaleByDpi(this);

        // Lets the form's KeyDown handler see shortcuts before the focused control does; the
        // designer sets the same flag.
        KeyPreview = true;

        ControlLocalizator.Localize(this);
        // The title is the designer Tag passed through Locale._T, so it replaces the untranslated
        // designer Text.
        Text = Locale._T(Tag.ToString());
    }

    #endregion
    #region Events

    #region Form

    /// <summary>
    /// Starts in Unchanged mode so loading does not count as a modification. Levels load before
    /// templates because ReloadTemplates filters templates by Controller.GetSelectedLevel, and the
    /// saved default name for that level picks the active template. The grid is bound with events
    /// off; SelectRow on row 0 then runs with events on and fires RowStateChanged, which calls
    /// SetControls for the first time.
    /// </summary>
    private void Form_Load(object sender, EventArgs e)
    {
        Controller.UiModel.SetTemplateMode(Models.UiPathAnalyzerModel.Modify.Unchanged);

        LoadLevels();
        LoadLineStyles();
        ReloadTemplates(Controller.UiModel?.GetDefaultTemplateForCurrentLevel()?.Name);

        DisableEvents();
        ReloadDatagridView(dgvPaths, Controller.UiModel?.ActiveTemplate?.Places,
                           Controller.GetEmptyPath());
        EnableEvents();

        SelectRow(dgvPaths, 0, -1);
    }

    /// <summary>
    /// Asks only when UiModel reports unsaved template changes. Yes saves and closes, and No marks
    /// the mode Ignore and closes without saving. Cancel keeps the dialog open and calls
    /// Controller.Rollback. Events are disabled at the end so the flag-checking grid handlers do
    /// nothing while the form tears down.
    /// </summary>
    private void PathAnalyzerForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        #region Check current templates for changes

        if (Controller.UiModel.IsTemplateModified())
        {
            switch (MessageBox.Show(this, "Templates are not saved. Do you want to save them now?".Translate(),
                                    "Please confirm...".Translate(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes: SaveTemplates(); break;
                case DialogResult.No: Controller.UiModel.SetTemplateMode(Models.UiPathAnalyzerModel.Modify.Ignore); break;

                case DialogResult.Cancel:
                    e.Cancel = true;
                    Controller.Rollback();
                    return;
            }
        }

        #endregion

        DisableEvents();
    }

    #endregion

    #region Grid

    /// <summary>
    /// The grid is read-only in the designer, so a click on the Include check box does not toggle
    /// it. This handler flips the cell value itself and commits it, which raises CellValueChanged.
    /// </summary>
    private void DgvPaths_OnCellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        if (DisableGridEvents || e.RowIndex < 0) return;

        // don't change current (empty) template in any case
        if (dgvPaths.Rows[e.RowIndex].Cells["Id"].Value.ToString() == "0") return;

        if (dgvPaths.Columns[e.ColumnIndex].Name == "Include")
        {
            var cell = (DataGridViewCheckBoxCell)dgvPaths.Rows[e.RowIndex].Cells["Include"];
            cell.Value = !(bool)cell.Value;
            dgvPaths.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }

    /// <summary>
    /// Any value change marks the template as edited. Only an Include change re-runs
    /// ValidateRowsPaths and SetControls, because inclusion decides which rows conflict and how
    /// many rows are included.
    /// </summary>
    private void DgvPaths_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        Controller.UiModel.SetTemplateMode(Models.UiPathAnalyzerModel.Modify.Edit);

        // checkBox is used
        if (dgvPaths.Rows[e.RowIndex].Cells["Include"].ColumnIndex == e.ColumnIndex)
        {
            ValidateRowsPaths();
            SetControls(e.RowIndex);
        }
    }

    /// <summary>
    /// Refreshes the buttons whenever a row becomes selected, whether by the keyboard, the mouse or
    /// SelectRow with events enabled.
    /// </summary>
    private void DgvPaths_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
    {
        if (DisableGridEvents) return;

        // only if the row is selected
        if (e.Row.Selected && e.StateChanged == DataGridViewElementStates.Selected)
            // we will set controls based on current position, not only that the row is selected.
            SetControls(e.Row.Index);
    }

    #endregion
    #region key pressure

    /// <summary>
    /// Wired to the three combo boxes. While Ctrl is held, the typed character is blanked and
    /// marked handled, so Ctrl shortcuts do not also act as type-ahead in a combo box.
    /// </summary>
    private void PathAnalyzerForm_KeyPress(object sender, KeyPressEventArgs e)
    {
        if ((ModifierKeys & Keys.Control) == Keys.Control)
        {
            e.KeyChar = '\0';
            e.Handled = true;
        }
    }

    /// <summary>
    /// Form-level shortcuts, seen first because KeyPreview is on. ModifierKeys == Keys.Control
    /// requires Ctrl alone, so Ctrl+Shift+S does nothing. Each shortcut also needs its button
    /// enabled, so SetControls governs keys and buttons alike. The letter cases set Handled even
    /// without Ctrl, so the focused control's KeyDown never receives a plain S, D, I, R or E.
    /// </summary>
    private void PathAnalyzerForm_KeyDown(object sender, KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            // do not allow CTRL switch
            case Keys.ControlKey:
            {
                e.Handled = true;
                return;
            }

            // save template (not edit mode)
            case Keys.S:
            {
                if ((ModifierKeys == Keys.Control) && (btnTemplatesSaveTemplate.Enabled))
                    SaveTemplates();
                e.Handled = true;
                return;
            }

            // Duplicate template (not edit mode)
            case Keys.D:
            {
                if ((ModifierKeys == Keys.Control) && (btnTemplatesDuplicateTemplate.Enabled))
                    AddTemplate(T_DUPLICATE);
                e.Handled = true;
                return;
            }

            // Insert template (not edit mode)
            case Keys.I:
            {
                if ((ModifierKeys == Keys.Control) && (btnTemplatesAddTemplate.Enabled))
                    AddTemplate();
                e.Handled = true;
                return;
            }

            // Remove template (not edit mode)
            case Keys.R:
            {
                if ((ModifierKeys == Keys.Control) && (btnTemplatesDeleteTemplate.Enabled))
                    RemoveTemplate();
                e.Handled = true;
                return;
            }

            // Export from grid (not edit mode)
            case Keys.E:
            {
                if ((ModifierKeys == Keys.Control) && (btnPathsExport.Enabled))
                    Controller.ExportToCSV();
                e.Handled = true;
                return;
            }
            // Add path
            case Keys.Insert:
            {
                // Insert adds a room without any modifier check and regardless of whether the add
                // button is enabled.
                AddPath();
                e.Handled = true;
                return;
            }

            // Reload path
            case Keys.F5:
            {
                // F5 rebinds the grid from the active template's places.
                Reread();
                e.Handled = true;
                return;
            }
        }
    }

    /// <summary>
    /// Grid-only keys. Enter and Delete follow their buttons' enabled state. Up and Down move the
    /// row only when Ctrl alone is held; without it they return unhandled, so the grid's normal
    /// arrow navigation still works.
    /// </summary>
    private void DgvPaths_KeyDown(object sender, KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            // Edit path
            case Keys.Enter:
            {
                if (btnPathsEditPath.Enabled)
                    EditPath();
                e.Handled = true;
                return;
            }

            // Delete path
            case Keys.Delete:
            {
                if (btnPathsDeletePath.Enabled)
                    DeletePath();
                e.Handled = true;
                return;
            }

            // Reorder path: up
            case Keys.Up:
            {
                if (ModifierKeys != Keys.Control) return;

                if (btnPathsReorderUp.Enabled)
                    MovePath(MOVE_UP);
                e.Handled = true;
                return;
            }

            // Reorder path: down
            case Keys.Down:
            {
                if (ModifierKeys != Keys.Control) return;

                if (btnPathsReorderDown.Enabled)
                    MovePath(MOVE_DOWN);
                e.Handled = true;
                return;
            }

            // Space toggles Include on the bound item directly instead of through the cell, then
            // rebinds the grid so the change shows. The row to reselect comes from
            // GetSelectedRowIndex with offset 0. The column is the first visible non-Include
            // column in collection order. With no such column, no current row, or the placeholder
            // row (Id 0), nothing changes.
            case Keys.Space:
            {
                var item = dgvPaths?.CurrentRow?.DataBoundItem as Models.PathListModel;
                if (item != null)
                {
                    var roww = GetSelectedRowIndex(dgvPaths, 0);
                    var coll = -1;

                    foreach (DataGridViewColumn column in dgvPaths.Columns)
                    {
                        if (!column.Visible) continue;
                        if (column.Name == "Include") continue;

                        coll = column.Index;
                        break;
                    }

                    if (coll < 0)
                    {
                        e.Handled = true;
                        return;
                    }

                    if (roww < 0 || item.Id == 0L)
                    {
                        e.Handled = true;
                        return;
                    }

                    DisableEvents();

                    // change cell value
                    item.Include = !item.Include;
                    Controller.UiModel.SetTemplateMode(Models.UiPathAnalyzerModel.Modify.Edit);

                    // reload datagrid
                    ReloadDatagridView(dgvPaths, Controller.GetPaths(), Controller.GetEmptyPath());
                    EnableEvents();

                    // Reselecting with events enabled fires RowStateChanged, which runs
                    // SetControls for the toggled state.
                    SelectRow(dgvPaths, roww, coll);
                }

                e.Handled = true;
                return;
            }
        }
    }

    #endregion

    #region Template

    /// <summary>
    /// Raised only when the user picks an item, not when code sets SelectedItem, so ReloadTemplates
    /// does not loop back here. The choice becomes the level's default and its places are prepared.
    /// The mode becomes Switch and the grid is rebound to the new places.
    /// </summary>
    private void CmbSelectTemplate_SelectionChangeCommitted(object sender, EventArgs e)
    {
        Controller.UiModel.ActiveTemplate    = cmbSelectTemplate.SelectedItem as Models.PathAnalyzerTemplate;
        Controller.UiModel.SaveDefaultTemplateForCurrentLevel(Controller.UiModel.ActiveTemplate.Name);
        Controller.PreparePlaces(Controller.UiModel.ActiveTemplate);
        Controller.UiModel.SetTemplateMode(Models.UiPathAnalyzerModel.Modify.Switch);
        DisableEvents();
        ReloadDatagridView(dgvPaths, Controller.UiModel.ActiveTemplate.Places, Controller.GetEmptyPath());
        EnableEvents();

        SelectRow(dgvPaths, 0, -1);
    }

    #endregion
    #region Path

    /// <summary>
    /// The buttons share these methods with the keyboard shortcuts in the KeyDown handlers, so both
    /// routes behave alike.
    /// </summary>
    private void BtnPathsAddPath_Click(object sender, EventArgs e)      => AddPath();
    private void BtnPathsEditPath_Click(object sender, EventArgs e)     => EditPath();
    private void BtnPathsDeletePath_Click(object sender, EventArgs e)   => DeletePath();
    private void BtnPathsReorderUp_Click(object sender, EventArgs e)    => MovePath(MOVE_UP);
    private void BtnPathsReorderDown_Click(object sender, EventArgs e)  => MovePath(MOVE_DOWN);
    private void BtnPathsExport_Click(object sender, EventArgs e)       => Controller.ExportToCSV();
    private void BtnPathListReload_Click(object sender, EventArgs e)    => Reread();

    #endregion

    #region Template

    private void BtnTemplatesSaveTemplate_Click(object sender, EventArgs e)         => SaveTemplates();
    private void BtnTemplatesAddTemplate_Click(object sender, EventArgs e)          => AddTemplate();
    private void BtnTemplatesDuplicateTemplate_Click(object sender, EventArgs e)    => AddTemplate(T_DUPLICATE);
    private void BtnTemplatesDeleteTemplate_Click(object sender, EventArgs e)       => RemoveTemplate();

    #endregion

    private void BtnAnalysisRecalculate_Click(object sender, EventArgs e) => CalculatePathStatistics();

    /// <summary>
    /// Wraps the drawing in a Controller transaction named "PathOfTravelDraw", using the chosen
    /// line style. An ArgumentException from Execute rolls back and shows its message in a Revit
    /// TaskDialog. Any other exception rolls back, shows its message and leaves the dialog open.
    /// Only a successful Execute closes the form and commits.
    /// </summary>
    private void BtnCreatePath_Click(object sender, EventArgs e)
    {
        Controller.StartTransaction("PathOfTravelDraw");
        Controller.SetLineStyle(cmbSelectLineType.SelectedItem as Models.LineStyleModel);

        try
        {
            Controller.Execute();
        }
        catch (ArgumentException aex)
        {
            Controller.Rollback();
            using var td = new Autodesk.Revit.UI.TaskDialog("Cannot create all the paths!");

            td.MainInstruction = "All the paths between specified rooms cannot be created. Please check the obstacles.";
            td.CommonButtons   = Autodesk.Revit.UI.TaskDialogCommonButtons.Close;
            td.DefaultButton   = Autodesk.Revit.UI.TaskDialogResult.Close;
            td.MainContent     = aex.Message;

            td.Show();
            return;
        }
        catch (Exception ex)
        {
            Controller.Rollback();
            MessageBox.Show(this, ex.Message, "Error".Translate());
            return;
        }

        Close();

        if (Controller.UiModel.IsTemplateModified())
            if (Controller.UiModel.GetTemplateMode() != Models.UiPathAnalyzerModel.Modify.Ignore)
            {
                Controller.Commit();
                return;
            }

        Controller.Commit();
    }

    private void BtnCancel_Click(object sender, EventArgs e) => Close();

    #endregion
    #region Methods

    internal void DisableEvents() => DisableGridEvents = true;

    internal void EnableEvents() => DisableGridEvents = false;

    /// <summary>
    /// When the combo text equals its placeholder Tag text, no template is picked and nothing is
    /// saved. After Controller.SaveSettings, the mode returns to Unchanged and SetControls runs, so
    /// the save button turns off.
    /// </summary>
    private void SaveTemplates()
    {
        if (cmbSelectTemplate.Text == "Select template ...")
        {
            MessageBox.Show(this, "Template not selected. Please select existing template.".Translate(),
                            "Select template".Translate());
            return;
        }

        Controller.SaveSettings();
        Controller.UiModel.SetTemplateMode(Models.UiPathAnalyzerModel.Modify.Unchanged);
        SetControls(dgvPaths.CurrentRow.Index);
    }

    private void AddTemplate()          => AddTemplate(T_EMPTY);

    /// <summary>
    /// Repeats the name prompt until the name is valid and unused on the selected level; Cancel
    /// leaves without any change. Setting dialogResult to None forces another round. An empty name
    /// also reaches the existence check, but either failure alone repeats the prompt. For example,
    /// on a level holding "Default" and "A", entering "A" shows the already-exists message and asks
    /// again. Duplicating copies the grid's current paths into the new template.
    /// </summary>
    private void AddTemplate(bool duplicate)
    {
        DialogResult dialogResult;
        var newTemplateName     = string.Empty;
        var inputBoxDescription = duplicate ? "Duplicate template" : "Add new template";

        do
        {
            dialogResult = InputTemplateNameForm.Show(this, inputBoxDescription, out newTemplateName);

            if (dialogResult == DialogResult.Cancel) return;

            if (string.IsNullOrEmpty(newTemplateName) || (newTemplateName == "Select template ..."))
            {
                MessageBox.Show(this,
                                "Template name cannot be empty. Also \"Select template ...\" is not valid template name.".Translate(),
                                "Invalid name".Translate());
                dialogResult = DialogResult.None;
            }

            var existingTemplateId = Controller?.UiModel?.FindTemplateIdInLevelByName(newTemplateName,
                                                                                      Controller.GetSelectedLevel().Id.IntegerValueEx());
            // FindTemplateIdInLevelByName yields a non-negative id when the name exists on the
            // level. A null result, from a missing Controller or UiModel, counts as -1 and means
            // the name is free.
            if ((existingTemplateId ?? -1) >= 0)
            {
                MessageBox.Show(this,
                                string.Format("Template \"{0}\" already exist. Cannot overwrite.".Translate(), newTemplateName),
                                "Invalid name".Translate());
                dialogResult = DialogResult.None;
            }
        } while (dialogResult != DialogResult.OK);

        if (Controller.UiModel.Templates == null)
            Controller.UiModel.Templates = new List<Models.PathAnalyzerTemplate>();

        // here we need new object, becouse otherwise is used reference only and all changed to original.
        var newTemplate = new Models.PathAnalyzerTemplate(Controller.GetSelectedLevel()) { Name = newTemplateName };

        if (duplicate) newTemplate.Places = Models.PathListExtensions.CopyPlaces(Controller.GetPaths());

        Controller.UiModel.Templates.Add(newTemplate);

        // Because the new template is already in Templates, ReloadTemplates makes it active and
        // the level's default.
        ReloadTemplates(newTemplate);

        Controller.UiModel.SetTemplateMode(Models.UiPathAnalyzerModel.Modify.Insert);
        DisableEvents(); // very important
        ReloadDatagridView(dgvPaths, Controller.UiModel?.ActiveTemplate?.Places, Controller.GetEmptyPath());
        EnableEvents();
        SelectRow(dgvPaths, 0, -1); // very important
    }

    /// <summary>
    /// The index is the active template's position in the full Templates list, across all levels;
    /// it is turned into a position among the selected level's templates. After removal, that
    /// position picks the level's following template, clamped to its last one. For example, with
    /// three templates, removing index 2 leaves two, so index becomes 1. If the level has none
    /// left, a fresh template for the selected level is added, so one always exists.
    /// </summary>
    private void RemoveTemplate()
    {
        #region Ask

        if (MessageBox.Show(this, string.Format("Are you sure you want to delete selected template: \"{0}\"?".Translate(),
                                                Controller.UiModel.ActiveTemplate.Name),
                            "Please confirm...".Translate(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            return;

        #endregion

        var index = Controller?.UiModel?.FindTemplateId(Controller?.UiModel?.ActiveTemplate) ?? -1;
        if (index < 0) return;

        // remove item from list and operate with list instead of list items is more easier then throw all datasource object around
        Controller.UiModel.Templates.Remove(Controller.UiModel.ActiveTemplate);
        Controller.UiModel.SetTemplateMode(Models.UiPathAnalyzerModel.Modify.Delete);

        var levelId        = Controller.GetSelectedLevel().Id.IntegerValueEx();
        var levelIndex     = Controller.UiModel.Templates.Take(index).Count(x => x.Level.Id == levelId);
        var levelTemplates = Controller.UiModel.Templates.FindAll(x => x.Level.Id == levelId);

        if (levelTemplates.Count == 0)
        {
            var newTemplate = new Models.PathAnalyzerTemplate(Controller.GetSelectedLevel());
            Controller.UiModel.Templates.Add(newTemplate);
            levelTemplates.Add(newTemplate);
        }

        if (levelTemplates.Count <= levelIndex && levelTemplates.Count > 0)
            levelIndex = (levelTemplates.Count - 1);

        Controller.UiModel.ActiveTemplate = levelTemplates[levelIndex];
        Controller.UiModel.SaveDefaultTemplateForCurrentLevel(Controller.UiModel.ActiveTemplate.Name);
        ReloadTemplates(Controller.UiModel.ActiveTemplate);

        DisableEvents(); // very important
        ReloadDatagridView(dgvPaths, Controller.UiModel?.ActiveTemplate?.Places, Controller.GetEmptyPath());
        EnableEvents();
        SelectRow(dgvPaths, 0, -1); // very important
    }

    /// <summary>
    /// A null or empty name falls back to "Default". The template must match both the name and the
    /// selected level's Id. When none matches, the combo and the active template are left
    /// untouched.
    /// </summary>
    private void ReloadTemplates(string activeTemplateName)
    {
        if (string.IsNullOrEmpty(activeTemplateName)) activeTemplateName = "Default";

        if (Controller.UiModel?.Templates?.Count > 0)
        {
            var activeTemplate = Controller.UiModel.Templates
                                           .Find(x => (x.Name == activeTemplateName) &&
                                                          (x.Level.Id == Controller.GetSelectedLevel().Id.IntegerValueEx()));
            if (activeTemplate != null) ReloadTemplates(activeTemplate);
        }
    }

    /// <summary>
    /// Binds the combo to the templates of the selected level only. If that level has none, a new
    /// template for it is added and activated in place of the argument. Setting DataSource to null
    /// first forces a rebind even for an equal list. The template is selected, made active and
    /// stored as the level's default only when it is in Templates. PreparePlaces then runs on
    /// whatever ActiveTemplate holds.
    /// </summary>
    private void ReloadTemplates(Models.PathAnalyzerTemplate activeTemplate)
    {
        if (activeTemplate == null) return;

        if (Controller.UiModel?.Templates?.Count > 0)
        {
            var templates = Controller.UiModel.Templates.FindAll(x => x.Level.Id ==
                                                                      Controller.GetSelectedLevel().Id.IntegerValueEx());
            if (templates.Count == 0)
            {
                activeTemplate = new Models.PathAnalyzerTemplate(Controller.GetSelectedLevel());
                Controller.UiModel.Templates.Add(activeTemplate);
                templates = Controller.UiModel.Templates.FindAll(x => x.Level.Id ==
                                                                      Controller.GetSelectedLevel().Id.IntegerValueEx());
            }

            cmbSelectTemplate.BeginUpdate();
            cmbSelectTemplate.DataSource = null;
            cmbSelectTemplate.DataSource = templates; /* no null ref exception here */

            // and combobox datasource is using reference, no items copy -> active template in combobox and in list are the same
            if (Controller.UiModel.Templates.FindIndex(i => i == activeTemplate) >= 0)
            {
                cmbSelectTemplate.SelectedItem = activeTemplate;
                Controller.UiModel.ActiveTemplate = activeTemplate;
                Controller.UiModel.SaveDefaultTemplateForCurrentLevel(activeTemplate.Name);
            }

            cmbSelectTemplate.EndUpdate();
            Controller.PreparePlaces(Controller.UiModel.ActiveTemplate);
        }
    }

    /// <summary>
    /// DisplayMember and ValueMember are set before DataSource so items bind with level names.
    /// Clearing DataSource first forces a rebind. The controller's selected level is preselected
    /// when there is one.
    /// </summary>
    public void LoadLevels()
    {
        var levelsList                         = Controller.GetLevels();
        var defaultItem                        = Controller.GetSelectedLevel();

        cmbSelectLevel.BeginUpdate();
        cmbSelectLevel.DisplayMember = "Name";
        cmbSelectLevel.ValueMember   = "Id";
        cmbSelectLevel.DataSource    = null;
        cmbSelectLevel.DataSource    = levelsList;
        if (defaultItem != null) cmbSelectLevel.SelectedItem = defaultItem;
        cmbSelectLevel.EndUpdate();
    }

    /// <summary>
    /// Preselects the style named "Path of Travel Lines" if the list has it. Otherwise the combo
    /// keeps whatever item the binding selected.
    /// </summary>
    public void LoadLineStyles()
    {
        cmbSelectLineType.BeginUpdate();
        cmbSelectLineType.DataSource = null;
        cmbSelectLineType.DataSource = Controller.GetLineStyles();
        foreach (var lineStyle in Controller.GetLineStyles())
            if (lineStyle.LineStyleName == "Path of Travel Lines")
            {
                cmbSelectLineType.SelectedItem = lineStyle;
                break;
            }

        cmbSelectLineType.EndUpdate();
    }

    /// <summary>
    /// A null or empty data list binds the empty list instead, so the grid shows what
    /// Controller.GetEmptyPath returns rather than no rows. Rebinding regenerates the columns, so
    /// they are formatted again after every bind.
    /// </summary>
    internal void ReloadDatagridView(DataGridView dgv, List<Models.PathListModel> data, List<Models.PathListModel> empty)
    {
        dgv.DataSource = null;

        if (data == null || data.Count == 0)
            dgv.DataSource = empty;
        else
            dgv.DataSource = data;

        FormatColumnsPaths();
    }

    /// <summary>
    /// Include, RoomNumber, RoomName and ControlPointCoordinates are shown at display positions 0
    /// to 3, with the last one filling the remaining width, and every other column is hidden.
    /// displayIndex counts every column visited, so a hidden column gets the number of columns
    /// handled before it.
    /// </summary>
    internal void FormatColumnsPaths()
    {
        dgvPaths.RowHeadersVisible = false;

        var displayIndex = 0;

        foreach (DataGridViewColumn column in dgvPaths.Columns)
            switch (column.Name)
            {
                case "Include":
                    column.AutoSizeMode       = DataGridViewAutoSizeColumnMode.AllCells;
                    column.Visible            = true;
                    column.DisplayIndex       = 0;
                    displayIndex++;
                    break;
                case "RoomNumber":
                    column.AutoSizeMode       = DataGridViewAutoSizeColumnMode.AllCells;
                    column.Visible            = true;
                    column.DisplayIndex       = 1;
                    displayIndex++;
                    break;
                case "RoomName":
                    column.AutoSizeMode       = DataGridViewAutoSizeColumnMode.AllCells;
                    column.Visible            = true;
                    column.DisplayIndex       = 2;
                    displayIndex++;
                    break;
                case "ControlPointCoordinates":
                    column.AutoSizeMode       = DataGridViewAutoSizeColumnMode.Fill;
                    column.Visible            = true;
                    column.DisplayIndex       = 3;
                    displayIndex++;
                    break;

                default:
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    column.Visible = false;
                    column.DisplayIndex = displayIndex;
                    displayIndex++;
                    break;
            }
    }

    /// <summary>
    /// Colors rows and returns a count that SetControls only tests against zero. Rows are walked in
    /// grid order and grouped while consecutive rows share the same ControlPointCoordinates text. A
    /// group with exactly one included row is left alone; in any other group, every included row
    /// turns red and adds to errors. For example, rows A, B and C with equal coordinates, A and B
    /// included: at B both turn red and errors is 2; at C they are marked again and errors reaches
    /// 4. A placeholder row (Id 0) among other rows is greyed and also counted.
    /// </summary>
    internal int ValidateRowsPaths()
    {
        const string consistencyColumnName = "ControlPointCoordinates";
        var rows    = new List<DataGridViewRow>();
        var errors = 0;

        foreach (DataGridViewRow row in dgvPaths.Rows)
        {
            if (row.Cells["Id"].Value == null) continue;

            // formatting empty row
            if (dgvPaths.Rows.Count > 1 && row.Cells["Id"].Value.ToString() == "0")
            {
                row.DefaultCellStyle.BackColor          = Color.LightGray;
                row.DefaultCellStyle.SelectionForeColor = Color.White;
                row.DefaultCellStyle.SelectionBackColor = Color.LightGray;
                errors++;
                continue;
            }

            // reset empty row cell's formatting
            row.DefaultCellStyle.ForeColor          = Color.Empty;
            row.DefaultCellStyle.SelectionForeColor = Color.Empty;
            row.DefaultCellStyle.SelectionBackColor = Color.Empty;

            // formatting empty row if it is only one
            if ((dgvPaths.Rows.Count == 1) && (row.Cells["Id"].Value.ToString() == "0"))
            {
                row.DefaultCellStyle.BackColor = Color.White;
                row.DefaultCellStyle.SelectionBackColor = Color.White;
                continue;
            }

            // formatting consistency error
            if ((rows.Count == 0) || ((string)rows.Last().Cells[consistencyColumnName].Value ==
                                      (string)row.Cells[consistencyColumnName].Value))
            {
                rows.Add(row);

                if (rows.Count <= 1) continue;

                // True when exactly one row of the group is included, which is the allowed case.
                var count = rows.Count(x => (bool)x.Cells["Include"].Value) == 1;

                foreach (var groupRow in rows)
                    if (count || !(bool)groupRow.Cells["Include"].Value) continue;
                    else
                    {
                        groupRow.DefaultCellStyle.ForeColor          = Color.Red;
                        groupRow.DefaultCellStyle.SelectionForeColor = Color.White;
                        groupRow.DefaultCellStyle.SelectionBackColor = Color.Red;
                        errors++;
                    }
            }
            else
                rows = new List<DataGridViewRow> { row };
        }

        return errors;
    }

    /// <summary>
    /// Derives every button state afresh from the template combo, the grid rows and UiModel,
    /// keeping no state between calls. It also re-runs ValidateRowsPaths, which refreshes the row
    /// colors.
    /// </summary>
    internal void SetControls(int currentRowIndex)
    {
        #region Initialization

        var count                   = dgvPaths.Rows.Count;
        var existingIsDefaultOnly   = false;
        var currentRowIsNotEmpty    = false;
        var firstRowIsSelected      = false;
        var lastRowIsSelected       = false;
        var multiplesRowsAreSelect  = false;
        var onlyEmptyRowIsListed    = true;
        var rowsAreConsistent       = false;
        var rowsIncludedCount       = 0;
        #endregion

        #region Template conditions

        if (cmbSelectTemplate.Items.Count == 1)
            if (cmbSelectTemplate.Items[0] is Models.PathAnalyzerTemplate template)
                existingIsDefaultOnly = template.Name == "Default";

        #endregion
        #region Datagrid conditions

        // A negative index is read as the first row.
        if (currentRowIndex < 0) currentRowIndex = 0;

        if (count > 0)
        {
            // current row conditions
            currentRowIsNotEmpty      = dgvPaths.Rows[currentRowIndex].Cells["Id"].Value != null &&
                                        dgvPaths.Rows[currentRowIndex].Cells["Id"].Value.ToString() != "0";
            firstRowIsSelected        = dgvPaths.Rows[0].Selected;
            lastRowIsSelected         = dgvPaths.Rows[dgvPaths.Rows.Count - 1].Selected;
            multiplesRowsAreSelect    = dgvPaths.Rows.OfType<DataGridViewRow>().Any(x => x.Selected);
            rowsAreConsistent         = (ValidateRowsPaths() == 0);
            // A null Include value counts as not included.
            rowsIncludedCount         = dgvPaths.Rows.Cast<DataGridViewRow>().Count(x => (bool?)x.Cells["Include"].Value ?? false);
            // True when the grid holds a single row and it is the placeholder.
            onlyEmptyRowIsListed      = count == 1 && !currentRowIsNotEmpty;
        }

        #endregion
        #region Enabling/Disabling controls

        // The level cannot be changed while Controller.IsPlanView reports true.
        cmbSelectLevel.Enabled              = !Controller.IsPlanView();

        btnTemplatesSaveTemplate.Enabled    = Controller.UiModel.IsTemplateModified();

        // nothing to duplicate while only the empty row is listed
        btnTemplatesDuplicateTemplate.Enabled
            = !onlyEmptyRowIsListed;

        // the only default template without paths cannot be deleted
        btnTemplatesDeleteTemplate.Enabled
            = !(onlyEmptyRowIsListed && existingIsDefaultOnly);

        #region

        // list is empty or row is empty
        btnPathsEditPath.Enabled            = count > 0 & currentRowIsNotEmpty;
        // list is empty or row is empty
        btnPathsDeletePath.Enabled          = count > 0 & currentRowIsNotEmpty;
        // at least two lines, a row is selected and it is not the first one,
        // current row is not empty
        btnPathsReorderUp.Enabled           = count > 1 && !firstRowIsSelected && multiplesRowsAreSelect && currentRowIsNotEmpty;

        // at least two lines, a row is selected and it is not the last one,
        // current row is not empty
        btnPathsReorderDown.Enabled         = count > 1 && !lastRowIsSelected && multiplesRowsAreSelect && currentRowIsNotEmpty;

        // list is empty or row is empty
        btnPathsExport.Enabled              = count > 0 & currentRowIsNotEmpty;

        #endregion

        // Both analysis and drawing need a conflict-free grid and at least two included rows. For
        // example, three rows with two included at distinct coordinates enable both, while a
        // single included row leaves both off.
        btnAnalysisRecalculate.Enabled      = rowsAreConsistent && (rowsIncludedCount > 1);

        // allow drawing when conditions are met
        btnCreatePath.Enabled               = rowsAreConsistent && (rowsIncludedCount > 1);

        #endregion
        #region Hide results (force recalculating)

        // Any unsaved template change hides the last distance and time, so stale figures are not
        // shown; they reappear only after CalculatePathStatistics.
        if (Controller.UiModel.IsTemplateModified())
        {
            lblResultDistance.Text    = "0 m";
            lblResultTime.Text        = "0 seconds";
            lblResultDistance.Visible = false;
            lblResultTime.Visible     = false;
            lblDistance.Visible       = false;
            lblTime.Visible           = false;
        }

        #endregion
    }

    /// <summary>
    /// Returns the current row's index moved by direction, or -1 when there is no current or
    /// selected row or the result falls outside the grid. The +1 converts to a one-based position
    /// for the range test. For example, with 5 rows and the current row at index 4, direction 1
    /// gives 6, which is above 5, so -1 is returned. With the current row at index 1 and direction
    /// -1, the position is 1, returned as index 0.
    /// </summary>
    private int GetSelectedRowIndex(DataGridView dgv, int direction)
    {
        if (dgv.CurrentRow != null && dgv.SelectedRows.Count > 0)
        {
            var recordsCount      = dgv.Rows.Count;
            var currentRowIndex   = dgv.CurrentCell.RowIndex + direction + 1;

            if (currentRowIndex < 1 || currentRowIndex > recordsCount) return -1;

            if (currentRowIndex < 1) currentRowIndex = 1;
            if (currentRowIndex > recordsCount) currentRowIndex = recordsCount;
            return currentRowIndex - 1;
        }
        return -1;
    }

    /// <summary>
    /// ClearSelection runs with events forced off, then the caller's flag is restored before the
    /// new row is selected. So when events are enabled, the selection alone fires RowStateChanged
    /// and SetControls. A negative column index, or one above the row's cell count, falls back to
    /// the Include column. On an empty grid the method only clears the selection.
    /// </summary>
    internal void SelectRow(DataGridView dgv, int rowIndex, int colIndex)
    {
        // most of dgv focusing/selecting controls are artificial (specified row/column focus)
        // That's why, do not trigger any event - no matter, if the interface events are disabled or not

        var currentDisableEvents = DisableGridEvents;
        DisableEvents();
        dgv.ClearSelection();
        DisableGridEvents = currentDisableEvents;

        if (dgv.Rows.Count == 0) return;
        if (rowIndex < 0) rowIndex = 0;
        if (dgv.Rows.Count < rowIndex) rowIndex = dgv.Rows.Count;
        if (colIndex > dgv.Rows[rowIndex].Cells.Count || colIndex < 0)
            colIndex = dgv.Rows[rowIndex].Cells["Include"].ColumnIndex;

        dgv.Rows[rowIndex].Selected = true;
        dgv.CurrentCell = dgv[colIndex, rowIndex];
    }

    private void PrepareRoomEditorForm() => PrepareRoomEditorForm(null);

    /// <summary>
    /// A null editItem means adding; otherwise SelectRoomForm edits that path. Only a Level object
    /// in the level combo is used, and it is looked up again in Controller.GetLevels by Id. Rooms
    /// come from that level, and fewer than two stop with a message. The room combo is filled
    /// before the dialog opens, and in edit mode the room whose Id equals the path's Id is
    /// preselected.
    /// </summary>
    private void PrepareRoomEditorForm(Models.PathListModel editItem)
    {
        IEnumerable<Autodesk.Revit.DB.Architecture.Room> rooms = null;

        // Prepare specified level
        if (cmbSelectLevel.SelectedItem is Autodesk.Revit.DB.Level selectedLevel)
        {
            var level = Controller.GetLevels().Find(x => x.Id == selectedLevel.Id);
            if (level == null) return;

            rooms = Controller.GetRoomsFromLevel(level.Id.IntegerValueEx());

            if (rooms is null || rooms.Count() < 2)
            {
                MessageBox.Show(this, "View must contain at least 2 rooms to draw a path of travel.".Translate(),
                                "No rooms".Translate());
                return;
            }

            using var form = new SelectRoomForm(this, editItem) { StartPosition = FormStartPosition.CenterParent };
            var newRooms = Models.ListBoxRoomModel.Cast(rooms);

            form.cbRoom.BeginUpdate();
            form.cbRoom.DisplayMember = "DisplayName";
            form.cbRoom.ValueMember = "Id";
            form.cbRoom.DataSource = null;
            form.cbRoom.DataSource = newRooms;

            // recover the edited room as the selected item
            if (form.GetEditMode())
            {
                var room = newRooms.Find(x => x.Id == editItem.Id);
                if (room != null)
                    form.cbRoom.SelectedItem = room;
            }

            form.cbRoom.EndUpdate();

            form.ShowDialog(this);
        }
    }

    internal void AddPath() => PrepareRoomEditorForm();

    /// <summary>
    /// The message shows only when there is no current row. A current row bound to anything other
    /// than a path does nothing.
    /// </summary>
    internal void EditPath()
    {
        if ((dgvPaths != null) && (dgvPaths.CurrentRow != null))
        {
            if (dgvPaths.CurrentRow.DataBoundItem is Models.PathListModel editItem)
                PrepareRoomEditorForm(editItem);
            return;
        }

        MessageBox.Show(this, "Please select the room you want to edit.".Translate(),
                        "Room not selected".Translate());
    }

    /// <summary>
    /// Plays the exclamation sound and stops when there is no current or selected row, or when the
    /// row is the placeholder (Id 0). After Controller.DelPath, the grid is rebound and the same
    /// index is reselected, stepped back when it is past the end. For example, deleting index 2 of
    /// three rows leaves two, so index 1 is selected.
    /// </summary>
    internal void DeletePath()
    {
        if (dgvPaths.CurrentRow != null)
        {
            var rowIndex      = GetSelectedRowIndex(dgvPaths, 0);
            var colIndex      = dgvPaths.CurrentCell.ColumnIndex;
            if (rowIndex < 0)
            {
                SystemSounds.Exclamation.Play();
                return;
            }

            var path          = (Models.PathListModel)dgvPaths.CurrentRow.DataBoundItem;
            if (path.Id == 0L)
            {
                SystemSounds.Exclamation.Play();
                return;
            }

            DisableEvents();

            // the original object (the same as in dgv) is changed here
            Controller.DelPath(path);

            // reload datagrid
            ReloadDatagridView(dgvPaths, Controller.GetPaths(), Controller.GetEmptyPath());
            EnableEvents();

            // only the empty row is left
            if ((dgvPaths.Rows.Count <= 1) && (dgvPaths.Rows[0].Cells["Id"].Value.ToString().ToLongEx() == 0L))
            {
                SetControls(0);
                return;
            }

            if (rowIndex >= dgvPaths.Rows.Count)
                rowIndex--;

            if (rowIndex < 0)
                rowIndex = 0;

            SelectRow(dgvPaths, rowIndex, colIndex);
        }
        else
            SystemSounds.Exclamation.Play();
    }

    /// <summary>
    /// newRowIndex is computed before the move and is where the item lands, so reselecting it keeps
    /// the moved row current. A move past either end beeps. Without a current cell, the column
    /// defaults to 1. The placeholder row is never moved.
    /// </summary>
    internal void MovePath(int direction)
    {
        if (direction == 0) return;

        var newRowIndex = GetSelectedRowIndex(dgvPaths, direction);
        var colIndex    = dgvPaths?.CurrentCell?.ColumnIndex ?? 1;

        if (newRowIndex < 0)
        {
            SystemSounds.Exclamation.Play();
            return;
        }

        if (dgvPaths?.CurrentRow?.DataBoundItem is not Models.PathListModel item || item.Id == 0) return;

        DisableEvents();

        // the original object (the same as in dgv) is changed here
        Controller.MovePath(item, direction);

        // reload datagrid with new settings
        ReloadDatagridView(dgvPaths, Controller.GetPaths(), Controller.GetEmptyPath());
        EnableEvents();
        SelectRow(dgvPaths, newRowIndex, colIndex);
    }

    /// <summary>
    /// Keeps the current column if there is one, else the Include column, else the first visible
    /// column. It then rebinds from ActiveTemplate.Places and selects the first row.
    /// </summary>
    internal void Reread()
    {
        var collIndex = dgvPaths?.CurrentCell?.ColumnIndex ?? -1;

        if (collIndex == -1)
            if (dgvPaths?.Columns["Include"] != null)
                collIndex = dgvPaths.Columns["Include"].Index;

        if (collIndex == -1)
            foreach (DataGridViewColumn column in dgvPaths?.Columns)
                if (column.Visible)
                {
                    collIndex = column.Index;
                    break;
                }

        ReloadDatagridView(dgvPaths, Controller.UiModel?.ActiveTemplate?.Places, Controller.GetEmptyPath());

        if (collIndex >= 0) SelectRow(dgvPaths, 0, collIndex);
    }

    /// <summary>
    /// Controller.Calculate returns an object that is disposed once its display strings are copied
    /// to the labels. Events stay off while the labels change.
    /// </summary>
    private void CalculatePathStatistics()
    {
        DisableEvents();

        var pathAnalysis = Controller.Calculate();
        lblResultDistance.Text = pathAnalysis.DisplayDistance;
        lblResultTime.Text = pathAnalysis.DisplayTravelTime;
        lblResultDistance.Visible = true;
        lblResultTime.Visible = true;
        lblDistance.Visible = true;
        lblTime.Visible = true;

        pathAnalysis.Dispose();

        EnableEvents();
    }

    #endregion
}
