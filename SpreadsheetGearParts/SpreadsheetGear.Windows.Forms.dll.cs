/*
 * Edits one chart trendline. SetTrendline stores the trendline and refreshes the panel; LoadValues
 * copies its type, name, intercept, forecast and display settings into the controls. User edits
 * reach NotifyValueChanged through the two CheckedChanged handlers. ApplyValue takes the changed
 * control, builds one TrendlineCommand on the chart, sets only the property that control edits,
 * and executes it. UpdateEnabled then enables the controls that apply to the current trendline
 * type, and OnQueryRange supplies limits that depend on the trendline.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using SpreadsheetGear.Charts;
using SpreadsheetGear.Commands;

internal class TrendlinePanel : PanelBase
{
	public TrendlinePanel() : this(null)
	{
	}

	internal TrendlinePanel(ChartEditorContext owner) : base(owner)
	{
		// The controls must exist before the Register calls below wrap them, so
		// InitializeComponent runs first.
		this.InitializeComponent();
		this.ApplyLayout();
		// Order is limited to 2 through 6, the same bounds the designer gives the spinner.
		this.orderField = this.RegisterNumericField(this.numericUpDownOrder, FieldKind.Integer, 2.0, 6.0);
		// The 255 maximum is only the registered ceiling; OnQueryRange replaces it with the
		// trendline's own maximum period.
		this.periodField = this.RegisterNumericField(this.numericUpDownPeriod, FieldKind.Integer, 2.0, 255.0);
		this.forwardField = this.RegisterNumericField(this.textBoxForward, FieldKind.NonNegative, 0.0, 0.0);
		// Backward starts with an upper bound of double.MaxValue; OnQueryRange narrows it to
		// GetMaxBackward for the current trendline.
		this.backwardField = this.RegisterNumericField(this.textBoxBackward, FieldKind.Range, 0.0, 1.7976931348623157E+308);
		// Empty is allowed so that clearing the name text is accepted rather than rejected.
		this.nameField = this.RegisterTextField(this.textBoxName, true);
		((FieldBase)this.nameField).SetAllowEmpty(true);
		this.interceptField = this.RegisterNumericField(this.textBoxIntercept, FieldKind.Number, 0.0, 0.0);
	}

	/// <summary>
	/// Only the period and backward limits depend on the trendline; every other control keeps the
	/// range it was registered with.
	/// </summary>
	internal override void OnQueryRange(object control, FieldRange range)
	{
		if (control == this.numericUpDownPeriod)
		{
			range.SetMaximum((double)this.InternalTrendline.GetMaxPeriod());
			return;
		}
		if (control == this.textBoxBackward)
		{
			range.SetMaximum(this.InternalTrendline.GetMaxBackward());
		}
	}

	internal override void UpdateState()
	{
		// When the chart is not editable the whole panel is disabled, and UpdateEnabled also
		// switches off each individual control.
		base.Enabled = this.IsEditable;
		this.UpdateEnabled();
	}

	/// <summary>
	/// Must run before LoadValues or UpdateEnabled, which both dereference this field; a null
	/// trendline would throw there.
	/// </summary>
	internal void SetTrendline(ITrendline trendline)
	{
		this.trendline = trendline;
		base.RefreshValues();
	}

	internal override void LoadValues()
	{
		// A type outside these six cases leaves every type radio button as it was.
		switch (this.trendline.Type)
		{
		case TrendlineType.Linear:
			this.radioButtonLinear.Checked = true;
			break;
		case TrendlineType.Polynomial:
			this.radioButtonPolynomial.Checked = true;
			break;
		case TrendlineType.Exponential:
			this.radioButtonExponential.Checked = true;
			break;
		case TrendlineType.Logarithmic:
			this.radioButtonLogarithmic.Checked = true;
			break;
		case TrendlineType.Power:
			this.radioButtonPower.Checked = true;
			break;
		case TrendlineType.MovingAverage:
			this.radioButtonMovingAverage.Checked = true;
			break;
		}
		if (this.trendline.NameIsAuto)
		{
			this.radioButtonNameAuto.Checked = true;
		}
		else
		{
			this.radioButtonNameManual.Checked = true;
		}
		if (this.trendline.InterceptIsAuto)
		{
			this.radioButtonInterceptAuto.Checked = true;
		}
		else
		{
			this.radioButtonInterceptManual.Checked = true;
		}
		this.checkBoxDisplayEquation.Checked = this.trendline.DisplayEquation;
		this.checkBoxDisplayRSquared.Checked = this.trendline.DisplayRSquared;
		// Numbers are written with ToString, so they use the current culture's format.
		this.orderField.SetText(this.trendline.Order.ToString());
		this.periodField.SetText(this.trendline.Period.ToString());
		this.forwardField.SetText(this.trendline.Forward.ToString());
		this.backwardField.SetText(this.trendline.Backward.ToString());
		this.interceptField.SetText(this.trendline.Intercept.ToString());
		this.nameField.SetText(this.trendline.Name);
		((FieldBase)this.orderField).ResetState();
		((FieldBase)this.periodField).ResetState();
		((FieldBase)this.forwardField).ResetState();
		((FieldBase)this.backwardField).ResetState();
		((FieldBase)this.interceptField).ResetDisplay();
		this.nameField.ResetState();
	}

	internal override void ApplyValue(object control)
	{
		// One command is built per change. If the control matches no branch below, the command
		// still executes with no setter called.
		ChartCommands.TrendlineCommand command = new ChartCommands.TrendlineCommand(this.Chart, this.trendline);
		// Any of the six type radios leads here, and the type is read from whichever radio is now
		// checked rather than from the sender.
		if (control == this.radioButtonExponential || control == this.radioButtonLinear || control == this.radioButtonLogarithmic || control == this.radioButtonMovingAverage || control == this.radioButtonPolynomial || control == this.radioButtonPower)
		{
			TrendlineType trendlineType;
			if (this.radioButtonExponential.Checked)
			{
				trendlineType = TrendlineType.Exponential;
			}
			else if (this.radioButtonLinear.Checked)
			{
				trendlineType = TrendlineType.Linear;
			}
			else if (this.radioButtonLogarithmic.Checked)
			{
				trendlineType = TrendlineType.Logarithmic;
			}
			else if (this.radioButtonMovingAverage.Checked)
			{
				trendlineType = TrendlineType.MovingAverage;
			}
			else if (this.radioButtonPolynomial.Checked)
			{
				trendlineType = TrendlineType.Polynomial;
			}
			else
			{
				// Power is the fallback when none of the other five radios is checked.
				trendlineType = TrendlineType.Power;
			}
			command.SetType(trendlineType);
		}
		else if (control == this.numericUpDownOrder)
		{
			command.SetOrder(this.orderField.GetIntValue());
		}
		else if (control == this.numericUpDownPeriod)
		{
			command.SetPeriod(this.periodField.GetIntValue());
		}
		else if (control == this.textBoxForward)
		{
			command.SetForward(this.forwardField.GetDoubleValue());
		}
		else if (control == this.textBoxBackward)
		{
			command.SetBackward(this.backwardField.GetDoubleValue());
		}
		else if (control == this.radioButtonNameAuto || control == this.radioButtonNameManual || control == this.textBoxName)
		{
			bool nameIsAuto = this.radioButtonNameAuto.Checked;
			// In auto mode an empty name is sent together with the auto flag; manual mode sends
			// the text box contents.
			string text = nameIsAuto ? "" : this.nameField.GetText();
			command.SetName(text, nameIsAuto);
		}
		else if (control == this.radioButtonInterceptAuto || control == this.radioButtonInterceptManual || control == this.textBoxIntercept)
		{
			bool interceptIsAuto = this.radioButtonInterceptAuto.Checked;
			// In auto mode 0.0 is sent in place of the text box value.
			double d = interceptIsAuto ? 0.0 : this.interceptField.GetDoubleValue();
			command.SetIntercept(d, interceptIsAuto);
		}
		else if (control == this.checkBoxDisplayEquation)
		{
			command.SetDisplayEquation(this.checkBoxDisplayEquation.Checked);
		}
		else if (control == this.checkBoxDisplayRSquared)
		{
			command.SetDisplayRSquared(this.checkBoxDisplayRSquared.Checked);
		}
		base.ExecuteCommand(command);
		// This must follow the command, because a type change alters which controls apply and
		// UpdateEnabled reads trendline.Type.
		this.UpdateEnabled();
	}

	internal override bool IsValueValid(object control)
	{
		// Every control is accepted at this level.
		return true;
	}

	internal override string Description
	{
		get
		{
			return "Select trendline options";
		}
	}

	private IChart Chart
	{
		get
		{
			return this.GetEditor().GetChart();
		}
	}

	private bool IsEditable
	{
		get
		{
			return this.GetEditor().GetIsEditable();
		}
	}

	private ChartImpl.TrendlineImpl InternalTrendline
	{
		get
		{
			// The cast throws InvalidCastException if the trendline is any other ITrendline
			// implementation.
			return (ChartImpl.TrendlineImpl)this.trendline;
		}
	}

	/// <summary>
	/// Results by type: Exponential and Linear enable intercept; Polynomial enables order and
	/// intercept; MovingAverage enables period but disables forecast and the display check boxes;
	/// Logarithmic and Power keep the defaults of forecast, name and display only. Name is on for
	/// every type, and each flag is then ANDed with editable.
	/// </summary>
	private void UpdateEnabled()
	{
		bool editable = this.IsEditable;
		bool orderOn = false;
		bool periodOn = false;
		bool forecastOn = true;
		bool nameOn = true;
		bool interceptOn = false;
		bool displayOn = true;
		switch (this.trendline.Type)
		{
		case TrendlineType.Exponential:
			interceptOn = true;
			break;
		case TrendlineType.Linear:
			interceptOn = true;
			break;
		case TrendlineType.MovingAverage:
			periodOn = true;
			forecastOn = false;
			displayOn = false;
			break;
		case TrendlineType.Polynomial:
			orderOn = true;
			interceptOn = true;
			break;
		}
		bool orderEnabled = editable && orderOn;
		bool periodEnabled = editable && periodOn;
		bool forecastEnabled = editable && forecastOn;
		bool nameEnabled = editable && nameOn;
		bool interceptEnabled = editable && interceptOn;
		bool displayEnabled = editable && displayOn;
		this.labelOrder.Enabled = (this.numericUpDownOrder.Enabled = orderEnabled);
		this.labelPeriod.Enabled = (this.numericUpDownPeriod.Enabled = periodEnabled);
		if (periodEnabled)
		{
			// The spinner's maximum is refreshed only while period is enabled, so it follows the
			// current trendline's limit.
			this.numericUpDownPeriod.Maximum = (decimal)this.InternalTrendline.GetMaxPeriod();
		}
		this.labelForward.Enabled = (this.textBoxForward.Enabled = forecastEnabled);
		this.labelBackward.Enabled = (this.textBoxBackward.Enabled = forecastEnabled);
		this.labelName.Enabled = (this.radioButtonNameAuto.Enabled = (this.radioButtonNameManual.Enabled = nameEnabled));
		// Each text box is enabled only when its group is enabled and the Manual radio is checked,
		// so text is typed only for manual values.
		this.textBoxName.Enabled = nameEnabled && this.radioButtonNameManual.Checked;
		this.labelIntercept.Enabled = (this.radioButtonInterceptAuto.Enabled = (this.radioButtonInterceptManual.Enabled = interceptEnabled));
		this.textBoxIntercept.Enabled = interceptEnabled && this.radioButtonInterceptManual.Checked;
		this.checkBoxDisplayEquation.Enabled = (this.checkBoxDisplayRSquared.Enabled = displayEnabled);
	}

	private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
	{
		base.NotifyValueChanged(sender);
	}

	private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
	{
		// CheckedChanged fires on both the radio being cleared and the one being checked.
		// Notifying only for the checked one turns a single switch into one change, not two.
		if (((PanelRadioButton)sender).Checked)
		{
			base.NotifyValueChanged(sender);
		}
	}

	protected override void ApplyLayout()
	{
		base.ApplyLayout();
		// Both spinners get a margin of 3 on every side.
		Padding padding = new Padding(3);
		base.SetControlMargin(this.numericUpDownOrder, padding);
		base.SetControlMargin(this.numericUpDownPeriod, padding);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.tableLayoutPanelMain = new TableLayoutPanel();
		this.tableLayoutPanelOptions = new TableLayoutPanel();
		this.labelIntercept = new Label();
		this.labelName = new Label();
		this.tableLayoutPanelName = new TableLayoutPanel();
		this.radioButtonNameAuto = new PanelRadioButton();
		this.radioButtonNameManual = new PanelRadioButton();
		this.textBoxName = new TextBox();
		this.tableLayoutPanelIntercept = new TableLayoutPanel();
		this.radioButtonInterceptAuto = new PanelRadioButton();
		this.radioButtonInterceptManual = new PanelRadioButton();
		this.textBoxIntercept = new TextBox();
		this.tableLayoutPanelDisplay = new TableLayoutPanel();
		this.checkBoxDisplayEquation = new PanelCheckBox();
		this.checkBoxDisplayRSquared = new PanelCheckBox();
		this.lineLabelTrendlineType = new LineLabel();
		this.tableLayoutPanelTrendlineType = new TableLayoutPanel();
		this.radioButtonExponential = new PanelRadioButton();
		this.radioButtonLinear = new PanelRadioButton();
		this.radioButtonLogarithmic = new PanelRadioButton();
		this.radioButtonPower = new PanelRadioButton();
		this.radioButtonPolynomial = new PanelRadioButton();
		this.radioButtonMovingAverage = new PanelRadioButton();
		this.labelOrder = new Label();
		this.labelPeriod = new Label();
		this.numericUpDownOrder = new NumericUpDown();
		this.numericUpDownPeriod = new NumericUpDown();
		this.lineLabelForecast = new LineLabel();
		this.tableLayoutPanelForecast = new TableLayoutPanel();
		this.labelForward = new Label();
		this.textBoxForward = new TextBox();
		this.labelBackward = new Label();
		this.textBoxBackward = new TextBox();
		this.lineLabelOptions = new LineLabel();
		this.tableLayoutPanelMain.SuspendLayout();
		this.tableLayoutPanelOptions.SuspendLayout();
		this.tableLayoutPanelName.SuspendLayout();
		this.tableLayoutPanelIntercept.SuspendLayout();
		this.tableLayoutPanelDisplay.SuspendLayout();
		this.tableLayoutPanelTrendlineType.SuspendLayout();
		this.numericUpDownOrder.BeginInit();
		this.numericUpDownPeriod.BeginInit();
		this.tableLayoutPanelForecast.SuspendLayout();
		this.SuspendLayout();
		this.tableLayoutPanelMain.ColumnCount = 1;
		this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelOptions, 0, 7);
		this.tableLayoutPanelMain.Controls.Add(this.lineLabelTrendlineType, 0, 0);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelTrendlineType, 0, 1);
		this.tableLayoutPanelMain.Controls.Add(this.lineLabelForecast, 0, 3);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelForecast, 0, 4);
		this.tableLayoutPanelMain.Controls.Add(this.lineLabelOptions, 0, 6);
		this.tableLayoutPanelMain.Dock = DockStyle.Fill;
		this.tableLayoutPanelMain.Location = new Point(0, 0);
		this.tableLayoutPanelMain.Margin = new Padding(0);
		this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
		this.tableLayoutPanelMain.Padding = new Padding(8, 5, 8, 8);
		this.tableLayoutPanelMain.RowCount = 8;
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 5f));
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 5f));
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.Size = new Size(480, 480);
		this.tableLayoutPanelMain.TabIndex = 0;
		this.tableLayoutPanelOptions.AutoSize = true;
		this.tableLayoutPanelOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelOptions.ColumnCount = 2;
		this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelOptions.Controls.Add(this.labelIntercept, 0, 1);
		this.tableLayoutPanelOptions.Controls.Add(this.labelName, 0, 0);
		this.tableLayoutPanelOptions.Controls.Add(this.tableLayoutPanelName, 1, 0);
		this.tableLayoutPanelOptions.Controls.Add(this.tableLayoutPanelIntercept, 1, 1);
		this.tableLayoutPanelOptions.Controls.Add(this.tableLayoutPanelDisplay, 0, 3);
		this.tableLayoutPanelOptions.Location = new Point(11, 260);
		this.tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
		this.tableLayoutPanelOptions.RowCount = 4;
		this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 6f));
		this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelOptions.Size = new Size(400, 81);
		this.tableLayoutPanelOptions.TabIndex = 5;
		this.labelIntercept.Anchor = AnchorStyles.Left;
		this.labelIntercept.AutoSize = true;
		this.labelIntercept.Location = new Point(3, 28);
		this.labelIntercept.Name = "labelIntercept";
		this.labelIntercept.Size = new Size(52, 13);
		this.labelIntercept.TabIndex = 2;
		this.labelIntercept.Text = "Intercept:";
		this.labelName.Anchor = AnchorStyles.Left;
		this.labelName.AutoSize = true;
		this.labelName.Location = new Point(3, 5);
		this.labelName.Name = "labelName";
		this.labelName.Size = new Size(38, 13);
		this.labelName.TabIndex = 0;
		this.labelName.Text = "Name:";
		this.tableLayoutPanelName.AutoSize = true;
		this.tableLayoutPanelName.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelName.ColumnCount = 4;
		this.tableLayoutPanelName.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelName.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelName.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelName.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40f));
		this.tableLayoutPanelName.Controls.Add(this.radioButtonNameAuto, 0, 0);
		this.tableLayoutPanelName.Controls.Add(this.radioButtonNameManual, 1, 0);
		this.tableLayoutPanelName.Controls.Add(this.textBoxName, 2, 0);
		this.tableLayoutPanelName.Location = new Point(58, 0);
		this.tableLayoutPanelName.Margin = new Padding(0);
		this.tableLayoutPanelName.Name = "tableLayoutPanelName";
		this.tableLayoutPanelName.RowCount = 1;
		this.tableLayoutPanelName.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelName.Size = new Size(342, 23);
		this.tableLayoutPanelName.TabIndex = 1;
		this.radioButtonNameAuto.AutoSize = true;
		this.radioButtonNameAuto.Location = new Point(3, 3);
		this.radioButtonNameAuto.Name = "radioButtonNameAuto";
		this.radioButtonNameAuto.Size = new Size(47, 17);
		this.radioButtonNameAuto.TabIndex = 0;
		this.radioButtonNameAuto.TabStop = true;
		this.radioButtonNameAuto.Text = "A&uto";
		this.radioButtonNameAuto.UseVisualStyleBackColor = true;
		this.radioButtonNameAuto.CheckedChanged += this.OnRadioButtonCheckedChanged;
		this.radioButtonNameManual.AutoSize = true;
		this.radioButtonNameManual.Location = new Point(56, 3);
		this.radioButtonNameManual.Name = "radioButtonNameManual";
		this.radioButtonNameManual.Size = new Size(60, 17);
		this.radioButtonNameManual.TabIndex = 1;
		this.radioButtonNameManual.TabStop = true;
		this.radioButtonNameManual.Text = "Ma&nual";
		this.radioButtonNameManual.UseVisualStyleBackColor = true;
		this.radioButtonNameManual.CheckedChanged += this.OnRadioButtonCheckedChanged;
		this.textBoxName.Location = new Point(122, 0);
		this.textBoxName.Margin = new Padding(3, 0, 0, 0);
		this.textBoxName.Name = "textBoxName";
		this.textBoxName.Size = new Size(180, 20);
		this.textBoxName.TabIndex = 2;
		this.tableLayoutPanelIntercept.AutoSize = true;
		this.tableLayoutPanelIntercept.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelIntercept.ColumnCount = 4;
		this.tableLayoutPanelIntercept.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelIntercept.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelIntercept.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelIntercept.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40f));
		this.tableLayoutPanelIntercept.Controls.Add(this.radioButtonInterceptAuto, 0, 0);
		this.tableLayoutPanelIntercept.Controls.Add(this.radioButtonInterceptManual, 1, 0);
		this.tableLayoutPanelIntercept.Controls.Add(this.textBoxIntercept, 2, 0);
		this.tableLayoutPanelIntercept.Location = new Point(58, 23);
		this.tableLayoutPanelIntercept.Margin = new Padding(0);
		this.tableLayoutPanelIntercept.Name = "tableLayoutPanelIntercept";
		this.tableLayoutPanelIntercept.RowCount = 1;
		this.tableLayoutPanelIntercept.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelIntercept.Size = new Size(222, 23);
		this.tableLayoutPanelIntercept.TabIndex = 3;
		this.radioButtonInterceptAuto.AutoSize = true;
		this.radioButtonInterceptAuto.Location = new Point(3, 3);
		this.radioButtonInterceptAuto.Name = "radioButtonInterceptAuto";
		this.radioButtonInterceptAuto.Size = new Size(47, 17);
		this.radioButtonInterceptAuto.TabIndex = 0;
		this.radioButtonInterceptAuto.TabStop = true;
		this.radioButtonInterceptAuto.Text = "Au&to";
		this.radioButtonInterceptAuto.UseVisualStyleBackColor = true;
		this.radioButtonInterceptAuto.CheckedChanged += this.OnRadioButtonCheckedChanged;
		this.radioButtonInterceptManual.AutoSize = true;
		this.radioButtonInterceptManual.Location = new Point(56, 3);
		this.radioButtonInterceptManual.Name = "radioButtonInterceptManual";
		this.radioButtonInterceptManual.Size = new Size(60, 17);
		this.radioButtonInterceptManual.TabIndex = 1;
		this.radioButtonInterceptManual.TabStop = true;
		this.radioButtonInterceptManual.Text = "M&anual";
		this.radioButtonInterceptManual.UseVisualStyleBackColor = true;
		this.radioButtonInterceptManual.CheckedChanged += this.OnRadioButtonCheckedChanged;
		this.textBoxIntercept.Location = new Point(122, 0);
		this.textBoxIntercept.Margin = new Padding(3, 0, 0, 0);
		this.textBoxIntercept.Name = "textBoxIntercept";
		this.textBoxIntercept.Size = new Size(60, 20);
		this.textBoxIntercept.TabIndex = 2;
		this.tableLayoutPanelDisplay.AutoSize = true;
		this.tableLayoutPanelDisplay.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelDisplay.ColumnCount = 2;
		this.tableLayoutPanelOptions.SetColumnSpan(this.tableLayoutPanelDisplay, 2);
		this.tableLayoutPanelDisplay.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelDisplay.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelDisplay.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
		this.tableLayoutPanelDisplay.Controls.Add(this.checkBoxDisplayEquation, 0, 0);
		this.tableLayoutPanelDisplay.Controls.Add(this.checkBoxDisplayRSquared, 1, 0);
		this.tableLayoutPanelDisplay.Location = new Point(3, 55);
		this.tableLayoutPanelDisplay.Name = "tableLayoutPanelDisplay";
		this.tableLayoutPanelDisplay.RowCount = 1;
		this.tableLayoutPanelDisplay.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelDisplay.Size = new Size(252, 23);
		this.tableLayoutPanelDisplay.TabIndex = 4;
		this.checkBoxDisplayEquation.AutoSize = true;
		this.checkBoxDisplayEquation.Location = new Point(3, 3);
		this.checkBoxDisplayEquation.Name = "checkBoxDisplayEquation";
		this.checkBoxDisplayEquation.Size = new Size(104, 17);
		this.checkBoxDisplayEquation.TabIndex = 0;
		this.checkBoxDisplayEquation.Text = "Display &equation";
		this.checkBoxDisplayEquation.UseVisualStyleBackColor = true;
		this.checkBoxDisplayEquation.CheckedChanged += this.OnCheckBoxCheckedChanged;
		this.checkBoxDisplayRSquared.AutoSize = true;
		this.checkBoxDisplayRSquared.Location = new Point(113, 3);
		this.checkBoxDisplayRSquared.Name = "checkBoxDisplayRSquared";
		this.checkBoxDisplayRSquared.Size = new Size(136, 17);
		this.checkBoxDisplayRSquared.TabIndex = 1;
		this.checkBoxDisplayRSquared.Text = "Display &r-squared value";
		this.checkBoxDisplayRSquared.UseVisualStyleBackColor = true;
		this.checkBoxDisplayRSquared.CheckedChanged += this.OnCheckBoxCheckedChanged;
		this.lineLabelTrendlineType.Dock = DockStyle.Top;
		this.lineLabelTrendlineType.Location = new Point(11, 8);
		this.lineLabelTrendlineType.Name = "lineLabelTrendlineType";
		this.lineLabelTrendlineType.Size = new Size(458, 15);
		this.lineLabelTrendlineType.TabIndex = 0;
		this.lineLabelTrendlineType.TabStop = false;
		this.lineLabelTrendlineType.Text = "Trendline type";
		this.tableLayoutPanelTrendlineType.AutoSize = true;
		this.tableLayoutPanelTrendlineType.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelTrendlineType.ColumnCount = 5;
		this.tableLayoutPanelTrendlineType.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelTrendlineType.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10f));
		this.tableLayoutPanelTrendlineType.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelTrendlineType.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelTrendlineType.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
		this.tableLayoutPanelTrendlineType.Controls.Add(this.radioButtonExponential, 0, 0);
		this.tableLayoutPanelTrendlineType.Controls.Add(this.radioButtonLinear, 0, 1);
		this.tableLayoutPanelTrendlineType.Controls.Add(this.radioButtonLogarithmic, 0, 2);
		this.tableLayoutPanelTrendlineType.Controls.Add(this.radioButtonPower, 0, 3);
		this.tableLayoutPanelTrendlineType.Controls.Add(this.radioButtonPolynomial, 0, 4);
		this.tableLayoutPanelTrendlineType.Controls.Add(this.radioButtonMovingAverage, 0, 5);
		this.tableLayoutPanelTrendlineType.Controls.Add(this.labelOrder, 2, 4);
		this.tableLayoutPanelTrendlineType.Controls.Add(this.labelPeriod, 2, 5);
		this.tableLayoutPanelTrendlineType.Controls.Add(this.numericUpDownOrder, 3, 4);
		this.tableLayoutPanelTrendlineType.Controls.Add(this.numericUpDownPeriod, 3, 5);
		this.tableLayoutPanelTrendlineType.Location = new Point(11, 29);
		this.tableLayoutPanelTrendlineType.Name = "tableLayoutPanelTrendlineType";
		this.tableLayoutPanelTrendlineType.RowCount = 6;
		this.tableLayoutPanelTrendlineType.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelTrendlineType.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelTrendlineType.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelTrendlineType.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelTrendlineType.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelTrendlineType.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelTrendlineType.Size = new Size(251, 141);
		this.tableLayoutPanelTrendlineType.TabIndex = 1;
		this.radioButtonExponential.AutoSize = true;
		this.radioButtonExponential.Location = new Point(3, 3);
		this.radioButtonExponential.Name = "radioButtonExponential";
		this.radioButtonExponential.Size = new Size(80, 17);
		this.radioButtonExponential.TabIndex = 0;
		this.radioButtonExponential.TabStop = true;
		this.radioButtonExponential.Text = "E&xponential";
		this.radioButtonExponential.UseVisualStyleBackColor = true;
		this.radioButtonExponential.CheckedChanged += this.OnRadioButtonCheckedChanged;
		this.radioButtonLinear.AutoSize = true;
		this.radioButtonLinear.Location = new Point(3, 26);
		this.radioButtonLinear.Name = "radioButtonLinear";
		this.radioButtonLinear.Size = new Size(54, 17);
		this.radioButtonLinear.TabIndex = 1;
		this.radioButtonLinear.TabStop = true;
		this.radioButtonLinear.Text = "&Linear";
		this.radioButtonLinear.UseVisualStyleBackColor = true;
		this.radioButtonLinear.CheckedChanged += this.OnRadioButtonCheckedChanged;
		this.radioButtonLogarithmic.AutoSize = true;
		this.radioButtonLogarithmic.Location = new Point(3, 49);
		this.radioButtonLogarithmic.Name = "radioButtonLogarithmic";
		this.radioButtonLogarithmic.Size = new Size(79, 17);
		this.radioButtonLogarithmic.TabIndex = 2;
		this.radioButtonLogarithmic.TabStop = true;
		this.radioButtonLogarithmic.Text = "L&ogarithmic";
		this.radioButtonLogarithmic.UseVisualStyleBackColor = true;
		this.radioButtonLogarithmic.CheckedChanged += this.OnRadioButtonCheckedChanged;
		this.radioButtonPower.AutoSize = true;
		this.radioButtonPower.Location = new Point(3, 72);
		this.radioButtonPower.Name = "radioButtonPower";
		this.radioButtonPower.Size = new Size(55, 17);
		this.radioButtonPower.TabIndex = 3;
		this.radioButtonPower.TabStop = true;
		this.radioButtonPower.Text = "Po&wer";
		this.radioButtonPower.UseVisualStyleBackColor = true;
		this.radioButtonPower.CheckedChanged += this.OnRadioButtonCheckedChanged;
		this.radioButtonPolynomial.AutoSize = true;
		this.radioButtonPolynomial.Location = new Point(3, 95);
		this.radioButtonPolynomial.Margin = new Padding(3, 3, 3, 0);
		this.radioButtonPolynomial.Name = "radioButtonPolynomial";
		this.radioButtonPolynomial.Size = new Size(75, 17);
		this.radioButtonPolynomial.TabIndex = 4;
		this.radioButtonPolynomial.TabStop = true;
		this.radioButtonPolynomial.Text = "&Polynomial";
		this.radioButtonPolynomial.UseVisualStyleBackColor = true;
		this.radioButtonPolynomial.CheckedChanged += this.OnRadioButtonCheckedChanged;
		this.radioButtonMovingAverage.AutoSize = true;
		this.radioButtonMovingAverage.Location = new Point(3, 118);
		this.radioButtonMovingAverage.Name = "radioButtonMovingAverage";
		this.radioButtonMovingAverage.Size = new Size(103, 17);
		this.radioButtonMovingAverage.TabIndex = 7;
		this.radioButtonMovingAverage.TabStop = true;
		this.radioButtonMovingAverage.Text = "&Moving Average";
		this.radioButtonMovingAverage.UseVisualStyleBackColor = true;
		this.radioButtonMovingAverage.CheckedChanged += this.OnRadioButtonCheckedChanged;
		this.labelOrder.Anchor = AnchorStyles.Left;
		this.labelOrder.AutoSize = true;
		this.labelOrder.Location = new Point(122, 97);
		this.labelOrder.Name = "labelOrder";
		this.labelOrder.Size = new Size(36, 13);
		this.labelOrder.TabIndex = 5;
		this.labelOrder.Text = "Or&der:";
		this.labelPeriod.Anchor = AnchorStyles.Left;
		this.labelPeriod.AutoSize = true;
		this.labelPeriod.Location = new Point(122, 121);
		this.labelPeriod.Name = "labelPeriod";
		this.labelPeriod.Size = new Size(40, 13);
		this.labelPeriod.TabIndex = 8;
		this.labelPeriod.Text = "P&eriod:";
		this.numericUpDownOrder.Anchor = AnchorStyles.Left;
		this.numericUpDownOrder.Location = new Point(168, 95);
		this.numericUpDownOrder.Margin = new Padding(3, 3, 3, 0);
		this.numericUpDownOrder.Maximum = new decimal(new int[]
		{
			6,
			0,
			0,
			0
		});
		this.numericUpDownOrder.Minimum = new decimal(new int[]
		{
			2,
			0,
			0,
			0
		});
		this.numericUpDownOrder.Name = "numericUpDownOrder";
		this.numericUpDownOrder.Size = new Size(60, 20);
		this.numericUpDownOrder.TabIndex = 6;
		this.numericUpDownOrder.Value = new decimal(new int[]
		{
			2,
			0,
			0,
			0
		});
		this.numericUpDownPeriod.Anchor = AnchorStyles.Left;
		this.numericUpDownPeriod.Location = new Point(168, 118);
		this.numericUpDownPeriod.Maximum = new decimal(new int[]
		{
			255,
			0,
			0,
			0
		});
		this.numericUpDownPeriod.Minimum = new decimal(new int[]
		{
			2,
			0,
			0,
			0
		});
		this.numericUpDownPeriod.Name = "numericUpDownPeriod";
		this.numericUpDownPeriod.Size = new Size(60, 20);
		this.numericUpDownPeriod.TabIndex = 9;
		this.numericUpDownPeriod.Value = new decimal(new int[]
		{
			2,
			0,
			0,
			0
		});
		this.lineLabelForecast.Dock = DockStyle.Top;
		this.lineLabelForecast.Location = new Point(11, 181);
		this.lineLabelForecast.Name = "lineLabelForecast";
		this.lineLabelForecast.Size = new Size(458, 15);
		this.lineLabelForecast.TabIndex = 2;
		this.lineLabelForecast.Text = "Forecast";
		this.tableLayoutPanelForecast.AutoSize = true;
		this.tableLayoutPanelForecast.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelForecast.ColumnCount = 6;
		this.tableLayoutPanelForecast.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelForecast.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelForecast.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15f));
		this.tableLayoutPanelForecast.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelForecast.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelForecast.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
		this.tableLayoutPanelForecast.Controls.Add(this.labelForward, 0, 0);
		this.tableLayoutPanelForecast.Controls.Add(this.textBoxForward, 1, 0);
		this.tableLayoutPanelForecast.Controls.Add(this.labelBackward, 3, 0);
		this.tableLayoutPanelForecast.Controls.Add(this.textBoxBackward, 4, 0);
		this.tableLayoutPanelForecast.Location = new Point(11, 202);
		this.tableLayoutPanelForecast.Name = "tableLayoutPanelForecast";
		this.tableLayoutPanelForecast.RowCount = 1;
		this.tableLayoutPanelForecast.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelForecast.Size = new Size(282, 26);
		this.tableLayoutPanelForecast.TabIndex = 3;
		this.labelForward.Anchor = AnchorStyles.Left;
		this.labelForward.AutoSize = true;
		this.labelForward.Location = new Point(3, 6);
		this.labelForward.Name = "labelForward";
		this.labelForward.Size = new Size(48, 13);
		this.labelForward.TabIndex = 0;
		this.labelForward.Text = "&Forward:";
		this.textBoxForward.Location = new Point(57, 3);
		this.textBoxForward.Name = "textBoxForward";
		this.textBoxForward.Size = new Size(60, 20);
		this.textBoxForward.TabIndex = 1;
		this.labelBackward.Anchor = AnchorStyles.Left;
		this.labelBackward.AutoSize = true;
		this.labelBackward.Location = new Point(138, 6);
		this.labelBackward.Name = "labelBackward";
		this.labelBackward.Size = new Size(55, 13);
		this.labelBackward.TabIndex = 2;
		this.labelBackward.Text = "&Backward";
		this.textBoxBackward.Location = new Point(199, 3);
		this.textBoxBackward.Name = "textBoxBackward";
		this.textBoxBackward.Size = new Size(60, 20);
		this.textBoxBackward.TabIndex = 3;
		this.lineLabelOptions.Dock = DockStyle.Top;
		this.lineLabelOptions.Location = new Point(11, 239);
		this.lineLabelOptions.Name = "lineLabelOptions";
		this.lineLabelOptions.Size = new Size(458, 15);
		this.lineLabelOptions.TabIndex = 4;
		this.lineLabelOptions.Text = "Options";
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(this.tableLayoutPanelMain);
		base.Name = "PanelChartTrendline";
		base.Size = new Size(480, 480);
		this.tableLayoutPanelMain.ResumeLayout(false);
		this.tableLayoutPanelMain.PerformLayout();
		this.tableLayoutPanelOptions.ResumeLayout(false);
		this.tableLayoutPanelOptions.PerformLayout();
		this.tableLayoutPanelName.ResumeLayout(false);
		this.tableLayoutPanelName.PerformLayout();
		this.tableLayoutPanelIntercept.ResumeLayout(false);
		this.tableLayoutPanelIntercept.PerformLayout();
		this.tableLayoutPanelDisplay.ResumeLayout(false);
		this.tableLayoutPanelDisplay.PerformLayout();
		this.tableLayoutPanelTrendlineType.ResumeLayout(false);
		this.tableLayoutPanelTrendlineType.PerformLayout();
		this.numericUpDownOrder.EndInit();
		this.numericUpDownPeriod.EndInit();
		this.tableLayoutPanelForecast.ResumeLayout(false);
		this.tableLayoutPanelForecast.PerformLayout();
		base.ResumeLayout(false);
	}

	/// <summary>
	/// The trendline being edited; all load, apply and enable logic reads it.
	/// </summary>
	private ITrendline trendline;

	/// <summary>
	/// These wrappers are created in the constructor and used to set and read the text of their
	/// controls.
	/// </summary>
	private NumericField orderField;

	private NumericField periodField;

	private NumericField forwardField;

	private NumericField backwardField;

	private NumericField interceptField;

	private TextField nameField;

	private IContainer components;

	private TableLayoutPanel tableLayoutPanelMain;

	private LineLabel lineLabelTrendlineType;

	private TableLayoutPanel tableLayoutPanelTrendlineType;

	private PanelRadioButton radioButtonExponential;

	private PanelRadioButton radioButtonLinear;

	private PanelRadioButton radioButtonLogarithmic;

	private PanelRadioButton radioButtonPower;

	private PanelRadioButton radioButtonPolynomial;

	private PanelRadioButton radioButtonMovingAverage;

	private Label labelOrder;

	private Label labelPeriod;

	private NumericUpDown numericUpDownOrder;

	private NumericUpDown numericUpDownPeriod;

	private LineLabel lineLabelForecast;

	private TableLayoutPanel tableLayoutPanelForecast;

	private Label labelForward;

	private TextBox textBoxForward;

	private Label labelBackward;

	private TextBox textBoxBackward;

	private LineLabel lineLabelOptions;

	private TableLayoutPanel tableLayoutPanelOptions;

	private Label labelIntercept;

	private Label labelName;

	private TableLayoutPanel tableLayoutPanelName;

	private PanelRadioButton radioButtonNameAuto;

	private PanelRadioButton radioButtonNameManual;

	private TextBox textBoxName;

	private TableLayoutPanel tableLayoutPanelIntercept;

	private PanelRadioButton radioButtonInterceptAuto;

	private PanelRadioButton radioButtonInterceptManual;

	private TextBox textBoxIntercept;

	private PanelCheckBox checkBoxDisplayEquation;

	private PanelCheckBox checkBoxDisplayRSquared;

	private TableLayoutPanel tableLayoutPanelDisplay;
}
