/*
 * Builds a panel of three auto shape pickers, for basic shapes, arrows and flowchart, arranged in
 * a table with spacer cells. Each picker gets its own category and its own AutoShapeTypeBinding,
 * which receives the shape range, this panel and that picker. RefreshState has each binding update
 * its picker.
 */
using System.ComponentModel;
using System.Windows.Forms;

internal class AutoShapePanel : PanelBase
{
	public AutoShapePanel() : this(null)
	{
	}

	/// <summary>
	/// InitializeComponent must run first so the pickers exist and have their categories before the
	/// bindings are handed them. GetShapeRange is called once for each binding.
	/// </summary>
	internal AutoShapePanel(PanelContext context) : base(context)
	{
		this.InitializeComponent();
		this.InitializeLayout();
		this.autoShapePickerBasicShapes.SetCategory(AutoShapeCategory.BasicShapes);
		this.autoShapePickerArrows.SetCategory(AutoShapeCategory.Arrows);
		this.autoShapePickerFlowchart.SetCategory(AutoShapeCategory.Flowchart);
		this.basicShapesBinding = new AutoShapeTypeBinding(this.GetShapeRange(), this, this.autoShapePickerBasicShapes);
		this.arrowsBinding = new AutoShapeTypeBinding(this.GetShapeRange(), this, this.autoShapePickerArrows);
		this.flowchartBinding = new AutoShapeTypeBinding(this.GetShapeRange(), this, this.autoShapePickerFlowchart);
	}

	/// <summary>
	/// Updates the bindings in the fixed order basic shapes, arrows, flowchart.
	/// </summary>
	internal override void RefreshState()
	{
		this.basicShapesBinding.UpdateControls();
		this.arrowsBinding.UpdateControls();
		this.flowchartBinding.UpdateControls();
	}

	internal override string Instructions
	{
		get
		{
			return "Select auto shape options";
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Column 1 and row 2 are 10-pixel spacers, so arrows sit right of basic shapes and flowchart
	/// sits below.
	/// </summary>
	private void InitializeComponent()
	{
		this.tableLayoutPanelMain = new TableLayoutPanel();
		this.labelBasicShapes = new Label();
		this.autoShapePickerBasicShapes = new AutoShapePicker();
		this.labelArrows = new Label();
		this.autoShapePickerArrows = new AutoShapePicker();
		this.labelFlowchart = new Label();
		this.autoShapePickerFlowchart = new AutoShapePicker();
		this.tableLayoutPanelMain.SuspendLayout();
		base.SuspendLayout();
		this.tableLayoutPanelMain.AutoSize = true;
		this.tableLayoutPanelMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelMain.ColumnCount = 3;
		this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10f));
		this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelMain.Controls.Add(this.labelBasicShapes, 0, 0);
		this.tableLayoutPanelMain.Controls.Add(this.autoShapePickerBasicShapes, 0, 1);
		this.tableLayoutPanelMain.Controls.Add(this.labelArrows, 2, 0);
		this.tableLayoutPanelMain.Controls.Add(this.autoShapePickerArrows, 2, 1);
		this.tableLayoutPanelMain.Controls.Add(this.labelFlowchart, 0, 3);
		this.tableLayoutPanelMain.Controls.Add(this.autoShapePickerFlowchart, 0, 4);
		this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
		this.tableLayoutPanelMain.Margin = new Padding(0);
		this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
		this.tableLayoutPanelMain.Padding = new Padding(8);
		this.tableLayoutPanelMain.RowCount = 5;
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10f));
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.Size = new System.Drawing.Size(334, 288);
		this.tableLayoutPanelMain.TabIndex = 0;
		this.labelBasicShapes.AutoSize = true;
		this.labelBasicShapes.Location = new System.Drawing.Point(11, 8);
		this.labelBasicShapes.Name = "labelBasicShapes";
		this.labelBasicShapes.Size = new System.Drawing.Size(73, 13);
		this.labelBasicShapes.TabIndex = 0;
		this.labelBasicShapes.Text = "&Basic shapes:";
		this.autoShapePickerBasicShapes.Location = new System.Drawing.Point(11, 24);
		this.autoShapePickerBasicShapes.Name = "autoShapePickerBasicShapes";
		this.autoShapePickerBasicShapes.Size = new System.Drawing.Size(148, 112);
		this.autoShapePickerBasicShapes.TabIndex = 1;
		this.autoShapePickerBasicShapes.Text = "autoShapePickerBasicShapes1";
		this.labelArrows.AutoSize = true;
		this.labelArrows.Location = new System.Drawing.Point(175, 8);
		this.labelArrows.Name = "labelArrows";
		this.labelArrows.Size = new System.Drawing.Size(42, 13);
		this.labelArrows.TabIndex = 2;
		this.labelArrows.Text = "&Arrows:";
		this.autoShapePickerArrows.Location = new System.Drawing.Point(175, 24);
		this.autoShapePickerArrows.Name = "autoShapePickerArrows";
		this.autoShapePickerArrows.Size = new System.Drawing.Size(148, 112);
		this.autoShapePickerArrows.TabIndex = 3;
		this.autoShapePickerArrows.Text = "autoShapePicker1";
		this.labelFlowchart.AutoSize = true;
		this.labelFlowchart.Location = new System.Drawing.Point(11, 149);
		this.labelFlowchart.Name = "labelFlowchart";
		this.labelFlowchart.Size = new System.Drawing.Size(56, 13);
		this.labelFlowchart.TabIndex = 4;
		this.labelFlowchart.Text = "&Flowchart:";
		this.autoShapePickerFlowchart.Location = new System.Drawing.Point(11, 165);
		this.autoShapePickerFlowchart.Name = "autoShapePickerFlowchart";
		this.autoShapePickerFlowchart.Size = new System.Drawing.Size(148, 112);
		this.autoShapePickerFlowchart.TabIndex = 5;
		this.autoShapePickerFlowchart.Text = "autoShapePicker1";
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(this.tableLayoutPanelMain);
		base.Name = "PanelShapeRangeAutoShape";
		base.Size = new System.Drawing.Size(480, 480);
		this.tableLayoutPanelMain.ResumeLayout(false);
		this.tableLayoutPanelMain.PerformLayout();
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	private AutoShapeTypeBinding basicShapesBinding;

	private AutoShapeTypeBinding arrowsBinding;

	private AutoShapeTypeBinding flowchartBinding;

	private IContainer components;

	private TableLayoutPanel tableLayoutPanelMain;

	private Label labelBasicShapes;

	private AutoShapePicker autoShapePickerBasicShapes;

	private AutoShapePicker autoShapePickerFlowchart;

	private Label labelFlowchart;

	private Label labelArrows;

	private AutoShapePicker autoShapePickerArrows;
}
