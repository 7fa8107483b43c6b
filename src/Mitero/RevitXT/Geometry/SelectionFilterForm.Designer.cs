namespace Mitero.RevitXT.Geometry
{
    partial class SelectionFilterForm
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.rbFromSelection = new System.Windows.Forms.RadioButton();
            this.rbFromModel = new System.Windows.Forms.RadioButton();
            this.cmbGrouping = new Telerik.WinControls.UI.RadDropDownList();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkSelectAnnotationCategories = new System.Windows.Forms.CheckBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rbFromActiveView = new System.Windows.Forms.RadioButton();
            this.grpElements = new System.Windows.Forms.GroupBox();
            this.treeElements = new Mitero.Library.Components.TreeViewToolbar2();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.grpProperties = new System.Windows.Forms.GroupBox();
            this.chkShowCommon = new System.Windows.Forms.CheckBox();
            this.cmbOperator1 = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbValue1 = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbName1 = new Mitero.Library.Components.TelerikGroupedComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGrouping)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.grpElements.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.grpProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOperator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValue1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbName1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(647, 647);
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
            this.btnOK.Location = new System.Drawing.Point(566, 647);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 100;
            this.btnOK.Tag = "OK";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // rbFromSelection
            // 
            this.rbFromSelection.AutoSize = true;
            this.rbFromSelection.Checked = true;
            this.rbFromSelection.Location = new System.Drawing.Point(33, 19);
            this.rbFromSelection.Name = "rbFromSelection";
            this.rbFromSelection.Size = new System.Drawing.Size(95, 17);
            this.rbFromSelection.TabIndex = 2001;
            this.rbFromSelection.TabStop = true;
            this.rbFromSelection.Tag = "From Selection";
            this.rbFromSelection.Text = "From Selection";
            this.rbFromSelection.UseVisualStyleBackColor = true;
            this.rbFromSelection.Click += new System.EventHandler(this.rbFromSelection_Click);
            // 
            // rbFromModel
            // 
            this.rbFromModel.AutoSize = true;
            this.rbFromModel.Location = new System.Drawing.Point(33, 42);
            this.rbFromModel.Name = "rbFromModel";
            this.rbFromModel.Size = new System.Drawing.Size(80, 17);
            this.rbFromModel.TabIndex = 2002;
            this.rbFromModel.TabStop = true;
            this.rbFromModel.Tag = "From Model";
            this.rbFromModel.Text = "From Model";
            this.rbFromModel.UseVisualStyleBackColor = true;
            this.rbFromModel.Click += new System.EventHandler(this.rbFromModel_Click);
            // 
            // cmbGrouping
            // 
            this.cmbGrouping.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbGrouping.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cmbGrouping.DropDownAnimationEnabled = true;
            this.cmbGrouping.DropDownMinSize = new System.Drawing.Size(0, 200);
            this.cmbGrouping.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cmbGrouping.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbGrouping.Location = new System.Drawing.Point(146, 123);
            this.cmbGrouping.Name = "cmbSelection";
            this.cmbGrouping.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 125, 20);
            this.cmbGrouping.RootElement.StretchVertically = true;
            this.cmbGrouping.Size = new System.Drawing.Size(410, 20);
            this.cmbGrouping.TabIndex = 2003;
            this.cmbGrouping.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbSelection_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(33, 124);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 23);
            this.label1.TabIndex = 15;
            this.label1.Tag = "Grouping order:";
            this.label1.Text = "Grouping order:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.chkSelectAnnotationCategories);
            this.groupBox1.Controls.Add(this.pictureBox3);
            this.groupBox1.Controls.Add(this.cmbGrouping);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.rbFromActiveView);
            this.groupBox1.Controls.Add(this.rbFromSelection);
            this.groupBox1.Controls.Add(this.rbFromModel);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(562, 155);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "Selection and Grouping";
            this.groupBox1.Text = "Selection and Grouping";
            // 
            // chkSelectAnnotationCategories
            // 
            this.chkSelectAnnotationCategories.AutoSize = true;
            this.chkSelectAnnotationCategories.Enabled = false;
            this.chkSelectAnnotationCategories.Location = new System.Drawing.Point(146, 43);
            this.chkSelectAnnotationCategories.Name = "chkSelectAnnotationCategories";
            this.chkSelectAnnotationCategories.Size = new System.Drawing.Size(168, 17);
            this.chkSelectAnnotationCategories.TabIndex = 2007;
            this.chkSelectAnnotationCategories.Tag = "Include Annotation Categories";
            this.chkSelectAnnotationCategories.Text = "Include Annotation Categories";
            this.chkSelectAnnotationCategories.UseVisualStyleBackColor = true;
            this.chkSelectAnnotationCategories.CheckedChanged += new System.EventHandler(this.chkSelectAnnotationCategories_CheckedChanged);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::Mitero.RevitXT.Properties.Resources.ShowActiveView;
            this.pictureBox3.Location = new System.Drawing.Point(9, 64);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(18, 18);
            this.pictureBox3.TabIndex = 2006;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Mitero.RevitXT.Properties.Resources.ShowModel;
            this.pictureBox2.Location = new System.Drawing.Point(9, 41);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(18, 18);
            this.pictureBox2.TabIndex = 2005;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Mitero.RevitXT.Properties.Resources.ShowSelection;
            this.pictureBox1.Location = new System.Drawing.Point(9, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(18, 18);
            this.pictureBox1.TabIndex = 2004;
            this.pictureBox1.TabStop = false;
            // 
            // rbFromActiveView
            // 
            this.rbFromActiveView.AutoSize = true;
            this.rbFromActiveView.Location = new System.Drawing.Point(33, 65);
            this.rbFromActiveView.Name = "rbFromActiveView";
            this.rbFromActiveView.Size = new System.Drawing.Size(107, 17);
            this.rbFromActiveView.TabIndex = 2003;
            this.rbFromActiveView.TabStop = true;
            this.rbFromActiveView.Tag = "From Active View";
            this.rbFromActiveView.Text = "From Active View";
            this.rbFromActiveView.UseVisualStyleBackColor = true;
            this.rbFromActiveView.Click += new System.EventHandler(this.rbFromActiveView_Click);
            // 
            // grpElements
            // 
            this.grpElements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpElements.Controls.Add(this.treeElements);
            this.grpElements.Location = new System.Drawing.Point(12, 173);
            this.grpElements.Name = "grpElements";
            this.grpElements.Size = new System.Drawing.Size(710, 468);
            this.grpElements.TabIndex = 17;
            this.grpElements.TabStop = false;
            this.grpElements.Tag = "Select Elements";
            this.grpElements.Text = "Select Elements";
            // 
            // treeElements
            // 
            this.treeElements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeElements.Mitero_ExpandOnClick = true;
            this.treeElements.Mitero_ShowCheckBox = true;
            this.treeElements.Mitero_ShowCheckButtons = true;
            this.treeElements.Mitero_ShowCheckSelectedButton = false;
            this.treeElements.Mitero_ShowExpandSelected = true;
            this.treeElements.Mitero_ShowFilterButton = false;
            this.treeElements.Mitero_ShowFilterTextBox = false;
            this.treeElements.Location = new System.Drawing.Point(6, 19);
            this.treeElements.Name = "treeElements";
            this.treeElements.Size = new System.Drawing.Size(696, 443);
            this.treeElements.TabIndex = 2004;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.picPreview);
            this.groupBox3.Location = new System.Drawing.Point(580, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(142, 155);
            this.groupBox3.TabIndex = 2005;
            this.groupBox3.TabStop = false;
            this.groupBox3.Tag = "Preview";
            this.groupBox3.Text = "grpPreview";
            // 
            // picPreview
            // 
            this.picPreview.Location = new System.Drawing.Point(6, 19);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(128, 128);
            this.picPreview.TabIndex = 2004;
            this.picPreview.TabStop = false;
            // 
            // grpProperties
            // 
            this.grpProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpProperties.Controls.Add(this.chkShowCommon);
            this.grpProperties.Controls.Add(this.cmbOperator1);
            this.grpProperties.Controls.Add(this.cmbValue1);
            this.grpProperties.Controls.Add(this.cmbName1);
            this.grpProperties.Location = new System.Drawing.Point(521, 173);
            this.grpProperties.Name = "grpProperties";
            this.grpProperties.Size = new System.Drawing.Size(201, 468);
            this.grpProperties.TabIndex = 2006;
            this.grpProperties.TabStop = false;
            this.grpProperties.Tag = "Properties";
            this.grpProperties.Text = "Properties";
            this.grpProperties.Visible = false;
            // 
            // chkShowCommon
            // 
            this.chkShowCommon.AutoSize = true;
            this.chkShowCommon.Location = new System.Drawing.Point(6, 110);
            this.chkShowCommon.Name = "chkShowCommon";
            this.chkShowCommon.Size = new System.Drawing.Size(147, 17);
            this.chkShowCommon.TabIndex = 3;
            this.chkShowCommon.Tag = "Show Common Parameters";
            this.chkShowCommon.Text = "Show Distinct Parameters";
            this.chkShowCommon.UseVisualStyleBackColor = true;
            this.chkShowCommon.CheckedChanged += new System.EventHandler(this.chkShowDistinct_CheckedChanged);
            // 
            // cmbOperator1
            // 
            this.cmbOperator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOperator1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cmbOperator1.DropDownAnimationEnabled = true;
            this.cmbOperator1.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cmbOperator1.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbOperator1.Location = new System.Drawing.Point(6, 46);
            this.cmbOperator1.Name = "cmbOperator1";
            this.cmbOperator1.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 125, 20);
            this.cmbOperator1.RootElement.StretchVertically = true;
            this.cmbOperator1.Size = new System.Drawing.Size(187, 20);
            this.cmbOperator1.TabIndex = 2;
            // 
            // cmbValue1
            // 
            this.cmbValue1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbValue1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cmbValue1.DropDownAnimationEnabled = true;
            this.cmbValue1.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cmbValue1.Location = new System.Drawing.Point(6, 73);
            this.cmbValue1.Name = "cmbValue1";
            this.cmbValue1.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 125, 20);
            this.cmbValue1.RootElement.StretchVertically = true;
            this.cmbValue1.Size = new System.Drawing.Size(187, 20);
            this.cmbValue1.TabIndex = 1;
            // 
            // cmbName1
            // 
            this.cmbName1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbName1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cmbName1.DropDownAnimationEnabled = true;
            this.cmbName1.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cmbName1.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbName1.Location = new System.Drawing.Point(6, 19);
            this.cmbName1.Name = "cmbName1";
            this.cmbName1.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 125, 20);
            this.cmbName1.RootElement.StretchVertically = true;
            this.cmbName1.Size = new System.Drawing.Size(187, 18);
            this.cmbName1.TabIndex = 0;
            this.cmbName1.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbName1_SelectedIndexChanged);
            // 
            // SelectionFilterForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(734, 682);
            this.Controls.Add(this.grpProperties);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.grpElements);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 650);
            this.Name = "SelectionFilterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "Selection Filter Form";
            this.Text = "Selection Filter";
            ((System.ComponentModel.ISupportInitialize)(this.cmbGrouping)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.grpElements.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.grpProperties.ResumeLayout(false);
            this.grpProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOperator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValue1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbName1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RadioButton rbFromSelection;
        private System.Windows.Forms.RadioButton rbFromModel;
        private Mitero.Library.Components.TreeViewToolbar2 treeElements;
        private Telerik.WinControls.UI.RadDropDownList cmbGrouping;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox grpElements;
        private System.Windows.Forms.RadioButton rbFromActiveView;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.CheckBox chkSelectAnnotationCategories;
        private System.Windows.Forms.GroupBox grpProperties;
        private Mitero.Library.Components.TelerikGroupedComboBox cmbName1;
        private Telerik.WinControls.UI.RadDropDownList cmbValue1;
        private Telerik.WinControls.UI.RadDropDownList cmbOperator1;
        private System.Windows.Forms.CheckBox chkShowCommon;
    }
}
