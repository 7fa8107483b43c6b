/// <summary>
/// A WinForms panel that edits the data bar of one conditional format: its minimum and maximum
/// points, bar fill and border, and negative-bar fill and border. The constructor builds the
/// controls, fills six drop-down lists and attaches value editors to the two threshold text boxes.
/// 鹑 copies the current data bar settings into the controls. 麶 turns a changed control into one of
/// three command kinds carrying only that control's new value. 鷬 enables the panel and, when
/// enabled, recomputes which dependent controls are usable from the current selections.
/// </summary>
internal class DatabarFormatPanel : PanelBase {
    /// <summary>
    /// The format condition is fetched from this host on every access of FormatCondition, so the
    /// panel holds no copy and always reflects whatever condition the host currently returns.
    /// </summary>
    private FormatConditionHost host;
    
    /// <summary>
    /// Built from textBoxMinimum in the constructor and given the minimum point's value in 鹑; the
    /// maximum editor below mirrors this for textBoxMaximum.
    /// </summary>
    private 궴 minimumValueEditor;
    
    private 궴 maximumValueEditor;
    
    private System.ComponentModel.IContainer components;
    
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;

    private System.Windows.Forms.TextBox textBoxMinimum;

    private System.Windows.Forms.ComboBox comboBoxMinimumType;

    private System.Windows.Forms.Label labelMinimum;

    private System.Windows.Forms.Label labelMaximum;

    private System.Windows.Forms.ComboBox comboBoxMaximumType;

    private System.Windows.Forms.TextBox textBoxMaximum;

    private 鑴 lineLabelBarFormat;

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBarFormat;
    
    private System.Windows.Forms.Label labelFillType;
    
    private System.Windows.Forms.ComboBox comboBoxFillType;
    
    private System.Windows.Forms.Label labelFillColor;
    
    private ColorPicker colorPickerFillColor;
    
    private System.Windows.Forms.Label labelBorderType;
    
    private System.Windows.Forms.ComboBox comboBoxBorderType;
    
    private System.Windows.Forms.Label labelBorderColor;

    private ColorPicker colorPickerBorderColor;

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNegativeFormat;
    
    private System.Windows.Forms.Label labelNegativeBorderType;
    
    private System.Windows.Forms.Label labelNegativeFillType;
    
    private System.Windows.Forms.ComboBox comboBoxNegativeColorType;
    
    private System.Windows.Forms.Label labelNegativeFillColor;
    
    private ColorPicker colorPickerNegativeFillColor;
    
    private System.Windows.Forms.ComboBox comboBoxNegativeBorderColorType;
    
    private System.Windows.Forms.Label labelNegativeBorderColor;

    private ColorPicker colorPickerNegativeBorderColor;

    private 鑴 lineLabelNegativeFormat;
    
    public DatabarFormatPanel() : 
            this(null) {
    }
    
    /// <summary>
    /// InitializeComponent must run first, because the list-filling calls below and the editor
    /// setup use the controls it creates.
    /// </summary>
    internal DatabarFormatPanel(FormatConditionHost A_0) : 
            base(((PanelBase)A_0).쉞()) {
        this.host = A_0;
        this.InitializeComponent();
        this.鶇();
        // Each drop-down is filled by a pair of calls that take the same list, once as items and
        // once by its length; the combo's Text is later mapped back through that list by the type
        // properties.
        膄.섯(this.comboBoxMinimumType, 膄.샊(膄.ConditionValueDataBarMinTypesList));
        샊(this.comboBoxMinimumType, 膄.ConditionValueDataBarMinTypesList.Length);
        膄.섯(this.comboBoxMaximumType, 膄.샊(膄.ConditionValueDataBarMaxTypesList));
        샊(this.comboBoxMaximumType, 膄.ConditionValueDataBarMaxTypesList.Length);
        膄.섯(this.comboBoxFillType, 膄.샊(膄.DataBarFillTypeList));
        샊(this.comboBoxFillType, 膄.DataBarFillTypeList.Length);
        膄.섯(this.comboBoxBorderType, 膄.샊(膄.DataBarBorderTypeList));
        샊(this.comboBoxBorderType, 膄.DataBarBorderTypeList.Length);
        膄.섯(this.comboBoxNegativeColorType, 膄.샊(膄.DataBarNegativeColorTypeList));
        샊(this.comboBoxNegativeColorType, 膄.DataBarNegativeColorTypeList.Length);
        // The negative border drop-down reuses the negative fill colour-type list, so both offer
        // identical entries and both are read back by the same mapping.
        膄.섯(this.comboBoxNegativeBorderColorType, 膄.샊(膄.DataBarNegativeColorTypeList));
        샊(this.comboBoxNegativeBorderColorType, 膄.DataBarNegativeColorTypeList.Length);
        // The editors are attached only after the text boxes exist; the second argument is true
        // for both.
        this.minimumValueEditor = 샊(this.textBoxMinimum, true);
        this.maximumValueEditor = 샊(this.textBoxMaximum, true);
    }
    
