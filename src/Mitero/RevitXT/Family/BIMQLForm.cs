/*
 * Hosts the query dialog around a SpreadsheetGear workbook view. The constructor localizes the
 * form, captures the Revit selection and creates a BIMQLController. It also localizes the
 * sheet-name texts that the apply code uses to route sheets, and runs an initial query when
 * elements are selected. Buttons change the query text and call RefreshBQL, apply sheets through
 * ApplyInstances, save or open workbooks, reformat cells, and manage presets held in the
 * controller's UiModel. Every workbook touch is bracketed by GetLock and ReleaseLock. Closing
 * detaches the handlers, saves form placement and settings, and calls the controller's Cleanup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.Library.Extensions;
using Mitero.Library.Forms;
using Mitero.Library.Utilities;
using Mitero.RevitXT.Family.Controllers;
using Mitero.RevitXT.Family.Models;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Properties;
using SpreadsheetGear;
using Color = System.Drawing.Color;
using Label = System.Windows.Forms.Label;
using ToolStripItem = System.Windows.Forms.ToolStripItem;
using WorkbookView = SpreadsheetGear.Windows.Forms.WorkbookView;
using Button = System.Windows.Forms.Button;
using Form = System.Windows.Forms.Form;
using CheckBox = System.Windows.Forms.CheckBox;
using ContextMenuStrip = System.Windows.Forms.ContextMenuStrip;
using FormClosingEventArgs = System.Windows.Forms.FormClosingEventArgs;
using FormClosedEventArgs = System.Windows.Forms.FormClosedEventArgs;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using Keys = System.Windows.Forms.Keys;
using EventHandler = System.EventHandler;
using DialogResult = System.Windows.Forms.DialogResult;
using SplitButton = Mitero.Library.Components.SplitButton;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using TelerikUtilities = Mitero.Library.Components.TelerikUtilities;
using StringExtensions = Mitero.Library.Extensions.StringExtensions;
using File = System.IO.File;

namespace Mitero.RevitXT.Family
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public partial class BIMQLForm : Form
    {
        private UIApplication _uiapp;
        private UIDocument _uidoc;
        /// <summary>
        /// Set from the active UI document in the constructor, after the controller has been
        /// created.
        /// </summary>
        private Document _doc;
        private BIMQLController _controller;
        /// <summary>
        /// Created on first use in SelectCategory and reused on later opens, so its earlier choices
        /// persist. It is disposed when the form closes.
        /// </summary>
        private DataLinkCategoryForm _categoryForm;

        /// <summary>
        /// Set by RefreshSchedule once a schedule view has been read.
        /// </summary>
        private bool _existingSchedule;
        /// <summary>
        /// The elements selected in Revit when the form opened. A lone element without a category
        /// is dropped.
        /// </summary>
        private List<Element> _selection;
        /// <summary>
        /// True only while the constructor runs.
        /// </summary>
        private bool _loading;

        /// <summary>
        /// These hold localized sheet names filled in the constructor. ApplyInstances matches sheet
        /// names against them with Contains or equality, so the refresh code must name sheets with
        /// the same texts.
        /// </summary>
        private string _materialsConst = string.Empty;
        private string _worksetsConst = string.Empty;
        private string _filtersConst = string.Empty;
        private string _typesConst = string.Empty;
        private string _projectInfoConst = string.Empty;
        private string _materialValidationRange = string.Empty;
        private string _scheduleConst = string.Empty;
        private string _pbiConst = string.Empty;

        private IContainer components;
        /// <summary>
        /// The spreadsheet view. All reads and writes go through its lock.
        /// </summary>
        private SpreadsheetGear.Windows.Forms.WorkbookView xlsInst;
        private AutoCompleteTextBox txtBIMQL;
        private Label label4;
        private ThreeStateTreeView TreeView;
        private Button btnRefresh;
        private Button btnSelectCategory2;
        private VerticalSeparator verticalSeparator2;
        private VerticalSeparator verticalSeparator1;
        private SplitButton btnPresets;
        private ContextMenuStrip ctxPresets;
        private System.Windows.Forms.ToolStripMenuItem btnSavePreset;
        private System.Windows.Forms.ToolStripMenuItem btnDeletePreset;
        private System.Windows.Forms.ToolStripMenuItem btnExportPresets;
        private System.Windows.Forms.ToolStripMenuItem btnImportPresets;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private SplitButton btnSchedules;
        private ContextMenuStrip ctxSchedules;
        private System.Windows.Forms.ToolStripMenuItem btnSelectScheduleCategory;
        private System.Windows.Forms.ToolStripMenuItem btnAllSchedules;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private SplitButton btnFormat;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnShiftLeft;
        private Button btnShiftRight;
        private Button btnFind;
        private SplitButton btnApplyClose;
        private System.Windows.Forms.Label label1;
        private SplitButton btnColorCode;
        private Button btnSaveXls;
        private Button btnOpenXls;
        private VerticalSeparator verticalSeparator3;
        private System.Windows.Forms.Label label2;
        private SplitButton btnApply;
        private Button btnSelectClose;
        private Button btnClose;
        private ContextMenuStrip ctxColorCode;
        private ContextMenuStrip ctxFormat;
        private System.Windows.Forms.ToolStripMenuItem btnText;
        private System.Windows.Forms.ToolStripMenuItem btnGeneral;
        private System.Windows.Forms.ToolStripMenuItem btnAci;
        private System.Windows.Forms.ToolStripMenuItem btnRed;
        private System.Windows.Forms.ToolStripMenuItem btnGreen;
        private System.Windows.Forms.ToolStripMenuItem btnBlue;
        private System.Windows.Forms.ToolStripMenuItem btnRedGreen;
        private System.Windows.Forms.ToolStripMenuItem btnRedYellow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem btnClearColor;
        private ContextMenuStrip ctxApply;
        private ContextMenuStrip ctxApplyClose;
        private System.Windows.Forms.ToolStripMenuItem btnApplyMenu;
        private System.Windows.Forms.ToolStripMenuItem btnApplyLocationMenu;
        private System.Windows.Forms.ToolStripMenuItem btnApplyCloseMenu;
        private System.Windows.Forms.ToolStripMenuItem btnApplyCloseLocationMenu;
        private System.Windows.Forms.Label label3;
        private VerticalSeparator verticalSeparator4;
        private System.Windows.Forms.Label label5;
        private CheckBox chkOneSheet;

        /// <summary>
        /// Steps run in a fixed order. Display scaling is fixed before InitializeComponent and DPI
        /// scaling after it. Tooltips are localized next. Then the Revit context, the controller
        /// and the sheet-name texts are set up, and only after that can the initial query run.
        /// </summary>
        public BIMQLForm(UIApplication uiapp)
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            this._loading = true;
            SizableForm.Instance.PlaceForm(this);

            this.FormBorderStyle = FormBorderStyle.Sizable;
            ControlLocalizator.Localize(this);
            // The window title is the localized text of the designer-set Tag.
            this.Text = Mitero.Library.Locale._T(Tag.ToString());

            this.toolTip.SetToolTip(this.btnSelectCategory2, StringExtensions.Translate("Select categories and properties to populate spreadsheet."));
            this.toolTip.SetToolTip(this.btnApplyClose, StringExtensions.Translate("Refresh spreadsheet using current query."));

            this.toolTip.SetToolTip(this.btnPresets, StringExtensions.Translate("Select or manage preset queries to populate spreadsheet."));
            this.toolTip.SetToolTip(this.btnSchedules, StringExtensions.Translate("Select schedule to populate spreadsheet."));

            this.toolTip.SetToolTip(this.btnFormat, StringExtensions.Translate("Choose format for selected cells."));
            this.toolTip.SetToolTip(this.btnShiftLeft, StringExtensions.Translate("Move selected columns left."));
            this.toolTip.SetToolTip(this.btnShiftRight, StringExtensions.Translate("Move selected columns right."));
            this.toolTip.SetToolTip(this.btnFind, StringExtensions.Translate("Find and replace text."));

            this.toolTip.SetToolTip(this.btnSaveXls, StringExtensions.Translate("Save spreadsheet."));
            this.toolTip.SetToolTip(this.btnOpenXls, StringExtensions.Translate("Open spreadsheet."));

            this.toolTip.SetToolTip(this.btnApply, StringExtensions.Translate("Apply properties from spreadsheet to elements in active model."));
            this.toolTip.SetToolTip(this.btnApplyClose, StringExtensions.Translate("Apply properties from spreadsheet to elements in active model and close the dialog."));
            this.toolTip.SetToolTip(this.btnSelectClose, StringExtensions.Translate("Select active cells instances in the model and close the dialog."));
            this.toolTip.SetToolTip(this.btnClose, StringExtensions.Translate("Close the dialog."));

            this.btnAci.ToolTipText = StringExtensions.Translate("Override element color using ACI.");
            this.btnRed.ToolTipText = StringExtensions.Translate("Override element color using Red gradient.");
            this.btnGreen.ToolTipText = StringExtensions.Translate("Override element color using Green gradient.");
            this.btnBlue.ToolTipText = StringExtensions.Translate("Override element color using Blue gradient.");
            this.btnRedGreen.ToolTipText = StringExtensions.Translate("Override element color using Red to Green gradient.");
            this.btnRedYellow.ToolTipText = StringExtensions.Translate("Override element color using Red to Yellow gradient.");
            this.btnClearColor.ToolTipText = StringExtensions.Translate("Reset color overrides for elements.");

            this.btnApplyMenu.ToolTipText = StringExtensions.Translate("Apply spreadsheet values.");
            this.btnApplyLocationMenu.ToolTipText = StringExtensions.Translate("Apply spreadsheet values and update location.");
            this.btnApplyCloseMenu.ToolTipText = StringExtensions.Translate("Apply spreadsheet values and close the dialog.");
            this.btnApplyCloseLocationMenu.ToolTipText = StringExtensions.Translate("Apply spreadsheet values, update location and close the dialog.");

            SizableForm.Instance.PlaceForm(this);
            this._uiapp = uiapp;
            this._uidoc = this._uiapp.ActiveUIDocument;
            // The current Revit selection is copied once here and not refreshed while the form is
            // open.
            this._selection = this._uidoc.Selection.GetElements(this._uidoc.Document).Cast<Element>().ToList();
            this._controller = new BIMQLController(this._uiapp);

            // A single selected element with no category is discarded, so no Selection query is
            // started for it.
            if (this._selection.Count == 1 && this._selection[0].Category == null)
                this._selection.Clear();

            this._doc = this._uidoc.Document;
            this._materialsConst = Mitero.Library.Locale._T("Materials");
            this._worksetsConst = Mitero.Library.Locale._T("Worksets");
            this._typesConst = Mitero.Library.Locale._T("Types");
            this._scheduleConst = Mitero.Library.Locale._T("Schedule");
            this._pbiConst = Mitero.Library.Locale._T("Mitero Toolkit for Power BI");
            this._filtersConst = Mitero.Library.Locale._T("Filters");
            this._projectInfoConst = Mitero.Library.Locale._T("Project Information");

            TelerikUtilities.SetGlobalTheme();

            this.xlsInst.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            this.txtBIMQL.KeyDown += txtSQL_KeyDown;
            txtBIMQL.Values = GetAutoCompleteValues();
            // Both selection lists are reset to empty before the initial query runs.
            this._controller.SelectedInstanceCategories = new List<CategoryData2>();
            this._controller.SelectedParameters = new List<DataLinkParameterModel>();

            if (this._selection.Count > 0) {
                // Example: the query text becomes "SELECT * FROM" plus a space and the localized
                // "Selection" text. RefreshElements recognizes that category name as a request for
                // the captured selection.
                txtBIMQL.Text = "SELECT * FROM".AddSpace().ConcatWith(Locale._T("Selection"));
                RefreshBQL(null, null, false);
            }

            LoadPresets();
            LoadSchedules();
            // Set while _loading is still true, before the flag is cleared on the next line.
            this.chkOneSheet.Checked = this._controller.UiModel.OneSheet;
            this._loading = false;
        }

        private void RadRibbonBar1_LayoutModeChanged(object sender, EventArgs e)
        {

        }

        private void BIMQLForm_Shown(object sender, EventArgs e)
        {
            // The waiting dialog is closed only on the first showing in a session, and the session
            // flag then blocks later calls.
            if(!Session.BIMQueryInitialized) {
                WaitingDialog.CloseDialog();
                Session.BIMQueryInitialized = true;
            }
        }

        private void txtSQL_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 in the query box runs the query, the same as the refresh button.
            if (e.KeyCode == Keys.F5) {
                RefreshBQL(sender, e, false);
            }
        }

        private void BIMQLForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Detaches the handlers attached in the constructor and in the preset and schedule menus.
        /// It then saves form placement and settings, lets the controller clean up, and disposes
        /// the category form if one was created.
        /// </summary>
        private void BIMQLForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.xlsInst.ContextMenuStrip.Opening -= ContextMenuStrip_Opening;
            this.txtBIMQL.KeyDown -= txtSQL_KeyDown;

            // Every item is detached, including items that never had this handler. Removing an
            // unattached handler does nothing.
            foreach(var i in ctxPresets.Items) 
                ((ToolStripItem)i).Click -= BIMQLPreset_Click;

            foreach(var i in ctxSchedules.Items)
                ((ToolStripItem)i).Click -= BIMQLSchedule_Click;

            SizableForm.Instance.AddForm(this);
            SizableForm.Instance.SaveSettings();
            Mitero.RevitXT.Properties.Settings.Default.Save();
            _controller.Cleanup();

            if (this._categoryForm != null)
                this._categoryForm.DisposeDataLinkCategoryForm();
        }

        /// <summary>
        /// Placement is saved on closing as well as on closed.
        /// </summary>
        private void BIMQLForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SizableForm.Instance.AddForm(this);
            SizableForm.Instance.SaveSettings();
        }

        private void btnSelectScheduleCategory_Click(object sender, EventArgs e)
        {
            SelectCategory();
        }

        private void mnuScheduleWallStructure_Click(object sender, EventArgs e)
        {
            // The materials sheet is refreshed before the wall-structure sheet, and the first
            // sheet is then selected.
            RefreshMaterials();
            RefreshWallStructure();
            SelectFirstSheet();
        }

        private void btnSelectCategory_Click(object sender, EventArgs e)
        {
            SelectCategory();
        }

        /// <summary>
        /// Resets color for the single selected column. If its row 2 header reads BIMColorCode,
        /// only the sheet cell fills below row 2 are cleared. Otherwise ProcessColor is called with
        /// transparent colors and false.
        /// </summary>
        private void btnClearColor_Click(object sender, EventArgs e)
        {
            string headerValue = string.Empty;

            WorkbookView wbv = this.xlsInst;
            wbv.GetLock();
            // The header is read from row 2 of the first selected column while the lock is held.
            // The lock is released before any message box can appear.
            object value = xlsInst.ActiveWorkbook.ActiveWorksheet.Cells[2, wbv.RangeSelection.Column].Value;
            int len = wbv.RangeSelection.ColumnCount;

            if (value != null) {
                headerValue = value.ToString();
            }

            wbv.ReleaseLock();

            // Selections spanning more than one column are refused with a message.
            if (len == 1) {
                if (headerValue.ToString().IsEqualTo("BIMColorCode")) {
                    wbv.GetLock();

                    try {
                        foreach (IRange range in wbv.RangeSelection) {
                            foreach (IRange cell in range.Cells) {
                                // Rows 0 to 2 hold headers, so their fill is kept.
                                if (range.Row > 2) {
                                    cell.Interior.Color = Colors.Transparent;
                                }
                            }
                        }

                        // Returning inside the try still runs the finally, which releases the
                        // lock.
                        return;
                    }
                    finally {
                        wbv.ReleaseLock();
                    }

                }
                else {
                    ProcessColor(Color.Transparent, Color.Transparent, false);
                }

            }
            else {
                Mitero.Library.Messages.ShowInfo("Please select one column only".Translate());
            }
        }

        /// <summary>
        /// Shows the shared category form. On OK it copies the chosen categories and parameters to
        /// the controller, writes an equivalent query and runs it. Example: parameters Mark and
        /// Comments from Walls and Doors give "SELECT Mark,Comments FROM Walls,Doors".
        /// </summary>
        private void SelectCategory()
        {
            if (_categoryForm == null) {
                // The one-sheet flag is passed only when the form is first created, so later
                // changes to it do not reach an existing form.
                _categoryForm = new DataLinkCategoryForm(this._uiapp, _controller.UiModel.OneSheet);
            }

            if (this._categoryForm.ShowDialog() == DialogResult.OK) {
                this._controller.SelectedInstanceCategories = this._categoryForm.Controller.SelectedCategories;
                this._controller.SelectedParameters = this._categoryForm.Controller.SelectedParameters;

                // With no category chosen, the query text and sheet are left unchanged.
                if (this._controller.SelectedInstanceCategories.Count > 0) {
                    string cats = string.Join(",", this._controller.SelectedInstanceCategories.Select(i => i.CategoryNameProperty).ToArray());
                    string paras = string.Join(",", this._controller.SelectedParameters.Select(p => p.GetPropertyString()).ToArray());
                    this.txtBIMQL.Text = $"{"select".ToUpper()} {paras} {"from".ToUpper()} {cats}";
                    RefreshBQL(null, null, false);
                }
            }
        }
        
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshBQL(sender, e, false);
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            ApplyInstances(false);
        }

        private void btnApplyLocation_Click(object sender, EventArgs e)
        {
            ApplyInstances(true);
        }

        /// <summary>
        /// The dialog closes after ApplyInstances returns. If applying throws, the close is not
        /// reached.
        /// </summary>
        private void btnApplyClose_Click(object sender, EventArgs e)
        {
            ApplyInstances(false);
            this.Close();
        }

        private void btnApplyCloseLocation_Click(object sender, EventArgs e)
        {
            ApplyInstances(true);
            this.Close();
        }

        /// <summary>
        /// Saves the active workbook. A file name ending in .xlsx is written as an Open XML
        /// workbook, and any other extension as an Excel 97-2003 workbook.
        /// </summary>
        private void btnSaveInst_Click(object sender, EventArgs e)
        {
            WorkbookView wbv = this.xlsInst;
            wbv.GetLock();

            try {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2007 Workbook (*.xls)|*.xls";
                dialog.Title = Mitero.Library.Locale._T("Save Excel File");
                dialog.AddExtension = true;
                dialog.OverwritePrompt = true;
                dialog.ShowDialog(this);

                // The dialog's result is not checked, and a cancelled dialog is detected by its
                // empty file name.
                if (dialog.FileName.Length != 0) {
                    // Nothing is saved when the read-only check returns true.
                    if (!Mitero.Library.Utilities.FileUtility.IsFileReadOnlyMsg(dialog.FileName)) {
                        if (System.IO.Path.GetExtension(dialog.FileName).IsEqualTo(".xlsx")) {
                            xlsInst.ActiveWorkbook.SaveAs(dialog.FileName, FileFormat.OpenXMLWorkbook);
                        }
                        else {
                            xlsInst.ActiveWorkbook.SaveAs(dialog.FileName, FileFormat.Excel8);
                        }
                    }
                }
            }
            finally {
                wbv.ReleaseLock();
            }
        }

        /// <summary>
        /// Opens a workbook file into the view, replacing the current workbook.
        /// </summary>
        private void btnOpenInst_Click(object sender, EventArgs e)
        {
            WorkbookView wbv = this.xlsInst;
            wbv.GetLock();
            
            try {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "Excel Workbook (*.xlsx;*.xls)|*.xlsx;*.xls";
                dialog.Title = Mitero.Library.Locale._T("Open Excel File");
                dialog.ShowDialog(this);

                if (dialog.FileName.Length != 0) {
                    if (File.Exists(dialog.FileName)) {
                        // The file is opened in a new workbook set that uses the current culture.
                        var wb = Factory.GetWorkbookSet(CultureInfo.CurrentCulture)
                            .Workbooks
                            .Open(dialog.FileName);

                        xlsInst.ActiveWorkbook = wb;
                        // The query text is cleared because the sheet no longer comes from a
                        // query.
                        this.txtBIMQL.Text = string.Empty;
                    }
                }
            }
            finally {
                wbv.ReleaseLock();
            }
        }

        /// <summary>
        /// Each time the cell menu opens, its last item is removed if its text mentions
        /// SpreadsheetGear.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (xlsInst.ContextMenuStrip.Items[xlsInst.ContextMenuStrip.Items.Count - 1].Text.Contains("SpreadsheetGear")) { xlsInst.ContextMenuStrip.Items.RemoveAt(xlsInst.ContextMenuStrip.Items.Count - 1); }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Replaces the Revit selection with the elements whose ids sit in column 0 of the selected
        /// rows. It then zooms the active view to their bounding box and closes the form.
        /// </summary>
        private void btnSelectClose_Click(object sender, EventArgs e)
        {
            WorkbookView wbv = this.xlsInst;
            wbv.GetLock();

            try {
                this._uidoc.Selection.ClearSelection();
                IWorksheet ws = xlsInst.ActiveWorkbook.ActiveWorksheet;

                foreach (IRange row in wbv.RangeSelection.Rows) {
                    string cellValue = ReadCell(ws.Cells[row.Row, 0]);
                    int elementId = -1;
                    // -1 is passed as the fallback and also marks rows to skip, so rows whose
                    // column 0 is not a number select nothing.
                    elementId = cellValue.ToInt(elementId);

                    if (elementId != -1) {
                        Element e1 = Selection.GetById(this._doc,  elementId.NewElementIdEx());

                        // Ids that no longer resolve to an element are skipped.
                        if (e1 != null)
                            this._uidoc.Selection.Add(e1);
                    }
                }
            }
            finally {
                wbv.ReleaseLock();
            }

            var bb = Library.Geometry.GetBoundingBox(this._doc, this._uidoc.Selection);
            var v = this._uidoc.GetActiveUiView();

            // The zoom is skipped when there is no active view or no bounding box.
            if (v != null && bb != null) {
                v.ZoomAndCenterRectangle(bb.Min, bb.Max);
            }

            this.Close();
        }

        private void btnText_Click(object sender, EventArgs e)
        {
            WorkbookView wbv = this.xlsInst;
            wbv.GetLock();

            try {
                foreach (IRange cell in wbv.RangeSelection) {
                    // "@" is the text number format, so the entries keep their text.
                    cell.NumberFormat = "@";
                }
            }
            finally {
                wbv.ReleaseLock();
            }
        }

        private void btnGeneral_Click(object sender, EventArgs e)
        {
            WorkbookView wbv = this.xlsInst;
            wbv.GetLock();

            try {
                foreach (IRange range in wbv.RangeSelection) {
                    range.NumberFormat = "General";

                    foreach (IRange cell in range.Cells) {
                        if (cell.Value != null) {
                            if (cell.Value?.ToString().Length > 0) {
                                // After the General format is set, each non-empty value is
                                // assigned back to its cell. Null and empty values are left alone.
                                cell.Value = cell.Value;
                            }
                        }
                    }
                }
            }
            finally {
                wbv.ReleaseLock();
            }
        }

        private void BIMQLPreset_Click(object sender, EventArgs e)
        {
            var tsi = sender as ToolStripItem;
            if (tsi != null) {
                // Preset items store their full query text in Tag.
                this.txtBIMQL.Text = tsi.Tag.ToString();
                RefreshBQL(null, null, false);
            }
        }

        private void BIMQLSchedule_Click(object sender, EventArgs e)
        {
            var tsi = sender as ToolStripItem;
            if (tsi != null) {
                // Schedule items carry their query text in Tag, the same way preset items do.
                this.txtBIMQL.Text = tsi.Tag.ToString();
                RefreshBQL(null, null, false);
            }
        }

        /// <summary>
        /// Builds one query over every schedule in the schedules menu. Example: items named A and B
        /// give "SELECT * FROM Schedule(A),Schedule(B)".
        /// </summary>
        private void btnAllSchedules_Click(object sender, EventArgs e)
        {
            List<string> res = new List<string>();

            // Starts at index 2, so the first two menu items are never included. Items with no Tag
            // or an empty Tag are skipped as well.
            for (int i = 2; i < ctxSchedules.Items.Count; i++) {
                var item = ctxSchedules.Items[i];
                if (item != null && item.Tag != null && !item.Tag.ToString().IsEmpty()) {
                    // The item's Name is used here, not its Tag.
                    res.Add($"Schedule({item.Name})");
                }
            }

            this.txtBIMQL.Text = $"SELECT * FROM {string.Join(",", res)}";
            RefreshBQL(null, null, false);
        }

        /// <summary>
        /// Saves the current query under a name the user types. An existing preset with that name
        /// is overwritten only after a Yes answer. The presets are then saved through the
        /// controller and the menu is rebuilt.
        /// </summary>
        private void btnSavePreset_Click(object sender, EventArgs e)
        {
            if (this.txtBIMQL.Text.Length != 0) {
                string inputValue = string.Empty;

                if (BetterInputBox.ShowDialog(
                    Locale._T("Save Preset"),
                    Locale._T("Save Preset"),
                    Locale._T("Specify current BIM Query command name and save to the list."),
                    Locale._T("Save"), 
                    Locale._T("Cancel"), System.Drawing.SystemIcons.Question.ToBitmap(),
                    ref inputValue) == DialogResult.OK
                ) {
                    // The first preset with an equal name is taken, and that same object is
                    // updated in place.
                    var p = this._controller.UiModel.Presets.Where(p => p.Name.IsEqualTo(inputValue)).FirstOrDefault();
                    
                    if (p != null) {
                        if (Mitero.Library.Messages.ShowYesNo(Locale._T("Overwrite"),
                            string.Format(Locale._T("Preset {0} already exists. Do you want to overwrite?"), inputValue)) == DialogResult.No) return;
                        p.Command = this.txtBIMQL.Text;
                    } else
                    this._controller.UiModel.Presets.Add(new PresetModel() {
                        Name = inputValue,
                        Command = this.txtBIMQL.Text
                    });

                    // The preset list is saved and the menu reloaded for both the new and the
                    // overwritten case.
                    this._controller.SaveSettings();
                    LoadPresets();
                }
            }
            else {
                Mitero.Library.Messages.ShowInfo(Locale._T("BIM Query command is empty."));
            }            
        }

        /// <summary>
        /// Deletes the presets chosen in the presets form, but only after a second Yes
        /// confirmation, and then reloads the menu.
        /// </summary>
        private void btnDeletePreset_Click(object sender, EventArgs e)
        {
            var presetsForm = new BIMQLPresetsForm();
            presetsForm.Controller = this._controller;
            
            if(presetsForm.ShowDialog()== DialogResult.OK) { 
            if(Mitero.Library.Messages.ShowYesNo("Delete Presets", "Do you really want to delete selected presets from the list?") == DialogResult.Yes) {
                    this._controller.DeletePresets(presetsForm.Selected);
                    LoadPresets();
                }
            }
        }

        private void btnExportPresets_Click(object sender, EventArgs e)
        {
            var dialog = new SaveFileDialog();
            dialog.Title = Locale._T("Save BIM Query commands");
            dialog.DefaultExt = "bql";
            dialog.Filter = Locale._T("BIM Query Command (*.BQL)|*.BQL");
            dialog.AddExtension = true;
            dialog.OverwritePrompt = true;
            dialog.RestoreDirectory = true;

            if (dialog.ShowDialog() == DialogResult.OK) {
                // Export is skipped when the read-only check on the chosen file returns true.
                if(!Mitero.Library.Utilities.FileUtility.IsFileReadOnlyMsg(dialog.FileName))
                    this._controller.ExportDefinitions(dialog.FileName);
            }
        }

        private void btnImportPresets_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = Locale._T("Import BIM Query commands");
            dialog.DefaultExt = "bql";
            dialog.Filter = Locale._T("BIM Query Command (*.BQL)|*.BQL");
            dialog.AddExtension = true;
            dialog.RestoreDirectory = true;

            if (dialog.ShowDialog() == DialogResult.OK) {
                // The imported definitions are loaded by the controller, and the presets menu is
                // then rebuilt from it.
                this._controller.ImportDefinitions(dialog.FileName);
                LoadPresets();
            }
        }
    }
}
