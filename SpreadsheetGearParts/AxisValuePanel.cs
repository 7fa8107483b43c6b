/*
 * Edits the settings of one chart value axis through a Windows Forms panel. SetAxis stores the
 * axis and asks the base panel to refresh, and UpdateControls copies the axis properties into
 * check boxes, combo boxes, radio buttons and numeric text boxes. The control event handlers
 * forward a change to the base OnControlChanged, and ApplyControlChange turns the sender into one
 * of three chart commands run through ExecuteCommand. Each numeric text box is wrapped in a
 * controller whose parse rules AdjustParseSettings adjusts to the Logarithmic check box.
 * EnablePanel enables each group of controls from the option flags ChartPanelHelper returns and
 * from whether the current selection is editable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SpreadsheetGear.Charts;

internal class AxisValuePanel : PanelBase
{
    #region Private Fields

    /// <summary>
    /// Assigned only by SetAxis and read through the Axis, ExtendedAxis, Chart and ChartDocument
    /// properties, so it must be set before UpdateControls, ApplyControlChange or EnablePanel run.
    /// </summary>
    private IAxis axis;
    /// <summary>
    /// One controller per numeric text box: UpdateControls writes its text and then calls Reset,
    /// and ApplyControlChange calls Parse before GetValue.
    /// </summary>
    private NumericTextBoxController minController;
    private NumericTextBoxController maxController;
    private NumericTextBoxController majorController;
    private NumericTextBoxController minorController;
    private NumericTextBoxController logBaseController;
    private NumericTextBoxController crossesController;

    /// <summary>
    /// Disposed by Dispose when it is not null.
    /// </summary>
    private IContainer components;
    private TableLayoutPanel tableLayoutPanelMain;
    private LineLabel lineLabelDisplayOptions;
    private TableLayoutPanel tableLayoutPanelTickLabels;
    private PanelCheckBox checkBoxHasAxis;
    private PanelCheckBox checkBoxHasMajorGridlines;
    private PanelCheckBox checkBoxReversed;
    private LineLabel lineLabelScale;
    private Label labelMajorTickMark;
    private Label labelTickLabelPosition;
    private ComboBox comboBoxMajorTickMark;
    private ComboBox comboBoxTickLabelPosition;
    private Label labelMin;
    private Label labelMax;
    private Label labelMajor;
    private Label labelMinor;
    private PanelRadioButton radioButtonMinAuto;
    private PanelRadioButton radioButtonMaxAuto;
    private PanelRadioButton radioButtonMajorAuto;
    private PanelRadioButton radioButtonMinorAuto;
    private PanelRadioButton radioButtonMinManual;
    private PanelRadioButton radioButtonMaxManual;
    private PanelRadioButton radioButtonMajorManual;
    private PanelRadioButton radioButtonMinorManual;
    private TextBox textBoxMin;
    private TextBox textBoxMax;
    private TextBox textBoxMajor;
    private TextBox textBoxMinor;
    private TableLayoutPanel tableLayoutPanelCrosses;
    private PanelRadioButton radioButtonCrossesAuto;
    private PanelRadioButton radioButtonCrossesMax;
    private PanelRadioButton radioButtonCrossesCustom;
    private TextBox textBoxCrosses;
    private LineLabel lineLabelCrosses;
    private TableLayoutPanel tableLayoutPanelOptions;
    private TableLayoutPanel tableLayoutPanelDisplayOptions;
    private TableLayoutPanel tableLayoutPanelScale;
    private TableLayoutPanel tableLayoutPanelMin;
    private TableLayoutPanel tableLayoutPanelMax;
    private TableLayoutPanel tableLayoutPanelMajor;
    private TableLayoutPanel tableLayoutPanelMinor;
    private TableLayoutPanel tableLayoutPanelLogarithmic;
    private PanelCheckBox checkBoxLogarithmic;
    private Label labelLogBase;
    private TextBox textBoxLogBase;
    private PanelRadioButton radioButtonCrossesMin;
    private PanelCheckBox checkBoxHasMinorGridlines;
    private ComboBox comboBoxMinorTickMark;
    private Label labelMinorTickMark;

    #endregion Private Fields

    #region Constructor

    /// <summary>
    /// Chains to the main constructor with a null dialog host.
    /// </summary>
    public AxisValuePanel() : this(null)
    {
    }

    /// <summary>
    /// InitializeComponent has to run before the controllers are built, because it creates the text
    /// boxes passed to CreateController; before that call those fields are still null.
    /// </summary>
    internal AxisValuePanel(IDialogHost dialogHost) : base(dialogHost)
    {
        this.InitializeComponent();
        this.InitializePanel();

        // initialize controllers
        this.minController = CreateController(this.textBoxMin, NumberType.Double, 0, 0);
        this.maxController = CreateController(this.textBoxMax, NumberType.Double, 0, 0);
        // Major and minor units start as positive doubles, since a unit step of zero or less
        // cannot divide the scale.
        this.majorController = CreateController(this.textBoxMajor, NumberType.Positive_Double, 0, 0);
        this.minorController = CreateController(this.textBoxMinor, NumberType.Positive_Double, 0, 0);
        // Unlike the others, which pass zeros, the log base is created as a Range with 2 and 1000.
        this.logBaseController = CreateController(this.textBoxLogBase, NumberType.Range, 2, 1000);
        this.crossesController = CreateController(this.textBoxCrosses, NumberType.Double, 0, 0);
    }
    #endregion Constructor

    #region Overridden Methods

    /// <summary>
    /// Rewrites the parse settings for the text box that sent them. It reads the current type,
    /// minimum and maximum, overrides the type and sometimes the minimum for the sender, and writes
    /// all three back; the maximum always passes through unchanged. For example, with Logarithmic
    /// checked and a log base of 10, the major unit text box gets NumberType.Logarithmic with
    /// minimum 10; unchecked, it gets Positive_Double with minimum 0. Any other sender, such as the
    /// log base box, gets its settings back as they came.
    /// </summary>
    internal override void AdjustParseSettings(object sender, ParsedString settings)
    {
        NumberType numberType = settings.GetNumberType();
        double min = settings.GetMinimum();
        double max = settings.GetMaximum();

        bool isLogarithmic = this.checkBoxLogarithmic.Checked;
        // On a logarithmic axis the minimum, maximum and crossing point must be positive, so these
        // three text boxes switch between Double and Positive_Double.
        if (sender == this.textBoxMin || sender == this.textBoxMax || sender == this.textBoxCrosses)
        {
            if (isLogarithmic)
                numberType = NumberType.Positive_Double;
            else
                numberType = NumberType.Double;
        }
        else if (sender == this.textBoxMajor || sender == this.textBoxMinor)
        {
            if (isLogarithmic)
            {
                numberType = NumberType.Logarithmic;
                // The minimum comes from the log base controller's current value, so the unit
                // boxes are parsed against the last parsed base.
                min = this.logBaseController.GetValue();
            }
            else
            {
                numberType = NumberType.Positive_Double;
                min = 0;
            }
        }
        settings.SetNumberType(numberType);
        settings.SetMinimum(min);
        settings.SetMaximum(max);
    }

    /// <summary>
    /// Sets the whole panel's Enabled from the selection's editability, then EnablePanel refines
    /// each control within it.
    /// </summary>
    internal override void UpdateEnabledState()
    {
        this.Enabled = this.IsPanelEnabled;
        EnablePanel();
    }

    #endregion Overridden Methods

    #region Internal Methods

    /// <summary>
    /// Initializes controls with values from the given <see cref="IAxis"/>.
    /// </summary>
    /// <param name="axis">The <see cref="IAxis"/> from which to read the controls' values.</param>
    internal void SetAxis(IAxis axis)
    {
        // The field is stored before RefreshControls so that every property read during the
        // refresh sees the new axis.
        this.axis = axis;
        base.RefreshControls();
    }

    #endregion Internal Methods

    #region Protected Methods

    /// <summary>
    /// The has-axis, gridline and tick mark controls are always loaded; the reverse, tick label,
    /// range, unit and scale groups load only when the matching OptionsChanged flag is set,
    /// otherwise they keep their previous contents. Each combo box index is the enum's integer
    /// value, so the item order in the combo boxes must follow the enum's numeric order.
    /// </summary>
    internal override void UpdateControls()
    {
        OptionsChanged options = ChartPanelHelper.GetOptions(this.Axis);

        this.checkBoxHasAxis.Checked = this.ExtendedAxis.HasAxis();
        this.checkBoxHasMajorGridlines.Checked = this.Axis.HasMajorGridlines;
        this.checkBoxHasMinorGridlines.Checked = this.Axis.HasMinorGridlines;
        this.comboBoxMajorTickMark.SelectedIndex = (int)this.Axis.MajorTickMark;
        this.comboBoxMinorTickMark.SelectedIndex = (int)this.Axis.MinorTickMark;

        if ((options & OptionsChanged.axisPositionChanged) != 0)
            this.checkBoxReversed.Checked = this.Axis.ReversePlotOrder;
        if ((options & OptionsChanged.tickLabelPositionChanged) != 0)
            this.comboBoxTickLabelPosition.SelectedIndex = (int)this.Axis.TickLabelPosition;
        if ((options & OptionsChanged.rangeChanged) != 0)
        {
            // The minimum and maximum share one flag, and so do the major and minor units, so each
            // pair is always loaded together.
            SetScaleValue(this.minController, this.radioButtonMinAuto, this.radioButtonMinManual, this.Axis.MinimumScale, this.Axis.MinimumScaleIsAuto);
            SetScaleValue(this.maxController, this.radioButtonMaxAuto, this.radioButtonMaxManual, this.Axis.MaximumScale, this.Axis.MaximumScaleIsAuto);
        }
        if ((options & OptionsChanged.unitChanged) != 0)
        {
            SetScaleValue(this.majorController, this.radioButtonMajorAuto, this.radioButtonMajorManual, this.Axis.MajorUnit, this.Axis.MajorUnitIsAuto);
            SetScaleValue(this.minorController, this.radioButtonMinorAuto, this.radioButtonMinorManual, this.Axis.MinorUnit, this.Axis.MinorUnitIsAuto);
        }
        if ((options & OptionsChanged.scaleChanged) != 0)
        {
            bool isLog = this.Axis.ScaleType == ScaleType.Logarithmic;
            // When the axis is linear the base box still shows 10, so that turning on Logarithmic
            // starts from base 10 instead of an empty or stale value.
            double logBase = isLog ? this.Axis.LogBase : 10;
            this.checkBoxLogarithmic.Checked = isLog;
            this.logBaseController.SetText(logBase.ToString());
        }
        // The crossing point text is written even when Custom is not the selected option. The
        // whole group is loaded only if the crossing axis supports crosses.
        if (this.CanSetCrosses)
        {
            this.crossesController.SetText(this.Axis.CrossesAt.ToString());
            // Only these four values check a button; any other value leaves the crosses radio
            // buttons as they were.
            switch (this.Axis.Crosses)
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
        // Every controller is reset here, including those whose text was skipped because their
        // option flag was clear.
        this.minController.Reset();
        this.maxController.Reset();
        this.majorController.Reset();
        this.minorController.Reset();
        this.logBaseController.Reset();
        this.crossesController.Reset();
    }

    /// <summary>
    /// Executes the command that matches the control which raised the change.
    /// </summary>
    /// <param name="sender">The sender object of the event.</param>
    internal override void ApplyControlChange(Object sender)
    {
        // Classifies the sender into one of three groups, and the first matching branch wins. A
        // sender that is in none of them, such as a label, does nothing.
        bool isCheckBoxHasAxis = (sender == this.checkBoxHasAxis);
        bool isCheckBoxHasMajorGridlines = (sender == this.checkBoxHasMajorGridlines);
        bool isCheckBoxHasMinorGridlines = (sender == this.checkBoxHasMinorGridlines);
        bool isCheckBoxReversed = (sender == this.checkBoxReversed);
        bool isComboBoxMajorTickMark = (sender == this.comboBoxMajorTickMark);
        bool isComboBoxMinorTickMark = (sender == this.comboBoxMinorTickMark);
        bool isComboBoxTickLabelPosition = (sender == this.comboBoxTickLabelPosition);
        // This flag covers the minimum scale controls despite its name.
        bool isScaleRange = (sender == this.radioButtonMinAuto || sender == this.radioButtonMinManual || sender == this.textBoxMin);
        bool isScaleMax = (sender == this.radioButtonMaxAuto || sender == this.radioButtonMaxManual || sender == this.textBoxMax);
        bool isScaleMajorUnit = (sender == this.radioButtonMajorAuto || sender == this.radioButtonMajorManual || sender == this.textBoxMajor);
        bool isScaleMinorUnit = (sender == this.radioButtonMinorAuto || sender == this.radioButtonMinorManual || sender == this.textBoxMinor);
        bool isScaleLogarithmic = (sender == this.checkBoxLogarithmic || sender == this.textBoxLogBase);
        bool isCrosses = (sender == this.radioButtonCrossesAuto || sender == this.radioButtonCrossesMax || sender == this.radioButtonCrossesMin || sender == this.radioButtonCrossesCustom || sender == this.textBoxCrosses);

        if (isCheckBoxHasAxis || isCheckBoxHasMajorGridlines || isCheckBoxHasMinorGridlines || isCheckBoxReversed || isComboBoxMajorTickMark || isComboBoxMinorTickMark || isComboBoxTickLabelPosition)
        {
            ChartCommands.SetAxisCommand setAxis = new ChartCommands.SetAxisCommand(this.Chart, this.Axis);

            if (isCheckBoxHasAxis)
                setAxis.SetHasAxis(this.checkBoxHasAxis.Checked);
            else if (isCheckBoxHasMajorGridlines)
                setAxis.SetHasMajorGridlines(this.checkBoxHasMajorGridlines.Checked);
            else if (isCheckBoxHasMinorGridlines)
                setAxis.SetHasMinorGridlines(this.checkBoxHasMinorGridlines.Checked);
            else if (isCheckBoxReversed)
                setAxis.SetReversePlotOrder(this.checkBoxReversed.Checked);
            else if (isComboBoxMajorTickMark)
                setAxis.SetMajorTickMark((TickMark)this.comboBoxMajorTickMark.SelectedIndex);
            else if (isComboBoxMinorTickMark)
                setAxis.SetMinorTickMark((TickMark)this.comboBoxMinorTickMark.SelectedIndex);
            else if (isComboBoxTickLabelPosition)
                setAxis.SetTickLabelPosition((TickLabelPosition)this.comboBoxTickLabelPosition.SelectedIndex);

            // This branch returns without calling EnablePanel, unlike the scale and crosses
            // branches.
            base.ExecuteCommand(setAxis);
            return;
        }
        else if (isScaleRange || isScaleMax || isScaleMajorUnit || isScaleMinorUnit || isScaleLogarithmic)
        {
            ChartCommands.SetAxisScaleCommand setScale = new ChartCommands.SetAxisScaleCommand(this.Chart, this.Axis);

            if (isScaleRange)
            {
                // Parse comes first so GetValue reflects the current text; the value is sent even
                // when Auto is checked, together with the auto flag.
                this.minController.Parse();
                setScale.SetMinimumScale(this.minController.GetValue(), this.radioButtonMinAuto.Checked);
            }
            if (isScaleMax)
            {
                this.maxController.Parse();
                setScale.SetMaximumScale(this.maxController.GetValue(), this.radioButtonMaxAuto.Checked);
            }
            if (isScaleMajorUnit)
            {
                this.majorController.Parse();
                setScale.SetMajorUnit(this.majorController.GetValue(), this.radioButtonMajorAuto.Checked);
            }
            if (isScaleMinorUnit)
            {
                this.minorController.Parse();
                setScale.SetMinorUnit(this.minorController.GetValue(), this.radioButtonMinorAuto.Checked);
            }
            if (isScaleLogarithmic)
            {
                this.logBaseController.Parse();
                // Both the Logarithmic check box and the base box land here, and each time the
                // scale type and the base are sent together, the base even when the scale is
                // linear.
                setScale.SetScaleType(this.checkBoxLogarithmic.Checked ? ScaleType.Logarithmic : ScaleType.Linear, this.logBaseController.GetValue());
            }

            base.ExecuteCommand(setScale);
            // Re-enabling is needed because a Manual radio or the Logarithmic check box decides
            // whether its text box is editable.
            EnablePanel();
        }
        else if (isCrosses)
        {
            // The radio buttons are tested in the order Auto, Maximum, Minimum; if none is checked
            // the result falls through to Custom. The parsed crossing value is sent in every case.
            this.crossesController.Parse();

            AxisCrosses crosses;
            if (this.radioButtonCrossesAuto.Checked)
                crosses = AxisCrosses.Automatic;
            else if (this.radioButtonCrossesMax.Checked)
                crosses = AxisCrosses.Maximum;
            else if (this.radioButtonCrossesMin.Checked)
                crosses = AxisCrosses.Minimum;
            else
                crosses = AxisCrosses.Custom;

            double crossesAt = this.crossesController.GetValue();
            ChartCommands.SetAxisCrossesCommand setCrosses = new ChartCommands.SetAxisCrossesCommand(this.Chart, this.Axis, crosses, crossesAt);
            base.ExecuteCommand(setCrosses);
            EnablePanel();
        }
    }

    #endregion Protected Methods

    #region Protected Properties

    /// <summary>
    /// Gets the tooltip text of this panel.
    /// </summary>
    /// <value>The tooltip text of this panel.</value>
    internal override String ToolTipText { get { return "Select or enter value axis options"; } }

    #endregion Protected Properties

    #region Private Properties

    /// <summary>
    /// Gets the <see cref="IAxis"/> backing the controls in this panel.
    /// </summary>
    /// <value>The <see cref="IAxis"/> backing the controls in this panel.</value>
    private IAxis Axis { get { return this.axis; } }

    /// <summary>
    /// Gets the <see cref="IAxis"/> as an <see cref="global::ExtendedAxis"/>.
    /// </summary>
    /// <value>The <see cref="IAxis"/> as an <see cref="global::ExtendedAxis"/>.</value>
    private ExtendedAxis ExtendedAxis { get { return (ExtendedAxis)(object)this.axis; } }

    /// <summary>
    /// Gets the <see cref="IChart"/> of which the <see cref="Axis"/> is a part.
    /// </summary>
    /// <value>The <see cref="IChart"/> of which the <see cref="Axis"/> is a part.</value>
    private IChart Chart { get { return this.ChartDocument; } }

    /// <summary>
    /// Gets the chart document of which the <see cref="Axis"/> is a part.
    /// </summary>
    /// <value>The chart document of which the <see cref="Axis"/> is a part.</value>
    private ChartDocument ChartDocument { get { return this.ExtendedAxis.GetChart(); } }

    /// <summary>
    /// Gets a value indicating whether the panel should be enabled.
    /// </summary>
    /// <value><c>true</c> if the panel should be enabled, otherwise <c>false</c>.</value>
    private bool IsPanelEnabled { get { return this.GetSelection().IsEditable(); } }

    /// <summary>
    /// Asks the crossing axis, not this one, whether it supports crosses; UpdateControls uses the
    /// answer to load the crosses group and EnablePanel uses it to enable that group.
    /// </summary>
    private bool CanSetCrosses { get { return this.ExtendedAxis.GetCrossingAxis().SupportsCrosses(); } }

    #endregion Private Properties

    #region Private Methods

    /// <summary>
    /// Passes each control to ChartPanelHelper.SetEnabled with its group's option flag and the
    /// editability. Each text box additionally needs its Manual, Custom or Logarithmic option
    /// selected. For example, with minimum Auto checked, the minimum row stays enabled but
    /// textBoxMin is disabled.
    /// </summary>
    private void EnablePanel()
    {
        bool enabled = this.IsPanelEnabled;

        OptionsChanged changed = ChartPanelHelper.GetOptions(this.Axis);

        bool positionChanged = (changed & OptionsChanged.axisPositionChanged) != 0;
        bool tickLabelsChanged = (changed & OptionsChanged.tickLabelPositionChanged) != 0;
        bool scaleChanged = (changed & OptionsChanged.scaleChanged) != 0;
        bool rangeChanged = (changed & OptionsChanged.rangeChanged) != 0;
        bool unitChanged = (changed & OptionsChanged.unitChanged) != 0;
        bool crossesChanged = this.CanSetCrosses;

        ChartPanelHelper.SetEnabled(this.checkBoxReversed, positionChanged, enabled);
        ChartPanelHelper.SetEnabled(this.labelTickLabelPosition, tickLabelsChanged, enabled);
        ChartPanelHelper.SetEnabled(this.comboBoxTickLabelPosition, tickLabelsChanged, enabled);
        ChartPanelHelper.SetEnabled(this.tableLayoutPanelLogarithmic, scaleChanged, enabled);
        ChartPanelHelper.SetEnabled(this.labelLogBase, scaleChanged, enabled && this.checkBoxLogarithmic.Checked);
        ChartPanelHelper.SetEnabled(this.textBoxLogBase, scaleChanged, enabled && this.checkBoxLogarithmic.Checked);
        ChartPanelHelper.SetEnabled(this.tableLayoutPanelMin, rangeChanged, enabled);
        ChartPanelHelper.SetEnabled(this.labelMin, rangeChanged, enabled);
        ChartPanelHelper.SetEnabled(this.textBoxMin, rangeChanged, enabled && this.radioButtonMinManual.Checked);
        ChartPanelHelper.SetEnabled(this.tableLayoutPanelMax, rangeChanged, enabled);
        ChartPanelHelper.SetEnabled(this.labelMax, rangeChanged, enabled);
        ChartPanelHelper.SetEnabled(this.textBoxMax, rangeChanged, enabled && this.radioButtonMaxManual.Checked);
        ChartPanelHelper.SetEnabled(this.tableLayoutPanelMajor, unitChanged, enabled);
        ChartPanelHelper.SetEnabled(this.labelMajor, unitChanged, enabled);
        ChartPanelHelper.SetEnabled(this.textBoxMajor, unitChanged, enabled && this.radioButtonMajorManual.Checked);
        ChartPanelHelper.SetEnabled(this.tableLayoutPanelMinor, unitChanged, enabled);
        ChartPanelHelper.SetEnabled(this.labelMinor, unitChanged, enabled);
        ChartPanelHelper.SetEnabled(this.textBoxMinor, unitChanged, enabled && this.radioButtonMinorManual.Checked);
        ChartPanelHelper.SetEnabled(this.tableLayoutPanelCrosses, crossesChanged, enabled);
        ChartPanelHelper.SetEnabled(this.lineLabelCrosses, crossesChanged, enabled);
        ChartPanelHelper.SetEnabled(this.textBoxCrosses, crossesChanged, enabled && this.radioButtonCrossesCustom.Checked);
    }

    /// <summary>
    /// Writes the value text and checks either the auto or the manual button; checking a button
    /// raises CheckedChanged, which is wired to RadioButton_CheckedChanged.
    /// </summary>
    private void SetScaleValue(NumericTextBoxController controller, PanelRadioButton autoButton, PanelRadioButton manualButton, double value, bool isAuto)
    {
        // ToString formats with the current culture.
        controller.SetText(value.ToString());
        if (isAuto)
            autoButton.Checked = true;
        else
            manualButton.Checked = true;
    }

    #endregion Private Methods

    #region Event Handlers

    /// <summary>
    /// Shared by the four display check boxes and the Logarithmic check box, and it forwards both
    /// checking and unchecking.
    /// </summary>
    private void CheckBox_CheckedChanged(Object sender, EventArgs e) { base.OnControlChanged(sender); }
    /// <summary>
    /// Switching within a group raises CheckedChanged on the button being cleared and on the one
    /// being set, so forwarding only the checked one applies each switch once.
    /// </summary>
    private void RadioButton_CheckedChanged(Object sender, EventArgs e) { if (((PanelRadioButton)sender).Checked) base.OnControlChanged(sender); }
    /// <summary>
    /// Used by both tick mark combo boxes and by the tick label position combo box.
    /// </summary>
    private void ComboBoxTickMarks_SelectedIndexChanged(object sender, EventArgs e) { base.OnControlChanged(sender); }

    /// <summary>
    /// Disposes the components container before the base disposal when called from Dispose rather
    /// than from a finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// This method is required for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanelCrosses = new System.Windows.Forms.TableLayoutPanel();
        this.radioButtonCrossesAuto = new PanelRadioButton();
        this.radioButtonCrossesMin = new PanelRadioButton();
        this.radioButtonCrossesMax = new PanelRadioButton();
        this.radioButtonCrossesCustom = new PanelRadioButton();
        this.textBoxCrosses = new System.Windows.Forms.TextBox();
        this.lineLabelCrosses = new LineLabel();
        this.lineLabelScale = new LineLabel();
        this.lineLabelDisplayOptions = new LineLabel();
        this.tableLayoutPanelDisplayOptions = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanelOptions = new System.Windows.Forms.TableLayoutPanel();
        this.checkBoxHasAxis = new PanelCheckBox();
        this.checkBoxHasMajorGridlines = new PanelCheckBox();
        this.checkBoxHasMinorGridlines = new PanelCheckBox();
        this.checkBoxReversed = new PanelCheckBox();
        this.tableLayoutPanelTickLabels = new System.Windows.Forms.TableLayoutPanel();
        this.comboBoxMinorTickMark = new System.Windows.Forms.ComboBox();
        this.comboBoxTickLabelPosition = new System.Windows.Forms.ComboBox();
        this.comboBoxMajorTickMark = new System.Windows.Forms.ComboBox();
        this.labelTickLabelPosition = new System.Windows.Forms.Label();
        this.labelMajorTickMark = new System.Windows.Forms.Label();
        this.labelMinorTickMark = new System.Windows.Forms.Label();
        this.tableLayoutPanelScale = new System.Windows.Forms.TableLayoutPanel();
        this.labelMinor = new System.Windows.Forms.Label();
        this.labelMajor = new System.Windows.Forms.Label();
        this.labelMax = new System.Windows.Forms.Label();
        this.labelMin = new System.Windows.Forms.Label();
        this.tableLayoutPanelMin = new System.Windows.Forms.TableLayoutPanel();
        this.radioButtonMinAuto = new PanelRadioButton();
        this.radioButtonMinManual = new PanelRadioButton();
        this.textBoxMin = new System.Windows.Forms.TextBox();
        this.tableLayoutPanelMax = new System.Windows.Forms.TableLayoutPanel();
        this.radioButtonMaxAuto = new PanelRadioButton();
        this.radioButtonMaxManual = new PanelRadioButton();
        this.textBoxMax = new System.Windows.Forms.TextBox();
        this.tableLayoutPanelMajor = new System.Windows.Forms.TableLayoutPanel();
        this.radioButtonMajorAuto = new PanelRadioButton();
        this.radioButtonMajorManual = new PanelRadioButton();
        this.textBoxMajor = new System.Windows.Forms.TextBox();
        this.tableLayoutPanelMinor = new System.Windows.Forms.TableLayoutPanel();
        this.textBoxMinor = new System.Windows.Forms.TextBox();
        this.radioButtonMinorManual = new PanelRadioButton();
        this.radioButtonMinorAuto = new PanelRadioButton();
        this.tableLayoutPanelLogarithmic = new System.Windows.Forms.TableLayoutPanel();
        this.checkBoxLogarithmic = new PanelCheckBox();
        this.labelLogBase = new System.Windows.Forms.Label();
        this.textBoxLogBase = new System.Windows.Forms.TextBox();
        this.tableLayoutPanelMain.SuspendLayout();
        this.tableLayoutPanelCrosses.SuspendLayout();
        this.tableLayoutPanelDisplayOptions.SuspendLayout();
        this.tableLayoutPanelOptions.SuspendLayout();
        this.tableLayoutPanelTickLabels.SuspendLayout();
        this.tableLayoutPanelScale.SuspendLayout();
        this.tableLayoutPanelMin.SuspendLayout();
        this.tableLayoutPanelMax.SuspendLayout();
        this.tableLayoutPanelMajor.SuspendLayout();
        this.tableLayoutPanelMinor.SuspendLayout();
        this.tableLayoutPanelLogarithmic.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        this.tableLayoutPanelMain.ColumnCount = 1;
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelCrosses, 0, 8);
        this.tableLayoutPanelMain.Controls.Add(this.lineLabelCrosses, 0, 7);
        this.tableLayoutPanelMain.Controls.Add(this.lineLabelScale, 0, 3);
        this.tableLayoutPanelMain.Controls.Add(this.lineLabelDisplayOptions, 0, 0);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelDisplayOptions, 0, 1);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelScale, 0, 4);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelLogarithmic, 0, 5);
        this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        this.tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(8, 5, 8, 8);
        this.tableLayoutPanelMain.RowCount = 9;
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMain.Size = new System.Drawing.Size(480, 480);
        this.tableLayoutPanelMain.TabIndex = 0;
        // 
        // tableLayoutPanelCrosses
        // 
        this.tableLayoutPanelCrosses.AutoSize = true;
        this.tableLayoutPanelCrosses.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelCrosses.ColumnCount = 6;
        this.tableLayoutPanelCrosses.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelCrosses.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelCrosses.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelCrosses.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelCrosses.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelCrosses.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
        this.tableLayoutPanelCrosses.Controls.Add(this.radioButtonCrossesAuto, 0, 0);
        this.tableLayoutPanelCrosses.Controls.Add(this.radioButtonCrossesMin, 1, 0);
        this.tableLayoutPanelCrosses.Controls.Add(this.radioButtonCrossesMax, 2, 0);
        this.tableLayoutPanelCrosses.Controls.Add(this.radioButtonCrossesCustom, 3, 0);
        this.tableLayoutPanelCrosses.Controls.Add(this.textBoxCrosses, 4, 0);
        this.tableLayoutPanelCrosses.Location = new System.Drawing.Point(11, 303);
        this.tableLayoutPanelCrosses.Name = "tableLayoutPanelCrosses";
        this.tableLayoutPanelCrosses.RowCount = 1;
        this.tableLayoutPanelCrosses.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelCrosses.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
        this.tableLayoutPanelCrosses.Size = new System.Drawing.Size(384, 23);
        this.tableLayoutPanelCrosses.TabIndex = 6;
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
        this.radioButtonCrossesAuto.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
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
        this.radioButtonCrossesMin.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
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
        this.radioButtonCrossesMax.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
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
        this.radioButtonCrossesCustom.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
        // 
        // textBoxCrosses
        // 
        this.textBoxCrosses.Location = new System.Drawing.Point(269, 0);
        this.textBoxCrosses.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.textBoxCrosses.Name = "textBoxCrosses";
        this.textBoxCrosses.Size = new System.Drawing.Size(75, 20);
        this.textBoxCrosses.TabIndex = 4;
        // 
        // lineLabelCrosses
        // 
        this.lineLabelCrosses.Dock = System.Windows.Forms.DockStyle.Top;
        this.lineLabelCrosses.Location = new System.Drawing.Point(11, 282);
        this.lineLabelCrosses.Name = "lineLabelCrosses";
        this.lineLabelCrosses.Size = new System.Drawing.Size(458, 15);
        this.lineLabelCrosses.TabIndex = 5;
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
        this.lineLabelScale.Text = "Value scale";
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
        this.tableLayoutPanelDisplayOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelDisplayOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelDisplayOptions.Controls.Add(this.tableLayoutPanelOptions, 0, 0);
        this.tableLayoutPanelDisplayOptions.Controls.Add(this.tableLayoutPanelTickLabels, 1, 0);
        this.tableLayoutPanelDisplayOptions.Location = new System.Drawing.Point(8, 26);
        this.tableLayoutPanelDisplayOptions.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelDisplayOptions.Name = "tableLayoutPanelDisplayOptions";
        this.tableLayoutPanelDisplayOptions.RowCount = 1;
        this.tableLayoutPanelDisplayOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelDisplayOptions.Size = new System.Drawing.Size(319, 98);
        this.tableLayoutPanelDisplayOptions.TabIndex = 1;
        // 
        // tableLayoutPanelOptions
        // 
        this.tableLayoutPanelOptions.AutoSize = true;
        this.tableLayoutPanelOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelOptions.ColumnCount = 1;
        this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelOptions.Controls.Add(this.checkBoxHasAxis, 0, 0);
        this.tableLayoutPanelOptions.Controls.Add(this.checkBoxHasMajorGridlines, 0, 1);
        this.tableLayoutPanelOptions.Controls.Add(this.checkBoxHasMinorGridlines, 0, 2);
        this.tableLayoutPanelOptions.Controls.Add(this.checkBoxReversed, 0, 3);
        this.tableLayoutPanelOptions.Location = new System.Drawing.Point(3, 3);
        this.tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
        this.tableLayoutPanelOptions.RowCount = 4;
        this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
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
        this.checkBoxHasAxis.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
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
        this.checkBoxHasMajorGridlines.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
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
        this.checkBoxHasMinorGridlines.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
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
        this.checkBoxReversed.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
        // 
        // tableLayoutPanelTickLabels
        // 
        this.tableLayoutPanelTickLabels.AutoSize = true;
        this.tableLayoutPanelTickLabels.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelTickLabels.ColumnCount = 2;
        this.tableLayoutPanelTickLabels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelTickLabels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelTickLabels.Controls.Add(this.comboBoxMinorTickMark, 1, 1);
        this.tableLayoutPanelTickLabels.Controls.Add(this.comboBoxTickLabelPosition, 1, 2);
        this.tableLayoutPanelTickLabels.Controls.Add(this.comboBoxMajorTickMark, 1, 0);
        this.tableLayoutPanelTickLabels.Controls.Add(this.labelTickLabelPosition, 0, 2);
        this.tableLayoutPanelTickLabels.Controls.Add(this.labelMajorTickMark, 0, 0);
        this.tableLayoutPanelTickLabels.Controls.Add(this.labelMinorTickMark, 0, 1);
        this.tableLayoutPanelTickLabels.Location = new System.Drawing.Point(109, 3);
        this.tableLayoutPanelTickLabels.Name = "tableLayoutPanelTickLabels";
        this.tableLayoutPanelTickLabels.RowCount = 3;
        this.tableLayoutPanelTickLabels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelTickLabels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelTickLabels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelTickLabels.Size = new System.Drawing.Size(207, 81);
        this.tableLayoutPanelTickLabels.TabIndex = 1;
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
        this.comboBoxMinorTickMark.SelectedIndexChanged += new System.EventHandler(this.ComboBoxTickMarks_SelectedIndexChanged);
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
        this.comboBoxTickLabelPosition.SelectedIndexChanged += new System.EventHandler(this.ComboBoxTickMarks_SelectedIndexChanged);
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
        this.comboBoxMajorTickMark.SelectedIndexChanged += new System.EventHandler(this.ComboBoxTickMarks_SelectedIndexChanged);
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
        this.tableLayoutPanelScale.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelScale.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelScale.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanelScale.Controls.Add(this.labelMinor, 0, 3);
        this.tableLayoutPanelScale.Controls.Add(this.labelMajor, 0, 2);
        this.tableLayoutPanelScale.Controls.Add(this.labelMax, 0, 1);
        this.tableLayoutPanelScale.Controls.Add(this.labelMin, 0, 0);
        this.tableLayoutPanelScale.Controls.Add(this.tableLayoutPanelMin, 1, 0);
        this.tableLayoutPanelScale.Controls.Add(this.tableLayoutPanelMax, 1, 1);
        this.tableLayoutPanelScale.Controls.Add(this.tableLayoutPanelMajor, 1, 2);
        this.tableLayoutPanelScale.Controls.Add(this.tableLayoutPanelMinor, 1, 3);
        this.tableLayoutPanelScale.Location = new System.Drawing.Point(11, 153);
        this.tableLayoutPanelScale.Name = "tableLayoutPanelScale";
        this.tableLayoutPanelScale.RowCount = 4;
        this.tableLayoutPanelScale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelScale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelScale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelScale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelScale.Size = new System.Drawing.Size(299, 92);
        this.tableLayoutPanelScale.TabIndex = 3;
        // 
        // labelMinor
        // 
        this.labelMinor.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelMinor.AutoSize = true;
        this.labelMinor.Location = new System.Drawing.Point(3, 74);
        this.labelMinor.Name = "labelMinor";
        this.labelMinor.Size = new System.Drawing.Size(56, 13);
        this.labelMinor.TabIndex = 6;
        this.labelMinor.Text = "Minor unit:";
        // 
        // labelMajor
        // 
        this.labelMajor.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelMajor.AutoSize = true;
        this.labelMajor.Location = new System.Drawing.Point(3, 51);
        this.labelMajor.Name = "labelMajor";
        this.labelMajor.Size = new System.Drawing.Size(56, 13);
        this.labelMajor.TabIndex = 4;
        this.labelMajor.Text = "Major unit:";
        // 
        // labelMax
        // 
        this.labelMax.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelMax.AutoSize = true;
        this.labelMax.Location = new System.Drawing.Point(3, 28);
        this.labelMax.Name = "labelMax";
        this.labelMax.Size = new System.Drawing.Size(54, 13);
        this.labelMax.TabIndex = 2;
        this.labelMax.Text = "Maximum:";
        // 
        // labelMin
        // 
        this.labelMin.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelMin.AutoSize = true;
        this.labelMin.Location = new System.Drawing.Point(3, 5);
        this.labelMin.Name = "labelMin";
        this.labelMin.Size = new System.Drawing.Size(51, 13);
        this.labelMin.TabIndex = 0;
        this.labelMin.Text = "Minimum:";
        // 
        // tableLayoutPanelMin
        // 
        this.tableLayoutPanelMin.AutoSize = true;
        this.tableLayoutPanelMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelMin.ColumnCount = 4;
        this.tableLayoutPanelMin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
        this.tableLayoutPanelMin.Controls.Add(this.radioButtonMinAuto, 0, 0);
        this.tableLayoutPanelMin.Controls.Add(this.radioButtonMinManual, 1, 0);
        this.tableLayoutPanelMin.Controls.Add(this.textBoxMin, 2, 0);
        this.tableLayoutPanelMin.Location = new System.Drawing.Point(62, 0);
        this.tableLayoutPanelMin.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelMin.Name = "tableLayoutPanelMin";
        this.tableLayoutPanelMin.RowCount = 1;
        this.tableLayoutPanelMin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMin.Size = new System.Drawing.Size(237, 23);
        this.tableLayoutPanelMin.TabIndex = 1;
        // 
        // radioButtonMinAuto
        // 
        this.radioButtonMinAuto.AutoSize = true;
        this.radioButtonMinAuto.Location = new System.Drawing.Point(3, 3);
        this.radioButtonMinAuto.Name = "radioButtonMinAuto";
        this.radioButtonMinAuto.Size = new System.Drawing.Size(47, 17);
        this.radioButtonMinAuto.TabIndex = 0;
        this.radioButtonMinAuto.TabStop = true;
        this.radioButtonMinAuto.Text = "&Auto";
        this.radioButtonMinAuto.UseVisualStyleBackColor = true;
        this.radioButtonMinAuto.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
        // 
        // radioButtonMinManual
        // 
        this.radioButtonMinManual.AutoSize = true;
        this.radioButtonMinManual.Location = new System.Drawing.Point(56, 3);
        this.radioButtonMinManual.Name = "radioButtonMinManual";
        this.radioButtonMinManual.Size = new System.Drawing.Size(60, 17);
        this.radioButtonMinManual.TabIndex = 1;
        this.radioButtonMinManual.TabStop = true;
        this.radioButtonMinManual.Text = "&Manual";
        this.radioButtonMinManual.UseVisualStyleBackColor = true;
        this.radioButtonMinManual.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
        // 
        // textBoxMin
        // 
        this.textBoxMin.Location = new System.Drawing.Point(122, 0);
        this.textBoxMin.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.textBoxMin.Name = "textBoxMin";
        this.textBoxMin.Size = new System.Drawing.Size(75, 20);
        this.textBoxMin.TabIndex = 2;
        // 
        // tableLayoutPanelMax
        // 
        this.tableLayoutPanelMax.AutoSize = true;
        this.tableLayoutPanelMax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelMax.ColumnCount = 4;
        this.tableLayoutPanelMax.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMax.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMax.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMax.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
        this.tableLayoutPanelMax.Controls.Add(this.radioButtonMaxAuto, 0, 0);
        this.tableLayoutPanelMax.Controls.Add(this.radioButtonMaxManual, 1, 0);
        this.tableLayoutPanelMax.Controls.Add(this.textBoxMax, 2, 0);
        this.tableLayoutPanelMax.Location = new System.Drawing.Point(62, 23);
        this.tableLayoutPanelMax.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelMax.Name = "tableLayoutPanelMax";
        this.tableLayoutPanelMax.RowCount = 1;
        this.tableLayoutPanelMax.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMax.Size = new System.Drawing.Size(237, 23);
        this.tableLayoutPanelMax.TabIndex = 3;
        // 
        // radioButtonMaxAuto
        // 
        this.radioButtonMaxAuto.AutoSize = true;
        this.radioButtonMaxAuto.Location = new System.Drawing.Point(3, 3);
        this.radioButtonMaxAuto.Name = "radioButtonMaxAuto";
        this.radioButtonMaxAuto.Size = new System.Drawing.Size(47, 17);
        this.radioButtonMaxAuto.TabIndex = 0;
        this.radioButtonMaxAuto.TabStop = true;
        this.radioButtonMaxAuto.Text = "A&uto";
        this.radioButtonMaxAuto.UseVisualStyleBackColor = true;
        this.radioButtonMaxAuto.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
        // 
        // radioButtonMaxManual
        // 
        this.radioButtonMaxManual.AutoSize = true;
        this.radioButtonMaxManual.Location = new System.Drawing.Point(56, 3);
        this.radioButtonMaxManual.Name = "radioButtonMaxManual";
        this.radioButtonMaxManual.Size = new System.Drawing.Size(60, 17);
        this.radioButtonMaxManual.TabIndex = 1;
        this.radioButtonMaxManual.TabStop = true;
        this.radioButtonMaxManual.Text = "Ma&nual";
        this.radioButtonMaxManual.UseVisualStyleBackColor = true;
        this.radioButtonMaxManual.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
        // 
        // textBoxMax
        // 
        this.textBoxMax.Location = new System.Drawing.Point(122, 0);
        this.textBoxMax.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.textBoxMax.Name = "textBoxMax";
        this.textBoxMax.Size = new System.Drawing.Size(75, 20);
        this.textBoxMax.TabIndex = 2;
        // 
        // tableLayoutPanelMajor
        // 
        this.tableLayoutPanelMajor.AutoSize = true;
        this.tableLayoutPanelMajor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelMajor.ColumnCount = 4;
        this.tableLayoutPanelMajor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMajor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMajor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMajor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
        this.tableLayoutPanelMajor.Controls.Add(this.radioButtonMajorAuto, 0, 0);
        this.tableLayoutPanelMajor.Controls.Add(this.radioButtonMajorManual, 1, 0);
        this.tableLayoutPanelMajor.Controls.Add(this.textBoxMajor, 2, 0);
        this.tableLayoutPanelMajor.Location = new System.Drawing.Point(62, 46);
        this.tableLayoutPanelMajor.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelMajor.Name = "tableLayoutPanelMajor";
        this.tableLayoutPanelMajor.RowCount = 1;
        this.tableLayoutPanelMajor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMajor.Size = new System.Drawing.Size(237, 23);
        this.tableLayoutPanelMajor.TabIndex = 5;
        // 
        // radioButtonMajorAuto
        // 
        this.radioButtonMajorAuto.AutoSize = true;
        this.radioButtonMajorAuto.Location = new System.Drawing.Point(3, 3);
        this.radioButtonMajorAuto.Name = "radioButtonMajorAuto";
        this.radioButtonMajorAuto.Size = new System.Drawing.Size(47, 17);
        this.radioButtonMajorAuto.TabIndex = 0;
        this.radioButtonMajorAuto.TabStop = true;
        this.radioButtonMajorAuto.Text = "Au&to";
        this.radioButtonMajorAuto.UseVisualStyleBackColor = true;
        this.radioButtonMajorAuto.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
        // 
        // radioButtonMajorManual
        // 
        this.radioButtonMajorManual.AutoSize = true;
        this.radioButtonMajorManual.Location = new System.Drawing.Point(56, 3);
        this.radioButtonMajorManual.Name = "radioButtonMajorManual";
        this.radioButtonMajorManual.Size = new System.Drawing.Size(60, 17);
        this.radioButtonMajorManual.TabIndex = 1;
        this.radioButtonMajorManual.TabStop = true;
        this.radioButtonMajorManual.Text = "Man&ual";
        this.radioButtonMajorManual.UseVisualStyleBackColor = true;
        this.radioButtonMajorManual.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
        // 
        // textBoxMajor
        // 
        this.textBoxMajor.Location = new System.Drawing.Point(122, 0);
        this.textBoxMajor.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.textBoxMajor.Name = "textBoxMajor";
        this.textBoxMajor.Size = new System.Drawing.Size(75, 20);
        this.textBoxMajor.TabIndex = 2;
        // 
        // tableLayoutPanelMinor
        // 
        this.tableLayoutPanelMinor.AutoSize = true;
        this.tableLayoutPanelMinor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelMinor.ColumnCount = 4;
        this.tableLayoutPanelMinor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMinor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMinor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMinor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
        this.tableLayoutPanelMinor.Controls.Add(this.textBoxMinor, 2, 0);
        this.tableLayoutPanelMinor.Controls.Add(this.radioButtonMinorManual, 1, 0);
        this.tableLayoutPanelMinor.Controls.Add(this.radioButtonMinorAuto, 0, 0);
        this.tableLayoutPanelMinor.Location = new System.Drawing.Point(62, 69);
        this.tableLayoutPanelMinor.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelMinor.Name = "tableLayoutPanelMinor";
        this.tableLayoutPanelMinor.RowCount = 1;
        this.tableLayoutPanelMinor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelMinor.Size = new System.Drawing.Size(237, 23);
        this.tableLayoutPanelMinor.TabIndex = 7;
        // 
        // textBoxMinor
        // 
        this.textBoxMinor.Location = new System.Drawing.Point(122, 0);
        this.textBoxMinor.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.textBoxMinor.Name = "textBoxMinor";
        this.textBoxMinor.Size = new System.Drawing.Size(75, 20);
        this.textBoxMinor.TabIndex = 2;
        // 
        // radioButtonMinorManual
        // 
        this.radioButtonMinorManual.AutoSize = true;
        this.radioButtonMinorManual.Location = new System.Drawing.Point(56, 3);
        this.radioButtonMinorManual.Name = "radioButtonMinorManual";
        this.radioButtonMinorManual.Size = new System.Drawing.Size(60, 17);
        this.radioButtonMinorManual.TabIndex = 1;
        this.radioButtonMinorManual.TabStop = true;
        this.radioButtonMinorManual.Text = "Man&ual";
        this.radioButtonMinorManual.UseVisualStyleBackColor = true;
        this.radioButtonMinorManual.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
        // 
        // radioButtonMinorAuto
        // 
        this.radioButtonMinorAuto.AutoSize = true;
        this.radioButtonMinorAuto.Location = new System.Drawing.Point(3, 3);
        this.radioButtonMinorAuto.Name = "radioButtonMinorAuto";
        this.radioButtonMinorAuto.Size = new System.Drawing.Size(47, 17);
        this.radioButtonMinorAuto.TabIndex = 0;
        this.radioButtonMinorAuto.TabStop = true;
        this.radioButtonMinorAuto.Text = "Aut&o";
        this.radioButtonMinorAuto.UseVisualStyleBackColor = true;
        this.radioButtonMinorAuto.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
        // 
        // tableLayoutPanelLogarithmic
        // 
        this.tableLayoutPanelLogarithmic.AutoSize = true;
        this.tableLayoutPanelLogarithmic.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelLogarithmic.ColumnCount = 5;
        this.tableLayoutPanelLogarithmic.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelLogarithmic.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
        this.tableLayoutPanelLogarithmic.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelLogarithmic.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelLogarithmic.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
        this.tableLayoutPanelLogarithmic.Controls.Add(this.checkBoxLogarithmic, 0, 0);
        this.tableLayoutPanelLogarithmic.Controls.Add(this.labelLogBase, 2, 0);
        this.tableLayoutPanelLogarithmic.Controls.Add(this.textBoxLogBase, 3, 0);
        this.tableLayoutPanelLogarithmic.Location = new System.Drawing.Point(11, 251);
        this.tableLayoutPanelLogarithmic.Name = "tableLayoutPanelLogarithmic";
        this.tableLayoutPanelLogarithmic.RowCount = 1;
        this.tableLayoutPanelLogarithmic.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanelLogarithmic.Size = new System.Drawing.Size(221, 20);
        this.tableLayoutPanelLogarithmic.TabIndex = 4;
        // 
        // checkBoxLogarithmic
        // 
        this.checkBoxLogarithmic.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.checkBoxLogarithmic.AutoSize = true;
        this.checkBoxLogarithmic.Location = new System.Drawing.Point(6, 1);
        this.checkBoxLogarithmic.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
        this.checkBoxLogarithmic.Name = "checkBoxLogarithmic";
        this.checkBoxLogarithmic.Size = new System.Drawing.Size(80, 17);
        this.checkBoxLogarithmic.TabIndex = 0;
        this.checkBoxLogarithmic.Text = "&Logarithmic";
        this.checkBoxLogarithmic.UseVisualStyleBackColor = true;
        this.checkBoxLogarithmic.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
        // 
        // labelLogBase
        // 
        this.labelLogBase.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelLogBase.AutoSize = true;
        this.labelLogBase.Location = new System.Drawing.Point(97, 3);
        this.labelLogBase.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
        this.labelLogBase.Name = "labelLogBase";
        this.labelLogBase.Size = new System.Drawing.Size(34, 13);
        this.labelLogBase.TabIndex = 1;
        this.labelLogBase.Text = "&Base:";
        // 
        // textBoxLogBase
        // 
        this.textBoxLogBase.Location = new System.Drawing.Point(134, 0);
        this.textBoxLogBase.Margin = new System.Windows.Forms.Padding(0);
        this.textBoxLogBase.Name = "textBoxLogBase";
        this.textBoxLogBase.Size = new System.Drawing.Size(47, 20);
        this.textBoxLogBase.TabIndex = 2;
        // 
        // PanelChartAxisValue
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanelMain);
        this.Name = "PanelChartAxisValue";
        this.Size = new System.Drawing.Size(480, 480);
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.tableLayoutPanelMain.PerformLayout();
        this.tableLayoutPanelCrosses.ResumeLayout(false);
        this.tableLayoutPanelCrosses.PerformLayout();
        this.tableLayoutPanelDisplayOptions.ResumeLayout(false);
        this.tableLayoutPanelDisplayOptions.PerformLayout();
        this.tableLayoutPanelOptions.ResumeLayout(false);
        this.tableLayoutPanelOptions.PerformLayout();
        this.tableLayoutPanelTickLabels.ResumeLayout(false);
        this.tableLayoutPanelTickLabels.PerformLayout();
        this.tableLayoutPanelScale.ResumeLayout(false);
        this.tableLayoutPanelScale.PerformLayout();
        this.tableLayoutPanelMin.ResumeLayout(false);
        this.tableLayoutPanelMin.PerformLayout();
        this.tableLayoutPanelMax.ResumeLayout(false);
        this.tableLayoutPanelMax.PerformLayout();
        this.tableLayoutPanelMajor.ResumeLayout(false);
        this.tableLayoutPanelMajor.PerformLayout();
        this.tableLayoutPanelMinor.ResumeLayout(false);
        this.tableLayoutPanelMinor.PerformLayout();
        this.tableLayoutPanelLogarithmic.ResumeLayout(false);
        this.tableLayoutPanelLogarithmic.PerformLayout();
        this.ResumeLayout(false);

    }
    #endregion Event Handlers
}
