namespace Mitero.RevitXT.WPF.TagQa
{
    partial class TagQaQcForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox Groupbox1;
        private System.Windows.Forms.Button butOrphand;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.Button btnNotTagged;
        private System.Windows.Forms.Button btnTagged;
        private System.Windows.Forms.Button btnTaggedWTags;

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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.Groupbox1 = new System.Windows.Forms.GroupBox();
            this.btnTaggedWTags = new System.Windows.Forms.Button();
            this.btnTagged = new System.Windows.Forms.Button();
            this.btnNotTagged = new System.Windows.Forms.Button();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.butOrphand = new System.Windows.Forms.Button();
            this.Groupbox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(247, 177);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 101;
            this.btnCancel.Tag = "Close";
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(166, 177);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 100;
            this.btnOK.Tag = "OK";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // Groupbox1
            // 
            this.Groupbox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Groupbox1.Controls.Add(this.btnTaggedWTags);
            this.Groupbox1.Controls.Add(this.btnTagged);
            this.Groupbox1.Controls.Add(this.btnNotTagged);
            this.Groupbox1.Controls.Add(this.cmbCategory);
            this.Groupbox1.Controls.Add(this.label1);
            this.Groupbox1.Location = new System.Drawing.Point(12, 12);
            this.Groupbox1.Name = "Groupbox1";
            this.Groupbox1.Size = new System.Drawing.Size(310, 159);
            this.Groupbox1.TabIndex = 2;
            this.Groupbox1.TabStop = false;
            this.Groupbox1.Tag = "Find & Select";
            this.Groupbox1.Text = "Find & Select";
            // 
            // btnTaggedWTags
            // 
            this.btnTaggedWTags.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTaggedWTags.Location = new System.Drawing.Point(9, 130);
            this.btnTaggedWTags.Name = "btnTaggedWTags";
            this.btnTaggedWTags.Size = new System.Drawing.Size(295, 23);
            this.btnTaggedWTags.TabIndex = 6;
            this.btnTaggedWTags.Tag = "Tagged Instances and Tags";
            this.btnTaggedWTags.Text = "Tagged Instances and Tags";
            this.btnTaggedWTags.UseVisualStyleBackColor = true;
            this.btnTaggedWTags.Click += new System.EventHandler(this.btnTaggedWTags_Click);
            // 
            // btnTagged
            // 
            this.btnTagged.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTagged.Location = new System.Drawing.Point(9, 101);
            this.btnTagged.Name = "btnTagged";
            this.btnTagged.Size = new System.Drawing.Size(295, 23);
            this.btnTagged.TabIndex = 5;
            this.btnTagged.Tag = "Tagged Instances";
            this.btnTagged.Text = "Tagged Instances";
            this.btnTagged.UseVisualStyleBackColor = true;
            this.btnTagged.Click += new System.EventHandler(this.btnTagged_Click);
            // 
            // btnNotTagged
            // 
            this.btnNotTagged.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNotTagged.Location = new System.Drawing.Point(9, 72);
            this.btnNotTagged.Name = "btnNotTagged";
            this.btnNotTagged.Size = new System.Drawing.Size(295, 23);
            this.btnNotTagged.TabIndex = 4;
            this.btnNotTagged.Tag = "Untagged Instances";
            this.btnNotTagged.Text = "Untagged Instances";
            this.btnNotTagged.UseVisualStyleBackColor = true;
            this.btnNotTagged.Click += new System.EventHandler(this.btnNotTagged_Click);
            // 
            // cmbCategory
            // 
            this.cmbCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(61, 23);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(243, 21);
            this.cmbCategory.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 2;
            this.label1.Tag = "Category";
            this.label1.Text = "Category";
            // 
            // butOrphand
            // 
            this.butOrphand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.butOrphand.Location = new System.Drawing.Point(12, 177);
            this.butOrphand.Name = "butOrphand";
            this.butOrphand.Size = new System.Drawing.Size(129, 23);
            this.butOrphand.TabIndex = 0;
            this.butOrphand.Tag = "Tags without Host";
            this.butOrphand.Text = "Tags without Host";
            this.butOrphand.UseVisualStyleBackColor = true;
            this.butOrphand.Visible = false;
            this.butOrphand.Click += new System.EventHandler(this.butOrphand_Click);
            // 
            // TagQaQcForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(334, 212);
            this.Controls.Add(this.Groupbox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.butOrphand);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(350, 250);
            this.Name = "TagQaQcForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "QA/QC Tags";
            this.Text = "QA/QC Tags";
            this.Load += new System.EventHandler(this.Form_Load);
            this.Groupbox1.ResumeLayout(false);
            this.Groupbox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
