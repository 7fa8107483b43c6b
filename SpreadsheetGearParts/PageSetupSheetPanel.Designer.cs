using System.ComponentModel;
using System.Windows.Forms;

internal partial class PageSetupSheetPanel
{
    /// <summary>
    ///  Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private TableLayoutPanel tableLayoutPanelMain;
    private LineLabel lineLabelPrintOptions;
    private TableLayoutPanel tableLayoutPanelPrintOptions;
    private FlatCheckBox checkBoxGridlines;
    private FlatCheckBox checkBoxBlackWhite;
    private FlatCheckBox checkBoxHeaders;
    private TableLayoutPanel tableLayoutPanelPrint;
    private System.Windows.Forms.Button buttonPrint;
    private System.Windows.Forms.Button buttonPrintPreview;
    private LineLabel lineLabelPageOrder;
    private TableLayoutPanel tableLayoutPanelPageOrder;
    private FlatRadioButton radioButtonDownThenOver;
    private FlatRadioButton radioButtonOverThenDown;
    private LineLabel lineLabelPrintArea;
    private TableLayoutPanel tableLayoutPanelPrintArea;
    private TextBox textBoxPrintArea;
    private TextBox textBoxPrintTitleRows;
    private TextBox textBoxPrintTitleColumns;

    private Label labelPrintArea;
    private Label labelPrintTitleRows;
    private Label labelPrintTitleColumns;
    private TableLayoutPanel tableLayoutPanelComments;
    private Label labelComments;
    private ComboBox comboBoxComments;