    /// <summary>
    /// Dependent enabling is recomputed only while the panel is enabled; when disabled, the child
    /// controls keep whatever Enabled values they last had.
    /// </summary>
    internal override void 鷬() {
        this.Enabled = base.쒼().ᯍ();
        if (this.Enabled) {
            this.UpdateEnabledState();
        }
    }
    
    /// <summary>
    /// Each enum is mapped to its list entry before selection, and every colour picker gets
    /// Workbook, which is null whenever 풄 returns false.
    /// </summary>
    internal override void 鹑() {
        SpreadsheetGear.IDatabar databar = this.Databar;
        SpreadsheetGear.IConditionValue minPoint = databar.MinPoint;
        SpreadsheetGear.IConditionValue maxPoint = databar.MaxPoint;
        SpreadsheetGear.IDataBarBorder barBorder = databar.BarBorder;
        SpreadsheetGear.INegativeBarFormat negativeBarFormat = databar.NegativeBarFormat;
        膄.샊(this.comboBoxMinimumType, 膄.섯(minPoint.Type), true);
        膄.샊(this.comboBoxMaximumType, 膄.섯(maxPoint.Type), true);
        膄.샊(this.comboBoxFillType, 膄.샊(databar.BarFillType), true);
        膄.샊(this.comboBoxBorderType, 膄.샊(barBorder.Type), true);
        膄.샊(this.comboBoxNegativeColorType, 膄.샊(negativeBarFormat.ColorType), true);
        膄.샊(this.comboBoxNegativeBorderColorType, 膄.샊(negativeBarFormat.BorderColorType), true);
        膄.샊(this.colorPickerFillColor, databar.BarColor, this.Workbook);
        膄.샊(this.colorPickerBorderColor, barBorder.Color, this.Workbook);
        膄.샊(this.colorPickerNegativeFillColor, negativeBarFormat.Color, this.Workbook);
        膄.샊(this.colorPickerNegativeBorderColor, negativeBarFormat.BorderColor, this.Workbook);
        膄.샊((갠)this.minimumValueEditor, 膄.샊(base.싃(), minPoint));
        膄.샊((갠)this.maximumValueEditor, 膄.샊(base.싃(), maxPoint));
    }
    
    /// <summary>
    /// The sender decides the command. For example, changing comboBoxFillType builds a 찻 command
    /// with only FillType set. A sender matching no branch leaves cmd null when it reaches the
    /// final call.
    /// </summary>
    internal override void 麶(object A_0) {
        SpreadsheetGear.Commands.Command cmd = null;
        if ((A_0 == this.textBoxMinimum) 
                    || (A_0 == this.comboBoxMinimumType)) {
            // The text box and type list of one end share a single command, so either change
            // re-sends both the parsed value and the type; the boolean is false on this minimum
            // path and true on the maximum path.
            RangeCommands.췏 cmdTypeChange = new RangeCommands.췏(base.쒼().쵪(), this.FormatCondition, false);
            // The text is parsed against the type currently selected, so a type change also
            // re-reads whatever is in the text box.
            cmdTypeChange.샊(膄.샊(base.싃(), this.textBoxMinimum, this.MinimumType));
            cmdTypeChange.샊(this.MinimumType);
            cmd = cmdTypeChange;
        }
        else if ((A_0 == this.textBoxMaximum) 
                    || (A_0 == this.comboBoxMaximumType)) {
            RangeCommands.췏 cmdTypeChange = new RangeCommands.췏(base.쒼().쵪(), this.FormatCondition, true);
            cmdTypeChange.샊(膄.샊(base.싃(), this.textBoxMaximum, this.MaximumType));
            cmdTypeChange.샊(this.MaximumType);
            cmd = cmdTypeChange;
        }
        else if ((A_0 == this.comboBoxFillType) 
                    || ((A_0 == this.comboBoxBorderType) 
                    || ((A_0 == this.comboBoxNegativeColorType) 
                    || (A_0 == this.comboBoxNegativeBorderColorType)))) {
            RangeCommands.찻 cmdValueChange = new RangeCommands.찻(base.쒼().쵪(), this.FormatCondition);
            if ((A_0 == this.comboBoxFillType)) {
                cmdValueChange.샊(this.FillType);
            }
            else if ((A_0 == this.comboBoxBorderType)) {
                cmdValueChange.샊(this.BorderType);
            }
            else if ((A_0 == this.comboBoxNegativeColorType)) {
                cmdValueChange.섯(this.NegativeColorType);
            }
            else if ((A_0 == this.comboBoxNegativeBorderColorType)) {
                cmdValueChange.샊(this.NegativeBorderColorType);
            }
            cmd = cmdValueChange;
        }
        else if (((A_0 == this.colorPickerFillColor) 
                    || ((A_0 == this.colorPickerBorderColor) 
                    || ((A_0 == this.colorPickerNegativeFillColor) 
                    || (A_0 == this.colorPickerNegativeBorderColor))))) {
            RangeCommands.철 cmdColorChange = new RangeCommands.철(base.쒼().쵪(), this.FormatCondition);
            if ((A_0 == this.colorPickerFillColor)) {
                cmdColorChange.쇹(this.colorPickerFillColor.쇹());
            }
            else if ((A_0 == this.colorPickerBorderColor)) {
                cmdColorChange.솔(this.colorPickerBorderColor.쇹());
            }
            else if ((A_0 == this.colorPickerNegativeFillColor)) {
                cmdColorChange.섯(this.colorPickerNegativeFillColor.쇹());
            }
            else if ((A_0 == this.colorPickerNegativeBorderColor)) {
                cmdColorChange.샊(this.colorPickerNegativeBorderColor.쇹());
            }
            cmd = cmdColorChange;
        }
        if (!(this.샊(cmd))) {
            this.ꄔ();
        }
    }
    
