namespace Mitero.RevitXT.View
{
    partial class AssemblyCreateForm2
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
            groupBox1 = new System.Windows.Forms.GroupBox();
            numOffset = new System.Windows.Forms.NumericUpDown();
            label3 = new System.Windows.Forms.Label();
            chkAll = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            txtFromParameter = new System.Windows.Forms.TextBox();
            chkSelect = new System.Windows.Forms.CheckBox();
            label1 = new System.Windows.Forms.Label();
            lstIncludeCategories = new System.Windows.Forms.CheckedListBox();
            chkIncludeBoundingBox = new System.Windows.Forms.CheckBox();
            chkIncludeHosted = new System.Windows.Forms.CheckBox();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numOffset).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(305, 441);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 101;
            btnCancel.Tag = "Cancel";
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(224, 441);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 100;
            btnOK.Tag = "OK";
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox1.Controls.Add(numOffset);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(chkAll);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(txtFromParameter);
            groupBox1.Controls.Add(chkSelect);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(lstIncludeCategories);
            groupBox1.Controls.Add(chkIncludeBoundingBox);
            groupBox1.Controls.Add(chkIncludeHosted);
            groupBox1.Location = new System.Drawing.Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(368, 423);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Tag = "Assembly Create Settings";
            groupBox1.Text = "Settings";
            // 
            // numOffset
            // 
            numOffset.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            numOffset.DecimalPlaces = 2;
            numOffset.Location = new System.Drawing.Point(155, 130);
            numOffset.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            numOffset.Name = "numOffset";
            numOffset.Size = new System.Drawing.Size(207, 20);
            numOffset.TabIndex = 111;
            numOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 132);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(95, 13);
            label3.TabIndex = 110;
            label3.Text = "Offset for includes:";
            // 
            // chkAll
            // 
            chkAll.Location = new System.Drawing.Point(6, 156);
            chkAll.Name = "chkAll";
            chkAll.Size = new System.Drawing.Size(75, 23);
            chkAll.TabIndex = 109;
            chkAll.Text = "All";
            chkAll.UseVisualStyleBackColor = true;
            chkAll.Click += chkAll_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 106);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(133, 13);
            label2.TabIndex = 108;
            label2.Text = "Param. for assembly name:";
            // 
            // txtFromParameter
            // 
            txtFromParameter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtFromParameter.Location = new System.Drawing.Point(155, 103);
            txtFromParameter.Name = "txtFromParameter";
            txtFromParameter.Size = new System.Drawing.Size(207, 20);
            txtFromParameter.TabIndex = 107;
            // 
            // chkSelect
            // 
            chkSelect.AutoSize = true;
            chkSelect.Location = new System.Drawing.Point(6, 19);
            chkSelect.Name = "chkSelect";
            chkSelect.Size = new System.Drawing.Size(78, 17);
            chkSelect.TabIndex = 106;
            chkSelect.Tag = "Select only";
            chkSelect.Text = "Select only";
            chkSelect.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 85);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(97, 13);
            label1.TabIndex = 105;
            label1.Tag = "Include categories:";
            label1.Text = "Include categories:";
            // 
            // lstIncludeCategories
            // 
            lstIncludeCategories.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lstIncludeCategories.CheckOnClick = true;
            lstIncludeCategories.Enabled = false;
            lstIncludeCategories.FormattingEnabled = true;
            lstIncludeCategories.Location = new System.Drawing.Point(6, 185);
            lstIncludeCategories.Name = "lstIncludeCategories";
            lstIncludeCategories.Size = new System.Drawing.Size(356, 229);
            lstIncludeCategories.TabIndex = 104;
            // 
            // chkIncludeBoundingBox
            // 
            chkIncludeBoundingBox.AutoSize = true;
            chkIncludeBoundingBox.Location = new System.Drawing.Point(6, 65);
            chkIncludeBoundingBox.Name = "chkIncludeBoundingBox";
            chkIncludeBoundingBox.Size = new System.Drawing.Size(145, 17);
            chkIncludeBoundingBox.TabIndex = 103;
            chkIncludeBoundingBox.Tag = "Include instances bound by selected instance";
            chkIncludeBoundingBox.Text = "Select with bounding box";
            chkIncludeBoundingBox.UseVisualStyleBackColor = true;
            chkIncludeBoundingBox.CheckedChanged += chkIncludeBoundingBox_CheckedChanged;
            // 
            // chkIncludeHosted
            // 
            chkIncludeHosted.AutoSize = true;
            chkIncludeHosted.Location = new System.Drawing.Point(6, 42);
            chkIncludeHosted.Name = "chkIncludeHosted";
            chkIncludeHosted.Size = new System.Drawing.Size(144, 17);
            chkIncludeHosted.TabIndex = 102;
            chkIncludeHosted.Tag = "Include hosted instances";
            chkIncludeHosted.Text = "Include hosted instances";
            chkIncludeHosted.UseVisualStyleBackColor = true;
            // 
            // AssemblyCreateForm2
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(392, 476);
            Controls.Add(groupBox1);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(400, 400);
            Name = "AssemblyCreateForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Tag = "Create Assemblies";
            Text = "Create Assemblies";
            Load += AssemblyCreateForm_Load;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numOffset).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkIncludeHosted;
        private System.Windows.Forms.CheckBox chkIncludeBoundingBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox lstIncludeCategories;
        private System.Windows.Forms.CheckBox chkSelect;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFromParameter;
        private System.Windows.Forms.Button chkAll;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numOffset;
    }
}
