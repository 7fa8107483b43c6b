using System.Drawing;
using System.Windows.Forms;

namespace Mitero.RevitXT.Annotation;

partial class MarkByPickForm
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
        btnCancel = new Button();
        btnOK = new Button();
        groupBox1 = new GroupBox();
        btnSelectCategory = new Button();
        label2 = new Label();
        cmbCategory = new ComboBox();
        groupBox2 = new GroupBox();
        txtFormat = new TextBox();
        label6 = new Label();
        chkSwapMark = new CheckBox();
        txtSuffix = new TextBox();
        label5 = new Label();
        label4 = new Label();
        txtIncrement = new NumericUpDown();
        txtNextMark = new TextBox();
        label3 = new Label();
        optAlphabetic = new RadioButton();
        optNumeric = new RadioButton();
        lblExample = new Label();
        txtPrefix = new TextBox();
        label1 = new Label();
        groupBox1.SuspendLayout();
        groupBox2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)txtIncrement).BeginInit();
        SuspendLayout();
        // 
        // btnCancel
        // 
        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(225, 265);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(75, 23);
        btnCancel.TabIndex = 101;
        btnCancel.Tag = "Close";
        btnCancel.Text = "Close";
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Click += btnCancel_Click;
        // 
        // btnOK
        // 
        btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnOK.DialogResult = DialogResult.OK;
        btnOK.Location = new Point(144, 265);
        btnOK.Name = "btnOK";
        btnOK.Size = new Size(75, 23);
        btnOK.TabIndex = 100;
        btnOK.Tag = "Mark";
        btnOK.Text = "Mark";
        btnOK.UseVisualStyleBackColor = true;
        btnOK.Click += btnOK_Click;
        // 
        // groupBox1
        // 
        groupBox1.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
        groupBox1.Controls.Add(btnSelectCategory);
        groupBox1.Controls.Add(label2);
        groupBox1.Controls.Add(cmbCategory);
        groupBox1.Location = new Point(12, 265);
        groupBox1.Name = "groupBox1";
        groupBox1.Size = new Size(126, 51);
        groupBox1.TabIndex = 2;
        groupBox1.TabStop = false;
        groupBox1.Tag = "Selection";
        groupBox1.Text = "Selection";
        groupBox1.Visible = false;
        // 
        // btnSelectCategory
        // 
        btnSelectCategory.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnSelectCategory.Location = new Point(92, 17);
        btnSelectCategory.Name = "btnSelectCategory";
        btnSelectCategory.Size = new Size(28, 23);
        btnSelectCategory.TabIndex = 4;
        btnSelectCategory.Tag = "...";
        btnSelectCategory.Text = "...";
        btnSelectCategory.UseVisualStyleBackColor = true;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Location = new Point(6, 22);
        label2.Name = "label2";
        label2.Size = new Size(49, 13);
        label2.TabIndex = 3;
        label2.Tag = "Category";
        label2.Text = "Category";
        // 
        // cmbCategory
        // 
        cmbCategory.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        cmbCategory.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbCategory.FormattingEnabled = true;
        cmbCategory.Location = new Point(66, 19);
        cmbCategory.Name = "cmbCategory";
        cmbCategory.Size = new Size(20, 21);
        cmbCategory.TabIndex = 2;
        // 
        // groupBox2
        // 
        groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        groupBox2.Controls.Add(txtFormat);
        groupBox2.Controls.Add(label6);
        groupBox2.Controls.Add(chkSwapMark);
        groupBox2.Controls.Add(txtSuffix);
        groupBox2.Controls.Add(label5);
        groupBox2.Controls.Add(label4);
        groupBox2.Controls.Add(txtIncrement);
        groupBox2.Controls.Add(txtNextMark);
        groupBox2.Controls.Add(label3);
        groupBox2.Controls.Add(optAlphabetic);
        groupBox2.Controls.Add(optNumeric);
        groupBox2.Controls.Add(lblExample);
        groupBox2.Controls.Add(txtPrefix);
        groupBox2.Controls.Add(label1);
        groupBox2.Location = new Point(12, 12);
        groupBox2.Name = "groupBox2";
        groupBox2.Size = new Size(288, 243);
        groupBox2.TabIndex = 103;
        groupBox2.TabStop = false;
        groupBox2.Tag = "Naming";
        groupBox2.Text = "Naming";
        // 
        // txtFormat
        // 
        txtFormat.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        txtFormat.Location = new Point(75, 137);
        txtFormat.Name = "txtFormat";
        txtFormat.Size = new Size(207, 20);
        txtFormat.TabIndex = 13;
        txtFormat.TextChanged += txtFormat_TextChanged;
        // 
        // label6
        // 
        label6.AutoSize = true;
        label6.Location = new Point(6, 140);
        label6.Name = "label6";
        label6.Size = new Size(42, 13);
        label6.TabIndex = 12;
        label6.Tag = "Format:";
        label6.Text = "Format:";
        // 
        // chkSwapMark
        // 
        chkSwapMark.AutoSize = true;
        chkSwapMark.Location = new Point(75, 218);
        chkSwapMark.Name = "chkSwapMark";
        chkSwapMark.Size = new Size(160, 17);
        chkSwapMark.TabIndex = 11;
        chkSwapMark.Tag = "Force overwrite (swap Mark)";
        chkSwapMark.Text = "Force overwrite (swap Mark)";
        chkSwapMark.UseVisualStyleBackColor = true;
        chkSwapMark.CheckedChanged += chkSwapMark_CheckedChanged;
        // 
        // txtSuffix
        // 
        txtSuffix.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        txtSuffix.Location = new Point(75, 65);
        txtSuffix.Name = "txtSuffix";
        txtSuffix.Size = new Size(207, 20);
        txtSuffix.TabIndex = 10;
        txtSuffix.TextChanged += txtSuffix_TextChanged;
        // 
        // label5
        // 
        label5.AutoSize = true;
        label5.Location = new Point(6, 68);
        label5.Name = "label5";
        label5.Size = new Size(36, 13);
        label5.TabIndex = 9;
        label5.Tag = "Suffix:";
        label5.Text = "Suffix:";
        // 
        // label4
        // 
        label4.AutoSize = true;
        label4.Location = new Point(6, 191);
        label4.Name = "label4";
        label4.Size = new Size(57, 13);
        label4.TabIndex = 8;
        label4.Tag = "Increment:";
        label4.Text = "Increment:";
        // 
        // txtIncrement
        // 
        txtIncrement.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        txtIncrement.Location = new Point(75, 189);
        txtIncrement.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        txtIncrement.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        txtIncrement.Name = "txtIncrement";
        txtIncrement.Size = new Size(207, 20);
        txtIncrement.TabIndex = 7;
        txtIncrement.TextAlign = HorizontalAlignment.Right;
        txtIncrement.Value = new decimal(new int[] { 1, 0, 0, 0 });
        txtIncrement.ValueChanged += txtIncrement_ValueChanged;
        // 
        // txtNextMark
        // 
        txtNextMark.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        txtNextMark.Location = new Point(75, 163);
        txtNextMark.Name = "txtNextMark";
        txtNextMark.Size = new Size(207, 20);
        txtNextMark.TabIndex = 6;
        txtNextMark.Text = "1";
        txtNextMark.TextAlign = HorizontalAlignment.Right;
        txtNextMark.TextChanged += txtNextMark_TextChanged;
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.Location = new Point(6, 166);
        label3.Name = "label3";
        label3.Size = new Size(63, 13);
        label3.TabIndex = 5;
        label3.Tag = "Initial Index:";
        label3.Text = "Initial Index:";
        // 
        // optAlphabetic
        // 
        optAlphabetic.AutoSize = true;
        optAlphabetic.Location = new Point(75, 91);
        optAlphabetic.Name = "optAlphabetic";
        optAlphabetic.Size = new Size(83, 17);
        optAlphabetic.TabIndex = 4;
        optAlphabetic.TabStop = true;
        optAlphabetic.Tag = "Alphabetical";
        optAlphabetic.Text = "Alphabetical";
        optAlphabetic.UseVisualStyleBackColor = true;
        optAlphabetic.CheckedChanged += optAlphabetic_CheckedChanged;
        // 
        // optNumeric
        // 
        optNumeric.AutoSize = true;
        optNumeric.Checked = true;
        optNumeric.Location = new Point(75, 114);
        optNumeric.Name = "optNumeric";
        optNumeric.Size = new Size(64, 17);
        optNumeric.TabIndex = 3;
        optNumeric.TabStop = true;
        optNumeric.Tag = "Numeric";
        optNumeric.Text = "Numeric";
        optNumeric.UseVisualStyleBackColor = true;
        optNumeric.CheckedChanged += optNumeric_CheckedChanged;
        // 
        // lblExample
        // 
        lblExample.AutoSize = true;
        lblExample.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
        lblExample.Location = new Point(6, 20);
        lblExample.Name = "lblExample";
        lblExample.Size = new Size(77, 13);
        lblExample.TabIndex = 2;
        lblExample.Tag = "";
        lblExample.Text = "Example: 1A";
        // 
        // txtPrefix
        // 
        txtPrefix.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        txtPrefix.Location = new Point(75, 39);
        txtPrefix.Name = "txtPrefix";
        txtPrefix.Size = new Size(207, 20);
        txtPrefix.TabIndex = 1;
        txtPrefix.TextChanged += txtPrefix_TextChanged;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new Point(6, 42);
        label1.Name = "label1";
        label1.Size = new Size(36, 13);
        label1.TabIndex = 0;
        label1.Tag = "Prefix:";
        label1.Text = "Prefix:";
        // 
        // MarkByPickForm
        // 
        AcceptButton = btnOK;
        AutoScaleDimensions = new SizeF(6F, 13F);
        CancelButton = btnCancel;
        ClientSize = new Size(312, 300);
        Controls.Add(groupBox2);
        Controls.Add(groupBox1);
        Controls.Add(btnOK);
        Controls.Add(btnCancel);
        MaximizeBox = false;
        MinimizeBox = false;
        MinimumSize = new Size(300, 200);
        Name = "MarkByPickForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Tag = "Mark by Pick";
        Text = "Mark by Pick";
        Load += MarkByPickForm_Load;
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        groupBox2.ResumeLayout(false);
        groupBox2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)txtIncrement).EndInit();
        ResumeLayout(false);
    }

    #endregion

    private Button btnCancel;
    private Button btnOK;
    private GroupBox groupBox1;
    private GroupBox groupBox2;
    private RadioButton optAlphabetic;
    private RadioButton optNumeric;
    private Label lblExample;
    private TextBox txtPrefix;
    private Label label1;
    private Label label2;
    private ComboBox cmbCategory;
    private Button btnSelectCategory;
    private TextBox txtNextMark;
    private Label label3;
    private Label label4;
    private NumericUpDown txtIncrement;
    private TextBox txtSuffix;
    private Label label5;
    private CheckBox chkSwapMark;
    private TextBox txtFormat;
    private Label label6;
}