    /// <summary>
    /// Returns false only for an empty minimum or maximum text box; every other sender returns
    /// true. A text box holding only spaces still returns true, because IsNullOrEmpty does not
    /// trim.
    /// </summary>
    internal override bool 鼛(object A_0) {
        if ((A_0 == this.textBoxMinimum)) {
            if (string.IsNullOrEmpty(this.textBoxMinimum.Text)) {
                return false;
            }
        }
        else if ((A_0 == this.textBoxMaximum)) {
            if (string.IsNullOrEmpty(this.textBoxMaximum.Text)) {
                return false;
            }
        }
        return true;
    }
    
    private SpreadsheetGear.IFormatCondition FormatCondition {
        get {
            return host.엫();
        }
    }
    
    private SpreadsheetGear.IDatabar Databar {
        get {
            return this.FormatCondition.Databar;
        }
    }
    
    /// <summary>
    /// This and the following type properties read the enum back from the combo's displayed Text,
    /// so that text must match an entry placed in the list by the constructor.
    /// </summary>
    private SpreadsheetGear.DataBarBorderType BorderType {
        get {
            return 膄.쎍(this.comboBoxBorderType.Text);
        }
    }
    
    private SpreadsheetGear.DataBarFillType FillType {
        get {
            return 膄.쏲(this.comboBoxFillType.Text);
        }
    }
    
    private SpreadsheetGear.DataBarNegativeColorType NegativeColorType {
        get {
            return 膄.쌨(this.comboBoxNegativeColorType.Text);
        }
    }
    
    private SpreadsheetGear.DataBarNegativeColorType NegativeBorderColorType {
        get {
            return 膄.쌨(this.comboBoxNegativeBorderColorType.Text);
        }
    }
    
    private SpreadsheetGear.ConditionValueTypes MinimumType {
        get {
            return 膄.샊(膄.ConditionValueDataBarMinTypesList, this.comboBoxMinimumType.Text);
        }
    }
    
    private SpreadsheetGear.ConditionValueTypes MaximumType {
        get {
            return 膄.샊(膄.ConditionValueDataBarMaxTypesList, this.comboBoxMaximumType.Text);
        }
    }
    
    /// <summary>
    /// Yields null when 풄 returns false; 鹑 passes this on to every colour picker.
    /// </summary>
    private SpreadsheetGear.IWorkbook Workbook {
        get {
            if (!(base.쒼().풄())) {
                return null;
            }
            return base.쒼().왐().Workbook;
        }
    }
    
