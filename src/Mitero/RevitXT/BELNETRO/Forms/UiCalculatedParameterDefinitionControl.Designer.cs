namespace Mitero.RevitXT.BELNETRO.Forms
{
	partial class UiCalculatedParameterDefinitionControl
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UiCalculatedParameterDefinitionControl));
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chkRunOnDocumentChange = new System.Windows.Forms.CheckBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cmbParameterFilter = new System.Windows.Forms.ComboBox();
			this.optParameterFilter = new System.Windows.Forms.RadioButton();
			this.txtParameter = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtFormula = new System.Windows.Forms.TextBox();
			this.cmbSelectionFilter = new System.Windows.Forms.ComboBox();
			this.optSelection = new System.Windows.Forms.RadioButton();
			this.optSelectionFilter = new System.Windows.Forms.RadioButton();
			this.optView = new System.Windows.Forms.RadioButton();
			this.optModel = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbCategory = new System.Windows.Forms.ComboBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chkRunOnDocumentChange);
			this.groupBox2.Controls.Add(this.textBox1);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.cmbParameterFilter);
			this.groupBox2.Controls.Add(this.optParameterFilter);
			this.groupBox2.Controls.Add(this.txtParameter);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.txtFormula);
			this.groupBox2.Controls.Add(this.cmbSelectionFilter);
			this.groupBox2.Controls.Add(this.optSelection);
			this.groupBox2.Controls.Add(this.optSelectionFilter);
			this.groupBox2.Controls.Add(this.optView);
			this.groupBox2.Controls.Add(this.optModel);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.cmbCategory);
			this.groupBox2.Controls.Add(this.txtName);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(482, 418);
			this.groupBox2.TabIndex = 103;
			this.groupBox2.TabStop = false;
			this.groupBox2.Tag = "Edit Rule";
			this.groupBox2.Text = "Edit Rule";
			// 
			// chkRunOnDocumentChange
			// 
			this.chkRunOnDocumentChange.AutoSize = true;
			this.chkRunOnDocumentChange.Location = new System.Drawing.Point(222, 189);
			this.chkRunOnDocumentChange.Name = "chkRunOnDocumentChange";
			this.chkRunOnDocumentChange.Size = new System.Drawing.Size(150, 17);
			this.chkRunOnDocumentChange.TabIndex = 17;
			this.chkRunOnDocumentChange.Tag = "Run on document change";
			this.chkRunOnDocumentChange.Text = "Run on document change";
			this.chkRunOnDocumentChange.UseVisualStyleBackColor = true;
			this.chkRunOnDocumentChange.Validating += new System.ComponentModel.CancelEventHandler(this.chkRunOnDocumentChange_Validating);
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Location = new System.Drawing.Point(107, 279);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(369, 133);
			this.textBox1.TabIndex = 16;
			this.textBox1.Tag = "FormulaOptions";
			this.textBox1.Text = resources.GetString("textBox1.Text");
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 70);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(98, 13);
			this.label5.TabIndex = 15;
			this.label5.Tag = "Instance Selection:";
			this.label5.Text = "Instance Selection:";
			// 
			// cmbParameterFilter
			// 
			this.cmbParameterFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbParameterFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbParameterFilter.FormattingEnabled = true;
			this.cmbParameterFilter.Location = new System.Drawing.Point(222, 136);
			this.cmbParameterFilter.Name = "cmbParameterFilter";
			this.cmbParameterFilter.Size = new System.Drawing.Size(254, 21);
			this.cmbParameterFilter.TabIndex = 14;
			this.cmbParameterFilter.SelectedIndexChanged += new System.EventHandler(this.cmbParameterFilter_SelectedIndexChanged);
			// 
			// optParameterFilter
			// 
			this.optParameterFilter.AutoSize = true;
			this.optParameterFilter.Location = new System.Drawing.Point(107, 140);
			this.optParameterFilter.Name = "optParameterFilter";
			this.optParameterFilter.Size = new System.Drawing.Size(98, 17);
			this.optParameterFilter.TabIndex = 13;
			this.optParameterFilter.Tag = "Parameter Filter";
			this.optParameterFilter.Text = "Parameter Filter";
			this.optParameterFilter.UseVisualStyleBackColor = true;
			// 
			// txtParameter
			// 
			this.txtParameter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtParameter.Location = new System.Drawing.Point(107, 43);
			this.txtParameter.Name = "txtParameter";
			this.txtParameter.Size = new System.Drawing.Size(369, 20);
			this.txtParameter.TabIndex = 1;
			this.txtParameter.Validated += new System.EventHandler(this.txtParameter_Validated);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 46);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(58, 13);
			this.label4.TabIndex = 12;
			this.label4.Tag = "Parameter:";
			this.label4.Text = "Parameter:";
			// 
			// txtFormula
			// 
			this.txtFormula.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtFormula.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtFormula.Location = new System.Drawing.Point(107, 212);
			this.txtFormula.Multiline = true;
			this.txtFormula.Name = "txtFormula";
			this.txtFormula.Size = new System.Drawing.Size(369, 61);
			this.txtFormula.TabIndex = 8;
			this.txtFormula.Validated += new System.EventHandler(this.txtFormula_Validated);
			// 
			// cmbSelectionFilter
			// 
			this.cmbSelectionFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbSelectionFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSelectionFilter.FormattingEnabled = true;
			this.cmbSelectionFilter.Location = new System.Drawing.Point(222, 162);
			this.cmbSelectionFilter.Name = "cmbSelectionFilter";
			this.cmbSelectionFilter.Size = new System.Drawing.Size(254, 21);
			this.cmbSelectionFilter.TabIndex = 6;
			this.cmbSelectionFilter.SelectedIndexChanged += new System.EventHandler(this.cmbSelectionFilter_SelectedIndexChanged);
			// 
			// optSelection
			// 
			this.optSelection.AutoSize = true;
			this.optSelection.Location = new System.Drawing.Point(107, 189);
			this.optSelection.Name = "optSelection";
			this.optSelection.Size = new System.Drawing.Size(102, 17);
			this.optSelection.TabIndex = 7;
			this.optSelection.Tag = "Active Selection";
			this.optSelection.Text = "Active Selection";
			this.optSelection.UseVisualStyleBackColor = true;
			this.optSelection.CheckedChanged += new System.EventHandler(this.optSelection_CheckedChanged);
			// 
			// optSelectionFilter
			// 
			this.optSelectionFilter.AutoSize = true;
			this.optSelectionFilter.Location = new System.Drawing.Point(107, 166);
			this.optSelectionFilter.Name = "optSelectionFilter";
			this.optSelectionFilter.Size = new System.Drawing.Size(94, 17);
			this.optSelectionFilter.TabIndex = 5;
			this.optSelectionFilter.Tag = "Selection Filter";
			this.optSelectionFilter.Text = "Selection Filter";
			this.optSelectionFilter.UseVisualStyleBackColor = true;
			this.optSelectionFilter.CheckedChanged += new System.EventHandler(this.optFilter_CheckedChanged);
			// 
			// optView
			// 
			this.optView.AutoSize = true;
			this.optView.Checked = true;
			this.optView.Location = new System.Drawing.Point(107, 114);
			this.optView.Name = "optView";
			this.optView.Size = new System.Drawing.Size(48, 17);
			this.optView.TabIndex = 4;
			this.optView.TabStop = true;
			this.optView.Tag = "From Active View";
			this.optView.Text = "View";
			this.optView.UseVisualStyleBackColor = true;
			this.optView.CheckedChanged += new System.EventHandler(this.optView_CheckedChanged);
			// 
			// optModel
			// 
			this.optModel.AutoSize = true;
			this.optModel.Location = new System.Drawing.Point(107, 88);
			this.optModel.Name = "optModel";
			this.optModel.Size = new System.Drawing.Size(54, 17);
			this.optModel.TabIndex = 2;
			this.optModel.Tag = "From Model";
			this.optModel.Text = "Model";
			this.optModel.UseVisualStyleBackColor = true;
			this.optModel.CheckedChanged += new System.EventHandler(this.optModel_CheckedChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 215);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(47, 13);
			this.label3.TabIndex = 4;
			this.label3.Tag = "Formula:";
			this.label3.Text = "Formula:";
			// 
			// cmbCategory
			// 
			this.cmbCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCategory.FormattingEnabled = true;
			this.cmbCategory.Location = new System.Drawing.Point(222, 84);
			this.cmbCategory.Name = "cmbCategory";
			this.cmbCategory.Size = new System.Drawing.Size(254, 21);
			this.cmbCategory.TabIndex = 3;
			this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.Location = new System.Drawing.Point(107, 17);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(369, 20);
			this.txtName.TabIndex = 0;
			this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.txtName_Validating);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(63, 13);
			this.label1.TabIndex = 0;
			this.label1.Tag = "Rule Name:";
			this.label1.Text = "Rule Name:";
			// 
			// UiCalculatedParameterDefinitionControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.groupBox2);
			this.Name = "UiCalculatedParameterDefinitionControl";
			this.Size = new System.Drawing.Size(482, 418);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtParameter;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtFormula;
		private System.Windows.Forms.ComboBox cmbSelectionFilter;
		private System.Windows.Forms.RadioButton optSelection;
		private System.Windows.Forms.RadioButton optSelectionFilter;
		private System.Windows.Forms.RadioButton optView;
		private System.Windows.Forms.RadioButton optModel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbCategory;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbParameterFilter;
		private System.Windows.Forms.RadioButton optParameterFilter;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.CheckBox chkRunOnDocumentChange;


	}
}
