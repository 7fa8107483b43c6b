namespace Mitero.RevitXT.Family
{
    partial class ProjectCleanupForm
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
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            grpView = new System.Windows.Forms.GroupBox();
            chkNotOnSheet = new System.Windows.Forms.CheckBox();
            butDeleteConfiguration = new System.Windows.Forms.Button();
            butSaveConfiguration = new System.Windows.Forms.Button();
            cmbConfigurations = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            treeView = new Mitero.Library.Components.TreeViewToolbar2();
            btnUnplaced = new System.Windows.Forms.Button();
            grpView.SuspendLayout();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(425, 551);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 101;
            btnCancel.Tag = "Cancel";
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(344, 551);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 100;
            btnOK.Tag = "Clean";
            btnOK.Text = "Clean";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // grpView
            // 
            grpView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grpView.Controls.Add(btnUnplaced);
            grpView.Controls.Add(butDeleteConfiguration);
            grpView.Controls.Add(butSaveConfiguration);
            grpView.Controls.Add(cmbConfigurations);
            grpView.Controls.Add(label1);
            grpView.Controls.Add(treeView);
            grpView.Location = new System.Drawing.Point(12, 12);
            grpView.Name = "grpView";
            grpView.Size = new System.Drawing.Size(488, 533);
            grpView.TabIndex = 4;
            grpView.TabStop = false;
            grpView.Tag = "Delete Views";
            grpView.Text = "View";
            // 
            // chkNotOnSheet
            // 
            chkNotOnSheet.AutoSize = true;
            chkNotOnSheet.Location = new System.Drawing.Point(21, 557);
            chkNotOnSheet.Name = "chkNotOnSheet";
            chkNotOnSheet.Size = new System.Drawing.Size(228, 17);
            chkNotOnSheet.TabIndex = 5;
            chkNotOnSheet.Tag = "Check views that are not placed on sheets";
            chkNotOnSheet.Text = "Check views that are not placed on sheets";
            chkNotOnSheet.UseVisualStyleBackColor = true;
            chkNotOnSheet.Visible = false;
            chkNotOnSheet.CheckedChanged += chkNotOnSheet_CheckedChanged;
            // 
            // butDeleteConfiguration
            // 
            butDeleteConfiguration.Image = Properties.Resources.delete_16;
            butDeleteConfiguration.Location = new System.Drawing.Point(454, 14);
            butDeleteConfiguration.Name = "butDeleteConfiguration";
            butDeleteConfiguration.Size = new System.Drawing.Size(28, 24);
            butDeleteConfiguration.TabIndex = 4;
            butDeleteConfiguration.UseVisualStyleBackColor = true;
            butDeleteConfiguration.Click += butDeleteConfiguration_Click;
            // 
            // butSaveConfiguration
            // 
            butSaveConfiguration.Image = Properties.Resources.save_floppy;
            butSaveConfiguration.Location = new System.Drawing.Point(422, 14);
            butSaveConfiguration.Name = "butSaveConfiguration";
            butSaveConfiguration.Size = new System.Drawing.Size(28, 24);
            butSaveConfiguration.TabIndex = 3;
            butSaveConfiguration.UseVisualStyleBackColor = true;
            butSaveConfiguration.Click += butSaveConfiguration_Click;
            // 
            // cmbConfigurations
            // 
            cmbConfigurations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbConfigurations.FormattingEnabled = true;
            cmbConfigurations.Location = new System.Drawing.Point(154, 15);
            cmbConfigurations.Name = "cmbConfigurations";
            cmbConfigurations.Size = new System.Drawing.Size(262, 21);
            cmbConfigurations.TabIndex = 2;
            cmbConfigurations.SelectedIndexChanged += cmbConfigurations_SelectedIndexChanged;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(6, 18);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(142, 18);
            label1.TabIndex = 1;
            label1.Tag = "Load Configuration:";
            label1.Text = "Load Configuration:";
            label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // treeView
            // 
            treeView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            treeView.Mitero_ExpandOnClick = true;
            treeView.Mitero_ShowCheckBox = true;
            treeView.Mitero_ShowCheckButtons = true;
            treeView.Mitero_ShowCheckSelectedButton = false;
            treeView.Mitero_ShowExpandSelected = true;
            treeView.Mitero_ShowFilterButton = false;
            treeView.Mitero_ShowFilterTextBox = true;
            treeView.Location = new System.Drawing.Point(9, 70);
            treeView.Name = "treeView";
            treeView.Size = new System.Drawing.Size(473, 457);
            treeView.TabIndex = 0;
            // 
            // btnUnplaced
            // 
            btnUnplaced.Location = new System.Drawing.Point(154, 41);
            btnUnplaced.Name = "btnUnplaced";
            btnUnplaced.Size = new System.Drawing.Size(262, 23);
            btnUnplaced.TabIndex = 5;
            btnUnplaced.Text = "Select Unplaced Views";
            btnUnplaced.UseVisualStyleBackColor = true;
            btnUnplaced.Click += btnUnplaced_Click;
            // 
            // ProjectCleanupForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(512, 586);
            Controls.Add(chkNotOnSheet);
            Controls.Add(grpView);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProjectCleanupForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Tag = "View Cleanup";
            Text = "View Cleanup";
            FormClosed += ProjectCleanupForm_FormClosed;
            grpView.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grpView;
        private Mitero.Library.Components.TreeViewToolbar2 treeView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbConfigurations;
        private System.Windows.Forms.Button butSaveConfiguration;
        private System.Windows.Forms.Button butDeleteConfiguration;
        private System.Windows.Forms.CheckBox chkNotOnSheet;
        private System.Windows.Forms.Button btnUnplaced;
    }
}
