/*
 * Shows the spreadsheet import definitions held by an ImportSpreadsheetController in a grid and
 * lets the user add, edit, reload, delete or open them. The grid binds to the controller's Models
 * through a BindingSource. After each change the bindings are reset, so the grid shows the
 * controller's current state without being rebound. Actions on an existing definition first need
 * exactly one selected row and pass the controller's read-only check. Add and edit open a modal
 * ImportSpreadsheetForm that shares the same controller, and UpdateModel is called only when that
 * form returns OK. A hidden Reset button opens a menu that fills the controller with test data or
 * starts it fresh.
 */
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.RevitXT.Annotation.Models;
using Mitero.RevitXT.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Mitero.RevitXT.Annotation;

internal class ImportSpreadsheetTemplateForm : Form
{
    private const string EDIT_BUTTON_NAME = "btnEdit";
    /// <summary>
    /// Used as btnDelete's Name in InitializeComponent.
    /// </summary>
    private const string DELETE_BUTTON_NAME = "btnDelete";
    /// <summary>
    /// Holds the models list and does all model operations; the edit form receives this same
    /// instance.
    /// </summary>
    private ImportSpreadsheetController _controller;
    /// <summary>
    /// Sits between the grid and _controller.Models so RefreshGrid can reset bindings instead of
    /// rebinding.
    /// </summary>
    private BindingSource _source = new BindingSource();
    /// <summary>
    /// Wraps this form's Handle; passed to controller calls and info messages, which take it as
    /// their owner window.
    /// </summary>
    private WindowHandle _windowHandle;

    private IContainer components;
    private Button btnCancel;
    private Button btnOK;
    private Button btnAdd;
    private DataGridView grid;
    private Button btnDelete;
    private Button btnDuplicate;
    private ContextMenuStrip ctx;
    private ToolStripMenuItem ctxAdd;
    private ToolStripMenuItem ctxDuplicate;
    private ToolStripMenuItem ctxEdit;
    private ToolStripMenuItem ctxReload;
    private ToolStripMenuItem ctxDelete;
    private GroupBox groupBox1;
    private Button btnReload;
    private Button tbnEdit;
    private Button btnReset;
    private ContextMenuStrip ctxTesting;
    private ToolStripMenuItem ctxReset;
    private ToolStripMenuItem ctxLoadTestData;
    private ToolStripMenuItem ctxTestFileName;
    private ToolStripMenuItem ctxTestWorksheetName;
    private ToolStripMenuItem ctxTestScheduleName;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem ctxtTestDateChanged;
    private GroupBox groupBox2;
    private Mitero.Library.Components.SplitButton splitButton1;
    private ContextMenuStrip ctxReloadButton;
    private ToolStripMenuItem reloadSelectedToolStripMenuItem;
    private ToolStripMenuItem reloadAllToolStripMenuItem;
    private ToolStripMenuItem reloadOutdatedToolStripMenuItem;
    private ToolStripMenuItem ctxOpen;

    /// <summary>
    /// DPI scaling is fixed before the controls are built and scaled after. The title is then
    /// translated from the Tag that InitializeComponent sets, so that Tag must not be null.
    /// </summary>
    public ImportSpreadsheetTemplateForm(ImportSpreadsheetController controller)
    {
        WindowHandle.FixDisplayScaling(this);
        InitializeComponent();
        WindowHandle.ScaleByDpi(this);
        ControlLocalizator.Localize(this);
        Text = Locale._T(Tag.ToString());
        // Reading Handle here creates the window handle if it does not exist yet.
        _windowHandle = new WindowHandle(Handle);
        _controller = controller;
        grid.AutoGenerateColumns = true;
        grid.AllowUserToAddRows = false;
        grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
    }

    /// <summary>
    /// The grid is bound on Load and again on Shown, so it reflects any models the controller
    /// gained in between.
    /// </summary>
    private void Form_Load(object sender, EventArgs e)
    {
        btnReset.Visible = false;
        RefreshGridData();
    }

    private void ImportSpreadsheetTemplateForm_Shown(object sender, EventArgs e)
    {
        RefreshGridData();
    }

