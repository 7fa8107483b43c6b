/*
 * Shows and edits one worksheet's window display options, protection, visibility and tab colour
 * inside a taskpane panel. SetSheet stores the worksheet and calls base.Init, and the overrides
 * here read that worksheet through small property helpers. InitControls copies the sheet's window
 * settings into the controls. User changes flow through radioButtonZoom_CheckedChanged or
 * ColorChanged into base.OnValueChanged. ControlValueChanged then writes the change back, either
 * directly to the sheet's window info (mirrored to a second window info when one exists) or as a
 * command run through base.ExecuteCommand.
 */
using System;
using System.Windows.Forms;
using SpreadsheetGear;
using DW = SpreadsheetGear.Drawing;
using SpreadsheetGear.Commands;
using RENNOTIA.Windows.Forms;

internal class WorksheetOptionsPanel : PanelBase
{
	#region Constructor

	#region WorksheetOptionsPanel()
	/// <summary>
	/// Chains to the taskpane constructor with null, so the control setup and zoom validator
	/// creation run the same way either way.
	/// </summary>
	public WorksheetOptionsPanel() : this(null)
	{
	}
	#endregion

	#region WorksheetOptionsPanel(Taskpane taskpane)
	internal WorksheetOptionsPanel(Taskpane taskpane) : base(taskpane)
	{
        InitializeComponent();
        this.SetupFonts();
		// Runs after InitializeComponent because it needs numericUpDownZoom to exist; the integer
		// range 10 to 400 matches the Minimum and Maximum set on the control.
		zoomInputValidator = CreateNumericValidator(numericUpDownZoom, NumericInputKind.Integer, 10d, 400d);
	}
	#endregion

	#endregion

	#region Methods Public

	#region void SetSheet(IWorksheet worksheet)
	/// <summary>
	/// The worksheet must be stored before base.Init, because the overrides dereference
	/// this.worksheet with no null check.
	/// </summary>
	internal void SetSheet(IWorksheet worksheet)
	{
        this.worksheet = worksheet;
		base.Init();
	}
	#endregion

	#endregion

	#region Methods Protected Internal

    #region override void EnableControls()
    internal override void EnableControls()
    {
        base.EnableControls();
        // Keeps whatever base.EnableControls set, but when the panel is enabled and the workbook
        // structure is protected, it still disables the Hide sheet box.
        if (this.Enabled)
			checkBoxHidden.Enabled = !(Workbook.ProtectStructure);
    }
    #endregion

    #region override void InitControls()
    internal override void InitControls()
    {
        checkBoxFormulas.Checked = WorkbookWindowInfo.DisplayFormulas;
        checkBoxGridlines.Checked = WorkbookWindowInfo.DisplayGridlines;
        checkBoxHeadings.Checked = WorkbookWindowInfo.DisplayHeadings;
        checkBoxOutline.Checked = WorkbookWindowInfo.DisplayOutline;
        checkBoxZeros.Checked = WorkbookWindowInfo.DisplayZeros;
        checkBoxProtectContents.Checked = ProtectContents;
        checkBoxHidden.Checked = worksheet.Visible == SheetVisibility.Hidden;
        // Sets the default gridline colour first, then fills the palette from the workbook and
        // selects the stored index; with AllowCustom false only palette indexes can be chosen.
        colorPickerDropDownGridlines.Color = DW.Color.GetDrawingColor(DefaultColors.Gridline);
        colorPickerDropDownGridlines.Colors = Colors;
        colorPickerDropDownGridlines.AllowCustom = false;
        colorPickerDropDownGridlines.SelectKnownColorIndex(WorkbookWindowInfo.GridlineColorIndex);
        this.colorPickerDropDownTabs.SetWorkbook((IThemeProvider)Workbook, false);
        this.colorPickerDropDownTabs.ShowAutomatic = false;
        // Reads the colour by casting worksheet.Tab to SheetTab.
        this.colorPickerDropDownTabs.Color = ((SheetTab)worksheet.Tab).TabColor;

        // For example, Zoom 100 checks the 100% button, while Zoom 130 matches no preset and
        // checks Custom with 130 loaded into the numeric box.
        switch (WorkbookWindowInfo.Zoom)
        {
            case 200:
                this.radioButtonZoom200.Checked = true;
                break;
            case 100:
                this.radioButtonZoom100.Checked = true;
                break;
            case 75:
                this.radioButtonZoom75.Checked = true;
                break;
            case 50:
                this.radioButtonZoom50.Checked = true;
                break;
            default:
                this.radioButtonZoomCustom.Checked = true;
                this.numericUpDownZoom.Value = WorkbookWindowInfo.Zoom;
                break;
        }
        ((InputValidator)zoomInputValidator).Finish();
    }
    #endregion

