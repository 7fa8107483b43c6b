/*
 * Lets the user edit a print graphic's width, height and four crop edges through NumericUpDown
 * controls, and start printing or print preview. DoSetPrintObject stores the printable and its
 * graphic, then asks the base class to refill the controls. DoFillFromPrintObject reads the size
 * and crops into TrackingDouble wrappers, scaling the crops by factors taken from the drawn
 * picture. HandleValueChanged writes the edited value back to the graphic, dividing crops by those
 * same factors, then calls DoSetPrintObject so every field is read again. DoSetPrintObject must
 * run before any fill or edit, since both use the stored graphic.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SpreadsheetGear;

internal class PageSetupImagePanel : PanelBase
{
	#region Fields

	IPrintable _printable;
	/// <summary>
	/// Both the fill and the edit paths cast this to Picture, so any other graphic type makes the
	/// cast throw.
	/// </summary>
	SpreadsheetGear.Printing.IGraphic _printableGraphic;
	/// <summary>
	/// Vertical crop scale, set on each fill. Top and bottom crops are multiplied by it for display
	/// and divided by it when written back.
	/// </summary>
	double _scaleSizeFactor = 1;
	/// <summary>
	/// Horizontal crop scale, used for the left and right crops in the same way.
	/// </summary>
	double _scalePercent = 1;

	/// <summary>
	/// Each wraps one NumericUpDown and is built in the constructor after the controls exist.
	/// </summary>
	TrackingDouble _widthDouble, _heightDouble;
	TrackingDouble _cropTopDouble, _cropBottomDouble, _cropLeftDouble, _cropRightDouble;

	private IContainer components;
	private TableLayoutPanel tableLayoutPanelMain;
	private TableLayoutPanel tableLayoutPanelCrop;
	private NumericUpDown numericUpDownCropLeft;
	private Label labelCropLeft;
	private NumericUpDown numericUpDownCropTop;
	private Label labelCropTop;
	private NumericUpDown numericUpDownCropRight;
	private NumericUpDown numericUpDownCropBottom;
	private Label labelCropRight;
	private Label labelCropBottom;
	private LineLabel lineLabelCrop;
	private LineLabel lineLabelSize;
	private TableLayoutPanel tableLayoutPanelSize;
	private NumericUpDown numericUpDownWidth;
	private Label labelWidth;
	private NumericUpDown numericUpDownHeight;
	private Label labelHeight;
	private TableLayoutPanel tableLayoutPanelPrint;
	private Button buttonPrintPreview;
	private Button buttonPrint;
	private Button buttonReset;

	#endregion

	#region Constructor

	public PageSetupImagePanel() : this(null)
	{
	}

	/// <summary>
	/// InitializeComponent must run first, because the TrackingDouble wrappers below are bound to
	/// controls it creates.
	/// </summary>
	internal PageSetupImagePanel(PageSetup pageSetup) : base(pageSetup)
	{
		InitializeComponent();
		this.InitializeControls();

		// Note: Must be type double -- all underlying properties we are syncing must use type double.
		_widthDouble = CreateTrackingDouble(numericUpDownWidth, PrintUtility.InvariantMinimumDimension, 0, 0);
		_heightDouble = CreateTrackingDouble(numericUpDownHeight, PrintUtility.InvariantMinimumDimension, 0, 0);
		_cropTopDouble = CreateTrackingDouble(numericUpDownCropTop, PrintUtility.InvariantMinimumCrop, 0, 0);
		_cropBottomDouble = CreateTrackingDouble(numericUpDownCropBottom, PrintUtility.InvariantMinimumCrop, 0, 0);
		_cropLeftDouble = CreateTrackingDouble(numericUpDownCropLeft, PrintUtility.InvariantMinimumCrop, 0, 0);
		_cropRightDouble = CreateTrackingDouble(numericUpDownCropRight, PrintUtility.InvariantMinimumCrop, 0, 0);
	}

	internal void DoSetPrintObject(IPrintable printable, SpreadsheetGear.Printing.IGraphic graphic)
	{
		_printable = printable;

		_printableGraphic = graphic;
		// The refill runs only after both fields are set, since filling reads the graphic.
		base.FillFromPrintObject();
	}

	#endregion

	#region DoFillFromPrintObject

	internal override void DoFillFromPrintObject()
	{
		_widthDouble.SetValue(Utility.ConvertPointsToInches(GetUnitsInternal(), _printableGraphic.Width));
		_heightDouble.SetValue(Utility.ConvertPointsToInches(GetUnitsInternal(), _printableGraphic.Height));

		// The graphic must be a Picture; its drawn form supplies the factors that convert crop
		// points to the displayed scale.
		SpreadsheetGear.Shapes.Drawing.ShapeImpl.IPictureDrawn pictureDrawn = ((SpreadsheetGear.Shapes.Drawing.ShapeImpl.Picture)_printableGraphic).GetIPictureDrawn();
		double epsilonHeight = pictureDrawn.GetEpsilonHeight();
		double epsilonWidth = pictureDrawn.GetEpsilonWidth();
		double xBaseOne = pictureDrawn.Convert_Height_Points_To_Resolution_BaseOne(epsilonHeight);
		double xBaseZero = pictureDrawn.Convert_Height_Points_To_Resolution_BaseZero(epsilonWidth);
		_scaleSizeFactor = xBaseOne;
		_scalePercent = xBaseZero;
		// The spin step never drops below 0.1. With a factor of 3 the step is 0.3; with a factor
		// of 0.5, 0.05 is not above 0.1, so the step stays 0.1.
		decimal incrementHeight = (decimal)(0.1 * xBaseOne > 0.1 ? 0.1 * xBaseOne : 0.1);
		this.numericUpDownCropBottom.Increment = incrementHeight;
		this.numericUpDownCropTop.Increment = incrementHeight;
		decimal incrementWidth = (decimal)(0.1 * xBaseZero > 0.1 ? 0.1 * xBaseZero : 0.1);
		this.numericUpDownCropLeft.Increment = incrementWidth;
		this.numericUpDownCropRight.Increment = incrementWidth;

		// Crops are stored unscaled on the graphic, so they are multiplied by the factor here and
		// divided by it in HandleValueChanged.
		_cropTopDouble.SetValue(Utility.ConvertPointsToInches(GetUnitsInternal(), _printableGraphic.CropTop * xBaseOne));
		_cropBottomDouble.SetValue(Utility.ConvertPointsToInches(GetUnitsInternal(), _printableGraphic.CropBottom * xBaseOne));
		_cropLeftDouble.SetValue(Utility.ConvertPointsToInches(GetUnitsInternal(), _printableGraphic.CropLeft * xBaseZero));
		_cropRightDouble.SetValue(Utility.ConvertPointsToInches(GetUnitsInternal(), _printableGraphic.CropRight * xBaseZero));

		// If we receive back new values for the crop values, they might need to
		// be applied to the TrackingDouble to be set in the UI.
		((ITrackingDouble)_cropTopDouble).Acknowledge();
		((ITrackingDouble)_cropBottomDouble).Acknowledge();
		((ITrackingDouble)_cropLeftDouble).Acknowledge();
		((ITrackingDouble)_cropRightDouble).Acknowledge();
	}

	#endregion

	#region HandleValueChanged

	/// <summary>
	/// Only the control that raised the change is written back, so a width edit leaves the crops
	/// untouched.
	/// </summary>
	internal override void HandleValueChanged(object sender)
	{
		if (sender == this.numericUpDownWidth)
			_printableGraphic.Width = Utility.ConvertInchesToPoints(_widthDouble.GetValue());
		else if (sender == numericUpDownHeight)
			_printableGraphic.Height = Utility.ConvertInchesToPoints(_heightDouble.GetValue());
		else if (sender == numericUpDownCropTop)
			_printableGraphic.CropTop = Utility.ConvertInchesToPoints(_cropTopDouble.GetValue() / _scaleSizeFactor);
		else if (sender == numericUpDownCropBottom)
			_printableGraphic.CropBottom = Utility.ConvertInchesToPoints(_cropBottomDouble.GetValue() / _scaleSizeFactor);
		else if (sender == numericUpDownCropLeft)
			_printableGraphic.CropLeft = Utility.ConvertInchesToPoints(_cropLeftDouble.GetValue() / _scalePercent);
		else if (sender == numericUpDownCropRight)
			_printableGraphic.CropRight = Utility.ConvertInchesToPoints(_cropRightDouble.GetValue() / _scalePercent);
		else if (sender == buttonReset)
			((SpreadsheetGear.Shapes.Drawing.ShapeImpl.Picture)_printableGraphic).ResetCrops();

		// Refilling after the write shows whatever values the graphic actually kept, including
		// crops changed by a reset.
		DoSetPrintObject(_printable, _printableGraphic);
	}

	#endregion

	#region HandleInvalidValue

	/// <summary>
	/// Every value is accepted; no input is rejected here.
	/// </summary>
	internal override bool HandleInvalidValue(object sender)
	{
		return true;
	}

	#endregion

	#region InformationTextSelect

	override internal string InformationTextSelect
	{
		get { return "Select picture options, or right click for available actions"; }
	}

	#endregion

	#region HandleButtonClick routines

	/// <summary>
	/// The two booleans differ between preview and print; the same printable is passed to both.
	/// </summary>
	private void buttonPrintPreview_Click(object sender, EventArgs e)
	{
		base.HandleMenuClick(_printable, true, false);
	}

	private void buttonPrint_Click(object sender, EventArgs e)
	{
		base.HandleMenuClick(_printable, false, true);
	}

	/// <summary>
	/// The reset button is also one of the senders HandleValueChanged checks, where it clears all
	/// crops on the Picture.
	/// </summary>
	private void buttonReset_Click(object sender, EventArgs e)
	{
		HandleMenuClick(sender);
	}

	#endregion

	#region InitializeControls

	/// <summary>
	/// All six spin boxes get the same three-pixel padding after the base setup.
	/// </summary>
	protected override void InitializeControls()
	{
		base.InitializeControls();

		Padding paddingNumericUpDown = new Padding(3);

		base.SetNumericUpDownPadding(this.numericUpDownWidth, paddingNumericUpDown);
		base.SetNumericUpDownPadding(this.numericUpDownHeight, paddingNumericUpDown);
		base.SetNumericUpDownPadding(this.numericUpDownCropTop, paddingNumericUpDown);
		base.SetNumericUpDownPadding(this.numericUpDownCropBottom, paddingNumericUpDown);
		base.SetNumericUpDownPadding(this.numericUpDownCropLeft, paddingNumericUpDown);
		base.SetNumericUpDownPadding(this.numericUpDownCropRight, paddingNumericUpDown);
	}

	#endregion

	#region Dispose

	/// <summary>
	/// The components container is disposed only when disposing is true and it exists.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#endregion

	#region InitializeComponent

	/// <summary>
	/// Builds the size, crop and print tables, wires the three button Click handlers, and sets the
	/// spin box ranges and starting steps; the fill later overrides the crop steps.
	/// </summary>
	private void InitializeComponent()
	{
		this.tableLayoutPanelMain = new TableLayoutPanel();
		this.tableLayoutPanelPrint = new TableLayoutPanel();
		this.buttonPrintPreview = new Button();
		this.buttonPrint = new Button();
		this.tableLayoutPanelCrop = new TableLayoutPanel();
		this.numericUpDownCropLeft = new NumericUpDown();
		this.labelCropLeft = new Label();
		this.numericUpDownCropTop = new NumericUpDown();
		this.labelCropTop = new Label();
		this.numericUpDownCropRight = new NumericUpDown();
		this.numericUpDownCropBottom = new NumericUpDown();
		this.labelCropRight = new Label();
		this.labelCropBottom = new Label();
		this.lineLabelCrop = new LineLabel();
		this.lineLabelSize = new LineLabel();
		this.tableLayoutPanelSize = new TableLayoutPanel();
		this.numericUpDownWidth = new NumericUpDown();
		this.labelWidth = new Label();
		this.numericUpDownHeight = new NumericUpDown();
		this.labelHeight = new Label();
		this.buttonReset = new Button();
		this.tableLayoutPanelMain.SuspendLayout();
		this.tableLayoutPanelPrint.SuspendLayout();
		this.tableLayoutPanelCrop.SuspendLayout();
		((ISupportInitialize)this.numericUpDownCropLeft).BeginInit();
		((ISupportInitialize)this.numericUpDownCropTop).BeginInit();
		((ISupportInitialize)this.numericUpDownCropRight).BeginInit();
		((ISupportInitialize)this.numericUpDownCropBottom).BeginInit();
		this.tableLayoutPanelSize.SuspendLayout();
		((ISupportInitialize)this.numericUpDownWidth).BeginInit();
		((ISupportInitialize)this.numericUpDownHeight).BeginInit();
		this.SuspendLayout();
		// 
		// tableLayoutPanelMain
		// 
		this.tableLayoutPanelMain.ColumnCount = 3;
		this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
		this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
		this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelPrint, 2, 0);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelCrop, 0, 4);
		this.tableLayoutPanelMain.Controls.Add(this.lineLabelCrop, 0, 3);
		this.tableLayoutPanelMain.Controls.Add(this.lineLabelSize, 0, 0);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelSize, 0, 1);
		this.tableLayoutPanelMain.Controls.Add(this.buttonReset, 0, 6);
		this.tableLayoutPanelMain.Dock = DockStyle.Fill;
		this.tableLayoutPanelMain.Location = new Point(0, 0);
		this.tableLayoutPanelMain.Margin = new Padding(0);
		this.tableLayoutPanelMain.MinimumSize = new Size(320, 320);
		this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
		this.tableLayoutPanelMain.Padding = new Padding(8, 5, 8, 8);
		this.tableLayoutPanelMain.RowCount = 7;
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
		this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelMain.Size = new Size(490, 480);
		this.tableLayoutPanelMain.TabIndex = 1;
		// 
		// tableLayoutPanelPrint
		// 
		this.tableLayoutPanelPrint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.tableLayoutPanelPrint.AutoSize = true;
		this.tableLayoutPanelPrint.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelPrint.ColumnCount = 1;
		this.tableLayoutPanelPrint.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelPrint.Controls.Add(this.buttonPrintPreview, 0, 2);
		this.tableLayoutPanelPrint.Controls.Add(this.buttonPrint, 0, 0);
		this.tableLayoutPanelPrint.Location = new Point(393, 8);
		this.tableLayoutPanelPrint.Name = "tableLayoutPanelPrint";
		this.tableLayoutPanelPrint.RowCount = 3;
		this.tableLayoutPanelMain.SetRowSpan(this.tableLayoutPanelPrint, 7);
		this.tableLayoutPanelPrint.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelPrint.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
		this.tableLayoutPanelPrint.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelPrint.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
		this.tableLayoutPanelPrint.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
		this.tableLayoutPanelPrint.Size = new Size(86, 63);
		this.tableLayoutPanelPrint.TabIndex = 8;
		// 
		// buttonPrintPreview
		// 
		this.buttonPrintPreview.AutoSize = true;
		this.buttonPrintPreview.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.buttonPrintPreview.Location = new Point(3, 37);
		this.buttonPrintPreview.MinimumSize = new Size(80, 0);
		this.buttonPrintPreview.Name = "buttonPrintPreview";
		this.buttonPrintPreview.Size = new Size(80, 23);
		this.buttonPrintPreview.TabIndex = 1;
		this.buttonPrintPreview.Text = "Print Previe&w";
		this.buttonPrintPreview.UseVisualStyleBackColor = true;
		this.buttonPrintPreview.Click += new EventHandler(this.buttonPrintPreview_Click);
		// 
		// buttonPrint
		// 
		this.buttonPrint.AutoSize = true;
		this.buttonPrint.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.buttonPrint.Location = new Point(3, 3);
		this.buttonPrint.MinimumSize = new Size(80, 0);
		this.buttonPrint.Name = "buttonPrint";
		this.buttonPrint.Size = new Size(80, 23);
		this.buttonPrint.TabIndex = 0;
		this.buttonPrint.Text = "&Print...";
		this.buttonPrint.UseVisualStyleBackColor = true;
		this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
		// 
		// tableLayoutPanelCrop
		// 
		this.tableLayoutPanelCrop.AutoSize = true;
		this.tableLayoutPanelCrop.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelCrop.ColumnCount = 5;
		this.tableLayoutPanelCrop.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelCrop.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelCrop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
		this.tableLayoutPanelCrop.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelCrop.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelCrop.Controls.Add(this.numericUpDownCropLeft, 0, 0);
		this.tableLayoutPanelCrop.Controls.Add(this.labelCropLeft, 0, 0);
		this.tableLayoutPanelCrop.Controls.Add(this.numericUpDownCropTop, 4, 0);
		this.tableLayoutPanelCrop.Controls.Add(this.labelCropTop, 3, 0);
		this.tableLayoutPanelCrop.Controls.Add(this.numericUpDownCropRight, 1, 1);
		this.tableLayoutPanelCrop.Controls.Add(this.numericUpDownCropBottom, 4, 1);
		this.tableLayoutPanelCrop.Controls.Add(this.labelCropRight, 0, 1);
		this.tableLayoutPanelCrop.Controls.Add(this.labelCropBottom, 3, 1);
		this.tableLayoutPanelCrop.Location = new Point(11, 92);
		this.tableLayoutPanelCrop.Name = "tableLayoutPanelCrop";
		this.tableLayoutPanelCrop.RowCount = 2;
		this.tableLayoutPanelCrop.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelCrop.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelCrop.Size = new Size(231, 52);
		this.tableLayoutPanelCrop.TabIndex = 7;
		// 
		// numericUpDownCropLeft
		// 
		this.numericUpDownCropLeft.DecimalPlaces = 2;
		this.numericUpDownCropLeft.Increment = new decimal(new int[] { 10, 0, 0, 131072 });
		this.numericUpDownCropLeft.Location = new Point(41, 3);
		this.numericUpDownCropLeft.Maximum = new decimal(new int[] { 2348, 0, 0, 0 });
		this.numericUpDownCropLeft.Minimum = new decimal(new int[] { 2348, 0, 0, -2147483648 });
		this.numericUpDownCropLeft.Name = "numericUpDownCropLeft";
		this.numericUpDownCropLeft.Size = new Size(60, 20);
		this.numericUpDownCropLeft.TabIndex = 1;
		// 
		// labelCropLeft
		// 
		this.labelCropLeft.Anchor = AnchorStyles.Left;
		this.labelCropLeft.AutoSize = true;
		this.labelCropLeft.Location = new Point(3, 6);
		this.labelCropLeft.Name = "labelCropLeft";
		this.labelCropLeft.Size = new Size(25, 13);
		this.labelCropLeft.TabIndex = 0;
		this.labelCropLeft.Text = "&Left";
		// 
		// numericUpDownCropTop
		// 
		this.numericUpDownCropTop.DecimalPlaces = 2;
		this.numericUpDownCropTop.Increment = new decimal(new int[] { 10, 0, 0, 131072 });
		this.numericUpDownCropTop.Location = new Point(168, 3);
		this.numericUpDownCropTop.Maximum = new decimal(new int[] { 2348, 0, 0, 0 });
		this.numericUpDownCropTop.Minimum = new decimal(new int[] { 2348, 0, 0, -2147483648 });
		this.numericUpDownCropTop.Name = "numericUpDownCropTop";
		this.numericUpDownCropTop.Size = new Size(60, 20);
		this.numericUpDownCropTop.TabIndex = 3;
		// 
		// labelCropTop
		// 
		this.labelCropTop.Anchor = AnchorStyles.Left;
		this.labelCropTop.AutoSize = true;
		this.labelCropTop.Location = new Point(122, 6);
		this.labelCropTop.Name = "labelCropTop";
		this.labelCropTop.Size = new Size(26, 13);
		this.labelCropTop.TabIndex = 2;
		this.labelCropTop.Text = "&Top";
		// 
		// numericUpDownCropRight
		// 
		this.numericUpDownCropRight.DecimalPlaces = 2;
		this.numericUpDownCropRight.Increment = new decimal(new int[] { 10, 0, 0, 131072 });
		this.numericUpDownCropRight.Location = new Point(41, 29);
		this.numericUpDownCropRight.Maximum = new decimal(new int[] { 2348, 0, 0, 0 });
		this.numericUpDownCropRight.Minimum = new decimal(new int[] { 2348, 0, 0, -2147483648 });
		this.numericUpDownCropRight.Name = "numericUpDownCropRight";
		this.numericUpDownCropRight.Size = new Size(60, 20);
		this.numericUpDownCropRight.TabIndex = 5;
		// 
		// numericUpDownCropBottom
		// 
		this.numericUpDownCropBottom.DecimalPlaces = 2;
		this.numericUpDownCropBottom.Increment = new decimal(new int[] { 10, 0, 0, 131072 });
		this.numericUpDownCropBottom.Location = new Point(168, 29);
		this.numericUpDownCropBottom.Maximum = new decimal(new int[] { 2348, 0, 0, 0 });
		this.numericUpDownCropBottom.Minimum = new decimal(new int[] { 2348, 0, 0, -2147483648 });
		this.numericUpDownCropBottom.Name = "numericUpDownCropBottom";
		this.numericUpDownCropBottom.Size = new Size(60, 20);
		this.numericUpDownCropBottom.TabIndex = 7;
		// 
		// labelCropRight
		// 
		this.labelCropRight.Anchor = AnchorStyles.Left;
		this.labelCropRight.AutoSize = true;
		this.labelCropRight.Location = new Point(3, 32);
		this.labelCropRight.Name = "labelCropRight";
		this.labelCropRight.Size = new Size(32, 13);
		this.labelCropRight.TabIndex = 4;
		this.labelCropRight.Text = "&Right";
		// 
		// labelCropBottom
		// 
		this.labelCropBottom.Anchor = AnchorStyles.Left;
		this.labelCropBottom.AutoSize = true;
		this.labelCropBottom.Location = new Point(122, 32);
		this.labelCropBottom.Name = "labelCropBottom";
		this.labelCropBottom.Size = new Size(40, 13);
		this.labelCropBottom.TabIndex = 6;
		this.labelCropBottom.Text = "&Bottom";
		this.labelCropBottom.TextAlign = ContentAlignment.BottomRight;
		// 
		// lineLabelCrop
		// 
		this.lineLabelCrop.Dock = DockStyle.Top;
		this.lineLabelCrop.Location = new Point(11, 71);
		this.lineLabelCrop.Name = "lineLabelCrop";
		this.lineLabelCrop.Size = new Size(371, 15);
		this.lineLabelCrop.TabIndex = 6;
		this.lineLabelCrop.TabStop = false;
		this.lineLabelCrop.Text = "Picture crop from";
		// 
		// lineLabelSize
		// 
		this.lineLabelSize.Dock = DockStyle.Top;
		this.lineLabelSize.Location = new Point(11, 8);
		this.lineLabelSize.Name = "lineLabelSize";
		this.lineLabelSize.Size = new Size(371, 15);
		this.lineLabelSize.TabIndex = 2;
		this.lineLabelSize.TabStop = false;
		this.lineLabelSize.Text = "Size";
		// 
		// tableLayoutPanelSize
		// 
		this.tableLayoutPanelSize.AutoSize = true;
		this.tableLayoutPanelSize.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelSize.ColumnCount = 5;
		this.tableLayoutPanelSize.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelSize.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelSize.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
		this.tableLayoutPanelSize.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelSize.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanelSize.Controls.Add(this.numericUpDownWidth, 0, 0);
		this.tableLayoutPanelSize.Controls.Add(this.labelWidth, 0, 0);
		this.tableLayoutPanelSize.Controls.Add(this.numericUpDownHeight, 4, 0);
		this.tableLayoutPanelSize.Controls.Add(this.labelHeight, 3, 0);
		this.tableLayoutPanelSize.Location = new Point(11, 29);
		this.tableLayoutPanelSize.Name = "tableLayoutPanelSize";
		this.tableLayoutPanelSize.RowCount = 1;
		this.tableLayoutPanelSize.RowStyles.Add(new RowStyle());
		this.tableLayoutPanelSize.Size = new Size(232, 26);
		this.tableLayoutPanelSize.TabIndex = 3;
		// 
		// numericUpDownWidth
		// 
		this.numericUpDownWidth.DecimalPlaces = 2;
		this.numericUpDownWidth.Increment = new decimal(new int[] { 10, 0, 0, 131072 });
		this.numericUpDownWidth.Location = new Point(44, 3);
		this.numericUpDownWidth.Maximum = new decimal(new int[] { 2348, 0, 0, 0 });
		this.numericUpDownWidth.Name = "numericUpDownWidth";
		this.numericUpDownWidth.Size = new Size(60, 20);
		this.numericUpDownWidth.TabIndex = 1;
		// 
		// labelWidth
		// 
		this.labelWidth.Anchor = AnchorStyles.Left;
		this.labelWidth.AutoSize = true;
		this.labelWidth.Location = new Point(3, 6);
		this.labelWidth.Name = "labelWidth";
		this.labelWidth.Size = new Size(35, 13);
		this.labelWidth.TabIndex = 0;
		this.labelWidth.Text = "&Width";
		// 
		// numericUpDownHeight
		// 
		this.numericUpDownHeight.DecimalPlaces = 2;
		this.numericUpDownHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.numericUpDownHeight.Location = new Point(169, 3);
		this.numericUpDownHeight.Maximum = new decimal(new int[] { 2348, 0, 0, 0 });
		this.numericUpDownHeight.Name = "numericUpDownHeight";
		this.numericUpDownHeight.Size = new Size(60, 20);
		this.numericUpDownHeight.TabIndex = 3;
		// 
		// labelHeight
		// 
		this.labelHeight.Anchor = AnchorStyles.Left;
		this.labelHeight.AutoSize = true;
		this.labelHeight.Location = new Point(125, 6);
		this.labelHeight.Name = "labelHeight";
		this.labelHeight.Size = new Size(38, 13);
		this.labelHeight.TabIndex = 2;
		this.labelHeight.Text = "&Height";
		// 
		// buttonReset
		// 
		this.buttonReset.AutoSize = true;
		this.buttonReset.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.buttonReset.Location = new Point(11, 160);
		this.buttonReset.MinimumSize = new Size(75, 0);
		this.buttonReset.Name = "buttonReset";
		this.buttonReset.Size = new Size(75, 23);
		this.buttonReset.TabIndex = 9;
		this.buttonReset.Text = "Re&set all";
		this.buttonReset.UseVisualStyleBackColor = true;
		this.buttonReset.Click += new EventHandler(this.buttonReset_Click);
		// 
		// PageSetupImagePanel
		// 
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.tableLayoutPanelMain);
		this.Name = "PanelPageSetupImage";
		this.Size = new Size(490, 480);
		this.tableLayoutPanelMain.ResumeLayout(false);
		this.tableLayoutPanelMain.PerformLayout();
		this.tableLayoutPanelPrint.ResumeLayout(false);
		this.tableLayoutPanelPrint.PerformLayout();
		this.tableLayoutPanelCrop.ResumeLayout(false);
		this.tableLayoutPanelCrop.PerformLayout();
		((ISupportInitialize)this.numericUpDownCropLeft).EndInit();
		((ISupportInitialize)this.numericUpDownCropTop).EndInit();
		((ISupportInitialize)this.numericUpDownCropRight).EndInit();
		((ISupportInitialize)this.numericUpDownCropBottom).EndInit();
		this.tableLayoutPanelSize.ResumeLayout(false);
		this.tableLayoutPanelSize.PerformLayout();
		((ISupportInitialize)this.numericUpDownWidth).EndInit();
		((ISupportInitialize)this.numericUpDownHeight).EndInit();
		this.ResumeLayout(false);
	}

	#endregion
}
