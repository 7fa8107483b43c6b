/*
 * Edits the six page margins and the two page-centering flags of a printable's page setup in a
 * WinForms panel. The constructor builds the controls and then pairs each margin's numeric box
 * with a UnitUpDown made for length units. UpdatePanel reads the margins in points, converts them
 * to the display unit and fills the boxes. UpdateObject converts back to points and writes only
 * the setting whose control raised the change. SetPrintable replaces the target that both of these
 * and the two print buttons work on.
 */
#pragma warning disable IDE1006 // naming conventions

using System;
using SpreadsheetGear;
using SpreadsheetGear.Charts;
using Drawing = System.Drawing;
using Windows = System.Windows.Forms;

internal class PageSetupMarginsPanel : PanelBase
{
	IPrintable printable;
	/// <summary>
	/// One per margin box: UpdatePanel sets these, and UpdateObject reads them back.
	/// </summary>
	UnitUpDown topMargin,leftMargin,headerMargin,bottomMargin,rightMargin,footerMargin;
	System.ComponentModel.IContainer components;
	Windows.TableLayoutPanel tableLayoutPanelMain;
	Windows.Button buttonPrint;
	Windows.Button buttonPrintPreview;
	Windows.TableLayoutPanel tableLayoutPanelPrint;
	LineLabel lineLabelMargins;
	LineLabel lineLabelCenterOnPage;
	Windows.TableLayoutPanel tableLayoutPanelMargins;
	Windows.Label labelTop;
	Windows.Label labelLeft;
	Windows.Label labelHeader;
	Windows.Label labelBottom;
	Windows.Label labelRight;
	Windows.Label labelFooter;
	Windows.NumericUpDown numericUpDownTopMargin;
	Windows.NumericUpDown numericUpDownLeftMargin;
	Windows.NumericUpDown numericUpDownHeaderMargin;
	Windows.NumericUpDown numericUpDownBottomMargin;
	Windows.NumericUpDown numericUpDownRightMargin;
	Windows.NumericUpDown numericUpDownFooterMargin;
	Windows.TableLayoutPanel tableLayoutPanelCenterOnPage;
	DialogCheckBox checkBoxCenterHorizontal;
	DialogCheckBox checkBoxCenterVertical;

	public
	PageSetupMarginsPanel() : this((PanelOwner)null){}
	internal PageSetupMarginsPanel(PanelOwner owner) : base(owner)
	{
		// Must run first, because AdjustControls and the CreateUpDown calls below use the numeric
		// boxes that InitializeComponent creates, and those fields are null before it.
		InitializeComponent();
		this.AdjustControls();

		topMargin = CreateUpDown(numericUpDownTopMargin,UnitKind.Length,0,0);
		leftMargin = CreateUpDown(numericUpDownLeftMargin,UnitKind.Length,0,0);
		headerMargin = CreateUpDown(numericUpDownHeaderMargin,UnitKind.Length,0,0);
		bottomMargin = CreateUpDown(numericUpDownBottomMargin,UnitKind.Length,0,0);
		rightMargin = CreateUpDown(numericUpDownRightMargin,UnitKind.Length,0,0);
		footerMargin = CreateUpDown(numericUpDownFooterMargin,UnitKind.Length,0,0);
	}

	internal override void UpdateEnabled()
	{
		base.UpdateEnabled();
		// With no printable set, the whole panel stays disabled even when the base enables it, and
		// the centering checkboxes are also disabled for charts.
		Enabled &= HasPrintable;
		tableLayoutPanelCenterOnPage.Enabled = Enabled && printable is not IChart;
	}

	internal void SetPrintable(IPrintable printable)
	{
		this.printable = printable;
		base.RefreshPanel();
	}

