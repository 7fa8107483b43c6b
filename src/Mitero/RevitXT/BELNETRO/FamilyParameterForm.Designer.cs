namespace Mitero.RevitXT.BELNETRO
{
    partial class FamilyParameterForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnToFormula = new System.Windows.Forms.Button();
            this.btnCompare = new System.Windows.Forms.Button();
            this.btnGroup = new System.Windows.Forms.Button();
            this.btnImportJson = new System.Windows.Forms.Button();
            this.btnExportJson = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnType = new System.Windows.Forms.Button();
            this.btnInstance = new System.Windows.Forms.Button();
            this.butUpgrade = new System.Windows.Forms.Button();
            this.grid = new Telerik.WinControls.UI.RadGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnImport = new System.Windows.Forms.Button();
            this.tvt3 = new Mitero.Library.Components.TreeViewToolbar2();
            this.tvt = new Mitero.Library.Components.TreeViewToolbar2();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid.MasterTemplate)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(790, 776);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Tag = "Close";
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnBrowse);
            this.groupBox1.Controls.Add(this.txtFileName);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(860, 40);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "Shared Parameter File";
            this.groupBox1.Text = "Shared Parameter file";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(820, 12);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(34, 23);
            this.btnBrowse.TabIndex = 1002;
            this.btnBrowse.Tag = "...";
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtFileName
            // 
            this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileName.Enabled = false;
            this.txtFileName.Location = new System.Drawing.Point(6, 14);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(804, 20);
            this.txtFileName.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnToFormula);
            this.groupBox2.Controls.Add(this.btnCompare);
            this.groupBox2.Controls.Add(this.btnGroup);
            this.groupBox2.Controls.Add(this.btnImportJson);
            this.groupBox2.Controls.Add(this.btnExportJson);
            this.groupBox2.Controls.Add(this.btnRemove);
            this.groupBox2.Controls.Add(this.btnType);
            this.groupBox2.Controls.Add(this.btnInstance);
            this.groupBox2.Controls.Add(this.butUpgrade);
            this.groupBox2.Controls.Add(this.grid);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(846, 680);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Tag = "Available Family Parameters";
            this.groupBox2.Text = "Parameters (Instance = (default), Shared = *)";
            // 
            // btnToFormula
            // 
            this.btnToFormula.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnToFormula.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnToFormula.Location = new System.Drawing.Point(747, 106);
            this.btnToFormula.Name = "btnToFormula";
            this.btnToFormula.Size = new System.Drawing.Size(93, 23);
            this.btnToFormula.TabIndex = 11;
            this.btnToFormula.Tag = "Toggle Formula";
            this.btnToFormula.Text = "Toggle Formula";
            this.btnToFormula.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnToFormula.UseVisualStyleBackColor = true;
            this.btnToFormula.Click += new System.EventHandler(this.btnToFormula_Click);
            // 
            // btnCompare
            // 
            this.btnCompare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCompare.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCompare.Location = new System.Drawing.Point(747, 280);
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.Size = new System.Drawing.Size(93, 23);
            this.btnCompare.TabIndex = 10;
            this.btnCompare.Tag = "Compare";
            this.btnCompare.Text = "Compare";
            this.btnCompare.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCompare.UseVisualStyleBackColor = true;
            this.btnCompare.Visible = false;
            this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // btnGroup
            // 
            this.btnGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGroup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGroup.Location = new System.Drawing.Point(747, 309);
            this.btnGroup.Name = "btnGroup";
            this.btnGroup.Size = new System.Drawing.Size(93, 23);
            this.btnGroup.TabIndex = 9;
            this.btnGroup.Tag = "To Group";
            this.btnGroup.Text = "To Group";
            this.btnGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnGroup.UseVisualStyleBackColor = true;
            this.btnGroup.Visible = false;
            this.btnGroup.Click += new System.EventHandler(this.btnGroup_Click);
            // 
            // btnImportJson
            // 
            this.btnImportJson.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportJson.Image = global::Mitero.RevitXT.BELNETRO.Properties.Resources.import;
            this.btnImportJson.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImportJson.Location = new System.Drawing.Point(747, 251);
            this.btnImportJson.Name = "btnImportJson";
            this.btnImportJson.Size = new System.Drawing.Size(93, 23);
            this.btnImportJson.TabIndex = 8;
            this.btnImportJson.Tag = "Import";
            this.btnImportJson.Text = "Import";
            this.btnImportJson.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImportJson.UseVisualStyleBackColor = true;
            this.btnImportJson.Click += new System.EventHandler(this.btnImportJson_Click);
            // 
            // btnExportJson
            // 
            this.btnExportJson.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportJson.Image = global::Mitero.RevitXT.BELNETRO.Properties.Resources.export;
            this.btnExportJson.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExportJson.Location = new System.Drawing.Point(747, 222);
            this.btnExportJson.Name = "btnExportJson";
            this.btnExportJson.Size = new System.Drawing.Size(93, 23);
            this.btnExportJson.TabIndex = 7;
            this.btnExportJson.Tag = "Export";
            this.btnExportJson.Text = "Export";
            this.btnExportJson.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExportJson.UseVisualStyleBackColor = true;
            this.btnExportJson.Click += new System.EventHandler(this.btnExportJson_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Image = global::Mitero.RevitXT.BELNETRO.Properties.Resources.delete_16;
            this.btnRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemove.Location = new System.Drawing.Point(747, 170);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(93, 23);
            this.btnRemove.TabIndex = 6;
            this.btnRemove.Tag = "Remove";
            this.btnRemove.Text = "Remove";
            this.btnRemove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnType
            // 
            this.btnType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType.Image = global::Mitero.RevitXT.BELNETRO.Properties.Resources.param_type_16;
            this.btnType.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnType.Location = new System.Drawing.Point(747, 77);
            this.btnType.Name = "btnType";
            this.btnType.Size = new System.Drawing.Size(93, 23);
            this.btnType.TabIndex = 5;
            this.btnType.Tag = "To Type";
            this.btnType.Text = "To Type";
            this.btnType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnType.UseVisualStyleBackColor = true;
            this.btnType.Click += new System.EventHandler(this.btnType_Click);
            // 
            // btnInstance
            // 
            this.btnInstance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInstance.Image = global::Mitero.RevitXT.BELNETRO.Properties.Resources.param_instance_16;
            this.btnInstance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnInstance.Location = new System.Drawing.Point(747, 48);
            this.btnInstance.Name = "btnInstance";
            this.btnInstance.Size = new System.Drawing.Size(93, 23);
            this.btnInstance.TabIndex = 4;
            this.btnInstance.Tag = "To Instance";
            this.btnInstance.Text = "To Instance";
            this.btnInstance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnInstance.UseVisualStyleBackColor = true;
            this.btnInstance.Click += new System.EventHandler(this.btnInstance_Click);
            // 
            // butUpgrade
            // 
            this.butUpgrade.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butUpgrade.Image = global::Mitero.RevitXT.BELNETRO.Properties.Resources.param_shared_16;
            this.butUpgrade.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butUpgrade.Location = new System.Drawing.Point(747, 19);
            this.butUpgrade.Name = "butUpgrade";
            this.butUpgrade.Size = new System.Drawing.Size(93, 23);
            this.butUpgrade.TabIndex = 3;
            this.butUpgrade.Tag = "To Shared";
            this.butUpgrade.Text = "To Shared";
            this.butUpgrade.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butUpgrade.UseVisualStyleBackColor = true;
            this.butUpgrade.Click += new System.EventHandler(this.butUpgrade_Click);
            // 
            // grid
            // 
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grid.Location = new System.Drawing.Point(4, 16);
            // 
            // 
            // 
            this.grid.MasterTemplate.AllowAddNewRow = false;
            this.grid.MasterTemplate.AllowDragToGroup = true;
            this.grid.MasterTemplate.AllowCellContextMenu = false;
            this.grid.MasterTemplate.AllowColumnChooser = false;
            this.grid.MasterTemplate.AllowColumnReorder = false;
            this.grid.MasterTemplate.AllowDeleteRow = false;
            this.grid.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.grid.MasterTemplate.AutoExpandGroups = true;
            this.grid.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grid.MasterTemplate.Caption = "Logs";
            this.grid.MasterTemplate.ShowFilteringRow = false;
            this.grid.MasterTemplate.ShowGroupedColumns = true;
            this.grid.MasterTemplate.ShowRowHeaderColumn = false;
            this.grid.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grid.Name = "grid";
            // 
            // 
            // 
            this.grid.RootElement.ControlBounds = new System.Drawing.Rectangle(4, 16, 240, 150);
            this.grid.ShowGroupPanelScrollbars = false;
            this.grid.Size = new System.Drawing.Size(735, 659);
            this.grid.TabIndex = 5;
            this.grid.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 58);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(860, 712);
            this.tabControl1.TabIndex = 6;
            this.tabControl1.Tag = "";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(852, 686);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Tag = "Available";
            this.tabPage1.Text = "Available";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(852, 686);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Tag = "Export Shared";
            this.tabPage3.Text = "Export Shared";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(852, 686);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Tag = "Import Shared";
            this.tabPage2.Text = "Import Shared";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnImport);
            this.groupBox3.Controls.Add(this.tvt3);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(846, 680);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Tag = "Available Family Parameters";
            this.groupBox3.Text = "Parameters (Instance = (default), Shared = *)";
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.Image = global::Mitero.RevitXT.BELNETRO.Properties.Resources.import;
            this.btnImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImport.Location = new System.Drawing.Point(753, 19);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(87, 23);
            this.btnImport.TabIndex = 3;
            this.btnImport.Tag = "Import";
            this.btnImport.Text = "Import";
            this.btnImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // tvt3
            // 
            this.tvt3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tvt3.Mitero_ExpandOnClick = true;
            this.tvt3.Mitero_ShowCheckBox = true;
            this.tvt3.Mitero_ShowCheckButtons = false;
            this.tvt3.Mitero_ShowCheckSelectedButton = false;
            this.tvt3.Mitero_ShowFilterButton = false;
            this.tvt3.Mitero_ShowFilterTextBox = false;
            this.tvt3.Location = new System.Drawing.Point(6, 19);
            this.tvt3.Name = "tvt3";
            this.tvt3.Size = new System.Drawing.Size(741, 655);
            this.tvt3.TabIndex = 2;
            // 
            // tvt
            // 
            this.tvt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tvt.Mitero_ExpandOnClick = true;
            this.tvt.Mitero_ShowCheckBox = true;
            this.tvt.Mitero_ShowCheckButtons = true;
            this.tvt.Mitero_ShowCheckSelectedButton = false;
            this.tvt.Mitero_ShowExpandSelected = true;
            this.tvt.Mitero_ShowFilterButton = false;
            this.tvt.Mitero_ShowFilterTextBox = false;
            this.tvt.Location = new System.Drawing.Point(19, 637);
            this.tvt.Name = "tvt";
            this.tvt.Size = new System.Drawing.Size(735, 291);
            this.tvt.TabIndex = 2;
            this.tvt.Visible = false;
            // 
            // FamilyParameterForm
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(884, 811);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tvt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 400);
            this.Name = "FamilyParameterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "Parameter Manager";
            this.Text = "Parameter Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FamilyParameterForm_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnCancel;
        private Mitero.Library.Components.TreeViewToolbar2 tvt;
        private System.Windows.Forms.Button butUpgrade;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnType;
        private System.Windows.Forms.Button btnInstance;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnExportJson;
        private System.Windows.Forms.Button btnImportJson;
        private Mitero.Library.Components.TreeViewToolbar2 tvt3;
        private System.Windows.Forms.Button btnGroup;
        private System.Windows.Forms.Button btnCompare;
        private System.Windows.Forms.Button btnToFormula;
        private Telerik.WinControls.UI.RadGridView grid;
    }
}
