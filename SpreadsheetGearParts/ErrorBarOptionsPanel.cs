/*
 * Edits the error bars of one series in one direction inside a chart dialog. Initialize stores the
 * series and direction, and RefreshUI copies the series' current settings into two radio groups
 * (which sides to draw, and the error type), the cap checkbox and the amount and reference boxes.
 * Each radio or cap change calls RefreshText, which pushes the panel state to the chart through an
 * ApplyErrorBarCommand built in Apply, then UpdateControls re-enables controls. Verify runs the
 * same Apply path and reports false on any exception. The selected sides and type are never
 * stored; eBarIncude and eBarType read them back from the radio buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SpreadsheetGear.Commands;
using SpreadsheetGear.Charts;

class ErrorBarOptionsPanel : PanelBase
{
	public ErrorBarOptionsPanel() : this(null)
	{
	}

	internal ErrorBarOptionsPanel(ChartDialog chartDialog) : base(chartDialog)
	{
		InitializeComponent();
		InitializeStrings();

		// Wraps the three amount boxes as NonNegativeDouble editors; Apply later reads their Valid
		// and Val.
		_doubleTextBoxFixedValue = DoubleTextBox(_textBoxFixedValue, NumberType.NonNegativeDouble, 0.0, 0.0);
		_doubleTextBoxPercent = DoubleTextBox(_textBoxPercent, NumberType.NonNegativeDouble, 0.0, 0.0);
		_doubleTextBoxStDev = DoubleTextBox(_textBoxStDev, NumberType.NonNegativeDouble, 0.0, 0.0);

		// The custom boxes are marked IsReference, and Apply reads their Formula text as the plus
		// and minus references.
		_formulaValueTextBoxPlus = TextBoxWithFormula(_textBoxCustomPlus, true);
		_formulaValueTextBoxPlus.IsReference = true;
		_formulaValueTextBoxMinus = TextBoxWithFormula(_textBoxCustomMinus, true);
		_formulaValueTextBoxMinus.IsReference = true;
	}

	/// <summary>
	/// The whole panel is disabled when the chart has no series, then UpdateControls enables or
	/// disables individual controls.
	/// </summary>
	internal override void RefreshEnabled()
	{
		Enabled = IsEnabled();
		UpdateControls();
	}

	/// <summary>
	/// Must run before RefreshUI or Apply, since the series is cast and dereferenced there.
	/// </summary>
	internal void Initialize(ISeries series, ErrorBarDirection direction)
	{
		_series = series;
		_direction = direction;
		SelectFirstVisibleControl();
	}

	internal override void RefreshUI()
	{
		// If SeriesAsErrorBars() returns null, these locals keep their default values and the
		// controls are filled from those.
		ErrorBarInclude include = default(ErrorBarInclude);
		ErrorBarType eType = default(ErrorBarType);
		EndStyleCap endStyle = default(EndStyleCap);
		double errorAmount = default(double);
		string errorValueReferencePlus = default(string);
		string errorValueReferenceMinus = default(string);
		if (SeriesAsErrorBars() != null)
		{
			SeriesAsErrorBars().GetErrorBars(_direction, ref include, ref eType, ref endStyle, ref errorAmount,
				ref errorValueReferencePlus, ref errorValueReferenceMinus);
		}
		switch (include)
		{
			case ErrorBarInclude.None:
				_radioButtonNone.Checked = true;
				break;
			case ErrorBarInclude.Minus:
				_radioButtonMinus.Checked = true;
				break;
			case ErrorBarInclude.Plus:
				_radioButtonPlus.Checked = true;
				break;
			case ErrorBarInclude.Both:
				_radioButtonBoth.Checked = true;
				break;
		}
		_checkBoxShowCap.Checked = endStyle == EndStyleCap.Cap;
		// Empty by default, so any type other than Custom clears both custom boxes, and a null
		// reference from the series shows as empty.
		string plus = "";
		string minus = "";
		switch (eType)
		{
			case ErrorBarType.Fixed:
				_radioButtonFixedValue.Checked = true;
				// Only the box for the current type gets new text; the other amount boxes keep
				// what they showed before.
				_doubleTextBoxFixedValue.RefreshText(errorAmount.ToString());
				break;
			case ErrorBarType.Percent:
				_radioButtonPercent.Checked = true;
				_doubleTextBoxPercent.RefreshText(errorAmount.ToString());
				break;
			case ErrorBarType.StandardDeviation:
				_radioButtonStDev.Checked = true;
				_doubleTextBoxStDev.RefreshText(errorAmount.ToString());
				break;
			case ErrorBarType.StandardError:
				_radioButtonStError.Checked = true;
				break;
			case ErrorBarType.Custom:
				_radioButtonCustom.Checked = true;
				if (errorValueReferencePlus != null)
					plus = errorValueReferencePlus;
				if (errorValueReferenceMinus != null)
					minus = errorValueReferenceMinus;
				break;
		}
		_formulaValueTextBoxPlus.RefreshText(plus);
		_formulaValueTextBoxMinus.RefreshText(minus);

		_doubleTextBoxFixedValue.RefreshUI();
		_doubleTextBoxPercent.RefreshUI();
		_doubleTextBoxStDev.RefreshUI();
		_formulaValueTextBoxPlus.RefreshUI();
		_formulaValueTextBoxMinus.RefreshUI();
	}

	internal override void RefreshText(Object sender)
	{
		// In Custom mode, events raised by the custom boxes themselves are ignored, and only one
		// formula box applies: Plus or Both applies the plus box only, Minus applies the minus
		// box, None falls back to a full Apply.
		if (eBarType == ErrorBarType.Custom)
		{
			if (sender == _textBoxCustomPlus || sender == _textBoxCustomMinus)
				return;
			if (eBarIncude == ErrorBarInclude.Plus || eBarIncude == ErrorBarInclude.Both)
				_formulaValueTextBoxPlus.Apply();
			else if (eBarIncude == ErrorBarInclude.Minus)
				_formulaValueTextBoxMinus.Apply();
			else if (eBarIncude == ErrorBarInclude.None)
				Apply(false);
		}
		else
			Apply(false);
		UpdateControls();
	}

	/// <summary>
	/// Apply(true) turns off the command's own error display, and any exception while building or
	/// applying it counts as invalid.
	/// </summary>
	internal override bool Verify(object sender)
	{
		bool valid = true;
		try
		{
			valid = Apply(true);
		}
		catch (Exception)
		{
			valid = false;
		}
		return valid;
	}

	internal override string HelpTopic { get { return "Select or enter series error bar options"; } }
	/// <summary>
	/// Uses base.Chart rather than the private Chart below, so it does not depend on _series being
	/// set.
	/// </summary>
	bool IsEnabled()
	{
		return base.Chart.HasSeries;
	}

	/// <summary>
	/// Reached through the series' group provider, so it needs Initialize to have run first.
	/// </summary>
	private IChart Chart
	{
		get { return GroupProvider.Chart; }
	}

	private ChartGroupProvider GroupProvider
	{
		get { return SeriesAsErrorBars().ChartGroupProvider; }
	}

	private bool HasMinus()
	{
		ErrorBarInclude include = eBarIncude;
		if (include == ErrorBarInclude.Minus || include == ErrorBarInclude.Both)
			return true;
		return false;
	}

	private bool HasPlus()
	{
		ErrorBarInclude include = eBarIncude;
		if (include == ErrorBarInclude.Plus || include == ErrorBarInclude.Both)
			return true;
		return false;
	}

	private EndStyleCap EndStyle
	{
		get
		{
			if (_checkBoxShowCap.Checked == false)
				return EndStyleCap.Flat;
			return EndStyleCap.Cap;
		}
	}

	/// <summary>
	/// Checked in the order Both, Plus, Minus; if none of these is checked, the result is None.
	/// </summary>
	private ErrorBarInclude eBarIncude
	{
		get
		{
			if (_radioButtonBoth.Checked)
				return ErrorBarInclude.Both;
			else if (_radioButtonPlus.Checked)
				return ErrorBarInclude.Plus;
			else if (_radioButtonMinus.Checked)
				return ErrorBarInclude.Minus;
			return ErrorBarInclude.None;
		}
	}

	/// <summary>
	/// Fixed is the fallback when no other type radio is checked.
	/// </summary>
	private ErrorBarType eBarType
	{
		get
		{
			if (_radioButtonPercent.Checked)
				return ErrorBarType.Percent;
			else if (_radioButtonStDev.Checked)
				return ErrorBarType.StandardDeviation;
			else if (_radioButtonCustom.Checked)
				return ErrorBarType.Custom;
			else if (_radioButtonStError.Checked)
				return ErrorBarType.StandardError;
			else
				return ErrorBarType.Fixed;
		}
	}

	private ISeries Series
	{
		get { return _series; }
	}

	/// <summary>
	/// A direct cast, so a series that is not a _Series throws InvalidCastException, while a null
	/// series stays null.
	/// </summary>
	private _Series SeriesAsErrorBars()
	{
		return (_Series)_series;
	}

	private void UpdateControls()
	{
		// None disables every type control. Each amount box is enabled only with its own radio.
		// The custom label and box for a side need Custom plus that side; for example, Custom with
		// Minus enables only the minus label and box.
		bool enabled = IsEnabled() && !_radioButtonNone.Checked;
		_checkBoxShowCap.Enabled = enabled;
		_radioButtonFixedValue.Enabled = enabled;
		_radioButtonPercent.Enabled = enabled;
		_radioButtonStDev.Enabled = enabled;
		_radioButtonStError.Enabled = enabled;
		_radioButtonCustom.Enabled = enabled;

		_textBoxFixedValue.Enabled = _radioButtonFixedValue.Checked & enabled;
		_textBoxPercent.Enabled = _radioButtonPercent.Checked & enabled;
		_textBoxStDev.Enabled = _radioButtonStDev.Checked & enabled;
		_labelCustomPlus.Enabled = (_radioButtonCustom.Checked && HasPlus()) && enabled;
		_textBoxCustomPlus.Enabled = _labelCustomPlus.Enabled;
		_labelCustomMinus.Enabled = (_radioButtonCustom.Checked && HasMinus()) && enabled;
		_textBoxCustomMinus.Enabled = _labelCustomMinus.Enabled;
	}

	/// <summary>
	/// With None selected, the command is still built with the current type and cap, but with
	/// amount 0 and null references.
	/// </summary>
	private bool Apply(bool throwException)
	{
		ErrorBarInclude include = eBarIncude;
		ErrorBarType eType = eBarType;
		EndStyleCap endStyle = EndStyle;
		double amount = 0.0;
		string plusReference = null;
		string minusReference = null;

		if (include != ErrorBarInclude.None)
		{
			switch (eType)
			{
				case ErrorBarType.Fixed:
					eType = ErrorBarType.Fixed;
					_doubleTextBoxFixedValue.Apply();
					// When a box is not Valid after its Apply, a default is used: 1.0 for Fixed,
					// 5.0 for Percent and 1.0 for standard deviation.
					amount = _doubleTextBoxFixedValue.Valid ?
						_doubleTextBoxFixedValue.Val : 1.0;
					break;
				case ErrorBarType.Percent:
					eType = ErrorBarType.Percent;
					_doubleTextBoxPercent.Apply();
					amount = _doubleTextBoxPercent.Valid ?
						_doubleTextBoxPercent.Val : 5.0;
					break;
				case ErrorBarType.StandardDeviation:
					eType = ErrorBarType.StandardDeviation;
					_doubleTextBoxStDev.Apply();
					amount = _doubleTextBoxStDev.Valid ?
						_doubleTextBoxStDev.Val : 1.0;
					break;
				case ErrorBarType.StandardError:
					eType = ErrorBarType.StandardError;
					break;
				case ErrorBarType.Custom:
					eType = ErrorBarType.Custom;
					// Only included sides get a reference, so with Plus alone minusReference stays
					// null. An empty entry becomes the literal "={1}".
					if (HasPlus())
					{
						plusReference = _formulaValueTextBoxPlus.Formula;
						if (String.IsNullOrEmpty(plusReference))
							plusReference = "={1}";
					}
					if (HasMinus())
					{
						minusReference = _formulaValueTextBoxMinus.Formula;
						if (String.IsNullOrEmpty(minusReference))
							minusReference = "={1}";
					}
					break;
			}
		}
		Command cmd = new ChartCommands.ApplyErrorBarCommand(Chart, Series, _direction, include,
			eType, endStyle, amount, plusReference, minusReference);
		// The Verify path: the command does not display its own exception, and ApplyCommand's
		// result is returned.
		if (throwException)
			cmd.DisplayException = false;
		return ApplyCommand(cmd);
	}

	private void CheckBoxShowCap_CheckedChanged(object sender, EventArgs e)
	{
		RefreshText(sender);
	}

	private void RadioButton_CheckedChanged(object sender, EventArgs e)
	{
		// CheckedChanged fires on both the button being unchecked and the one being checked;
		// acting only on the checked one applies once per change.
		if (((RadioButton)sender).Checked)
			RefreshText(sender);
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
	/// Lays out two sections: display options (side radios and cap checkbox) and error value (type
	/// radios with their boxes). Every radio shares RadioButton_CheckedChanged.
	/// </summary>
	private void InitializeComponent()
	{
		this._tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
		this._lineLabelErrorValue = new LineLabel();
		this._lineLabelDisplayOptions = new LineLabel();
		this._tableLayoutPanelDisplayOptions = new System.Windows.Forms.TableLayoutPanel();
		this._radioButtonNone = new System.Windows.Forms.RadioButton();
		this._radioButtonPlus = new System.Windows.Forms.RadioButton();
		this._radioButtonMinus = new System.Windows.Forms.RadioButton();
		this._radioButtonBoth = new System.Windows.Forms.RadioButton();
		this._checkBoxShowCap = new System.Windows.Forms.CheckBox();
		this._tableLayoutPanelErrorValue = new System.Windows.Forms.TableLayoutPanel();
		this._textBoxStDev = new System.Windows.Forms.TextBox();
		this._radioButtonStError = new System.Windows.Forms.RadioButton();
		this._radioButtonStDev = new System.Windows.Forms.RadioButton();
		this._textBoxPercent = new System.Windows.Forms.TextBox();
		this._radioButtonPercent = new System.Windows.Forms.RadioButton();
		this._textBoxFixedValue = new System.Windows.Forms.TextBox();
		this._radioButtonFixedValue = new System.Windows.Forms.RadioButton();
		this._radioButtonCustom = new System.Windows.Forms.RadioButton();
		this._textBoxCustomPlus = new System.Windows.Forms.TextBox();
		this._labelCustomPlus = new System.Windows.Forms.Label();
		this._labelCustomMinus = new System.Windows.Forms.Label();
		this._textBoxCustomMinus = new System.Windows.Forms.TextBox();
		this._tableLayoutPanelMain.SuspendLayout();
		this._tableLayoutPanelDisplayOptions.SuspendLayout();
		this._tableLayoutPanelErrorValue.SuspendLayout();
		this.SuspendLayout();
		// 
		// _tableLayoutPanelMain
		// 
		this._tableLayoutPanelMain.ColumnCount = 1;
		this._tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this._tableLayoutPanelMain.Controls.Add(this._lineLabelErrorValue, 0, 3);
		this._tableLayoutPanelMain.Controls.Add(this._lineLabelDisplayOptions, 0, 0);
		this._tableLayoutPanelMain.Controls.Add(this._tableLayoutPanelDisplayOptions, 0, 1);
		this._tableLayoutPanelMain.Controls.Add(this._tableLayoutPanelErrorValue, 0, 4);
		this._tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
		this._tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
		this._tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
		this._tableLayoutPanelMain.Name = "tableLayoutPanelMain";
		this._tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(8, 5, 8, 8);
		this._tableLayoutPanelMain.RowCount = 5;
		this._tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this._tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this._tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
		this._tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this._tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this._tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this._tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this._tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this._tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this._tableLayoutPanelMain.Size = new System.Drawing.Size(480, 480);
		this._tableLayoutPanelMain.TabIndex = 0;
		// 
		// _lineLabelErrorValue
		// 
		this._lineLabelErrorValue.Dock = System.Windows.Forms.DockStyle.Top;
		this._lineLabelErrorValue.Location = new System.Drawing.Point(11, 167);
		this._lineLabelErrorValue.Name = "lineLabelErrorValue";
		this._lineLabelErrorValue.Size = new System.Drawing.Size(458, 15);
		this._lineLabelErrorValue.TabIndex = 2;
		this._lineLabelErrorValue.TabStop = false;
		this._lineLabelErrorValue.Text = "Error value";
		// 
		// _lineLabelDisplayOptions
		// 
		this._lineLabelDisplayOptions.Dock = System.Windows.Forms.DockStyle.Top;
		this._lineLabelDisplayOptions.Location = new System.Drawing.Point(11, 8);
		this._lineLabelDisplayOptions.Name = "lineLabelDisplayOptions";
		this._lineLabelDisplayOptions.Size = new System.Drawing.Size(458, 15);
		this._lineLabelDisplayOptions.TabIndex = 0;
		this._lineLabelDisplayOptions.TabStop = false;
		this._lineLabelDisplayOptions.Text = "Display options";
		// 
		// _tableLayoutPanelDisplayOptions
		// 
		this._tableLayoutPanelDisplayOptions.AutoSize = true;
		this._tableLayoutPanelDisplayOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this._tableLayoutPanelDisplayOptions.ColumnCount = 1;
		this._tableLayoutPanelDisplayOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this._tableLayoutPanelDisplayOptions.Controls.Add(this._radioButtonNone, 0, 0);
		this._tableLayoutPanelDisplayOptions.Controls.Add(this._radioButtonPlus, 0, 1);
		this._tableLayoutPanelDisplayOptions.Controls.Add(this._radioButtonMinus, 0, 2);
		this._tableLayoutPanelDisplayOptions.Controls.Add(this._radioButtonBoth, 0, 3);
		this._tableLayoutPanelDisplayOptions.Controls.Add(this._checkBoxShowCap, 0, 5);
		this._tableLayoutPanelDisplayOptions.Location = new System.Drawing.Point(11, 29);
		this._tableLayoutPanelDisplayOptions.Name = "tableLayoutPanelDisplayOptions";
		this._tableLayoutPanelDisplayOptions.RowCount = 6;
		this._tableLayoutPanelDisplayOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this._tableLayoutPanelDisplayOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this._tableLayoutPanelDisplayOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this._tableLayoutPanelDisplayOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this._tableLayoutPanelDisplayOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
		this._tableLayoutPanelDisplayOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this._tableLayoutPanelDisplayOptions.Size = new System.Drawing.Size(180, 122);
		this._tableLayoutPanelDisplayOptions.TabIndex = 1;
		// 
		// _radioButtonNone
		// 
		this._radioButtonNone.AutoSize = true;
		this._radioButtonNone.Location = new System.Drawing.Point(3, 3);
		this._radioButtonNone.Name = "radioButtonNone";
		this._radioButtonNone.Size = new System.Drawing.Size(51, 17);
		this._radioButtonNone.TabIndex = 0;
		this._radioButtonNone.TabStop = true;
		this._radioButtonNone.Text = "&None";
		this._radioButtonNone.UseVisualStyleBackColor = true;
		this._radioButtonNone.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
		// 
		// _radioButtonPlus
		// 
		this._radioButtonPlus.AutoSize = true;
		this._radioButtonPlus.Location = new System.Drawing.Point(3, 26);
		this._radioButtonPlus.Name = "radioButtonPlus";
		this._radioButtonPlus.Size = new System.Drawing.Size(45, 17);
		this._radioButtonPlus.TabIndex = 1;
		this._radioButtonPlus.TabStop = true;
		this._radioButtonPlus.Text = "P&lus";
		this._radioButtonPlus.UseVisualStyleBackColor = true;
		this._radioButtonPlus.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
		// 
		// _radioButtonMinus
		// 
		this._radioButtonMinus.AutoSize = true;
		this._radioButtonMinus.Location = new System.Drawing.Point(3, 49);
		this._radioButtonMinus.Name = "radioButtonMinus";
		this._radioButtonMinus.Size = new System.Drawing.Size(53, 17);
		this._radioButtonMinus.TabIndex = 2;
		this._radioButtonMinus.TabStop = true;
		this._radioButtonMinus.Text = "&Minus";
		this._radioButtonMinus.UseVisualStyleBackColor = true;
		this._radioButtonMinus.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
		// 
		// _radioButtonBoth
		// 
		this._radioButtonBoth.AutoSize = true;
		this._radioButtonBoth.Location = new System.Drawing.Point(3, 72);
		this._radioButtonBoth.Name = "radioButtonBoth";
		this._radioButtonBoth.Size = new System.Drawing.Size(47, 17);
		this._radioButtonBoth.TabIndex = 3;
		this._radioButtonBoth.TabStop = true;
		this._radioButtonBoth.Text = "&Both";
		this._radioButtonBoth.UseVisualStyleBackColor = true;
		this._radioButtonBoth.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
		// 
		// _checkBoxShowCap
		// 
		this._checkBoxShowCap.AutoSize = true;
		this._checkBoxShowCap.Location = new System.Drawing.Point(3, 102);
		this._checkBoxShowCap.Name = "checkBoxShowCap";
		this._checkBoxShowCap.Size = new System.Drawing.Size(174, 17);
		this._checkBoxShowCap.TabIndex = 4;
		this._checkBoxShowCap.Text = "S&how caps on end of error bars";
		this._checkBoxShowCap.UseVisualStyleBackColor = true;
		this._checkBoxShowCap.CheckedChanged += new System.EventHandler(this.CheckBoxShowCap_CheckedChanged);
		// 
		// _tableLayoutPanelErrorValue
		// 
		this._tableLayoutPanelErrorValue.AutoSize = true;
		this._tableLayoutPanelErrorValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this._tableLayoutPanelErrorValue.ColumnCount = 4;
		this._tableLayoutPanelErrorValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this._tableLayoutPanelErrorValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this._tableLayoutPanelErrorValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this._tableLayoutPanelErrorValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
		this._tableLayoutPanelErrorValue.Controls.Add(this._textBoxStDev, 2, 2);
		this._tableLayoutPanelErrorValue.Controls.Add(this._radioButtonStError, 0, 3);
		this._tableLayoutPanelErrorValue.Controls.Add(this._radioButtonStDev, 0, 2);
		this._tableLayoutPanelErrorValue.Controls.Add(this._textBoxPercent, 2, 1);
		this._tableLayoutPanelErrorValue.Controls.Add(this._radioButtonPercent, 0, 1);
		this._tableLayoutPanelErrorValue.Controls.Add(this._textBoxFixedValue, 2, 0);
		this._tableLayoutPanelErrorValue.Controls.Add(this._radioButtonFixedValue, 0, 0);
		this._tableLayoutPanelErrorValue.Controls.Add(this._radioButtonCustom, 0, 5);
		this._tableLayoutPanelErrorValue.Controls.Add(this._textBoxCustomPlus, 2, 5);
		this._tableLayoutPanelErrorValue.Controls.Add(this._labelCustomPlus, 1, 5);
		this._tableLayoutPanelErrorValue.Controls.Add(this._labelCustomMinus, 1, 6);
		this._tableLayoutPanelErrorValue.Controls.Add(this._textBoxCustomMinus, 2, 6);
		this._tableLayoutPanelErrorValue.Dock = System.Windows.Forms.DockStyle.Fill;
		this._tableLayoutPanelErrorValue.Location = new System.Drawing.Point(11, 188);
		this._tableLayoutPanelErrorValue.Name = "tableLayoutPanelErrorValue";
		this._tableLayoutPanelErrorValue.RowCount = 8;
		this._tableLayoutPanelErrorValue.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this._tableLayoutPanelErrorValue.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this._tableLayoutPanelErrorValue.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this._tableLayoutPanelErrorValue.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this._tableLayoutPanelErrorValue.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
		this._tableLayoutPanelErrorValue.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this._tableLayoutPanelErrorValue.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this._tableLayoutPanelErrorValue.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this._tableLayoutPanelErrorValue.Size = new System.Drawing.Size(458, 281);
		this._tableLayoutPanelErrorValue.TabIndex = 3;
		// 
		// _textBoxStDev
		// 
		this._textBoxStDev.Location = new System.Drawing.Point(137, 46);
		this._textBoxStDev.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
		this._textBoxStDev.Name = "textBoxStDev";
		this._textBoxStDev.Size = new System.Drawing.Size(74, 20);
		this._textBoxStDev.TabIndex = 5;
		// 
		// _radioButtonStError
		// 
		this._radioButtonStError.AutoSize = true;
		this._tableLayoutPanelErrorValue.SetColumnSpan(this._radioButtonStError, 2);
		this._radioButtonStError.Location = new System.Drawing.Point(3, 72);
		this._radioButtonStError.Name = "radioButtonStError";
		this._radioButtonStError.Size = new System.Drawing.Size(92, 17);
		this._radioButtonStError.TabIndex = 6;
		this._radioButtonStError.TabStop = true;
		this._radioButtonStError.Text = "Standard &error";
		this._radioButtonStError.UseVisualStyleBackColor = true;
		this._radioButtonStError.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
		// 
		// _radioButtonStDev
		// 
		this._radioButtonStDev.AutoSize = true;
		this._tableLayoutPanelErrorValue.SetColumnSpan(this._radioButtonStDev, 2);
		this._radioButtonStDev.Location = new System.Drawing.Point(3, 49);
		this._radioButtonStDev.Name = "radioButtonStDev";
		this._radioButtonStDev.Size = new System.Drawing.Size(128, 17);
		this._radioButtonStDev.TabIndex = 4;
		this._radioButtonStDev.TabStop = true;
		this._radioButtonStDev.Text = "&Standard deviation(s):";
		this._radioButtonStDev.UseVisualStyleBackColor = true;
		this._radioButtonStDev.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
		// 
		// _textBoxPercent
		// 
		this._textBoxPercent.Location = new System.Drawing.Point(137, 23);
		this._textBoxPercent.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
		this._textBoxPercent.Name = "textBoxPercent";
		this._textBoxPercent.Size = new System.Drawing.Size(74, 20);
		this._textBoxPercent.TabIndex = 3;
		// 
		// _radioButtonPercent
		// 
		this._radioButtonPercent.AutoSize = true;
		this._tableLayoutPanelErrorValue.SetColumnSpan(this._radioButtonPercent, 2);
		this._radioButtonPercent.Location = new System.Drawing.Point(3, 26);
		this._radioButtonPercent.Name = "radioButtonPercent";
		this._radioButtonPercent.Size = new System.Drawing.Size(65, 17);
		this._radioButtonPercent.TabIndex = 2;
		this._radioButtonPercent.TabStop = true;
		this._radioButtonPercent.Text = "&Percent:";
		this._radioButtonPercent.UseVisualStyleBackColor = true;
		this._radioButtonPercent.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
		// 
		// _textBoxFixedValue
		// 
		this._textBoxFixedValue.Location = new System.Drawing.Point(137, 0);
		this._textBoxFixedValue.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
		this._textBoxFixedValue.Name = "textBoxFixedValue";
		this._textBoxFixedValue.Size = new System.Drawing.Size(74, 20);
		this._textBoxFixedValue.TabIndex = 1;
		// 
		// _radioButtonFixedValue
		// 
		this._radioButtonFixedValue.AutoSize = true;
		this._tableLayoutPanelErrorValue.SetColumnSpan(this._radioButtonFixedValue, 2);
		this._radioButtonFixedValue.Location = new System.Drawing.Point(3, 3);
		this._radioButtonFixedValue.Name = "radioButtonFixedValue";
		this._radioButtonFixedValue.Size = new System.Drawing.Size(53, 17);
		this._radioButtonFixedValue.TabIndex = 0;
		this._radioButtonFixedValue.TabStop = true;
		this._radioButtonFixedValue.Text = "&Fixed:";
		this._radioButtonFixedValue.UseVisualStyleBackColor = true;
		this._radioButtonFixedValue.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
		// 
		// _radioButtonCustom
		// 
		this._radioButtonCustom.AutoSize = true;
		this._radioButtonCustom.Location = new System.Drawing.Point(3, 102);
		this._radioButtonCustom.Name = "radioButtonCustom";
		this._radioButtonCustom.Size = new System.Drawing.Size(60, 17);
		this._radioButtonCustom.TabIndex = 7;
		this._radioButtonCustom.TabStop = true;
		this._radioButtonCustom.Text = "&Custom";
		this._radioButtonCustom.UseVisualStyleBackColor = true;
		this._radioButtonCustom.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
		// 
		// _textBoxCustomPlus
		// 
		this._textBoxCustomPlus.Dock = System.Windows.Forms.DockStyle.Fill;
		this._textBoxCustomPlus.Location = new System.Drawing.Point(137, 99);
		this._textBoxCustomPlus.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
		this._textBoxCustomPlus.Name = "textBoxCustomPlus";
		this._textBoxCustomPlus.Size = new System.Drawing.Size(281, 20);
		this._textBoxCustomPlus.TabIndex = 9;
		// 
		// _labelCustomPlus
		// 
		this._labelCustomPlus.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this._labelCustomPlus.AutoSize = true;
		this._labelCustomPlus.Location = new System.Drawing.Point(90, 104);
		this._labelCustomPlus.Margin = new System.Windows.Forms.Padding(24, 0, 3, 0);
		this._labelCustomPlus.Name = "labelCustomPlus";
		this._labelCustomPlus.Size = new System.Drawing.Size(30, 13);
		this._labelCustomPlus.TabIndex = 8;
		this._labelCustomPlus.Text = "Pl&us:";
		// 
		// _labelCustomMinus
		// 
		this._labelCustomMinus.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this._labelCustomMinus.AutoSize = true;
		this._labelCustomMinus.Location = new System.Drawing.Point(90, 125);
		this._labelCustomMinus.Margin = new System.Windows.Forms.Padding(24, 0, 3, 0);
		this._labelCustomMinus.Name = "labelCustomMinus";
		this._labelCustomMinus.Size = new System.Drawing.Size(38, 13);
		this._labelCustomMinus.TabIndex = 10;
		this._labelCustomMinus.Text = "M&inus:";
		// 
		// _textBoxCustomMinus
		// 
		this._textBoxCustomMinus.Dock = System.Windows.Forms.DockStyle.Fill;
		this._textBoxCustomMinus.Location = new System.Drawing.Point(137, 122);
		this._textBoxCustomMinus.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
		this._textBoxCustomMinus.Name = "textBoxCustomMinus";
		this._textBoxCustomMinus.Size = new System.Drawing.Size(281, 20);
		this._textBoxCustomMinus.TabIndex = 11;
		// 
		// ErrorBarOptionsPanel
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this._tableLayoutPanelMain);
		this.Name = "PanelChartSeriesErrorBars";
		this.Size = new System.Drawing.Size(480, 480);
		this._tableLayoutPanelMain.ResumeLayout(false);
		this._tableLayoutPanelMain.PerformLayout();
		this._tableLayoutPanelDisplayOptions.ResumeLayout(false);
		this._tableLayoutPanelDisplayOptions.PerformLayout();
		this._tableLayoutPanelErrorValue.ResumeLayout(false);
		this._tableLayoutPanelErrorValue.PerformLayout();
		this.ResumeLayout(false);

	}

	/// <summary>
	/// Both are set by Initialize and read by RefreshUI and Apply.
	/// </summary>
	private ISeries _series;
	private ErrorBarDirection _direction;
	/// <summary>
	/// Created in the constructor over the plain TextBox fields below.
	/// </summary>
	private DoubleTextBox _doubleTextBoxFixedValue;
	private DoubleTextBox _doubleTextBoxPercent;
	private DoubleTextBox _doubleTextBoxStDev;
	private FormulaValueTextBox _formulaValueTextBoxPlus;
	private FormulaValueTextBox _formulaValueTextBoxMinus;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelMain;
	private LineLabel _lineLabelErrorValue;
	private LineLabel _lineLabelDisplayOptions;
	private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelDisplayOptions;
	private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelErrorValue;
	private System.Windows.Forms.RadioButton _radioButtonNone;
	private System.Windows.Forms.RadioButton _radioButtonPlus;
	private System.Windows.Forms.RadioButton _radioButtonMinus;
	private System.Windows.Forms.RadioButton _radioButtonBoth;
	private System.Windows.Forms.CheckBox _checkBoxShowCap;
	private System.Windows.Forms.RadioButton _radioButtonFixedValue;
	private System.Windows.Forms.TextBox _textBoxFixedValue;
	private System.Windows.Forms.RadioButton _radioButtonPercent;
	private System.Windows.Forms.TextBox _textBoxPercent;
	private System.Windows.Forms.RadioButton _radioButtonStDev;
	private System.Windows.Forms.TextBox _textBoxStDev;
	private System.Windows.Forms.RadioButton _radioButtonCustom;
	private System.Windows.Forms.RadioButton _radioButtonStError;
	private System.Windows.Forms.TextBox _textBoxCustomPlus;
	private System.Windows.Forms.Label _labelCustomPlus;
	private System.Windows.Forms.TextBox _textBoxCustomMinus;
	private System.Windows.Forms.Label _labelCustomMinus;
}