    /// <summary> 
    ///  Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows.Forms Designer generated code

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.lineLabelPrintOptions = new LineLabel();
        this.tableLayoutPanelPrintOptions = new System.Windows.Forms.TableLayoutPanel();
        this.checkBoxGridlines = new FlatCheckBox();
        this.checkBoxBlackWhite = new FlatCheckBox();
        this.checkBoxHeaders = new FlatCheckBox();
        this.tableLayoutPanelPrint = new System.Windows.Forms.TableLayoutPanel();
        this.buttonPrint = new System.Windows.Forms.Button();
        this.buttonPrintPreview = new System.Windows.Forms.Button();
        this.lineLabelPageOrder = new LineLabel();
        this.tableLayoutPanelPageOrder = new System.Windows.Forms.TableLayoutPanel();
        this.radioButtonDownThenOver = new FlatRadioButton();
        this.radioButtonOverThenDown = new FlatRadioButton();
        this.lineLabelPrintArea = new LineLabel();
        this.tableLayoutPanelPrintArea = new System.Windows.Forms.TableLayoutPanel();
        this.textBoxPrintArea = new System.Windows.Forms.TextBox();
        this.textBoxPrintTitleRows = new System.Windows.Forms.TextBox();
        this.textBoxPrintTitleColumns = new System.Windows.Forms.TextBox();
        this.labelPrintArea = new System.Windows.Forms.Label();
        this.labelPrintTitleRows = new System.Windows.Forms.Label();
        this.labelPrintTitleColumns = new System.Windows.Forms.Label();
        this.tableLayoutPanelComments = new System.Windows.Forms.TableLayoutPanel();
        this.labelComments = new System.Windows.Forms.Label();
        this.comboBoxComments = new System.Windows.Forms.ComboBox();
        this.tableLayoutPanelMain.SuspendLayout();
        this.tableLayoutPanelPrintOptions.SuspendLayout();
        this.tableLayoutPanelPrint.SuspendLayout();
        this.tableLayoutPanelPageOrder.SuspendLayout();
        this.tableLayoutPanelPrintArea.SuspendLayout();
        this.tableLayoutPanelComments.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        this.tableLayoutPanelMain.ColumnCount = 3;
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelMain.Controls.Add(this.lineLabelPrintOptions, 0, 3);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelPrintOptions, 0, 4);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelPrint, 2, 0);
        this.tableLayoutPanelMain.Controls.Add(this.lineLabelPageOrder, 0, 8);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelPageOrder, 0, 9);
        this.tableLayoutPanelMain.Controls.Add(this.lineLabelPrintArea, 0, 0);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelPrintArea, 0, 1);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelComments, 0, 6);
        this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelMain.MinimumSize = new System.Drawing.Size(320, 220);
        this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        this.tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(8, 5, 8, 8);
        this.tableLayoutPanelMain.RowCount = 10;
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelMain.Size = new System.Drawing.Size(480, 480);
        this.tableLayoutPanelMain.TabIndex = 0;
        // 
        // lineLabelPrintOptions
        // 
        this.lineLabelPrintOptions.Dock = System.Windows.Forms.DockStyle.Top;
        this.lineLabelPrintOptions.Location = new System.Drawing.Point(11, 123);
        this.lineLabelPrintOptions.Name = "lineLabelPrintOptions";
        this.lineLabelPrintOptions.Size = new System.Drawing.Size(361, 15);
        this.lineLabelPrintOptions.TabIndex = 2;
        this.lineLabelPrintOptions.TabStop = false;
        this.lineLabelPrintOptions.Text = "Print options";
        // 
        // tableLayoutPanelPrintOptions
        // 
        this.tableLayoutPanelPrintOptions.AutoSize = true;
        this.tableLayoutPanelPrintOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelPrintOptions.ColumnCount = 2;
        this.tableLayoutPanelPrintOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelPrintOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelPrintOptions.Controls.Add(this.checkBoxGridlines, 0, 0);
        this.tableLayoutPanelPrintOptions.Controls.Add(this.checkBoxBlackWhite, 0, 1);
        this.tableLayoutPanelPrintOptions.Controls.Add(this.checkBoxHeaders, 1, 1);
        this.tableLayoutPanelPrintOptions.Location = new System.Drawing.Point(11, 144);
        this.tableLayoutPanelPrintOptions.Name = "tableLayoutPanelPrintOptions";
        this.tableLayoutPanelPrintOptions.RowCount = 2;
        this.tableLayoutPanelPrintOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelPrintOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelPrintOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanelPrintOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanelPrintOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanelPrintOptions.Size = new System.Drawing.Size(261, 46);
        this.tableLayoutPanelPrintOptions.TabIndex = 3;
        // 
        // checkBoxGridlines
        // 
        this.checkBoxGridlines.AutoSize = true;
        this.checkBoxGridlines.Location = new System.Drawing.Point(3, 3);
        this.checkBoxGridlines.Name = "checkBoxGridlines";
        this.checkBoxGridlines.Size = new System.Drawing.Size(66, 17);
        this.checkBoxGridlines.TabIndex = 0;
        this.checkBoxGridlines.Text = "&Gridlines";
        this.checkBoxGridlines.UseVisualStyleBackColor = true;
        this.checkBoxGridlines.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
        // 
        // checkBoxBlackWhite
        // 
        this.checkBoxBlackWhite.AutoSize = true;
        this.checkBoxBlackWhite.Location = new System.Drawing.Point(3, 26);
        this.checkBoxBlackWhite.Name = "checkBoxBlackWhite";
        this.checkBoxBlackWhite.Size = new System.Drawing.Size(102, 17);
        this.checkBoxBlackWhite.TabIndex = 1;
        this.checkBoxBlackWhite.Text = "&Black and white";
        this.checkBoxBlackWhite.UseVisualStyleBackColor = true;
        this.checkBoxBlackWhite.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
        // 
        // checkBoxHeaders
        // 
        this.checkBoxHeaders.AutoSize = true;
        this.checkBoxHeaders.Location = new System.Drawing.Point(111, 26);
        this.checkBoxHeaders.Name = "checkBoxHeaders";
        this.checkBoxHeaders.Size = new System.Drawing.Size(147, 17);
        this.checkBoxHeaders.TabIndex = 2;
        this.checkBoxHeaders.Text = "Row and column &headers";
        this.checkBoxHeaders.UseVisualStyleBackColor = true;
        this.checkBoxHeaders.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
        // 
        // tableLayoutPanelPrint
        // 
        this.tableLayoutPanelPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.tableLayoutPanelPrint.AutoSize = true;
        this.tableLayoutPanelPrint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelPrint.ColumnCount = 1;
        this.tableLayoutPanelPrint.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelPrint.Controls.Add(this.buttonPrint, 0, 0);
        this.tableLayoutPanelPrint.Controls.Add(this.buttonPrintPreview, 0, 2);
        this.tableLayoutPanelPrint.Location = new System.Drawing.Point(383, 8);
        this.tableLayoutPanelPrint.Name = "tableLayoutPanelPrint";
        this.tableLayoutPanelPrint.RowCount = 3;
        this.tableLayoutPanelMain.SetRowSpan(this.tableLayoutPanelPrint, 10);
        this.tableLayoutPanelPrint.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelPrint.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
        this.tableLayoutPanelPrint.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelPrint.Size = new System.Drawing.Size(86, 63);
        this.tableLayoutPanelPrint.TabIndex = 7;
        // 
        // buttonPrint
        // 
        this.buttonPrint.AutoSize = true;
        this.buttonPrint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.buttonPrint.Location = new System.Drawing.Point(3, 3);
        this.buttonPrint.MinimumSize = new System.Drawing.Size(80, 0);
        this.buttonPrint.Name = "buttonPrint";
        this.buttonPrint.Size = new System.Drawing.Size(80, 23);
        this.buttonPrint.TabIndex = 0;
        this.buttonPrint.Text = "&Print...";
        this.buttonPrint.UseVisualStyleBackColor = true;
        this.buttonPrint.Click += new System.EventHandler(this.OnButtonPrint);
        // 
        // buttonPrintPreview
        // 
        this.buttonPrintPreview.AutoSize = true;
        this.buttonPrintPreview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.buttonPrintPreview.Location = new System.Drawing.Point(3, 37);
        this.buttonPrintPreview.MinimumSize = new System.Drawing.Size(80, 0);
        this.buttonPrintPreview.Name = "buttonPrintPreview";
        this.buttonPrintPreview.Size = new System.Drawing.Size(80, 23);
        this.buttonPrintPreview.TabIndex = 1;
        this.buttonPrintPreview.Text = "Print Previe&w";
        this.buttonPrintPreview.UseVisualStyleBackColor = true;
        this.buttonPrintPreview.Click += new System.EventHandler(this.OnButtonPrintPreview);
        // 
        // lineLabelPageOrder
        // 
        this.lineLabelPageOrder.Dock = System.Windows.Forms.DockStyle.Top;
        this.lineLabelPageOrder.Location = new System.Drawing.Point(11, 245);
        this.lineLabelPageOrder.Name = "lineLabelPageOrder";
        this.lineLabelPageOrder.Size = new System.Drawing.Size(361, 15);
        this.lineLabelPageOrder.TabIndex = 5;
        this.lineLabelPageOrder.TabStop = false;
        this.lineLabelPageOrder.Text = "Page order";
        // 
        // tableLayoutPanelPageOrder
        // 
        this.tableLayoutPanelPageOrder.AutoSize = true;
        this.tableLayoutPanelPageOrder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelPageOrder.ColumnCount = 2;
        this.tableLayoutPanelPageOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelPageOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelPageOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanelPageOrder.Controls.Add(this.radioButtonDownThenOver, 0, 0);
        this.tableLayoutPanelPageOrder.Controls.Add(this.radioButtonOverThenDown, 1, 0);
        this.tableLayoutPanelPageOrder.Location = new System.Drawing.Point(11, 266);
        this.tableLayoutPanelPageOrder.Name = "tableLayoutPanelPageOrder";
        this.tableLayoutPanelPageOrder.RowCount = 1;
        this.tableLayoutPanelPageOrder.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelPageOrder.Size = new System.Drawing.Size(214, 23);
        this.tableLayoutPanelPageOrder.TabIndex = 6;
        // 
        // radioButtonDownThenOver
        // 
        this.radioButtonDownThenOver.AutoSize = true;
        this.radioButtonDownThenOver.Location = new System.Drawing.Point(3, 3);
        this.radioButtonDownThenOver.Name = "radioButtonDownThenOver";
        this.radioButtonDownThenOver.Size = new System.Drawing.Size(101, 17);
        this.radioButtonDownThenOver.TabIndex = 0;
        this.radioButtonDownThenOver.TabStop = true;
        this.radioButtonDownThenOver.Text = "&Down then over";
        this.radioButtonDownThenOver.UseVisualStyleBackColor = true;
        this.radioButtonDownThenOver.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
        // 
        // radioButtonOverThenDown
        // 
        this.radioButtonOverThenDown.AutoSize = true;
        this.radioButtonOverThenDown.Location = new System.Drawing.Point(110, 3);
        this.radioButtonOverThenDown.Name = "radioButtonOverThenDown";
        this.radioButtonOverThenDown.Size = new System.Drawing.Size(101, 17);
        this.radioButtonOverThenDown.TabIndex = 1;
        this.radioButtonOverThenDown.TabStop = true;
        this.radioButtonOverThenDown.Text = "O&ver then down";
        this.radioButtonOverThenDown.UseVisualStyleBackColor = true;
        this.radioButtonOverThenDown.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
        // 
        // lineLabelPrintArea
        // 
        this.lineLabelPrintArea.Dock = System.Windows.Forms.DockStyle.Top;
        this.lineLabelPrintArea.Location = new System.Drawing.Point(11, 8);
        this.lineLabelPrintArea.Name = "lineLabelPrintArea";
        this.lineLabelPrintArea.Size = new System.Drawing.Size(361, 15);
        this.lineLabelPrintArea.TabIndex = 0;
        this.lineLabelPrintArea.TabStop = false;
        this.lineLabelPrintArea.Text = "Print area and titles";
        // 
        // tableLayoutPanelPrintArea
        // 
        this.tableLayoutPanelPrintArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.tableLayoutPanelPrintArea.AutoSize = true;
        this.tableLayoutPanelPrintArea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelPrintArea.ColumnCount = 3;
        this.tableLayoutPanelPrintArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelPrintArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelPrintArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
        this.tableLayoutPanelPrintArea.Controls.Add(this.textBoxPrintArea, 1, 0);
        this.tableLayoutPanelPrintArea.Controls.Add(this.textBoxPrintTitleRows, 1, 1);
        this.tableLayoutPanelPrintArea.Controls.Add(this.textBoxPrintTitleColumns, 1, 2);
        this.tableLayoutPanelPrintArea.Controls.Add(this.labelPrintArea, 0, 0);
        this.tableLayoutPanelPrintArea.Controls.Add(this.labelPrintTitleRows, 0, 1);
        this.tableLayoutPanelPrintArea.Controls.Add(this.labelPrintTitleColumns, 0, 2);
        this.tableLayoutPanelPrintArea.Location = new System.Drawing.Point(11, 29);
        this.tableLayoutPanelPrintArea.Name = "tableLayoutPanelPrintArea";
        this.tableLayoutPanelPrintArea.RowCount = 3;
        this.tableLayoutPanelPrintArea.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelPrintArea.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelPrintArea.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelPrintArea.Size = new System.Drawing.Size(361, 78);
        this.tableLayoutPanelPrintArea.TabIndex = 1;
        // 
        // textBoxPrintArea
        // 
        this.textBoxPrintArea.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBoxPrintArea.Location = new System.Drawing.Point(101, 3);
        this.textBoxPrintArea.Name = "textBoxPrintArea";
        this.textBoxPrintArea.Size = new System.Drawing.Size(242, 20);
        this.textBoxPrintArea.TabIndex = 1;
        // 
        // textBoxPrintTitleRows
        // 
        this.textBoxPrintTitleRows.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBoxPrintTitleRows.Location = new System.Drawing.Point(101, 29);
        this.textBoxPrintTitleRows.Name = "textBoxPrintTitleRows";
        this.textBoxPrintTitleRows.Size = new System.Drawing.Size(242, 20);
        this.textBoxPrintTitleRows.TabIndex = 3;
        // 
        // textBoxPrintTitleColumns
        // 
        this.textBoxPrintTitleColumns.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBoxPrintTitleColumns.Location = new System.Drawing.Point(101, 55);
        this.textBoxPrintTitleColumns.Name = "textBoxPrintTitleColumns";
        this.textBoxPrintTitleColumns.Size = new System.Drawing.Size(242, 20);
        this.textBoxPrintTitleColumns.TabIndex = 5;
        // 
        // labelPrintArea
        // 
        this.labelPrintArea.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelPrintArea.AutoSize = true;
        this.labelPrintArea.Location = new System.Drawing.Point(3, 6);
        this.labelPrintArea.Name = "labelPrintArea";
        this.labelPrintArea.Size = new System.Drawing.Size(55, 13);
        this.labelPrintArea.TabIndex = 0;
        this.labelPrintArea.Text = "Print &area:";
        // 
        // labelPrintTitleRows
        // 
        this.labelPrintTitleRows.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelPrintTitleRows.AutoSize = true;
        this.labelPrintTitleRows.Location = new System.Drawing.Point(3, 32);
        this.labelPrintTitleRows.Name = "labelPrintTitleRows";
        this.labelPrintTitleRows.Size = new System.Drawing.Size(75, 13);
        this.labelPrintTitleRows.TabIndex = 2;
        this.labelPrintTitleRows.Text = "Print title &rows:";
        // 
        // labelPrintTitleColumns
        // 
        this.labelPrintTitleColumns.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelPrintTitleColumns.AutoSize = true;
        this.labelPrintTitleColumns.Location = new System.Drawing.Point(3, 58);
        this.labelPrintTitleColumns.Name = "labelPrintTitleColumns";
        this.labelPrintTitleColumns.Size = new System.Drawing.Size(92, 13);
        this.labelPrintTitleColumns.TabIndex = 4;
        this.labelPrintTitleColumns.Text = "Print title &columns:";
        // 
        // tableLayoutPanelComments
        // 
        this.tableLayoutPanelComments.AutoSize = true;
        this.tableLayoutPanelComments.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelComments.ColumnCount = 2;
        this.tableLayoutPanelComments.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelComments.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelComments.Controls.Add(this.labelComments, 0, 0);
        this.tableLayoutPanelComments.Controls.Add(this.comboBoxComments, 1, 0);
        this.tableLayoutPanelComments.Location = new System.Drawing.Point(11, 202);
        this.tableLayoutPanelComments.Name = "tableLayoutPanelComments";
        this.tableLayoutPanelComments.RowCount = 1;
        this.tableLayoutPanelComments.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelComments.Size = new System.Drawing.Size(251, 27);
        this.tableLayoutPanelComments.TabIndex = 4;
        // 
        // labelComments
        // 
        this.labelComments.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.labelComments.AutoSize = true;
        this.labelComments.Location = new System.Drawing.Point(3, 7);
        this.labelComments.Name = "labelComments";
        this.labelComments.Size = new System.Drawing.Size(59, 13);
        this.labelComments.TabIndex = 0;
        this.labelComments.Text = "Co&mments:";
        // 
        // comboBoxComments
        // 
        this.comboBoxComments.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxComments.FormattingEnabled = true;
        this.comboBoxComments.Items.AddRange(new object[] {
        "None",
        "At end of worksheet",
        "As displayed on worksheet"});
        this.comboBoxComments.Location = new System.Drawing.Point(68, 3);
        this.comboBoxComments.Name = "comboBoxComments";
        this.comboBoxComments.Size = new System.Drawing.Size(180, 21);
        this.comboBoxComments.TabIndex = 1;
        this.comboBoxComments.SelectedIndexChanged += new System.EventHandler(this.OnTextChanged);
        // 
        // PageSetupSheetPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanelMain);
        this.Name = "PanelPageSetupSheet";
        this.Size = new System.Drawing.Size(480, 480);
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.tableLayoutPanelMain.PerformLayout();
        this.tableLayoutPanelPrintOptions.ResumeLayout(false);
        this.tableLayoutPanelPrintOptions.PerformLayout();
        this.tableLayoutPanelPrint.ResumeLayout(false);
        this.tableLayoutPanelPrint.PerformLayout();
        this.tableLayoutPanelPageOrder.ResumeLayout(false);
        this.tableLayoutPanelPageOrder.PerformLayout();
        this.tableLayoutPanelPrintArea.ResumeLayout(false);
        this.tableLayoutPanelPrintArea.PerformLayout();
        this.tableLayoutPanelComments.ResumeLayout(false);
        this.tableLayoutPanelComments.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}