    #region override void ControlValueChanged(object sender)
    /// <summary>
    /// Finds the changed control by comparing the sender. Each window-option branch writes the
    /// sheet's window info first and then copies that stored value to GetOtherWindowInfo's result,
    /// so both views agree.
    /// </summary>
    internal override void ControlValueChanged(object sender)
    {
        if (sender == this.numericUpDownZoom)
        {
            // Takes the zoom from the validator rather than from the control value directly.
            WorkbookWindowInfo.Zoom = zoomInputValidator.Finish();
            IWorksheetWindowInfo info = GetOtherWindowInfo();
            if (info != null)
                info.Zoom = WorkbookWindowInfo.Zoom;
        }
        else if (sender == this.checkBoxFormulas)
        {
            WorkbookWindowInfo.DisplayFormulas = checkBoxFormulas.Checked;
            IWorksheetWindowInfo info = GetOtherWindowInfo();
            if (info != null)
                info.DisplayFormulas = WorkbookWindowInfo.DisplayFormulas;
        }
        else if (sender == this.checkBoxHeadings)
        {
            WorkbookWindowInfo.DisplayHeadings = checkBoxHeadings.Checked;
            IWorksheetWindowInfo info = GetOtherWindowInfo();
            if (info != null)
                info.DisplayHeadings = WorkbookWindowInfo.DisplayHeadings;
        }
        else if (sender == this.checkBoxOutline)
        {
            WorkbookWindowInfo.DisplayOutline = this.checkBoxOutline.Checked;
            IWorksheetWindowInfo info = GetOtherWindowInfo();
            if (info != null)
                info.DisplayOutline = WorkbookWindowInfo.DisplayOutline;
        }
        else if (sender == this.checkBoxZeros)
        {
            WorkbookWindowInfo.DisplayZeros = checkBoxZeros.Checked;
            IWorksheetWindowInfo info = GetOtherWindowInfo();
            if (info != null)
                info.DisplayZeros = WorkbookWindowInfo.DisplayZeros;
        }
        else if (sender == this.checkBoxGridlines)
        {
            WorkbookWindowInfo.DisplayGridlines = checkBoxGridlines.Checked;
            IWorksheetWindowInfo info = GetOtherWindowInfo();
            if (info != null)
                info.DisplayGridlines = WorkbookWindowInfo.DisplayGridlines;
        }
        else if (sender == this.colorPickerDropDownGridlines)
        {
            // The gridline picker changes the index only while its selection is Valid.
            if (colorPickerDropDownGridlines.Valid)
            {
                WorkbookWindowInfo.GridlineColorIndex = this.colorPickerDropDownGridlines.SelectedKnownColorIndex;
                IWorksheetWindowInfo info = GetOtherWindowInfo();
                if (info != null)
                    info.GridlineColorIndex = WorkbookWindowInfo.GridlineColorIndex;
            }
        }
        else if (sender == this.checkBoxProtectContents)
        {
            // Does nothing when the box already matches the sheet, so resetting the box below
            // leaves a second pass with no effect.
            if (this.ProtectContents != this.checkBoxProtectContents.Checked)
            {
                ProtectionCommands.ProtectWorksheetCommand cmd = null;
                if (this.checkBoxProtectContents.Checked)
                {
                    EnableChecked enableChecked = EnableChecked.Create(worksheet, null, false, false, false, true);
                    // Shows the protection dialog through the taskpane, prefilled from the sheet;
                    // if GetWorksheetInfo returns false, cmd stays null and nothing runs.
                    SheetProtectionDialog dlg = Taskpane.ShowTaskpane(this, typeof(SheetProtectionDialog), enableChecked) as SheetProtectionDialog;
                    string password;
                    ProtectionPermissions enable;
                    EnableSelection enableSelection;
                    if (dlg.GetWorksheetInfo(out password, out enable, out enableSelection))
                    {
                        cmd = new ProtectionCommands.ProtectWorksheetCommand(worksheet);
                        cmd.Execute(password, enable, enableSelection, this);
                    }
                }
                else
                {
                    cmd = new ProtectionCommands.ProtectWorksheetCommand(worksheet);
                    // Unprotecting passes a null password and default permission and selection
                    // values.
                    cmd.Execute(null, default(ProtectionPermissions), default(EnableSelection), this);
                }
                if (cmd != null)
                    base.ExecuteCommand(cmd);

                // Resyncs the box with the sheet's real state, so a refused dialog leaves it
                // unticked.
                this.checkBoxProtectContents.Checked = ProtectContents;
            }
        }
        else if (sender == this.checkBoxHidden)
        {
            SheetVisibility visibility = this.checkBoxHidden.Checked ?
                SheetVisibility.Hidden : SheetVisibility.Visible;
            SheetCommands.SetVisibilityCommand cmd = new SheetCommands.SetVisibilityCommand(worksheet, visibility);
            // If the command reports failure, the box goes back to the sheet's actual visibility.
            if (!base.ExecuteCommand(cmd))
                this.checkBoxHidden.Checked = this.worksheet.Visible == SheetVisibility.Hidden;
        }
        else if (sender == this.colorPickerDropDownTabs)
        {
            // The tab colour command is only built when the picker holds a Valid colour.
            if (colorPickerDropDownTabs.Valid)
            {
                SheetCommands.SetTabColorCommand cmd = new SheetCommands.SetTabColorCommand(worksheet, colorPickerDropDownTabs.Color);
                base.ExecuteCommand(cmd);
            }
        }
    }
    #endregion