    /// <summary>
    /// Unlike RefreshGrid, this reassigns the data source and resizes the columns to fit.
    /// </summary>
    private void RefreshGridData()
    {
        grid.SuspendLayout();
        _source.DataSource = _controller.Models;
        grid.DataSource = _source;
        grid.AutoResizeColumns();
        grid.ResumeLayout();
    }

    private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
    {

    }

    /// <summary>
    /// The confirmation appears only when the controller reports changes. If the user answers No or
    /// Cancel, the dialog stays open.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
        if (_controller.HasChanges())
        {
            DialogResult result = Messages.ShowYesNo(this, "Import/Update",
                                         "You are about to import and/or update spreadsheet imports, do you want to continue?");

            // Gives focus back to this dialog after the message box closes.
            Activate();

            if (result == DialogResult.No || result == DialogResult.Cancel)
                return;
        }
        DialogResult = DialogResult.OK;
        Close();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {
        AddDefinition();
    }

    private void ctxAdd_Click(object sender, EventArgs e)
    {
        AddDefinition();
    }

    private void btnDuplicate_Click(object sender, EventArgs e)
    {
        DuplicateDefinition();
    }

    private void ctxDuplicate_Click(object sender, EventArgs e)
    {
        DuplicateDefinition();
    }

    private void tbnEdit_Click(object sender, EventArgs e)
    {
        EditDefinition();
    }

    private void ctxEdit_Click(object sender, EventArgs e)
    {
        EditDefinition();
    }

    private void btnReload_Click(object sender, EventArgs e)
    {
        ReloadDefinition();
    }

    private void ctxReload_Click(object sender, EventArgs e)
    {
        ReloadDefinition();
    }

    private void btnDelete_Click(object sender, EventArgs e)
    {
        DeleteDefinition();
    }

    private void ctxDelete_Click(object sender, EventArgs e)
    {
        DeleteDefinition();
    }

    /// <summary>
    /// After the read-only check, the selected definition's FileName is handed to ProcessStartEx.
    /// </summary>
    private void ctxOpen_Click(object sender, EventArgs e)
    {
        if (!VerifySelection()) return;
        DataGridViewRow row = grid.SelectedRows[0];
        ImportSpreadsheetModel model = row.DataBoundItem as ImportSpreadsheetModel;
        if (_controller.IsReadOnly(model, _windowHandle)) return;
        ProcessFocus.ProcessStartEx(model.FileName);
    }

    private void btnReset_Click(object sender, EventArgs e)
    {
        // Pops the testing menu at the button's top-left corner; Form_Load hides this button.
        ctxTesting.Show(btnReset, new System.Drawing.Point(0, 0));
    }

    private void reloadSelectedToolStripMenuItem_Click(object sender, EventArgs e)
    {
        ReloadDefinition();
    }

    /// <summary>
    /// The false flag reloads every model; reloadOutdated passes true to reload only outdated ones,
    /// as the menu texts say.
    /// </summary>
    private void reloadAllToolStripMenuItem_Click(object sender, EventArgs e)
    {
        _controller.ReloadAllModels(false, _windowHandle);
        RefreshGrid();
    }

    private void reloadOutdatedToolStripMenuItem_Click(object sender, EventArgs e)
    {
        _controller.ReloadAllModels(true, _windowHandle);
        RefreshGrid();
    }

    /// <summary>
    /// The main part of the split button reloads the selection; its dropdown offers the other
    /// reload choices.
    /// </summary>
    private void splitButton1_Click(object sender, EventArgs e)
    {
        ReloadDefinition();
    }

