/*
 * Builds a Windows Forms panel that edits one chart category axis and writes each edit back as a
 * chart command. SetAxis stores the axis and asks the base class to refresh. UpdateControls copies
 * the axis values into the controls, and UpdateControlStates shows or enables groups of controls.
 * The groups depend on the axis's display options, on whether the parent group supports crossing,
 * and on the dialog's axis-enabled flag. Control events pass the sending control to the base
 * class's NotifyControlValueChanged. OnControlValueChanged maps a sender to one of three command
 * types and runs it through ExecuteCommand.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using SpreadsheetGear;
using SpreadsheetGear.Charts;

internal class CategoryAxisPanel : PanelBase
{
	/// <summary>
	/// Assigned only by SetAxis and null before that. Every getter below reads it, and most cast it
	/// to ExtendedAxis.
	/// </summary>
	IAxis axis;
	/// <summary>
	/// These wrappers are created in the constructor around the designer's plain TextBoxes and hold
	/// the parsed numeric values. The panel reads and writes numbers through them, not through the
	/// TextBoxes.
	/// </summary>
	ExtendedTextBox extendedTextBoxTickMarkSpacing;
	ExtendedTextBox extendedTextBoxTickLabelSpacing;
	ExtendedTextBox extendedTextBoxCrosses;
	private System.ComponentModel.IContainer components;

	/// <summary>
	/// Chains to the dialog constructor with a null dialog.
	/// </summary>
	public CategoryAxisPanel() : this(null)
	{ }

	internal CategoryAxisPanel(Dialog dialog) : base(dialog)
	{
		InitializeComponent();

		InitializeComponent2();

		// InitializeComponent must run first, because the wrappers below take
		// textBoxTickMarkSpacing and the other text boxes it creates. The upper bound, 2147483646,
		// is one below int.MaxValue, so GetValueAsInt receives an in-range value. The crossing box
		// uses Float mode with the same bounds.
		double min = 1.0;
		double max = 2147483646.0;
		extendedTextBoxTickMarkSpacing = CreateExtendedTextBox(this.textBoxTickMarkSpacing, ExtendedTextBoxMode.PositiveInteger, min, max);
		extendedTextBoxTickLabelSpacing = CreateExtendedTextBox(this.textBoxTickLabelSpacing, ExtendedTextBoxMode.PositiveInteger, min, max);
		extendedTextBoxCrosses = CreateExtendedTextBox(this.textBoxCrosses, ExtendedTextBoxMode.Float, min, max);
	}

	/// <summary>
	/// Reads the dialog's axis-enabled flag again, so that both the panel and the per-control
	/// states follow it.
	/// </summary>
	internal override void OnAfterEnabledChanged()
	{
		this.Enabled = GetEnabled();
		UpdateControlStates();
	}

	internal void SetAxis(IAxis axis)
	{
		this.axis = axis;
		base.RefreshControls();
	}

	internal override string Description
	{
		get { return "Select or enter category axis options"; }
	}

	private IAxis GetAxisInternal()			{ return axis; }
	/// <summary>
	/// The cast throws InvalidCastException if the stored IAxis is not an ExtendedAxis. GetChart,
	/// GetIsCrossesVisible and GetIsAxisBetweenVisible all depend on it.
	/// </summary>
	private ExtendedAxis GetChartAxis()		{ return (ExtendedAxis)GetAxisInternal(); }
	private IChart GetChartInternal()		{ return GetChart(); }
	private ChartDocument GetChart()		{ return GetChartAxis().GetParentChart(); }

	private bool GetEnabled()				{ return GetDialog().GetAxisEnabled(); }
	private bool GetIsCrossesVisible()		{ return GetChartAxis().GetParentGroup().HasCrosses(); }
	/// <summary>
	/// The checkbox is shown only when two conditions hold: the parent group supports the setting,
	/// and the crossing axis reports that it has one.
	/// </summary>
	private bool GetIsAxisBetweenVisible()	{ return GetChartAxis().GetParentGroup().HasAxisBetween() && GetChartAxis().GetCrossAxis(false).HasAxisBetweenCategories(); }

	/// <summary>
	/// The first flag passed to SetControlState comes from the display options or the group checks.
	/// The second is the enabled state. Each text box also requires its own radio button. For
	/// example, with Auto tick label spacing selected, textBoxTickLabelSpacing stays disabled even
	/// while the panel is enabled.
	/// </summary>
	private void UpdateControlStates()
	{
		bool enabled = GetEnabled();
		AxisDisplayOptions options = PanelChartAxisBase.GetAxisDisplayOptions(this.GetAxisInternal());
		bool reversePlotOrder = (options & AxisDisplayOptions.ReversePlotOrder) != 0;
		bool tickLabels = (options & AxisDisplayOptions.TickLabels) != 0;
		bool tickMarkSpacing = (options & AxisDisplayOptions.TickMarkSpacing) != 0;
		bool crosses = GetIsCrossesVisible();
		bool axisBetween = GetIsAxisBetweenVisible();
		PanelChartAxisBase.SetControlState(this.checkBoxReversed, reversePlotOrder, enabled);
		PanelChartAxisBase.SetControlState(this.labelTickLabelPosition, tickLabels, enabled);
		PanelChartAxisBase.SetControlState(this.comboBoxTickLabelPosition, tickLabels, enabled);
		PanelChartAxisBase.SetControlState(this.lineLabelScale, tickMarkSpacing, enabled);
		PanelChartAxisBase.SetControlState(this.tableLayoutPanelScale, tickMarkSpacing, enabled);
		PanelChartAxisBase.SetControlState(this.textBoxTickLabelSpacing, tickMarkSpacing, enabled && this.radioButtonTickLabelSpacingManual.Checked);
		PanelChartAxisBase.SetControlState(this.lineLabelCrosses, crosses, enabled);
		PanelChartAxisBase.SetControlState(this.tableLayoutPanelCrosses, crosses, enabled);
		PanelChartAxisBase.SetControlState(this.textBoxCrosses, crosses, enabled && this.radioButtonCrossesCustom.Checked);
		PanelChartAxisBase.SetControlState(this.checkBoxCrossBetween, axisBetween, enabled);
	}

	/// <summary>
	/// Each section is filled only when the same option that UpdateControlStates uses is set.
	/// Controls for unsupported options therefore keep their old values.
	/// </summary>
	internal override void UpdateControls()
	{
		AxisDisplayOptions options = PanelChartAxisBase.GetAxisDisplayOptions(this.GetAxisInternal());
		this.checkBoxHasAxis.Checked = this.GetChartAxis().GetCatScaleVisible();
		this.checkBoxHasMajorGridlines.Checked = this.GetAxisInternal().HasMajorGridlines;
		this.checkBoxHasMinorGridlines.Checked = this.GetAxisInternal().HasMinorGridlines;
		// Casting the enum to SelectedIndex requires the combo items (None, Inside, Outside,
		// Cross) to follow the numeric order of TickMark. The same holds for TickLabelPosition
		// below.
		this.comboBoxMajorTickMark.SelectedIndex = (int)this.GetAxisInternal().MajorTickMark;
		this.comboBoxMinorTickMark.SelectedIndex = (int)this.GetAxisInternal().MinorTickMark;
		if ((options & AxisDisplayOptions.ReversePlotOrder) != 0)
			this.checkBoxReversed.Checked = this.GetAxisInternal().ReversePlotOrder;
		if ((options & AxisDisplayOptions.TickLabels) != 0)
			this.comboBoxTickLabelPosition.SelectedIndex = (int)this.GetAxisInternal().TickLabelPosition;
		if ((options & AxisDisplayOptions.TickMarkSpacing) != 0)
		{
			extendedTextBoxTickMarkSpacing.SetText(this.GetAxisInternal().TickMarkSpacing.ToString());
			extendedTextBoxTickLabelSpacing.SetText(this.GetAxisInternal().TickLabelSpacing.ToString());
			if (this.GetAxisInternal().TickLabelSpacingIsAuto)
				radioButtonTickLabelSpacingAuto.Checked = true;
			else
				radioButtonTickLabelSpacingManual.Checked = true;
		}

		if (this.GetIsCrossesVisible())
		{
			this.extendedTextBoxCrosses.SetText(this.GetAxisInternal().CrossesAt.ToString());
			switch (this.GetAxisInternal().Crosses)
			{
				case AxisCrosses.Automatic:
					this.radioButtonCrossesAuto.Checked = true;
					break;
				case AxisCrosses.Custom:
					this.radioButtonCrossesCustom.Checked = true;
					break;
				case AxisCrosses.Maximum:
					this.radioButtonCrossesMax.Checked = true;
					break;
				case AxisCrosses.Minimum:
					this.radioButtonCrossesMin.Checked = true;
					break;
			}
		}
		if (this.GetIsAxisBetweenVisible())
			this.checkBoxCrossBetween.Checked = this.GetAxisInternal().AxisBetweenCategories;

		// All three wrappers are refreshed here, including any whose section was skipped above.
		this.extendedTextBoxTickMarkSpacing.UpdateText();
		this.extendedTextBoxTickLabelSpacing.UpdateText();
		this.extendedTextBoxCrosses.UpdateText();
	}

	/// <summary>
	/// Senders are compared by reference. Only the first matching group runs, and a command in the
	/// first group sets exactly one property, chosen by the same sender checks.
	/// </summary>
	internal override void OnControlValueChanged(object sender)
	{
		bool hasAxis = (sender == this.checkBoxHasAxis);
		bool hasMajorGridlines = (sender == this.checkBoxHasMajorGridlines);
		bool hasMinorGridlines = (sender == this.checkBoxHasMinorGridlines);
		bool reversed = (sender == this.checkBoxReversed);
		bool majorTickMarks = (sender == this.comboBoxMajorTickMark);
		bool minorTickMarks = (sender == this.comboBoxMinorTickMark);
		bool tickLabelPosition = (sender == this.comboBoxTickLabelPosition);

		bool tickMarkSpacing = (sender == this.textBoxTickMarkSpacing);
		// Either radio button or the text box triggers a tick-label-spacing update.
		bool tickLabelSpacing = (sender == this.radioButtonTickLabelSpacingAuto || sender == this.radioButtonTickLabelSpacingManual || sender == this.textBoxTickLabelSpacing);

		bool crosses = (sender == this.radioButtonCrossesAuto || sender == this.radioButtonCrossesMax || sender == this.radioButtonCrossesMin || sender == this.radioButtonCrossesCustom || sender == this.textBoxCrosses);
		bool axisBetween = (sender == this.checkBoxCrossBetween);

		if (hasAxis || hasMajorGridlines || hasMinorGridlines || reversed || majorTickMarks || minorTickMarks || tickLabelPosition)
		{
			ChartCommands.Configure_Char_Axis_CatScale command = new ChartCommands.Configure_Char_Axis_CatScale(GetChartInternal(), this.GetAxisInternal());
			if (hasAxis)
				command.SetCatScaleVisible(this.checkBoxHasAxis.Checked);
			else if (hasMajorGridlines)
				command.SetHasMajorGridlines(this.checkBoxHasMajorGridlines.Checked);
			else if (hasMinorGridlines)
				command.SetHasMinorGridlines(this.checkBoxHasMinorGridlines.Checked);
			else if (reversed)
				command.SetReversePlotOrder(this.checkBoxReversed.Checked);
			else if (majorTickMarks)
				command.SetMajorTickMark((TickMark)this.comboBoxMajorTickMark.SelectedIndex);
			else if (minorTickMarks)
				command.SetMinorTickMark((TickMark)this.comboBoxMinorTickMark.SelectedIndex);
			else if (tickLabelPosition)
				command.SetTickLabelPosition((TickLabelPosition)this.comboBoxTickLabelPosition.SelectedIndex);
			base.ExecuteCommand(command);
		}
		else if (tickMarkSpacing || tickLabelSpacing)
		{
			// UpdateValue runs before GetValueAsInt so that the command gets the newly parsed text
			// and not a stale value. The Auto flag travels with the number, so the number is sent
			// even when Auto is chosen.
			ChartCommands.Configure_Char_Axis_CatScale_Spacing command = new ChartCommands.Configure_Char_Axis_CatScale_Spacing(GetChartInternal(), this.GetAxisInternal());
			if (tickMarkSpacing)
			{
				this.extendedTextBoxTickMarkSpacing.UpdateValue();
				command.SetTickMarkSpacing(this.extendedTextBoxTickMarkSpacing.GetValueAsInt());
			}
			if (tickLabelSpacing)
			{
				this.extendedTextBoxTickLabelSpacing.UpdateValue();
				command.SetTickLabelSpacing(this.extendedTextBoxTickLabelSpacing.GetValueAsInt(), this.radioButtonTickLabelSpacingAuto.Checked);
			}
			base.ExecuteCommand(command);
			// States are refreshed because switching between Auto and Manual changes whether the
			// spacing text box is enabled.
			UpdateControlStates();
		}
		else if (crosses || axisBetween)
		{
			this.extendedTextBoxCrosses.UpdateValue();
			AxisCrosses type;
			// If none of the first three radio buttons is checked, the type falls through to
			// Custom.
			if (this.radioButtonCrossesAuto.Checked)
				type = AxisCrosses.Automatic;
			else if (this.radioButtonCrossesMax.Checked)
				type = AxisCrosses.Maximum;
			else if (this.radioButtonCrossesMin.Checked)
				type = AxisCrosses.Minimum;
			else
				type = AxisCrosses.Custom;
			// The crossing value is read and sent for every crossing type, not only Custom.
			double value = this.extendedTextBoxCrosses.GetValueAsDouble();
			ChartCommands.Configure_Char_Axis_Crosses command = new ChartCommands.Configure_Char_Axis_Crosses(GetChartInternal(), this.GetAxisInternal(), type, value);
			// Toggling the between-categories checkbox builds the same crossing command, so it
			// also sends the current crossing type and value again.
			if (axisBetween)
				command.SetAxisBetweenCategories(this.checkBoxCrossBetween.Checked);
			base.ExecuteCommand(command);
			UpdateControlStates();
		}
	}

	/// <summary>
	/// Fires on both check and uncheck, because each checkbox state is a value to send.
	/// </summary>
	void OnCheckedChanged(object sender, EventArgs e)
	{
		base.NotifyControlValueChanged(sender);
	}

	/// <summary>
	/// Switching radio buttons raises CheckedChanged on both the button being cleared and the
	/// button being checked. Forwarding only the checked one keeps a switch to a single command.
	/// The tick-label-spacing radio buttons also use this handler.
	/// </summary>
	private void OnCrossesCheckedChanged(object sender, EventArgs e)
	{
		if (((ExtendedRadioButton)sender).Checked)
			base.NotifyControlValueChanged(sender);
	}

	void OnSelectedIndexChanged(object sender, EventArgs e)
	{
		base.NotifyControlValueChanged(sender);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// Windows Forms groups radio buttons by parent container. The four crossing radio buttons
	/// share tableLayoutPanelCrosses, and the two spacing radio buttons share
	/// tableLayoutPanelTickLabelSpacing, so they form two independent groups.
	/// </summary>
	private void InitializeComponent()
	{
		this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanelCrosses = new System.Windows.Forms.TableLayoutPanel();
		this.radioButtonCrossesAuto = new ExtendedRadioButton();
		this.checkBoxCrossBetween = new ExtendedCheckBox();
		this.radioButtonCrossesMin = new ExtendedRadioButton();
		this.radioButtonCrossesMax = new ExtendedRadioButton();
		this.radioButtonCrossesCustom = new ExtendedRadioButton();
		this.textBoxCrosses = new System.Windows.Forms.TextBox();
		this.lineLabelCrosses = new LineLabel();
		this.lineLabelScale = new LineLabel();
		this.lineLabelDisplayOptions = new LineLabel();
		this.tableLayoutPanelDisplayOptions = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanelOptions = new System.Windows.Forms.TableLayoutPanel();
		this.checkBoxHasAxis = new ExtendedCheckBox();
		this.checkBoxHasMajorGridlines = new ExtendedCheckBox();
		this.checkBoxReversed = new ExtendedCheckBox();
		this.checkBoxHasMinorGridlines = new ExtendedCheckBox();
		this.tableLayoutPanelOptions2 = new System.Windows.Forms.TableLayoutPanel();
		this.comboBoxMinorTickMark = new System.Windows.Forms.ComboBox();
		this.comboBoxTickLabelPosition = new System.Windows.Forms.ComboBox();
		this.comboBoxMajorTickMark = new System.Windows.Forms.ComboBox();
		this.labelTickLabelPosition = new System.Windows.Forms.Label();
		this.labelMajorTickMark = new System.Windows.Forms.Label();
		this.labelMinorTickMark = new System.Windows.Forms.Label();
		this.tableLayoutPanelScale = new System.Windows.Forms.TableLayoutPanel();
		this.labelTickMarkSpacing = new System.Windows.Forms.Label();
		this.labelTickLabelSpacing = new System.Windows.Forms.Label();
		this.textBoxTickMarkSpacing = new System.Windows.Forms.TextBox();
		this.tableLayoutPanelTickLabelSpacing = new System.Windows.Forms.TableLayoutPanel();
		this.radioButtonTickLabelSpacingAuto = new ExtendedRadioButton();
		this.radioButtonTickLabelSpacingManual = new ExtendedRadioButton();
		this.textBoxTickLabelSpacing = new System.Windows.Forms.TextBox();
		this.tableLayoutPanelMain.SuspendLayout();
		this.tableLayoutPanelCrosses.SuspendLayout();
		this.tableLayoutPanelDisplayOptions.SuspendLayout();
		this.tableLayoutPanelOptions.SuspendLayout();
		this.tableLayoutPanelOptions2.SuspendLayout();
		this.tableLayoutPanelScale.SuspendLayout();
		this.tableLayoutPanelTickLabelSpacing.SuspendLayout();
		this.SuspendLayout();
		// 
		// tableLayoutPanelMain
		// 
		this.tableLayoutPanelMain.ColumnCount = 1;
		this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelCrosses, 0, 7);
		this.tableLayoutPanelMain.Controls.Add(this.lineLabelCrosses, 0, 6);
		this.tableLayoutPanelMain.Controls.Add(this.lineLabelScale, 0, 3);
		this.tableLayoutPanelMain.Controls.Add(this.lineLabelDisplayOptions, 0, 0);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelDisplayOptions, 0, 1);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelScale, 0, 4);
		this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
		this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
		this.tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(8, 5, 8, 8);
		this.tableLayoutPanelMain.RowCount = 8;
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.Size = new System.Drawing.Size(480, 480);
		this.tableLayoutPanelMain.TabIndex = 0;
		// 
		// tableLayoutPanelCrosses
		// 
		this.tableLayoutPanelCrosses.AutoSize = true;
		this.tableLayoutPanelCrosses.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelCrosses.ColumnCount = 6;
		this.tableLayoutPanelCrosses.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelCrosses.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelCrosses.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelCrosses.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelCrosses.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelCrosses.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
		this.tableLayoutPanelCrosses.Controls.Add(this.radioButtonCrossesAuto, 0, 0);
		this.tableLayoutPanelCrosses.Controls.Add(this.checkBoxCrossBetween, 0, 1);
		this.tableLayoutPanelCrosses.Controls.Add(this.radioButtonCrossesMin, 1, 0);
		this.tableLayoutPanelCrosses.Controls.Add(this.radioButtonCrossesMax, 2, 0);
		this.tableLayoutPanelCrosses.Controls.Add(this.radioButtonCrossesCustom, 3, 0);
		this.tableLayoutPanelCrosses.Controls.Add(this.textBoxCrosses, 4, 0);
		this.tableLayoutPanelCrosses.Location = new System.Drawing.Point(11, 237);
		this.tableLayoutPanelCrosses.Name = "tableLayoutPanelCrosses";
		this.tableLayoutPanelCrosses.RowCount = 2;
		this.tableLayoutPanelCrosses.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelCrosses.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelCrosses.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this.tableLayoutPanelCrosses.Size = new System.Drawing.Size(387, 49);
		this.tableLayoutPanelCrosses.TabIndex = 5;
		// 
		// radioButtonCrossesAuto
		// 
		this.radioButtonCrossesAuto.AutoSize = true;
		this.radioButtonCrossesAuto.Location = new System.Drawing.Point(3, 3);
		this.radioButtonCrossesAuto.Name = "radioButtonCrossesAuto";
		this.radioButtonCrossesAuto.Size = new System.Drawing.Size(47, 17);
		this.radioButtonCrossesAuto.TabIndex = 0;
		this.radioButtonCrossesAuto.TabStop = true;
		this.radioButtonCrossesAuto.Text = "Aut&o";
		this.radioButtonCrossesAuto.UseVisualStyleBackColor = true;
		this.radioButtonCrossesAuto.CheckedChanged += new System.EventHandler(this.OnCrossesCheckedChanged);
		// 
		// checkBoxCrossBetween
		// 
		this.checkBoxCrossBetween.AutoSize = true;
		this.tableLayoutPanelCrosses.SetColumnSpan(this.checkBoxCrossBetween, 5);
		this.checkBoxCrossBetween.Location = new System.Drawing.Point(3, 29);
		this.checkBoxCrossBetween.Name = "checkBoxCrossBetween";
		this.checkBoxCrossBetween.Size = new System.Drawing.Size(180, 17);
		this.checkBoxCrossBetween.TabIndex = 5;
		this.checkBoxCrossBetween.Text = "Axis crosses &between categories";
		this.checkBoxCrossBetween.UseVisualStyleBackColor = true;
		this.checkBoxCrossBetween.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
		// 
		// radioButtonCrossesMin
		// 
		this.radioButtonCrossesMin.AutoSize = true;
		this.radioButtonCrossesMin.Location = new System.Drawing.Point(56, 3);
		this.radioButtonCrossesMin.Name = "radioButtonCrossesMin";
		this.radioButtonCrossesMin.Size = new System.Drawing.Size(66, 17);
		this.radioButtonCrossesMin.TabIndex = 1;
		this.radioButtonCrossesMin.TabStop = true;
		this.radioButtonCrossesMin.Text = "M&inimum";
		this.radioButtonCrossesMin.UseVisualStyleBackColor = true;
		this.radioButtonCrossesMin.CheckedChanged += new System.EventHandler(this.OnCrossesCheckedChanged);
		// 
		// radioButtonCrossesMax
		// 
		this.radioButtonCrossesMax.AutoSize = true;
		this.radioButtonCrossesMax.Location = new System.Drawing.Point(128, 3);
		this.radioButtonCrossesMax.Name = "radioButtonCrossesMax";
		this.radioButtonCrossesMax.Size = new System.Drawing.Size(69, 17);
		this.radioButtonCrossesMax.TabIndex = 2;
		this.radioButtonCrossesMax.TabStop = true;
		this.radioButtonCrossesMax.Text = "Ma&ximum";
		this.radioButtonCrossesMax.UseVisualStyleBackColor = true;
		this.radioButtonCrossesMax.CheckedChanged += new System.EventHandler(this.OnCrossesCheckedChanged);
		// 
		// radioButtonCrossesCustom
		// 
		this.radioButtonCrossesCustom.AutoSize = true;
		this.radioButtonCrossesCustom.Location = new System.Drawing.Point(203, 3);
		this.radioButtonCrossesCustom.Name = "radioButtonCrossesCustom";
		this.radioButtonCrossesCustom.Size = new System.Drawing.Size(60, 17);
		this.radioButtonCrossesCustom.TabIndex = 3;
		this.radioButtonCrossesCustom.TabStop = true;
		this.radioButtonCrossesCustom.Text = "&Custom";
		this.radioButtonCrossesCustom.UseVisualStyleBackColor = true;
		this.radioButtonCrossesCustom.CheckedChanged += new System.EventHandler(this.OnCrossesCheckedChanged);
		// 
		// textBoxCrosses
		// 
		this.textBoxCrosses.Location = new System.Drawing.Point(269, 3);
		this.textBoxCrosses.Name = "textBoxCrosses";
		this.textBoxCrosses.Size = new System.Drawing.Size(75, 20);
		this.textBoxCrosses.TabIndex = 4;
		// 
		// lineLabelCrosses
		// 
		this.lineLabelCrosses.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelCrosses.Location = new System.Drawing.Point(11, 216);
		this.lineLabelCrosses.Name = "lineLabelCrosses";
		this.lineLabelCrosses.Size = new System.Drawing.Size(458, 15);
		this.lineLabelCrosses.TabIndex = 4;
		this.lineLabelCrosses.TabStop = false;
		this.lineLabelCrosses.Text = "Axis crosses";
		// 
		// lineLabelScale
		// 
		this.lineLabelScale.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelScale.Location = new System.Drawing.Point(11, 132);
		this.lineLabelScale.Name = "lineLabelScale";
		this.lineLabelScale.Size = new System.Drawing.Size(458, 15);
		this.lineLabelScale.TabIndex = 2;
		this.lineLabelScale.TabStop = false;
		this.lineLabelScale.Text = "Category scale";
		// 
		// lineLabelDisplayOptions
		// 
		this.lineLabelDisplayOptions.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelDisplayOptions.Location = new System.Drawing.Point(11, 8);
		this.lineLabelDisplayOptions.Name = "lineLabelDisplayOptions";
		this.lineLabelDisplayOptions.Size = new System.Drawing.Size(458, 15);
		this.lineLabelDisplayOptions.TabIndex = 0;
		this.lineLabelDisplayOptions.TabStop = false;
		this.lineLabelDisplayOptions.Text = "Display options";
		// 
		// tableLayoutPanelDisplayOptions
		// 
		this.tableLayoutPanelDisplayOptions.AutoSize = true;
		this.tableLayoutPanelDisplayOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelDisplayOptions.ColumnCount = 2;
		this.tableLayoutPanelDisplayOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelDisplayOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelDisplayOptions.Controls.Add(this.tableLayoutPanelOptions, 0, 0);
		this.tableLayoutPanelDisplayOptions.Controls.Add(this.tableLayoutPanelOptions2, 1, 0);
		this.tableLayoutPanelDisplayOptions.Location = new System.Drawing.Point(8, 26);
		this.tableLayoutPanelDisplayOptions.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelDisplayOptions.Name = "tableLayoutPanelDisplayOptions";
		this.tableLayoutPanelDisplayOptions.RowCount = 1;
		this.tableLayoutPanelDisplayOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelDisplayOptions.Size = new System.Drawing.Size(319, 98);
		this.tableLayoutPanelDisplayOptions.TabIndex = 1;
		// 
		// tableLayoutPanelOptions
		// 
		this.tableLayoutPanelOptions.AutoSize = true;
		this.tableLayoutPanelOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelOptions.ColumnCount = 1;
		this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelOptions.Controls.Add(this.checkBoxHasAxis, 0, 0);
		this.tableLayoutPanelOptions.Controls.Add(this.checkBoxHasMajorGridlines, 0, 1);
		this.tableLayoutPanelOptions.Controls.Add(this.checkBoxReversed, 0, 3);
		this.tableLayoutPanelOptions.Controls.Add(this.checkBoxHasMinorGridlines, 0, 2);
		this.tableLayoutPanelOptions.Location = new System.Drawing.Point(3, 3);
		this.tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
		this.tableLayoutPanelOptions.RowCount = 4;
		this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelOptions.Size = new System.Drawing.Size(100, 92);
		this.tableLayoutPanelOptions.TabIndex = 0;
		// 
		// checkBoxHasAxis
		// 
		this.checkBoxHasAxis.AutoSize = true;
		this.checkBoxHasAxis.Location = new System.Drawing.Point(3, 3);
		this.checkBoxHasAxis.Name = "checkBoxHasAxis";
		this.checkBoxHasAxis.Size = new System.Drawing.Size(74, 17);
		this.checkBoxHasAxis.TabIndex = 0;
		this.checkBoxHasAxis.Text = "&Show axis";
		this.checkBoxHasAxis.UseVisualStyleBackColor = true;
		this.checkBoxHasAxis.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
		// 
		// checkBoxHasMajorGridlines
		// 
		this.checkBoxHasMajorGridlines.AutoSize = true;
		this.checkBoxHasMajorGridlines.Location = new System.Drawing.Point(3, 26);
		this.checkBoxHasMajorGridlines.Name = "checkBoxHasMajorGridlines";
		this.checkBoxHasMajorGridlines.Size = new System.Drawing.Size(93, 17);
		this.checkBoxHasMajorGridlines.TabIndex = 1;
		this.checkBoxHasMajorGridlines.Text = "Major gridlin&es";
		this.checkBoxHasMajorGridlines.UseVisualStyleBackColor = true;
		this.checkBoxHasMajorGridlines.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
		// 
		// checkBoxReversed
		// 
		this.checkBoxReversed.AutoSize = true;
		this.checkBoxReversed.Location = new System.Drawing.Point(3, 72);
		this.checkBoxReversed.Name = "checkBoxReversed";
		this.checkBoxReversed.Size = new System.Drawing.Size(94, 17);
		this.checkBoxReversed.TabIndex = 3;
		this.checkBoxReversed.Text = "&Reverse scale";
		this.checkBoxReversed.UseVisualStyleBackColor = true;
		this.checkBoxReversed.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
		// 
		// checkBoxHasMinorGridlines
		// 
		this.checkBoxHasMinorGridlines.AutoSize = true;
		this.checkBoxHasMinorGridlines.Location = new System.Drawing.Point(3, 49);
		this.checkBoxHasMinorGridlines.Name = "checkBoxHasMinorGridlines";
		this.checkBoxHasMinorGridlines.Size = new System.Drawing.Size(93, 17);
		this.checkBoxHasMinorGridlines.TabIndex = 2;
		this.checkBoxHasMinorGridlines.Text = "Minor gri&dlines";
		this.checkBoxHasMinorGridlines.UseVisualStyleBackColor = true;
		this.checkBoxHasMinorGridlines.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
		// 
		// tableLayoutPanelOptions2
		// 
		this.tableLayoutPanelOptions2.AutoSize = true;
		this.tableLayoutPanelOptions2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelOptions2.ColumnCount = 2;
		this.tableLayoutPanelOptions2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelOptions2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelOptions2.Controls.Add(this.comboBoxMinorTickMark, 1, 1);
		this.tableLayoutPanelOptions2.Controls.Add(this.comboBoxTickLabelPosition, 1, 2);
		this.tableLayoutPanelOptions2.Controls.Add(this.comboBoxMajorTickMark, 1, 0);
		this.tableLayoutPanelOptions2.Controls.Add(this.labelTickLabelPosition, 0, 2);
		this.tableLayoutPanelOptions2.Controls.Add(this.labelMajorTickMark, 0, 0);
		this.tableLayoutPanelOptions2.Controls.Add(this.labelMinorTickMark, 0, 1);
		this.tableLayoutPanelOptions2.Location = new System.Drawing.Point(109, 3);
		this.tableLayoutPanelOptions2.Name = "tableLayoutPanelOptions2";
		this.tableLayoutPanelOptions2.RowCount = 3;
		this.tableLayoutPanelOptions2.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelOptions2.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelOptions2.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelOptions2.Size = new System.Drawing.Size(207, 81);
		this.tableLayoutPanelOptions2.TabIndex = 1;
		// 
		// comboBoxMinorTickMark
		// 
		this.comboBoxMinorTickMark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboBoxMinorTickMark.FormattingEnabled = true;
		this.comboBoxMinorTickMark.Items.AddRange(new object[] {
        "None",
        "Inside",
        "Outside",
        "Cross"});
		this.comboBoxMinorTickMark.Location = new System.Drawing.Point(104, 30);
		this.comboBoxMinorTickMark.Name = "comboBoxMinorTickMark";
		this.comboBoxMinorTickMark.Size = new System.Drawing.Size(100, 21);
		this.comboBoxMinorTickMark.TabIndex = 3;
		this.comboBoxMinorTickMark.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
		// 
		// comboBoxTickLabelPosition
		// 
		this.comboBoxTickLabelPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboBoxTickLabelPosition.FormattingEnabled = true;
		this.comboBoxTickLabelPosition.Items.AddRange(new object[] {
        "None",
        "Low",
        "High",
        "Next to Axis"});
		this.comboBoxTickLabelPosition.Location = new System.Drawing.Point(104, 57);
		this.comboBoxTickLabelPosition.Name = "comboBoxTickLabelPosition";
		this.comboBoxTickLabelPosition.Size = new System.Drawing.Size(100, 21);
		this.comboBoxTickLabelPosition.TabIndex = 5;
		this.comboBoxTickLabelPosition.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
		// 
		// comboBoxMajorTickMark
		// 
		this.comboBoxMajorTickMark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboBoxMajorTickMark.FormattingEnabled = true;
		this.comboBoxMajorTickMark.Items.AddRange(new object[] {
        "None",
        "Inside",
        "Outside",
        "Cross"});
		this.comboBoxMajorTickMark.Location = new System.Drawing.Point(104, 3);
		this.comboBoxMajorTickMark.Name = "comboBoxMajorTickMark";
		this.comboBoxMajorTickMark.Size = new System.Drawing.Size(100, 21);
		this.comboBoxMajorTickMark.TabIndex = 1;
		this.comboBoxMajorTickMark.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
		// 
		// labelTickLabelPosition
		// 
		this.labelTickLabelPosition.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.labelTickLabelPosition.AutoSize = true;
		this.labelTickLabelPosition.Location = new System.Drawing.Point(3, 61);
		this.labelTickLabelPosition.Name = "labelTickLabelPosition";
		this.labelTickLabelPosition.Size = new System.Drawing.Size(95, 13);
		this.labelTickLabelPosition.TabIndex = 4;
		this.labelTickLabelPosition.Text = "Tick label &position:";
		// 
		// labelMajorTickMark
		// 
		this.labelMajorTickMark.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.labelMajorTickMark.AutoSize = true;
		this.labelMajorTickMark.Location = new System.Drawing.Point(3, 7);
		this.labelMajorTickMark.Name = "labelMajorTickMark";
		this.labelMajorTickMark.Size = new System.Drawing.Size(87, 13);
		this.labelMajorTickMark.TabIndex = 0;
		this.labelMajorTickMark.Text = "Major tic&k marks:";
		// 
		// labelMinorTickMark
		// 
		this.labelMinorTickMark.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.labelMinorTickMark.AutoSize = true;
		this.labelMinorTickMark.Location = new System.Drawing.Point(3, 34);
		this.labelMinorTickMark.Name = "labelMinorTickMark";
		this.labelMinorTickMark.Size = new System.Drawing.Size(87, 13);
		this.labelMinorTickMark.TabIndex = 2;
		this.labelMinorTickMark.Text = "Minor tic&k marks:";
		// 
		// tableLayoutPanelScale
		// 
		this.tableLayoutPanelScale.AutoSize = true;
		this.tableLayoutPanelScale.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelScale.ColumnCount = 2;
		this.tableLayoutPanelScale.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelScale.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelScale.Controls.Add(this.labelTickMarkSpacing, 0, 0);
		this.tableLayoutPanelScale.Controls.Add(this.labelTickLabelSpacing, 0, 1);
		this.tableLayoutPanelScale.Controls.Add(this.textBoxTickMarkSpacing, 1, 0);
		this.tableLayoutPanelScale.Controls.Add(this.tableLayoutPanelTickLabelSpacing, 1, 1);
		this.tableLayoutPanelScale.Location = new System.Drawing.Point(11, 153);
		this.tableLayoutPanelScale.Name = "tableLayoutPanelScale";
		this.tableLayoutPanelScale.RowCount = 2;
		this.tableLayoutPanelScale.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelScale.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelScale.Size = new System.Drawing.Size(353, 52);
		this.tableLayoutPanelScale.TabIndex = 3;
		// 
		// labelTickMarkSpacing
		// 
		this.labelTickMarkSpacing.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.labelTickMarkSpacing.AutoSize = true;
		this.labelTickMarkSpacing.Location = new System.Drawing.Point(3, 6);
		this.labelTickMarkSpacing.Name = "labelTickMarkSpacing";
		this.labelTickMarkSpacing.Size = new System.Drawing.Size(107, 13);
		this.labelTickMarkSpacing.TabIndex = 0;
		this.labelTickMarkSpacing.Text = "Tick mark &frequency:";
		// 
		// labelTickLabelSpacing
		// 
		this.labelTickLabelSpacing.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.labelTickLabelSpacing.AutoSize = true;
		this.labelTickLabelSpacing.Location = new System.Drawing.Point(3, 32);
		this.labelTickLabelSpacing.Name = "labelTickLabelSpacing";
		this.labelTickLabelSpacing.Size = new System.Drawing.Size(106, 13);
		this.labelTickLabelSpacing.TabIndex = 2;
		this.labelTickLabelSpacing.Text = "Tick label frequency:";
		// 
		// textBoxTickMarkSpacing
		// 
		this.textBoxTickMarkSpacing.Location = new System.Drawing.Point(116, 3);
		this.textBoxTickMarkSpacing.Name = "textBoxTickMarkSpacing";
		this.textBoxTickMarkSpacing.Size = new System.Drawing.Size(75, 20);
		this.textBoxTickMarkSpacing.TabIndex = 1;
		// 
		// tableLayoutPanelTickLabelSpacing
		// 
		this.tableLayoutPanelTickLabelSpacing.AutoSize = true;
		this.tableLayoutPanelTickLabelSpacing.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelTickLabelSpacing.ColumnCount = 4;
		this.tableLayoutPanelTickLabelSpacing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelTickLabelSpacing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelTickLabelSpacing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelTickLabelSpacing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
		this.tableLayoutPanelTickLabelSpacing.Controls.Add(this.radioButtonTickLabelSpacingAuto, 0, 0);
		this.tableLayoutPanelTickLabelSpacing.Controls.Add(this.radioButtonTickLabelSpacingManual, 1, 0);
		this.tableLayoutPanelTickLabelSpacing.Controls.Add(this.textBoxTickLabelSpacing, 2, 0);
		this.tableLayoutPanelTickLabelSpacing.Location = new System.Drawing.Point(113, 26);
		this.tableLayoutPanelTickLabelSpacing.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelTickLabelSpacing.Name = "tableLayoutPanelTickLabelSpacing";
		this.tableLayoutPanelTickLabelSpacing.RowCount = 1;
		this.tableLayoutPanelTickLabelSpacing.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelTickLabelSpacing.Size = new System.Drawing.Size(240, 26);
		this.tableLayoutPanelTickLabelSpacing.TabIndex = 3;
		// 
		// radioButtonTickLabelSpacingAuto
		// 
		this.radioButtonTickLabelSpacingAuto.AutoSize = true;
		this.radioButtonTickLabelSpacingAuto.Location = new System.Drawing.Point(3, 3);
		this.radioButtonTickLabelSpacingAuto.Name = "radioButtonTickLabelSpacingAuto";
		this.radioButtonTickLabelSpacingAuto.Size = new System.Drawing.Size(47, 17);
		this.radioButtonTickLabelSpacingAuto.TabIndex = 0;
		this.radioButtonTickLabelSpacingAuto.TabStop = true;
		this.radioButtonTickLabelSpacingAuto.Text = "&Auto";
		this.radioButtonTickLabelSpacingAuto.UseVisualStyleBackColor = true;
		this.radioButtonTickLabelSpacingAuto.CheckedChanged += new System.EventHandler(this.OnCrossesCheckedChanged);
		// 
		// radioButtonTickLabelSpacingManual
		// 
		this.radioButtonTickLabelSpacingManual.AutoSize = true;
		this.radioButtonTickLabelSpacingManual.Location = new System.Drawing.Point(56, 3);
		this.radioButtonTickLabelSpacingManual.Name = "radioButtonTickLabelSpacingManual";
		this.radioButtonTickLabelSpacingManual.Size = new System.Drawing.Size(60, 17);
		this.radioButtonTickLabelSpacingManual.TabIndex = 1;
		this.radioButtonTickLabelSpacingManual.TabStop = true;
		this.radioButtonTickLabelSpacingManual.Text = "&Manual";
		this.radioButtonTickLabelSpacingManual.UseVisualStyleBackColor = true;
		this.radioButtonTickLabelSpacingManual.CheckedChanged += new System.EventHandler(this.OnCrossesCheckedChanged);
		// 
		// textBoxTickLabelSpacing
		// 
		this.textBoxTickLabelSpacing.Location = new System.Drawing.Point(122, 3);
		this.textBoxTickLabelSpacing.Name = "textBoxTickLabelSpacing";
		this.textBoxTickLabelSpacing.Size = new System.Drawing.Size(75, 20);
		this.textBoxTickLabelSpacing.TabIndex = 2;
		// 
		// CategoryAxisPanel
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.tableLayoutPanelMain);
		this.Name = "PanelChartAxisCategory";
		this.Size = new System.Drawing.Size(480, 480);
		this.tableLayoutPanelMain.ResumeLayout(false);
		this.tableLayoutPanelMain.PerformLayout();
		this.tableLayoutPanelCrosses.ResumeLayout(false);
		this.tableLayoutPanelCrosses.PerformLayout();
		this.tableLayoutPanelDisplayOptions.ResumeLayout(false);
		this.tableLayoutPanelDisplayOptions.PerformLayout();
		this.tableLayoutPanelOptions.ResumeLayout(false);
		this.tableLayoutPanelOptions.PerformLayout();
		this.tableLayoutPanelOptions2.ResumeLayout(false);
		this.tableLayoutPanelOptions2.PerformLayout();
		this.tableLayoutPanelScale.ResumeLayout(false);
		this.tableLayoutPanelScale.PerformLayout();
		this.tableLayoutPanelTickLabelSpacing.ResumeLayout(false);
		this.tableLayoutPanelTickLabelSpacing.PerformLayout();
		this.ResumeLayout(false);

	}
	/// <summary>
	/// These controls are created and laid out in InitializeComponent. The three numeric text boxes
	/// are read through the ExtendedTextBox wrappers declared at the top.
	/// </summary>
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCrosses;
	private ExtendedRadioButton radioButtonCrossesCustom;
	private ExtendedRadioButton radioButtonCrossesMax;
	private ExtendedRadioButton radioButtonCrossesMin;
	private ExtendedRadioButton radioButtonCrossesAuto;
	private LineLabel lineLabelCrosses;
	private LineLabel lineLabelScale;
	private LineLabel lineLabelDisplayOptions;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDisplayOptions;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOptions;
	private ExtendedCheckBox checkBoxHasAxis;
	private ExtendedCheckBox checkBoxHasMajorGridlines;
	private ExtendedCheckBox checkBoxReversed;
	private ExtendedCheckBox checkBoxHasMinorGridlines;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOptions2;
	private System.Windows.Forms.ComboBox comboBoxMinorTickMark;
	private System.Windows.Forms.ComboBox comboBoxTickLabelPosition;
	private System.Windows.Forms.ComboBox comboBoxMajorTickMark;
	private System.Windows.Forms.Label labelTickLabelPosition;
	private System.Windows.Forms.Label labelMajorTickMark;
	private System.Windows.Forms.Label labelMinorTickMark;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelScale;
	private System.Windows.Forms.Label labelTickMarkSpacing;
	private System.Windows.Forms.Label labelTickLabelSpacing;
	private System.Windows.Forms.TextBox textBoxTickMarkSpacing;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTickLabelSpacing;
	private ExtendedRadioButton radioButtonTickLabelSpacingAuto;
	private ExtendedRadioButton radioButtonTickLabelSpacingManual;
	private System.Windows.Forms.TextBox textBoxTickLabelSpacing;
	private ExtendedCheckBox checkBoxCrossBetween;
	private System.Windows.Forms.TextBox textBoxCrosses;
}