    /// <summary>
    /// Minimum text is disabled for LowestValue or AutomaticMinimum, and maximum text for
    /// HighestValue or AutomaticMaximum. Border colour and the negative border controls need a
    /// Solid border. The negative border picker needs Solid plus negative border type Color. For
    /// example, Solid with Color enables it, but switching the border away from Solid disables it
    /// even though its type still reads Color.
    /// </summary>
    private void UpdateEnabledState() {
        bool newMinBool = true;
        bool newMaxBool = true;
        bool newBoolBorder = false;
        bool newBoolBarNegativeColorType = false;
        bool newBoolBorderNegativeColorType = false;
        SpreadsheetGear.ConditionValueTypes cvtype = this.MinimumType;
        if (((cvtype == SpreadsheetGear.ConditionValueTypes.LowestValue) 
                    || (cvtype == SpreadsheetGear.ConditionValueTypes.AutomaticMinimum))) {
            newMinBool = false;
        }
        cvtype = this.MaximumType;
        if (((cvtype == SpreadsheetGear.ConditionValueTypes.HighestValue) 
                    || (cvtype == SpreadsheetGear.ConditionValueTypes.AutomaticMaximum))) {
            newMaxBool = false;
        }
        if ((this.BorderType == SpreadsheetGear.DataBarBorderType.Solid)) {
            newBoolBorder = true;
        }
        if ((this.NegativeColorType == SpreadsheetGear.DataBarNegativeColorType.Color)) {
            newBoolBarNegativeColorType = true;
        }
        if (((newBoolBorder == true) 
                    && (this.NegativeBorderColorType == SpreadsheetGear.DataBarNegativeColorType.Color))) {
            newBoolBorderNegativeColorType = true;
        }
        if ((this.textBoxMinimum.Enabled != newMinBool)) {
            this.textBoxMinimum.Enabled = newMinBool;
        }
        if ((this.textBoxMaximum.Enabled != newMaxBool)) {
            this.textBoxMaximum.Enabled = newMaxBool;
        }
        // Each label's Enabled serves as the recorded state of its group, and the paired controls
        // are written only when the label differs, so enabling one of them elsewhere without its
        // label would leave the group out of step.
        if ((this.labelBorderColor.Enabled != newBoolBorder)) {
            this.labelBorderColor.Enabled = newBoolBorder;
            this.colorPickerBorderColor.Enabled = newBoolBorder;
            this.labelNegativeBorderType.Enabled = newBoolBorder;
            this.comboBoxNegativeBorderColorType.Enabled = newBoolBorder;
        }
        if ((this.labelNegativeFillColor.Enabled != newBoolBarNegativeColorType)) {
            this.labelNegativeFillColor.Enabled = newBoolBarNegativeColorType;
            this.colorPickerNegativeFillColor.Enabled = newBoolBarNegativeColorType;
        }
        if ((this.labelNegativeBorderColor.Enabled != newBoolBorderNegativeColorType)) {
            this.labelNegativeBorderColor.Enabled = newBoolBorderNegativeColorType;
            this.colorPickerNegativeBorderColor.Enabled = newBoolBorderNegativeColorType;
        }
    }
    
    /// <summary>
    /// Both change handlers pass the changed control itself on, which is what lets 麶 tell which
    /// setting changed.
    /// </summary>
    private void comboBox_SelectedIndexChanged(object A_0, System.EventArgs A_1) {
        this.샊(A_0);
    }
    
    private void colorPicker_ColorChanged(object A_0, System.EventArgs A_1) {
        this.샊(A_0);
    }
    
