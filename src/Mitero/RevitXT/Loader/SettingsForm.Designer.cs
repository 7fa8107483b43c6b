namespace Mitero.RevitXT.Loader
{
    partial class SettingsForm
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
            this.cmbLanguages = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkSync = new System.Windows.Forms.CheckBox();
            this.chkOnSave = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.txtSequence = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkFlipHand = new System.Windows.Forms.CheckBox();
            this.chkReportPlacement = new System.Windows.Forms.CheckBox();
            this.chkCalculateWindowSwing = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkReportHost = new System.Windows.Forms.CheckBox();
            this.chkRevisionCloudViewData = new System.Windows.Forms.CheckBox();
            this.chkViewProperties = new System.Windows.Forms.CheckBox();
            this.chkIncludeRevitSchedules = new System.Windows.Forms.CheckBox();
            this.chkExportNumbersAsText = new System.Windows.Forms.CheckBox();
            this.chkReportPhase = new System.Windows.Forms.CheckBox();
            this.chkReportYesNo = new System.Windows.Forms.CheckBox();
            this.chkReportSpace = new System.Windows.Forms.CheckBox();
            this.chkReportRoom = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.butReset = new System.Windows.Forms.Button();
            this.lstUpperCaseExceptions = new System.Windows.Forms.ListBox();
            this.butAdd = new System.Windows.Forms.Button();
            this.butDelete = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.txtTransparency = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.propDimensions = new DevComponents.DotNetBar.AdvPropertyGrid();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.chkDismissAttachFloor = new System.Windows.Forms.CheckBox();
            this.chkCheckNewVersion = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTransparency)).BeginInit();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propDimensions)).BeginInit();
            this.groupBox9.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(531, 597);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Tag = "Cancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(450, 597);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Tag = "OK";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cmbLanguages
            // 
            this.cmbLanguages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguages.FormattingEnabled = true;
            this.cmbLanguages.Location = new System.Drawing.Point(6, 19);
            this.cmbLanguages.Name = "cmbLanguages";
            this.cmbLanguages.Size = new System.Drawing.Size(582, 21);
            this.cmbLanguages.TabIndex = 2;
            this.cmbLanguages.SelectedIndexChanged += new System.EventHandler(this.cmbLanguages_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cmbLanguages);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(594, 54);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "Language";
            this.groupBox1.Text = "Language";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.chkSync);
            this.groupBox2.Controls.Add(this.chkOnSave);
            this.groupBox2.Location = new System.Drawing.Point(12, 515);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(300, 76);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Tag = "Update Shared Parameter Values";
            this.groupBox2.Text = "Update Shared Parameter Values";
            // 
            // chkSync
            // 
            this.chkSync.AutoSize = true;
            this.chkSync.Location = new System.Drawing.Point(6, 44);
            this.chkSync.Name = "chkSync";
            this.chkSync.Size = new System.Drawing.Size(159, 17);
            this.chkSync.TabIndex = 1;
            this.chkSync.Tag = "On Synchronize with Central";
            this.chkSync.Text = "On Synchronize with Central";
            this.chkSync.UseVisualStyleBackColor = true;
            // 
            // chkOnSave
            // 
            this.chkOnSave.AutoSize = true;
            this.chkOnSave.Location = new System.Drawing.Point(6, 21);
            this.chkOnSave.Name = "chkOnSave";
            this.chkOnSave.Size = new System.Drawing.Size(68, 17);
            this.chkOnSave.TabIndex = 0;
            this.chkOnSave.Tag = "On Save";
            this.chkOnSave.Text = "On Save";
            this.chkOnSave.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.btnReset);
            this.groupBox3.Controls.Add(this.txtSequence);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Location = new System.Drawing.Point(12, 129);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(594, 49);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Tag = "Mark Options";
            this.groupBox3.Text = "mark options";
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(519, 18);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(69, 23);
            this.btnReset.TabIndex = 2;
            this.btnReset.Tag = "Reset";
            this.btnReset.Text = "reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // txtSequence
            // 
            this.txtSequence.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSequence.Location = new System.Drawing.Point(135, 19);
            this.txtSequence.Name = "txtSequence";
            this.txtSequence.Size = new System.Drawing.Size(378, 20);
            this.txtSequence.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 0;
            this.label1.Tag = "Alphabetic Sequence:";
            this.label1.Text = "alphabetic sequence";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.chkFlipHand);
            this.groupBox4.Controls.Add(this.chkReportPlacement);
            this.groupBox4.Controls.Add(this.chkCalculateWindowSwing);
            this.groupBox4.Location = new System.Drawing.Point(12, 184);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(300, 91);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            this.groupBox4.Tag = "Swing Calculation";
            this.groupBox4.Text = "swing calculation";
            // 
            // chkFlipHand
            // 
            this.chkFlipHand.AutoSize = true;
            this.chkFlipHand.Enabled = false;
            this.chkFlipHand.Location = new System.Drawing.Point(6, 65);
            this.chkFlipHand.Name = "chkFlipHand";
            this.chkFlipHand.Size = new System.Drawing.Size(166, 17);
            this.chkFlipHand.TabIndex = 2;
            this.chkFlipHand.Tag = "Flip hand for reverted instance";
            this.chkFlipHand.Text = "flip hand for reverted instance";
            this.chkFlipHand.UseVisualStyleBackColor = true;
            // 
            // chkReportPlacement
            // 
            this.chkReportPlacement.AutoSize = true;
            this.chkReportPlacement.Location = new System.Drawing.Point(6, 42);
            this.chkReportPlacement.Name = "chkReportPlacement";
            this.chkReportPlacement.Size = new System.Drawing.Size(127, 17);
            this.chkReportPlacement.TabIndex = 1;
            this.chkReportPlacement.Tag = "Report placement side";
            this.chkReportPlacement.Text = "report placement side";
            this.chkReportPlacement.UseVisualStyleBackColor = true;
            this.chkReportPlacement.CheckedChanged += new System.EventHandler(this.chkReportPlacement_CheckedChanged);
            // 
            // chkCalculateWindowSwing
            // 
            this.chkCalculateWindowSwing.AutoSize = true;
            this.chkCalculateWindowSwing.Location = new System.Drawing.Point(6, 19);
            this.chkCalculateWindowSwing.Name = "chkCalculateWindowSwing";
            this.chkCalculateWindowSwing.Size = new System.Drawing.Size(201, 17);
            this.chkCalculateWindowSwing.TabIndex = 0;
            this.chkCalculateWindowSwing.Tag = "Calculate swing direction for Windows";
            this.chkCalculateWindowSwing.Text = "calculate swing direction for windows";
            this.chkCalculateWindowSwing.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox5.Controls.Add(this.chkReportHost);
            this.groupBox5.Controls.Add(this.chkRevisionCloudViewData);
            this.groupBox5.Controls.Add(this.chkViewProperties);
            this.groupBox5.Controls.Add(this.chkIncludeRevitSchedules);
            this.groupBox5.Controls.Add(this.chkExportNumbersAsText);
            this.groupBox5.Controls.Add(this.chkReportPhase);
            this.groupBox5.Controls.Add(this.chkReportYesNo);
            this.groupBox5.Controls.Add(this.chkReportSpace);
            this.groupBox5.Controls.Add(this.chkReportRoom);
            this.groupBox5.Location = new System.Drawing.Point(12, 281);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(300, 231);
            this.groupBox5.TabIndex = 8;
            this.groupBox5.TabStop = false;
            this.groupBox5.Tag = "BIM Query";
            this.groupBox5.Text = "bim query";
            // 
            // chkReportHost
            // 
            this.chkReportHost.AutoSize = true;
            this.chkReportHost.Location = new System.Drawing.Point(6, 180);
            this.chkReportHost.Name = "chkReportHost";
            this.chkReportHost.Size = new System.Drawing.Size(144, 17);
            this.chkReportHost.TabIndex = 7;
            this.chkReportHost.Tag = "Show parent family name";
            this.chkReportHost.Text = "Show parent family name";
            this.chkReportHost.UseVisualStyleBackColor = true;
            // 
            // chkRevisionCloudViewData
            // 
            this.chkRevisionCloudViewData.AutoSize = true;
            this.chkRevisionCloudViewData.Location = new System.Drawing.Point(6, 134);
            this.chkRevisionCloudViewData.Name = "chkRevisionCloudViewData";
            this.chkRevisionCloudViewData.Size = new System.Drawing.Size(195, 17);
            this.chkRevisionCloudViewData.TabIndex = 6;
            this.chkRevisionCloudViewData.Tag = "Report view data for revision clouds";
            this.chkRevisionCloudViewData.Text = "Report view data for revision clouds";
            this.chkRevisionCloudViewData.UseVisualStyleBackColor = true;
            // 
            // chkViewProperties
            // 
            this.chkViewProperties.AutoSize = true;
            this.chkViewProperties.Location = new System.Drawing.Point(6, 111);
            this.chkViewProperties.Name = "chkViewProperties";
            this.chkViewProperties.Size = new System.Drawing.Size(187, 17);
            this.chkViewProperties.TabIndex = 5;
            this.chkViewProperties.Tag = "Report view template && scope box";
            this.chkViewProperties.Text = "Report view template && scope box";
            this.chkViewProperties.UseVisualStyleBackColor = true;
            // 
            // chkIncludeRevitSchedules
            // 
            this.chkIncludeRevitSchedules.AutoSize = true;
            this.chkIncludeRevitSchedules.Location = new System.Drawing.Point(6, 203);
            this.chkIncludeRevitSchedules.Name = "chkIncludeRevitSchedules";
            this.chkIncludeRevitSchedules.Size = new System.Drawing.Size(158, 17);
            this.chkIncludeRevitSchedules.TabIndex = 4;
            this.chkIncludeRevitSchedules.Tag = "Include Revision Schedules";
            this.chkIncludeRevitSchedules.Text = "Include Revision Schedules";
            this.chkIncludeRevitSchedules.UseVisualStyleBackColor = true;
            // 
            // chkExportNumbersAsText
            // 
            this.chkExportNumbersAsText.AutoSize = true;
            this.chkExportNumbersAsText.Location = new System.Drawing.Point(6, 157);
            this.chkExportNumbersAsText.Name = "chkExportNumbersAsText";
            this.chkExportNumbersAsText.Size = new System.Drawing.Size(135, 17);
            this.chkExportNumbersAsText.TabIndex = 4;
            this.chkExportNumbersAsText.Tag = "Report numbers as text";
            this.chkExportNumbersAsText.Text = "Report numbers as text";
            this.chkExportNumbersAsText.UseVisualStyleBackColor = true;
            // 
            // chkReportPhase
            // 
            this.chkReportPhase.AutoSize = true;
            this.chkReportPhase.Location = new System.Drawing.Point(6, 88);
            this.chkReportPhase.Name = "chkReportPhase";
            this.chkReportPhase.Size = new System.Drawing.Size(91, 17);
            this.chkReportPhase.TabIndex = 3;
            this.chkReportPhase.Tag = "Report Phase";
            this.chkReportPhase.Text = "Report Phase";
            this.chkReportPhase.UseVisualStyleBackColor = true;
            // 
            // chkReportYesNo
            // 
            this.chkReportYesNo.AutoSize = true;
            this.chkReportYesNo.Location = new System.Drawing.Point(6, 65);
            this.chkReportYesNo.Name = "chkReportYesNo";
            this.chkReportYesNo.Size = new System.Drawing.Size(153, 17);
            this.chkReportYesNo.TabIndex = 2;
            this.chkReportYesNo.Tag = "Report Yes/No parameters";
            this.chkReportYesNo.Text = "Report Yes/No parameters";
            this.chkReportYesNo.UseVisualStyleBackColor = true;
            // 
            // chkReportSpace
            // 
            this.chkReportSpace.AutoSize = true;
            this.chkReportSpace.Location = new System.Drawing.Point(6, 42);
            this.chkReportSpace.Name = "chkReportSpace";
            this.chkReportSpace.Size = new System.Drawing.Size(175, 17);
            this.chkReportSpace.TabIndex = 1;
            this.chkReportSpace.Tag = "Report space for each instance";
            this.chkReportSpace.Text = "Report space for each instance";
            this.chkReportSpace.UseVisualStyleBackColor = true;
            // 
            // chkReportRoom
            // 
            this.chkReportRoom.AutoSize = true;
            this.chkReportRoom.Location = new System.Drawing.Point(6, 19);
            this.chkReportRoom.Name = "chkReportRoom";
            this.chkReportRoom.Size = new System.Drawing.Size(169, 17);
            this.chkReportRoom.TabIndex = 0;
            this.chkReportRoom.Tag = "Report room for each instance";
            this.chkReportRoom.Text = "Report room for each instance";
            this.chkReportRoom.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.butReset);
            this.groupBox6.Controls.Add(this.lstUpperCaseExceptions);
            this.groupBox6.Controls.Add(this.butAdd);
            this.groupBox6.Controls.Add(this.butDelete);
            this.groupBox6.Location = new System.Drawing.Point(318, 184);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(288, 179);
            this.groupBox6.TabIndex = 9;
            this.groupBox6.TabStop = false;
            this.groupBox6.Tag = "To Upper Case Exceptions";
            this.groupBox6.Text = "Upper Case Exceptions";
            // 
            // butReset
            // 
            this.butReset.Image = global::Mitero.RevitXT.Properties.Resources.reset_16;
            this.butReset.Location = new System.Drawing.Point(245, 77);
            this.butReset.Name = "butReset";
            this.butReset.Size = new System.Drawing.Size(28, 23);
            this.butReset.TabIndex = 3;
            this.butReset.UseVisualStyleBackColor = true;
            this.butReset.Click += new System.EventHandler(this.butReset_Click);
            // 
            // lstUpperCaseExceptions
            // 
            this.lstUpperCaseExceptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstUpperCaseExceptions.FormattingEnabled = true;
            this.lstUpperCaseExceptions.Location = new System.Drawing.Point(9, 19);
            this.lstUpperCaseExceptions.Name = "lstUpperCaseExceptions";
            this.lstUpperCaseExceptions.Size = new System.Drawing.Size(230, 134);
            this.lstUpperCaseExceptions.TabIndex = 2;
            // 
            // butAdd
            // 
            this.butAdd.Image = global::Mitero.RevitXT.Properties.Resources.add_16;
            this.butAdd.Location = new System.Drawing.Point(245, 19);
            this.butAdd.Name = "butAdd";
            this.butAdd.Size = new System.Drawing.Size(28, 23);
            this.butAdd.TabIndex = 1;
            this.butAdd.UseVisualStyleBackColor = true;
            this.butAdd.Click += new System.EventHandler(this.butAdd_Click);
            // 
            // butDelete
            // 
            this.butDelete.Image = global::Mitero.RevitXT.Properties.Resources.delete_16;
            this.butDelete.Location = new System.Drawing.Point(245, 48);
            this.butDelete.Name = "butDelete";
            this.butDelete.Size = new System.Drawing.Size(28, 23);
            this.butDelete.TabIndex = 0;
            this.butDelete.UseVisualStyleBackColor = true;
            this.butDelete.Click += new System.EventHandler(this.butDelete_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox7.Controls.Add(this.txtTransparency);
            this.groupBox7.Controls.Add(this.label2);
            this.groupBox7.Location = new System.Drawing.Point(318, 535);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(288, 56);
            this.groupBox7.TabIndex = 6;
            this.groupBox7.TabStop = false;
            this.groupBox7.Tag = "QA/QC";
            this.groupBox7.Text = "QA/QC";
            // 
            // txtTransparency
            // 
            this.txtTransparency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTransparency.Location = new System.Drawing.Point(138, 21);
            this.txtTransparency.Name = "txtTransparency";
            this.txtTransparency.Size = new System.Drawing.Size(144, 20);
            this.txtTransparency.TabIndex = 2;
            this.txtTransparency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 13);
            this.label2.TabIndex = 1;
            this.label2.Tag = "Toggle Transparency:";
            this.label2.Text = "Toggle Transparency:";
            // 
            // groupBox8
            // 
            this.groupBox8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox8.Controls.Add(this.propDimensions);
            this.groupBox8.Location = new System.Drawing.Point(318, 369);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(288, 160);
            this.groupBox8.TabIndex = 10;
            this.groupBox8.TabStop = false;
            this.groupBox8.Tag = "Dimensioning";
            this.groupBox8.Text = "Dimensioning";
            // 
            // propDimensions
            // 
            this.propDimensions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propDimensions.GridLinesColor = System.Drawing.Color.WhiteSmoke;
            this.propDimensions.Location = new System.Drawing.Point(9, 19);
            this.propDimensions.Name = "propDimensions";
            this.propDimensions.PropertySort = DevComponents.DotNetBar.ePropertySort.Categorized;
            this.propDimensions.SearchBoxVisible = false;
            this.propDimensions.Size = new System.Drawing.Size(273, 135);
            this.propDimensions.TabIndex = 0;
            this.propDimensions.Text = "advPropertyGrid1";
            this.propDimensions.ToolbarVisible = false;
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154))))));
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.chkDismissAttachFloor);
            this.groupBox9.Controls.Add(this.chkCheckNewVersion);
            this.groupBox9.Location = new System.Drawing.Point(12, 72);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(570, 51);
            this.groupBox9.TabIndex = 11;
            this.groupBox9.TabStop = false;
            this.groupBox9.Tag = "General";
            this.groupBox9.Text = "General";
            // 
            // chkDismissAttachFloor
            // 
            this.chkDismissAttachFloor.AutoSize = true;
            this.chkDismissAttachFloor.Location = new System.Drawing.Point(300, 19);
            this.chkDismissAttachFloor.Name = "chkDismissAttachFloor";
            this.chkDismissAttachFloor.Size = new System.Drawing.Size(227, 17);
            this.chkDismissAttachFloor.TabIndex = 1;
            this.chkDismissAttachFloor.Tag = "Do not show \'Attach Floors to Walls\' dialog";
            this.chkDismissAttachFloor.Text = "Do not show \'Attach Floors to Walls\' dialog";
            this.chkDismissAttachFloor.UseVisualStyleBackColor = true;
            // 
            // chkCheckNewVersion
            // 
            this.chkCheckNewVersion.AutoSize = true;
            this.chkCheckNewVersion.Location = new System.Drawing.Point(6, 19);
            this.chkCheckNewVersion.Name = "chkCheckNewVersion";
            this.chkCheckNewVersion.Size = new System.Drawing.Size(185, 17);
            this.chkCheckNewVersion.TabIndex = 0;
            this.chkCheckNewVersion.Tag = "Check for new version on startup.";
            this.chkCheckNewVersion.Text = "Check for new version on startup.";
            this.chkCheckNewVersion.UseVisualStyleBackColor = true;
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(618, 632);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 272);
            this.Name = "SettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "Mitero Revit Extensions Settings";
            this.Text = "Mitero Revit Extensions Settings";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTransparency)).EndInit();
            this.groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.propDimensions)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cmbLanguages;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkOnSave;
        private System.Windows.Forms.CheckBox chkSync;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSequence;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkCalculateWindowSwing;
        private System.Windows.Forms.CheckBox chkReportPlacement;
        private System.Windows.Forms.CheckBox chkFlipHand;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox chkReportRoom;
        private System.Windows.Forms.CheckBox chkReportSpace;
        private System.Windows.Forms.CheckBox chkReportPhase;
        private System.Windows.Forms.CheckBox chkReportYesNo;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button butAdd;
        private System.Windows.Forms.Button butDelete;
        private System.Windows.Forms.ListBox lstUpperCaseExceptions;
        private System.Windows.Forms.Button butReset;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.NumericUpDown txtTransparency;
        private DevComponents.DotNetBar.AdvPropertyGrid propDimensions;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.CheckBox chkDismissAttachFloor;
        private System.Windows.Forms.CheckBox chkCheckNewVersion;
        private System.Windows.Forms.CheckBox chkExportNumbersAsText;
        private System.Windows.Forms.CheckBox chkViewProperties;
        private System.Windows.Forms.CheckBox chkRevisionCloudViewData;
        private System.Windows.Forms.CheckBox chkReportHost;
        private System.Windows.Forms.CheckBox chkIncludeRevitSchedules;
    }
}
