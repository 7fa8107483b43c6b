/*
 * Shows and edits one chart series' options and its chart group's options. SetSeries stores the
 * series and asks the base panel to refresh. UpdateControlStateFromCore reads which options apply
 * from ChartOptions.GetValuesFrom, copies the matching series or group values into the controls,
 * and then UpdateUIState shows or hides each section by the same flags. When the user changes a
 * control, its event handler passes the control to ExecuteCommand. CommandButtonClick then matches
 * that control by reference and runs one ChartGroupCommand, SeriesCommand or
 * SeriesAxisGroupCommand. Chart, ChartGroup and Group are all reached through _series, so a series
 * must be set before they are read.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Charts;
using SpreadsheetGear.Commands;

#nullable disable
class PanelChartSeries : PanelBase
{
	IContainer components = null;

	/// <summary>
	/// The series being edited. It is null until SetSeries is called, and every chart and group
	/// property goes through it.
	/// </summary>
	ISeries _series;
	TableLayoutPanel tableLayoutPanelMain;
	TableLayoutPanel tableLayoutPanelOverlap;
	LineLabel lineLabelOverlap;
	TrackBar trackBarOverlap;
	TableLayoutPanel tableLayoutPanelAxisGroup;
	TableLayoutPanel tableLayoutPanelAxisGroupOptions;
	DesignerRadioButton radioButtonAxisGroupSecondary;
	DesignerRadioButton radioButtonAxisGroupPrimary;
	LineLabel lineLabelAxisGroup;
	TableLayoutPanel tableLayoutPanelGapWidth;
	LineLabel lineLabelGapWidth;
	TrackBar trackBarGapWidth;
	TableLayoutPanel tableLayoutPanelGapDepth;
	LineLabel lineLabelGapDepth;
	TrackBar trackBarGapDepth;
	TableLayoutPanel tableLayoutPanelFirstSliceAngle;
	LineLabel lineLabelFirstSliceAngle;
	TrackBar trackBarFirstSliceAngle;
	TableLayoutPanel tableLayoutPanelExplosion;
	LineLabel lineLabelExplosion;
	TrackBar trackBarExplosion;
	TableLayoutPanel tableLayoutPanelDoughnutHoleSize;
	LineLabel lineLabelDoughnutHoleSize;
	TrackBar trackBarDoughnutHoleSize;
	TableLayoutPanel tableLayoutPanelBubbleOptions;
	TableLayoutPanel tableLayoutPanelBubbleSize;
	DesignerRadioButton radioButtonBubbleSizeArea;
	DesignerCheckBox checkBoxBubbleShowNegative;
	DesignerRadioButton radioButtonBubbleSizeWidth;
	LineLabel lineLabelBubbleScale;
	TrackBar trackBarBubbleScale;
	LineLabel lineLabelBubbleSize;
	TableLayoutPanel tableLayoutPanelStock;
	TableLayoutPanel tableLayoutPanelStockOptions;
	DesignerCheckBox checkBoxUpDownBars;
	DesignerCheckBox checkBoxHighLowLines;
	DesignerCheckBox checkBoxDropLines;
	LineLabel lineLabelStock;
	TableLayoutPanel tableLayoutPanelRadar;
	TableLayoutPanel tableLayoutPanelRadarOptions;
	DesignerCheckBox checkBoxRadarAxisLabels;
	LineLabel lineLabelRadar;
	TableLayoutPanel tableLayoutPanelEffects;
	TableLayoutPanel tableLayoutPanelEffectsOptions;
	DesignerCheckBox checkBoxSmooth;
	DesignerCheckBox checkBoxVaryByCategories;
	LineLabel lineLabelEffects;
	TableLayoutPanel tableLayoutPanelBoxWhisker;
	TableLayoutPanel tableLayoutPanelBoxWhiskerOptions;
	DesignerCheckBox checkBoxOutlierPoints;
	DesignerCheckBox checkBoxInnerPoints;
	DesignerCheckBox checkBoxMeanMarkers;
	DesignerCheckBox checkBoxMeanLine;
	LineLabel lineLabelQuartileOptions;

	public PanelChartSeries() : this(null) 
	{
	}
	/// <summary>
	/// The track bar ranges are set after InitializeComponent because the track bars only exist
	/// once it has run. Overlap runs from -100 to 100, both gaps from 0 to 500, first slice angle
	/// from 0 to 360, explosion from 0 to 400, doughnut hole from 10 to 90 and bubble scale from 0
	/// to 300.
	/// </summary>
	internal PanelChartSeries(ChartDesignPanelHost chartDesignPanelHost) : base(chartDesignPanelHost) 
	{
		InitializeComponent();
		this.RemoveTextBoxFromNumericLayouts();
		InitTrackBar(trackBarOverlap, -100, 100);
		InitTrackBar(trackBarGapWidth, 0, 500);
		InitTrackBar(trackBarGapDepth, 0, 500);
		InitTrackBar(trackBarFirstSliceAngle, 0, 360);
		InitTrackBar(this.trackBarExplosion, 0, 400);
		InitTrackBar(this.trackBarDoughnutHoleSize, 10, 90);
		InitTrackBar(this.trackBarBubbleScale, 0, 300);
	}

	/// <summary>
	/// Enables the whole panel only when the series has a chart group.
	/// </summary>
	internal override void UpdateUI()
	{
		base.Enabled = HasChart;
	}

	/// <summary>
	/// Replaces the edited series and rereads every control from it.
	/// </summary>
	internal void SetSeries(ISeries series)
	{
		_series = series;
		UpdateUIFromCortex();
	}

	/// <summary>
	/// Each option is copied only when its bit is set in setValues or setValuesEx, so controls for
	/// options the chart type lacks keep their old values and are hidden afterwards.
	/// </summary>
	internal override void UpdateControlStateFromCore()
	{
		ChartValues setValues;
		ChartValuesEx setValuesEx;
		bool hasActiveSeries;
		ChartOptions.GetValuesFrom(_series, out setValues, out setValuesEx, out hasActiveSeries);

		// With no active series, the Primary radio button is checked as the default.
		if (hasActiveSeries)
		{
			switch (_series.AxisGroup)
			{
				case AxisGroup.Primary:
					this.radioButtonAxisGroupPrimary.Checked = true;
					break;
				case AxisGroup.Secondary:
					this.radioButtonAxisGroupSecondary.Checked = true;
					break;
			}
		}
		else
			this.radioButtonAxisGroupPrimary.Checked = true;
		
		// Chart and ChartGroup are read once here and reused by every option block below.
		IChart chart = Chart;
		IChartGroup group = ChartGroup;

		if ((setValues & ChartValues.SizeRepresents) != 0)
		{
			switch (group.SizeRepresents)
			{
				case SizeRepresents.Area:
					this.radioButtonBubbleSizeArea.Checked = true;
					break;
				case SizeRepresents.Width:
					this.radioButtonBubbleSizeWidth.Checked = true;
					break;
			}
			this.checkBoxBubbleShowNegative.Checked = group.ShowNegativeBubbles;
			// BubbleScale is truncated to an int. Unlike explosion and doughnut hole size, it is
			// not clamped to the 0 to 300 range.
			this.trackBarBubbleScale.Value = (int)group.BubbleScale;
		}
		if ((setValues & ChartValues.HasDropLines) != 0)
			this.checkBoxDropLines.Checked = group.HasDropLines;

		if ((setValues & ChartValues.HasHiLoLines) != 0)
			this.checkBoxHighLowLines.Checked = group.HasHiLoLines;

		if ((setValues & ChartValues.HasUpDownBars) != 0)
			this.checkBoxUpDownBars.Checked = group.HasUpDownBars;

		if ((setValues & ChartValues.HasRadarAxisLabels) != 0)
			this.checkBoxRadarAxisLabels.Checked = group.HasRadarAxisLabels;

		if ((setValues & ChartValues.VaryByCategories) != 0)
			this.checkBoxVaryByCategories.Checked = group.VaryByCategories;

		if ((setValuesEx & ChartValuesEx.HasSmoothLines) != 0)
			this.checkBoxSmooth.Checked = _series.Smooth;

		if ((setValues & ChartValues.Overlap) != 0) 
			trackBarOverlap.Value = (int)group.Overlap;

		if ((setValues & ChartValues.GapWidth) != 0) 
			trackBarGapWidth.Value = (int)group.GapWidth;

		if ((setValues & ChartValues.GapDepth) != 0) 
			trackBarGapDepth.Value = (int)chart.GapDepth;

		if ((setValues & ChartValues.FirstSliceAngle) != 0) 
			trackBarFirstSliceAngle.Value = (int)group.FirstSliceAngle;

		// Caps the value at the track bar's maximum of 400, so an explosion of 500 shows as 400.
		if ((setValuesEx & ChartValuesEx.SeriesExplosion) != 0)
			this.trackBarExplosion.Value = (int)Math.Min(_series.Explosion, this.trackBarExplosion.Maximum);

		// Raises the value to the track bar's minimum of 10, so a hole size of 5 shows as 10.
		if ((setValues & ChartValues.DoughnutHoleSize) != 0)
			this.trackBarDoughnutHoleSize.Value = (int)Math.Max(group.DoughnutHoleSize, this.trackBarDoughnutHoleSize.Minimum);

		// Visibility is set last, using the same flags that chose which values to copy.
		UpdateUIState(setValues, setValuesEx);
	}

	/// <summary>
	/// Dispatches on which control changed. Most options build a ChartGroupCommand on the current
	/// group, while axis group, explosion and smooth lines act on the series itself. Each branch
	/// makes a fresh command, calls one setter on it and executes it.
	/// </summary>
	internal override void CommandButtonClick(object sender)
	{
		if (sender == radioButtonAxisGroupPrimary || sender == radioButtonAxisGroupSecondary)
		{
			// Exactly one of the two radio buttons is checked, so when Primary is unchecked the
			// axis group is Secondary.
			AxisGroup axisGroup = radioButtonAxisGroupPrimary.Checked ? AxisGroup.Primary : AxisGroup.Secondary;
			ChartCommands.SeriesAxisGroupCommand command = new ChartCommands.SeriesAxisGroupCommand(Chart, _series, axisGroup);

			// If the axis group command does not succeed, the panel is reread from the series so
			// the radio buttons show its real axis group again.
			if (!ExecuteCommand(command))
				UpdateUIFromCortex();
		}
		else if (sender == trackBarOverlap)
		{
			ChartCommands.ChartGroupCommand command = new ChartCommands.ChartGroupCommand(ChartGroup);
			command.SetOverlap((double)trackBarOverlap.Value);
			ExecuteCommand(command);
		}
		else if (sender == trackBarGapWidth)
		{
			ChartCommands.ChartGroupCommand command = new ChartCommands.ChartGroupCommand(ChartGroup);
			command.SetGapWidth((double)trackBarGapWidth.Value);
			ExecuteCommand(command);
		}
		else if (sender == trackBarGapDepth)
		{
			ChartCommands.ChartGroupCommand command = new ChartCommands.ChartGroupCommand(ChartGroup);
			command.SetGapDepth((double)trackBarGapDepth.Value);
			ExecuteCommand(command);
		}
		else if (sender == trackBarFirstSliceAngle)
		{
			ChartCommands.ChartGroupCommand command = new ChartCommands.ChartGroupCommand(ChartGroup);
			command.SetFirstSliceAngle((double)trackBarFirstSliceAngle.Value);
			ExecuteCommand(command);
		}
		else if (sender == this.trackBarExplosion)
		{
			// Explosion is stored per series, so this uses a SeriesCommand built from the chart
			// and _series instead of a group command.
			ChartCommands.SeriesCommand command = new ChartCommands.SeriesCommand(Chart, _series);
			command.SetExplosion((double)this.trackBarExplosion.Value);
			ExecuteCommand(command);
		}
		else if (sender == this.trackBarDoughnutHoleSize)
		{
			ChartCommands.ChartGroupCommand command = new ChartCommands.ChartGroupCommand(ChartGroup);
			command.SetDoughnutHoleSize((double)this.trackBarDoughnutHoleSize.Value);
			ExecuteCommand(command);
		}
		else if (sender == this.checkBoxDropLines)
		{
			ChartCommands.ChartGroupCommand command = new ChartCommands.ChartGroupCommand(ChartGroup);
			command.SetHasDropLines(this.checkBoxDropLines.Checked);
			ExecuteCommand(command);
		}
		else if (sender == this.checkBoxHighLowLines)
		{
			ChartCommands.ChartGroupCommand command = new ChartCommands.ChartGroupCommand(ChartGroup);
			command.SetHasHiLoLines(this.checkBoxHighLowLines.Checked);
			ExecuteCommand(command);
		}
		else if (sender == this.checkBoxUpDownBars)
		{
			ChartCommands.ChartGroupCommand command = new ChartCommands.ChartGroupCommand(ChartGroup);
			command.SetHasUpDownBars(this.checkBoxUpDownBars.Checked);
			ExecuteCommand(command);
		}
		else if (sender == this.checkBoxRadarAxisLabels)
		{
			ChartCommands.ChartGroupCommand command = new ChartCommands.ChartGroupCommand(ChartGroup);
			command.SetHasRadarAxisLabels(this.checkBoxRadarAxisLabels.Checked);
			ExecuteCommand(command);
		}
		else if (sender == this.checkBoxVaryByCategories)
		{
			ChartCommands.ChartGroupCommand command = new ChartCommands.ChartGroupCommand(ChartGroup);
			command.SetVaryByCategories(this.checkBoxVaryByCategories.Checked);
			ExecuteCommand(command);
		}
		else if (sender == this.checkBoxBubbleShowNegative)
		{
			ChartCommands.ChartGroupCommand command = new ChartCommands.ChartGroupCommand(ChartGroup);
			command.SetShowNegativeBubbles(this.checkBoxBubbleShowNegative.Checked);
			ExecuteCommand(command);
		}
		else if (sender == this.radioButtonBubbleSizeArea || sender == this.radioButtonBubbleSizeWidth)
		{
			SizeRepresents represents;

			// Area is chosen when its button is checked; otherwise Width is used.
			if (this.radioButtonBubbleSizeArea.Checked)
				represents = SizeRepresents.Area;
			else
				represents = SizeRepresents.Width;

			ChartCommands.ChartGroupCommand command = new ChartCommands.ChartGroupCommand(ChartGroup);
			command.SetSizeRepresents(represents);
			ExecuteCommand(command);
		}
		else if (sender == this.trackBarBubbleScale)
		{
			ChartCommands.ChartGroupCommand command = new ChartCommands.ChartGroupCommand(ChartGroup);
			command.SetBubbleScale((double)this.trackBarBubbleScale.Value);
			ExecuteCommand(command);
		}
		else if (sender == this.checkBoxSmooth)
		{
			// Smooth lines are also a per-series setting, matching UpdateControlStateFromCore,
			// which reads _series.Smooth.
			ChartCommands.SeriesCommand command = new ChartCommands.SeriesCommand(Chart, _series);
			command.SetSmooth(this.checkBoxSmooth.Checked);
			ExecuteCommand(command);
		}
	}

	internal override string Description
	{
		get { return "Select series options"; }
	}

	/// <summary>
	/// Reached through ChartGroup, so it needs a series with a group.
	/// </summary>
	IChart Chart
	{
		get { return ChartGroup.Chart; }
	}
	/// <summary>
	/// This decides both whether the panel is enabled and the enabled state passed to every section
	/// in UpdateUIState.
	/// </summary>
	bool HasChart
	{
		get { return ChartGroup != null; }
	}
	IChartGroup ChartGroup
	{
		get { return Group; }
	}
	ChartGroupProvider Group
	{
		get { return Series.Group; }
	}
	/// <summary>
	/// A cast to the concrete Series type, which is needed to reach its Group provider.
	/// </summary>
	Series Series
	{
		get { return (Series)_series; }
	}

	/// <summary>
	/// Tick frequency and large change are the scaled range divided by 20 using integer division,
	/// so a scaled range below 20 gives 0. Small change is always 1.
	/// </summary>
	private void InitTrackBar(TrackBar trackBar, int min, int max)
	{
		trackBar.Minimum = min;
		trackBar.Maximum = max;
		int freq = ScaleHelper.Scale(max - min) / 20;
		trackBar.TickFrequency = freq;
		trackBar.LargeChange = freq;
		trackBar.SmallChange = 1;
	}

	/// <summary>
	/// Layout is suspended while up to fifteen controls change visibility, then resumed once at the
	/// end. Several local names differ from the flags they test: hasSize tests Overlap, hasAngle
	/// tests GapWidth, hasScale tests SizeRepresents, and hasHiLoLines tests drop lines.
	/// </summary>
	void UpdateUIState(ChartValues opts, ChartValuesEx opts2)
	{
		this.tableLayoutPanelMain.SuspendLayout();
		bool enabled = HasChart;

		bool hasSize = (opts & ChartValues.Overlap) != 0; 
		bool hasAngle = (opts & ChartValues.GapWidth) != 0; 
		bool hasDepth = (opts & ChartValues.GapDepth) != 0; 
		bool hasFirstAngle = (opts & ChartValues.FirstSliceAngle) != 0;
		bool hasExplosion = (opts2 & ChartValuesEx.SeriesExplosion) != 0;
		bool hasDoughnutHoleSize = (opts & ChartValues.DoughnutHoleSize) != 0; 
		bool hasScale = (opts & ChartValues.SizeRepresents) != 0;
		bool hasHiLoLines = (opts & ChartValues.HasDropLines) != 0; 
		bool hasHiLo = (opts & ChartValues.HasHiLoLines) != 0; 
		bool hasUpDown = (opts & ChartValues.HasUpDownBars) != 0; 
		bool hasLabels = (opts & ChartValues.HasRadarAxisLabels) != 0; 
		// Vary colors by data point is offered only for pie groups, even when the flag is set.
		bool hasVaryByCat = ((opts & ChartValues.VaryByCategories) != 0) && Group.IsPie;
		bool hasSmooth = (opts2 & ChartValuesEx.HasSmoothLines) != 0;

		ChartOptions.CheckControlVisibility(this.tableLayoutPanelOverlap, hasSize, enabled);
		ChartOptions.CheckControlVisibility(this.tableLayoutPanelGapWidth, hasAngle, enabled);
		ChartOptions.CheckControlVisibility(this.tableLayoutPanelGapDepth, hasDepth, enabled);
		ChartOptions.CheckControlVisibility(this.tableLayoutPanelFirstSliceAngle, hasFirstAngle, enabled);
		ChartOptions.CheckControlVisibility(this.tableLayoutPanelExplosion, hasExplosion, enabled);
		ChartOptions.CheckControlVisibility(this.tableLayoutPanelDoughnutHoleSize, hasDoughnutHoleSize, enabled);
		ChartOptions.CheckControlVisibility(this.tableLayoutPanelBubbleOptions, hasScale, enabled);
		// The stock section is shown if any of its three options applies. Each check box inside it
		// is then shown or hidden on its own.
		ChartOptions.CheckControlVisibility(this.tableLayoutPanelStock, hasHiLoLines || hasHiLo || hasUpDown, enabled);
		ChartOptions.CheckControlVisibility(this.checkBoxDropLines, hasHiLoLines, enabled);
		ChartOptions.CheckControlVisibility(this.checkBoxHighLowLines, hasHiLo, enabled);
		ChartOptions.CheckControlVisibility(this.checkBoxUpDownBars, hasUpDown, enabled);
		ChartOptions.CheckControlVisibility(tableLayoutPanelRadar, hasLabels, enabled);
		// The effects section follows the same rule as the stock section, covering its two check
		// boxes.
		ChartOptions.CheckControlVisibility(tableLayoutPanelEffects, hasVaryByCat || hasSmooth, enabled);
		ChartOptions.CheckControlVisibility(this.checkBoxSmooth, hasSmooth, enabled);
		ChartOptions.CheckControlVisibility(this.checkBoxVaryByCategories, hasVaryByCat, enabled);
		// The statistics section is always given false as its visibility flag.
		bool hasBoxWhisker = false;
		ChartOptions.CheckControlVisibility(tableLayoutPanelBoxWhisker, hasBoxWhisker || hasBoxWhisker, enabled);
		this.tableLayoutPanelMain.ResumeLayout();
	}
	/// <summary>
	/// Every value change, including a value set from code, is passed on to ExecuteCommand.
	/// </summary>
	void trackBar_ValueChanged(object sender, EventArgs e)
	{
		ExecuteCommand(sender);
	}

	void radioButton_CheckedChanged(object sender, EventArgs e)
	{
		// Switching between radio buttons raises CheckedChanged on both of them. Only the newly
		// checked one is forwarded, so each switch runs one command.
		if (((DesignerRadioButton)sender).Checked)
			ExecuteCommand(sender);
	}

	void checkBox_CheckedChanged(object sender, EventArgs e)
	{
		ExecuteCommand(sender);
	}

	/// <summary>
	/// Extends the base behaviour by turning off AutoSize on all seven track bars, so their size
	/// comes from the layout rather than from the control.
	/// </summary>
	protected override void RemoveTextBoxFromNumericLayouts()
	{
		base.RemoveTextBoxFromNumericLayouts();
		this.trackBarBubbleScale.AutoSize = false;
		this.trackBarDoughnutHoleSize.AutoSize = false;
		this.trackBarExplosion.AutoSize = false;
		this.trackBarFirstSliceAngle.AutoSize = false;
		this.trackBarGapDepth.AutoSize = false;
		this.trackBarGapWidth.AutoSize = false;
		this.trackBarOverlap.AutoSize = false;
	}

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// Releases the designer's component container when it exists; the child controls are
		// disposed by the base class.
		if( disposing && (components != null) )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Component Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanelBoxWhisker = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanelBoxWhiskerOptions = new System.Windows.Forms.TableLayoutPanel();
		this.checkBoxMeanMarkers = new DesignerCheckBox();
		this.checkBoxMeanLine = new DesignerCheckBox();
		this.checkBoxOutlierPoints = new DesignerCheckBox();
		this.checkBoxInnerPoints = new DesignerCheckBox();
		this.lineLabelQuartileOptions = new LineLabel();
		this.tableLayoutPanelRadar = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanelRadarOptions = new System.Windows.Forms.TableLayoutPanel();
		this.checkBoxRadarAxisLabels = new DesignerCheckBox();
		this.lineLabelRadar = new LineLabel();
		this.tableLayoutPanelEffects = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanelEffectsOptions = new System.Windows.Forms.TableLayoutPanel();
		this.checkBoxSmooth = new DesignerCheckBox();
		this.checkBoxVaryByCategories = new DesignerCheckBox();
		this.lineLabelEffects = new LineLabel();
		this.tableLayoutPanelStock = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanelStockOptions = new System.Windows.Forms.TableLayoutPanel();
		this.checkBoxUpDownBars = new DesignerCheckBox();
		this.checkBoxHighLowLines = new DesignerCheckBox();
		this.checkBoxDropLines = new DesignerCheckBox();
		this.lineLabelStock = new LineLabel();
		this.tableLayoutPanelBubbleOptions = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanelBubbleSize = new System.Windows.Forms.TableLayoutPanel();
		this.radioButtonBubbleSizeWidth = new DesignerRadioButton();
		this.radioButtonBubbleSizeArea = new DesignerRadioButton();
		this.checkBoxBubbleShowNegative = new DesignerCheckBox();
		this.lineLabelBubbleScale = new LineLabel();
		this.trackBarBubbleScale = new System.Windows.Forms.TrackBar();
		this.lineLabelBubbleSize = new LineLabel();
		this.tableLayoutPanelDoughnutHoleSize = new System.Windows.Forms.TableLayoutPanel();
		this.lineLabelDoughnutHoleSize = new LineLabel();
		this.trackBarDoughnutHoleSize = new System.Windows.Forms.TrackBar();
		this.tableLayoutPanelExplosion = new System.Windows.Forms.TableLayoutPanel();
		this.lineLabelExplosion = new LineLabel();
		this.trackBarExplosion = new System.Windows.Forms.TrackBar();
		this.tableLayoutPanelFirstSliceAngle = new System.Windows.Forms.TableLayoutPanel();
		this.lineLabelFirstSliceAngle = new LineLabel();
		this.trackBarFirstSliceAngle = new System.Windows.Forms.TrackBar();
		this.tableLayoutPanelGapDepth = new System.Windows.Forms.TableLayoutPanel();
		this.lineLabelGapDepth = new LineLabel();
		this.trackBarGapDepth = new System.Windows.Forms.TrackBar();
		this.tableLayoutPanelGapWidth = new System.Windows.Forms.TableLayoutPanel();
		this.lineLabelGapWidth = new LineLabel();
		this.trackBarGapWidth = new System.Windows.Forms.TrackBar();
		this.tableLayoutPanelAxisGroup = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanelAxisGroupOptions = new System.Windows.Forms.TableLayoutPanel();
		this.radioButtonAxisGroupSecondary = new DesignerRadioButton();
		this.radioButtonAxisGroupPrimary = new DesignerRadioButton();
		this.lineLabelAxisGroup = new LineLabel();
		this.tableLayoutPanelOverlap = new System.Windows.Forms.TableLayoutPanel();
		this.lineLabelOverlap = new LineLabel();
		this.trackBarOverlap = new System.Windows.Forms.TrackBar();
		this.tableLayoutPanelMain.SuspendLayout();
		this.tableLayoutPanelBoxWhisker.SuspendLayout();
		this.tableLayoutPanelBoxWhiskerOptions.SuspendLayout();
		this.tableLayoutPanelRadar.SuspendLayout();
		this.tableLayoutPanelRadarOptions.SuspendLayout();
		this.tableLayoutPanelEffects.SuspendLayout();
		this.tableLayoutPanelEffectsOptions.SuspendLayout();
		this.tableLayoutPanelStock.SuspendLayout();
		this.tableLayoutPanelStockOptions.SuspendLayout();
		this.tableLayoutPanelBubbleOptions.SuspendLayout();
		this.tableLayoutPanelBubbleSize.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.trackBarBubbleScale)).BeginInit();
		this.tableLayoutPanelDoughnutHoleSize.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.trackBarDoughnutHoleSize)).BeginInit();
		this.tableLayoutPanelExplosion.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.trackBarExplosion)).BeginInit();
		this.tableLayoutPanelFirstSliceAngle.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.trackBarFirstSliceAngle)).BeginInit();
		this.tableLayoutPanelGapDepth.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.trackBarGapDepth)).BeginInit();
		this.tableLayoutPanelGapWidth.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.trackBarGapWidth)).BeginInit();
		this.tableLayoutPanelAxisGroup.SuspendLayout();
		this.tableLayoutPanelAxisGroupOptions.SuspendLayout();
		this.tableLayoutPanelOverlap.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.trackBarOverlap)).BeginInit();
		this.SuspendLayout();
		// 
		// tableLayoutPanelMain
		// 
		this.tableLayoutPanelMain.ColumnCount = 1;
		this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelBoxWhisker, 0, 11);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelRadar, 0, 8);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelEffects, 0, 10);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelStock, 0, 9);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelBubbleOptions, 0, 7);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelDoughnutHoleSize, 0, 6);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelExplosion, 0, 5);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelFirstSliceAngle, 0, 4);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelGapDepth, 0, 3);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelGapWidth, 0, 2);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelAxisGroup, 0, 0);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelOverlap, 0, 1);
		this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
		this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
		this.tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(8, 5, 8, 8);
		this.tableLayoutPanelMain.RowCount = 12;
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.Size = new System.Drawing.Size(480, 936);
		this.tableLayoutPanelMain.TabIndex = 0;
		// 
		// tableLayoutPanelBoxWhisker
		// 
		this.tableLayoutPanelBoxWhisker.AutoSize = true;
		this.tableLayoutPanelBoxWhisker.ColumnCount = 1;
		this.tableLayoutPanelBoxWhisker.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelBoxWhisker.Controls.Add(this.tableLayoutPanelBoxWhiskerOptions, 0, 1);
		this.tableLayoutPanelBoxWhisker.Controls.Add(this.lineLabelQuartileOptions, 0, 0);
		this.tableLayoutPanelBoxWhisker.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelBoxWhisker.Location = new System.Drawing.Point(8, 855);
		this.tableLayoutPanelBoxWhisker.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelBoxWhisker.Name = "tableLayoutPanelBoxWhisker";
		this.tableLayoutPanelBoxWhisker.RowCount = 3;
		this.tableLayoutPanelBoxWhisker.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelBoxWhisker.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelBoxWhisker.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
		this.tableLayoutPanelBoxWhisker.Size = new System.Drawing.Size(464, 73);
		this.tableLayoutPanelBoxWhisker.TabIndex = 11;
		// 
		// tableLayoutPanelBoxWhiskerOptions
		// 
		this.tableLayoutPanelBoxWhiskerOptions.AutoSize = true;
		this.tableLayoutPanelBoxWhiskerOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelBoxWhiskerOptions.ColumnCount = 4;
		this.tableLayoutPanelBoxWhiskerOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelBoxWhiskerOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelBoxWhiskerOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelBoxWhiskerOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelBoxWhiskerOptions.Controls.Add(this.checkBoxMeanMarkers, 2, 0);
		this.tableLayoutPanelBoxWhiskerOptions.Controls.Add(this.checkBoxMeanLine, 3, 0);
		this.tableLayoutPanelBoxWhiskerOptions.Controls.Add(this.checkBoxOutlierPoints, 1, 0);
		this.tableLayoutPanelBoxWhiskerOptions.Controls.Add(this.checkBoxInnerPoints, 0, 0);
		this.tableLayoutPanelBoxWhiskerOptions.Location = new System.Drawing.Point(3, 24);
		this.tableLayoutPanelBoxWhiskerOptions.Name = "tableLayoutPanelBoxWhiskerOptions";
		this.tableLayoutPanelBoxWhiskerOptions.RowCount = 1;
		this.tableLayoutPanelBoxWhiskerOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelBoxWhiskerOptions.Size = new System.Drawing.Size(385, 23);
		this.tableLayoutPanelBoxWhiskerOptions.TabIndex = 1;
		// 
		// checkBoxMeanMarkers
		// 
		this.checkBoxMeanMarkers.AutoSize = true;
		this.checkBoxMeanMarkers.Location = new System.Drawing.Point(197, 3);
		this.checkBoxMeanMarkers.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
		this.checkBoxMeanMarkers.Name = "checkBoxMeanMarkers";
		this.checkBoxMeanMarkers.Size = new System.Drawing.Size(93, 17);
		this.checkBoxMeanMarkers.TabIndex = 3;
		this.checkBoxMeanMarkers.Text = "&Mean markers";
		this.checkBoxMeanMarkers.UseVisualStyleBackColor = true;
		this.checkBoxMeanMarkers.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
		// 
		// checkBoxMeanLine
		// 
		this.checkBoxMeanLine.AutoSize = true;
		this.checkBoxMeanLine.Location = new System.Drawing.Point(303, 3);
		this.checkBoxMeanLine.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
		this.checkBoxMeanLine.Name = "checkBoxMeanLine";
		this.checkBoxMeanLine.Size = new System.Drawing.Size(72, 17);
		this.checkBoxMeanLine.TabIndex = 2;
		this.checkBoxMeanLine.Text = "Mean &line";
		this.checkBoxMeanLine.UseVisualStyleBackColor = true;
		this.checkBoxMeanLine.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
		// 
		// checkBoxOutlierPoints
		// 
		this.checkBoxOutlierPoints.AutoSize = true;
		this.checkBoxOutlierPoints.Location = new System.Drawing.Point(97, 3);
		this.checkBoxOutlierPoints.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
		this.checkBoxOutlierPoints.Name = "checkBoxOutlierPoints";
		this.checkBoxOutlierPoints.Size = new System.Drawing.Size(87, 17);
		this.checkBoxOutlierPoints.TabIndex = 1;
		this.checkBoxOutlierPoints.Text = "&Outlier points";
		this.checkBoxOutlierPoints.UseVisualStyleBackColor = true;
		this.checkBoxOutlierPoints.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
		// 
		// checkBoxInnerPoints
		// 
		this.checkBoxInnerPoints.AutoSize = true;
		this.checkBoxInnerPoints.Location = new System.Drawing.Point(3, 3);
		this.checkBoxInnerPoints.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
		this.checkBoxInnerPoints.Name = "checkBoxInnerPoints";
		this.checkBoxInnerPoints.Size = new System.Drawing.Size(81, 17);
		this.checkBoxInnerPoints.TabIndex = 0;
		this.checkBoxInnerPoints.Text = "I&nner points";
		this.checkBoxInnerPoints.UseVisualStyleBackColor = true;
		this.checkBoxInnerPoints.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
		// 
		// lineLabelQuartileOptions
		// 
		this.lineLabelQuartileOptions.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelQuartileOptions.Location = new System.Drawing.Point(3, 3);
		this.lineLabelQuartileOptions.Name = "lineLabelQuartileOptions";
		this.lineLabelQuartileOptions.Size = new System.Drawing.Size(458, 15);
		this.lineLabelQuartileOptions.TabIndex = 0;
		this.lineLabelQuartileOptions.TabStop = false;
		this.lineLabelQuartileOptions.Text = "Statistics options";
		// 
		// tableLayoutPanelRadar
		// 
		this.tableLayoutPanelRadar.AutoSize = true;
		this.tableLayoutPanelRadar.ColumnCount = 1;
		this.tableLayoutPanelRadar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelRadar.Controls.Add(this.tableLayoutPanelRadarOptions, 0, 1);
		this.tableLayoutPanelRadar.Controls.Add(this.lineLabelRadar, 0, 0);
		this.tableLayoutPanelRadar.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelRadar.Location = new System.Drawing.Point(8, 675);
		this.tableLayoutPanelRadar.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelRadar.Name = "tableLayoutPanelRadar";
		this.tableLayoutPanelRadar.RowCount = 3;
		this.tableLayoutPanelRadar.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelRadar.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelRadar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
		this.tableLayoutPanelRadar.Size = new System.Drawing.Size(464, 60);
		this.tableLayoutPanelRadar.TabIndex = 8;
		// 
		// tableLayoutPanelRadarOptions
		// 
		this.tableLayoutPanelRadarOptions.AutoSize = true;
		this.tableLayoutPanelRadarOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelRadarOptions.ColumnCount = 3;
		this.tableLayoutPanelRadarOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelRadarOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelRadarOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelRadarOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this.tableLayoutPanelRadarOptions.Controls.Add(this.checkBoxRadarAxisLabels, 0, 0);
		this.tableLayoutPanelRadarOptions.Location = new System.Drawing.Point(3, 24);
		this.tableLayoutPanelRadarOptions.Name = "tableLayoutPanelRadarOptions";
		this.tableLayoutPanelRadarOptions.RowCount = 1;
		this.tableLayoutPanelRadarOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelRadarOptions.Size = new System.Drawing.Size(132, 23);
		this.tableLayoutPanelRadarOptions.TabIndex = 0;
		// 
		// checkBoxRadarAxisLabels
		// 
		this.checkBoxRadarAxisLabels.AutoSize = true;
		this.checkBoxRadarAxisLabels.Location = new System.Drawing.Point(3, 3);
		this.checkBoxRadarAxisLabels.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
		this.checkBoxRadarAxisLabels.Name = "checkBoxRadarAxisLabels";
		this.checkBoxRadarAxisLabels.Size = new System.Drawing.Size(119, 17);
		this.checkBoxRadarAxisLabels.TabIndex = 0;
		this.checkBoxRadarAxisLabels.Text = "&Category axis labels";
		this.checkBoxRadarAxisLabels.UseVisualStyleBackColor = true;
		this.checkBoxRadarAxisLabels.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
		// 
		// lineLabelRadar
		// 
		this.lineLabelRadar.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelRadar.Location = new System.Drawing.Point(3, 3);
		this.lineLabelRadar.Name = "lineLabelRadar";
		this.lineLabelRadar.Size = new System.Drawing.Size(458, 15);
		this.lineLabelRadar.TabIndex = 1;
		this.lineLabelRadar.TabStop = false;
		this.lineLabelRadar.Text = "Radar options";
		// 
		// tableLayoutPanelEffects
		// 
		this.tableLayoutPanelEffects.AutoSize = true;
		this.tableLayoutPanelEffects.ColumnCount = 1;
		this.tableLayoutPanelEffects.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelEffects.Controls.Add(this.tableLayoutPanelEffectsOptions, 0, 1);
		this.tableLayoutPanelEffects.Controls.Add(this.lineLabelEffects, 0, 0);
		this.tableLayoutPanelEffects.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelEffects.Location = new System.Drawing.Point(8, 795);
		this.tableLayoutPanelEffects.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelEffects.Name = "tableLayoutPanelEffects";
		this.tableLayoutPanelEffects.RowCount = 3;
		this.tableLayoutPanelEffects.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelEffects.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelEffects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
		this.tableLayoutPanelEffects.Size = new System.Drawing.Size(464, 60);
		this.tableLayoutPanelEffects.TabIndex = 10;
		// 
		// tableLayoutPanelEffectsOptions
		// 
		this.tableLayoutPanelEffectsOptions.AutoSize = true;
		this.tableLayoutPanelEffectsOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelEffectsOptions.ColumnCount = 2;
		this.tableLayoutPanelEffectsOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelEffectsOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelEffectsOptions.Controls.Add(this.checkBoxSmooth, 0, 0);
		this.tableLayoutPanelEffectsOptions.Controls.Add(this.checkBoxVaryByCategories, 1, 0);
		this.tableLayoutPanelEffectsOptions.Location = new System.Drawing.Point(3, 24);
		this.tableLayoutPanelEffectsOptions.Name = "tableLayoutPanelEffectsOptions";
		this.tableLayoutPanelEffectsOptions.RowCount = 1;
		this.tableLayoutPanelEffectsOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelEffectsOptions.Size = new System.Drawing.Size(254, 23);
		this.tableLayoutPanelEffectsOptions.TabIndex = 1;
		// 
		// checkBoxSmooth
		// 
		this.checkBoxSmooth.AutoSize = true;
		this.checkBoxSmooth.Location = new System.Drawing.Point(3, 3);
		this.checkBoxSmooth.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
		this.checkBoxSmooth.Name = "checkBoxSmooth";
		this.checkBoxSmooth.Size = new System.Drawing.Size(86, 17);
		this.checkBoxSmooth.TabIndex = 0;
		this.checkBoxSmooth.Text = "S&mooth lines";
		this.checkBoxSmooth.UseVisualStyleBackColor = true;
		this.checkBoxSmooth.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
		// 
		// checkBoxVaryByCategories
		// 
		this.checkBoxVaryByCategories.AutoSize = true;
		this.checkBoxVaryByCategories.Location = new System.Drawing.Point(102, 3);
		this.checkBoxVaryByCategories.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
		this.checkBoxVaryByCategories.Name = "checkBoxVaryByCategories";
		this.checkBoxVaryByCategories.Size = new System.Drawing.Size(142, 17);
		this.checkBoxVaryByCategories.TabIndex = 1;
		this.checkBoxVaryByCategories.Text = "&Vary colors by data point";
		this.checkBoxVaryByCategories.UseVisualStyleBackColor = true;
		this.checkBoxVaryByCategories.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
		// 
		// lineLabelEffects
		// 
		this.lineLabelEffects.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelEffects.Location = new System.Drawing.Point(3, 3);
		this.lineLabelEffects.Name = "lineLabelEffects";
		this.lineLabelEffects.Size = new System.Drawing.Size(458, 15);
		this.lineLabelEffects.TabIndex = 0;
		this.lineLabelEffects.TabStop = false;
		this.lineLabelEffects.Text = "Effects";
		// 
		// tableLayoutPanelStock
		// 
		this.tableLayoutPanelStock.AutoSize = true;
		this.tableLayoutPanelStock.ColumnCount = 1;
		this.tableLayoutPanelStock.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelStock.Controls.Add(this.tableLayoutPanelStockOptions, 0, 1);
		this.tableLayoutPanelStock.Controls.Add(this.lineLabelStock, 0, 0);
		this.tableLayoutPanelStock.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelStock.Location = new System.Drawing.Point(8, 735);
		this.tableLayoutPanelStock.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelStock.Name = "tableLayoutPanelStock";
		this.tableLayoutPanelStock.RowCount = 3;
		this.tableLayoutPanelStock.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelStock.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelStock.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
		this.tableLayoutPanelStock.Size = new System.Drawing.Size(464, 60);
		this.tableLayoutPanelStock.TabIndex = 9;
		// 
		// tableLayoutPanelStockOptions
		// 
		this.tableLayoutPanelStockOptions.AutoSize = true;
		this.tableLayoutPanelStockOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelStockOptions.ColumnCount = 3;
		this.tableLayoutPanelStockOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelStockOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelStockOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelStockOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this.tableLayoutPanelStockOptions.Controls.Add(this.checkBoxUpDownBars, 2, 0);
		this.tableLayoutPanelStockOptions.Controls.Add(this.checkBoxHighLowLines, 1, 0);
		this.tableLayoutPanelStockOptions.Controls.Add(this.checkBoxDropLines, 0, 0);
		this.tableLayoutPanelStockOptions.Location = new System.Drawing.Point(3, 24);
		this.tableLayoutPanelStockOptions.Name = "tableLayoutPanelStockOptions";
		this.tableLayoutPanelStockOptions.RowCount = 1;
		this.tableLayoutPanelStockOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelStockOptions.Size = new System.Drawing.Size(295, 23);
		this.tableLayoutPanelStockOptions.TabIndex = 1;
		// 
		// checkBoxUpDownBars
		// 
		this.checkBoxUpDownBars.AutoSize = true;
		this.checkBoxUpDownBars.Location = new System.Drawing.Point(193, 3);
		this.checkBoxUpDownBars.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
		this.checkBoxUpDownBars.Name = "checkBoxUpDownBars";
		this.checkBoxUpDownBars.Size = new System.Drawing.Size(92, 17);
		this.checkBoxUpDownBars.TabIndex = 2;
		this.checkBoxUpDownBars.Text = "&Up-down bars";
		this.checkBoxUpDownBars.UseVisualStyleBackColor = true;
		this.checkBoxUpDownBars.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
		// 
		// checkBoxHighLowLines
		// 
		this.checkBoxHighLowLines.AutoSize = true;
		this.checkBoxHighLowLines.Location = new System.Drawing.Point(89, 3);
		this.checkBoxHighLowLines.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
		this.checkBoxHighLowLines.Name = "checkBoxHighLowLines";
		this.checkBoxHighLowLines.Size = new System.Drawing.Size(91, 17);
		this.checkBoxHighLowLines.TabIndex = 1;
		this.checkBoxHighLowLines.Text = "&High-low lines";
		this.checkBoxHighLowLines.UseVisualStyleBackColor = true;
		this.checkBoxHighLowLines.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
		// 
		// checkBoxDropLines
		// 
		this.checkBoxDropLines.AutoSize = true;
		this.checkBoxDropLines.Location = new System.Drawing.Point(3, 3);
		this.checkBoxDropLines.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
		this.checkBoxDropLines.Name = "checkBoxDropLines";
		this.checkBoxDropLines.Size = new System.Drawing.Size(73, 17);
		this.checkBoxDropLines.TabIndex = 0;
		this.checkBoxDropLines.Text = "&Drop lines";
		this.checkBoxDropLines.UseVisualStyleBackColor = true;
		this.checkBoxDropLines.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
		// 
		// lineLabelStock
		// 
		this.lineLabelStock.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelStock.Location = new System.Drawing.Point(3, 3);
		this.lineLabelStock.Name = "lineLabelStock";
		this.lineLabelStock.Size = new System.Drawing.Size(458, 15);
		this.lineLabelStock.TabIndex = 0;
		this.lineLabelStock.TabStop = false;
		this.lineLabelStock.Text = "Stock options";
		// 
		// tableLayoutPanelBubbleOptions
		// 
		this.tableLayoutPanelBubbleOptions.AutoSize = true;
		this.tableLayoutPanelBubbleOptions.ColumnCount = 1;
		this.tableLayoutPanelBubbleOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelBubbleOptions.Controls.Add(this.tableLayoutPanelBubbleSize, 0, 1);
		this.tableLayoutPanelBubbleOptions.Controls.Add(this.lineLabelBubbleScale, 0, 3);
		this.tableLayoutPanelBubbleOptions.Controls.Add(this.trackBarBubbleScale, 0, 4);
		this.tableLayoutPanelBubbleOptions.Controls.Add(this.lineLabelBubbleSize, 0, 0);
		this.tableLayoutPanelBubbleOptions.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelBubbleOptions.Location = new System.Drawing.Point(8, 520);
		this.tableLayoutPanelBubbleOptions.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelBubbleOptions.Name = "tableLayoutPanelBubbleOptions";
		this.tableLayoutPanelBubbleOptions.RowCount = 5;
		this.tableLayoutPanelBubbleOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelBubbleOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelBubbleOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
		this.tableLayoutPanelBubbleOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelBubbleOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelBubbleOptions.Size = new System.Drawing.Size(464, 155);
		this.tableLayoutPanelBubbleOptions.TabIndex = 7;
		// 
		// tableLayoutPanelBubbleSize
		// 
		this.tableLayoutPanelBubbleSize.AutoSize = true;
		this.tableLayoutPanelBubbleSize.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelBubbleSize.ColumnCount = 3;
		this.tableLayoutPanelBubbleSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelBubbleSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
		this.tableLayoutPanelBubbleSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelBubbleSize.Controls.Add(this.radioButtonBubbleSizeWidth, 0, 1);
		this.tableLayoutPanelBubbleSize.Controls.Add(this.radioButtonBubbleSizeArea, 0, 0);
		this.tableLayoutPanelBubbleSize.Controls.Add(this.checkBoxBubbleShowNegative, 2, 0);
		this.tableLayoutPanelBubbleSize.Location = new System.Drawing.Point(3, 24);
		this.tableLayoutPanelBubbleSize.Name = "tableLayoutPanelBubbleSize";
		this.tableLayoutPanelBubbleSize.RowCount = 2;
		this.tableLayoutPanelBubbleSize.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelBubbleSize.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelBubbleSize.Size = new System.Drawing.Size(293, 46);
		this.tableLayoutPanelBubbleSize.TabIndex = 1;
		// 
		// radioButtonBubbleSizeWidth
		// 
		this.radioButtonBubbleSizeWidth.AutoSize = true;
		this.radioButtonBubbleSizeWidth.Location = new System.Drawing.Point(3, 26);
		this.radioButtonBubbleSizeWidth.Name = "radioButtonBubbleSizeWidth";
		this.radioButtonBubbleSizeWidth.Size = new System.Drawing.Size(105, 17);
		this.radioButtonBubbleSizeWidth.TabIndex = 1;
		this.radioButtonBubbleSizeWidth.TabStop = true;
		this.radioButtonBubbleSizeWidth.Text = "&Width of bubbles";
		this.radioButtonBubbleSizeWidth.UseVisualStyleBackColor = true;
		this.radioButtonBubbleSizeWidth.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
		// 
		// radioButtonBubbleSizeArea
		// 
		this.radioButtonBubbleSizeArea.AutoSize = true;
		this.radioButtonBubbleSizeArea.Location = new System.Drawing.Point(3, 3);
		this.radioButtonBubbleSizeArea.Name = "radioButtonBubbleSizeArea";
		this.radioButtonBubbleSizeArea.Size = new System.Drawing.Size(99, 17);
		this.radioButtonBubbleSizeArea.TabIndex = 0;
		this.radioButtonBubbleSizeArea.TabStop = true;
		this.radioButtonBubbleSizeArea.Text = "&Area of bubbles";
		this.radioButtonBubbleSizeArea.UseVisualStyleBackColor = true;
		this.radioButtonBubbleSizeArea.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
		// 
		// checkBoxBubbleShowNegative
		// 
		this.checkBoxBubbleShowNegative.AutoSize = true;
		this.checkBoxBubbleShowNegative.Location = new System.Drawing.Point(124, 3);
		this.checkBoxBubbleShowNegative.Name = "checkBoxBubbleShowNegative";
		this.checkBoxBubbleShowNegative.Size = new System.Drawing.Size(166, 17);
		this.checkBoxBubbleShowNegative.TabIndex = 2;
		this.checkBoxBubbleShowNegative.Text = "Show &negative bubble values";
		this.checkBoxBubbleShowNegative.UseVisualStyleBackColor = true;
		this.checkBoxBubbleShowNegative.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
		// 
		// lineLabelBubbleScale
		// 
		this.lineLabelBubbleScale.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelBubbleScale.Location = new System.Drawing.Point(3, 86);
		this.lineLabelBubbleScale.Name = "lineLabelBubbleScale";
		this.lineLabelBubbleScale.Size = new System.Drawing.Size(458, 15);
		this.lineLabelBubbleScale.TabIndex = 2;
		this.lineLabelBubbleScale.TabStop = false;
		this.lineLabelBubbleScale.Text = "Bubble scale";
		// 
		// trackBarBubbleScale
		// 
		this.trackBarBubbleScale.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right);
		this.trackBarBubbleScale.Location = new System.Drawing.Point(3, 107);
		this.trackBarBubbleScale.Name = "trackBarBubbleScale";
		this.trackBarBubbleScale.Size = new System.Drawing.Size(458, 45);
		this.trackBarBubbleScale.TabIndex = 3;
		this.trackBarBubbleScale.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
		// 
		// lineLabelBubbleSize
		// 
		this.lineLabelBubbleSize.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelBubbleSize.Location = new System.Drawing.Point(3, 3);
		this.lineLabelBubbleSize.Name = "lineLabelBubbleSize";
		this.lineLabelBubbleSize.Size = new System.Drawing.Size(458, 15);
		this.lineLabelBubbleSize.TabIndex = 0;
		this.lineLabelBubbleSize.TabStop = false;
		this.lineLabelBubbleSize.Text = "Bubble size";
		// 
		// tableLayoutPanelDoughnutHoleSize
		// 
		this.tableLayoutPanelDoughnutHoleSize.AutoSize = true;
		this.tableLayoutPanelDoughnutHoleSize.ColumnCount = 1;
		this.tableLayoutPanelDoughnutHoleSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelDoughnutHoleSize.Controls.Add(this.lineLabelDoughnutHoleSize, 0, 0);
		this.tableLayoutPanelDoughnutHoleSize.Controls.Add(this.trackBarDoughnutHoleSize, 0, 1);
		this.tableLayoutPanelDoughnutHoleSize.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelDoughnutHoleSize.Location = new System.Drawing.Point(8, 448);
		this.tableLayoutPanelDoughnutHoleSize.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelDoughnutHoleSize.Name = "tableLayoutPanelDoughnutHoleSize";
		this.tableLayoutPanelDoughnutHoleSize.RowCount = 2;
		this.tableLayoutPanelDoughnutHoleSize.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelDoughnutHoleSize.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelDoughnutHoleSize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this.tableLayoutPanelDoughnutHoleSize.Size = new System.Drawing.Size(464, 72);
		this.tableLayoutPanelDoughnutHoleSize.TabIndex = 6;
		// 
		// lineLabelDoughnutHoleSize
		// 
		this.lineLabelDoughnutHoleSize.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelDoughnutHoleSize.Location = new System.Drawing.Point(3, 3);
		this.lineLabelDoughnutHoleSize.Name = "lineLabelDoughnutHoleSize";
		this.lineLabelDoughnutHoleSize.Size = new System.Drawing.Size(458, 15);
		this.lineLabelDoughnutHoleSize.TabIndex = 0;
		this.lineLabelDoughnutHoleSize.TabStop = false;
		this.lineLabelDoughnutHoleSize.Text = "Doughnut hole size";
		// 
		// trackBarDoughnutHoleSize
		// 
		this.trackBarDoughnutHoleSize.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right);
		this.trackBarDoughnutHoleSize.Location = new System.Drawing.Point(3, 24);
		this.trackBarDoughnutHoleSize.Name = "trackBarDoughnutHoleSize";
		this.trackBarDoughnutHoleSize.Size = new System.Drawing.Size(458, 45);
		this.trackBarDoughnutHoleSize.TabIndex = 1;
		this.trackBarDoughnutHoleSize.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
		// 
		// tableLayoutPanelExplosion
		// 
		this.tableLayoutPanelExplosion.AutoSize = true;
		this.tableLayoutPanelExplosion.ColumnCount = 1;
		this.tableLayoutPanelExplosion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelExplosion.Controls.Add(this.lineLabelExplosion, 0, 0);
		this.tableLayoutPanelExplosion.Controls.Add(this.trackBarExplosion, 0, 1);
		this.tableLayoutPanelExplosion.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelExplosion.Location = new System.Drawing.Point(8, 376);
		this.tableLayoutPanelExplosion.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelExplosion.Name = "tableLayoutPanelExplosion";
		this.tableLayoutPanelExplosion.RowCount = 2;
		this.tableLayoutPanelExplosion.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelExplosion.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelExplosion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this.tableLayoutPanelExplosion.Size = new System.Drawing.Size(464, 72);
		this.tableLayoutPanelExplosion.TabIndex = 5;
		// 
		// lineLabelExplosion
		// 
		this.lineLabelExplosion.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelExplosion.Location = new System.Drawing.Point(3, 3);
		this.lineLabelExplosion.Name = "lineLabelExplosion";
		this.lineLabelExplosion.Size = new System.Drawing.Size(458, 15);
		this.lineLabelExplosion.TabIndex = 0;
		this.lineLabelExplosion.TabStop = false;
		this.lineLabelExplosion.Text = "Explosion";
		// 
		// trackBarExplosion
		// 
		this.trackBarExplosion.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right);
		this.trackBarExplosion.Location = new System.Drawing.Point(3, 24);
		this.trackBarExplosion.Name = "trackBarExplosion";
		this.trackBarExplosion.Size = new System.Drawing.Size(458, 45);
		this.trackBarExplosion.TabIndex = 1;
		this.trackBarExplosion.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
		// 
		// tableLayoutPanelFirstSliceAngle
		// 
		this.tableLayoutPanelFirstSliceAngle.AutoSize = true;
		this.tableLayoutPanelFirstSliceAngle.ColumnCount = 1;
		this.tableLayoutPanelFirstSliceAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelFirstSliceAngle.Controls.Add(this.lineLabelFirstSliceAngle, 0, 0);
		this.tableLayoutPanelFirstSliceAngle.Controls.Add(this.trackBarFirstSliceAngle, 0, 1);
		this.tableLayoutPanelFirstSliceAngle.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelFirstSliceAngle.Location = new System.Drawing.Point(8, 304);
		this.tableLayoutPanelFirstSliceAngle.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelFirstSliceAngle.Name = "tableLayoutPanelFirstSliceAngle";
		this.tableLayoutPanelFirstSliceAngle.RowCount = 2;
		this.tableLayoutPanelFirstSliceAngle.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelFirstSliceAngle.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelFirstSliceAngle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this.tableLayoutPanelFirstSliceAngle.Size = new System.Drawing.Size(464, 72);
		this.tableLayoutPanelFirstSliceAngle.TabIndex = 4;
		// 
		// lineLabelFirstSliceAngle
		// 
		this.lineLabelFirstSliceAngle.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelFirstSliceAngle.Location = new System.Drawing.Point(3, 3);
		this.lineLabelFirstSliceAngle.Name = "lineLabelFirstSliceAngle";
		this.lineLabelFirstSliceAngle.Size = new System.Drawing.Size(458, 15);
		this.lineLabelFirstSliceAngle.TabIndex = 0;
		this.lineLabelFirstSliceAngle.TabStop = false;
		this.lineLabelFirstSliceAngle.Text = "First slice angle";
		// 
		// trackBarFirstSliceAngle
		// 
		this.trackBarFirstSliceAngle.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right);
		this.trackBarFirstSliceAngle.Location = new System.Drawing.Point(3, 24);
		this.trackBarFirstSliceAngle.Name = "trackBarFirstSliceAngle";
		this.trackBarFirstSliceAngle.Size = new System.Drawing.Size(458, 45);
		this.trackBarFirstSliceAngle.TabIndex = 1;
		this.trackBarFirstSliceAngle.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
		// 
		// tableLayoutPanelGapDepth
		// 
		this.tableLayoutPanelGapDepth.AutoSize = true;
		this.tableLayoutPanelGapDepth.ColumnCount = 1;
		this.tableLayoutPanelGapDepth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelGapDepth.Controls.Add(this.lineLabelGapDepth, 0, 0);
		this.tableLayoutPanelGapDepth.Controls.Add(this.trackBarGapDepth, 0, 1);
		this.tableLayoutPanelGapDepth.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelGapDepth.Location = new System.Drawing.Point(8, 232);
		this.tableLayoutPanelGapDepth.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelGapDepth.Name = "tableLayoutPanelGapDepth";
		this.tableLayoutPanelGapDepth.RowCount = 2;
		this.tableLayoutPanelGapDepth.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelGapDepth.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelGapDepth.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this.tableLayoutPanelGapDepth.Size = new System.Drawing.Size(464, 72);
		this.tableLayoutPanelGapDepth.TabIndex = 3;
		// 
		// lineLabelGapDepth
		// 
		this.lineLabelGapDepth.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelGapDepth.Location = new System.Drawing.Point(3, 3);
		this.lineLabelGapDepth.Name = "lineLabelGapDepth";
		this.lineLabelGapDepth.Size = new System.Drawing.Size(458, 15);
		this.lineLabelGapDepth.TabIndex = 0;
		this.lineLabelGapDepth.TabStop = false;
		this.lineLabelGapDepth.Text = "Gap depth";
		// 
		// trackBarGapDepth
		// 
		this.trackBarGapDepth.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right);
		this.trackBarGapDepth.Location = new System.Drawing.Point(3, 24);
		this.trackBarGapDepth.Name = "trackBarGapDepth";
		this.trackBarGapDepth.Size = new System.Drawing.Size(458, 45);
		this.trackBarGapDepth.TabIndex = 1;
		this.trackBarGapDepth.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
		// 
		// tableLayoutPanelGapWidth
		// 
		this.tableLayoutPanelGapWidth.AutoSize = true;
		this.tableLayoutPanelGapWidth.ColumnCount = 1;
		this.tableLayoutPanelGapWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelGapWidth.Controls.Add(this.lineLabelGapWidth, 0, 0);
		this.tableLayoutPanelGapWidth.Controls.Add(this.trackBarGapWidth, 0, 1);
		this.tableLayoutPanelGapWidth.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelGapWidth.Location = new System.Drawing.Point(8, 160);
		this.tableLayoutPanelGapWidth.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelGapWidth.Name = "tableLayoutPanelGapWidth";
		this.tableLayoutPanelGapWidth.RowCount = 2;
		this.tableLayoutPanelGapWidth.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelGapWidth.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelGapWidth.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this.tableLayoutPanelGapWidth.Size = new System.Drawing.Size(464, 72);
		this.tableLayoutPanelGapWidth.TabIndex = 2;
		// 
		// lineLabelGapWidth
		// 
		this.lineLabelGapWidth.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelGapWidth.Location = new System.Drawing.Point(3, 3);
		this.lineLabelGapWidth.Name = "lineLabelGapWidth";
		this.lineLabelGapWidth.Size = new System.Drawing.Size(458, 15);
		this.lineLabelGapWidth.TabIndex = 0;
		this.lineLabelGapWidth.TabStop = false;
		this.lineLabelGapWidth.Text = "Gap width";
		// 
		// trackBarGapWidth
		// 
		this.trackBarGapWidth.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right);
		this.trackBarGapWidth.Location = new System.Drawing.Point(3, 24);
		this.trackBarGapWidth.Name = "trackBarGapWidth";
		this.trackBarGapWidth.Size = new System.Drawing.Size(458, 45);
		this.trackBarGapWidth.TabIndex = 1;
		this.trackBarGapWidth.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
		// 
		// tableLayoutPanelAxisGroup
		// 
		this.tableLayoutPanelAxisGroup.AutoSize = true;
		this.tableLayoutPanelAxisGroup.ColumnCount = 1;
		this.tableLayoutPanelAxisGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelAxisGroup.Controls.Add(this.tableLayoutPanelAxisGroupOptions, 0, 1);
		this.tableLayoutPanelAxisGroup.Controls.Add(this.lineLabelAxisGroup, 0, 0);
		this.tableLayoutPanelAxisGroup.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelAxisGroup.Location = new System.Drawing.Point(8, 5);
		this.tableLayoutPanelAxisGroup.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelAxisGroup.Name = "tableLayoutPanelAxisGroup";
		this.tableLayoutPanelAxisGroup.RowCount = 3;
		this.tableLayoutPanelAxisGroup.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelAxisGroup.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelAxisGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
		this.tableLayoutPanelAxisGroup.Size = new System.Drawing.Size(464, 83);
		this.tableLayoutPanelAxisGroup.TabIndex = 0;
		// 
		// tableLayoutPanelAxisGroupOptions
		// 
		this.tableLayoutPanelAxisGroupOptions.AutoSize = true;
		this.tableLayoutPanelAxisGroupOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelAxisGroupOptions.ColumnCount = 1;
		this.tableLayoutPanelAxisGroupOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelAxisGroupOptions.Controls.Add(this.radioButtonAxisGroupSecondary, 0, 1);
		this.tableLayoutPanelAxisGroupOptions.Controls.Add(this.radioButtonAxisGroupPrimary, 0, 0);
		this.tableLayoutPanelAxisGroupOptions.Location = new System.Drawing.Point(3, 24);
		this.tableLayoutPanelAxisGroupOptions.Name = "tableLayoutPanelAxisGroupOptions";
		this.tableLayoutPanelAxisGroupOptions.RowCount = 2;
		this.tableLayoutPanelAxisGroupOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelAxisGroupOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelAxisGroupOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this.tableLayoutPanelAxisGroupOptions.Size = new System.Drawing.Size(103, 46);
		this.tableLayoutPanelAxisGroupOptions.TabIndex = 1;
		// 
		// radioButtonAxisGroupSecondary
		// 
		this.radioButtonAxisGroupSecondary.AutoSize = true;
		this.radioButtonAxisGroupSecondary.Location = new System.Drawing.Point(3, 26);
		this.radioButtonAxisGroupSecondary.Name = "radioButtonAxisGroupSecondary";
		this.radioButtonAxisGroupSecondary.Size = new System.Drawing.Size(97, 17);
		this.radioButtonAxisGroupSecondary.TabIndex = 1;
		this.radioButtonAxisGroupSecondary.TabStop = true;
		this.radioButtonAxisGroupSecondary.Text = "&Secondary axis";
		this.radioButtonAxisGroupSecondary.UseVisualStyleBackColor = true;
		this.radioButtonAxisGroupSecondary.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
		// 
		// radioButtonAxisGroupPrimary
		// 
		this.radioButtonAxisGroupPrimary.AutoSize = true;
		this.radioButtonAxisGroupPrimary.Location = new System.Drawing.Point(3, 3);
		this.radioButtonAxisGroupPrimary.Name = "radioButtonAxisGroupPrimary";
		this.radioButtonAxisGroupPrimary.Size = new System.Drawing.Size(80, 17);
		this.radioButtonAxisGroupPrimary.TabIndex = 0;
		this.radioButtonAxisGroupPrimary.TabStop = true;
		this.radioButtonAxisGroupPrimary.Text = "&Primary axis";
		this.radioButtonAxisGroupPrimary.UseVisualStyleBackColor = true;
		this.radioButtonAxisGroupPrimary.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
		// 
		// lineLabelAxisGroup
		// 
		this.lineLabelAxisGroup.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelAxisGroup.Location = new System.Drawing.Point(3, 3);
		this.lineLabelAxisGroup.Name = "lineLabelAxisGroup";
		this.lineLabelAxisGroup.Size = new System.Drawing.Size(458, 15);
		this.lineLabelAxisGroup.TabIndex = 0;
		this.lineLabelAxisGroup.TabStop = false;
		this.lineLabelAxisGroup.Text = "Axis group";
		// 
		// tableLayoutPanelOverlap
		// 
		this.tableLayoutPanelOverlap.AutoSize = true;
		this.tableLayoutPanelOverlap.ColumnCount = 1;
		this.tableLayoutPanelOverlap.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelOverlap.Controls.Add(this.lineLabelOverlap, 0, 0);
		this.tableLayoutPanelOverlap.Controls.Add(this.trackBarOverlap, 0, 1);
		this.tableLayoutPanelOverlap.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelOverlap.Location = new System.Drawing.Point(8, 88);
		this.tableLayoutPanelOverlap.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelOverlap.Name = "tableLayoutPanelOverlap";
		this.tableLayoutPanelOverlap.RowCount = 2;
		this.tableLayoutPanelOverlap.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelOverlap.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelOverlap.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this.tableLayoutPanelOverlap.Size = new System.Drawing.Size(464, 72);
		this.tableLayoutPanelOverlap.TabIndex = 1;
		// 
		// lineLabelOverlap
		// 
		this.lineLabelOverlap.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelOverlap.Location = new System.Drawing.Point(3, 3);
		this.lineLabelOverlap.Name = "lineLabelOverlap";
		this.lineLabelOverlap.Size = new System.Drawing.Size(458, 15);
		this.lineLabelOverlap.TabIndex = 0;
		this.lineLabelOverlap.TabStop = false;
		this.lineLabelOverlap.Text = "Overlap";
		// 
		// trackBarOverlap
		// 
		this.trackBarOverlap.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right);
		this.trackBarOverlap.Location = new System.Drawing.Point(3, 24);
		this.trackBarOverlap.Name = "trackBarOverlap";
		this.trackBarOverlap.Size = new System.Drawing.Size(458, 45);
		this.trackBarOverlap.TabIndex = 1;
		this.trackBarOverlap.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
		// 
		// PanelChartSeries
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.tableLayoutPanelMain);
		this.Name = "PanelChartSeries";
		this.Size = new System.Drawing.Size(480, 936);
		this.tableLayoutPanelMain.ResumeLayout(false);
		this.tableLayoutPanelMain.PerformLayout();
		this.tableLayoutPanelBoxWhisker.ResumeLayout(false);
		this.tableLayoutPanelBoxWhisker.PerformLayout();
		this.tableLayoutPanelBoxWhiskerOptions.ResumeLayout(false);
		this.tableLayoutPanelBoxWhiskerOptions.PerformLayout();
		this.tableLayoutPanelRadar.ResumeLayout(false);
		this.tableLayoutPanelRadar.PerformLayout();
		this.tableLayoutPanelRadarOptions.ResumeLayout(false);
		this.tableLayoutPanelRadarOptions.PerformLayout();
		this.tableLayoutPanelEffects.ResumeLayout(false);
		this.tableLayoutPanelEffects.PerformLayout();
		this.tableLayoutPanelEffectsOptions.ResumeLayout(false);
		this.tableLayoutPanelEffectsOptions.PerformLayout();
		this.tableLayoutPanelStock.ResumeLayout(false);
		this.tableLayoutPanelStock.PerformLayout();
		this.tableLayoutPanelStockOptions.ResumeLayout(false);
		this.tableLayoutPanelStockOptions.PerformLayout();
		this.tableLayoutPanelBubbleOptions.ResumeLayout(false);
		this.tableLayoutPanelBubbleOptions.PerformLayout();
		this.tableLayoutPanelBubbleSize.ResumeLayout(false);
		this.tableLayoutPanelBubbleSize.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.trackBarBubbleScale)).EndInit();
		this.tableLayoutPanelDoughnutHoleSize.ResumeLayout(false);
		this.tableLayoutPanelDoughnutHoleSize.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.trackBarDoughnutHoleSize)).EndInit();
		this.tableLayoutPanelExplosion.ResumeLayout(false);
		this.tableLayoutPanelExplosion.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.trackBarExplosion)).EndInit();
		this.tableLayoutPanelFirstSliceAngle.ResumeLayout(false);
		this.tableLayoutPanelFirstSliceAngle.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.trackBarFirstSliceAngle)).EndInit();
		this.tableLayoutPanelGapDepth.ResumeLayout(false);
		this.tableLayoutPanelGapDepth.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.trackBarGapDepth)).EndInit();
		this.tableLayoutPanelGapWidth.ResumeLayout(false);
		this.tableLayoutPanelGapWidth.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.trackBarGapWidth)).EndInit();
		this.tableLayoutPanelAxisGroup.ResumeLayout(false);
		this.tableLayoutPanelAxisGroup.PerformLayout();
		this.tableLayoutPanelAxisGroupOptions.ResumeLayout(false);
		this.tableLayoutPanelAxisGroupOptions.PerformLayout();
		this.tableLayoutPanelOverlap.ResumeLayout(false);
		this.tableLayoutPanelOverlap.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.trackBarOverlap)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion
}