	internal override void UpdatePanel()
	{
		double top,left,header,bottom,right,footer;
		bool centerHorizontally,centerVertically;
		// Without a printable, fixed values are shown instead; they are in points, like the
		// PageSetup values, because both pass through FromPoints below.
		if(HasPrintable)
		{
			top = PageSetup.TopMargin;
			left = PageSetup.LeftMargin;
			header = PageSetup.HeaderMargin;
			bottom = PageSetup.BottomMargin;
			right = PageSetup.RightMargin;
			footer = PageSetup.FooterMargin;
			centerHorizontally = PageSetup.CenterHorizontally;
			centerVertically = PageSetup.CenterVertically;
		}
		else
		{
			top = bottom = 54d;
			left = right = 50.4;
			header = footer = 21.6;
			centerHorizontally = centerVertically = false;
		}

		// Each margin goes from points to the current display unit, so a unit change only shows
		// after the panel is updated again.
		topMargin.SetValue(PrintHelper.FromPoints(GetDisplayUnit(),top));
		leftMargin.SetValue(PrintHelper.FromPoints(GetDisplayUnit(),left));
		headerMargin.SetValue(PrintHelper.FromPoints(GetDisplayUnit(),header));
		bottomMargin.SetValue(PrintHelper.FromPoints(GetDisplayUnit(),bottom));
		rightMargin.SetValue(PrintHelper.FromPoints(GetDisplayUnit(),right));
		footerMargin.SetValue(PrintHelper.FromPoints(GetDisplayUnit(),footer));
		this.checkBoxCenterHorizontal.Checked = centerHorizontally;
		checkBoxCenterVertical.Checked = centerVertically;
	}

	internal override void UpdateObject(object sender)
	{
		if(HasPrintable)
		{
			// Sender is the WinForms control, not its UnitUpDown wrapper, so the comparisons use
			// the numericUpDown fields. A sender that matches none of them changes nothing.
			if(sender == numericUpDownTopMargin)
				PageSetup.TopMargin = PrintHelper.ToPoints(topMargin.GetValue());
			else if(sender == this.numericUpDownLeftMargin)
				PageSetup.LeftMargin = PrintHelper.ToPoints(this.leftMargin.GetValue());
			else if(sender == this.numericUpDownHeaderMargin)
				PageSetup.HeaderMargin = PrintHelper.ToPoints(this.headerMargin.GetValue());
			else if(sender == this.numericUpDownBottomMargin)
				PageSetup.BottomMargin = PrintHelper.ToPoints(this.bottomMargin.GetValue());
			else if(sender == this.numericUpDownRightMargin)
				PageSetup.RightMargin = PrintHelper.ToPoints(this.rightMargin.GetValue());
			else if(sender == numericUpDownFooterMargin)
				PageSetup.FooterMargin = PrintHelper.ToPoints(this.footerMargin.GetValue());
			else if(sender == this.checkBoxCenterHorizontal)
				PageSetup.CenterHorizontally = this.checkBoxCenterHorizontal.Checked;
			else if(sender == this.checkBoxCenterVertical)
				PageSetup.CenterVertically = this.checkBoxCenterVertical.Checked;
		}
	}

	internal override string HelpText
	{
		get => "Select or enter page setup options";
	}

	bool HasPrintable
	{
		// Gates both the reads and the writes, so a cleared printable never reaches PrintHelper
		// through PageSetup.
		get => printable != null;
	}

	IPageSetup PageSetup
	{
		// Fetched anew on each access, so after SetPrintable it always follows the current
		// printable.
		get => PrintHelper.GetPageSetup(printable);
	}

	/// <summary>
	/// Routed through RaiseUpdateObject so that UpdateObject receives the checkbox as its sender.
	/// </summary>
	void checkBox_CheckedChanged(object sender,EventArgs e) => base.RaiseUpdateObject(sender);
	void buttonPrint_Click(object sender,EventArgs e) => Print(printable,false,true);
	void buttonPrintPreview_Click(object sender,EventArgs e) => Print(printable,true,false);

	protected override void AdjustControls()
	{
		base.AdjustControls();
		// Every margin box gets the same 3-pixel margin on all sides.
		Windows.Padding margin = new Windows.Padding(3);
		base.SetControlMargin(this.numericUpDownTopMargin,margin);
		base.SetControlMargin(this.numericUpDownLeftMargin,margin);
		base.SetControlMargin(this.numericUpDownHeaderMargin,margin);
		base.SetControlMargin(this.numericUpDownBottomMargin,margin);
		base.SetControlMargin(this.numericUpDownRightMargin,margin);
		base.SetControlMargin(numericUpDownFooterMargin,margin);
	}

