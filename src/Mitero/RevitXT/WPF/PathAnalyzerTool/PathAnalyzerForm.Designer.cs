namespace Mitero.RevitXT.WPF.PathAnalyzerTool
{
    partial class PathAnalyzerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            btnCancel = new System.Windows.Forms.Button();
            btnCreatePath = new System.Windows.Forms.Button();
            grbBody = new System.Windows.Forms.GroupBox();
            btnPathListReload = new System.Windows.Forms.Button();
            btnPathsEditPath = new System.Windows.Forms.Button();
            lblLineType = new System.Windows.Forms.Label();
            cmbSelectLineType = new System.Windows.Forms.ComboBox();
            btnTemplatesAddTemplate = new System.Windows.Forms.Button();
            btnTemplatesDuplicateTemplate = new System.Windows.Forms.Button();
            btnPathsReorderDown = new System.Windows.Forms.Button();
            btnPathsReorderUp = new System.Windows.Forms.Button();
            btnPathsDeletePath = new System.Windows.Forms.Button();
            btnPathsAddPath = new System.Windows.Forms.Button();
            btnTemplatesDeleteTemplate = new System.Windows.Forms.Button();
            btnTemplatesSaveTemplate = new System.Windows.Forms.Button();
            lblTemplate = new System.Windows.Forms.Label();
            cmbSelectTemplate = new System.Windows.Forms.ComboBox();
            lblLevel = new System.Windows.Forms.Label();
            cmbSelectLevel = new System.Windows.Forms.ComboBox();
            dgvPaths = new System.Windows.Forms.DataGridView();
            btnPathsExport = new System.Windows.Forms.Button();
            btnAnalysisRecalculate = new System.Windows.Forms.Button();
            grbResults = new System.Windows.Forms.GroupBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            lblResultTime = new System.Windows.Forms.Label();
            lblResultDistance = new System.Windows.Forms.Label();
            lblTime = new System.Windows.Forms.Label();
            lblDistance = new System.Windows.Forms.Label();
            imageList1 = new System.Windows.Forms.ImageList(components);
            grbBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvPaths).BeginInit();
            grbResults.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(447, 582);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 102;
            btnCancel.Tag = "";
            btnCancel.Text = "Close";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += BtnCancel_Click;
            // 
            // btnCreatePath
            // 
            btnCreatePath.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCreatePath.Enabled = false;
            btnCreatePath.Location = new System.Drawing.Point(366, 582);
            btnCreatePath.Name = "btnCreatePath";
            btnCreatePath.Size = new System.Drawing.Size(75, 23);
            btnCreatePath.TabIndex = 101;
            btnCreatePath.Tag = "";
            btnCreatePath.Text = "Create path";
            btnCreatePath.UseVisualStyleBackColor = true;
            btnCreatePath.Click += BtnCreatePath_Click;
            // 
            // grbBody
            // 
            grbBody.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grbBody.Controls.Add(btnPathListReload);
            grbBody.Controls.Add(btnPathsEditPath);
            grbBody.Controls.Add(lblLineType);
            grbBody.Controls.Add(cmbSelectLineType);
            grbBody.Controls.Add(btnTemplatesAddTemplate);
            grbBody.Controls.Add(btnTemplatesDuplicateTemplate);
            grbBody.Controls.Add(btnPathsReorderDown);
            grbBody.Controls.Add(btnPathsReorderUp);
            grbBody.Controls.Add(btnPathsDeletePath);
            grbBody.Controls.Add(btnPathsAddPath);
            grbBody.Controls.Add(btnTemplatesDeleteTemplate);
            grbBody.Controls.Add(btnTemplatesSaveTemplate);
            grbBody.Controls.Add(lblTemplate);
            grbBody.Controls.Add(cmbSelectTemplate);
            grbBody.Controls.Add(lblLevel);
            grbBody.Controls.Add(cmbSelectLevel);
            grbBody.Controls.Add(dgvPaths);
            grbBody.Location = new System.Drawing.Point(12, 12);
            grbBody.Name = "grbBody";
            grbBody.Size = new System.Drawing.Size(510, 468);
            grbBody.TabIndex = 2;
            grbBody.TabStop = false;
            grbBody.Text = "Settings";
            // 
            // btnPathListReload
            // 
            btnPathListReload.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnPathListReload.Image = Properties.Resources.Reload;
            btnPathListReload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnPathListReload.Location = new System.Drawing.Point(479, 255);
            btnPathListReload.Name = "btnPathListReload";
            btnPathListReload.Size = new System.Drawing.Size(25, 25);
            btnPathListReload.TabIndex = 27;
            btnPathListReload.UseVisualStyleBackColor = true;
            btnPathListReload.Click += BtnPathListReload_Click;
            // 
            // btnPathsEditPath
            // 
            btnPathsEditPath.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnPathsEditPath.Image = Properties.Resources.edit_16;
            btnPathsEditPath.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnPathsEditPath.Location = new System.Drawing.Point(479, 131);
            btnPathsEditPath.Name = "btnPathsEditPath";
            btnPathsEditPath.Size = new System.Drawing.Size(25, 25);
            btnPathsEditPath.TabIndex = 26;
            btnPathsEditPath.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnPathsEditPath.UseVisualStyleBackColor = true;
            btnPathsEditPath.Click += BtnPathsEditPath_Click;
            // 
            // lblLineType
            // 
            lblLineType.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblLineType.AutoSize = true;
            lblLineType.Location = new System.Drawing.Point(6, 47);
            lblLineType.Name = "lblLineType";
            lblLineType.Size = new System.Drawing.Size(50, 13);
            lblLineType.TabIndex = 24;
            lblLineType.Text = "Line type";
            // 
            // cmbSelectLineType
            // 
            cmbSelectLineType.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cmbSelectLineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSelectLineType.FormattingEnabled = true;
            cmbSelectLineType.Location = new System.Drawing.Point(100, 44);
            cmbSelectLineType.Name = "cmbSelectLineType";
            cmbSelectLineType.Size = new System.Drawing.Size(280, 21);
            cmbSelectLineType.TabIndex = 25;
            cmbSelectLineType.Tag = "Select Line type ...";
            cmbSelectLineType.KeyPress += PathAnalyzerForm_KeyPress;
            // 
            // btnTemplatesAddTemplate
            // 
            btnTemplatesAddTemplate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnTemplatesAddTemplate.Image = Properties.Resources.add_16;
            btnTemplatesAddTemplate.Location = new System.Drawing.Point(448, 14);
            btnTemplatesAddTemplate.Name = "btnTemplatesAddTemplate";
            btnTemplatesAddTemplate.Size = new System.Drawing.Size(25, 25);
            btnTemplatesAddTemplate.TabIndex = 23;
            btnTemplatesAddTemplate.UseVisualStyleBackColor = true;
            btnTemplatesAddTemplate.Click += BtnTemplatesAddTemplate_Click;
            // 
            // btnTemplatesDuplicateTemplate
            // 
            btnTemplatesDuplicateTemplate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnTemplatesDuplicateTemplate.Image = Properties.Resources.Duplicate_16;
            btnTemplatesDuplicateTemplate.Location = new System.Drawing.Point(417, 14);
            btnTemplatesDuplicateTemplate.Name = "btnTemplatesDuplicateTemplate";
            btnTemplatesDuplicateTemplate.Size = new System.Drawing.Size(25, 25);
            btnTemplatesDuplicateTemplate.TabIndex = 22;
            btnTemplatesDuplicateTemplate.UseVisualStyleBackColor = true;
            btnTemplatesDuplicateTemplate.Click += BtnTemplatesDuplicateTemplate_Click;
            // 
            // btnPathsReorderDown
            // 
            btnPathsReorderDown.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnPathsReorderDown.Image = Properties.Resources.MoveDown_16;
            btnPathsReorderDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnPathsReorderDown.Location = new System.Drawing.Point(479, 224);
            btnPathsReorderDown.Name = "btnPathsReorderDown";
            btnPathsReorderDown.Size = new System.Drawing.Size(25, 25);
            btnPathsReorderDown.TabIndex = 19;
            btnPathsReorderDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnPathsReorderDown.UseVisualStyleBackColor = true;
            btnPathsReorderDown.Click += BtnPathsReorderDown_Click;
            // 
            // btnPathsReorderUp
            // 
            btnPathsReorderUp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnPathsReorderUp.Image = Properties.Resources.MoveUp_16;
            btnPathsReorderUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnPathsReorderUp.Location = new System.Drawing.Point(479, 193);
            btnPathsReorderUp.Name = "btnPathsReorderUp";
            btnPathsReorderUp.Size = new System.Drawing.Size(25, 25);
            btnPathsReorderUp.TabIndex = 18;
            btnPathsReorderUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnPathsReorderUp.UseVisualStyleBackColor = true;
            btnPathsReorderUp.Click += BtnPathsReorderUp_Click;
            // 
            // btnPathsDeletePath
            // 
            btnPathsDeletePath.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnPathsDeletePath.Image = Properties.Resources.delete_16;
            btnPathsDeletePath.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnPathsDeletePath.Location = new System.Drawing.Point(479, 162);
            btnPathsDeletePath.Name = "btnPathsDeletePath";
            btnPathsDeletePath.Size = new System.Drawing.Size(25, 25);
            btnPathsDeletePath.TabIndex = 17;
            btnPathsDeletePath.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnPathsDeletePath.UseVisualStyleBackColor = true;
            btnPathsDeletePath.Click += BtnPathsDeletePath_Click;
            // 
            // btnPathsAddPath
            // 
            btnPathsAddPath.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnPathsAddPath.Image = Properties.Resources.add_16;
            btnPathsAddPath.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnPathsAddPath.Location = new System.Drawing.Point(479, 100);
            btnPathsAddPath.Name = "btnPathsAddPath";
            btnPathsAddPath.Size = new System.Drawing.Size(25, 25);
            btnPathsAddPath.TabIndex = 16;
            btnPathsAddPath.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnPathsAddPath.UseVisualStyleBackColor = true;
            btnPathsAddPath.Click += BtnPathsAddPath_Click;
            // 
            // btnTemplatesDeleteTemplate
            // 
            btnTemplatesDeleteTemplate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnTemplatesDeleteTemplate.Image = Properties.Resources.Delete_161;
            btnTemplatesDeleteTemplate.Location = new System.Drawing.Point(479, 14);
            btnTemplatesDeleteTemplate.Name = "btnTemplatesDeleteTemplate";
            btnTemplatesDeleteTemplate.Size = new System.Drawing.Size(25, 25);
            btnTemplatesDeleteTemplate.TabIndex = 3;
            btnTemplatesDeleteTemplate.UseVisualStyleBackColor = true;
            btnTemplatesDeleteTemplate.Click += BtnTemplatesDeleteTemplate_Click;
            // 
            // btnTemplatesSaveTemplate
            // 
            btnTemplatesSaveTemplate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnTemplatesSaveTemplate.Image = Properties.Resources.Save_16;
            btnTemplatesSaveTemplate.Location = new System.Drawing.Point(386, 14);
            btnTemplatesSaveTemplate.Name = "btnTemplatesSaveTemplate";
            btnTemplatesSaveTemplate.Size = new System.Drawing.Size(25, 25);
            btnTemplatesSaveTemplate.TabIndex = 2;
            btnTemplatesSaveTemplate.UseVisualStyleBackColor = true;
            btnTemplatesSaveTemplate.Click += BtnTemplatesSaveTemplate_Click;
            // 
            // lblTemplate
            // 
            lblTemplate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblTemplate.AutoSize = true;
            lblTemplate.Location = new System.Drawing.Point(6, 20);
            lblTemplate.Name = "lblTemplate";
            lblTemplate.Size = new System.Drawing.Size(51, 13);
            lblTemplate.TabIndex = 0;
            lblTemplate.Text = "Template";
            // 
            // cmbSelectTemplate
            // 
            cmbSelectTemplate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cmbSelectTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSelectTemplate.FormattingEnabled = true;
            cmbSelectTemplate.Location = new System.Drawing.Point(100, 17);
            cmbSelectTemplate.Name = "cmbSelectTemplate";
            cmbSelectTemplate.Size = new System.Drawing.Size(280, 21);
            cmbSelectTemplate.TabIndex = 1;
            cmbSelectTemplate.Tag = "Select template ...";
            cmbSelectTemplate.SelectionChangeCommitted += CmbSelectTemplate_SelectionChangeCommitted;
            cmbSelectTemplate.KeyPress += PathAnalyzerForm_KeyPress;
            // 
            // lblLevel
            // 
            lblLevel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblLevel.AutoSize = true;
            lblLevel.Location = new System.Drawing.Point(6, 74);
            lblLevel.Name = "lblLevel";
            lblLevel.Size = new System.Drawing.Size(88, 13);
            lblLevel.TabIndex = 0;
            lblLevel.Text = "Associated Level";
            // 
            // cmbSelectLevel
            // 
            cmbSelectLevel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cmbSelectLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSelectLevel.FormattingEnabled = true;
            cmbSelectLevel.Location = new System.Drawing.Point(100, 71);
            cmbSelectLevel.Name = "cmbSelectLevel";
            cmbSelectLevel.Size = new System.Drawing.Size(280, 21);
            cmbSelectLevel.TabIndex = 4;
            cmbSelectLevel.Tag = "Select level ...";
            cmbSelectLevel.KeyPress += PathAnalyzerForm_KeyPress;
            // 
            // dgvPaths
            // 
            dgvPaths.AllowUserToAddRows = false;
            dgvPaths.AllowUserToDeleteRows = false;
            dgvPaths.AllowUserToOrderColumns = true;
            dgvPaths.AllowUserToResizeRows = false;
            dgvPaths.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvPaths.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPaths.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            dgvPaths.Location = new System.Drawing.Point(6, 100);
            dgvPaths.MultiSelect = false;
            dgvPaths.Name = "dgvPaths";
            dgvPaths.ReadOnly = true;
            dgvPaths.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvPaths.Size = new System.Drawing.Size(467, 362);
            dgvPaths.TabIndex = 21;
            dgvPaths.CellContentClick += DgvPaths_OnCellContentClick;
            dgvPaths.CellValueChanged += DgvPaths_CellValueChanged;
            dgvPaths.RowStateChanged += DgvPaths_RowStateChanged;
            dgvPaths.KeyDown += DgvPaths_KeyDown;
            // 
            // btnPathsExport
            // 
            btnPathsExport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnPathsExport.Image = Properties.Resources.export;
            btnPathsExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnPathsExport.Location = new System.Drawing.Point(479, 12);
            btnPathsExport.Name = "btnPathsExport";
            btnPathsExport.Size = new System.Drawing.Size(25, 25);
            btnPathsExport.TabIndex = 20;
            btnPathsExport.UseVisualStyleBackColor = true;
            btnPathsExport.Click += BtnPathsExport_Click;
            // 
            // btnAnalysisRecalculate
            // 
            btnAnalysisRecalculate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnAnalysisRecalculate.Enabled = false;
            btnAnalysisRecalculate.Image = Properties.Resources.Calculate_16;
            btnAnalysisRecalculate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnAnalysisRecalculate.Location = new System.Drawing.Point(479, 43);
            btnAnalysisRecalculate.Name = "btnAnalysisRecalculate";
            btnAnalysisRecalculate.Size = new System.Drawing.Size(25, 25);
            btnAnalysisRecalculate.TabIndex = 14;
            btnAnalysisRecalculate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnAnalysisRecalculate.UseVisualStyleBackColor = true;
            btnAnalysisRecalculate.Click += BtnAnalysisRecalculate_Click;
            // 
            // grbResults
            // 
            grbResults.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grbResults.Controls.Add(groupBox1);
            grbResults.Controls.Add(btnAnalysisRecalculate);
            grbResults.Controls.Add(btnPathsExport);
            grbResults.Location = new System.Drawing.Point(12, 486);
            grbResults.Name = "grbResults";
            grbResults.Size = new System.Drawing.Size(510, 90);
            grbResults.TabIndex = 103;
            grbResults.TabStop = false;
            grbResults.Text = "Results";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(lblResultTime);
            groupBox1.Controls.Add(lblResultDistance);
            groupBox1.Controls.Add(lblTime);
            groupBox1.Controls.Add(lblDistance);
            groupBox1.Location = new System.Drawing.Point(6, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(467, 72);
            groupBox1.TabIndex = 21;
            groupBox1.TabStop = false;
            // 
            // lblResultTime
            // 
            lblResultTime.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lblResultTime.Location = new System.Drawing.Point(100, 42);
            lblResultTime.Name = "lblResultTime";
            lblResultTime.Size = new System.Drawing.Size(296, 20);
            lblResultTime.TabIndex = 7;
            lblResultTime.Text = "0 seconds";
            lblResultTime.Visible = false;
            // 
            // lblResultDistance
            // 
            lblResultDistance.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lblResultDistance.Location = new System.Drawing.Point(100, 14);
            lblResultDistance.Name = "lblResultDistance";
            lblResultDistance.Size = new System.Drawing.Size(296, 20);
            lblResultDistance.TabIndex = 6;
            lblResultDistance.Text = "0";
            lblResultDistance.Visible = false;
            // 
            // lblTime
            // 
            lblTime.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lblTime.AutoSize = true;
            lblTime.Location = new System.Drawing.Point(9, 42);
            lblTime.Name = "lblTime";
            lblTime.Size = new System.Drawing.Size(62, 13);
            lblTime.TabIndex = 5;
            lblTime.Text = "Travel time:";
            lblTime.Visible = false;
            // 
            // lblDistance
            // 
            lblDistance.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lblDistance.AutoSize = true;
            lblDistance.Location = new System.Drawing.Point(9, 15);
            lblDistance.Name = "lblDistance";
            lblDistance.Size = new System.Drawing.Size(52, 13);
            lblDistance.TabIndex = 4;
            lblDistance.Text = "Distance:";
            lblDistance.Visible = false;
            // 
            // imageList1
            // 
            imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            imageList1.ImageSize = new System.Drawing.Size(16, 16);
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // PathAnalyzerForm
            // 
            AcceptButton = btnCreatePath;
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(534, 617);
            Controls.Add(grbResults);
            Controls.Add(grbBody);
            Controls.Add(btnCreatePath);
            Controls.Add(btnCancel);
            KeyPreview = true;
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(550, 1000);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(460, 525);
            Name = "PathAnalyzerForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Tag = "Path Manager";
            Text = "Path Manager";
            FormClosing += PathAnalyzerForm_FormClosing;
            Load += Form_Load;
            KeyDown += PathAnalyzerForm_KeyDown;
            grbBody.ResumeLayout(false);
            grbBody.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvPaths).EndInit();
            grbResults.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
 

        #endregion

        private System.Windows.Forms.Button     btnCancel;
        private System.Windows.Forms.Button     btnCreatePath;
        private System.Windows.Forms.GroupBox   grbBody;

        private System.Windows.Forms.Label      lblLevel;
        
        private System.Windows.Forms.Button     btnTemplatesDeleteTemplate;
        private System.Windows.Forms.Button     btnTemplatesSaveTemplate;
        private System.Windows.Forms.Label      lblTemplate;
        private System.Windows.Forms.ComboBox   cmbSelectTemplate;
        private System.Windows.Forms.Button     btnPathsReorderDown;
        private System.Windows.Forms.Button     btnPathsReorderUp;
        private System.Windows.Forms.Button     btnPathsDeletePath;
        private System.Windows.Forms.Button     btnPathsExport;
        private System.Windows.Forms.Button     btnPathsAddPath;
        private System.Windows.Forms.Button     btnAnalysisRecalculate;
        internal System.Windows.Forms.ComboBox  cmbSelectLevel;
        internal System.Windows.Forms.DataGridView dgvPaths;
        private System.Windows.Forms.GroupBox   grbResults;
        private System.Windows.Forms.Button     btnTemplatesAddTemplate;
        private System.Windows.Forms.Button     btnTemplatesDuplicateTemplate;
        private System.Windows.Forms.Label      lblLineType;
        internal System.Windows.Forms.ComboBox  cmbSelectLineType;
        private System.Windows.Forms.Button     btnPathsEditPath;
        private System.Windows.Forms.Button     btnPathListReload;
        private System.Windows.Forms.ImageList  imageList1;
        private System.Windows.Forms.GroupBox   groupBox1;
        private System.Windows.Forms.Label      lblResultTime;
        private System.Windows.Forms.Label      lblResultDistance;
        private System.Windows.Forms.Label      lblTime;
        private System.Windows.Forms.Label      lblDistance;
    }
}
