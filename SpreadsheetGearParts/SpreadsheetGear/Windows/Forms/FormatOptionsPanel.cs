/*
 * Builds a Windows Forms panel for picking cell formats, with alignment, font and interior
 * sections stacked in the left column and number format in the right. When the flags equal All,
 * the constructor pairs each section with a settings object and a controller. Each controller gets
 * the panel's own designer controls plus newly created controls that are not placed in the layout.
 * For any other flag value, all four sections are hidden and the controllers stay null.
 * ApplySettings then hands each settings object to its controller.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using SpreadsheetGear.Drawing;
namespace SpreadsheetGear.Windows.Forms
{
	class FormatOptionsPanel : PanelBase
	{
		#region Constructor

		/// <summary>
		/// Uses a null owner and all categories, so the full panel with all four controllers is
		/// built.
		/// </summary>
		public FormatOptionsPanel() : this(null, RangeExplorerCategoryFlags.All) { }
        internal FormatOptionsPanel(滹 owner, RangeExplorerCategoryFlags categoryFlags) : base(owner)
		{
			this.InitializeComponent();
            // Runs after InitializeComponent, so every designer field already holds a control when
            // it is called.
            this.鶇();

			// Only the exact All value builds controllers. Any other value, including a mix of
			// several flags, takes the else branch and hides all four sections.
			if (categoryFlags == RangeExplorerCategoryFlags.All)
			{
				this.alignmentSettings = new 䲦.샊.섯(base.쉞());
				this.fontSettings = new 为.샊.솔(base.쉞());
                this.fillSettings = new 伄.샊.섯(base.쉞());
				this.numberFormatSettings = new 俎.샊.솔(base.쉞());
                
				// Only the two alignment combo boxes come from this panel; the other control
				// arguments are fresh instances that never appear on screen.
				this.alignmentController = new 袞.AlignmentController(base.쉞(), this, this.쏲(),
					this.cmbHAlign, this.cmbVAlign,
					new 芳(), new 芳(), new 芳(), new 芳(), new System.Windows.Forms.NumericUpDown(), 
					new 艎(), new 艎(), new 艎());
				this.fontController = new 袞.FontController(base.쉞(), this,
					this.lblName, this.labelFontSize,
					this.cmbFontName, this.cmbFontStyle, this.cmbFontSize,
					new System.Windows.Forms.ComboBox(), new ColorPicker(),
					new 艎(), new 艎(), new 艎());
				this.fillController = new 袞.FillController(base.쉞(),
					this, this.themeColorPickerInteriorColor.샊(), this.themeColorPickerInteriorPatternColor.샊(),
					this.awmFillPattern.싃(), true);
				this.numberFormatController = new 袞.NumberFormatController(base.쉞(), this, this.쏲(),
					this.cmbFormatCategory, this.lstFormat, 
					new System.Windows.Forms.TextBox(), 
					new 艎());
			}
			else
			{
				// This path leaves every controller and settings field null, which is why
				// ApplySettings tests each controller before use.
				this.lineLabelAlignment.Visible = false;
				this.lineLabelFont.Visible = false;
				this.lineLabelInterior.Visible = false;
				this.lineLabelNumberFormat.Visible = false;
				this.pnlAlignment.Visible = false;
				this.pnlFont.Visible = false;
				this.pnlInterior.Visible = false;
				this.pnlNumberFormat.Visible = false;
			}
		}

		#endregion
		#region Overrides

        /// <summary>
        /// Runs the controllers in a fixed order: alignment, font, fill, then number format. A
        /// controller left null is skipped.
        /// </summary>
        internal override void ApplySettings()
		{
			if (this.alignmentController != null)this.alignmentController.샊(this.alignmentSettings);
			if (this.fontController != null)this.fontController.샊(this.fontSettings);
			if (this.fillController != null)this.fillController.샊(this.fillSettings);
			if (this.numberFormatController != null)this.numberFormatController.샊(this.numberFormatSettings);
		}

        internal override string 鴢()
		{
			return "Select formatting options";
		}

		#endregion
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion
		#region Member Data

		private 袞.AlignmentController alignmentController;
		private 袞.FontController fontController;
		private 袞.FillController fillController;
		private 袞.NumberFormatController numberFormatController;
		private 䲦.샊 alignmentSettings;
		private 为.샊 fontSettings;
		private 伄.샊 fillSettings;
		private 俎.샊 numberFormatSettings;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
		private System.Windows.Forms.TableLayoutPanel pnlAlignment;
		private System.Windows.Forms.ComboBox cmbHAlign;
		private System.Windows.Forms.Label lblHAlign;
		private System.Windows.Forms.Label lblVAlign;
		private System.Windows.Forms.ComboBox cmbVAlign;
		private System.Windows.Forms.TableLayoutPanel pnlFont;
		private System.Windows.Forms.ComboBox cmbFontSize;
		private System.Windows.Forms.Label labelFontSize;
		private System.Windows.Forms.ComboBox cmbFontStyle;
		private System.Windows.Forms.Label lblStyle;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.ComboBox cmbFontName;
		private System.Windows.Forms.TableLayoutPanel pnlInterior;
		private System.Windows.Forms.Label lblPattern;
		private System.Windows.Forms.Label lblPatternColor;
		private System.Windows.Forms.Label lblColor;
		private 龀 awmFillPattern;
		private System.Windows.Forms.TableLayoutPanel pnlNumberFormat;
		private System.Windows.Forms.Label lblCategory;
		private System.Windows.Forms.Label labelFormat;
		private System.Windows.Forms.ComboBox cmbFormatCategory;
		private System.Windows.Forms.ListBox lstFormat;
		private 鑴 lineLabelAlignment;
		private 鑴 lineLabelFont;
		private 鑴 lineLabelInterior;
		private 鑴 lineLabelNumberFormat;
		private ColorPicker themeColorPickerInteriorColor;
		private ColorPicker themeColorPickerInteriorPatternColor;
        #endregion
		#region InitializeComponent
		/// <summary>
		/// In the main table, rows 2 and 5 are 5-pixel spacers and row 8 takes the leftover height.
		/// The number-format panel spans eight rows of column 2, so it runs beside all three
		/// left-hand sections.
		/// </summary>
		private void InitializeComponent()
		{
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.lineLabelAlignment = new 鑴();
            this.pnlAlignment = new System.Windows.Forms.TableLayoutPanel();
            this.lblHAlign = new System.Windows.Forms.Label();
            this.lblVAlign = new System.Windows.Forms.Label();
            this.cmbHAlign = new System.Windows.Forms.ComboBox();
            this.cmbVAlign = new System.Windows.Forms.ComboBox();
            this.lineLabelFont = new 鑴();
            this.pnlFont = new System.Windows.Forms.TableLayoutPanel();
            this.cmbFontStyle = new System.Windows.Forms.ComboBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblStyle = new System.Windows.Forms.Label();
            this.cmbFontName = new System.Windows.Forms.ComboBox();
            this.labelFontSize = new System.Windows.Forms.Label();
            this.cmbFontSize = new System.Windows.Forms.ComboBox();
            this.pnlInterior = new System.Windows.Forms.TableLayoutPanel();
            this.lblColor = new System.Windows.Forms.Label();
            this.lblPatternColor = new System.Windows.Forms.Label();
            this.lblPattern = new System.Windows.Forms.Label();
            this.awmFillPattern = new 龀();
            this.themeColorPickerInteriorColor = new ColorPicker();
            this.themeColorPickerInteriorPatternColor = new ColorPicker();
            this.lineLabelInterior = new 鑴();
            this.lineLabelNumberFormat = new 鑴();
            this.pnlNumberFormat = new System.Windows.Forms.TableLayoutPanel();
            this.lstFormat = new System.Windows.Forms.ListBox();
            this.lblCategory = new System.Windows.Forms.Label();
            this.labelFormat = new System.Windows.Forms.Label();
            this.cmbFormatCategory = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanelMain.SuspendLayout();
            this.pnlAlignment.SuspendLayout();
            this.pnlFont.SuspendLayout();
            this.pnlInterior.SuspendLayout();
            this.pnlNumberFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.Controls.Add(this.lineLabelAlignment, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.pnlAlignment, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.lineLabelFont, 0, 3);
            this.tableLayoutPanelMain.Controls.Add(this.pnlFont, 0, 4);
            this.tableLayoutPanelMain.Controls.Add(this.pnlInterior, 0, 7);
            this.tableLayoutPanelMain.Controls.Add(this.lineLabelInterior, 0, 6);
            this.tableLayoutPanelMain.Controls.Add(this.lineLabelNumberFormat, 2, 0);
            this.tableLayoutPanelMain.Controls.Add(this.pnlNumberFormat, 2, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.MinimumSize = new System.Drawing.Size(280, 220);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(8, 5, 8, 8);
            this.tableLayoutPanelMain.RowCount = 9;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(480, 480);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // lineLabelAlignment
            // 
            this.lineLabelAlignment.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineLabelAlignment.Location = new System.Drawing.Point(11, 8);
            this.lineLabelAlignment.Name = "lineLabelAlignment";
            this.lineLabelAlignment.Size = new System.Drawing.Size(223, 15);
            this.lineLabelAlignment.TabIndex = 0;
            this.lineLabelAlignment.TabStop = false;
            this.lineLabelAlignment.Text = "Alignment";
            // 
            // pnlAlignment
            // 
            this.pnlAlignment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAlignment.AutoSize = true;
            this.pnlAlignment.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlAlignment.ColumnCount = 2;
            this.pnlAlignment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlAlignment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlAlignment.Controls.Add(this.lblHAlign, 0, 0);
            this.pnlAlignment.Controls.Add(this.lblVAlign, 0, 1);
            this.pnlAlignment.Controls.Add(this.cmbHAlign, 1, 0);
            this.pnlAlignment.Controls.Add(this.cmbVAlign, 1, 1);
            this.pnlAlignment.Location = new System.Drawing.Point(11, 29);
            this.pnlAlignment.Name = "tableLayoutPanelAlignment";
            this.pnlAlignment.RowCount = 2;
            this.pnlAlignment.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlAlignment.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlAlignment.Size = new System.Drawing.Size(223, 54);
            this.pnlAlignment.TabIndex = 1;
            // 
            // lblHAlign
            // 
            this.lblHAlign.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHAlign.AutoSize = true;
            this.lblHAlign.Location = new System.Drawing.Point(3, 7);
            this.lblHAlign.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblHAlign.Name = "labelHorizontal";
            this.lblHAlign.Size = new System.Drawing.Size(57, 13);
            this.lblHAlign.TabIndex = 0;
            this.lblHAlign.Text = "&Horizontal:";
            // 
            // lblVAlign
            // 
            this.lblVAlign.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVAlign.AutoSize = true;
            this.lblVAlign.Location = new System.Drawing.Point(3, 34);
            this.lblVAlign.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblVAlign.Name = "labelVertical";
            this.lblVAlign.Size = new System.Drawing.Size(45, 13);
            this.lblVAlign.TabIndex = 2;
            this.lblVAlign.Text = "&Vertical:";
            // 
            // cmbHAlign
            // 
            this.cmbHAlign.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbHAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHAlign.FormattingEnabled = true;
            this.cmbHAlign.Location = new System.Drawing.Point(63, 3);
            this.cmbHAlign.Name = "comboBoxHorizontal";
            this.cmbHAlign.Size = new System.Drawing.Size(157, 21);
            this.cmbHAlign.TabIndex = 1;
            // 
            // cmbVAlign
            // 
            this.cmbVAlign.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbVAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVAlign.FormattingEnabled = true;
            this.cmbVAlign.Location = new System.Drawing.Point(63, 30);
            this.cmbVAlign.Name = "comboBoxVertical";
            this.cmbVAlign.Size = new System.Drawing.Size(157, 21);
            this.cmbVAlign.TabIndex = 3;
            // 
            // lineLabelFont
            // 
            this.lineLabelFont.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineLabelFont.Location = new System.Drawing.Point(11, 94);
            this.lineLabelFont.Name = "lineLabelFont";
            this.lineLabelFont.Size = new System.Drawing.Size(223, 15);
            this.lineLabelFont.TabIndex = 1;
            this.lineLabelFont.TabStop = false;
            this.lineLabelFont.Text = "Font";
            // 
            // pnlFont
            // 
            this.pnlFont.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFont.AutoSize = true;
            this.pnlFont.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlFont.ColumnCount = 3;
            this.pnlFont.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlFont.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.pnlFont.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.pnlFont.Controls.Add(this.cmbFontStyle, 1, 1);
            this.pnlFont.Controls.Add(this.lblName, 0, 0);
            this.pnlFont.Controls.Add(this.lblStyle, 0, 1);
            this.pnlFont.Controls.Add(this.cmbFontName, 1, 0);
            this.pnlFont.Controls.Add(this.labelFontSize, 0, 2);
            this.pnlFont.Controls.Add(this.cmbFontSize, 1, 2);
            this.pnlFont.Location = new System.Drawing.Point(11, 115);
            this.pnlFont.Name = "tableLayoutPanelFont";
            this.pnlFont.RowCount = 3;
            this.pnlFont.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlFont.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlFont.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlFont.Size = new System.Drawing.Size(223, 81);
            this.pnlFont.TabIndex = 2;
            // 
            // cmbFontStyle
            // 
            this.cmbFontStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFontStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontStyle.FormattingEnabled = true;
            this.cmbFontStyle.Location = new System.Drawing.Point(44, 30);
            this.cmbFontStyle.Name = "comboBoxFontStyle";
            this.cmbFontStyle.Size = new System.Drawing.Size(103, 21);
            this.cmbFontStyle.TabIndex = 3;
            // 
            // lblName
            // 
            this.lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(3, 7);
            this.lblName.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblName.Name = "labelFontName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "&Name:";
            // 
            // lblStyle
            // 
            this.lblStyle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStyle.AutoSize = true;
            this.lblStyle.Location = new System.Drawing.Point(3, 34);
            this.lblStyle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblStyle.Name = "labelFontStyle";
            this.lblStyle.Size = new System.Drawing.Size(33, 13);
            this.lblStyle.TabIndex = 2;
            this.lblStyle.Text = "S&tyle:";
            // 
            // cmbFontName
            // 
            this.pnlFont.SetColumnSpan(this.cmbFontName, 2);
            this.cmbFontName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontName.FormattingEnabled = true;
            this.cmbFontName.Location = new System.Drawing.Point(44, 3);
            this.cmbFontName.Name = "comboBoxFontName";
            this.cmbFontName.Size = new System.Drawing.Size(176, 21);
            this.cmbFontName.TabIndex = 1;
            // 
            // labelFontSize
            // 
            this.labelFontSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelFontSize.AutoSize = true;
            this.labelFontSize.Location = new System.Drawing.Point(3, 61);
            this.labelFontSize.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.labelFontSize.Name = "labelFontSize";
            this.labelFontSize.Size = new System.Drawing.Size(30, 13);
            this.labelFontSize.TabIndex = 4;
            this.labelFontSize.Text = "&Size:";
            // 
            // cmbFontSize
            // 
            this.cmbFontSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontSize.FormattingEnabled = true;
            this.cmbFontSize.Location = new System.Drawing.Point(44, 57);
            this.cmbFontSize.Name = "comboBoxFontSize";
            this.cmbFontSize.Size = new System.Drawing.Size(103, 21);
            this.cmbFontSize.TabIndex = 5;
            // 
            // pnlInterior
            // 
            this.pnlInterior.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlInterior.AutoSize = true;
            this.pnlInterior.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlInterior.ColumnCount = 2;
            this.pnlInterior.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlInterior.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlInterior.Controls.Add(this.lblColor, 0, 0);
            this.pnlInterior.Controls.Add(this.lblPatternColor, 0, 1);
            this.pnlInterior.Controls.Add(this.lblPattern, 0, 2);
            this.pnlInterior.Controls.Add(this.awmFillPattern, 1, 2);
            this.pnlInterior.Controls.Add(this.themeColorPickerInteriorColor, 1, 0);
            this.pnlInterior.Controls.Add(this.themeColorPickerInteriorPatternColor, 1, 1);
            this.pnlInterior.Location = new System.Drawing.Point(11, 228);
            this.pnlInterior.Name = "tableLayoutPanelInterior";
            this.pnlInterior.RowCount = 3;
            this.pnlInterior.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlInterior.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlInterior.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlInterior.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlInterior.Size = new System.Drawing.Size(223, 81);
            this.pnlInterior.TabIndex = 4;
            // 
            // lblColor
            // 
            this.lblColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(3, 7);
            this.lblColor.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblColor.Name = "labelInteriorColor";
            this.lblColor.Size = new System.Drawing.Size(34, 13);
            this.lblColor.TabIndex = 0;
            this.lblColor.Text = "&Color:";
            // 
            // lblPatternColor
            // 
            this.lblPatternColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPatternColor.AutoSize = true;
            this.lblPatternColor.Location = new System.Drawing.Point(3, 34);
            this.lblPatternColor.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblPatternColor.Name = "labelInteriorPatternColor";
            this.lblPatternColor.Size = new System.Drawing.Size(70, 13);
            this.lblPatternColor.TabIndex = 2;
            this.lblPatternColor.Text = "Pattern c&olor:";
            // 
            // lblPattern
            // 
            this.lblPattern.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPattern.AutoSize = true;
            this.lblPattern.Location = new System.Drawing.Point(3, 61);
            this.lblPattern.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblPattern.Name = "labelInteriorPattern";
            this.lblPattern.Size = new System.Drawing.Size(44, 13);
            this.lblPattern.TabIndex = 4;
            this.lblPattern.Text = "&Pattern:";
            // 
            // awmFillPattern
            // 
            this.awmFillPattern.Location = new System.Drawing.Point(76, 57);
            this.awmFillPattern.MinimumSize = new System.Drawing.Size(80, 21);
            this.awmFillPattern.Name = "patternPickerInterior";
            this.awmFillPattern.Size = new System.Drawing.Size(120, 21);
            this.awmFillPattern.TabIndex = 5;
            // 
            // themeColorPickerInteriorColor
            // 
            this.themeColorPickerInteriorColor.Location = new System.Drawing.Point(76, 3);
            this.themeColorPickerInteriorColor.MinimumSize = new System.Drawing.Size(80, 21);
            this.themeColorPickerInteriorColor.Name = "colorPickerInteriorColor";
            this.themeColorPickerInteriorColor.Size = new System.Drawing.Size(120, 21);
            this.themeColorPickerInteriorColor.TabIndex = 1;
            this.themeColorPickerInteriorColor.Text = "themeColorPickerDropDown1";
            // 
            // themeColorPickerInteriorPatternColor
            // 
            this.themeColorPickerInteriorPatternColor.Location = new System.Drawing.Point(76, 30);
            this.themeColorPickerInteriorPatternColor.MinimumSize = new System.Drawing.Size(80, 21);
            this.themeColorPickerInteriorPatternColor.Name = "colorPickerInteriorPatternColor";
            this.themeColorPickerInteriorPatternColor.Size = new System.Drawing.Size(120, 21);
            this.themeColorPickerInteriorPatternColor.TabIndex = 3;
            this.themeColorPickerInteriorPatternColor.Text = "themeColorPickerDropDown1";
            // 
            // lineLabelInterior
            // 
            this.lineLabelInterior.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineLabelInterior.Location = new System.Drawing.Point(11, 207);
            this.lineLabelInterior.Name = "lineLabelInterior";
            this.lineLabelInterior.Size = new System.Drawing.Size(223, 15);
            this.lineLabelInterior.TabIndex = 3;
            this.lineLabelInterior.TabStop = false;
            this.lineLabelInterior.Text = "Interior";
            // 
            // lineLabelNumberFormat
            // 
            this.lineLabelNumberFormat.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineLabelNumberFormat.Location = new System.Drawing.Point(245, 8);
            this.lineLabelNumberFormat.Name = "lineLabelNumberFormat";
            this.lineLabelNumberFormat.Size = new System.Drawing.Size(224, 15);
            this.lineLabelNumberFormat.TabIndex = 5;
            this.lineLabelNumberFormat.TabStop = false;
            this.lineLabelNumberFormat.Text = "Number Format";
            // 
            // pnlNumberFormat
            // 
            this.pnlNumberFormat.ColumnCount = 2;
            this.pnlNumberFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlNumberFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlNumberFormat.Controls.Add(this.lstFormat, 0, 2);
            this.pnlNumberFormat.Controls.Add(this.lblCategory, 0, 0);
            this.pnlNumberFormat.Controls.Add(this.labelFormat, 0, 1);
            this.pnlNumberFormat.Controls.Add(this.cmbFormatCategory, 1, 0);
            this.pnlNumberFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNumberFormat.Location = new System.Drawing.Point(245, 29);
            this.pnlNumberFormat.Name = "tableLayoutPanelNumberFormat";
            this.pnlNumberFormat.RowCount = 3;
            this.tableLayoutPanelMain.SetRowSpan(this.pnlNumberFormat, 8);
            this.pnlNumberFormat.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlNumberFormat.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlNumberFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlNumberFormat.Size = new System.Drawing.Size(224, 440);
            this.pnlNumberFormat.TabIndex = 6;
            // 
            // lstFormat
            // 
            this.pnlNumberFormat.SetColumnSpan(this.lstFormat, 2);
            this.lstFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstFormat.FormattingEnabled = true;
            this.lstFormat.IntegralHeight = false;
            this.lstFormat.Location = new System.Drawing.Point(3, 49);
            this.lstFormat.Name = "listBoxFormat";
            this.lstFormat.ScrollAlwaysVisible = true;
            this.lstFormat.Size = new System.Drawing.Size(218, 388);
            this.lstFormat.TabIndex = 3;
            // 
            // lblCategory
            // 
            this.lblCategory.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(3, 7);
            this.lblCategory.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblCategory.Name = "labelFormatCategory";
            this.lblCategory.Size = new System.Drawing.Size(52, 13);
            this.lblCategory.TabIndex = 0;
            this.lblCategory.Text = "C&ategory:";
            // 
            // labelFormat
            // 
            this.labelFormat.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelFormat.AutoSize = true;
            this.pnlNumberFormat.SetColumnSpan(this.labelFormat, 2);
            this.labelFormat.Location = new System.Drawing.Point(3, 33);
            this.labelFormat.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.labelFormat.Name = "labelFormat";
            this.labelFormat.Size = new System.Drawing.Size(42, 13);
            this.labelFormat.TabIndex = 2;
            this.labelFormat.Text = "&Format:";
            // 
            // cmbFormatCategory
            // 
            this.cmbFormatCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbFormatCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormatCategory.FormattingEnabled = true;
            this.cmbFormatCategory.Location = new System.Drawing.Point(58, 3);
            this.cmbFormatCategory.Name = "comboBoxNumberFormatCategory";
            this.cmbFormatCategory.Size = new System.Drawing.Size(163, 21);
            this.cmbFormatCategory.TabIndex = 1;
            // 
            // PanelRange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "PanelRange";
            this.Size = new System.Drawing.Size(480, 480);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.pnlAlignment.ResumeLayout(false);
            this.pnlAlignment.PerformLayout();
            this.pnlFont.ResumeLayout(false);
            this.pnlFont.PerformLayout();
            this.pnlInterior.ResumeLayout(false);
            this.pnlInterior.PerformLayout();
            this.pnlNumberFormat.ResumeLayout(false);
            this.pnlNumberFormat.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
