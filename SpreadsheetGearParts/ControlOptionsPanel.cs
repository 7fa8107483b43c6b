/*
 * Builds a panel for editing a form control shape: text, cell link, input range, drop down lines,
 * scroll values and checked state. One ControlShapeBinding receives every editor, together with
 * the shape range, this panel and the workbook. RefreshState first shows or hides field groups
 * from the selected control's feature flags, then has the binding update the values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

internal class ControlOptionsPanel : PanelBase
{
	public ControlOptionsPanel() : this(null)
	{
	}

	internal ControlOptionsPanel(PanelContext context) : base(context)
	{
		this.InitializeComponent();
		this.InitializeLayout();
		// The buttons are listed in the order unchecked, checked, indeterminate, and the binding
		// receives them in that order. The capacity of 3 matches the button count.
		List<OptionRadioButton> checkedValueButtons = new List<OptionRadioButton>(3);
		checkedValueButtons.Add(this.radioButtonUnchecked);
		checkedValueButtons.Add(this.radioButtonChecked);
		checkedValueButtons.Add(this.radioButtonIndeterminate);
		this.controlBinding = new ControlShapeBinding(this.GetShapeRange(), this, this.GetWorkbook(), this.textBoxText, this.textBoxLinkedCell, this.textBoxListFillRange, this.textBoxDropDownLines, this.numericUpDownMinimum, this.numericUpDownMaximum, this.numericUpDownSmallChange, this.numericUpDownLargeChange, checkedValueButtons);
	}

	internal override void RefreshState()
	{
		// Visibility is recomputed only when the selection is a single control. Otherwise it stays
		// as last set, but the binding still updates. For example, flags of just Text and
		// LinkedCell show those two rows and the Properties header, and hide the rest, including
		// the Value header.
		if (this.GetShapeInfo().IsSingleControl())
		{
			ControlFeatures features = this.GetShapeInfo().GetControlFeatures();
			bool showText = (features & ControlFeatures.Text) != 0;
			bool showLinkedCell = (features & ControlFeatures.LinkedCell) != 0;
			bool showListFillRange = (features & ControlFeatures.ListFillRange) != 0;
			bool showDropDownLines = (features & ControlFeatures.DropDownLines) != 0;
			bool showScrollValues = (features & ControlFeatures.ScrollValues) != 0;
			bool enableLargeChange = (features & ControlFeatures.LargeChange) != 0;
			bool showCheckedValues = (features & ControlFeatures.CheckedValues) != 0;
			bool enableIndeterminate = (features & ControlFeatures.Indeterminate) != 0;
			this.labelText.Visible = showText;
			this.textBoxText.Visible = showText;
			this.labelLinkedCell.Visible = showLinkedCell;
			this.textBoxLinkedCell.Visible = showLinkedCell;
			this.labelListFillRange.Visible = showListFillRange;
			this.textBoxListFillRange.Visible = showListFillRange;
			this.labelDropDownLines.Visible = showDropDownLines;
			this.textBoxDropDownLines.Visible = showDropDownLines;
			this.tableLayoutPanelScrollValues.Visible = showScrollValues;
			// Large change and the indeterminate button are enabled or disabled rather than
			// hidden, so they stay in the layout but greyed.
			this.labelLargeChange.Enabled = enableLargeChange;
			this.numericUpDownLargeChange.Enabled = enableLargeChange;
			this.tableLayoutPanelCheckedValues.Visible = showCheckedValues;
			this.radioButtonIndeterminate.Enabled = enableIndeterminate;
			// A section header shows only when at least one field beneath it is shown.
			this.lineLabelProperties.Visible = (showText || showLinkedCell || showListFillRange || showDropDownLines);
			this.lineLabelValue.Visible = (showScrollValues || showCheckedValues);
		}
		this.controlBinding.UpdateControls();
	}

	internal override string Instructions
	{
		get
		{
			return "Select or enter control options";
		}
	}

	/// <summary>
	/// The base layout runs first, then each of the four numeric editors gets a uniform 3-pixel
	/// margin.
	/// </summary>
	protected override void InitializeLayout()
	{
		base.InitializeLayout();
		Padding margin = new Padding(3);
		this.SetControlMargin(this.numericUpDownMinimum, margin);
		this.SetControlMargin(this.numericUpDownMaximum, margin);
		this.SetControlMargin(this.numericUpDownSmallChange, margin);
		this.SetControlMargin(this.numericUpDownLargeChange, margin);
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
	/// The main table has 13 rows. Row 0 holds the Properties header and rows 1, 3, 5 and 7 the
	/// fields, separated by 5-pixel spacer rows. Row 8 is a 15-pixel gap, rows 9 to 11 hold the
	/// Value header, checked values and scroll values, and row 12 takes the leftover height. Each
	/// numeric editor is capped at 30000.
	/// </summary>
	private void InitializeComponent()
	{
		this.tableLayoutPanelMain = new TableLayoutPanel();
		this.lineLabelValue = new LineLabel();
		this.labelText = new Label();
		this.textBoxText = new TextBox();
		this.labelLinkedCell = new Label();
		this.textBoxLinkedCell = new TextBox();
		this.labelListFillRange = new Label();
		this.textBoxListFillRange = new TextBox();
		this.labelDropDownLines = new Label();
		this.textBoxDropDownLines = new TextBox();
		this.lineLabelProperties = new LineLabel();
		this.tableLayoutPanelCheckedValues = new TableLayoutPanel();
		this.radioButtonUnchecked = new OptionRadioButton();
		this.radioButtonChecked = new OptionRadioButton();
		this.radioButtonIndeterminate = new OptionRadioButton();
		this.tableLayoutPanelScrollValues = new TableLayoutPanel();
		this.labelMinimum = new Label();
		this.labelMaximum = new Label();
		this.labelSmallChange = new Label();
		this.labelLargeChange = new Label();
		this.numericUpDownMinimum = new NumericUpDown();
		this.numericUpDownMaximum = new NumericUpDown();
		this.numericUpDownSmallChange = new NumericUpDown();
		this.numericUpDownLargeChange = new NumericUpDown();
		this.tableLayoutPanelMain.SuspendLayout();
		this.tableLayoutPanelCheckedValues.SuspendLayout();
		this.tableLayoutPanelScrollValues.SuspendLayout();
		((ISupportInitialize)this.numericUpDownMinimum).BeginInit();
		((ISupportInitialize)this.numericUpDownMaximum).BeginInit();
		((ISupportInitialize)this.numericUpDownSmallChange).BeginInit();
		((ISupportInitialize)this.numericUpDownLargeChange).BeginInit();
		base.SuspendLayout();
		this.tableLayoutPanelMain.ColumnCount = 3;
		this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15f));
		this.tableLayoutPanelMain.Controls.Add(this.lineLabelValue, 0, 9);
		this.tableLayoutPanelMain.Controls.Add(this.labelText, 0, 1);
		this.tableLayoutPanelMain.Controls.Add(this.textBoxText, 1, 1);
		this.tableLayoutPanelMain.Controls.Add(this.labelLinkedCell, 0, 3);
		this.tableLayoutPanelMain.Controls.Add(this.textBoxLinkedCell, 1, 3);
		this.tableLayoutPanelMain.Controls.Add(this.labelListFillRange, 0, 5);
		this.tableLayoutPanelMain.Controls.Add(this.textBoxListFillRange, 1, 5);
		this.tableLayoutPanelMain.Controls.Add(this.labelDropDownLines, 0, 7);
		this.tableLayoutPanelMain.Controls.Add(this.textBoxDropDownLines, 1, 7);
		this.tableLayoutPanelMain.Controls.Add(this.lineLabelProperties, 0, 0);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelCheckedValues, 0, 10);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelScrollValues, 0, 11);
		this.tableLayoutPanelMain.Dock = DockStyle.Fill;
		this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
		this.tableLayoutPanelMain.Margin = new Padding(0);
		this.tableLayoutPanelMain.MinimumSize = new System.Drawing.Size(280, 220);
		this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
		this.tableLayoutPanelMain.Padding = new Padding(8);
		this.tableLayoutPanelMain.RowCount = 13;
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 5f));
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 5f));
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 5f));
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 15f));
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		this.tableLayoutPanelMain.Size = new System.Drawing.Size(480, 480);
		this.tableLayoutPanelMain.TabIndex = 0;
		this.tableLayoutPanelMain.SetColumnSpan(this.lineLabelValue, 3);
		this.lineLabelValue.Dock = DockStyle.Top;
		this.lineLabelValue.Location = new System.Drawing.Point(11, 166);
		this.lineLabelValue.Name = "lineLabelValue";
		this.lineLabelValue.Size = new System.Drawing.Size(458, 15);
		this.lineLabelValue.TabIndex = 9;
		this.lineLabelValue.TabStop = false;
		this.lineLabelValue.Text = "Value";
		this.labelText.Anchor = (AnchorStyles.Right | AnchorStyles.Left);
		this.labelText.AutoSize = true;
		this.labelText.Location = new System.Drawing.Point(11, 35);
		this.labelText.Name = "labelText";
		this.labelText.Size = new System.Drawing.Size(86, 13);
		this.labelText.TabIndex = 1;
		this.labelText.Text = "&Text:";
		this.textBoxText.Dock = DockStyle.Fill;
		this.textBoxText.Location = new System.Drawing.Point(103, 32);
		this.textBoxText.Name = "textBoxText";
		this.textBoxText.Size = new System.Drawing.Size(351, 20);
		this.textBoxText.TabIndex = 2;
		this.labelLinkedCell.Anchor = AnchorStyles.Left;
		this.labelLinkedCell.AutoSize = true;
		this.labelLinkedCell.Location = new System.Drawing.Point(11, 66);
		this.labelLinkedCell.Name = "labelLinkedCell";
		this.labelLinkedCell.Size = new System.Drawing.Size(46, 13);
		this.labelLinkedCell.TabIndex = 3;
		this.labelLinkedCell.Text = "&Cell link:";
		this.textBoxLinkedCell.Dock = DockStyle.Fill;
		this.textBoxLinkedCell.Location = new System.Drawing.Point(103, 63);
		this.textBoxLinkedCell.Name = "textBoxLinkedCell";
		this.textBoxLinkedCell.Size = new System.Drawing.Size(351, 20);
		this.textBoxLinkedCell.TabIndex = 4;
		this.labelListFillRange.Anchor = AnchorStyles.Left;
		this.labelListFillRange.AutoSize = true;
		this.labelListFillRange.Location = new System.Drawing.Point(11, 97);
		this.labelListFillRange.Name = "labelListFillRange";
		this.labelListFillRange.Size = new System.Drawing.Size(64, 13);
		this.labelListFillRange.TabIndex = 5;
		this.labelListFillRange.Text = "&Input range:";
		this.textBoxListFillRange.Dock = DockStyle.Fill;
		this.textBoxListFillRange.Location = new System.Drawing.Point(103, 94);
		this.textBoxListFillRange.Name = "textBoxListFillRange";
		this.textBoxListFillRange.Size = new System.Drawing.Size(351, 20);
		this.textBoxListFillRange.TabIndex = 6;
		this.labelDropDownLines.Anchor = AnchorStyles.Left;
		this.labelDropDownLines.AutoSize = true;
		this.labelDropDownLines.Location = new System.Drawing.Point(11, 128);
		this.labelDropDownLines.Name = "labelDropDownLines";
		this.labelDropDownLines.Size = new System.Drawing.Size(86, 13);
		this.labelDropDownLines.TabIndex = 7;
		this.labelDropDownLines.Text = "&Drop down lines:";
		this.textBoxDropDownLines.Location = new System.Drawing.Point(103, 125);
		this.textBoxDropDownLines.Name = "textBoxDropDownLines";
		this.textBoxDropDownLines.Size = new System.Drawing.Size(80, 20);
		this.textBoxDropDownLines.TabIndex = 8;
		this.tableLayoutPanelMain.SetColumnSpan(this.lineLabelProperties, 3);
		this.lineLabelProperties.Dock = DockStyle.Top;
		this.lineLabelProperties.Location = new System.Drawing.Point(11, 11);
		this.lineLabelProperties.Name = "lineLabelProperties";
		this.lineLabelProperties.Size = new System.Drawing.Size(458, 15);
		this.lineLabelProperties.TabIndex = 0;
		this.lineLabelProperties.TabStop = false;
		this.lineLabelProperties.Text = "Properties";
		this.tableLayoutPanelCheckedValues.AutoSize = true;
		this.tableLayoutPanelCheckedValues.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelCheckedValues.ColumnCount = 1;
		this.tableLayoutPanelMain.SetColumnSpan(this.tableLayoutPanelCheckedValues, 3);
		this.tableLayoutPanelCheckedValues.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelCheckedValues.Controls.Add(this.radioButtonUnchecked, 0, 0);
		this.tableLayoutPanelCheckedValues.Controls.Add(this.radioButtonChecked, 0, 1);
		this.tableLayoutPanelCheckedValues.Controls.Add(this.radioButtonIndeterminate, 0, 2);
		this.tableLayoutPanelCheckedValues.Location = new System.Drawing.Point(11, 187);
		this.tableLayoutPanelCheckedValues.Name = "tableLayoutPanelCheckedValues";
		this.tableLayoutPanelCheckedValues.RowCount = 3;
		this.tableLayoutPanelCheckedValues.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelCheckedValues.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelCheckedValues.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelCheckedValues.Size = new System.Drawing.Size(95, 69);
		this.tableLayoutPanelCheckedValues.TabIndex = 10;
		this.radioButtonUnchecked.AutoSize = true;
		this.radioButtonUnchecked.Location = new System.Drawing.Point(3, 3);
		this.radioButtonUnchecked.Name = "radioButtonUnchecked";
		this.radioButtonUnchecked.Size = new System.Drawing.Size(81, 17);
		this.radioButtonUnchecked.TabIndex = 0;
		this.radioButtonUnchecked.TabStop = true;
		this.radioButtonUnchecked.Text = "&Unchecked";
		this.radioButtonUnchecked.UseVisualStyleBackColor = true;
		this.radioButtonChecked.AutoSize = true;
		this.radioButtonChecked.Location = new System.Drawing.Point(3, 26);
		this.radioButtonChecked.Name = "radioButtonChecked";
		this.radioButtonChecked.Size = new System.Drawing.Size(68, 17);
		this.radioButtonChecked.TabIndex = 1;
		this.radioButtonChecked.TabStop = true;
		this.radioButtonChecked.Text = "C&hecked";
		this.radioButtonChecked.UseVisualStyleBackColor = true;
		this.radioButtonIndeterminate.AutoSize = true;
		this.radioButtonIndeterminate.Location = new System.Drawing.Point(3, 49);
		this.radioButtonIndeterminate.Name = "radioButtonIndeterminate";
		this.radioButtonIndeterminate.Size = new System.Drawing.Size(89, 17);
		this.radioButtonIndeterminate.TabIndex = 2;
		this.radioButtonIndeterminate.TabStop = true;
		this.radioButtonIndeterminate.Text = "I&ndeterminate";
		this.radioButtonIndeterminate.UseVisualStyleBackColor = true;
		this.tableLayoutPanelScrollValues.AutoSize = true;
		this.tableLayoutPanelScrollValues.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelScrollValues.ColumnCount = 2;
		this.tableLayoutPanelMain.SetColumnSpan(this.tableLayoutPanelScrollValues, 3);
		this.tableLayoutPanelScrollValues.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelScrollValues.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelScrollValues.Controls.Add(this.labelMinimum, 0, 0);
		this.tableLayoutPanelScrollValues.Controls.Add(this.labelMaximum, 0, 1);
		this.tableLayoutPanelScrollValues.Controls.Add(this.labelSmallChange, 0, 2);
		this.tableLayoutPanelScrollValues.Controls.Add(this.labelLargeChange, 0, 3);
		this.tableLayoutPanelScrollValues.Controls.Add(this.numericUpDownMinimum, 1, 0);
		this.tableLayoutPanelScrollValues.Controls.Add(this.numericUpDownMaximum, 1, 1);
		this.tableLayoutPanelScrollValues.Controls.Add(this.numericUpDownSmallChange, 1, 2);
		this.tableLayoutPanelScrollValues.Controls.Add(this.numericUpDownLargeChange, 1, 3);
		this.tableLayoutPanelScrollValues.Location = new System.Drawing.Point(11, 262);
		this.tableLayoutPanelScrollValues.Name = "tableLayoutPanelScrollValues";
		this.tableLayoutPanelScrollValues.RowCount = 4;
		this.tableLayoutPanelScrollValues.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelScrollValues.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelScrollValues.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelScrollValues.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelScrollValues.Size = new System.Drawing.Size(149, 104);
		this.tableLayoutPanelScrollValues.TabIndex = 11;
		this.labelMinimum.Anchor = AnchorStyles.Left;
		this.labelMinimum.AutoSize = true;
		this.labelMinimum.Location = new System.Drawing.Point(3, 6);
		this.labelMinimum.Name = "labelMinimum";
		this.labelMinimum.Size = new System.Drawing.Size(51, 13);
		this.labelMinimum.TabIndex = 0;
		this.labelMinimum.Text = "&Minimum:";
		this.labelMaximum.Anchor = AnchorStyles.Left;
		this.labelMaximum.AutoSize = true;
		this.labelMaximum.Location = new System.Drawing.Point(3, 32);
		this.labelMaximum.Name = "labelMaximum";
		this.labelMaximum.Size = new System.Drawing.Size(54, 13);
		this.labelMaximum.TabIndex = 2;
		this.labelMaximum.Text = "Ma&ximum:";
		this.labelSmallChange.Anchor = AnchorStyles.Left;
		this.labelSmallChange.AutoSize = true;
		this.labelSmallChange.Location = new System.Drawing.Point(3, 58);
		this.labelSmallChange.Name = "labelSmallChange";
		this.labelSmallChange.Size = new System.Drawing.Size(75, 13);
		this.labelSmallChange.TabIndex = 4;
		this.labelSmallChange.Text = "&Small Change:";
		this.labelLargeChange.Anchor = AnchorStyles.Left;
		this.labelLargeChange.AutoSize = true;
		this.labelLargeChange.Location = new System.Drawing.Point(3, 84);
		this.labelLargeChange.Name = "labelLargeChange";
		this.labelLargeChange.Size = new System.Drawing.Size(77, 13);
		this.labelLargeChange.TabIndex = 6;
		this.labelLargeChange.Text = "&Large Change:";
		this.numericUpDownMinimum.Location = new System.Drawing.Point(86, 3);
		this.numericUpDownMinimum.Maximum = new decimal(new int[]
		{
			30000,
			0,
			0,
			0
		});
		this.numericUpDownMinimum.Name = "numericUpDownMinimum";
		this.numericUpDownMinimum.Size = new System.Drawing.Size(60, 20);
		this.numericUpDownMinimum.TabIndex = 1;
		this.numericUpDownMaximum.Location = new System.Drawing.Point(86, 29);
		this.numericUpDownMaximum.Maximum = new decimal(new int[]
		{
			30000,
			0,
			0,
			0
		});
		this.numericUpDownMaximum.Name = "numericUpDownMaximum";
		this.numericUpDownMaximum.Size = new System.Drawing.Size(60, 20);
		this.numericUpDownMaximum.TabIndex = 3;
		this.numericUpDownSmallChange.Location = new System.Drawing.Point(86, 55);
		this.numericUpDownSmallChange.Maximum = new decimal(new int[]
		{
			30000,
			0,
			0,
			0
		});
		this.numericUpDownSmallChange.Name = "numericUpDownSmallChange";
		this.numericUpDownSmallChange.Size = new System.Drawing.Size(60, 20);
		this.numericUpDownSmallChange.TabIndex = 5;
		this.numericUpDownLargeChange.Location = new System.Drawing.Point(86, 81);
		this.numericUpDownLargeChange.Maximum = new decimal(new int[]
		{
			30000,
			0,
			0,
			0
		});
		this.numericUpDownLargeChange.Name = "numericUpDownLargeChange";
		this.numericUpDownLargeChange.Size = new System.Drawing.Size(60, 20);
		this.numericUpDownLargeChange.TabIndex = 7;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(this.tableLayoutPanelMain);
		base.Name = "PanelShapeRangeControl";
		base.Size = new System.Drawing.Size(480, 480);
		this.tableLayoutPanelMain.ResumeLayout(false);
		this.tableLayoutPanelMain.PerformLayout();
		this.tableLayoutPanelCheckedValues.ResumeLayout(false);
		this.tableLayoutPanelCheckedValues.PerformLayout();
		this.tableLayoutPanelScrollValues.ResumeLayout(false);
		this.tableLayoutPanelScrollValues.PerformLayout();
		((ISupportInitialize)this.numericUpDownMinimum).EndInit();
		((ISupportInitialize)this.numericUpDownMaximum).EndInit();
		((ISupportInitialize)this.numericUpDownSmallChange).EndInit();
		((ISupportInitialize)this.numericUpDownLargeChange).EndInit();
		base.ResumeLayout(false);
	}

	private ControlShapeBinding controlBinding;

	private IContainer components;

	private TableLayoutPanel tableLayoutPanelMain;

	private Label labelText;

	private TextBox textBoxText;

	private Label labelLinkedCell;

	private TextBox textBoxLinkedCell;

	private Label labelListFillRange;

	private TextBox textBoxListFillRange;

	private Label labelDropDownLines;

	private TextBox textBoxDropDownLines;

	private TableLayoutPanel tableLayoutPanelCheckedValues;

	private LineLabel lineLabelValue;

	private OptionRadioButton radioButtonUnchecked;

	private OptionRadioButton radioButtonChecked;

	private OptionRadioButton radioButtonIndeterminate;

	private LineLabel lineLabelProperties;

	private TableLayoutPanel tableLayoutPanelScrollValues;

	private Label labelMinimum;

	private Label labelMaximum;

	private Label labelSmallChange;

	private Label labelLargeChange;

	private NumericUpDown numericUpDownMinimum;

	private NumericUpDown numericUpDownMaximum;

	private NumericUpDown numericUpDownSmallChange;

	private NumericUpDown numericUpDownLargeChange;
}