    private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        EditDefinition();
    }

    /// <summary>
    /// A right click on a cell selects that row before grid_MouseClick decides whether to show the
    /// menu. Because MultiSelect is false, this replaces the old selection. A header click has
    /// RowIndex -1, which matches no row.
    /// </summary>
    private void grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
        if (e.Button != MouseButtons.Right) return;

        foreach (DataGridViewRow row in grid.Rows)
        {
            if (row.Index == e.RowIndex)
                row.Selected = true;
        }
    }

    /// <summary>
    /// The context menu opens at the cursor only when exactly one row is selected; the click point
    /// is converted to screen coordinates.
    /// </summary>
    private void grid_MouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Right) return;
        if (grid.SelectedRows.Count != 1) return;
        int x = grid.PointToScreen(e.Location).X;
        int y = grid.PointToScreen(e.Location).Y;
        ctx.Show(new System.Drawing.Point(x, y));
    }

    /// <summary>
    /// Builds a button column whose cells all show text, because UseColumnTextForButtonValue is
    /// set.
    /// </summary>
    private void AddGridButton(string name, string text)
    {
        DataGridViewButtonColumn column = new DataGridViewButtonColumn();
        column.HeaderText = string.Empty;
        column.Text = text;
        column.Name = name;
        column.DataPropertyName = text;
        column.UseColumnTextForButtonValue = true;
        grid.Columns.Add(column);
    }

    /// <summary>
    /// With false, the grid reloads the items but keeps its columns, since the property schema is
    /// treated as unchanged.
    /// </summary>
    private void RefreshGrid()
    {
        _source.ResetBindings(false);
    }

    /// <summary>
    /// The controller gets a new model before the edit form opens. Afterwards the last grid row is
    /// selected, even if the edit was cancelled.
    /// </summary>
    private void AddDefinition()
    {
        _controller.NewModel();
        ShowEditForm();
        grid.ClearSelection();
        if (grid.Rows.Count > 0)
            grid.Rows[grid.Rows.Count - 1].Selected = true;
    }

    private void DuplicateDefinition()
    {
    }

    /// <summary>
    /// The row index goes to the controller together with the model. A read-only definition stops
    /// here before the form opens.
    /// </summary>
    private void EditDefinition()
    {
        if (!VerifySelection()) return;

        DataGridViewRow row = grid.SelectedRows[0];
        ImportSpreadsheetModel model = row.DataBoundItem as ImportSpreadsheetModel;
        if (_controller.IsReadOnly(model, _windowHandle)) return;

        _controller.SetModel(model, row.Index);
        ShowEditForm();
    }

    /// <summary>
    /// Removes the definition through UnloadModel without asking for confirmation.
    /// </summary>
    private void DeleteDefinition()
    {
        if (!VerifySelection()) return;
        ImportSpreadsheetModel model = grid.SelectedRows[0].DataBoundItem as ImportSpreadsheetModel;
        if (_controller.IsReadOnly(model, _windowHandle)) return;
        _controller.UnloadModel(model);
        RefreshGrid();
    }

    private void ReloadDefinition()
    {
        if (!VerifySelection()) return;
        ImportSpreadsheetModel model = grid.SelectedRows[0].DataBoundItem as ImportSpreadsheetModel;
        if (_controller.IsReadOnly(model, _windowHandle)) return;
        _controller.ReloadModel(model);
        RefreshGrid();
    }

    /// <summary>
    /// Changes are committed with UpdateModel only when the edit form returns OK. Activate runs in
    /// every case to return focus here.
    /// </summary>
    private void ShowEditForm()
    {
        ImportSpreadsheetForm form = new ImportSpreadsheetForm()
        {
            Controller = _controller
        };

        if (form.ShowDialog(this) == DialogResult.OK)
        {
            _controller.UpdateModel();
            RefreshGrid();
        }
        Activate();
    }

    /// <summary>
    /// Shows an info message and returns false when no row or more than one row is selected.
    /// </summary>
    private bool VerifySelection()
    {
        if (grid.SelectedRows.Count != 1)
        {
            Messages.ShowInfo("Info", "Wrong selection in the list of definitions. Please select one row and try again.", "OK", _windowHandle);
            return false;
        }
        return true;
    }

    /// <summary>
    /// The number picks the test: 1 for file name, 2 for worksheet, 3 for schedule and 4 for date
    /// changed, matching the menu texts.
    /// </summary>
    private void ctxTestFileName_Click(object sender, EventArgs e)
    {
        _controller.TestData(1);
        RefreshGrid();
    }

    private void ctxTestWorksheetName_Click(object sender, EventArgs e)
    {
        _controller.TestData(2);
        RefreshGrid();
    }

    private void ctxTestScheduleName_Click(object sender, EventArgs e)
    {
        _controller.TestData(3);
        RefreshGrid();
    }

    private void ctxtTestDateChanged_Click(object sender, EventArgs e)
    {
        _controller.TestData(4);
        RefreshGrid();
    }

    /// <summary>
    /// Clears the controller's state through StartFresh and redraws the grid.
    /// </summary>
    private void ctxReset_Click(object sender, EventArgs e)
    {
        _controller.StartFresh();
        RefreshGrid();
    }

    private void ctxLoadTestData_Click(object sender, EventArgs e)
    {
        _controller.LoadTestData();
        RefreshGrid();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// btnOK is the AcceptButton, so Enter runs the confirm path. btnCancel is the CancelButton and
    /// carries DialogResult.Cancel, so Escape closes the form.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.btnCancel = new Button();
        this.btnOK = new Button();
        this.btnDuplicate = new Button();
        this.btnDelete = new Button();
        this.grid = new DataGridView();
        this.btnAdd = new Button();
        this.ctx = new ContextMenuStrip(this.components);
        this.ctxAdd = new ToolStripMenuItem();
        this.ctxEdit = new ToolStripMenuItem();
        this.ctxReload = new ToolStripMenuItem();
        this.ctxDelete = new ToolStripMenuItem();
        this.ctxOpen = new ToolStripMenuItem();
        this.ctxDuplicate = new ToolStripMenuItem();
        this.groupBox1 = new GroupBox();
        this.btnReload = new Button();
        this.tbnEdit = new Button();
        this.btnReset = new Button();
        this.ctxTesting = new ContextMenuStrip(this.components);
        this.ctxTestFileName = new ToolStripMenuItem();
        this.ctxTestWorksheetName = new ToolStripMenuItem();
        this.ctxTestScheduleName = new ToolStripMenuItem();
        this.ctxtTestDateChanged = new ToolStripMenuItem();
        this.toolStripSeparator1 = new ToolStripSeparator();
        this.ctxReset = new ToolStripMenuItem();
        this.ctxLoadTestData = new ToolStripMenuItem();
        this.groupBox2 = new GroupBox();
        this.splitButton1 = new Mitero.Library.Components.SplitButton();
        this.ctxReloadButton = new ContextMenuStrip(this.components);
        this.reloadSelectedToolStripMenuItem = new ToolStripMenuItem();
        this.reloadAllToolStripMenuItem = new ToolStripMenuItem();
        this.reloadOutdatedToolStripMenuItem = new ToolStripMenuItem();
        ((ISupportInitialize)this.grid).BeginInit();
        this.ctx.SuspendLayout();
        this.ctxTesting.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.ctxReloadButton.SuspendLayout();
        this.SuspendLayout();
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnCancel.DialogResult = DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(1047, 526);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 101;
        this.btnCancel.Tag = "Close";
        this.btnCancel.Text = "Close";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
        // 
        // btnOK
        // 
        this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnOK.Location = new System.Drawing.Point(921, 526);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(120, 23);
        this.btnOK.TabIndex = 100;
        this.btnOK.Tag = "Import / Update";
        this.btnOK.Text = "Import / Update";
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new EventHandler(this.btnOK_Click);
        // 
        // btnDuplicate
        // 
        this.btnDuplicate.Image = Resources.Duplicate_16;
        this.btnDuplicate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btnDuplicate.Location = new System.Drawing.Point(446, 21);
        this.btnDuplicate.Name = "btnDuplicate";
        this.btnDuplicate.Size = new System.Drawing.Size(80, 29);
        this.btnDuplicate.TabIndex = 3;
        this.btnDuplicate.Text = "Duplicate";
        this.btnDuplicate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.btnDuplicate.UseVisualStyleBackColor = true;
        this.btnDuplicate.Visible = false;
        this.btnDuplicate.Click += new EventHandler(this.btnDuplicate_Click);
        // 
        // btnDelete
        // 
        this.btnDelete.Image = Resources.Delete_161;
        this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btnDelete.Location = new System.Drawing.Point(274, 20);
        this.btnDelete.Name = DELETE_BUTTON_NAME;
        this.btnDelete.Size = new System.Drawing.Size(80, 30);
        this.btnDelete.TabIndex = 2;
        this.btnDelete.Text = "Delete";
        this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.btnDelete.UseVisualStyleBackColor = true;
        this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
        // 
        // grid
        // 
        this.grid.AllowUserToAddRows = false;
        this.grid.AllowUserToDeleteRows = false;
        this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.grid.Location = new System.Drawing.Point(6, 56);
        this.grid.MultiSelect = false;
        this.grid.Name = "grid";
        this.grid.ReadOnly = true;
        this.grid.RowHeadersWidth = 45;
        this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.grid.Size = new System.Drawing.Size(1098, 446);
        this.grid.TabIndex = 1;
        this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
        this.grid.CellMouseDown += new DataGridViewCellMouseEventHandler(this.grid_CellMouseDown);
        this.grid.MouseClick += new MouseEventHandler(this.grid_MouseClick);
        // 
        // btnAdd
        // 
        this.btnAdd.Image = Resources.add_16;
        this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btnAdd.Location = new System.Drawing.Point(6, 19);
        this.btnAdd.Name = "btnAdd";
        this.btnAdd.Size = new System.Drawing.Size(80, 30);
        this.btnAdd.TabIndex = 0;
        this.btnAdd.Text = "Add";
        this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.btnAdd.UseVisualStyleBackColor = true;
        this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
        // 
        // ctx
        // 
        this.ctx.ImageScalingSize = new System.Drawing.Size(18, 18);
        this.ctx.Items.AddRange(new ToolStripItem[] {
            this.ctxAdd,
            this.ctxEdit,
            this.ctxReload,
            this.ctxDelete,
            this.ctxOpen});
        this.ctx.Name = "ctx";
        this.ctx.Size = new System.Drawing.Size(127, 124);
        // 
        // ctxAdd
        // 
        this.ctxAdd.Image = Resources.add_16;
        this.ctxAdd.Name = "ctxAdd";
        this.ctxAdd.Size = new System.Drawing.Size(126, 24);
        this.ctxAdd.Text = "Add New";
        this.ctxAdd.Click += new EventHandler(this.ctxAdd_Click);
        // 
        // ctxEdit
        // 
        this.ctxEdit.Image = Resources.edit_16;
        this.ctxEdit.Name = "ctxEdit";
        this.ctxEdit.Size = new System.Drawing.Size(126, 24);
        this.ctxEdit.Text = "Edit";
        this.ctxEdit.Click += new EventHandler(this.ctxEdit_Click);
        // 
        // ctxReload
        // 
        this.ctxReload.Image = Resources.refresh_16;
        this.ctxReload.Name = "ctxReload";
        this.ctxReload.Size = new System.Drawing.Size(126, 24);
        this.ctxReload.Text = "Reload";
        this.ctxReload.Click += new EventHandler(this.ctxReload_Click);
        // 
        // ctxDelete
        // 
        this.ctxDelete.Image = Resources.delete_16;
        this.ctxDelete.Name = "ctxDelete";
        this.ctxDelete.Size = new System.Drawing.Size(126, 24);
        this.ctxDelete.Text = "Delete";
        this.ctxDelete.Click += new EventHandler(this.ctxDelete_Click);
        // 
        // ctxOpen
        // 
        this.ctxOpen.Image = Resources.view_16;
        this.ctxOpen.Name = "ctxOpen";
        this.ctxOpen.Size = new System.Drawing.Size(126, 24);
        this.ctxOpen.Text = "Open File";
        this.ctxOpen.Click += new EventHandler(this.ctxOpen_Click);
        // 
        // ctxDuplicate
        // 
        this.ctxDuplicate.Image = Resources.Duplicate_16;
        this.ctxDuplicate.Name = "ctxDuplicate";
        this.ctxDuplicate.Size = new System.Drawing.Size(126, 24);
        this.ctxDuplicate.Text = "Duplicate";
        this.ctxDuplicate.Click += new EventHandler(this.ctxDuplicate_Click);
        // 
        // groupBox1
        // 
        this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.groupBox1.Location = new System.Drawing.Point(356, 537);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(327, 87);
        this.groupBox1.TabIndex = 102;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Details";
        this.groupBox1.Visible = false;
        // 
        // btnReload
        // 
        this.btnReload.Image = Resources.refresh_16;
        this.btnReload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btnReload.Location = new System.Drawing.Point(532, 21);
        this.btnReload.Name = "btnReload";
        this.btnReload.Size = new System.Drawing.Size(80, 29);
        this.btnReload.TabIndex = 103;
        this.btnReload.Text = "Reload";
        this.btnReload.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.btnReload.UseVisualStyleBackColor = true;
        this.btnReload.Visible = false;
        this.btnReload.Click += new EventHandler(this.btnReload_Click);
        // 
        // tbnEdit
        // 
        this.tbnEdit.Image = Resources.edit_16;
        this.tbnEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.tbnEdit.Location = new System.Drawing.Point(92, 20);
        this.tbnEdit.Name = "tbnEdit";
        this.tbnEdit.Size = new System.Drawing.Size(80, 29);
        this.tbnEdit.TabIndex = 104;
        this.tbnEdit.Text = "Edit";
        this.tbnEdit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.tbnEdit.UseVisualStyleBackColor = true;
        this.tbnEdit.Click += new EventHandler(this.tbnEdit_Click);
        // 
        // btnReset
        // 
        this.btnReset.Location = new System.Drawing.Point(360, 20);
        this.btnReset.Name = "btnReset";
        this.btnReset.Size = new System.Drawing.Size(80, 30);
        this.btnReset.TabIndex = 105;
        this.btnReset.Text = "Reset";
        this.btnReset.UseVisualStyleBackColor = true;
        this.btnReset.Visible = false;
        this.btnReset.Click += new EventHandler(this.btnReset_Click);
        // 
        // ctxTesting
        // 
        this.ctxTesting.Items.AddRange(new ToolStripItem[] {
            this.ctxTestFileName,
            this.ctxTestWorksheetName,
            this.ctxTestScheduleName,
            this.ctxtTestDateChanged,
            this.toolStripSeparator1,
            this.ctxReset,
            this.ctxLoadTestData});
        this.ctxTesting.Name = "ctxTesting";
        this.ctxTesting.Size = new System.Drawing.Size(214, 142);
        // 
        // ctxTestFileName
        // 
        this.ctxTestFileName.Name = "ctxTestFileName";
        this.ctxTestFileName.Size = new System.Drawing.Size(213, 22);
        this.ctxTestFileName.Text = "Random File Name";
        this.ctxTestFileName.Click += new EventHandler(this.ctxTestFileName_Click);
        // 
        // ctxTestWorksheetName
        // 
        this.ctxTestWorksheetName.Name = "ctxTestWorksheetName";
        this.ctxTestWorksheetName.Size = new System.Drawing.Size(213, 22);
        this.ctxTestWorksheetName.Text = "Random Worksheet Name";
        this.ctxTestWorksheetName.Click += new EventHandler(this.ctxTestWorksheetName_Click);
        // 
        // ctxTestScheduleName
        // 
        this.ctxTestScheduleName.Name = "ctxTestScheduleName";
        this.ctxTestScheduleName.Size = new System.Drawing.Size(213, 22);
        this.ctxTestScheduleName.Text = "Random Schedule Name";
        this.ctxTestScheduleName.Click += new EventHandler(this.ctxTestScheduleName_Click);
        // 
        // ctxtTestDateChanged
        // 
        this.ctxtTestDateChanged.Name = "ctxtTestDateChanged";
        this.ctxtTestDateChanged.Size = new System.Drawing.Size(213, 22);
        this.ctxtTestDateChanged.Text = "Test Date Changed";
        this.ctxtTestDateChanged.Click += new EventHandler(this.ctxtTestDateChanged_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(210, 6);
        // 
        // ctxReset
        // 
        this.ctxReset.Name = "ctxReset";
        this.ctxReset.Size = new System.Drawing.Size(213, 22);
        this.ctxReset.Text = "Reset";
        this.ctxReset.Click += new EventHandler(this.ctxReset_Click);
        // 
        // ctxLoadTestData
        // 
        this.ctxLoadTestData.Name = "ctxLoadTestData";
        this.ctxLoadTestData.Size = new System.Drawing.Size(213, 22);
        this.ctxLoadTestData.Text = "Load Test Data";
        this.ctxLoadTestData.Click += new EventHandler(this.ctxLoadTestData_Click);
        // 
        // groupBox2
        // 
        this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.groupBox2.Controls.Add(this.splitButton1);
        this.groupBox2.Controls.Add(this.btnAdd);
        this.groupBox2.Controls.Add(this.tbnEdit);
        this.groupBox2.Controls.Add(this.btnDelete);
        this.groupBox2.Controls.Add(this.btnReset);
        this.groupBox2.Controls.Add(this.grid);
        this.groupBox2.Controls.Add(this.btnDuplicate);
        this.groupBox2.Controls.Add(this.btnReload);
        this.groupBox2.Location = new System.Drawing.Point(12, 12);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(1110, 508);
        this.groupBox2.TabIndex = 106;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Import Definitions";
        // 
        // splitButton1
        // 
        this.splitButton1.Image = Resources.refresh_16;
        this.splitButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.splitButton1.Location = new System.Drawing.Point(178, 19);
        this.splitButton1.Menu = this.ctxReloadButton;
        this.splitButton1.Name = "splitButton1";
        this.splitButton1.Size = new System.Drawing.Size(90, 29);
        this.splitButton1.TabIndex = 106;
        this.splitButton1.Text = "Reload";
        this.splitButton1.UseVisualStyleBackColor = true;
        this.splitButton1.Click += new EventHandler(this.splitButton1_Click);
        // 
        // ctxReloadButton
        // 
        this.ctxReloadButton.Items.AddRange(new ToolStripItem[] {
            this.reloadSelectedToolStripMenuItem,
            this.reloadAllToolStripMenuItem,
            this.reloadOutdatedToolStripMenuItem});
        this.ctxReloadButton.Name = "contextMenuStrip1";
        this.ctxReloadButton.Size = new System.Drawing.Size(164, 70);
        // 
        // reloadSelectedToolStripMenuItem
        // 
        this.reloadSelectedToolStripMenuItem.Name = "reloadSelectedToolStripMenuItem";
        this.reloadSelectedToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
        this.reloadSelectedToolStripMenuItem.Text = "Reload Selected";
        this.reloadSelectedToolStripMenuItem.Click += new EventHandler(this.reloadSelectedToolStripMenuItem_Click);
        // 
        // reloadAllToolStripMenuItem
        // 
        this.reloadAllToolStripMenuItem.Name = "reloadAllToolStripMenuItem";
        this.reloadAllToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
        this.reloadAllToolStripMenuItem.Text = "Reload All";
        this.reloadAllToolStripMenuItem.Click += new EventHandler(this.reloadAllToolStripMenuItem_Click);
        // 
        // reloadOutdatedToolStripMenuItem
        // 
        this.reloadOutdatedToolStripMenuItem.Name = "reloadOutdatedToolStripMenuItem";
        this.reloadOutdatedToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
        this.reloadOutdatedToolStripMenuItem.Text = "Reload Outdated";
        this.reloadOutdatedToolStripMenuItem.Click += new EventHandler(this.reloadOutdatedToolStripMenuItem_Click);
        // 
        // ImportSpreadsheetTemplateForm
        // 
        this.AcceptButton = this.btnOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(1134, 561);
        this.Controls.Add(this.groupBox2);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOK);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(1050, 600);
        this.Name = "ImportSpreadsheetTemplateForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Tag = "Manage Spreadsheet Imports";
        this.Text = "Manage Spreadsheet Imports";
        this.Load += new EventHandler(this.Form_Load);
        this.Shown += new EventHandler(this.ImportSpreadsheetTemplateForm_Shown);
        ((ISupportInitialize)this.grid).EndInit();
        this.ctx.ResumeLayout(false);
        this.ctxTesting.ResumeLayout(false);
        this.groupBox2.ResumeLayout(false);
        this.ctxReloadButton.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
