using System.ComponentModel;

using Mitero.Library.Components;

using SpreadsheetGear.Windows.Forms;

namespace Mitero.RevitXT.Family
{
    partial class BIMQLForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BIMQLForm));
            this.xlsInst = new SpreadsheetGear.Windows.Forms.WorkbookView();
            this.label4 = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnSelectCategory2 = new System.Windows.Forms.Button();
            this.ctxPresets = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnSavePreset = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDeletePreset = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExportPresets = new System.Windows.Forms.ToolStripMenuItem();
            this.btnImportPresets = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ctxSchedules = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnSelectScheduleCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAllSchedules = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ctxFormat = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnText = new System.Windows.Forms.ToolStripMenuItem();
            this.btnGeneral = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnShiftLeft = new System.Windows.Forms.Button();
            this.btnShiftRight = new System.Windows.Forms.Button();
            this.btnFind = new System.Windows.Forms.Button();
            this.ctxApplyClose = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnApplyCloseMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.btnApplyCloseLocationMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.ctxColorCode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnAci = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRed = new System.Windows.Forms.ToolStripMenuItem();
            this.btnGreen = new System.Windows.Forms.ToolStripMenuItem();
            this.btnBlue = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRedGreen = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRedYellow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnClearColor = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveXls = new System.Windows.Forms.Button();
            this.btnOpenXls = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnApply = new SplitButton();
            this.ctxApply = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnApplyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.btnApplyLocationMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSelectClose = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.verticalSeparator4 = new VerticalSeparator();
            this.chkOneSheet = new System.Windows.Forms.CheckBox();
            this.btnColorCode = new SplitButton();
            this.btnApplyClose = new SplitButton();
            this.btnFormat = new SplitButton();
            this.btnSchedules = new SplitButton();
            this.btnPresets = new SplitButton();
            this.txtBIMQL = new AutoCompleteTextBox();
            this.verticalSeparator3 = new VerticalSeparator();
            this.verticalSeparator1 = new VerticalSeparator();
            this.verticalSeparator2 = new VerticalSeparator();
            this.TreeView = new ThreeStateTreeView(this.components);
            this.ctxPresets.SuspendLayout();
            this.ctxSchedules.SuspendLayout();
            this.ctxFormat.SuspendLayout();
            this.ctxApplyClose.SuspendLayout();
            this.ctxColorCode.SuspendLayout();
            this.ctxApply.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBIMQL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeView)).BeginInit();
            this.SuspendLayout();
            // 
            // xlsInst
            // 
            this.xlsInst.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.xlsInst.FormulaBar = null;
            this.xlsInst.Location = new System.Drawing.Point(4, 148);
            this.xlsInst.Name = "xlsInst";
            this.xlsInst.Size = new System.Drawing.Size(1254, 688);
            this.xlsInst.TabIndex = 1;
            this.xlsInst.WorkbookSetState = ((string)(resources.GetObject("xlsInst.WorkbookSetState")));
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(146, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 122;
            this.label4.Tag = "Query";
            this.label4.Text = "Query";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::Mitero.RevitXT.Properties.Resources.bimql_Refresh_32;
            this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRefresh.Location = new System.Drawing.Point(88, 12);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Padding = new System.Windows.Forms.Padding(5);
            this.btnRefresh.Size = new System.Drawing.Size(75, 80);
            this.btnRefresh.TabIndex = 121;
            this.btnRefresh.Tag = "Refresh";
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnSelectCategory2
            // 
            this.btnSelectCategory2.Image = global::Mitero.RevitXT.Properties.Resources.bimql_Category_32;
            this.btnSelectCategory2.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSelectCategory2.Location = new System.Drawing.Point(12, 12);
            this.btnSelectCategory2.Name = "btnSelectCategory2";
            this.btnSelectCategory2.Padding = new System.Windows.Forms.Padding(5);
            this.btnSelectCategory2.Size = new System.Drawing.Size(75, 80);
            this.btnSelectCategory2.TabIndex = 120;
            this.btnSelectCategory2.Tag = "Category";
            this.btnSelectCategory2.Text = "Category";
            this.btnSelectCategory2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSelectCategory2.UseVisualStyleBackColor = true;
            this.btnSelectCategory2.Click += new System.EventHandler(this.btnSelectCategory_Click);
            // 
            // ctxPresets
            // 
            this.ctxPresets.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSavePreset,
            this.btnDeletePreset,
            this.btnExportPresets,
            this.btnImportPresets,
            this.toolStripSeparator1});
            this.ctxPresets.Name = "ctxPresets";
            this.ctxPresets.Size = new System.Drawing.Size(151, 98);
            // 
            // btnSavePreset
            // 
            this.btnSavePreset.Name = "btnSavePreset";
            this.btnSavePreset.Size = new System.Drawing.Size(150, 22);
            this.btnSavePreset.Tag = "Save Preset";
            this.btnSavePreset.Text = "Save Preset";
            this.btnSavePreset.Click += new System.EventHandler(this.btnSavePreset_Click);
            // 
            // btnDeletePreset
            // 
            this.btnDeletePreset.Name = "btnDeletePreset";
            this.btnDeletePreset.Size = new System.Drawing.Size(150, 22);
            this.btnDeletePreset.Tag = "Delete Preset";
            this.btnDeletePreset.Text = "Delete Preset";
            this.btnDeletePreset.Click += new System.EventHandler(this.btnDeletePreset_Click);
            // 
            // btnExportPresets
            // 
            this.btnExportPresets.Name = "btnExportPresets";
            this.btnExportPresets.Size = new System.Drawing.Size(150, 22);
            this.btnExportPresets.Tag = "Export Presets";
            this.btnExportPresets.Text = "Export Presets";
            this.btnExportPresets.Click += new System.EventHandler(this.btnExportPresets_Click);
            // 
            // btnImportPresets
            // 
            this.btnImportPresets.Name = "btnImportPresets";
            this.btnImportPresets.Size = new System.Drawing.Size(150, 22);
            this.btnImportPresets.Tag = "Import Presets";
            this.btnImportPresets.Text = "Import Presets";
            this.btnImportPresets.Click += new System.EventHandler(this.btnImportPresets_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(147, 6);
            // 
            // ctxSchedules
            // 
            this.ctxSchedules.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSelectScheduleCategory,
            this.btnAllSchedules,
            this.toolStripSeparator2});
            this.ctxSchedules.Name = "ctxSchedules";
            this.ctxSchedules.Size = new System.Drawing.Size(157, 54);
            // 
            // btnSelectScheduleCategory
            // 
            this.btnSelectScheduleCategory.Name = "btnSelectScheduleCategory";
            this.btnSelectScheduleCategory.Size = new System.Drawing.Size(156, 22);
            this.btnSelectScheduleCategory.Tag = "Select Category";
            this.btnSelectScheduleCategory.Text = "Select Category";
            this.btnSelectScheduleCategory.Click += new System.EventHandler(this.btnSelectScheduleCategory_Click);
            // 
            // btnAllSchedules
            // 
            this.btnAllSchedules.Name = "btnAllSchedules";
            this.btnAllSchedules.Size = new System.Drawing.Size(156, 22);
            this.btnAllSchedules.Tag = "All Schedules";
            this.btnAllSchedules.Text = "All Schedules";
            this.btnAllSchedules.Click += new System.EventHandler(this.btnAllSchedules_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(153, 6);
            // 
            // ctxFormat
            // 
            this.ctxFormat.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnText,
            this.btnGeneral});
            this.ctxFormat.Name = "ctxFormat";
            this.ctxFormat.Size = new System.Drawing.Size(168, 48);
            // 
            // btnText
            // 
            this.btnText.Name = "btnText";
            this.btnText.Size = new System.Drawing.Size(167, 22);
            this.btnText.Tag = "Text";
            this.btnText.Text = "Text";
            this.btnText.Click += new System.EventHandler(this.btnText_Click);
            // 
            // btnGeneral
            // 
            this.btnGeneral.Name = "btnGeneral";
            this.btnGeneral.Size = new System.Drawing.Size(167, 22);
            this.btnGeneral.Tag = "General (formula)";
            this.btnGeneral.Text = "General (formula)";
            this.btnGeneral.Click += new System.EventHandler(this.btnGeneral_Click);
            // 
            // btnShiftLeft
            // 
            this.btnShiftLeft.Image = global::Mitero.RevitXT.Properties.Resources.bimql_moveleft_16;
            this.btnShiftLeft.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnShiftLeft.Location = new System.Drawing.Point(412, 12);
            this.btnShiftLeft.Name = "btnShiftLeft";
            this.btnShiftLeft.Size = new System.Drawing.Size(23, 23);
            this.btnShiftLeft.TabIndex = 130;
            this.btnShiftLeft.Tag = "";
            this.btnShiftLeft.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnShiftLeft.UseVisualStyleBackColor = true;
            this.btnShiftLeft.Click += new System.EventHandler(this.btnShiftLeft_Click);
            // 
            // btnShiftRight
            // 
            this.btnShiftRight.Image = global::Mitero.RevitXT.Properties.Resources.bimql_moveright_16;
            this.btnShiftRight.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnShiftRight.Location = new System.Drawing.Point(436, 12);
            this.btnShiftRight.Name = "btnShiftRight";
            this.btnShiftRight.Size = new System.Drawing.Size(23, 23);
            this.btnShiftRight.TabIndex = 131;
            this.btnShiftRight.Tag = "";
            this.btnShiftRight.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnShiftRight.UseVisualStyleBackColor = true;
            this.btnShiftRight.Click += new System.EventHandler(this.btnShiftRight_Click);
            // 
            // btnFind
            // 
            this.btnFind.Image = global::Mitero.RevitXT.Properties.Resources.bimql_find_16;
            this.btnFind.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFind.Location = new System.Drawing.Point(412, 36);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(23, 23);
            this.btnFind.TabIndex = 132;
            this.btnFind.Tag = "";
            this.btnFind.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // ctxApplyClose
            // 
            this.ctxApplyClose.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnApplyCloseMenu,
            this.btnApplyCloseLocationMenu});
            this.ctxApplyClose.Name = "ctxApplyClose";
            this.ctxApplyClose.Size = new System.Drawing.Size(216, 48);
            // 
            // btnApplyCloseMenu
            // 
            this.btnApplyCloseMenu.Name = "btnApplyCloseMenu";
            this.btnApplyCloseMenu.Size = new System.Drawing.Size(215, 22);
            this.btnApplyCloseMenu.Text = "Apply && Close";
            this.btnApplyCloseMenu.Click += new System.EventHandler(this.btnApplyClose_Click);
            // 
            // btnApplyCloseLocationMenu
            // 
            this.btnApplyCloseLocationMenu.Name = "btnApplyCloseLocationMenu";
            this.btnApplyCloseLocationMenu.Size = new System.Drawing.Size(215, 22);
            this.btnApplyCloseLocationMenu.Text = "Apply with Location && Close";
            this.btnApplyCloseLocationMenu.Click += new System.EventHandler(this.btnApplyCloseLocation_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(419, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 134;
            this.label1.Tag = "Tools";
            this.label1.Text = "Tools";
            // 
            // ctxColorCode
            // 
            this.ctxColorCode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAci,
            this.btnRed,
            this.btnGreen,
            this.btnBlue,
            this.btnRedGreen,
            this.btnRedYellow,
            this.toolStripSeparator3,
            this.btnClearColor});
            this.ctxColorCode.Name = "ctxColorCode";
            this.ctxColorCode.Size = new System.Drawing.Size(181, 164);
            // 
            // btnAci
            // 
            this.btnAci.Name = "btnAci";
            this.btnAci.Size = new System.Drawing.Size(180, 22);
            this.btnAci.Text = "By ACI";
            this.btnAci.Click += new System.EventHandler(this.mnuAci_Click);
            // 
            // btnRed
            // 
            this.btnRed.Name = "btnRed";
            this.btnRed.Size = new System.Drawing.Size(180, 22);
            this.btnRed.Text = "Red Gradient";
            this.btnRed.Click += new System.EventHandler(this.btnRed_Click);
            // 
            // btnGreen
            // 
            this.btnGreen.Name = "btnGreen";
            this.btnGreen.Size = new System.Drawing.Size(180, 22);
            this.btnGreen.Text = "Green Gradient";
            this.btnGreen.Click += new System.EventHandler(this.btnGreen_Click);
            // 
            // btnBlue
            // 
            this.btnBlue.Name = "btnBlue";
            this.btnBlue.Size = new System.Drawing.Size(180, 22);
            this.btnBlue.Text = "Blue Gradient";
            this.btnBlue.Click += new System.EventHandler(this.btnBlue_Click);
            // 
            // btnRedGreen
            // 
            this.btnRedGreen.Name = "btnRedGreen";
            this.btnRedGreen.Size = new System.Drawing.Size(180, 22);
            this.btnRedGreen.Text = "Red to Green";
            this.btnRedGreen.Click += new System.EventHandler(this.btnRedGreen_Click);
            // 
            // btnRedYellow
            // 
            this.btnRedYellow.Name = "btnRedYellow";
            this.btnRedYellow.Size = new System.Drawing.Size(180, 22);
            this.btnRedYellow.Text = "Red to Yellow";
            this.btnRedYellow.Click += new System.EventHandler(this.btnRedYellow_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(177, 6);
            // 
            // btnClearColor
            // 
            this.btnClearColor.Name = "btnClearColor";
            this.btnClearColor.Size = new System.Drawing.Size(180, 22);
            this.btnClearColor.Text = "Reset Element Color";
            this.btnClearColor.Click += new System.EventHandler(this.btnClearColor_Click);
            // 
            // btnSaveXls
            // 
            this.btnSaveXls.Image = global::Mitero.RevitXT.Properties.Resources.bimql_Save_32;
            this.btnSaveXls.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSaveXls.Location = new System.Drawing.Point(547, 12);
            this.btnSaveXls.Name = "btnSaveXls";
            this.btnSaveXls.Padding = new System.Windows.Forms.Padding(5);
            this.btnSaveXls.Size = new System.Drawing.Size(75, 80);
            this.btnSaveXls.TabIndex = 136;
            this.btnSaveXls.Tag = "Save XLS";
            this.btnSaveXls.Text = "Save XLS";
            this.btnSaveXls.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSaveXls.UseVisualStyleBackColor = true;
            this.btnSaveXls.Click += new System.EventHandler(this.btnSaveInst_Click);
            // 
            // btnOpenXls
            // 
            this.btnOpenXls.Image = global::Mitero.RevitXT.Properties.Resources.bimql_Open_32;
            this.btnOpenXls.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnOpenXls.Location = new System.Drawing.Point(622, 12);
            this.btnOpenXls.Name = "btnOpenXls";
            this.btnOpenXls.Padding = new System.Windows.Forms.Padding(5);
            this.btnOpenXls.Size = new System.Drawing.Size(75, 80);
            this.btnOpenXls.TabIndex = 137;
            this.btnOpenXls.Tag = "Open XLS";
            this.btnOpenXls.Text = "Open XLS";
            this.btnOpenXls.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnOpenXls.UseVisualStyleBackColor = true;
            this.btnOpenXls.Click += new System.EventHandler(this.btnOpenInst_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(610, 99);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 139;
            this.label2.Tag = "File";
            this.label2.Text = "File";
            // 
            // btnApply
            // 
            this.btnApply.Image = global::Mitero.RevitXT.Properties.Resources.finish_32;
            this.btnApply.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnApply.Location = new System.Drawing.Point(706, 12);
            this.btnApply.Menu = this.ctxApply;
            this.btnApply.Name = "btnApply";
            this.btnApply.Padding = new System.Windows.Forms.Padding(5);
            this.btnApply.Size = new System.Drawing.Size(80, 80);
            this.btnApply.TabIndex = 140;
            this.btnApply.Tag = "Apply";
            this.btnApply.Text = "Apply";
            this.btnApply.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // ctxApply
            // 
            this.ctxApply.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnApplyMenu,
            this.btnApplyLocationMenu});
            this.ctxApply.Name = "ctxApply";
            this.ctxApply.Size = new System.Drawing.Size(181, 48);
            // 
            // btnApplyMenu
            // 
            this.btnApplyMenu.Name = "btnApplyMenu";
            this.btnApplyMenu.Size = new System.Drawing.Size(180, 22);
            this.btnApplyMenu.Text = "Apply";
            this.btnApplyMenu.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnApplyLocationMenu
            // 
            this.btnApplyLocationMenu.Name = "btnApplyLocationMenu";
            this.btnApplyLocationMenu.Size = new System.Drawing.Size(180, 22);
            this.btnApplyLocationMenu.Text = "Apply with Location";
            this.btnApplyLocationMenu.Click += new System.EventHandler(this.btnApplyLocation_Click);
            // 
            // btnSelectClose
            // 
            this.btnSelectClose.Image = global::Mitero.RevitXT.Properties.Resources.bimql_Select_Close_32;
            this.btnSelectClose.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSelectClose.Location = new System.Drawing.Point(868, 12);
            this.btnSelectClose.Name = "btnSelectClose";
            this.btnSelectClose.Padding = new System.Windows.Forms.Padding(5);
            this.btnSelectClose.Size = new System.Drawing.Size(75, 80);
            this.btnSelectClose.TabIndex = 141;
            this.btnSelectClose.Tag = "Select && Close";
            this.btnSelectClose.Text = "Select && Close";
            this.btnSelectClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSelectClose.UseVisualStyleBackColor = true;
            this.btnSelectClose.Click += new System.EventHandler(this.btnSelectClose_Click);
            // 
            // btnClose
            // 
            this.btnClose.Image = global::Mitero.RevitXT.Properties.Resources.bimql_Close_32;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnClose.Location = new System.Drawing.Point(944, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Padding = new System.Windows.Forms.Padding(5);
            this.btnClose.Size = new System.Drawing.Size(75, 80);
            this.btnClose.TabIndex = 142;
            this.btnClose.Tag = "Close";
            this.btnClose.Text = "Close";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(850, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 145;
            this.label3.Tag = "Action";
            this.label3.Text = "Action";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 125);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 13);
            this.label5.TabIndex = 147;
            this.label5.Tag = "Query:";
            this.label5.Text = "Query:";
            // 
            // verticalSeparator4
            // 
            this.verticalSeparator4.BackColor = System.Drawing.Color.Transparent;
            this.verticalSeparator4.LineColor = System.Drawing.Color.LightGray;
            this.verticalSeparator4.Location = new System.Drawing.Point(1018, 12);
            this.verticalSeparator4.Name = "verticalSeparator4";
            this.verticalSeparator4.Size = new System.Drawing.Size(10, 100);
            this.verticalSeparator4.TabIndex = 146;
            this.verticalSeparator4.Text = "verticalSeparator4";
            // 
            // chkOneSheet
            // 
            this.chkOneSheet.AutoSize = true;
            this.chkOneSheet.Location = new System.Drawing.Point(1034, 17);
            this.chkOneSheet.Name = "chkOneSheet";
            this.chkOneSheet.Size = new System.Drawing.Size(77, 17);
            this.chkOneSheet.TabIndex = 148;
            this.chkOneSheet.Tag = "One Sheet";
            this.chkOneSheet.Text = "One Sheet";
            this.chkOneSheet.UseVisualStyleBackColor = true;
            this.chkOneSheet.Visible = false;
            // 
            // btnColorCode
            // 
            this.btnColorCode.Image = global::Mitero.RevitXT.Properties.Resources.ColorCode_32;
            this.btnColorCode.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnColorCode.Location = new System.Drawing.Point(460, 12);
            this.btnColorCode.Menu = this.ctxColorCode;
            this.btnColorCode.Name = "btnColorCode";
            this.btnColorCode.Padding = new System.Windows.Forms.Padding(5);
            this.btnColorCode.Size = new System.Drawing.Size(80, 80);
            this.btnColorCode.TabIndex = 135;
            this.btnColorCode.Tag = "Color Code";
            this.btnColorCode.Text = "Color Code";
            this.btnColorCode.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnColorCode.UseVisualStyleBackColor = true;
            this.btnColorCode.Click += new System.EventHandler(this.btnColorCode_Click);
            // 
            // btnApplyClose
            // 
            this.btnApplyClose.Image = global::Mitero.RevitXT.Properties.Resources.bimql_ApplyClose_32;
            this.btnApplyClose.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnApplyClose.Location = new System.Drawing.Point(787, 12);
            this.btnApplyClose.Menu = this.ctxApplyClose;
            this.btnApplyClose.Name = "btnApplyClose";
            this.btnApplyClose.Padding = new System.Windows.Forms.Padding(5);
            this.btnApplyClose.Size = new System.Drawing.Size(80, 80);
            this.btnApplyClose.TabIndex = 133;
            this.btnApplyClose.Tag = "Apply && Close";
            this.btnApplyClose.Text = "Apply && Close";
            this.btnApplyClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnApplyClose.UseVisualStyleBackColor = true;
            this.btnApplyClose.Click += new System.EventHandler(this.btnApplyClose_Click);
            // 
            // btnFormat
            // 
            this.btnFormat.Image = global::Mitero.RevitXT.Properties.Resources.bimql_Format_32;
            this.btnFormat.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFormat.Location = new System.Drawing.Point(331, 12);
            this.btnFormat.Menu = this.ctxFormat;
            this.btnFormat.Name = "btnFormat";
            this.btnFormat.Padding = new System.Windows.Forms.Padding(5);
            this.btnFormat.Size = new System.Drawing.Size(80, 80);
            this.btnFormat.TabIndex = 129;
            this.btnFormat.Tag = "Format";
            this.btnFormat.Text = "Format";
            this.btnFormat.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnFormat.UseVisualStyleBackColor = true;
            this.btnFormat.Click += new System.EventHandler(this.btnFormat_Click);
            // 
            // btnSchedules
            // 
            this.btnSchedules.Image = global::Mitero.RevitXT.Properties.Resources.bimql_presets_32;
            this.btnSchedules.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSchedules.Location = new System.Drawing.Point(245, 12);
            this.btnSchedules.Menu = this.ctxSchedules;
            this.btnSchedules.Name = "btnSchedules";
            this.btnSchedules.Padding = new System.Windows.Forms.Padding(5);
            this.btnSchedules.Size = new System.Drawing.Size(80, 80);
            this.btnSchedules.TabIndex = 127;
            this.btnSchedules.Tag = "Schedules";
            this.btnSchedules.Text = "Schedules";
            this.btnSchedules.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSchedules.UseVisualStyleBackColor = true;
            this.btnSchedules.Click += new System.EventHandler(this.btnSchedules_Click);
            // 
            // btnPresets
            // 
            this.btnPresets.Image = global::Mitero.RevitXT.Properties.Resources.bimql_presets_32;
            this.btnPresets.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPresets.Location = new System.Drawing.Point(164, 12);
            this.btnPresets.Menu = this.ctxPresets;
            this.btnPresets.Name = "btnPresets";
            this.btnPresets.Padding = new System.Windows.Forms.Padding(5);
            this.btnPresets.Size = new System.Drawing.Size(80, 80);
            this.btnPresets.TabIndex = 125;
            this.btnPresets.Tag = "Presets";
            this.btnPresets.Text = "Presets";
            this.btnPresets.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPresets.UseVisualStyleBackColor = true;
            this.btnPresets.Click += new System.EventHandler(this.btnPresets_Click);
            // 
            // txtBIMQL
            // 
            this.txtBIMQL.AcceptsTab = true;
            this.txtBIMQL.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtBIMQL.AutoSize = false;
            this.txtBIMQL.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtBIMQL.Location = new System.Drawing.Point(84, 118);
            this.txtBIMQL.Name = "txtBIMQL";
            // 
            // 
            // 
            this.txtBIMQL.RootElement.ControlBounds = new System.Drawing.Rectangle(84, 118, 100, 20);
            this.txtBIMQL.Size = new System.Drawing.Size(1173, 24);
            this.txtBIMQL.TabIndex = 7;
            this.txtBIMQL.TabStop = false;
            this.txtBIMQL.Values = null;
            this.txtBIMQL.WordDelimeter = ' ';
            // 
            // verticalSeparator3
            // 
            this.verticalSeparator3.BackColor = System.Drawing.Color.Transparent;
            this.verticalSeparator3.LineColor = System.Drawing.Color.LightGray;
            this.verticalSeparator3.Location = new System.Drawing.Point(695, 12);
            this.verticalSeparator3.Name = "verticalSeparator3";
            this.verticalSeparator3.Size = new System.Drawing.Size(10, 100);
            this.verticalSeparator3.TabIndex = 138;
            this.verticalSeparator3.Text = "verticalSeparator3";
            // 
            // verticalSeparator1
            // 
            this.verticalSeparator1.BackColor = System.Drawing.Color.Transparent;
            this.verticalSeparator1.LineColor = System.Drawing.Color.LightGray;
            this.verticalSeparator1.Location = new System.Drawing.Point(538, 12);
            this.verticalSeparator1.Name = "verticalSeparator1";
            this.verticalSeparator1.Size = new System.Drawing.Size(10, 100);
            this.verticalSeparator1.TabIndex = 124;
            this.verticalSeparator1.Text = "verticalSeparator1";
            // 
            // verticalSeparator2
            // 
            this.verticalSeparator2.BackColor = System.Drawing.Color.Transparent;
            this.verticalSeparator2.LineColor = System.Drawing.Color.LightGray;
            this.verticalSeparator2.Location = new System.Drawing.Point(323, 12);
            this.verticalSeparator2.Name = "verticalSeparator2";
            this.verticalSeparator2.Size = new System.Drawing.Size(10, 100);
            this.verticalSeparator2.TabIndex = 123;
            this.verticalSeparator2.Text = "verticalSeparator2";
            // 
            // TreeView
            // 
            this.TreeView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.TreeView.BackColor = System.Drawing.SystemColors.Window;
            this.TreeView.BackgroundStyle.Class = "TreeBorderKey";
            this.TreeView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeView.DragDropEnabled = false;
            this.TreeView.FullRowSelect = false;
            this.TreeView.Mitero_ExpandOnClick = true;
            this.TreeView.Mitero_ShowCheckBox = true;
            this.TreeView.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.TreeView.Location = new System.Drawing.Point(0, 0);
            this.TreeView.Name = "TreeView";
            this.TreeView.PathSeparator = ";";
            this.TreeView.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.HighlightCells;
            this.TreeView.Size = new System.Drawing.Size(1001, 574);
            this.TreeView.TabIndex = 1;
            this.TreeView.Text = "TreeView";
            // 
            // BIMQLForm
            // 
            this.ClientSize = new System.Drawing.Size(1264, 841);
            this.Controls.Add(this.chkOneSheet);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.verticalSeparator4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSelectClose);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnOpenXls);
            this.Controls.Add(this.btnSaveXls);
            this.Controls.Add(this.btnColorCode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnApplyClose);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.btnShiftRight);
            this.Controls.Add(this.btnShiftLeft);
            this.Controls.Add(this.btnFormat);
            this.Controls.Add(this.btnSchedules);
            this.Controls.Add(this.btnPresets);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnSelectCategory2);
            this.Controls.Add(this.txtBIMQL);
            this.Controls.Add(this.xlsInst);
            this.Controls.Add(this.verticalSeparator3);
            this.Controls.Add(this.verticalSeparator1);
            this.Controls.Add(this.verticalSeparator2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1040, 580);
            this.Name = "BIMQLForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "BIM Query From";
            this.Text = "BIM Query From";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BIMQLForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BIMQLForm_FormClosed);
            this.Load += new System.EventHandler(this.BIMQLForm_Load);
            this.Shown += new System.EventHandler(this.BIMQLForm_Shown);
            this.ctxPresets.ResumeLayout(false);
            this.ctxSchedules.ResumeLayout(false);
            this.ctxFormat.ResumeLayout(false);
            this.ctxApplyClose.ResumeLayout(false);
            this.ctxColorCode.ResumeLayout(false);
            this.ctxApply.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtBIMQL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