	protected override void Dispose(bool disposing)
	{
		if(disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}

	/// <summary>
	/// The main table holds the margin grid in rows 0 and 1, a 10-pixel spacer row, and the
	/// centering group in rows 3 and 4. The print buttons sit in a right column that spans all five
	/// rows. Layout is suspended and the numeric boxes are in BeginInit until every property is
	/// set.
	/// </summary>
	void InitializeComponent() // Init
	{
		this.tableLayoutPanelMain = new();
		this.tableLayoutPanelPrint = new();
		this.buttonPrint = new();
		this.buttonPrintPreview = new();
		this.lineLabelMargins = new();
		this.lineLabelCenterOnPage = new();
		tableLayoutPanelMargins = new ();
		labelTop = new();
		labelLeft = new();
		labelRight = new();
		labelFooter = new();
		numericUpDownTopMargin = new();
		numericUpDownLeftMargin = new Windows.NumericUpDown();
		this.numericUpDownRightMargin = new Windows.NumericUpDown();
		numericUpDownFooterMargin = new Windows.NumericUpDown();
		labelHeader = new();
		this.numericUpDownHeaderMargin = new Windows.NumericUpDown();
		labelBottom = new();
		this.numericUpDownBottomMargin = new Windows.NumericUpDown();
		this.tableLayoutPanelCenterOnPage = new();
		this.checkBoxCenterHorizontal = new();
		this.checkBoxCenterVertical = new();
		this.tableLayoutPanelMain.SuspendLayout();
		this.tableLayoutPanelPrint.SuspendLayout();
		this.tableLayoutPanelMargins.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)numericUpDownTopMargin).BeginInit();
		((System.ComponentModel.ISupportInitialize)numericUpDownLeftMargin).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.numericUpDownRightMargin).BeginInit();
		((System.ComponentModel.ISupportInitialize)numericUpDownFooterMargin).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.numericUpDownHeaderMargin).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.numericUpDownBottomMargin).BeginInit();
		this.tableLayoutPanelCenterOnPage.SuspendLayout();
		this.SuspendLayout();
		// 
		// tableLayoutPanelMain
		// 
		this.tableLayoutPanelMain.ColumnCount = 3;
		this.tableLayoutPanelMain.ColumnStyles.Add(new Windows.ColumnStyle(Windows.SizeType.Percent,100F));
		this.tableLayoutPanelMain.ColumnStyles.Add(new Windows.ColumnStyle(Windows.SizeType.Absolute,5F));
		this.tableLayoutPanelMain.ColumnStyles.Add(new Windows.ColumnStyle());
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelPrint,2,0);
		this.tableLayoutPanelMain.Controls.Add(this.lineLabelMargins,0,0);
		this.tableLayoutPanelMain.Controls.Add(this.lineLabelCenterOnPage,0,3);
		this.tableLayoutPanelMain.Controls.Add(tableLayoutPanelMargins,0,1);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelCenterOnPage,0,4);
		this.tableLayoutPanelMain.Dock = Windows.DockStyle.Fill;
		this.tableLayoutPanelMain.Location = new Drawing.Point(0,0);
		this.tableLayoutPanelMain.Margin = Windows.Padding.Empty;
		this.tableLayoutPanelMain.MinimumSize = new Drawing.Size(320,220);
		this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
		this.tableLayoutPanelMain.Padding = new Windows.Padding(8,5,8,8);
		this.tableLayoutPanelMain.RowCount = 5;
		this.tableLayoutPanelMain.RowStyles.Add(new Windows.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new Windows.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new Windows.RowStyle(Windows.SizeType.Absolute,10F));
		this.tableLayoutPanelMain.RowStyles.Add(new Windows.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new Windows.RowStyle());
		this.tableLayoutPanelMain.Size = new Drawing.Size(480,480);
		this.tableLayoutPanelMain.TabIndex = 0;
		// 
		// tableLayoutPanelPrint
		// 
		this.tableLayoutPanelPrint.Anchor = Windows.AnchorStyles.Top | Windows.AnchorStyles.Right;
		this.tableLayoutPanelPrint.AutoSize = true;
		this.tableLayoutPanelPrint.AutoSizeMode = Windows.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelPrint.ColumnCount = 1;
		this.tableLayoutPanelPrint.ColumnStyles.Add(new Windows.ColumnStyle());
		this.tableLayoutPanelPrint.Controls.Add(this.buttonPrint,0,0);
		this.tableLayoutPanelPrint.Controls.Add(this.buttonPrintPreview,0,2);
		this.tableLayoutPanelPrint.Location = new Drawing.Point(383,8);
		this.tableLayoutPanelPrint.Name = "tableLayoutPanelPrint";
		this.tableLayoutPanelPrint.RowCount = 3;
		this.tableLayoutPanelMain.SetRowSpan(this.tableLayoutPanelPrint,5);
		this.tableLayoutPanelPrint.RowStyles.Add(new Windows.RowStyle());
		this.tableLayoutPanelPrint.RowStyles.Add(new Windows.RowStyle(Windows.SizeType.Absolute,5F));
		this.tableLayoutPanelPrint.RowStyles.Add(new Windows.RowStyle());
		this.tableLayoutPanelPrint.Size = new Drawing.Size(86,63);
		this.tableLayoutPanelPrint.TabIndex = 4;
		// 
		// buttonPrint
		// 
		this.buttonPrint.AutoSize = true;
		this.buttonPrint.AutoSizeMode = Windows.AutoSizeMode.GrowAndShrink;
		this.buttonPrint.Location = new Drawing.Point(3,3);
		this.buttonPrint.MinimumSize = new Drawing.Size(80,0);
		this.buttonPrint.Name = "buttonPrint";
		this.buttonPrint.Size = new Drawing.Size(80,23);
		this.buttonPrint.TabIndex = 0;
		this.buttonPrint.Text = "&Print...";
		this.buttonPrint.UseVisualStyleBackColor = true;
		this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
		// 
		// buttonPrintPreview
		// 
		this.buttonPrintPreview.AutoSize = true;
		this.buttonPrintPreview.AutoSizeMode = Windows.AutoSizeMode.GrowAndShrink;
		this.buttonPrintPreview.Location = new Drawing.Point(3,37);
		this.buttonPrintPreview.MinimumSize = new Drawing.Size(80,0);
		this.buttonPrintPreview.Name = "buttonPrintPreview";
		this.buttonPrintPreview.Size = new Drawing.Size(80,23);
		this.buttonPrintPreview.TabIndex = 1;
		this.buttonPrintPreview.Text = @"Print Previe&w";
		this.buttonPrintPreview.UseVisualStyleBackColor = true;
		this.buttonPrintPreview.Click += new EventHandler(this.buttonPrintPreview_Click);
		// 
		// lineLabelMargins
		// 
		this.lineLabelMargins.Dock = Windows.DockStyle.Top;
		this.lineLabelMargins.Location = new Drawing.Point(11,8);
		this.lineLabelMargins.Name = "lineLabelMargins";
		this.lineLabelMargins.Size = new Drawing.Size(361,15);
		this.lineLabelMargins.TabIndex = 0;
		this.lineLabelMargins.TabStop = false;
		this.lineLabelMargins.Text = "Margins";
		// 
		// lineLabelCenterOnPage
		// 
		this.lineLabelCenterOnPage.Dock = Windows.DockStyle.Top;
		this.lineLabelCenterOnPage.Location = new Drawing.Point(11,123);
		this.lineLabelCenterOnPage.Name = "lineLabelCenterOnPage";
		this.lineLabelCenterOnPage.Size = new Drawing.Size(361,15);
		this.lineLabelCenterOnPage.TabIndex = 2;
		this.lineLabelCenterOnPage.TabStop = false;
		this.lineLabelCenterOnPage.Text = "Center printed pages";
		// 
		// tableLayoutPanelMargins
		// 
		this.tableLayoutPanelMargins.AutoSize = true;
		this.tableLayoutPanelMargins.AutoSizeMode = Windows.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelMargins.ColumnCount = 5;
		this.tableLayoutPanelMargins.ColumnStyles.Add(new Windows.ColumnStyle());
		this.tableLayoutPanelMargins.ColumnStyles.Add(new Windows.ColumnStyle());
		this.tableLayoutPanelMargins.ColumnStyles.Add(new Windows.ColumnStyle(Windows.SizeType.Absolute,15F));
		this.tableLayoutPanelMargins.ColumnStyles.Add(new Windows.ColumnStyle());
		this.tableLayoutPanelMargins.ColumnStyles.Add(new Windows.ColumnStyle());
		this.tableLayoutPanelMargins.Controls.Add(labelTop,0,0);
		this.tableLayoutPanelMargins.Controls.Add(labelLeft,0,1);
		this.tableLayoutPanelMargins.Controls.Add(labelRight,3,1);
		this.tableLayoutPanelMargins.Controls.Add(labelFooter,3,2);
		this.tableLayoutPanelMargins.Controls.Add(numericUpDownTopMargin,1,0);
		this.tableLayoutPanelMargins.Controls.Add(numericUpDownLeftMargin,1,1);
		this.tableLayoutPanelMargins.Controls.Add(this.numericUpDownRightMargin,4,1);
		this.tableLayoutPanelMargins.Controls.Add(numericUpDownFooterMargin,4,2);
		this.tableLayoutPanelMargins.Controls.Add(labelHeader,3,0);
		this.tableLayoutPanelMargins.Controls.Add(this.numericUpDownHeaderMargin,4,0);
		this.tableLayoutPanelMargins.Controls.Add(labelBottom,0,2);
		this.tableLayoutPanelMargins.Controls.Add(this.numericUpDownBottomMargin,1,2);
		this.tableLayoutPanelMargins.Location = new Drawing.Point(11,29);
		this.tableLayoutPanelMargins.Name = "tableLayoutPanelMargins";
		this.tableLayoutPanelMargins.RowCount = 3;
		this.tableLayoutPanelMargins.RowStyles.Add(new Windows.RowStyle());
		this.tableLayoutPanelMargins.RowStyles.Add(new Windows.RowStyle());
		this.tableLayoutPanelMargins.RowStyles.Add(new Windows.RowStyle());
		this.tableLayoutPanelMargins.Size = new Drawing.Size(241,78);
		this.tableLayoutPanelMargins.TabIndex = 1;
		// 
		// labelTop
		// 
		this.labelTop.Anchor = Windows.AnchorStyles.Left;
		this.labelTop.AutoSize = true;
		this.labelTop.Location = new Drawing.Point(3,6);
		this.labelTop.Name = "labelTop";
		this.labelTop.Size = new Drawing.Size(26,13);
		this.labelTop.TabIndex = 0;
		this.labelTop.Text = "&Top";
		// 
		// labelLeft
		// 
		this.labelLeft.Anchor = Windows.AnchorStyles.Left;
		this.labelLeft.AutoSize = true;
		this.labelLeft.Location = new Drawing.Point(3,32);
		this.labelLeft.Name = "labelLeft";
		this.labelLeft.Size = new Drawing.Size(25,13);
		this.labelLeft.TabIndex = 4;
		this.labelLeft.Text = "&Left";
		// 
		// labelRight
		// 
		this.labelRight.Anchor = Windows.AnchorStyles.Left;
		this.labelRight.AutoSize = true;
		this.labelRight.Location = new Drawing.Point(130,32);
		this.labelRight.Name = "labelRight";
		this.labelRight.Size = new Drawing.Size(32,13);
		this.labelRight.TabIndex = 6;
		this.labelRight.Text = "&Right";
		// 
		// labelFooter
		// 
		this.labelFooter.Anchor = Windows.AnchorStyles.Left;
		this.labelFooter.AutoSize = true;
		this.labelFooter.Location = new Drawing.Point(130,58);
		this.labelFooter.Name = "labelFooter";
		this.labelFooter.Size = new Drawing.Size(37,13);
		this.labelFooter.TabIndex = 10;
		this.labelFooter.Text = "&Footer";
		// 
		// numericUpDownTopMargin
		// 
		this.numericUpDownTopMargin.DecimalPlaces = 2;
		this.numericUpDownTopMargin.Increment = new Decimal(new Int32[]{25,0,0,131072});
		this.numericUpDownTopMargin.Location = new Drawing.Point(49,3);
		this.numericUpDownTopMargin.Name = "numericUpDownTopMargin";
		this.numericUpDownTopMargin.Size = new Drawing.Size(60,20);
		this.numericUpDownTopMargin.TabIndex = 1;
		// 
		// numericUpDownLeftMargin
		// 
		this.numericUpDownLeftMargin.DecimalPlaces = 2;
		this.numericUpDownLeftMargin.Increment = new Decimal(new Int32[]{25,0,0,131072});
		this.numericUpDownLeftMargin.Location = new Drawing.Point(49,29);
		this.numericUpDownLeftMargin.Name = "numericUpDownLeftMargin";
		this.numericUpDownLeftMargin.Size = new Drawing.Size(60,20);
		this.numericUpDownLeftMargin.TabIndex = 5;
		// 
		// numericUpDownRightMargin
		// 
		this.numericUpDownRightMargin.DecimalPlaces = 2;
		this.numericUpDownRightMargin.Increment = new Decimal(new Int32[]{25,0,0,131072});
		this.numericUpDownRightMargin.Location = new Drawing.Point(178,29);
		this.numericUpDownRightMargin.Name = "numericUpDownRightMargin";
		this.numericUpDownRightMargin.Size = new Drawing.Size(60,20);
		this.numericUpDownRightMargin.TabIndex = 7;
		// 
		// numericUpDownFooterMargin
		// 
		this.numericUpDownFooterMargin.DecimalPlaces = 2;
		this.numericUpDownFooterMargin.Increment = new Decimal(new Int32[]{25,0,0,131072});
		this.numericUpDownFooterMargin.Location = new Drawing.Point(178,55);
		this.numericUpDownFooterMargin.Name = "numericUpDownFooterMargin";
		this.numericUpDownFooterMargin.Size = new Drawing.Size(60,20);
		this.numericUpDownFooterMargin.TabIndex = 11;
		// 
		// labelHeader
		// 
		this.labelHeader.Anchor = Windows.AnchorStyles.Left;
		this.labelHeader.AutoSize = true;
		this.labelHeader.Location = new Drawing.Point(130,6);
		this.labelHeader.Name = "labelHeader";
		this.labelHeader.Size = new Drawing.Size(42,13);
		this.labelHeader.TabIndex = 2;
		this.labelHeader.Text = "He&ader";
		// 
		// numericUpDownHeaderMargin
		// 
		this.numericUpDownHeaderMargin.DecimalPlaces = 2;
		this.numericUpDownHeaderMargin.Increment = new Decimal(new Int32[]{25,0,0,131072});
		this.numericUpDownHeaderMargin.Location = new Drawing.Point(178,3);
		this.numericUpDownHeaderMargin.Name = "numericUpDownHeaderMargin";
		this.numericUpDownHeaderMargin.Size = new Drawing.Size(60,20);
		this.numericUpDownHeaderMargin.TabIndex = 3;
		// 
		// labelBottom
		// 
		this.labelBottom.Anchor = Windows.AnchorStyles.Left;
		this.labelBottom.AutoSize = true;
		this.labelBottom.Location = new Drawing.Point(3,58);
		this.labelBottom.Name = "labelBottom";
		this.labelBottom.Size = new Drawing.Size(40,13);
		this.labelBottom.TabIndex = 8;
		this.labelBottom.Text = "&Bottom";
		// 
		// numericUpDownBottomMargin
		// 
		this.numericUpDownBottomMargin.DecimalPlaces = 2;
		this.numericUpDownBottomMargin.Increment = new Decimal(new Int32[]{25,0,0,131072});
		this.numericUpDownBottomMargin.Location = new Drawing.Point(49,55);
		this.numericUpDownBottomMargin.Name = "numericUpDownBottomMargin";
		this.numericUpDownBottomMargin.Size = new Drawing.Size(60,20);
		this.numericUpDownBottomMargin.TabIndex = 9;
		// 
		// tableLayoutPanelCenterOnPage
		// 
		this.tableLayoutPanelCenterOnPage.AutoSize = true;
		this.tableLayoutPanelCenterOnPage.AutoSizeMode = Windows.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelCenterOnPage.ColumnCount = 3;
		this.tableLayoutPanelCenterOnPage.ColumnStyles.Add(new Windows.ColumnStyle());
		this.tableLayoutPanelCenterOnPage.ColumnStyles.Add(new Windows.ColumnStyle(Windows.SizeType.Absolute,20F));
		this.tableLayoutPanelCenterOnPage.ColumnStyles.Add(new Windows.ColumnStyle());
		this.tableLayoutPanelCenterOnPage.Controls.Add(this.checkBoxCenterHorizontal,0,0);
		this.tableLayoutPanelCenterOnPage.Controls.Add(this.checkBoxCenterVertical,2,0);
		this.tableLayoutPanelCenterOnPage.Location = new Drawing.Point(11,144);
		this.tableLayoutPanelCenterOnPage.Name = "tableLayoutPanelCenterOnPage";
		this.tableLayoutPanelCenterOnPage.RowCount = 1;
		this.tableLayoutPanelCenterOnPage.RowStyles.Add(new Windows.RowStyle());
		this.tableLayoutPanelCenterOnPage.Size = new Drawing.Size(180,23);
		this.tableLayoutPanelCenterOnPage.TabIndex = 3;
		// 
		// checkBoxCenterHorizontal
		// 
		this.checkBoxCenterHorizontal.AutoSize = true;
		this.checkBoxCenterHorizontal.Location = new Drawing.Point(3,3);
		this.checkBoxCenterHorizontal.Name = "checkBoxCenterHorizontal";
		this.checkBoxCenterHorizontal.Size = new Drawing.Size(80,17);
		this.checkBoxCenterHorizontal.TabIndex = 0;
		this.checkBoxCenterHorizontal.Text = "Hori&zontally";
		this.checkBoxCenterHorizontal.UseVisualStyleBackColor = true;
		this.checkBoxCenterHorizontal.CheckedChanged += new EventHandler(this.checkBox_CheckedChanged);
		// 
		// checkBoxCenterVertical
		// 
		this.checkBoxCenterVertical.AutoSize = true;
		this.checkBoxCenterVertical.Location = new Drawing.Point(109,3);
		this.checkBoxCenterVertical.Name = "checkBoxCenterVertical";
		this.checkBoxCenterVertical.Size = new Drawing.Size(68,17);
		this.checkBoxCenterVertical.TabIndex = 1;
		this.checkBoxCenterVertical.Text = "&Vertically";
		this.checkBoxCenterVertical.UseVisualStyleBackColor = true;
		this.checkBoxCenterVertical.CheckedChanged += new EventHandler(this.checkBox_CheckedChanged);
		// 
		// PanelPageSetupMargins
		// 
		this.AutoScaleDimensions = new Drawing.SizeF(6F,13F);
		this.AutoScaleMode = Windows.AutoScaleMode.Font;
		this.Controls.Add(this.tableLayoutPanelMain);
		this.Name = "PanelPageSetupMargins";
		this.Size = new Drawing.Size(480,480);
		this.tableLayoutPanelMain.ResumeLayout(false);
		this.tableLayoutPanelMain.PerformLayout();
		this.tableLayoutPanelPrint.ResumeLayout(false);
		this.tableLayoutPanelPrint.PerformLayout();
		this.tableLayoutPanelMargins.ResumeLayout(false);
		this.tableLayoutPanelMargins.PerformLayout();
		((System.ComponentModel.ISupportInitialize)numericUpDownTopMargin).EndInit();
		((System.ComponentModel.ISupportInitialize)numericUpDownLeftMargin).EndInit();
		((System.ComponentModel.ISupportInitialize)this.numericUpDownRightMargin).EndInit();
		((System.ComponentModel.ISupportInitialize)numericUpDownFooterMargin).EndInit();
		((System.ComponentModel.ISupportInitialize)this.numericUpDownHeaderMargin).EndInit();
		((System.ComponentModel.ISupportInitialize)this.numericUpDownBottomMargin).EndInit();
		this.tableLayoutPanelCenterOnPage.ResumeLayout(false);
		this.tableLayoutPanelCenterOnPage.PerformLayout();
		this.ResumeLayout(false);
	}
}
