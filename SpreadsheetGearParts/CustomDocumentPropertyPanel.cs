/*
 * An editor panel for one custom document property. A combo box picks the value kind (text, date,
 * number or yes/no), and the value is edited in whichever of a text box, date picker or Yes/No
 * radio pair that kind shows. ViewToControls fills the controls from a value and chooses the
 * visible editor. Control events pass through OnControlChanged to ViewControlChanged, which
 * converts the edited control into a typed value. SetValueOnDocumentProperty then runs a set
 * command only when that value differs from the stored one. The updatingControls flag keeps events
 * raised while the panel fills its own controls from being treated as user edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Commands;
using System.Globalization;

internal class CustomDocumentPropertyPanel : PanelBase
{
    /// <summary>
    /// The numeric values double as combo box indices, because SelectedValueType casts
    /// SelectedIndex directly. Their order must match the items "Text", "Date", "Number", "Yes or
    /// no" added in InitializeComponent.
    /// </summary>
    private enum PropertyValueType
    {
        Text = 0,
        Date = 1,
        Number = 2,
        YesOrNo = 3,
    }

    private DocumentProperty documentProperty = null;
    private readonly TextBoxHelper textBoxHelper;
    /// <summary>
    /// True only while ViewToControls is writing to the controls. OnControlChanged ignores events
    /// during that time.
    /// </summary>
    private bool updatingControls = false;
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private LineLabel lineLabelProperty;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFormula;
    private System.Windows.Forms.Label labelValue;
    private System.Windows.Forms.TextBox textBoxValue;
    private System.Windows.Forms.Label labelType;
    private System.Windows.Forms.ComboBox comboBoxType;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelValue;
    private PanelRadioButton radioButtonYes;
    private PanelRadioButton radioButtonNo;
    private System.Windows.Forms.DateTimePicker dateTimePickerValue;

    public CustomDocumentPropertyPanel()
        : this(null)
    {
    }

    internal CustomDocumentPropertyPanel(ExplorerDialogBase A_0)
        : base(A_0)
    {
        this.InitializeComponent();
        this.InitializeDialog();
        this.textBoxHelper = base.InitializeTextBox(this.textBoxValue, true);
        this.textBoxValue.MaxLength = 32767;
        this.dateTimePickerValue.MinDate = DocumentProperty.MinDate;
        this.dateTimePickerValue.MaxDate = DocumentProperty.MaxDate;
        // Dialog is null when the panel is built with the parameterless constructor, and the
        // picker format is then left as it is. Otherwise the picker uses the workbook culture's
        // short date pattern plus its long time pattern. The cast requires the dialog to be a
        // WorkbookExplorerDialog.
        if (this.Dialog != null)
        {
            DateTimeFormatInfo dtfi = ((WorkbookExplorerDialog)this.Dialog).Workbook.Culture.DateTimeFormat;
            this.dateTimePickerValue.CustomFormat = dtfi.ShortDatePattern + " " + dtfi.LongTimePattern;
        }
    }

    private WorkbookImpl DocumentWorkbook
    {
        get
        {
            return this.documentProperty.Workbook;
        }
    }

    private PropertyValueType SelectedValueType
    {
        get
        {
            return (PropertyValueType)(this.comboBoxType.SelectedIndex);
        }
        // Assigns SelectedIndex only when the kind actually differs.
        set
        {
            if (this.SelectedValueType != value)
                this.comboBoxType.SelectedIndex = (int)value;
        }
    }

    /// <summary>
    /// Fallback value for the current kind, used when a conversion yields null. For example, Number
    /// gives int 0 and YesOrNo gives true.
    /// </summary>
    private object DefaultValue
    {
        get
        {
            switch (this.SelectedValueType)
            {
                case PropertyValueType.Date:
                    return DocumentProperty.CurrentDateTime;
                case PropertyValueType.Number:
                    return (int)0;
                case PropertyValueType.YesOrNo:
                    return (bool)true;
                case PropertyValueType.Text:
                default:
                    return String.Empty;
            }
        }
    }

    internal void InitializeCustomDocumentProperty(IDocumentProperty A_0)
    {
        this.documentProperty = (DocumentProperty)A_0;
        this.RefreshView();
    }

    /// <summary>
    /// After the controls are filled, the text is selected when the text box is the visible editor.
    /// </summary>
    internal override void DataToView()
    {
        this.ViewToControls(this.documentProperty.Value);
        if (this.textBoxValue.Visible)
            this.textBoxHelper.SelectAll();
    }

    /// <summary>
    /// Converts the stored value to the kind just chosen in the combo box. Strings are parsed as
    /// the new kind, and ints and doubles go through ConvertDoubleToValue. A DateTime is made local
    /// first; it becomes a serial number (honouring the workbook's 1904 setting), "short date long
    /// time" text, stays as is for Date, or becomes true for YesOrNo. A bool becomes "Yes"/"No",
    /// 1/0, or the current date and time; for example, true switched to Number gives int 1. Any
    /// null result falls back to DefaultValue.
    /// </summary>
    private object ConvertValueToType(object A_0)
    {
        string text = A_0 as string;
        if (text != null)
        {
            A_0 = ConvertStringToValue(text);
        }
        else if (A_0 is DateTime)
        {
            DateTime date = ((DateTime)A_0).ToLocalTime();
            switch (this.SelectedValueType)
            {
                case PropertyValueType.Number:
                    A_0 = ConvertDoubleToValue(DateSerial.ToSerial(date.Ticks, this.DocumentWorkbook.Date1904));
                    break;
                case PropertyValueType.Text:
                    A_0 = date.ToShortDateString() + " " + date.ToLongTimeString();
                    break;
                case PropertyValueType.Date:
                    break;
                default:
                    A_0 = true;
                    break;
            }
        }
        else if (A_0 is int)
        {
            A_0 = ConvertDoubleToValue((double)((int)A_0));
        }
        else if (A_0 is double)
        {
            A_0 = ConvertDoubleToValue((double)A_0);
        }
        else if (A_0 is bool)
        {
            bool flag = (bool)A_0;
            switch (this.SelectedValueType)
            {
                case PropertyValueType.Text:
                    A_0 = flag ? "Yes" : "No";
                    break;
                case PropertyValueType.Number:
                    A_0 = flag ? 1 : 0;
                    break;
                case PropertyValueType.Date:
                    A_0 = DocumentProperty.CurrentDateTime;
                    break;
            }
        }
        if (A_0 == null)
            A_0 = this.DefaultValue;
        return A_0;
    }

    /// <summary>
    /// The sender tells which control changed. Each radio button is set opposite to the other, so
    /// exactly one stays checked, and the value is the Yes state. A change of kind converts the
    /// stored property value, not the text box contents.
    /// </summary>
    internal override void ViewControlChanged(object A_0)
    {
        object val = null;
        if (A_0 == this.textBoxValue)
        {
            val = ConvertStringToValue(this.textBoxValue.Text);
        }
        else if (A_0 == this.comboBoxType)
        {
            val = ConvertValueToType(this.documentProperty.Value);
        }
        else if (A_0 == this.radioButtonNo)
        {
            bool yes = !this.radioButtonNo.Checked;
            this.radioButtonYes.Checked = yes;
            val = yes;
        }
        else if (A_0 == this.radioButtonYes)
        {
            bool yes = this.radioButtonYes.Checked;
            this.radioButtonNo.Checked = !yes;
            val = yes;
        }
        else if (A_0 == this.dateTimePickerValue)
        {
            val = this.dateTimePickerValue.Value;
        }
        SetValueOnDocumentProperty(val, true);
    }

    /// <summary>
    /// Parses the text box as the current kind and tries to store it without re-rendering the
    /// controls (second argument false). Validation fails when parsing or the assignability test
    /// produced null.
    /// </summary>
    internal override bool ValidateControl(object A_0)
    {
        object val = ConvertStringToValue(this.textBoxValue.Text);
        SetValueOnDocumentProperty(val, false);
        return val != null;
    }

    /// <summary>
    /// When Normalize returns false, val stays null. Number turns whole values into int (3.0
    /// becomes 3) and keeps fractions as double (2.5). Date accepts only a valid serial for the
    /// workbook's date system. YesOrNo maps any nonzero value to true. The final assignability test
    /// can still reject the value and return null.
    /// </summary>
    private object ConvertDoubleToValue(double A_0)
    {
        object val = null;
        if (NumberUtility.Normalize(ref A_0))
        {
            switch (this.SelectedValueType)
            {
                case PropertyValueType.Text:
                    val = ConvertDoubleToString(A_0);
                    break;
                case PropertyValueType.Number:
                    int intValue = (int)A_0;
                    if (intValue == A_0)
                        val = intValue;
                    else
                        val = A_0;
                    break;
                case PropertyValueType.Date:
                    if (DateSerial.IsValid(A_0, this.DocumentWorkbook.Date1904))
                        val = new DateTime(DateSerial.ToTicks(A_0, this.DocumentWorkbook.Date1904), DateTimeKind.Local);
                    break;
                default:
                    val = A_0 != 0d;
                    break;
            }
        }
        if (!DocumentProperty.TestValueIsAssignable(ref val, false, false))
            return null;
        return val;
    }

    /// <summary>
    /// The workbook's shared builder is cleared first, so earlier text does not leak into the
    /// result. The number is formatted with the workbook's NumberFormatInfo.
    /// </summary>
    private string ConvertDoubleToString(double A_0)
    {
        NumberFormatter formatter = this.DocumentWorkbook.NumberFormatter;
        formatter.Builder.Clear();
        formatter.Builder.AppendNumber(A_0, this.DocumentWorkbook.NumberFormatInfo);
        return formatter.Builder.ToString();
    }

    /// <summary>
    /// Text passes through unchanged. Number is parsed, then sent through ConvertDoubleToValue, so
    /// whole numbers come back as int. Date and yes/no are parsed against the document's workbook.
    /// A failed parse leaves null.
    /// </summary>
    private object ConvertStringToValue(string A_0)
    {
        object val = null;
        switch (this.SelectedValueType)
        {
            case PropertyValueType.Text:
                val = A_0;
                break;
            case PropertyValueType.Number:
                double val2;
                if (FormsUtility.TryParse(this.Workbook, A_0, out val2))
                    val = ConvertDoubleToValue(val2);
                break;
            case PropertyValueType.Date:
                DateTime val3;
                if (FormsUtility.TryParse(this.DocumentWorkbook, A_0, out val3))
                    val = val3;
                break;
            default:
                bool val4;
                if (FormsUtility.TryParse(this.DocumentWorkbook, A_0, out val4))
                    val = val4;
                break;
        }
        if (!DocumentProperty.TestValueIsAssignable(ref val, false, false))
            val = null;
        return val;
    }

    /// <summary>
    /// Both sides are widened from int to double before Equals. Without this, a boxed int 2 would
    /// not equal a stored double 2.0.
    /// </summary>
    private bool ValueEqualsPersistedValue(object A_0)
    {
        object val = this.documentProperty.Value;
        if (A_0 is int)
            A_0 = (double)((int)A_0);
        if (val is int)
            val = (double)((int)val);
        return A_0.Equals(val);
    }

    /// <summary>
    /// The else belongs to the inner equality test. An assignable value that differs from the
    /// stored one runs the set command. An equal value only re-renders the controls when A_1 is
    /// true, which rewrites, for example, typed number text in the formatter's form.
    /// </summary>
    private void SetValueOnDocumentProperty(object A_0, bool A_1 = true)
    {
        if (DocumentProperty.TestValueIsAssignable(ref A_0, false, false))
            if (!ValueEqualsPersistedValue(A_0))
                base.ExecuteCommand(new InsertCommands.SetDocumentPropertyValueCommand((IWorkbook)this.DocumentWorkbook, (IDocumentProperty)this.documentProperty, A_0));
            else if (A_1)
                this.ViewToControls(A_0);
    }

    internal override string Description
    {
        get
        {
            return string.Format("Set custom document property options, or right click {0} for available actions", this.documentProperty.Path);
        }
    }

    /// <summary>
    /// The controls to show follow the value's runtime type. The text box is shown only for string,
    /// int or double, each radio button is written only when its state differs, and a DateTime is
    /// shown in local time. A value of any other type hides all four editors.
    /// </summary>
    private void ViewToControls(object A_0)
    {
        this.updatingControls = true;
        string text = null;
        bool boolValueVisible = false;
        bool dateTimeValueVisible = false;
        switch (A_0)
        {
            case string x1:
                this.SelectedValueType = PropertyValueType.Text;
                text = x1;
                break;
            case int x2:
                this.SelectedValueType = PropertyValueType.Number;
                text = ConvertDoubleToString(x2);
                break;
            case double x3:
                this.SelectedValueType = PropertyValueType.Number;
                text = ConvertDoubleToString(x3);
                break;
            case bool x4:
                this.SelectedValueType = PropertyValueType.YesOrNo;
                boolValueVisible = true;
                if (this.radioButtonYes.Checked != x4)
                    this.radioButtonYes.Checked = x4;
                if (this.radioButtonNo.Checked == x4)
                    this.radioButtonNo.Checked = !x4;
                break;
            case DateTime x5:
                this.SelectedValueType = PropertyValueType.Date;
                dateTimeValueVisible = true;
                this.dateTimePickerValue.Value = x5.ToLocalTime();
                break;
            default:
                break;
        }
        FormsUtility.SetVisible(this.radioButtonNo, boolValueVisible, true);
        FormsUtility.SetVisible(this.radioButtonYes, boolValueVisible, true);
        FormsUtility.SetVisible(this.dateTimePickerValue, dateTimeValueVisible, true);
        FormsUtility.SetVisible(this.textBoxValue, text != null, true);
        if ((text != null) && (this.textBoxValue.Text != text))
            this.textBoxValue.Text = text;
        this.updatingControls = false;
    }

    /// <summary>
    /// This one handler is shared by the combo box, both radio buttons and the date picker.
    /// </summary>
    private void OnControlChanged(object A_0, EventArgs A_1)
    {
        if (!this.updatingControls)
            base.OnViewControlChanged(A_0);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (null != this.components))
            this.components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer-style layout. The combo box items must keep the enum order. No change handler is
    /// attached to the text box in this method.
    /// </summary>
    private void InitializeComponent()
    {
        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.lineLabelProperty = new LineLabel();
        this.tableLayoutPanelFormula = new System.Windows.Forms.TableLayoutPanel();
        this.comboBoxType = new System.Windows.Forms.ComboBox();
        this.labelValue = new System.Windows.Forms.Label();
        this.tableLayoutPanelValue = new System.Windows.Forms.TableLayoutPanel();
        this.radioButtonYes = new PanelRadioButton();
        this.radioButtonNo = new PanelRadioButton();
        this.textBoxValue = new System.Windows.Forms.TextBox();
        this.dateTimePickerValue = new System.Windows.Forms.DateTimePicker();
        this.labelType = new System.Windows.Forms.Label();
        this.tableLayoutPanelMain.SuspendLayout();
        this.tableLayoutPanelFormula.SuspendLayout();
        this.tableLayoutPanelValue.SuspendLayout();
        this.SuspendLayout();
        // tableLayoutPanelMain
        this.tableLayoutPanelMain.ColumnCount = 1;
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelMain.Controls.Add(this.lineLabelProperty, 0, 0);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelFormula, 0, 1);
        this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelMain.MinimumSize = new System.Drawing.Size(280, 220);
        this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        this.tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(8, 5, 8, 8);
        this.tableLayoutPanelMain.RowCount = 2;
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelMain.Size = new System.Drawing.Size(420, 320);
        this.tableLayoutPanelMain.TabIndex = 0;
        // lineLabelProperty
        this.lineLabelProperty.Dock = System.Windows.Forms.DockStyle.Top;
        this.lineLabelProperty.Location = new System.Drawing.Point(11, 8);
        this.lineLabelProperty.Name = "lineLabelProperty";
        this.lineLabelProperty.Size = new System.Drawing.Size(398, 15);
        this.lineLabelProperty.TabIndex = 0;
        this.lineLabelProperty.TabStop = false;
        this.lineLabelProperty.Text = "Custom document property";
        // tableLayoutPanelFormula
        this.tableLayoutPanelFormula.ColumnCount = 2;
        this.tableLayoutPanelFormula.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelFormula.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelFormula.Controls.Add(this.comboBoxType, 1, 1);
        this.tableLayoutPanelFormula.Controls.Add(this.labelValue, 0, 3);
        this.tableLayoutPanelFormula.Controls.Add(this.tableLayoutPanelValue, 1, 3);
        this.tableLayoutPanelFormula.Controls.Add(this.labelType, 0, 1);
        this.tableLayoutPanelFormula.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelFormula.Location = new System.Drawing.Point(11, 29);
        this.tableLayoutPanelFormula.Name = "tableLayoutPanelFormula";
        this.tableLayoutPanelFormula.RowCount = 5;
        this.tableLayoutPanelFormula.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
        this.tableLayoutPanelFormula.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelFormula.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
        this.tableLayoutPanelFormula.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelFormula.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelFormula.Size = new System.Drawing.Size(398, 280);
        this.tableLayoutPanelFormula.TabIndex = 1;
        // comboBoxType
        this.comboBoxType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
        this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxType.Items.AddRange(new object[] { "Text", "Date", "Number", "Yes or no" });
        this.comboBoxType.Location = new System.Drawing.Point(46, 8);
        this.comboBoxType.MaxDropDownItems = 4;
        this.comboBoxType.Name = "comboBoxType";
        this.comboBoxType.Size = new System.Drawing.Size(120, 21);
        this.comboBoxType.TabIndex = 1;
        this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.OnControlChanged);
        // labelValue
        this.labelValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelValue.AutoSize = true;
        this.labelValue.Location = new System.Drawing.Point(3, 48);
        this.labelValue.Name = "labelValue";
        this.labelValue.Size = new System.Drawing.Size(37, 13);
        this.labelValue.TabIndex = 2;
        this.labelValue.Text = "&Value:";
        // tableLayoutPanelValue
        this.tableLayoutPanelValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.tableLayoutPanelValue.AutoSize = true;
        this.tableLayoutPanelValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelValue.ColumnCount = 5;
        this.tableLayoutPanelValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
        this.tableLayoutPanelValue.Controls.Add(this.radioButtonYes, 0, 0);
        this.tableLayoutPanelValue.Controls.Add(this.radioButtonNo, 1, 0);
        this.tableLayoutPanelValue.Controls.Add(this.textBoxValue, 3, 0);
        this.tableLayoutPanelValue.Controls.Add(this.dateTimePickerValue, 2, 0);
        this.tableLayoutPanelValue.Location = new System.Drawing.Point(43, 42);
        this.tableLayoutPanelValue.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelValue.Name = "tableLayoutPanelValue";
        this.tableLayoutPanelValue.RowCount = 1;
        this.tableLayoutPanelValue.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelValue.Size = new System.Drawing.Size(355, 26);
        this.tableLayoutPanelValue.TabIndex = 3;
        // radioButtonYes
        this.radioButtonYes.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.radioButtonYes.AutoSize = true;
        this.radioButtonYes.Location = new System.Drawing.Point(3, 4);
        this.radioButtonYes.Name = "radioButtonYes";
        this.radioButtonYes.Size = new System.Drawing.Size(43, 17);
        this.radioButtonYes.TabIndex = 0;
        this.radioButtonYes.TabStop = true;
        this.radioButtonYes.Text = "&Yes";
        this.radioButtonYes.UseVisualStyleBackColor = true;
        this.radioButtonYes.CheckedChanged += new System.EventHandler(this.OnControlChanged);
        // radioButtonNo
        this.radioButtonNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.radioButtonNo.AutoSize = true;
        this.radioButtonNo.Location = new System.Drawing.Point(52, 4);
        this.radioButtonNo.Name = "radioButtonNo";
        this.radioButtonNo.Size = new System.Drawing.Size(39, 17);
        this.radioButtonNo.TabIndex = 1;
        this.radioButtonNo.TabStop = true;
        this.radioButtonNo.Text = "&No";
        this.radioButtonNo.UseVisualStyleBackColor = true;
        this.radioButtonNo.CheckedChanged += new System.EventHandler(this.OnControlChanged);
        // textBoxValue
        this.textBoxValue.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBoxValue.Location = new System.Drawing.Point(267, 3);
        this.textBoxValue.Name = "textBoxValue";
        this.textBoxValue.Size = new System.Drawing.Size(70, 20);
        this.textBoxValue.TabIndex = 3;
        // dateTimePickerValue
        this.dateTimePickerValue.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dateTimePickerValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
        this.dateTimePickerValue.Location = new System.Drawing.Point(97, 3);
        this.dateTimePickerValue.Name = "dateTimePickerValue";
        this.dateTimePickerValue.Size = new System.Drawing.Size(164, 20);
        this.dateTimePickerValue.TabIndex = 2;
        this.dateTimePickerValue.ValueChanged += new System.EventHandler(this.OnControlChanged);
        // labelType
        this.labelType.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelType.AutoSize = true;
        this.labelType.Location = new System.Drawing.Point(3, 12);
        this.labelType.Name = "labelType";
        this.labelType.Size = new System.Drawing.Size(34, 13);
        this.labelType.TabIndex = 0;
        this.labelType.Text = "Type:";
        // PanelCustomDocumentProperty
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanelMain);
        this.Name = "PanelCustomDocumentProperty";
        this.Size = new System.Drawing.Size(420, 320);
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.tableLayoutPanelFormula.ResumeLayout(false);
        this.tableLayoutPanelFormula.PerformLayout();
        this.tableLayoutPanelValue.ResumeLayout(false);
        this.tableLayoutPanelValue.PerformLayout();
        this.ResumeLayout(false);
    }
}
