/*
 * Shows and edits the interior fill of a format target, as no fill, a pattern fill or a gradient
 * fill. SetTarget stores the target, passes it to a FillController that drives the solid color,
 * pattern color and pattern pickers, and asks the base to refresh the panel. UpdateControls reads
 * the interior and loads every control from it, and ApplyChange turns the control that raised a
 * change into a command built through InteriorCommandBuilder. The two share gradientStops and
 * pendingStopIndex. After a stop is added, deleted or modified, the next load selects the matching
 * stop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Commands;
using SpreadsheetGear.Shapes;
using FillTypes;
using FormatTargets;
using GradientModel;

internal class InteriorFillPanel : PanelBase
{
	/// <summary>
	/// Set by SetTarget. UpdateEnabledState, UpdateControls and ApplyChange dereference it
	/// directly, so SetTarget must be called before any of them.
	/// </summary>
	private InteriorTarget interiorTarget;

	private FillController fillController;

	private NumericEditor angleEditor;

	private NumericEditor stopPositionEditor;

	/// <summary>
	/// Filled with the current gradient's stops by UpdateControls and cleared when no gradient is
	/// defined. ApplyChange sends this same list back when the gradient radio is chosen or the
	/// gradient type changes.
	/// </summary>
	private List<GradientStopInfo> gradientStops;

	/// <summary>
	/// The stop index to select on the next UpdateControls, or -1 for none. UpdateControls resets
	/// it to -1 once it has loaded a gradient.
	/// </summary>
	private int pendingStopIndex;

	private IContainer components;

	private TableLayoutPanel tableLayoutPanelMain;

	private TableLayoutPanel tableLayoutPanelFillType;

	private FormatRadioButton radioButtonFillNone;

	private FormatRadioButton radioButtonFillPattern;

	private FormatRadioButton radioButtonFillGradient;

	private TableLayoutPanel tableLayoutPanelGradient;

	private TableLayoutPanel tableLayoutPanelGradientOptions;

	private Label labelGradientType;

	private ComboBox comboBoxGradientType;

	private Label labelGradientDirection;

	private Label labelGradientAngle;

	private NumericUpDown numericUpDownGradientAngle;

	private TableLayoutPanel tableLayoutPanelGradientStops;

	private ComboBox comboBoxGradientStops;

	private TableLayoutPanel tableLayoutPanelGradientStopButtons;

	private Button buttonGradientStopAdd;

	private Button buttonGradientStopDelete;

	private Label labelGradientStopColor;

	private ColorPicker colorPickerGradientStop;

	private Label labelGradientStopPosition;

	private NumericUpDown numericUpDownGradientStopPosition;

	private LineLabel lineLabelGradientStops;

	private LineLabel lineLabelGradientOptions;

	private TableLayoutPanel tableLayoutPanelPattern;

	private Label labelColor;

	private LineLabel lineLabelPatternOptions;

	private ColorPicker colorPickerColor;

	private Label labelGradientPreset;

	private GradientPresetPicker gradientPresetPicker;

	private GradientDirectionPicker gradientDirectionPicker;

	private PatternPicker patternPicker;

	private ColorPicker colorPickerPatternColor;

	private Label labelPatternColor;

	private Label labelPattern;

	public InteriorFillPanel()
		: this(null)
	{
	}

	internal InteriorFillPanel(FormatDialog dialog)
		: base(dialog)
	{
		InitializeComponent();
		AdjustControls();
		// The controller gets the selectors of the solid color, pattern color and pattern pickers,
		// so those three controls are handled by it rather than by this panel's own change
		// handlers.
		fillController = new FillController(base.GetDialog(), this, this.colorPickerColor.GetColorSelector(), this.colorPickerPatternColor.GetColorSelector(), this.patternPicker.GetPatternSelector(), false);
		// SelectedGradientType parses the combo's text back, so the texts loaded here must be the
		// ones FormatControlHelper can parse.
		FormatControlHelper.FillList(this.comboBoxGradientType, FormatControlHelper.GetCellTexts(FormatControlHelper.GradientTypeListCells));
		// A gradient stop needs a concrete color, so automatic and none are turned off for the
		// stop color picker.
		this.colorPickerGradientStop.SetAllowAutomatic(false);
		this.colorPickerGradientStop.SetAllowNone(false);
		angleEditor = CreateNumericEditor(numericUpDownGradientAngle, NumericEditKind.Number, 0.0, 360.0);
		// The position is edited as a percentage from 0 to 100, while the gradient stores a
		// fraction; StopPosition and UpdateControls convert between the two.
		stopPositionEditor = CreateNumericEditor(this.numericUpDownGradientStopPosition, NumericEditKind.Number, 0.0, 100.0);
		pendingStopIndex = -1;
		gradientStops = new List<GradientStopInfo>();
	}

	internal override void UpdateEnabledState()
	{
		base.Enabled = interiorTarget.IsEnabled();
	}

	internal void SetTarget(InteriorTarget target)
	{
		interiorTarget = target;
		fillController.SetTarget(target);
		base.UpdatePanel();
	}

	internal override void UpdateControls()
	{
		// Stays Mixed when the target has no interior, and then every fill-type radio is left
		// unchecked.
		FillKind fillKind = FillKind.Mixed;
		if (interiorTarget.HasInterior())
		{
			IInterior interior = interiorTarget.GetInterior();
			Pattern pattern = interior.Pattern;
			bool patternDefined = interior.PatternDefined;
			switch (pattern)
			{
			// Pattern.None counts as no fill only when PatternDefined is set. An undefined pattern
			// falls through to the Pattern kind.
			case Pattern.None:
				if (patternDefined)
				{
					fillKind = FillKind.None;
				}
				else
				{
					fillKind = FillKind.Pattern;
				}
				break;
			case Pattern.LinearGradient:
			case Pattern.RectangularGradient:
				{
					fillKind = FillKind.Gradient;
					// The interior must also implement IGradientFillSource, or the cast yields
					// null and the next call fails.
					GradientFillInfo gradientFill = (interior as IGradientFillSource).GetGradientFill();
					bool flag = pattern == Pattern.LinearGradient;
					bool gradientDefined = interior.GradientDefined;
					PresetGradientType value;
					bool enabled;
					FillGradientType type;
					bool enabled2;
					FillGradientDirection gradientDirection;
					GradientDirectionMode mode;
					bool gradientDirectionEnabled;
					double num;
					bool enabled3;
					int num2;
					bool enabled4;
					bool enabled5;
					bool enabled6;
					bool value2;
					double num3;
					bool enabled7;
					GradientStopColor gradientStop;
					// The values are first worked out into locals, then pushed into the controls
					// further down, with gradientDefined choosing between setting a value and
					// clearing the control.
					if (gradientDefined)
					{
						gradientFill.GetStops(gradientStops);
						int count = gradientStops.Count;
						List<string> list = new List<string>(count);
						for (int i = 0; i < count; i++)
						{
							// Labels are 1-based, so three stops show as "Stop 1" to "Stop 3",
							// while the combo index stays 0-based.
							list.Add("Stop " + (i + 1));
						}
						FormatControlHelper.SetListItems(comboBoxGradientStops, list);
						value = GradientPresets.FindPreset(gradientStops);
						enabled = true;
						type = ((!flag) ? FillGradientType.Rectangle : FillGradientType.Linear);
						enabled2 = true;
						gradientDirection = gradientFill.GetDirection();
						// Linear gradients are set by angle and rectangular ones by direction, so
						// the angle editor is enabled only for linear fills.
						mode = ((!flag) ? GradientDirectionMode.Direction : GradientDirectionMode.Angle);
						gradientDirectionEnabled = true;
						double value3;
						if (flag)
						{
							value3 = gradientFill.GetAngle();
						}
						else
						{
							value3 = 0.0;
						}
						num = value3;
						enabled3 = flag;
						// A pending index from ApplyChange wins over the combo's own selection,
						// and the result is clamped to the stop range. For example, with 3 stops
						// an index of 5 becomes 2 and an index of -1 becomes 0.
						int num4 = ((pendingStopIndex != -1) ? pendingStopIndex : SelectedStopIndex);
						enabled4 = true;
						if (num4 < 0)
						{
							num4 = 0;
						}
						else if (num4 >= count)
						{
							num4 = count - 1;
						}
						num2 = num4;
						// Add is enabled below 10 stops and Delete above 2, so these buttons keep
						// a gradient between 2 and 10 stops.
						enabled5 = count < 10;
						enabled6 = count > 2;
						gradientStop = gradientFill.GetStopColor(num2);
						double value4 = gradientFill.GetStopPosition(num2);
						value2 = true;
						num3 = value4;
						enabled7 = true;
					}
					else
					{
						// With no gradient defined, the controls are cleared and most are
						// disabled. The preset picker and type combo stay enabled, so a gradient
						// can still be started from them.
						value = default(PresetGradientType);
						enabled = true;
						type = FillGradientType.Linear;
						enabled2 = true;
						gradientDirection = FillGradientDirection.TopLeft;
						mode = GradientDirectionMode.Angle;
						gradientDirectionEnabled = false;
						num = 0.0;
						enabled3 = false;
						num2 = 0;
						enabled4 = false;
						enabled5 = false;
						enabled6 = false;
						num3 = 0.0;
						value2 = false;
						gradientStop = null;
						enabled7 = false;
						gradientStops.Clear();
					}
					this.gradientPresetPicker.SetColorSource(ColorSource);
					this.labelGradientPreset.Enabled = (this.gradientPresetPicker.Enabled = enabled);
					if (gradientDefined)
					{
						this.gradientPresetPicker.SetPreset(value);
					}
					else
					{
						this.gradientPresetPicker.ClearPreset();
					}
					labelGradientType.Enabled = (this.comboBoxGradientType.Enabled = enabled2);
					if (gradientDefined)
					{
						this.comboBoxGradientType.Text = FormatControlHelper.GetGradientTypeText(type);
					}
					else
					{
						this.comboBoxGradientType.SelectedIndex = -1;
					}
					// The picker is configured with the mode, type and stops before SetAngle or
					// SetDirection is called, so it knows which kind of value to show.
					this.gradientDirectionPicker.Configure(ColorSource, mode, type, gradientStops);
					labelGradientDirection.Enabled = (this.gradientDirectionPicker.Enabled = gradientDirectionEnabled);
					if (gradientDefined)
					{
						switch (mode)
						{
						case GradientDirectionMode.Angle:
							this.gradientDirectionPicker.SetAngle(num);
							break;
						case GradientDirectionMode.Direction:
							this.gradientDirectionPicker.SetDirection(gradientDirection);
							break;
						}
					}
					else
					{
						this.gradientDirectionPicker.ClearSelection();
					}
					labelGradientAngle.Enabled = (numericUpDownGradientAngle.Enabled = enabled3);
					if (gradientDefined)
					{
						angleEditor.SetText(num.ToString());
					}
					else
					{
						angleEditor.SetText("");
					}
					comboBoxGradientStops.Enabled = enabled4;
					if (gradientDefined)
					{
						comboBoxGradientStops.SelectedIndex = num2;
					}
					else
					{
						comboBoxGradientStops.SelectedIndex = -1;
					}
					buttonGradientStopAdd.Enabled = enabled5;
					buttonGradientStopDelete.Enabled = enabled6;
					labelGradientStopPosition.Enabled = (numericUpDownGradientStopPosition.Enabled = value2);
					if (gradientDefined)
					{
						// The fraction is shown as a percentage, for example 0.25 becomes "25".
						stopPositionEditor.SetText((num3 * 100.0).ToString());
					}
					else
					{
						stopPositionEditor.SetText("");
					}
					labelGradientStopColor.Enabled = (this.colorPickerGradientStop.Enabled = enabled7);
					this.colorPickerGradientStop.SetColorSource(ColorSource, false);
					if (gradientDefined)
					{
						this.colorPickerGradientStop.SetColor(gradientStop);
					}
					else
					{
						this.colorPickerGradientStop.ClearColor();
					}
					((ValueEditor)angleEditor).AcceptValue();
					((ValueEditor)stopPositionEditor).AcceptValue();
					pendingStopIndex = -1;
					break;
				}
			default:
				fillKind = FillKind.Pattern;
				break;
			}
		}
		// For the Mixed case, false is passed as the third argument for all three radios.
		bool flag2 = fillKind != FillKind.Mixed;
		FormatControlHelper.SetRadioState(radioButtonFillNone, fillKind == FillKind.None, flag2);
		FormatControlHelper.SetRadioState(radioButtonFillPattern, fillKind == FillKind.Pattern, flag2);
		FormatControlHelper.SetRadioState(radioButtonFillGradient, fillKind == FillKind.Gradient, flag2);
		// Runs after the radios are set, because it reads the fill kind back from them.
		UpdateFillLayout();
	}

	internal override void ApplyChange(object source)
	{
		// Without an interior no command is built and nothing changes.
		if (interiorTarget.HasInterior())
		{
			interiorTarget.CreateCommand(out Command command, out InteriorCommandBuilder builder);
			switch (SelectedFillKind)
			{
			case FillKind.None:
				builder.SetNoFill();
				break;
			case FillKind.Pattern:
				builder.SetPatternFill();
				break;
			case FillKind.Gradient:
				// Choosing the gradient radio reuses the last loaded stops as a custom gradient
				// when there are any, and otherwise asks for the default gradient.
				if (source == radioButtonFillGradient)
				{
					if (gradientStops.Count > 0)
					{
						builder.SetGradient(GradientAction.Custom, GradientChange.None, SelectedGradientType, SelectedDirection, GradientAngle, gradientStops);
					}
					else
					{
						builder.SetGradient(GradientAction.Default);
					}
				}
				else if (source == this.gradientPresetPicker)
				{
					builder.SetGradient(GradientAction.Preset, SelectedPreset);
				}
				else if (source == comboBoxGradientType || source == this.gradientDirectionPicker || source == numericUpDownGradientAngle)
				{
					// Type, direction and angle edits all use Update. The change flags mark which
					// arguments carry real values, and the others keep these placeholders.
					GradientAction action = GradientAction.Update;
					GradientChange change = GradientChange.None;
					FillGradientType gradientType = FillGradientType.Linear;
					FillGradientDirection direction = FillGradientDirection.TopLeft;
					double angle = 0.0;
					List<GradientStopInfo> stops = null;
					if (source == comboBoxGradientType)
					{
						// A type change also sends the stops and resets the geometry: Linear gets
						// an angle of 90, and Rectangle gets the TopLeft direction.
						change |= GradientChange.Type | GradientChange.Stops;
						stops = gradientStops;
						gradientType = SelectedGradientType;
						switch (gradientType)
						{
						case FillGradientType.Linear:
							angle = 90.0;
							change |= GradientChange.Angle;
							break;
						case FillGradientType.Rectangle:
							direction = FillGradientDirection.TopLeft;
							change |= GradientChange.Direction;
							break;
						}
					}
					else if (source == gradientDirectionPicker)
					{
						switch (gradientDirectionPicker.GetMode())
						{
						case GradientDirectionMode.Angle:
							angle = DirectionAngle;
							change |= GradientChange.Angle;
							break;
						case GradientDirectionMode.Direction:
							direction = SelectedDirection;
							change |= GradientChange.Direction;
							break;
						}
					}
					else
					{
						angle = GradientAngle;
						change |= GradientChange.Angle;
					}
					builder.SetGradient(action, change, gradientType, direction, angle, stops);
				}
				else if (source == buttonGradientStopAdd || source == buttonGradientStopDelete || source == numericUpDownGradientStopPosition || source == colorPickerGradientStop)
				{
					GradientAction action;
					GradientChange change = GradientChange.None;
					// Index, position and color are read together from the current controls, so
					// every stop action passes the whole current stop.
					int index = SelectedStopIndex;
					double position = StopPosition;
					ColorSelection color = SelectedStopColor;
					if (source == buttonGradientStopAdd)
					{
						action = GradientAction.AddStop;
						// The new stop goes after the selected one and is selected next. With stop
						// 1 selected, index and pendingStopIndex both become 2.
						pendingStopIndex = ++index;
					}
					else if (source == buttonGradientStopDelete)
					{
						action = GradientAction.DeleteStop;
						// After a delete, the previous stop is selected. Deleting stop 0 gives -1,
						// which is the "none" value, so the combo's own selection is used instead.
						pendingStopIndex = index - 1;
					}
					else if (source == numericUpDownGradientStopPosition)
					{
						action = GradientAction.ModifyStop;
						change |= GradientChange.StopPosition;
					}
					else
					{
						action = GradientAction.ModifyStop;
						change |= GradientChange.StopColor;
					}
					builder.SetGradient(action, change, index, position, color);
				}
				break;
			}
			// On success, a stop modification takes the stop index the builder reports as the one
			// to select. On failure, the panel is reloaded from the target, so the controls show
			// the stored state again.
			if (base.ExecuteCommand(command))
			{
				if (builder.GetAction() == GradientAction.ModifyStop)
				{
					pendingStopIndex = builder.GetStopIndex();
				}
			}
			else
			{
				UpdatePanel();
			}
		}
	}

	internal override string StatusText
	{
		get
		{
			return "Select interior options";
		}
	}

	/// <summary>
	/// The radios are checked in order, and Mixed is returned when none of them is checked.
	/// </summary>
	private FillKind SelectedFillKind
	{
		get
		{
			if (radioButtonFillNone.Checked)
			{
				return FillKind.None;
			}
			if (radioButtonFillPattern.Checked)
			{
				return FillKind.Pattern;
			}
			if (radioButtonFillGradient.Checked)
			{
				return FillKind.Gradient;
			}
			return FillKind.Mixed;
		}
	}

	private double GradientAngle
	{
		get
		{
			return angleEditor.GetValue();
		}
	}

	/// <summary>
	/// Returns 0 when the picker is in direction mode.
	/// </summary>
	private double DirectionAngle
	{
		get
		{
			if (this.gradientDirectionPicker.GetMode() == GradientDirectionMode.Angle)
			{
				return this.gradientDirectionPicker.GetAngle();
			}
			return 0.0;
		}
	}

	private FillGradientDirection SelectedDirection
	{
		get
		{
			if (this.gradientDirectionPicker.GetMode() == GradientDirectionMode.Direction)
			{
				return this.gradientDirectionPicker.GetDirection();
			}
			return FillGradientDirection.TopLeft;
		}
	}

	private FillGradientType SelectedGradientType
	{
		get
		{
			return FormatControlHelper.ParseGradientType(comboBoxGradientType.Text);
		}
	}

	private PresetGradientType SelectedPreset
	{
		get
		{
			return this.gradientPresetPicker.GetPreset();
		}
	}

	private ColorSelection SelectedStopColor
	{
		get
		{
			return this.colorPickerGradientStop.GetColor();
		}
	}

	private int SelectedStopIndex
	{
		get
		{
			return comboBoxGradientStops.SelectedIndex;
		}
	}

	/// <summary>
	/// Converts the percentage to a fraction clamped to 0..1. For example, 150 becomes 1.5 and is
	/// clamped to 1.0.
	/// </summary>
	private double StopPosition
	{
		get
		{
			double num = stopPositionEditor.GetValue() / 100.0;
			if (num < 0.0)
			{
				num = 0.0;
			}
			else if (num > 1.0)
			{
				num = 1.0;
			}
			return num;
		}
	}

	private ThemeColorSource ColorSource
	{
		get
		{
			// The as cast gives null when the owner's color source is not a ThemeColorSource.
			return base.GetOwner().GetColorSource() as ThemeColorSource;
		}
	}

	/// <summary>
	/// Shows only the options panel for the chosen kind and gives its column the full 100 percent
	/// width. For None or Mixed, both panels are hidden and the column widths are left as they
	/// were.
	/// </summary>
	private void UpdateFillLayout()
	{
		tableLayoutPanelMain.SuspendLayout();
		bool flag = false;
		bool flag2 = false;
		switch (SelectedFillKind)
		{
		case FillKind.Pattern:
			flag = true;
			break;
		case FillKind.Gradient:
			flag2 = true;
			break;
		}
		// Visibility is assigned only when it differs, which avoids needless layout work.
		if (this.tableLayoutPanelPattern.Visible != flag)
		{
			this.tableLayoutPanelPattern.Visible = flag;
		}
		if (tableLayoutPanelGradient.Visible != flag2)
		{
			tableLayoutPanelGradient.Visible = flag2;
		}
		if (flag)
		{
			tableLayoutPanelMain.ColumnStyles[2].Width = 0f;
			tableLayoutPanelMain.ColumnStyles[1].Width = 100f;
		}
		else if (flag2)
		{
			tableLayoutPanelMain.ColumnStyles[1].Width = 0f;
			tableLayoutPanelMain.ColumnStyles[2].Width = 100f;
		}
		tableLayoutPanelMain.ResumeLayout();
	}

	private void button_Click(object sender, EventArgs e)
	{
		base.OnControlChanged(sender);
	}

	/// <summary>
	/// CheckedChanged fires on both the radio being cleared and the one being set. Forwarding only
	/// the checked one gives one change per switch.
	/// </summary>
	private void radioButtonFillType_CheckedChanged(object sender, EventArgs e)
	{
		if (((FormatRadioButton)sender).Checked)
		{
			base.OnControlChanged(sender);
		}
	}

	private void picker_ValueChanged(object sender, EventArgs e)
	{
		base.OnControlChanged(sender);
	}

	/// <summary>
	/// Picking a stop changes nothing in the document; it only reloads the panel to show that
	/// stop's position and color. The reload is skipped while the panel is updating, because
	/// UpdateControls sets this selection itself.
	/// </summary>
	private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (sender == comboBoxGradientStops)
		{
			if (!base.IsUpdating())
			{
				UpdatePanel();
			}
		}
		else
		{
			base.OnControlChanged(sender);
		}
	}

	/// <summary>
	/// The two numeric boxes get a uniform margin of 3 on each side.
	/// </summary>
	protected override void AdjustControls()
	{
		base.AdjustControls();
		Padding marginSansMouseDownOffset = new Padding(3);
		base.SetControlMargin(numericUpDownGradientAngle, marginSansMouseDownOffset);
		base.SetControlMargin(this.numericUpDownGradientStopPosition, marginSansMouseDownOffset);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the layout. The main table has fill-type radios in column 0, pattern options in
	/// column 1 and gradient options in column 2, with the last two starting at 50 percent each
	/// until UpdateFillLayout swaps the widths. The radios, both combos, the gradient pickers, the
	/// stop color picker and both stop buttons are wired to this panel's handlers. The two numeric
	/// boxes get no handler here and are wrapped in editors by the constructor. The angle box steps
	/// by 10 up to 360.
	/// </summary>
	private void InitializeComponent()
	{
		tableLayoutPanelMain = new TableLayoutPanel();
		tableLayoutPanelFillType = new TableLayoutPanel();
		radioButtonFillNone = new FormatRadioButton();
		radioButtonFillPattern = new FormatRadioButton();
		radioButtonFillGradient = new FormatRadioButton();
		tableLayoutPanelGradient = new TableLayoutPanel();
		tableLayoutPanelGradientOptions = new TableLayoutPanel();
		labelGradientType = new Label();
		this.comboBoxGradientType = new ComboBox();
		labelGradientDirection = new Label();
		labelGradientAngle = new Label();
		numericUpDownGradientAngle = new NumericUpDown();
		this.labelGradientPreset = new Label();
		this.gradientPresetPicker = new GradientPresetPicker();
		this.gradientDirectionPicker = new GradientDirectionPicker();
		tableLayoutPanelGradientStops = new TableLayoutPanel();
		this.labelGradientStopColor = new Label();
		this.colorPickerGradientStop = new ColorPicker();
		labelGradientStopPosition = new Label();
		this.numericUpDownGradientStopPosition = new NumericUpDown();
		this.lineLabelGradientStops = new LineLabel();
		this.tableLayoutPanelGradientStopButtons = new TableLayoutPanel();
		comboBoxGradientStops = new ComboBox();
		this.buttonGradientStopAdd = new Button();
		this.buttonGradientStopDelete = new Button();
		lineLabelGradientOptions = new LineLabel();
		this.tableLayoutPanelPattern = new TableLayoutPanel();
		this.patternPicker = new PatternPicker();
		this.colorPickerPatternColor = new ColorPicker();
		this.labelColor = new Label();
		this.lineLabelPatternOptions = new LineLabel();
		this.colorPickerColor = new ColorPicker();
		this.labelPatternColor = new Label();
		this.labelPattern = new Label();
		tableLayoutPanelMain.SuspendLayout();
		tableLayoutPanelFillType.SuspendLayout();
		tableLayoutPanelGradient.SuspendLayout();
		tableLayoutPanelGradientOptions.SuspendLayout();
		((ISupportInitialize)numericUpDownGradientAngle).BeginInit();
		tableLayoutPanelGradientStops.SuspendLayout();
		((ISupportInitialize)this.numericUpDownGradientStopPosition).BeginInit();
		this.tableLayoutPanelGradientStopButtons.SuspendLayout();
		this.tableLayoutPanelPattern.SuspendLayout();
		SuspendLayout();
		tableLayoutPanelMain.ColumnCount = 3;
		tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
		tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
		tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
		tableLayoutPanelMain.Controls.Add(tableLayoutPanelFillType, 0, 0);
		tableLayoutPanelMain.Controls.Add(tableLayoutPanelGradient, 2, 0);
		tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelPattern, 1, 0);
		tableLayoutPanelMain.Dock = DockStyle.Fill;
		tableLayoutPanelMain.Location = new Point(0, 0);
		tableLayoutPanelMain.Margin = new Padding(0);
		tableLayoutPanelMain.Name = "tableLayoutPanelMain";
		tableLayoutPanelMain.Padding = new Padding(8, 5, 8, 8);
		tableLayoutPanelMain.RowCount = 1;
		tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		tableLayoutPanelMain.Size = new Size(680, 480);
		tableLayoutPanelMain.TabIndex = 0;
		tableLayoutPanelFillType.AutoSize = true;
		tableLayoutPanelFillType.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		tableLayoutPanelFillType.ColumnCount = 1;
		tableLayoutPanelFillType.ColumnStyles.Add(new ColumnStyle());
		tableLayoutPanelFillType.Controls.Add(radioButtonFillNone, 0, 0);
		tableLayoutPanelFillType.Controls.Add(radioButtonFillPattern, 0, 1);
		tableLayoutPanelFillType.Controls.Add(radioButtonFillGradient, 0, 2);
		tableLayoutPanelFillType.Location = new Point(11, 8);
		tableLayoutPanelFillType.Name = "tableLayoutPanelFillType";
		tableLayoutPanelFillType.RowCount = 3;
		tableLayoutPanelFillType.RowStyles.Add(new RowStyle());
		tableLayoutPanelFillType.RowStyles.Add(new RowStyle());
		tableLayoutPanelFillType.RowStyles.Add(new RowStyle());
		tableLayoutPanelFillType.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
		tableLayoutPanelFillType.Size = new Size(71, 69);
		tableLayoutPanelFillType.TabIndex = 0;
		radioButtonFillNone.AutoSize = true;
		radioButtonFillNone.Location = new Point(3, 3);
		radioButtonFillNone.Name = "radioButtonFillNone";
		radioButtonFillNone.Size = new Size(51, 17);
		radioButtonFillNone.TabIndex = 0;
		radioButtonFillNone.TabStop = true;
		radioButtonFillNone.Text = "&None";
		radioButtonFillNone.UseVisualStyleBackColor = true;
		radioButtonFillNone.CheckedChanged += new EventHandler(radioButtonFillType_CheckedChanged);
		radioButtonFillPattern.AutoSize = true;
		radioButtonFillPattern.Location = new Point(3, 26);
		radioButtonFillPattern.Name = "radioButtonFillPattern";
		radioButtonFillPattern.Size = new Size(59, 17);
		radioButtonFillPattern.TabIndex = 1;
		radioButtonFillPattern.TabStop = true;
		radioButtonFillPattern.Text = "&Pattern";
		radioButtonFillPattern.UseVisualStyleBackColor = true;
		radioButtonFillPattern.CheckedChanged += new EventHandler(radioButtonFillType_CheckedChanged);
		radioButtonFillGradient.AutoSize = true;
		radioButtonFillGradient.Location = new Point(3, 49);
		radioButtonFillGradient.Name = "radioButtonFillGradient";
		radioButtonFillGradient.Size = new Size(65, 17);
		radioButtonFillGradient.TabIndex = 2;
		radioButtonFillGradient.TabStop = true;
		radioButtonFillGradient.Text = "&Gradient";
		radioButtonFillGradient.UseVisualStyleBackColor = true;
		radioButtonFillGradient.CheckedChanged += new EventHandler(radioButtonFillType_CheckedChanged);
		tableLayoutPanelGradient.ColumnCount = 2;
		tableLayoutPanelGradient.ColumnStyles.Add(new ColumnStyle());
		tableLayoutPanelGradient.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		tableLayoutPanelGradient.Controls.Add(tableLayoutPanelGradientOptions, 0, 1);
		tableLayoutPanelGradient.Controls.Add(tableLayoutPanelGradientStops, 0, 7);
		tableLayoutPanelGradient.Controls.Add(this.lineLabelGradientStops, 0, 3);
		tableLayoutPanelGradient.Controls.Add(this.tableLayoutPanelGradientStopButtons, 0, 5);
		tableLayoutPanelGradient.Controls.Add(lineLabelGradientOptions, 0, 0);
		tableLayoutPanelGradient.Dock = DockStyle.Fill;
		tableLayoutPanelGradient.Location = new Point(381, 8);
		tableLayoutPanelGradient.Name = "tableLayoutPanelGradient";
		tableLayoutPanelGradient.RowCount = 8;
		tableLayoutPanelGradient.RowStyles.Add(new RowStyle());
		tableLayoutPanelGradient.RowStyles.Add(new RowStyle());
		tableLayoutPanelGradient.RowStyles.Add(new RowStyle(SizeType.Absolute, 5f));
		tableLayoutPanelGradient.RowStyles.Add(new RowStyle());
		tableLayoutPanelGradient.RowStyles.Add(new RowStyle(SizeType.Absolute, 5f));
		tableLayoutPanelGradient.RowStyles.Add(new RowStyle());
		tableLayoutPanelGradient.RowStyles.Add(new RowStyle(SizeType.Absolute, 5f));
		tableLayoutPanelGradient.RowStyles.Add(new RowStyle());
		tableLayoutPanelGradient.Size = new Size(288, 461);
		tableLayoutPanelGradient.TabIndex = 2;
		tableLayoutPanelGradientOptions.AutoSize = true;
		tableLayoutPanelGradientOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		tableLayoutPanelGradientOptions.ColumnCount = 2;
		tableLayoutPanelGradientOptions.ColumnStyles.Add(new ColumnStyle());
		tableLayoutPanelGradientOptions.ColumnStyles.Add(new ColumnStyle());
		tableLayoutPanelGradientOptions.Controls.Add(labelGradientType, 0, 1);
		tableLayoutPanelGradientOptions.Controls.Add(this.comboBoxGradientType, 1, 1);
		tableLayoutPanelGradientOptions.Controls.Add(labelGradientDirection, 0, 2);
		tableLayoutPanelGradientOptions.Controls.Add(labelGradientAngle, 0, 3);
		tableLayoutPanelGradientOptions.Controls.Add(numericUpDownGradientAngle, 1, 3);
		tableLayoutPanelGradientOptions.Controls.Add(this.labelGradientPreset, 0, 0);
		tableLayoutPanelGradientOptions.Controls.Add(this.gradientPresetPicker, 1, 0);
		tableLayoutPanelGradientOptions.Controls.Add(this.gradientDirectionPicker, 1, 2);
		tableLayoutPanelGradientOptions.Location = new Point(3, 24);
		tableLayoutPanelGradientOptions.Name = "tableLayoutPanelGradientOptions";
		tableLayoutPanelGradientOptions.RowCount = 4;
		tableLayoutPanelGradientOptions.RowStyles.Add(new RowStyle());
		tableLayoutPanelGradientOptions.RowStyles.Add(new RowStyle());
		tableLayoutPanelGradientOptions.RowStyles.Add(new RowStyle());
		tableLayoutPanelGradientOptions.RowStyles.Add(new RowStyle());
		tableLayoutPanelGradientOptions.Size = new Size(184, 107);
		tableLayoutPanelGradientOptions.TabIndex = 1;
		labelGradientType.Anchor = AnchorStyles.Left;
		labelGradientType.AutoSize = true;
		labelGradientType.Location = new Point(3, 34);
		labelGradientType.Name = "labelGradientType";
		labelGradientType.Size = new Size(34, 13);
		labelGradientType.TabIndex = 2;
		labelGradientType.Text = "T&ype:";
		this.comboBoxGradientType.DropDownStyle = ComboBoxStyle.DropDownList;
		this.comboBoxGradientType.FormattingEnabled = true;
		this.comboBoxGradientType.Location = new Point(61, 30);
		this.comboBoxGradientType.Name = "comboBoxGradientType";
		this.comboBoxGradientType.Size = new Size(100, 21);
		this.comboBoxGradientType.TabIndex = 3;
		this.comboBoxGradientType.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
		labelGradientDirection.Anchor = AnchorStyles.Left;
		labelGradientDirection.AutoSize = true;
		labelGradientDirection.Location = new Point(3, 61);
		labelGradientDirection.Name = "labelGradientDirection";
		labelGradientDirection.Size = new Size(52, 13);
		labelGradientDirection.TabIndex = 4;
		labelGradientDirection.Text = "&Direction:";
		labelGradientAngle.Anchor = AnchorStyles.Left;
		labelGradientAngle.AutoSize = true;
		labelGradientAngle.Location = new Point(3, 87);
		labelGradientAngle.Name = "labelGradientAngle";
		labelGradientAngle.Size = new Size(37, 13);
		labelGradientAngle.TabIndex = 6;
		labelGradientAngle.Text = "Angl&e:";
		numericUpDownGradientAngle.Increment = new decimal(new int[4] { 10, 0, 0, 0 });
		numericUpDownGradientAngle.Location = new Point(61, 84);
		numericUpDownGradientAngle.Maximum = new decimal(new int[4] { 360, 0, 0, 0 });
		numericUpDownGradientAngle.Name = "numericUpDownGradientAngle";
		numericUpDownGradientAngle.Size = new Size(52, 20);
		numericUpDownGradientAngle.TabIndex = 7;
		this.labelGradientPreset.Anchor = AnchorStyles.Left;
		this.labelGradientPreset.AutoSize = true;
		this.labelGradientPreset.Location = new Point(3, 7);
		this.labelGradientPreset.Name = "labelGradientPreset";
		this.labelGradientPreset.Size = new Size(33, 13);
		this.labelGradientPreset.TabIndex = 0;
		this.labelGradientPreset.Text = "Style:";
		this.gradientPresetPicker.Location = new Point(61, 3);
		this.gradientPresetPicker.Name = "gradientPresetPicker";
		this.gradientPresetPicker.Size = new Size(120, 21);
		this.gradientPresetPicker.TabIndex = 1;
		this.gradientPresetPicker.Text = "gradientPresetPickerDropDown1";
		this.gradientPresetPicker.AddPresetChanged(new EventHandler(picker_ValueChanged));
		this.gradientDirectionPicker.Location = new Point(61, 57);
		this.gradientDirectionPicker.Name = "gradientDirectionPicker";
		this.gradientDirectionPicker.Size = new Size(120, 21);
		this.gradientDirectionPicker.TabIndex = 5;
		this.gradientDirectionPicker.Text = "gradientDirectionPickerDropDown1";
		this.gradientDirectionPicker.AddDirectionChanged(new EventHandler(picker_ValueChanged));
		tableLayoutPanelGradientStops.AutoSize = true;
		tableLayoutPanelGradientStops.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		tableLayoutPanelGradientStops.ColumnCount = 4;
		tableLayoutPanelGradientStops.ColumnStyles.Add(new ColumnStyle());
		tableLayoutPanelGradientStops.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
		tableLayoutPanelGradientStops.ColumnStyles.Add(new ColumnStyle());
		tableLayoutPanelGradientStops.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
		tableLayoutPanelGradientStops.Controls.Add(this.labelGradientStopColor, 0, 1);
		tableLayoutPanelGradientStops.Controls.Add(this.colorPickerGradientStop, 2, 1);
		tableLayoutPanelGradientStops.Controls.Add(labelGradientStopPosition, 0, 0);
		tableLayoutPanelGradientStops.Controls.Add(this.numericUpDownGradientStopPosition, 2, 0);
		tableLayoutPanelGradientStops.Location = new Point(3, 208);
		tableLayoutPanelGradientStops.Name = "tableLayoutPanelGradientStops";
		tableLayoutPanelGradientStops.RowCount = 2;
		tableLayoutPanelGradientStops.RowStyles.Add(new RowStyle());
		tableLayoutPanelGradientStops.RowStyles.Add(new RowStyle());
		tableLayoutPanelGradientStops.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
		tableLayoutPanelGradientStops.Size = new Size(195, 53);
		tableLayoutPanelGradientStops.TabIndex = 4;
		this.labelGradientStopColor.Anchor = AnchorStyles.Left;
		this.labelGradientStopColor.AutoSize = true;
		this.labelGradientStopColor.Location = new Point(3, 33);
		this.labelGradientStopColor.Name = "labelGradientStopColor";
		this.labelGradientStopColor.Size = new Size(34, 13);
		this.labelGradientStopColor.TabIndex = 2;
		this.labelGradientStopColor.Text = "&Color:";
		this.colorPickerGradientStop.Dock = DockStyle.Fill;
		this.colorPickerGradientStop.Location = new Point(64, 29);
		this.colorPickerGradientStop.Name = "colorPickerGradientStop";
		this.colorPickerGradientStop.Size = new Size(120, 21);
		this.colorPickerGradientStop.TabIndex = 3;
		this.colorPickerGradientStop.Text = "colorPickerDropDown1";
		this.colorPickerGradientStop.AddColorChanged(new EventHandler(picker_ValueChanged));
		labelGradientStopPosition.Anchor = AnchorStyles.Left;
		labelGradientStopPosition.AutoSize = true;
		labelGradientStopPosition.Location = new Point(3, 6);
		labelGradientStopPosition.Name = "labelGradientStopPosition";
		labelGradientStopPosition.Size = new Size(47, 13);
		labelGradientStopPosition.TabIndex = 0;
		labelGradientStopPosition.Text = "P&osition:";
		this.numericUpDownGradientStopPosition.Location = new Point(64, 3);
		this.numericUpDownGradientStopPosition.Name = "numericUpDownGradientStopPosition";
		this.numericUpDownGradientStopPosition.Size = new Size(52, 20);
		this.numericUpDownGradientStopPosition.TabIndex = 1;
		tableLayoutPanelGradient.SetColumnSpan(this.lineLabelGradientStops, 2);
		this.lineLabelGradientStops.Dock = DockStyle.Top;
		this.lineLabelGradientStops.Location = new Point(3, 142);
		this.lineLabelGradientStops.Name = "lineLabelGradientStops";
		this.lineLabelGradientStops.Size = new Size(282, 15);
		this.lineLabelGradientStops.TabIndex = 2;
		this.lineLabelGradientStops.Text = "Gradient stops";
		this.tableLayoutPanelGradientStopButtons.AutoSize = true;
		this.tableLayoutPanelGradientStopButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelGradientStopButtons.ColumnCount = 4;
		this.tableLayoutPanelGradientStopButtons.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelGradientStopButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5f));
		this.tableLayoutPanelGradientStopButtons.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelGradientStopButtons.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelGradientStopButtons.Controls.Add(comboBoxGradientStops, 0, 0);
		this.tableLayoutPanelGradientStopButtons.Controls.Add(this.buttonGradientStopAdd, 2, 0);
		this.tableLayoutPanelGradientStopButtons.Controls.Add(this.buttonGradientStopDelete, 3, 0);
		this.tableLayoutPanelGradientStopButtons.Location = new Point(3, 168);
		this.tableLayoutPanelGradientStopButtons.Name = "tableLayoutPanelGradientStopButtons";
		this.tableLayoutPanelGradientStopButtons.RowCount = 1;
		this.tableLayoutPanelGradientStopButtons.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelGradientStopButtons.Size = new Size(248, 29);
		this.tableLayoutPanelGradientStopButtons.TabIndex = 3;
		comboBoxGradientStops.DropDownStyle = ComboBoxStyle.DropDownList;
		comboBoxGradientStops.FormattingEnabled = true;
		comboBoxGradientStops.Location = new Point(3, 3);
		comboBoxGradientStops.Name = "comboBoxGradientStops";
		comboBoxGradientStops.Size = new Size(75, 21);
		comboBoxGradientStops.TabIndex = 0;
		comboBoxGradientStops.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
		this.buttonGradientStopAdd.AutoSize = true;
		this.buttonGradientStopAdd.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.buttonGradientStopAdd.Location = new Point(89, 3);
		this.buttonGradientStopAdd.MinimumSize = new Size(75, 0);
		this.buttonGradientStopAdd.Name = "buttonGradientStopAdd";
		this.buttonGradientStopAdd.Size = new Size(75, 23);
		this.buttonGradientStopAdd.TabIndex = 1;
		this.buttonGradientStopAdd.Text = "&Add";
		this.buttonGradientStopAdd.UseVisualStyleBackColor = true;
		this.buttonGradientStopAdd.Click += new EventHandler(button_Click);
		this.buttonGradientStopDelete.AutoSize = true;
		this.buttonGradientStopDelete.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.buttonGradientStopDelete.Location = new Point(170, 3);
		this.buttonGradientStopDelete.MinimumSize = new Size(75, 0);
		this.buttonGradientStopDelete.Name = "buttonGradientStopDelete";
		this.buttonGradientStopDelete.Size = new Size(75, 23);
		this.buttonGradientStopDelete.TabIndex = 2;
		this.buttonGradientStopDelete.Text = "De&lete";
		this.buttonGradientStopDelete.UseVisualStyleBackColor = true;
		this.buttonGradientStopDelete.Click += new EventHandler(button_Click);
		tableLayoutPanelGradient.SetColumnSpan(lineLabelGradientOptions, 2);
		lineLabelGradientOptions.Dock = DockStyle.Top;
		lineLabelGradientOptions.Location = new Point(3, 3);
		lineLabelGradientOptions.Name = "lineLabelGradientOptions";
		lineLabelGradientOptions.Size = new Size(282, 15);
		lineLabelGradientOptions.TabIndex = 0;
		lineLabelGradientOptions.Text = "Fill options";
		this.tableLayoutPanelPattern.ColumnCount = 4;
		this.tableLayoutPanelPattern.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelPattern.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
		this.tableLayoutPanelPattern.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelPattern.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		this.tableLayoutPanelPattern.Controls.Add(this.patternPicker, 2, 6);
		this.tableLayoutPanelPattern.Controls.Add(this.colorPickerPatternColor, 2, 4);
		this.tableLayoutPanelPattern.Controls.Add(this.labelColor, 0, 2);
		this.tableLayoutPanelPattern.Controls.Add(this.lineLabelPatternOptions, 0, 0);
		this.tableLayoutPanelPattern.Controls.Add(this.colorPickerColor, 2, 2);
		this.tableLayoutPanelPattern.Controls.Add(this.labelPatternColor, 0, 4);
		this.tableLayoutPanelPattern.Controls.Add(this.labelPattern, 0, 6);
		this.tableLayoutPanelPattern.Dock = DockStyle.Fill;
		this.tableLayoutPanelPattern.Location = new Point(88, 8);
		this.tableLayoutPanelPattern.Name = "tableLayoutPanelPattern";
		this.tableLayoutPanelPattern.RowCount = 8;
		this.tableLayoutPanelPattern.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelPattern.RowStyles.Add(new RowStyle(SizeType.Absolute, 5f));
		this.tableLayoutPanelPattern.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelPattern.RowStyles.Add(new RowStyle(SizeType.Absolute, 5f));
		this.tableLayoutPanelPattern.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelPattern.RowStyles.Add(new RowStyle(SizeType.Absolute, 5f));
		this.tableLayoutPanelPattern.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelPattern.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		this.tableLayoutPanelPattern.Size = new Size(287, 461);
		this.tableLayoutPanelPattern.TabIndex = 1;
		this.patternPicker.Dock = DockStyle.Fill;
		this.patternPicker.Location = new Point(87, 93);
		this.patternPicker.Name = "patternPicker";
		this.patternPicker.Size = new Size(120, 21);
		this.patternPicker.TabIndex = 6;
		this.patternPicker.Text = "themeColorPickerDropDown2";
		this.colorPickerPatternColor.Dock = DockStyle.Fill;
		this.colorPickerPatternColor.Location = new Point(87, 61);
		this.colorPickerPatternColor.Name = "colorPickerPatternColor";
		this.colorPickerPatternColor.Size = new Size(120, 21);
		this.colorPickerPatternColor.TabIndex = 4;
		this.colorPickerPatternColor.Text = "colorPickerPatternColor";
		this.labelColor.Anchor = AnchorStyles.Left;
		this.labelColor.AutoSize = true;
		this.labelColor.Location = new Point(3, 33);
		this.labelColor.Name = "labelColor";
		this.labelColor.Size = new Size(34, 13);
		this.labelColor.TabIndex = 1;
		this.labelColor.Text = "&Color:";
		this.tableLayoutPanelPattern.SetColumnSpan(this.lineLabelPatternOptions, 4);
		this.lineLabelPatternOptions.Dock = DockStyle.Top;
		this.lineLabelPatternOptions.Location = new Point(3, 3);
		this.lineLabelPatternOptions.Name = "lineLabelPatternOptions";
		this.lineLabelPatternOptions.Size = new Size(281, 15);
		this.lineLabelPatternOptions.TabIndex = 0;
		this.lineLabelPatternOptions.Text = "Fill options";
		this.colorPickerColor.Dock = DockStyle.Fill;
		this.colorPickerColor.Location = new Point(87, 29);
		this.colorPickerColor.Name = "colorPickerColor";
		this.colorPickerColor.Size = new Size(120, 21);
		this.colorPickerColor.TabIndex = 2;
		this.colorPickerColor.Text = "colorPickerSolid";
		this.labelPatternColor.Anchor = AnchorStyles.Left;
		this.labelPatternColor.AutoSize = true;
		this.labelPatternColor.Location = new Point(3, 65);
		this.labelPatternColor.Name = "labelPatternColor";
		this.labelPatternColor.Size = new Size(70, 13);
		this.labelPatternColor.TabIndex = 3;
		this.labelPatternColor.Text = "&Pattern color:";
		this.labelPattern.Anchor = AnchorStyles.Left;
		this.labelPattern.AutoSize = true;
		this.labelPattern.Location = new Point(3, 97);
		this.labelPattern.Name = "labelPattern";
		this.labelPattern.Size = new Size(44, 13);
		this.labelPattern.TabIndex = 5;
		this.labelPattern.Text = "&Pattern:";
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(tableLayoutPanelMain);
		base.Name = "PanelInterior";
		base.Size = new Size(680, 480);
		tableLayoutPanelMain.ResumeLayout(false);
		tableLayoutPanelMain.PerformLayout();
		tableLayoutPanelFillType.ResumeLayout(false);
		tableLayoutPanelFillType.PerformLayout();
		tableLayoutPanelGradient.ResumeLayout(false);
		tableLayoutPanelGradient.PerformLayout();
		tableLayoutPanelGradientOptions.ResumeLayout(false);
		tableLayoutPanelGradientOptions.PerformLayout();
		((ISupportInitialize)numericUpDownGradientAngle).EndInit();
		tableLayoutPanelGradientStops.ResumeLayout(false);
		tableLayoutPanelGradientStops.PerformLayout();
		((ISupportInitialize)this.numericUpDownGradientStopPosition).EndInit();
		this.tableLayoutPanelGradientStopButtons.ResumeLayout(false);
		this.tableLayoutPanelGradientStopButtons.PerformLayout();
		this.tableLayoutPanelPattern.ResumeLayout(false);
		this.tableLayoutPanelPattern.PerformLayout();
		ResumeLayout(false);
	}
}
