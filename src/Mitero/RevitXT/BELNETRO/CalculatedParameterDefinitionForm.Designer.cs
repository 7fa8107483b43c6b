namespace Mitero.RevitXT.BELNETRO
{
    partial class CalculatedParameterDefinitionForm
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
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.butReload = new System.Windows.Forms.Button();
            this.butImportDefinitions = new System.Windows.Forms.Button();
            this.butExportDefinitions = new System.Windows.Forms.Button();
            this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ttsAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ttsSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.butMoveDown = new System.Windows.Forms.Button();
            this.butMoveUp = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnDuplicate = new System.Windows.Forms.Button();
            this.tree = new Mitero.Library.Components.TreeViewToolbar2();
            this.chkRunCalculatedParameterOnDocumentChanged = new System.Windows.Forms.CheckBox();
            this.definition = new Mitero.RevitXT.BELNETRO.Forms.UiCalculatedParameterDefinitionControl();
            this.groupBox1.SuspendLayout();
            this.ctxMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(747, 427);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 101;
            this.btnCancel.Tag = "Cancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(666, 427);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 100;
            this.btnOK.Tag = "OK";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.butReload);
            this.groupBox1.Controls.Add(this.butImportDefinitions);
            this.groupBox1.Controls.Add(this.butExportDefinitions);
            this.groupBox1.Controls.Add(this.butMoveDown);
            this.groupBox1.Controls.Add(this.butMoveUp);
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Controls.Add(this.btnDuplicate);
            this.groupBox1.Controls.Add(this.tree);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(238, 409);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "Definitions";
            this.groupBox1.Text = "Definitions";
            // 
            // butReload
            // 
            this.butReload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butReload.Image = global::Mitero.RevitXT.BELNETRO.Properties.Resources.CalcParamReload_16;
            this.butReload.Location = new System.Drawing.Point(148, 380);
            this.butReload.Name = "butReload";
            this.butReload.Size = new System.Drawing.Size(24, 24);
            this.butReload.TabIndex = 108;
            this.butReload.UseVisualStyleBackColor = true;
            this.butReload.Click += new System.EventHandler(this.butReload_Click);
            // 
            // butImportDefinitions
            // 
            this.butImportDefinitions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butImportDefinitions.Image = global::Mitero.RevitXT.BELNETRO.Properties.Resources.CalcParamImport_16;
            this.butImportDefinitions.Location = new System.Drawing.Point(178, 380);
            this.butImportDefinitions.Name = "butImportDefinitions";
            this.butImportDefinitions.Size = new System.Drawing.Size(24, 24);
            this.butImportDefinitions.TabIndex = 107;
            this.butImportDefinitions.UseVisualStyleBackColor = true;
            this.butImportDefinitions.Click += new System.EventHandler(this.butImportDefinitions_Click);
            // 
            // butExportDefinitions
            // 
            this.butExportDefinitions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butExportDefinitions.ContextMenuStrip = this.ctxMenu;
            this.butExportDefinitions.Image = global::Mitero.RevitXT.BELNETRO.Properties.Resources.CalcParamExport_16;
            this.butExportDefinitions.Location = new System.Drawing.Point(208, 380);
            this.butExportDefinitions.Name = "butExportDefinitions";
            this.butExportDefinitions.Size = new System.Drawing.Size(24, 24);
            this.butExportDefinitions.TabIndex = 106;
            this.butExportDefinitions.UseVisualStyleBackColor = true;
            this.butExportDefinitions.Click += new System.EventHandler(this.butExportDefinitions_Click);
            // 
            // ctxMenu
            // 
            this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ttsAll,
            this.ttsSelected});
            this.ctxMenu.Name = "ctxMenu";
            this.ctxMenu.Size = new System.Drawing.Size(119, 48);
            // 
            // ttsAll
            // 
            this.ttsAll.Name = "ttsAll";
            this.ttsAll.Size = new System.Drawing.Size(118, 22);
            this.ttsAll.Text = "All";
            this.ttsAll.Click += new System.EventHandler(this.ttsAll_Click);
            // 
            // ttsSelected
            // 
            this.ttsSelected.Name = "ttsSelected";
            this.ttsSelected.Size = new System.Drawing.Size(118, 22);
            this.ttsSelected.Text = "Selected";
            this.ttsSelected.Click += new System.EventHandler(this.ttsSelected_Click);
            // 
            // butMoveDown
            // 
            this.butMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butMoveDown.Image = global::Mitero.RevitXT.BELNETRO.Properties.Resources.MoveDown_16;
            this.butMoveDown.Location = new System.Drawing.Point(96, 380);
            this.butMoveDown.Name = "butMoveDown";
            this.butMoveDown.Size = new System.Drawing.Size(24, 24);
            this.butMoveDown.TabIndex = 105;
            this.butMoveDown.UseVisualStyleBackColor = true;
            this.butMoveDown.Click += new System.EventHandler(this.butMoveDown_Click);
            // 
            // butMoveUp
            // 
            this.butMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butMoveUp.Image = global::Mitero.RevitXT.BELNETRO.Properties.Resources.MoveUp_16;
            this.butMoveUp.Location = new System.Drawing.Point(66, 380);
            this.butMoveUp.Name = "butMoveUp";
            this.butMoveUp.Size = new System.Drawing.Size(24, 24);
            this.butMoveUp.TabIndex = 104;
            this.butMoveUp.UseVisualStyleBackColor = true;
            this.butMoveUp.Click += new System.EventHandler(this.butMoveUp_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Image = global::Mitero.RevitXT.BELNETRO.Properties.Resources.Delete_161;
            this.btnDelete.Location = new System.Drawing.Point(36, 380);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(24, 24);
            this.btnDelete.TabIndex = 103;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDuplicate
            // 
            this.btnDuplicate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDuplicate.Image = global::Mitero.RevitXT.BELNETRO.Properties.Resources.Duplicate_16;
            this.btnDuplicate.Location = new System.Drawing.Point(6, 380);
            this.btnDuplicate.Name = "btnDuplicate";
            this.btnDuplicate.Size = new System.Drawing.Size(24, 24);
            this.btnDuplicate.TabIndex = 9;
            this.btnDuplicate.UseVisualStyleBackColor = true;
            this.btnDuplicate.Click += new System.EventHandler(this.btnDuplicate_Click);
            // 
            // tree
            // 
            this.tree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tree.Mitero_ExpandOnClick = true;
            this.tree.Mitero_ShowCheckBox = true;
            this.tree.Mitero_ShowCheckButtons = true;
            this.tree.Mitero_ShowCheckSelectedButton = false;
            this.tree.Mitero_ShowExpandSelected = true;
            this.tree.Mitero_ShowFilterButton = false;
            this.tree.Mitero_ShowFilterTextBox = false;
            this.tree.Location = new System.Drawing.Point(6, 17);
            this.tree.Name = "tree";
            this.tree.Size = new System.Drawing.Size(226, 357);
            this.tree.TabIndex = 10;
            // 
            // chkRunCalculatedParameterOnDocumentChanged
            // 
            this.chkRunCalculatedParameterOnDocumentChanged.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkRunCalculatedParameterOnDocumentChanged.AutoSize = true;
            this.chkRunCalculatedParameterOnDocumentChanged.Location = new System.Drawing.Point(18, 441);
            this.chkRunCalculatedParameterOnDocumentChanged.Name = "chkRunCalculatedParameterOnDocumentChanged";
            this.chkRunCalculatedParameterOnDocumentChanged.Size = new System.Drawing.Size(308, 17);
            this.chkRunCalculatedParameterOnDocumentChanged.TabIndex = 103;
            this.chkRunCalculatedParameterOnDocumentChanged.Text = "Allow updating Calculated Parameters on document change";
            this.chkRunCalculatedParameterOnDocumentChanged.UseVisualStyleBackColor = true;
            // 
            // definition
            // 
            this.definition.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.definition.Location = new System.Drawing.Point(256, 12);
            this.definition.Name = "definition";
            this.definition.Size = new System.Drawing.Size(566, 409);
            this.definition.TabIndex = 102;
            // 
            // CalculatedParameterDefinitionForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(842, 470);
            this.Controls.Add(this.chkRunCalculatedParameterOnDocumentChanged);
            this.Controls.Add(this.definition);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(850, 500);
            this.Name = "CalculatedParameterDefinitionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "Manage Calculated Parameter";
            this.Text = "Manage Calculated Parameter";
            this.Load += new System.EventHandler(this.CalculatedParameterDefinitionForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.ctxMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private Mitero.Library.Components.TreeViewToolbar2 tree;
        private System.Windows.Forms.Button btnDuplicate;
        private System.Windows.Forms.Button btnDelete;
        private Forms.UiCalculatedParameterDefinitionControl definition;
        private System.Windows.Forms.Button butMoveDown;
        private System.Windows.Forms.Button butMoveUp;
        private System.Windows.Forms.Button butImportDefinitions;
        private System.Windows.Forms.Button butExportDefinitions;
        private System.Windows.Forms.Button butReload;
        private System.Windows.Forms.CheckBox chkRunCalculatedParameterOnDocumentChanged;
        private System.Windows.Forms.ContextMenuStrip ctxMenu;
        private System.Windows.Forms.ToolStripMenuItem ttsAll;
        private System.Windows.Forms.ToolStripMenuItem ttsSelected;
    }
}