	#region override string HeaderText
	internal override string HeaderText
	{
		get 
		{ 
			// Falls back to the word "worksheet" so the header can be built before SetSheet.
			string name = worksheet == null ? "worksheet" : worksheet.Name;
			return string.Format("Select worksheet options, or right click {0} for available actions", name);
		}
	}
	#endregion

	#endregion

	#region Event Handlers Private

	#region void radioButtonZoom_CheckedChanged(object sender, EventArgs e)
	/// <summary>
	/// Shared by every check box and zoom radio button. A preset radio that becomes checked only
	/// sets the numeric box and returns without calling OnValueChanged. Moving from 100% to 75%
	/// raises two events: the unchecked 100% button falls through to OnValueChanged, and the
	/// checked 75% button sets the box to 75.
	/// </summary>
	private void radioButtonZoom_CheckedChanged(object sender, System.EventArgs e)
	{
		if (sender == this.radioButtonZoom200 && this.radioButtonZoom200.Checked)
		{
			this.numericUpDownZoom.Value = 200;
			return;
		}
		if (sender == this.radioButtonZoom100 && this.radioButtonZoom100.Checked)
		{
			this.numericUpDownZoom.Value = 100;
			return;
		}
		if (sender == this.radioButtonZoom75 && this.radioButtonZoom75.Checked)
		{
			this.numericUpDownZoom.Value = 75;
			return;
		}
		if (sender == this.radioButtonZoom50 && this.radioButtonZoom50.Checked)
		{
			this.numericUpDownZoom.Value = 50;
			return;
		}
		if (sender == this.radioButtonZoomCustom && this.radioButtonZoomCustom.Checked)
		{
			// Custom only moves focus to the numeric box; the current zoom value is left
			// unchanged.
			this.numericUpDownZoom.Focus();
			return;
		}
		// Check boxes, and radio buttons that just became unchecked, reach this line.
		base.OnValueChanged(sender);
	}
	#endregion

	#region void ColorChanged(object sender, System.EventArgs e)
	/// <summary>
	/// Wired to the SelectionChanged event of both colour pickers.
	/// </summary>
	private void ColorChanged(object sender, System.EventArgs e)
    {
		base.OnValueChanged(sender);
    }
	#endregion

	#endregion

	#region Methods Private

	#region bool ProtectContents
	private bool ProtectContents
	{
		get { return worksheet.ProtectContents; }
	}
	#endregion 

	#region IWorkbook Workbook
	private IWorkbook Workbook
	{
		get { return worksheet.Workbook; }
	}
	#endregion 

	#region IColors Colors
	private IColors Colors
	{
        get
        {
            // Returns null when the worksheet has no workbook, leaving the gridline picker without
            // a palette.
            if (this.Workbook != null)
                return this.Workbook.Colors;
            return null;				
        }
	}
	#endregion 

	#region IWorksheetWindowInfo WorkbookWindowInfo
	private IWorksheetWindowInfo WorkbookWindowInfo
	{
		get 
		{
			return worksheet.WindowInfo;
		}
	}
	#endregion

	#region IWorksheetWindowInfo GetOtherWindowInfo()
	/// <summary>
	/// Asks the taskpane for the window showing this worksheet and returns that window's info only
	/// when it is a different object from worksheet.WindowInfo. Otherwise it returns null, so
	/// callers never write the same settings twice.
	/// </summary>
	private IWorksheetWindowInfo GetOtherWindowInfo()
	{
		IWindow window = base.Taskpane.GetWorkbookWindow(worksheet);
		if (window != null)
		{
			IWorksheetWindowInfo info = window.WorksheetWindowInfo;
			if (info != this.WorkbookWindowInfo)
				return info;
		}
		return null;
	}
	#endregion

    #region override void SetupFonts()
    protected override void SetupFonts()
    {
        base.SetupFonts();

		// Gives the zoom box a 3-pixel margin after the base font setup.
		Padding margin = new Padding(3);
        base.SetPadding(this.numericUpDownZoom, margin);
    }
    #endregion

