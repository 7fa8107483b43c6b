/*
 * Edits one criterion (minimum, midpoint or maximum) of a color scale conditional format, and
 * writes each user change back as a command. The constructor picks the label and the allowed value
 * types from the position index. UpdateFromModel copies the criterion's type, color and formula
 * into the controls. OnChanged builds a ColorScaleCriterionCommand from whichever control raised
 * the change, and reloads from the model if SetCommand returns false. For a two color scale the
 * midpoint position maps to index -1, so both methods return without touching the controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Commands;
using SpreadsheetGear.Windows.Forms;

/// <summary>
/// Panel for editing the minimum, midpoint or maximum criterion of a color scale
/// format condition.
/// </summary>
internal class ColorScaleCriterionPanel : PanelBase
{
	/// <summary>
	/// Passes no owner and position 0, the minimum.
	/// </summary>
	public ColorScaleCriterionPanel() : this(null, 0) { }

	/// <summary>
	/// omittingThis is the position (0, 1 or 2); the base receives the owner's CriterionPanel, or
	/// null when there is no owner.
	/// </summary>
	internal ColorScaleCriterionPanel(
		ColorScaleOwner initColorScalePanel, 
		int omittingThis) 
	: base(initColorScalePanel == null ? null : initColorScalePanel.CriterionPanel)
	{
		this.colorScalePanel = initColorScalePanel;
		this.midpointUnspecifiedIndex = omittingThis;

		InitializeComponent();
		InitializePanel();

		// Label, combo items and drop-down size all follow the position, so they are set after
		// InitializeComponent replaces the designer defaults.
		labelCriterion.Text = CriterionLabel;
		CriterionUtil.AddItems(comboBoxValueType, CriterionUtil.GetNames(ConditionValueTypes));
		AdjustDropDown(comboBoxValueType, ConditionValueTypes.Length);

		// UpdateFromModel writes the value text through this monitor rather than straight into the
		// text box.
		this.textBoxValueType = AttachChangedMonitor(this.textBoxValue, true);
	}

	internal override void OnEnabledChanged()
	{
		// The value box's own enabled state is recalculated only when the whole panel is enabled.
		this.Enabled = this.Host.IsEditable;
		if (this.Enabled)
			UpdateValueEnabled();
	}

	internal override void UpdateFromModel()
	{
		// An unused midpoint would make Criterion index -1, so nothing is read or written.
		if (!this.IsCriterionUsed)
			return;

		CriterionUtil.SelectIndex(comboBoxValueType, CriterionUtil.GetIndex(Criterion.Type), true);
		CriterionUtil.SetColor(colorPickerFormatColor, Criterion.FormatColor, Workbook);
		CriterionUtil.SetText(textBoxValueType, CriterionUtil.GetFormula(DefinedName, Criterion));
	}

	internal override void OnChanged(object sender)
	{
		if (!this.IsCriterionUsed)
			return;

		Command command = null;

		// Any other sender leaves command null, and null is still passed to SetCommand.
		if (sender == colorPickerFormatColor ||
			sender == this.textBoxValue ||
			sender == comboBoxValueType)
		{
			// The command targets CriterionIndex rather than the raw position, so a two color
			// maximum (position 2) edits criterion 1.
			RangeCommands.ColorScaleCriterionCommand criterionCommand = new RangeCommands.ColorScaleCriterionCommand(
				this.Host.Workbook, this.FormatCondition, this.CriterionIndex);

			if (sender == colorPickerFormatColor)
				criterionCommand.SetFormatColor(colorPickerFormatColor.PickerColor);
			else if (sender == this.textBoxValue)
				criterionCommand.SetValue(CriterionUtil.GetValue(DefinedName, this.textBoxValue, ValueType));
			else if (sender == comboBoxValueType)
				criterionCommand.SetValueType(ValueType);

			command = criterionCommand;
		}

		// When SetCommand reports false, the controls are reset from the model and the edit is
		// discarded.
		if (!SetCommand(command))
			RefreshFromModel();
	}

	internal override bool Validating(object sender)
	{
		// An empty value box fails validation; every other sender passes.
		if (sender == this.textBoxValue && (string.IsNullOrEmpty(this.textBoxValue.Text) == true))
			return false;

		return true;
	}

	#region Private/Internal Methods and Props

	private ColorScaleOwner colorScalePanel;

	// Position of this criterion: 0 minimum, 1 midpoint, 2 maximum.
	private int midpointUnspecifiedIndex;

	private TextChangedMonitor textBoxValueType;

	/// <summary>
	/// Any position other than 1 or 2 falls back to the minimum list.
	/// </summary>
	private ConditionValueTypes[] ConditionValueTypes
	{
		get
		{
			switch (this.midpointUnspecifiedIndex)
			{
				case 1: 
					return CriterionUtil.ConditionValueColorScaleMidTypesList;
				case 2: 
					return CriterionUtil.ConditionValueColorScaleMaxTypesList;
				default: 
					return CriterionUtil.ConditionValueColorScaleMinTypesList;
			}
		}
	}

	// A two color scale has no midpoint criterion (-1), and its maximum
	// is the second criterion.
	private int CriterionIndex
	{
		get
		{
			if (ColorScaleType == ColorScaleType.TwoColor)
			{
				if (this.midpointUnspecifiedIndex == 1)
					return -1;
				if (this.midpointUnspecifiedIndex == 2)
					return 1;
			}

			return this.midpointUnspecifiedIndex; 
		}
	}

	private bool IsCriterionUsed
	{
		get { return !(this.CriterionIndex == -1); }
	}

	private string CriterionLabel
	{
		get
		{
			switch (this.midpointUnspecifiedIndex)
			{
				case 1: return "Mi&dpoint:";
				case 2: return "M&aximum:";
				default: return "M&inimum:";
			}
		}
	}

	private IFormatCondition FormatCondition
	{
		get { return this.colorScalePanel.FormatCondition; }
	}

	private IColorScale ColorScale
	{
		get { return this.colorScalePanel.ColorScale; }
	}

	private WindowsFormsColorScale PanelColorScale
	{
		get { return this.colorScalePanel.PanelColorScale; }
	}

	private IColorScaleCriterion Criterion
	{
		// Valid only when IsCriterionUsed; otherwise the index is -1.
		get { return this.ColorScale.ColorScaleCriteria[this.CriterionIndex]; }
	}

	private ColorScaleType ColorScaleType
	{
		get { return (ColorScaleType)PanelColorScale.ColorScaleType; }
	}

	private ConditionValueTypes ValueType
	{
		get 
		{ 
			// Maps the combo text back to a value type, using the list for this position.
			return CriterionUtil.GetType(ConditionValueTypes, comboBoxValueType.Text);
		}
	}

	private IWorkbook Workbook
	{
		get 
		{ 
			// Without a format condition there is no sheet to reach, so SetColor receives a null
			// workbook.
			return this.Host.HasFormatCondition 
				? ((ISheet)this.Host.Sheet).Workbook 
				: null;
		}
	}

	private void UpdateValueEnabled()
	{
		bool enabled = true;
		ConditionValueTypes valueType = ValueType;
		// LowestValue and HighestValue take no entered value, so the value box is disabled for
		// them.
		if (valueType == SpreadsheetGear.ConditionValueTypes.LowestValue ||
			valueType == SpreadsheetGear.ConditionValueTypes.HighestValue)
			enabled = false;

		if (this.textBoxValue.Enabled != enabled)
			this.textBoxValue.Enabled = enabled;
	}

	/// <summary>
	/// Both handlers route through NotifyChanged with the control as sender, and OnChanged keys on
	/// that sender.
	/// </summary>
	private void comboBoxValueType_SelectedIndexChanged(object sender, EventArgs e)
	{
		NotifyChanged(sender);
	}

	private void colorPickerFormatColor_ColorChanged(object sender, EventArgs e)
	{
		NotifyChanged(sender);
	}

	#endregion

	#region Component Designer generated code

	private IContainer components;
	private TableLayoutPanel tableLayoutPanelMain;
	private TextBox textBoxValue;
	private ComboBox comboBoxValueType;
	private Label labelCriterion;
	private ColorPicker colorPickerFormatColor;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Six columns: label in 0, color in 1, value in 3 (fills the remaining width), type combo in
	/// 5; row 0 is a 5-pixel spacer.
	/// </summary>
	private void InitializeComponent()
	{
		this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
		this.textBoxValue = new System.Windows.Forms.TextBox();
		this.comboBoxValueType = new System.Windows.Forms.ComboBox();
		this.labelCriterion = new System.Windows.Forms.Label();
		this.colorPickerFormatColor = new ColorPicker();
		this.tableLayoutPanelMain.SuspendLayout();
		this.SuspendLayout();
		// 
		// tableLayoutPanelMain
		// 
		this.tableLayoutPanelMain.AutoSize = true;
		this.tableLayoutPanelMain.ColumnCount = 6;
		this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
		this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
		this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
		this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
		this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelMain.Controls.Add(this.textBoxValue, 3, 1);
		this.tableLayoutPanelMain.Controls.Add(this.comboBoxValueType, 5, 1);
		this.tableLayoutPanelMain.Controls.Add(this.labelCriterion, 0, 1);
		this.tableLayoutPanelMain.Controls.Add(this.colorPickerFormatColor, 1, 1);
		this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Top;
		this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
		this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
		this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
		this.tableLayoutPanelMain.RowCount = 2;
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.Size = new System.Drawing.Size(480, 32);
		this.tableLayoutPanelMain.TabIndex = 0;
		// 
		// textBoxValue
		// 
		this.textBoxValue.Dock = System.Windows.Forms.DockStyle.Fill;
		this.textBoxValue.Location = new System.Drawing.Point(172, 8);
		this.textBoxValue.Name = "textBoxValue";
		this.textBoxValue.Size = new System.Drawing.Size(194, 20);
		this.textBoxValue.TabIndex = 2;
		// 
		// comboBoxValueType
		// 
		this.comboBoxValueType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboBoxValueType.FormattingEnabled = true;
		this.comboBoxValueType.Location = new System.Drawing.Point(377, 8);
		this.comboBoxValueType.Name = "comboBoxValueType";
		this.comboBoxValueType.Size = new System.Drawing.Size(100, 21);
		this.comboBoxValueType.TabIndex = 3;
		this.comboBoxValueType.SelectedIndexChanged += new System.EventHandler(this.comboBoxValueType_SelectedIndexChanged);
		// 
		// labelCriterion
		// 
		this.labelCriterion.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.labelCriterion.AutoSize = true;
		this.labelCriterion.Location = new System.Drawing.Point(3, 12);
		this.labelCriterion.Name = "labelCriterion";
		this.labelCriterion.Size = new System.Drawing.Size(54, 13);
		this.labelCriterion.TabIndex = 0;
		this.labelCriterion.Text = "M&aximum:";
		// 
		// colorPickerFormatColor
		// 
		this.colorPickerFormatColor.Dock = System.Windows.Forms.DockStyle.Fill;
		this.colorPickerFormatColor.Location = new System.Drawing.Point(67, 8);
		this.colorPickerFormatColor.Name = "colorPickerFormatColor";
		this.colorPickerFormatColor.Size = new System.Drawing.Size(94, 21);
		this.colorPickerFormatColor.TabIndex = 1;
		this.colorPickerFormatColor.ColorChanged += new System.EventHandler(this.colorPickerFormatColor_ColorChanged);
		// 
		// PanelCFColorScaleCriterion
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.AutoSize = true;
		this.Controls.Add(this.tableLayoutPanelMain);
		this.Margin = new System.Windows.Forms.Padding(0);
		this.Name = "PanelCFColorScaleCriterion";
		this.Size = new System.Drawing.Size(480, 480);
		this.tableLayoutPanelMain.ResumeLayout(false);
		this.tableLayoutPanelMain.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	#endregion
}