    /// <summary>
    /// The designer container is disposed only on an explicit dispose, not during finalisation.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if ((disposing && (this.components != null))) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    
    /// <summary>
    /// The main table has four columns and ten rows. The 5-pixel absolute rows are spacers, minimum
    /// sits in row 1, maximum in row 3, and the bar and negative sections each take a header row
    /// and a nested table row. Only the drop-downs and colour pickers get change handlers here; the
    /// text boxes get none.
    /// </summary>
    private void InitializeComponent() {
        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.lineLabelNegativeFormat = new 鑴();
        this.tableLayoutPanelNegativeFormat = new System.Windows.Forms.TableLayoutPanel();
        this.labelNegativeBorderType = new System.Windows.Forms.Label();
        this.labelNegativeFillType = new System.Windows.Forms.Label();
        this.comboBoxNegativeColorType = new System.Windows.Forms.ComboBox();
        this.labelNegativeFillColor = new System.Windows.Forms.Label();
        this.colorPickerNegativeFillColor = new ColorPicker();
        this.comboBoxNegativeBorderColorType = new System.Windows.Forms.ComboBox();
        this.labelNegativeBorderColor = new System.Windows.Forms.Label();
        this.colorPickerNegativeBorderColor = new ColorPicker();
        this.lineLabelBarFormat = new 鑴();
        this.textBoxMinimum = new System.Windows.Forms.TextBox();
        this.comboBoxMinimumType = new System.Windows.Forms.ComboBox();
        this.labelMinimum = new System.Windows.Forms.Label();
        this.labelMaximum = new System.Windows.Forms.Label();
        this.comboBoxMaximumType = new System.Windows.Forms.ComboBox();
        this.textBoxMaximum = new System.Windows.Forms.TextBox();
        this.tableLayoutPanelBarFormat = new System.Windows.Forms.TableLayoutPanel();
        this.labelBorderType = new System.Windows.Forms.Label();
        this.labelFillType = new System.Windows.Forms.Label();
        this.comboBoxFillType = new System.Windows.Forms.ComboBox();
        this.labelFillColor = new System.Windows.Forms.Label();
        this.colorPickerFillColor = new ColorPicker();
        this.comboBoxBorderType = new System.Windows.Forms.ComboBox();
        this.labelBorderColor = new System.Windows.Forms.Label();
        this.colorPickerBorderColor = new ColorPicker();
        this.tableLayoutPanelMain.SuspendLayout();
        this.tableLayoutPanelNegativeFormat.SuspendLayout();
        this.tableLayoutPanelBarFormat.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        this.tableLayoutPanelMain.AutoSize = true;
        this.tableLayoutPanelMain.ColumnCount = 4;
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100));
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88));
        this.tableLayoutPanelMain.Controls.Add(this.lineLabelNegativeFormat, 0, 8);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelNegativeFormat, 0, 9);
        this.tableLayoutPanelMain.Controls.Add(this.lineLabelBarFormat, 0, 5);
        this.tableLayoutPanelMain.Controls.Add(textBoxMinimum, 1, 1);
        this.tableLayoutPanelMain.Controls.Add(comboBoxMinimumType, 2, 1);
        this.tableLayoutPanelMain.Controls.Add(labelMinimum, 0, 1);
        this.tableLayoutPanelMain.Controls.Add(labelMaximum, 0, 3);
        this.tableLayoutPanelMain.Controls.Add(comboBoxMaximumType, 2, 3);
        this.tableLayoutPanelMain.Controls.Add(textBoxMaximum, 1, 3);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelBarFormat, 0, 6);
        this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Top;
        this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        this.tableLayoutPanelMain.RowCount = 10;
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelMain.Size = new System.Drawing.Size(480, 256);
        this.tableLayoutPanelMain.TabIndex = 0;
        // 
        // lineLabelNegativeFormat
        // 
        this.tableLayoutPanelMain.SetColumnSpan(this.lineLabelNegativeFormat, 4);
        this.lineLabelNegativeFormat.Dock = System.Windows.Forms.DockStyle.Top;
        this.lineLabelNegativeFormat.Location = new System.Drawing.Point(3, 168);
        this.lineLabelNegativeFormat.Name = "lineLabelNegativeFormat";
        this.lineLabelNegativeFormat.Size = new System.Drawing.Size(474, 15);
        this.lineLabelNegativeFormat.TabIndex = 9;
        this.lineLabelNegativeFormat.TabStop = false;
        this.lineLabelNegativeFormat.Text = "Negative bar format";
        // 
        // tableLayoutPanelNegativeFormat
        // 
        this.tableLayoutPanelNegativeFormat.AutoSize = true;
        this.tableLayoutPanelNegativeFormat.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelNegativeFormat.ColumnCount = 4;
        this.tableLayoutPanelMain.SetColumnSpan(this.tableLayoutPanelNegativeFormat, 4);
        this.tableLayoutPanelNegativeFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelNegativeFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelNegativeFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelNegativeFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelNegativeFormat.Controls.Add(this.labelNegativeBorderType, 0, 3);
        this.tableLayoutPanelNegativeFormat.Controls.Add(this.labelNegativeFillType, 0, 1);
        this.tableLayoutPanelNegativeFormat.Controls.Add(this.comboBoxNegativeColorType, 1, 1);
        this.tableLayoutPanelNegativeFormat.Controls.Add(this.labelNegativeFillColor, 2, 1);
        this.tableLayoutPanelNegativeFormat.Controls.Add(this.colorPickerNegativeFillColor, 3, 1);
        this.tableLayoutPanelNegativeFormat.Controls.Add(this.comboBoxNegativeBorderColorType, 1, 3);
        this.tableLayoutPanelNegativeFormat.Controls.Add(this.labelNegativeBorderColor, 2, 3);
        this.tableLayoutPanelNegativeFormat.Controls.Add(this.colorPickerNegativeBorderColor, 3, 3);
        this.tableLayoutPanelNegativeFormat.Location = new System.Drawing.Point(3, 189);
        this.tableLayoutPanelNegativeFormat.Name = "tableLayoutPanelNegativeFormat";
        this.tableLayoutPanelNegativeFormat.RowCount = 4;
        this.tableLayoutPanelNegativeFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
        this.tableLayoutPanelNegativeFormat.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelNegativeFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
        this.tableLayoutPanelNegativeFormat.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelNegativeFormat.Size = new System.Drawing.Size(328, 64);
        this.tableLayoutPanelNegativeFormat.TabIndex = 8;
        // 
        // labelNegativeBorderType
        // 
        this.labelNegativeBorderType.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelNegativeBorderType.AutoSize = true;
        this.labelNegativeBorderType.Location = new System.Drawing.Point(3, 44);
        this.labelNegativeBorderType.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.labelNegativeBorderType.Name = "labelNegativeBorderType";
        this.labelNegativeBorderType.Size = new System.Drawing.Size(41, 13);
        this.labelNegativeBorderType.TabIndex = 4;
        this.labelNegativeBorderType.Text = "&Border:";
        // 
        // labelNegativeFillType
        // 
        this.labelNegativeFillType.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelNegativeFillType.AutoSize = true;
        this.labelNegativeFillType.Location = new System.Drawing.Point(3, 12);
        this.labelNegativeFillType.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.labelNegativeFillType.Name = "labelNegativeFillType";
        this.labelNegativeFillType.Size = new System.Drawing.Size(22, 13);
        this.labelNegativeFillType.TabIndex = 0;
        this.labelNegativeFillType.Text = "&Fill:";
        // 
        // comboBoxNegativeColorType
        // 
        this.comboBoxNegativeColorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxNegativeColorType.FormattingEnabled = true;
        this.comboBoxNegativeColorType.Location = new System.Drawing.Point(47, 8);
        this.comboBoxNegativeColorType.Name = "comboBoxNegativeColorType";
        this.comboBoxNegativeColorType.Size = new System.Drawing.Size(108, 21);
        this.comboBoxNegativeColorType.TabIndex = 1;
        this.comboBoxNegativeColorType.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
        // 
        // labelNegativeFillColor
        // 
        this.labelNegativeFillColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelNegativeFillColor.AutoSize = true;
        this.labelNegativeFillColor.Location = new System.Drawing.Point(168, 12);
        this.labelNegativeFillColor.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
        this.labelNegativeFillColor.Name = "labelNegativeFillColor";
        this.labelNegativeFillColor.Size = new System.Drawing.Size(34, 13);
        this.labelNegativeFillColor.TabIndex = 2;
        this.labelNegativeFillColor.Text = "&Color:";
        // 
        // colorPickerNegativeFillColor
        // 
        this.colorPickerNegativeFillColor.Location = new System.Drawing.Point(205, 8);
        this.colorPickerNegativeFillColor.Name = "colorPickerNegativeFillColor";
        this.colorPickerNegativeFillColor.Size = new System.Drawing.Size(120, 21);
        this.colorPickerNegativeFillColor.TabIndex = 3;
        this.colorPickerNegativeFillColor.Text = "themeColorPickerDropDown1";
        this.colorPickerNegativeFillColor.섯(new System.EventHandler(this.colorPicker_ColorChanged));
        // 
        // comboBoxNegativeBorderColorType
        // 
        this.comboBoxNegativeBorderColorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxNegativeBorderColorType.FormattingEnabled = true;
        this.comboBoxNegativeBorderColorType.Location = new System.Drawing.Point(47, 40);
        this.comboBoxNegativeBorderColorType.Name = "comboBoxNegativeBorderColorType";
        this.comboBoxNegativeBorderColorType.Size = new System.Drawing.Size(108, 21);
        this.comboBoxNegativeBorderColorType.TabIndex = 5;
        this.comboBoxNegativeBorderColorType.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
        // 
        // labelNegativeBorderColor
        // 
        this.labelNegativeBorderColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelNegativeBorderColor.AutoSize = true;
        this.labelNegativeBorderColor.Location = new System.Drawing.Point(168, 44);
        this.labelNegativeBorderColor.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
        this.labelNegativeBorderColor.Name = "labelNegativeBorderColor";
        this.labelNegativeBorderColor.Size = new System.Drawing.Size(34, 13);
        this.labelNegativeBorderColor.TabIndex = 6;
        this.labelNegativeBorderColor.Text = "&Color:";
        // 
        // colorPickerNegativeBorderColor
        // 
        this.colorPickerNegativeBorderColor.Location = new System.Drawing.Point(205, 40);
        this.colorPickerNegativeBorderColor.Name = "colorPickerNegativeBorderColor";
        this.colorPickerNegativeBorderColor.Size = new System.Drawing.Size(120, 21);
        this.colorPickerNegativeBorderColor.TabIndex = 7;
        this.colorPickerNegativeBorderColor.Text = "themeColorPickerDropDown1";
        this.colorPickerNegativeBorderColor.섯(new System.EventHandler(this.colorPicker_ColorChanged));
        // 
        // lineLabelBarFormat
        // 
        this.tableLayoutPanelMain.SetColumnSpan(this.lineLabelBarFormat, 4);
        this.lineLabelBarFormat.Dock = System.Windows.Forms.DockStyle.Top;
        this.lineLabelBarFormat.Location = new System.Drawing.Point(3, 72);
        this.lineLabelBarFormat.Name = "lineLabelBarFormat";
        this.lineLabelBarFormat.Size = new System.Drawing.Size(474, 15);
        this.lineLabelBarFormat.TabIndex = 6;
        this.lineLabelBarFormat.TabStop = false;
        this.lineLabelBarFormat.Text = "Bar format";
        // 
        // textBoxMinimum
        // 
        this.textBoxMinimum.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBoxMinimum.Location = new System.Drawing.Point(60, 8);
        this.textBoxMinimum.Name = "textBoxMinimum";
        this.textBoxMinimum.Size = new System.Drawing.Size(216, 20);
        this.textBoxMinimum.TabIndex = 1;
        // 
        // comboBoxMinimumType
        // 
        this.comboBoxMinimumType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxMinimumType.FormattingEnabled = true;
        this.comboBoxMinimumType.Location = new System.Drawing.Point(289, 8);
        this.comboBoxMinimumType.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
        this.comboBoxMinimumType.Name = "comboBoxMinimumType";
        this.comboBoxMinimumType.Size = new System.Drawing.Size(100, 21);
        this.comboBoxMinimumType.TabIndex = 2;
        this.comboBoxMinimumType.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
        // 
        // labelMinimum
        // 
        this.labelMinimum.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelMinimum.AutoSize = true;
        this.labelMinimum.Location = new System.Drawing.Point(3, 12);
        this.labelMinimum.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.labelMinimum.Name = "labelMinimum";
        this.labelMinimum.Size = new System.Drawing.Size(51, 13);
        this.labelMinimum.TabIndex = 0;
        this.labelMinimum.Text = "M&inimum:";
        // 
        // labelMaximum
        // 
        this.labelMaximum.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelMaximum.AutoSize = true;
        this.labelMaximum.Location = new System.Drawing.Point(3, 44);
        this.labelMaximum.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.labelMaximum.Name = "labelMaximum";
        this.labelMaximum.Size = new System.Drawing.Size(54, 13);
        this.labelMaximum.TabIndex = 3;
        this.labelMaximum.Text = "M&aximum:";
        // 
        // comboBoxMaximumType
        // 
        this.comboBoxMaximumType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxMaximumType.FormattingEnabled = true;
        this.comboBoxMaximumType.Location = new System.Drawing.Point(289, 40);
        this.comboBoxMaximumType.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
        this.comboBoxMaximumType.Name = "comboBoxMaximumType";
        this.comboBoxMaximumType.Size = new System.Drawing.Size(100, 21);
        this.comboBoxMaximumType.TabIndex = 5;
        this.comboBoxMaximumType.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
        // 
        // textBoxMaximum
        // 
        this.textBoxMaximum.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBoxMaximum.Location = new System.Drawing.Point(60, 40);
        this.textBoxMaximum.Name = "textBoxMaximum";
        this.textBoxMaximum.Size = new System.Drawing.Size(216, 20);
        this.textBoxMaximum.TabIndex = 4;
        // 
        // tableLayoutPanelBarFormat
        // 
        this.tableLayoutPanelBarFormat.AutoSize = true;
        this.tableLayoutPanelBarFormat.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelBarFormat.ColumnCount = 4;
        this.tableLayoutPanelMain.SetColumnSpan(this.tableLayoutPanelBarFormat, 4);
        this.tableLayoutPanelBarFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelBarFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelBarFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelBarFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelBarFormat.Controls.Add(this.labelBorderType, 0, 3);
        this.tableLayoutPanelBarFormat.Controls.Add(this.labelFillType, 0, 1);
        this.tableLayoutPanelBarFormat.Controls.Add(this.comboBoxFillType, 1, 1);
        this.tableLayoutPanelBarFormat.Controls.Add(this.labelFillColor, 2, 1);
        this.tableLayoutPanelBarFormat.Controls.Add(this.colorPickerFillColor, 3, 1);
        this.tableLayoutPanelBarFormat.Controls.Add(this.comboBoxBorderType, 1, 3);
        this.tableLayoutPanelBarFormat.Controls.Add(this.labelBorderColor, 2, 3);
        this.tableLayoutPanelBarFormat.Controls.Add(this.colorPickerBorderColor, 3, 3);
        this.tableLayoutPanelBarFormat.Location = new System.Drawing.Point(3, 93);
        this.tableLayoutPanelBarFormat.Name = "tableLayoutPanelBarFormat";
        this.tableLayoutPanelBarFormat.RowCount = 4;
        this.tableLayoutPanelBarFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
        this.tableLayoutPanelBarFormat.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelBarFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
        this.tableLayoutPanelBarFormat.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelBarFormat.Size = new System.Drawing.Size(328, 64);
        this.tableLayoutPanelBarFormat.TabIndex = 7;
        // 
        // labelBorderType
        // 
        this.labelBorderType.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelBorderType.AutoSize = true;
        this.labelBorderType.Location = new System.Drawing.Point(3, 44);
        this.labelBorderType.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.labelBorderType.Name = "labelBorderType";
        this.labelBorderType.Size = new System.Drawing.Size(41, 13);
        this.labelBorderType.TabIndex = 4;
        this.labelBorderType.Text = "&Border:";
        // 
        // labelFillType
        // 
        this.labelFillType.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelFillType.AutoSize = true;
        this.labelFillType.Location = new System.Drawing.Point(3, 12);
        this.labelFillType.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.labelFillType.Name = "labelFillType";
        this.labelFillType.Size = new System.Drawing.Size(22, 13);
        this.labelFillType.TabIndex = 0;
        this.labelFillType.Text = "&Fill:";
        // 
        // comboBoxFillType
        // 
        this.comboBoxFillType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxFillType.FormattingEnabled = true;
        this.comboBoxFillType.Location = new System.Drawing.Point(47, 8);
        this.comboBoxFillType.Name = "comboBoxFillType";
        this.comboBoxFillType.Size = new System.Drawing.Size(108, 21);
        this.comboBoxFillType.TabIndex = 1;
        this.comboBoxFillType.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
        // 
        // labelFillColor
        // 
        this.labelFillColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelFillColor.AutoSize = true;
        this.labelFillColor.Location = new System.Drawing.Point(168, 12);
        this.labelFillColor.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
        this.labelFillColor.Name = "labelFillColor";
        this.labelFillColor.Size = new System.Drawing.Size(34, 13);
        this.labelFillColor.TabIndex = 2;
        this.labelFillColor.Text = "&Color:";
        // 
        // colorPickerFillColor
        // 
        this.colorPickerFillColor.Location = new System.Drawing.Point(205, 8);
        this.colorPickerFillColor.Name = "colorPickerFillColor";
        this.colorPickerFillColor.Size = new System.Drawing.Size(120, 21);
        this.colorPickerFillColor.TabIndex = 3;
        this.colorPickerFillColor.Text = "themeColorPickerDropDown1";
        this.colorPickerFillColor.섯(new System.EventHandler(this.colorPicker_ColorChanged));
        // 
        // comboBoxBorderType
        // 
        this.comboBoxBorderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxBorderType.FormattingEnabled = true;
        this.comboBoxBorderType.Location = new System.Drawing.Point(47, 40);
        this.comboBoxBorderType.Name = "comboBoxBorderType";
        this.comboBoxBorderType.Size = new System.Drawing.Size(108, 21);
        this.comboBoxBorderType.TabIndex = 5;
        this.comboBoxBorderType.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
        // 
        // labelBorderColor
        // 
        this.labelBorderColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelBorderColor.AutoSize = true;
        this.labelBorderColor.Location = new System.Drawing.Point(168, 44);
        this.labelBorderColor.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
        this.labelBorderColor.Name = "labelBorderColor";
        this.labelBorderColor.Size = new System.Drawing.Size(34, 13);
        this.labelBorderColor.TabIndex = 6;
        this.labelBorderColor.Text = "&Color:";
        // 
        // colorPickerBorderColor
        // 
        this.colorPickerBorderColor.Location = new System.Drawing.Point(205, 40);
        this.colorPickerBorderColor.Name = "colorPickerBorderColor";
        this.colorPickerBorderColor.Size = new System.Drawing.Size(120, 21);
        this.colorPickerBorderColor.TabIndex = 7;
        this.colorPickerBorderColor.Text = "themeColorPickerDropDown1";
        this.colorPickerBorderColor.섯(new System.EventHandler(this.colorPicker_ColorChanged));
        // 
        // PanelCFDatabar
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSize = true;
        this.Controls.Add(this.tableLayoutPanelMain);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "PanelCFDatabar";
        this.Size = new System.Drawing.Size(480, 480);
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.tableLayoutPanelMain.PerformLayout();
        this.tableLayoutPanelNegativeFormat.ResumeLayout(false);
        this.tableLayoutPanelNegativeFormat.PerformLayout();
        this.tableLayoutPanelBarFormat.ResumeLayout(false);
        this.tableLayoutPanelBarFormat.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