    #region override void Dispose(bool disposing)
    protected override void Dispose(bool disposing)
    {
        // Disposes the designer container only on an explicit dispose, then lets the base class
        // release its own resources.
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region void InitializeComponent()
    /// <summary>
    /// Builds the layout: a nine-row main table holding the window options, gridline colour,
    /// protection and tab colour groups. Every check box and zoom radio button is wired to
    /// radioButtonZoom_CheckedChanged, and both pickers to ColorChanged; the numeric box steps by 5
    /// within 10 to 400.
    /// </summary>
    private void InitializeComponent()
    {
		this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanelWindowOptions = new System.Windows.Forms.TableLayoutPanel();
		this.numericUpDownZoom = new System.Windows.Forms.NumericUpDown();
		this.checkBoxFormulas = new CheckBoxEx();
		this.radioButtonZoomCustom = new RadioButtonEx();
		this.radioButtonZoom50 = new RadioButtonEx();
		this.radioButtonZoom75 = new RadioButtonEx();
		this.radioButtonZoom100 = new RadioButtonEx();
		this.radioButtonZoom200 = new RadioButtonEx();
		this.labelZoom = new System.Windows.Forms.Label();
		this.checkBoxGridlines = new CheckBoxEx();
		this.checkBoxZeros = new CheckBoxEx();
		this.checkBoxOutline = new CheckBoxEx();
		this.checkBoxHeadings = new CheckBoxEx();
		this.tableLayoutPanelProtection = new System.Windows.Forms.TableLayoutPanel();
		this.checkBoxHidden = new CheckBoxEx();
		this.checkBoxProtectContents = new CheckBoxEx();
		this.lineLabelProtection = new GroupLine();
		this.lineLabelTabOptions = new GroupLine();
		this.tableLayoutPanelTabOptions = new System.Windows.Forms.TableLayoutPanel();
		this.labelTabColor = new System.Windows.Forms.Label();
		this.tableLayoutPanelGridlineColor = new System.Windows.Forms.TableLayoutPanel();
		this.colorPickerDropDownGridlines = new ColorIndexPicker();
		this.labelGridlineColor = new System.Windows.Forms.Label();
		this.lineLabelWindowOptions = new GroupLine();
		this.colorPickerDropDownTabs = new ColorPicker();
		this.tableLayoutPanelMain.SuspendLayout();
		this.tableLayoutPanelWindowOptions.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoom)).BeginInit();
		this.tableLayoutPanelProtection.SuspendLayout();
		this.tableLayoutPanelTabOptions.SuspendLayout();
		this.tableLayoutPanelGridlineColor.SuspendLayout();
		this.SuspendLayout();
		// 
		// tableLayoutPanelMain
		// 
		this.tableLayoutPanelMain.ColumnCount = 1;
		this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelWindowOptions, 0, 1);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelProtection, 0, 5);
		this.tableLayoutPanelMain.Controls.Add(this.lineLabelProtection, 0, 4);
		this.tableLayoutPanelMain.Controls.Add(this.lineLabelTabOptions, 0, 7);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelTabOptions, 0, 8);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelGridlineColor, 0, 2);
		this.tableLayoutPanelMain.Controls.Add(this.lineLabelWindowOptions, 0, 0);
		this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
		this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
		this.tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(8, 5, 8, 8);
		this.tableLayoutPanelMain.RowCount = 9;
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this.tableLayoutPanelMain.Size = new System.Drawing.Size(480, 480);
		this.tableLayoutPanelMain.TabIndex = 0;
		// 
		// tableLayoutPanelWindowOptions
		// 
		this.tableLayoutPanelWindowOptions.AutoSize = true;
		this.tableLayoutPanelWindowOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelWindowOptions.ColumnCount = 5;
		this.tableLayoutPanelWindowOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelWindowOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
		this.tableLayoutPanelWindowOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelWindowOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelWindowOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelWindowOptions.Controls.Add(this.numericUpDownZoom, 4, 4);
		this.tableLayoutPanelWindowOptions.Controls.Add(this.checkBoxFormulas, 0, 0);
		this.tableLayoutPanelWindowOptions.Controls.Add(this.radioButtonZoomCustom, 3, 4);
		this.tableLayoutPanelWindowOptions.Controls.Add(this.radioButtonZoom50, 3, 3);
		this.tableLayoutPanelWindowOptions.Controls.Add(this.radioButtonZoom75, 3, 2);
		this.tableLayoutPanelWindowOptions.Controls.Add(this.radioButtonZoom100, 3, 1);
		this.tableLayoutPanelWindowOptions.Controls.Add(this.radioButtonZoom200, 3, 0);
		this.tableLayoutPanelWindowOptions.Controls.Add(this.labelZoom, 2, 0);
		this.tableLayoutPanelWindowOptions.Controls.Add(this.checkBoxGridlines, 0, 4);
		this.tableLayoutPanelWindowOptions.Controls.Add(this.checkBoxZeros, 0, 1);
		this.tableLayoutPanelWindowOptions.Controls.Add(this.checkBoxOutline, 0, 2);
		this.tableLayoutPanelWindowOptions.Controls.Add(this.checkBoxHeadings, 0, 3);
		this.tableLayoutPanelWindowOptions.Location = new System.Drawing.Point(11, 29);
		this.tableLayoutPanelWindowOptions.Name = "tableLayoutPanelWindowOptions";
		this.tableLayoutPanelWindowOptions.RowCount = 5;
		this.tableLayoutPanelWindowOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelWindowOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelWindowOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelWindowOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelWindowOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelWindowOptions.Size = new System.Drawing.Size(319, 118);
		this.tableLayoutPanelWindowOptions.TabIndex = 1;
		// 
		// numericUpDownZoom
		// 
		this.numericUpDownZoom.Increment = new decimal(new int[] {
        5,
        0,
        0,
        0});
		this.numericUpDownZoom.Location = new System.Drawing.Point(266, 95);
		this.numericUpDownZoom.Maximum = new decimal(new int[] {
        400,
        0,
        0,
        0});
		this.numericUpDownZoom.Minimum = new decimal(new int[] {
        10,
        0,
        0,
        0});
		this.numericUpDownZoom.Name = "numericUpDownZoom";
		this.numericUpDownZoom.Size = new System.Drawing.Size(50, 20);
		this.numericUpDownZoom.TabIndex = 11;
		this.numericUpDownZoom.Value = new decimal(new int[] {
        10,
        0,
        0,
        0});
		// 
		// checkBoxFormulas
		// 
		this.checkBoxFormulas.AutoSize = true;
		this.checkBoxFormulas.Location = new System.Drawing.Point(3, 3);
		this.checkBoxFormulas.Name = "checkBoxFormulas";
		this.checkBoxFormulas.Size = new System.Drawing.Size(68, 17);
		this.checkBoxFormulas.TabIndex = 0;
		this.checkBoxFormulas.Text = "&Formulas";
		this.checkBoxFormulas.UseVisualStyleBackColor = true;
		this.checkBoxFormulas.CheckedChanged += new System.EventHandler(this.radioButtonZoom_CheckedChanged);
		// 
		// radioButtonZoomCustom
		// 
		this.radioButtonZoomCustom.AutoSize = true;
		this.radioButtonZoomCustom.Location = new System.Drawing.Point(197, 95);
		this.radioButtonZoomCustom.Name = "radioButtonZoomCustom";
		this.radioButtonZoomCustom.Size = new System.Drawing.Size(63, 17);
		this.radioButtonZoomCustom.TabIndex = 10;
		this.radioButtonZoomCustom.TabStop = true;
		this.radioButtonZoomCustom.Text = "C&ustom:";
		this.radioButtonZoomCustom.UseVisualStyleBackColor = true;
		this.radioButtonZoomCustom.CheckedChanged += new System.EventHandler(this.radioButtonZoom_CheckedChanged);
		// 
		// radioButtonZoom50
		// 
		this.radioButtonZoom50.AutoSize = true;
		this.radioButtonZoom50.Location = new System.Drawing.Point(197, 72);
		this.radioButtonZoom50.Name = "radioButtonZoom50";
		this.radioButtonZoom50.Size = new System.Drawing.Size(45, 17);
		this.radioButtonZoom50.TabIndex = 9;
		this.radioButtonZoom50.TabStop = true;
		this.radioButtonZoom50.Text = "&50%";
		this.radioButtonZoom50.UseVisualStyleBackColor = true;
		this.radioButtonZoom50.CheckedChanged += new System.EventHandler(this.radioButtonZoom_CheckedChanged);
		// 
		// radioButtonZoom75
		// 
		this.radioButtonZoom75.AutoSize = true;
		this.radioButtonZoom75.Location = new System.Drawing.Point(197, 49);
		this.radioButtonZoom75.Name = "radioButtonZoom75";
		this.radioButtonZoom75.Size = new System.Drawing.Size(45, 17);
		this.radioButtonZoom75.TabIndex = 8;
		this.radioButtonZoom75.TabStop = true;
		this.radioButtonZoom75.Text = "&75%";
		this.radioButtonZoom75.UseVisualStyleBackColor = true;
		this.radioButtonZoom75.CheckedChanged += new System.EventHandler(this.radioButtonZoom_CheckedChanged);
		// 
		// radioButtonZoom100
		// 
		this.radioButtonZoom100.AutoSize = true;
		this.radioButtonZoom100.Location = new System.Drawing.Point(197, 26);
		this.radioButtonZoom100.Name = "radioButtonZoom100";
		this.radioButtonZoom100.Size = new System.Drawing.Size(51, 17);
		this.radioButtonZoom100.TabIndex = 7;
		this.radioButtonZoom100.TabStop = true;
		this.radioButtonZoom100.Text = "&100%";
		this.radioButtonZoom100.UseVisualStyleBackColor = true;
		this.radioButtonZoom100.CheckedChanged += new System.EventHandler(this.radioButtonZoom_CheckedChanged);
		// 
		// radioButtonZoom200
		// 
		this.radioButtonZoom200.AutoSize = true;
		this.radioButtonZoom200.Location = new System.Drawing.Point(197, 3);
		this.radioButtonZoom200.Name = "radioButtonZoom200";
		this.radioButtonZoom200.Size = new System.Drawing.Size(51, 17);
		this.radioButtonZoom200.TabIndex = 6;
		this.radioButtonZoom200.TabStop = true;
		this.radioButtonZoom200.Text = "20&0%";
		this.radioButtonZoom200.UseVisualStyleBackColor = true;
		this.radioButtonZoom200.CheckedChanged += new System.EventHandler(this.radioButtonZoom_CheckedChanged);
		// 
		// labelZoom
		// 
		this.labelZoom.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.labelZoom.AutoSize = true;
		this.labelZoom.Location = new System.Drawing.Point(154, 5);
		this.labelZoom.Name = "labelZoom";
		this.labelZoom.Size = new System.Drawing.Size(37, 13);
		this.labelZoom.TabIndex = 5;
		this.labelZoom.Text = "&Zoom:";
		// 
		// checkBoxGridlines
		// 
		this.checkBoxGridlines.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.checkBoxGridlines.AutoSize = true;
		this.checkBoxGridlines.Location = new System.Drawing.Point(3, 96);
		this.checkBoxGridlines.Name = "checkBoxGridlines";
		this.checkBoxGridlines.Size = new System.Drawing.Size(66, 17);
		this.checkBoxGridlines.TabIndex = 4;
		this.checkBoxGridlines.Text = "&Gridlines";
		this.checkBoxGridlines.UseVisualStyleBackColor = true;
		this.checkBoxGridlines.CheckedChanged += new System.EventHandler(this.radioButtonZoom_CheckedChanged);
		// 
		// checkBoxZeros
		// 
		this.checkBoxZeros.AutoSize = true;
		this.checkBoxZeros.Location = new System.Drawing.Point(3, 26);
		this.checkBoxZeros.Name = "checkBoxZeros";
		this.checkBoxZeros.Size = new System.Drawing.Size(82, 17);
		this.checkBoxZeros.TabIndex = 1;
		this.checkBoxZeros.Text = "Z&ero values";
		this.checkBoxZeros.UseVisualStyleBackColor = true;
		this.checkBoxZeros.CheckedChanged += new System.EventHandler(this.radioButtonZoom_CheckedChanged);
		// 
		// checkBoxOutline
		// 
		this.checkBoxOutline.AutoSize = true;
		this.checkBoxOutline.Location = new System.Drawing.Point(3, 49);
		this.checkBoxOutline.Name = "checkBoxOutline";
		this.checkBoxOutline.Size = new System.Drawing.Size(99, 17);
		this.checkBoxOutline.TabIndex = 2;
		this.checkBoxOutline.Text = "&Outline symbols";
		this.checkBoxOutline.UseVisualStyleBackColor = true;
		this.checkBoxOutline.CheckedChanged += new System.EventHandler(this.radioButtonZoom_CheckedChanged);
		// 
		// checkBoxHeadings
		// 
		this.checkBoxHeadings.AutoSize = true;
		this.checkBoxHeadings.Location = new System.Drawing.Point(3, 72);
		this.checkBoxHeadings.Name = "checkBoxHeadings";
		this.checkBoxHeadings.Size = new System.Drawing.Size(135, 17);
		this.checkBoxHeadings.TabIndex = 3;
		this.checkBoxHeadings.Text = "Row && column &headers";
		this.checkBoxHeadings.UseVisualStyleBackColor = true;
		this.checkBoxHeadings.CheckedChanged += new System.EventHandler(this.radioButtonZoom_CheckedChanged);
		// 
		// tableLayoutPanelProtection
		// 
		this.tableLayoutPanelProtection.AutoSize = true;
		this.tableLayoutPanelProtection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelProtection.ColumnCount = 2;
		this.tableLayoutPanelProtection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelProtection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelProtection.Controls.Add(this.checkBoxHidden, 1, 0);
		this.tableLayoutPanelProtection.Controls.Add(this.checkBoxProtectContents, 0, 0);
		this.tableLayoutPanelProtection.Location = new System.Drawing.Point(11, 214);
		this.tableLayoutPanelProtection.Name = "tableLayoutPanelProtection";
		this.tableLayoutPanelProtection.RowCount = 1;
		this.tableLayoutPanelProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelProtection.Size = new System.Drawing.Size(222, 23);
		this.tableLayoutPanelProtection.TabIndex = 4;
		// 
		// checkBoxHidden
		// 
		this.checkBoxHidden.AutoSize = true;
		this.checkBoxHidden.Location = new System.Drawing.Point(142, 3);
		this.checkBoxHidden.Name = "checkBoxHidden";
		this.checkBoxHidden.Size = new System.Drawing.Size(77, 17);
		this.checkBoxHidden.TabIndex = 1;
		this.checkBoxHidden.Text = "H&ide sheet";
		this.checkBoxHidden.UseVisualStyleBackColor = true;
		this.checkBoxHidden.CheckedChanged += new System.EventHandler(this.radioButtonZoom_CheckedChanged);
		// 
		// checkBoxProtectContents
		// 
		this.checkBoxProtectContents.AutoSize = true;
		this.checkBoxProtectContents.Location = new System.Drawing.Point(3, 3);
		this.checkBoxProtectContents.Name = "checkBoxProtectContents";
		this.checkBoxProtectContents.Size = new System.Drawing.Size(133, 17);
		this.checkBoxProtectContents.TabIndex = 0;
		this.checkBoxProtectContents.Text = "Pro&tect sheet contents";
		this.checkBoxProtectContents.UseVisualStyleBackColor = true;
		this.checkBoxProtectContents.CheckedChanged += new System.EventHandler(this.radioButtonZoom_CheckedChanged);
		// 
		// lineLabelProtection
		// 
		this.lineLabelProtection.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelProtection.Location = new System.Drawing.Point(11, 193);
		this.lineLabelProtection.Name = "lineLabelProtection";
		this.lineLabelProtection.Size = new System.Drawing.Size(458, 15);
		this.lineLabelProtection.TabIndex = 3;
		this.lineLabelProtection.TabStop = false;
		this.lineLabelProtection.Text = "Protection";
		// 
		// lineLabelTabOptions
		// 
		this.lineLabelTabOptions.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelTabOptions.Location = new System.Drawing.Point(11, 253);
		this.lineLabelTabOptions.Name = "lineLabelTabOptions";
		this.lineLabelTabOptions.Size = new System.Drawing.Size(458, 15);
		this.lineLabelTabOptions.TabIndex = 5;
		this.lineLabelTabOptions.TabStop = false;
		this.lineLabelTabOptions.Text = "Tab options";
		// 
		// tableLayoutPanelTabOptions
		// 
		this.tableLayoutPanelTabOptions.AutoSize = true;
		this.tableLayoutPanelTabOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelTabOptions.ColumnCount = 2;
		this.tableLayoutPanelTabOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelTabOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelTabOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this.tableLayoutPanelTabOptions.Controls.Add(this.labelTabColor, 0, 0);
		this.tableLayoutPanelTabOptions.Controls.Add(this.colorPickerDropDownTabs, 1, 0);
		this.tableLayoutPanelTabOptions.Location = new System.Drawing.Point(11, 274);
		this.tableLayoutPanelTabOptions.Name = "tableLayoutPanelTabOptions";
		this.tableLayoutPanelTabOptions.RowCount = 1;
		this.tableLayoutPanelTabOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelTabOptions.Size = new System.Drawing.Size(228, 27);
		this.tableLayoutPanelTabOptions.TabIndex = 6;
		// 
		// labelTabColor
		// 
		this.labelTabColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.labelTabColor.AutoSize = true;
		this.labelTabColor.Location = new System.Drawing.Point(3, 7);
		this.labelTabColor.Name = "labelTabColor";
		this.labelTabColor.Size = new System.Drawing.Size(55, 13);
		this.labelTabColor.TabIndex = 0;
		this.labelTabColor.Text = "T&ab color:";
		// 
		// tableLayoutPanelGridlineColor
		// 
		this.tableLayoutPanelGridlineColor.AutoSize = true;
		this.tableLayoutPanelGridlineColor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutPanelGridlineColor.ColumnCount = 2;
		this.tableLayoutPanelGridlineColor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelGridlineColor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanelGridlineColor.Controls.Add(this.colorPickerDropDownGridlines, 1, 0);
		this.tableLayoutPanelGridlineColor.Controls.Add(this.labelGridlineColor, 0, 0);
		this.tableLayoutPanelGridlineColor.Location = new System.Drawing.Point(11, 153);
		this.tableLayoutPanelGridlineColor.Name = "tableLayoutPanelGridlineColor";
		this.tableLayoutPanelGridlineColor.RowCount = 1;
		this.tableLayoutPanelGridlineColor.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanelGridlineColor.Size = new System.Drawing.Size(225, 27);
		this.tableLayoutPanelGridlineColor.TabIndex = 2;
		// 
		// colorPickerDropDownGridlines
		// 
		this.colorPickerDropDownGridlines.Location = new System.Drawing.Point(80, 3);
		this.colorPickerDropDownGridlines.Name = "colorPickerDropDownGridlines";
		this.colorPickerDropDownGridlines.Size = new System.Drawing.Size(142, 21);
		this.colorPickerDropDownGridlines.TabIndex = 1;
		this.colorPickerDropDownGridlines.SelectionChanged += new System.EventHandler(this.ColorChanged);
		// 
		// labelGridlineColor
		// 
		this.labelGridlineColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.labelGridlineColor.AutoSize = true;
		this.labelGridlineColor.Location = new System.Drawing.Point(3, 7);
		this.labelGridlineColor.Name = "labelGridlineColor";
		this.labelGridlineColor.Size = new System.Drawing.Size(71, 13);
		this.labelGridlineColor.TabIndex = 0;
		this.labelGridlineColor.Text = "Gridline &color:";
		// 
		// lineLabelWindowOptions
		// 
		this.lineLabelWindowOptions.Dock = System.Windows.Forms.DockStyle.Top;
		this.lineLabelWindowOptions.Location = new System.Drawing.Point(11, 8);
		this.lineLabelWindowOptions.Name = "lineLabelWindowOptions";
		this.lineLabelWindowOptions.Size = new System.Drawing.Size(458, 15);
		this.lineLabelWindowOptions.TabIndex = 0;
		this.lineLabelWindowOptions.TabStop = false;
		this.lineLabelWindowOptions.Text = "Window options";
		// 
		// colorPickerDropDownTabs
		// 
		this.colorPickerDropDownTabs.Location = new System.Drawing.Point(64, 3);
		this.colorPickerDropDownTabs.Name = "colorPickerDropDownTabs";
		this.colorPickerDropDownTabs.Size = new System.Drawing.Size(161, 21);
		this.colorPickerDropDownTabs.TabIndex = 2;
		this.colorPickerDropDownTabs.Text = "themeColorPickerDropDown1";
		this.colorPickerDropDownTabs.SelectionChanged += new System.EventHandler(this.ColorChanged);
		// 
		// PanelWorksheet
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.tableLayoutPanelMain);
		this.Name = "PanelWorksheet";
		this.Size = new System.Drawing.Size(480, 480);
		this.tableLayoutPanelMain.ResumeLayout(false);
		this.tableLayoutPanelMain.PerformLayout();
		this.tableLayoutPanelWindowOptions.ResumeLayout(false);
		this.tableLayoutPanelWindowOptions.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoom)).EndInit();
		this.tableLayoutPanelProtection.ResumeLayout(false);
		this.tableLayoutPanelProtection.PerformLayout();
		this.tableLayoutPanelTabOptions.ResumeLayout(false);
		this.tableLayoutPanelTabOptions.PerformLayout();
		this.tableLayoutPanelGridlineColor.ResumeLayout(false);
		this.tableLayoutPanelGridlineColor.PerformLayout();
		this.ResumeLayout(false);
    }
    #endregion

	#endregion

	#region Private Members

    /// <summary>
    /// Null until SetSheet; every helper property and override except HeaderText dereferences it.
    /// </summary>
    private IWorksheet worksheet;
    /// <summary>
    /// Validates and reads the zoom box as an integer between 10 and 400.
    /// </summary>
    private NumericInputValidator zoomInputValidator;
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelWindowOptions;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelProtection;
    private CheckBoxEx checkBoxFormulas;
    private CheckBoxEx checkBoxGridlines;
    private CheckBoxEx checkBoxZeros;
    private CheckBoxEx checkBoxOutline;
    private CheckBoxEx checkBoxHeadings;
    private GroupLine lineLabelProtection;
    private CheckBoxEx checkBoxHidden;
    private CheckBoxEx checkBoxProtectContents;
    private GroupLine lineLabelTabOptions;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTabOptions;
    private System.Windows.Forms.Label labelTabColor;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGridlineColor;
    private ColorIndexPicker colorPickerDropDownGridlines;
    private System.Windows.Forms.Label labelGridlineColor;
    private GroupLine lineLabelWindowOptions;
    private System.Windows.Forms.Label labelZoom;
    private RadioButtonEx radioButtonZoom200;
    private RadioButtonEx radioButtonZoomCustom;
    private RadioButtonEx radioButtonZoom50;
    private RadioButtonEx radioButtonZoom75;
    private RadioButtonEx radioButtonZoom100;
    private System.Windows.Forms.NumericUpDown numericUpDownZoom;
    private ColorPicker colorPickerDropDownTabs;
	#endregion
}
