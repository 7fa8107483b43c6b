using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Mitero.RevitXT.BELNETRO.FamilyReport
{
    partial class FamilyReportForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FamilyReportForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnReadFolder = new System.Windows.Forms.Button();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.wbk = new SpreadsheetGear.Windows.Forms.WorkbookView();
            this.lstFamilies = new System.Windows.Forms.ListBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(921, 567);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 101;
            this.btnCancel.Tag = "Close";
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(798, 567);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(117, 23);
            this.btnOK.TabIndex = 100;
            this.btnOK.Tag = "Save Report";
            this.btnOK.Text = "Save Report";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnReadFolder);
            this.groupBox1.Controls.Add(this.cmbCategory);
            this.groupBox1.Controls.Add(this.wbk);
            this.groupBox1.Controls.Add(this.lstFamilies);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(984, 549);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "Placed instances in active document";
            this.groupBox1.Text = "Placed instances in active document";
            // 
            // btnReadFolder
            // 
            this.btnReadFolder.Enabled = false;
            this.btnReadFolder.Location = new System.Drawing.Point(6, 46);
            this.btnReadFolder.Name = "btnReadFolder";
            this.btnReadFolder.Size = new System.Drawing.Size(192, 23);
            this.btnReadFolder.TabIndex = 102;
            this.btnReadFolder.Tag = "Scan Folder";
            this.btnReadFolder.Text = "Scan Folder";
            this.btnReadFolder.UseVisualStyleBackColor = true;
            this.btnReadFolder.Click += new System.EventHandler(this.btnReadFolder_Click);
            // 
            // cmbCategory
            // 
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(6, 19);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(192, 21);
            this.cmbCategory.TabIndex = 4;
            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // wbk
            // 
            this.wbk.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.wbk.FormulaBar = null;
            this.wbk.Location = new System.Drawing.Point(204, 19);
            this.wbk.Name = "wbk";
            this.wbk.Size = new System.Drawing.Size(774, 524);
            this.wbk.TabIndex = 2;
            this.wbk.WorkbookSetState = resources.GetString("wbk.WorkbookSetState");
            // 
            // lstFamilies
            // 
            this.lstFamilies.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            this.lstFamilies.FormattingEnabled = true;
            this.lstFamilies.Location = new System.Drawing.Point(6, 74);
            this.lstFamilies.Name = "lstFamilies";
            this.lstFamilies.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstFamilies.Size = new System.Drawing.Size(192, 459);
            this.lstFamilies.TabIndex = 1;
            this.lstFamilies.SelectedIndexChanged += new System.EventHandler(this.lstFamilies_SelectedIndexChanged);
            // 
            // FamilyReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1008, 602);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 400);
            this.Name = "FamilyReportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "Family Report";
            this.Text = "Family Report";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox lstFamilies;
        private SpreadsheetGear.Windows.Forms.WorkbookView wbk;
        private System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.Button btnReadFolder;
    }
}
