namespace Mitero.RevitXT.UpgradeFamilies
{
	partial class UpgradeFamiliesForm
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.btnBrowseSource = new System.Windows.Forms.Button();
			this.grpSource = new System.Windows.Forms.GroupBox();
			this.chkCopyOtherFilesAlso = new System.Windows.Forms.CheckBox();
			this.chkSkipBackupFiles = new System.Windows.Forms.CheckBox();
			this.txtSource = new System.Windows.Forms.TextBox();
			this.chkRecurseSubdirs = new System.Windows.Forms.CheckBox();
			this.grpDestination = new System.Windows.Forms.GroupBox();
			this.chkExportAll = new System.Windows.Forms.CheckBox();
			this.txtDestination = new System.Windows.Forms.TextBox();
			this.btnBrowseDestination = new System.Windows.Forms.Button();
			this.btnUpgrade = new System.Windows.Forms.Button();
			this.btnAbout = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpSource.SuspendLayout();
			this.grpDestination.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnBrowseSource
			// 
			this.btnBrowseSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowseSource.Location = new System.Drawing.Point(618, 19);
			this.btnBrowseSource.Name = "btnBrowseSource";
			this.btnBrowseSource.Size = new System.Drawing.Size(37, 23);
			this.btnBrowseSource.TabIndex = 0;
			this.btnBrowseSource.Text = "...";
			this.btnBrowseSource.UseVisualStyleBackColor = true;
			this.btnBrowseSource.Click += new System.EventHandler(this.btnBrowseSource_Click);
			// 
			// grpSource
			// 
			this.grpSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grpSource.Controls.Add(this.chkCopyOtherFilesAlso);
			this.grpSource.Controls.Add(this.chkSkipBackupFiles);
			this.grpSource.Controls.Add(this.txtSource);
			this.grpSource.Controls.Add(this.btnBrowseSource);
			this.grpSource.Controls.Add(this.chkRecurseSubdirs);
			this.grpSource.Location = new System.Drawing.Point(12, 12);
			this.grpSource.Name = "grpSource";
			this.grpSource.Size = new System.Drawing.Size(661, 123);
			this.grpSource.TabIndex = 1;
			this.grpSource.TabStop = false;
			this.grpSource.Tag = "Source";
			this.grpSource.Text = "Source";
			// 
			// chkCopyOtherFilesAlso
			// 
			this.chkCopyOtherFilesAlso.AutoSize = true;
			this.chkCopyOtherFilesAlso.Checked = true;
			this.chkCopyOtherFilesAlso.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkCopyOtherFilesAlso.Location = new System.Drawing.Point(6, 91);
			this.chkCopyOtherFilesAlso.Name = "chkCopyOtherFilesAlso";
			this.chkCopyOtherFilesAlso.Size = new System.Drawing.Size(120, 17);
			this.chkCopyOtherFilesAlso.TabIndex = 5;
			this.chkCopyOtherFilesAlso.Tag = "Copy other files also";
			this.chkCopyOtherFilesAlso.Text = "Copy other files also";
			this.chkCopyOtherFilesAlso.UseVisualStyleBackColor = true;
			// 
			// chkSkipBackupFiles
			// 
			this.chkSkipBackupFiles.AutoSize = true;
			this.chkSkipBackupFiles.Checked = true;
			this.chkSkipBackupFiles.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSkipBackupFiles.Location = new System.Drawing.Point(6, 68);
			this.chkSkipBackupFiles.Name = "chkSkipBackupFiles";
			this.chkSkipBackupFiles.Size = new System.Drawing.Size(111, 17);
			this.chkSkipBackupFiles.TabIndex = 4;
			this.chkSkipBackupFiles.Tag = "Skip Backup Files";
			this.chkSkipBackupFiles.Text = "Skip Backup Files";
			this.chkSkipBackupFiles.UseVisualStyleBackColor = true;
			// 
			// txtSource
			// 
			this.txtSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSource.Enabled = false;
			this.txtSource.Location = new System.Drawing.Point(6, 19);
			this.txtSource.Name = "txtSource";
			this.txtSource.Size = new System.Drawing.Size(606, 20);
			this.txtSource.TabIndex = 3;
			// 
			// chkRecurseSubdirs
			// 
			this.chkRecurseSubdirs.AutoSize = true;
			this.chkRecurseSubdirs.Checked = true;
			this.chkRecurseSubdirs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRecurseSubdirs.Location = new System.Drawing.Point(6, 45);
			this.chkRecurseSubdirs.Name = "chkRecurseSubdirs";
			this.chkRecurseSubdirs.Size = new System.Drawing.Size(115, 17);
			this.chkRecurseSubdirs.TabIndex = 2;
			this.chkRecurseSubdirs.Tag = "Process subfolders";
			this.chkRecurseSubdirs.Text = "Process subfolders";
			this.chkRecurseSubdirs.UseVisualStyleBackColor = true;
			// 
			// grpDestination
			// 
			this.grpDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grpDestination.Controls.Add(this.chkExportAll);
			this.grpDestination.Controls.Add(this.txtDestination);
			this.grpDestination.Controls.Add(this.btnBrowseDestination);
			this.grpDestination.Location = new System.Drawing.Point(12, 141);
			this.grpDestination.Name = "grpDestination";
			this.grpDestination.Size = new System.Drawing.Size(661, 70);
			this.grpDestination.TabIndex = 2;
			this.grpDestination.TabStop = false;
			this.grpDestination.Tag = "Destination";
			this.grpDestination.Text = "Destination";
			// 
			// chkExportAll
			// 
			this.chkExportAll.AutoSize = true;
			this.chkExportAll.Location = new System.Drawing.Point(6, 45);
			this.chkExportAll.Name = "chkExportAll";
			this.chkExportAll.Size = new System.Drawing.Size(146, 17);
			this.chkExportAll.TabIndex = 5;
			this.chkExportAll.Tag = "Export All Project Families";
			this.chkExportAll.Text = "Export All Project Families";
			this.chkExportAll.UseVisualStyleBackColor = true;
			// 
			// txtDestination
			// 
			this.txtDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDestination.Enabled = false;
			this.txtDestination.Location = new System.Drawing.Point(6, 19);
			this.txtDestination.Name = "txtDestination";
			this.txtDestination.Size = new System.Drawing.Size(606, 20);
			this.txtDestination.TabIndex = 4;
			// 
			// btnBrowseDestination
			// 
			this.btnBrowseDestination.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowseDestination.Location = new System.Drawing.Point(618, 17);
			this.btnBrowseDestination.Name = "btnBrowseDestination";
			this.btnBrowseDestination.Size = new System.Drawing.Size(37, 23);
			this.btnBrowseDestination.TabIndex = 1;
			this.btnBrowseDestination.Text = "...";
			this.btnBrowseDestination.UseVisualStyleBackColor = true;
			this.btnBrowseDestination.Click += new System.EventHandler(this.btnBrowseDestination_Click);
			// 
			// btnUpgrade
			// 
			this.btnUpgrade.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUpgrade.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnUpgrade.Location = new System.Drawing.Point(476, 220);
			this.btnUpgrade.Name = "btnUpgrade";
			this.btnUpgrade.Size = new System.Drawing.Size(116, 23);
			this.btnUpgrade.TabIndex = 2;
			this.btnUpgrade.Tag = "Upgrade Families";
			this.btnUpgrade.Text = "Upgrade Families";
			this.btnUpgrade.UseVisualStyleBackColor = true;
			this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
			// 
			// btnAbout
			// 
			this.btnAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAbout.Location = new System.Drawing.Point(139, 220);
			this.btnAbout.Name = "btnAbout";
			this.btnAbout.Size = new System.Drawing.Size(75, 23);
			this.btnAbout.TabIndex = 3;
			this.btnAbout.Tag = "About";
			this.btnAbout.Text = "About";
			this.btnAbout.UseVisualStyleBackColor = true;
			this.btnAbout.Visible = false;
			this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(598, 220);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Tag = "Close";
			this.btnCancel.Text = "Close";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// UpgradeFamiliesForm
			// 
			this.AcceptButton = this.btnUpgrade;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(684, 255);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnAbout);
			this.Controls.Add(this.btnUpgrade);
			this.Controls.Add(this.grpDestination);
			this.Controls.Add(this.grpSource);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UpgradeFamiliesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "Upgrade Families";
			this.Text = "Upgrade Families";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpgradeFamiliesForm_FormClosing);
			this.grpSource.ResumeLayout(false);
			this.grpSource.PerformLayout();
			this.grpDestination.ResumeLayout(false);
			this.grpDestination.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button btnBrowseSource;
		private System.Windows.Forms.GroupBox grpSource;
		private System.Windows.Forms.TextBox txtSource;
		private System.Windows.Forms.CheckBox chkRecurseSubdirs;
		private System.Windows.Forms.GroupBox grpDestination;
		private System.Windows.Forms.TextBox txtDestination;
		private System.Windows.Forms.Button btnBrowseDestination;
		private System.Windows.Forms.Button btnUpgrade;
		private System.Windows.Forms.Button btnAbout;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkExportAll;
		private System.Windows.Forms.CheckBox chkSkipBackupFiles;
		private System.Windows.Forms.CheckBox chkCopyOtherFilesAlso;
	}
}
