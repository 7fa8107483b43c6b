/*
 * Hosts a Windows Forms panel that shows and edits the line format (none, solid or automatic, plus
 * color, dash style, transparency, weight and arrowheads) through a PropertyEditUI. Initialize
 * stores that PropertyEditUI and refreshes the panel, so it has to be called before UpdateUI,
 * OnQueryExecute or OnEnabledChanged, which all dereference it. UpdateUI pulls the current format
 * through GetLineFormat into the controls and radio buttons. Control change events go to the base
 * HandleExtendedPropertyChanged, and OnQueryExecute turns the control values into a PropertyEdit
 * and command, flagging which setting the sending control changed. The fields solidWeight and
 * lineVisible are filled by UpdateUI and read later by OnQueryExecute and
 * UpdateRadioButtonChecked.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using SSG = SpreadsheetGear;
using System.ComponentModel;

[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification="Sub-controls are Disposed in Dispose() override.")]
class LineOptionsPanel : PanelBase
{
    #region Private variables

		/// <summary>
		/// Stays null until Initialize runs.
		/// </summary>
		PropertyEditing.PropertyEditUI propertyEditUI;
    /// <summary>
    /// Wraps numericUpDownSolidWeight in point units. OnQueryExecute reads the weight from this
    /// wrapper, not from the NumericUpDown.
    /// </summary>
    WeightDoubleUpDown weightDoubleUpDown;
    /// <summary>
    /// Filled by GetLineFormat in UpdateUI. It is the weight applied when the Solid radio button
    /// itself triggers the edit.
    /// </summary>
    double solidWeight;
    /// <summary>
    /// Filled by GetLineFormat. It enables or disables the four arrowhead labels and pickers in
    /// UpdateRadioButtonChecked.
    /// </summary>
    bool lineVisible;
    IContainer components; // used for designer support
    TableLayoutPanel tableLayoutPanelMain;
    TableLayoutPanel tableLayoutPanelLineType;
    RadioButtonEx radioButtonLineNoLine;
    RadioButtonEx radioButtonLineSolid;
    RadioButtonEx radioButtonLineAuto;
    TableLayoutPanel tableLayoutPanelSolid;
    TrackBar trackBarSolidTransparency;
    Label labelSolidTransparency;
    Label labelSolidColor;
    LineLabel lineLabelSolidOptions;
    ColorPicker colorPickerSolid;
    Label labelSolidWeight;
    NumericUpDown numericUpDownSolidWeight;
    DashStylePicker dashStylePicker;
    Label labelDashStyle;
    Label labelEndArrowheadSize;
    Label labelBeginArrowheadArrowType;
    Label labelBeginArrowheadSize;
    Label labelEndArrowheadType;
    ArrowheadStylePickerDropDown beginArrowheadStylePicker;
    ArrowheadStylePickerDropDown endArrowheadStylePicker;
    ArrowheadSizePickerDropDown beginArrowheadSizePicker;
    ArrowheadSizePickerDropDown endArrowheadSizePicker;
    
    #endregion

    #region Constructor
    
    public LineOptionsPanel() : this(null) { }
    /// <summary>
    /// InitializeComponent must come first, because InitializeLocalization and
    /// CreateWeightDoubleUpDown use controls that it creates.
    /// </summary>
    internal LineOptionsPanel(WorkbookControl workbookControl) : base(workbookControl)
    {
      this.InitializeComponent();

      this.InitializeLocalization();
      
      colorPickerSolid.Initialize(false);
      colorPickerSolid.SetAutoChecked(false);
      
      weightDoubleUpDown = CreateWeightDoubleUpDown(numericUpDownSolidWeight, UnitType.Point, 0, 0);
    }
    
    #endregion

    #region PanelBase overrides

    internal override void OnEnabledChanged()
    {
      // Mirrors the edit UI's state, so the panel is disabled whenever the PropertyEditUI reports
      // it is not enabled.
      this.Enabled = propertyEditUI.IsEnabled;
    }

    internal void Initialize(PropertyEditing.PropertyEditUI propertyEditUI)
    {
      this.propertyEditUI = propertyEditUI;
      // When ShowAutomaticLine is false the Automatic option is hidden, so the user cannot pick
      // LineType.Auto.
      this.radioButtonLineAuto.Visible = propertyEditUI.ShowAutomaticLine;
      
      RefreshUI();
    }

    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification="Worksheet that is returned should not be Disposed.")]
    SSG.IWorksheet Worksheet
    {
      get
      {
        // Returns null when the host has no worksheet. The arrowhead pickers receive that null
        // through SetWorksheet.
        if (!Host.HasWorksheet)
          return null;
        return Host.Worksheet;
      }
    }
    
    internal override void UpdateUI()
    {
      // The line type starts as NotApplicable and stays so when the edit is not applicable or the
      // format is undefined. Automatic takes precedence over Visible; a visible line is Solid and
      // an invisible one is None. Only the Solid case loads the detail controls, so in the other
      // cases they keep their earlier values.
      LineType lineType = LineType.NotApplicable;
      
      SSG.Shapes.ILineFormat lineFormat = null;
      bool automatic = false, lineFormatDefined = false;

      if (propertyEditUI.IsApplicable)
      {
        propertyEditUI.GetLineFormat(
          ref lineFormat,
          ref solidWeight,
          ref automatic,
          ref lineFormatDefined,
          ref lineVisible);

        if (lineFormatDefined)
        {
          if (automatic)
            lineType = LineType.Auto;
          else if (lineFormat.Visible)
          {
            lineType = LineType.Solid;

            SpreadsheetGear.Shapes.IColorFormat colorFormat = lineFormat.ForeColor;
            // Assumes the ForeColor object is the concrete ColorFormat type; any other
            // implementation makes this cast throw.
            ColorValue color = ((ColorFormat)colorFormat).GetColorValue();
            bool hasSchemeColor = colorFormat.SchemeColorDefined;
            SpreadsheetGear.Shapes.LineDashStyle dashStyle = lineFormat.DashStyle;
            // Fixed at true, as are arrowStyleDefined and arrowSizeDefined, so these pickers
            // always get a checked value from UpdateUI.
            bool dashStyleDefined = true;
            double transparency = lineFormat.Transparency;
            bool transparencyDefined = lineFormat.TransparencyDefined;
            double weightDouble = lineFormat.Weight;
            bool weightDefinded = lineFormat.WeightDefined;
            
            SpreadsheetGear.Shapes.ArrowheadStyle beginArrowheadStyle = lineFormat.BeginArrowheadStyle, endArrowheadStyle = lineFormat.EndArrowheadStyle;
            bool arrowStyleDefined = true;
            SpreadsheetGear.Shapes.ArrowheadLength beginArrowheadLength = lineFormat.BeginArrowheadLength, endArrowheadLength = lineFormat.EndArrowheadLength;
            SpreadsheetGear.Shapes.ArrowheadWidth beginArrowheadWidth = lineFormat.BeginArrowheadWidth, endArrowheadWidth = lineFormat.EndArrowheadWidth;
            bool arrowSizeDefined = true;

            // The scheme-color flag decides the checked state. Without a scheme color the gallery
            // is cleared instead of showing the color.
            setColorPickerColor(colorPickerSolid, color, hasSchemeColor);
            setDashStylePickerStyle(dashStylePicker, dashStyle, dashStyleDefined);
            setArrowheadStylePickerStyle(beginArrowheadStylePicker, beginArrowheadStyle, arrowStyleDefined);
            setArrowheadStylePickerStyle(endArrowheadStylePicker, endArrowheadStyle, arrowStyleDefined);
            setArrowheadSizePickerSize(beginArrowheadSizePicker, beginArrowheadStyle, beginArrowheadLength, beginArrowheadWidth, arrowSizeDefined);
            setArrowheadSizePickerSize(endArrowheadSizePicker, endArrowheadStyle, endArrowheadLength, endArrowheadWidth, arrowSizeDefined); 
            setTransparencyTrackBarPos(trackBarSolidTransparency, transparency, transparencyDefined);
            setWeightDoubleUpDownValue(weightDoubleUpDown, weightDouble, weightDefinded);
            // Redraws the weight control after its text has been set.
            weightDoubleUpDown.Redraw();
          }
          else
            lineType = LineType.None;
        }
      }
      
      // For NotApplicable all three radio buttons are unchecked and disabled. Otherwise exactly
      // the button that matches lineType is checked.
      bool enabled = lineType != LineType.NotApplicable;
      ControlHelper.SetRadioButtonChecked(radioButtonLineNoLine, lineType == LineType.None, enabled);
      ControlHelper.SetRadioButtonChecked(radioButtonLineSolid, lineType == LineType.Solid, enabled);
      ControlHelper.SetRadioButtonChecked(radioButtonLineAuto, lineType == LineType.Auto, enabled);
      
      // Must run after the radio buttons are set, because it reads CurrentLineType.
      UpdateRadioButtonChecked();
      InitializeSchemeColors();
    }
    
    internal override void OnQueryExecute(object sender)
    {
      // The sender is the control that changed. It decides which "ForAllLines" flags go with the
      // line format options.
      if (propertyEditUI.IsApplicable)
      {
        SpreadsheetGear.Commands.Command command;
        PropertyEditing.PropertyEdit propertyEdit;
        
        propertyEditUI.CreatePropertyEditAndCommand(
          out command,
          out propertyEdit);     
        
        // When no radio button is checked, no case matches and the command runs with the
        // PropertyEdit as created.
        LineType lineType = CurrentLineType;
       
        switch (lineType)
        {
          case LineType.None:
            propertyEdit.SetNoLines();
            break;    
          case LineType.Auto:
            propertyEdit.SetAutomaticLine();
            break;   
          case LineType.Solid:
          {
            LineFormatSpecificOptions lineFormatSpecificOptions = LineFormatSpecificOptions.None;
            ColorValue color = colorPickerSolid.CheckedColor;
            SpreadsheetGear.Shapes.LineDashStyle dashStyle = dashStylePicker.CheckedDashStyle;
            // The track bar range is 0 to 100, so a value of 30 becomes a transparency of 0.30.
            // setTransparencyTrackBarPos does the reverse.
            double transparency = trackBarSolidTransparency.Value / 100.0;
            double weight = weightDoubleUpDown.Value;
            SpreadsheetGear.Shapes.ArrowheadStyle beginArrowheadStyle = beginArrowheadStylePicker.CheckedArrowheadStyle;
            SpreadsheetGear.Shapes.ArrowheadStyle endArrowheadStyle = endArrowheadStylePicker.CheckedArrowheadStyle;
            ArrowheadSize beginArrowheadSize = beginArrowheadSizePicker.CheckedArrowheadSize;
            ArrowheadSize endArrowheadSize = endArrowheadSizePicker.CheckedArrowheadSize;
  
            // Switching to Solid resets the transparency to 0 and the weight to the stored
            // solidWeight, and always flags both. Color and dash style are flagged only when their
            // pickers have a checked value. For any other sender exactly one flag is set, or none
            // when the sender is not matched. The arrowhead options are passed whatever the sender
            // is.
            if (sender == this.radioButtonLineSolid)
            {
              transparency = 0.0;
              weight = solidWeight;
              lineFormatSpecificOptions |= LineFormatSpecificOptions.SetTransparencyForAllLines | LineFormatSpecificOptions.SetWeightForAllLines;
              if (colorPickerSolid.IsChecked)
                lineFormatSpecificOptions |= LineFormatSpecificOptions.SetColorForAllLines;
              if (dashStylePicker.IsChecked)
                lineFormatSpecificOptions |= LineFormatSpecificOptions.SetDashStyleForAllLines;
            }
            else if (sender == this.colorPickerSolid)
              lineFormatSpecificOptions |= LineFormatSpecificOptions.SetColorForAllLines;
            else if (sender == this.dashStylePicker)
              lineFormatSpecificOptions |= LineFormatSpecificOptions.SetDashStyleForAllLines;
            else if (sender == this.trackBarSolidTransparency)
              lineFormatSpecificOptions |= LineFormatSpecificOptions.SetTransparencyForAllLines;
            else if (sender == this.numericUpDownSolidWeight)
              lineFormatSpecificOptions |= LineFormatSpecificOptions.SetWeightForAllLines;
            else if (sender == this.beginArrowheadStylePicker)
              lineFormatSpecificOptions |= LineFormatSpecificOptions.SetBeginArrowheadStyleForAllLines;
            else if (sender == this.beginArrowheadSizePicker)
              lineFormatSpecificOptions |= LineFormatSpecificOptions.SetBeginArrowheadLengthForAllLines;
            else if (sender == this.endArrowheadStylePicker)
              lineFormatSpecificOptions |= LineFormatSpecificOptions.SetEndArrowheadStyleForAllLines;
            else if (sender == this.endArrowheadSizePicker)
              lineFormatSpecificOptions |= LineFormatSpecificOptions.SetEndArrowheadLengthForAllLines;
    
            propertyEdit.SetLineFormatOptions(
              lineFormatSpecificOptions, 
              color, 
              dashStyle,
              transparency, 
              weight);
            propertyEdit.SetArrowheadOptions(
              beginArrowheadStyle,
              beginArrowheadSize,
              endArrowheadStyle,
              endArrowheadSize);
            break;
          }
        }
        
        // When execution fails, RefreshUI reloads the controls so they show the selection's actual
        // state again.
        if (!ExecuteCommand(command))
          this.RefreshUI();
      }
    }
    
    internal override string EditResID
    {
      get
      {
        return "Select line options";
      }
    }
    #endregion

    #region Private methods

    LineType CurrentLineType
    {
      get
      {
        // Checked in this order. When no button is checked the result is NotApplicable.
        if (radioButtonLineNoLine.Checked)
          return LineType.None;
        else if (radioButtonLineSolid.Checked)
          return LineType.Solid;
        else if (radioButtonLineAuto.Checked)
          return LineType.Auto;
        else
          return LineType.NotApplicable;
      }
    }

    void UpdateRadioButtonChecked()
    {
      // Suspending layout batches the visibility and enabled changes into one layout pass. The
      // solid options table is shown only while Solid is selected.
      this.tableLayoutPanelMain.SuspendLayout();
      this.tableLayoutPanelSolid.Visible = (CurrentLineType == LineType.Solid);
      
      this.labelBeginArrowheadArrowType.Enabled = lineVisible;
      this.labelBeginArrowheadSize.Enabled = lineVisible;
      this.labelEndArrowheadType.Enabled = lineVisible;
      labelEndArrowheadSize.Enabled = lineVisible;
      
      this.beginArrowheadStylePicker.Enabled = lineVisible;
      beginArrowheadSizePicker.Enabled = lineVisible;
      this.endArrowheadStylePicker.Enabled = lineVisible;
      this.endArrowheadSizePicker.Enabled = lineVisible;
      
      this.tableLayoutPanelMain.ResumeLayout();
    }

    void setColorPickerColor(ColorPicker colorPicker, ColorValue color, bool colorDefined)
    {
      ColorGallery gallery = colorPicker.Gallery;
      // Rebinds the gallery to the host's current workbook before checking or clearing a color.
      gallery.SetWorkbook(Host.Workbook, true);
      if (colorDefined)
        gallery.SetChecked(color);
      else
        gallery.ClearChecked();
    }

    void setDashStylePickerStyle(DashStylePicker picker, SpreadsheetGear.Shapes.LineDashStyle dashStyle, bool dashStyleDefined)
    {
      if (dashStyleDefined)
        picker.SetChecked(dashStyle);
      else
        picker.ClearChecked();
    }

    void setArrowheadStylePickerStyle(ArrowheadStylePickerDropDown picker, SpreadsheetGear.Shapes.ArrowheadStyle arrowheadStyle, bool arrowStyleDefined)
    {
      picker.SetWorksheet(Worksheet);
      if (arrowStyleDefined)
        picker.SetChecked(arrowheadStyle);
      else
        picker.ClearChecked();
    }

    void setArrowheadSizePickerSize(ArrowheadSizePickerDropDown picker, SpreadsheetGear.Shapes.ArrowheadStyle arrowheadStyle, SpreadsheetGear.Shapes.ArrowheadLength arrowheadLength, SpreadsheetGear.Shapes.ArrowheadWidth arrowheadWidth, bool arrowSizeDefined)
    {
      picker.SetWorksheet(Worksheet);
      // Combines length and width into one size index, where width steps by 3 and length by 1. For
      // example, length 2 and width 3 give 2 + (3 - 1) * 3 = 8. The arrowheadStyle argument takes
      // no part in the result.
      int size = (int)arrowheadLength;
      size += ((int)arrowheadWidth - 1) * 3;
      if (arrowSizeDefined)
        picker.SetChecked((ArrowheadSize)size);
      else
        picker.ClearChecked();
    }

    void setTransparencyTrackBarPos(TrackBar trackBar, double transparency, bool transparencyDefined)
    {
      // A defined transparency of 0.35 gives position 35. An undefined one puts the thumb at 50.
      if (transparencyDefined)
        trackBar.Value = (int)Math.Round(transparency * 100.0);
      else
        trackBar.Value = 50;
    }

    void setWeightDoubleUpDownValue(WeightDoubleUpDown upDown, double weight, bool weightDefined)
    {
      // An undefined weight shows empty text. A defined weight is formatted with double.ToString
      // in the current culture.
      if (weightDefined)
        upDown.SetText(weight.ToString());
      else
        upDown.SetText("");
    }
    
    void InitializeSchemeColors()
    {
      SSG.IWorkbook workbook = Host.Workbook;
      // With no workbook, or an empty contrast color, the result falls back to the system
      // WindowText color. Otherwise the alpha is forced to 255 so the color is fully opaque.
      SSG.Color color = workbook == null ? SSG.Colors.Empty : colorPickerSolid.SchemeColor.GetContrast(workbook, true);

      if (color.IsEmpty)
        color = SSG.SystemColors.WindowText;
      else
        color = SSG.Color.FromArgb(255, color);
      
      // The dash style picker takes a System.Drawing.Color, so it is rebuilt from the RGB parts.
      dashStylePicker.SchemeColor = System.Drawing.Color.FromArgb(255, color.R, color.G, color.B);
      
      beginArrowheadSizePicker.SchemeColor = color;
      endArrowheadSizePicker.SchemeColor = color;

      beginArrowheadStylePicker.SchemeColor = color;
      endArrowheadStylePicker.SchemeColor = color;
      
      // Runs after the plain assignments above. When a style picker's list control exists, its
      // scheme color overrides the one just given to the matching size picker.
      if (beginArrowheadStylePicker.ArrowheadStyleListControl != null)
        beginArrowheadSizePicker.SchemeColor = beginArrowheadStylePicker.ArrowheadStyleListControl.SchemeColor;

      if (endArrowheadStylePicker.ArrowheadStyleListControl != null)
        endArrowheadSizePicker.SchemeColor = endArrowheadStylePicker.ArrowheadStyleListControl.SchemeColor;
    }

    void HandleRadioButtonCheckedChanged(object sender, System.EventArgs e)
    {
      RadioButton radioButton = (RadioButton)sender;
      // Unchecking the old button also raises CheckedChanged. Forwarding only the newly checked
      // button means a switch from None to Solid raises one edit, not two.
      if (radioButton.Checked)
        base.HandleExtendedPropertyChanged(sender); 
    }
    
    /// <summary>
    /// Forwards color changes to the shared base handler.
    /// </summary>
    void HandleColorPickerColorChanged(object sender, System.EventArgs e)
    {
      base.HandleExtendedPropertyChanged(sender);
    }
    
    /// <summary>
    /// Shared by the track bar, dash style picker and the four arrowhead pickers.
    /// </summary>
    void HandleExtendedPropertyChanged(object sender, System.EventArgs e)
    {
      base.HandleExtendedPropertyChanged(sender);
    }
    
    #endregion

    #region Windows Form Designer generated code
		
    [ SuppressMessage( "Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification="This call happens before we have a Control created, and before we have translated strings to be passed." ) ]
    protected override void InitializeLocalization()
    {
			// The base runs first. Then the weight box gets 3-pixel padding, and AutoSize is
			// turned off so the track bar keeps its designer size of 160 by 45.
			base.InitializeLocalization();
      
      System.Windows.Forms.Padding textBoxPadding = new System.Windows.Forms.Padding(3);
      SetControlPadding(numericUpDownSolidWeight, textBoxPadding);
      trackBarSolidTransparency.AutoSize = false;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only the components container is disposed here when it is non-null. The base then handles
      // the rest.
      if (disposing && components != null)
        components.Dispose();

			base.Dispose(disposing);
    }
     
    /// <summary>
    /// Builds the layout: the radio buttons sit in the left column and the 17-row solid options
    /// table in the right. The numeric weight box steps by 0.25 (25 with scale 2), shows 2 decimal
    /// places and is capped at 1584. The radio buttons, color picker, track bar, dash picker and
    /// arrowhead pickers are wired to the handlers above.
    /// </summary>
    private void InitializeComponent()
    {
      this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanelLineType = new System.Windows.Forms.TableLayoutPanel();
      this.radioButtonLineNoLine = new RadioButtonEx();
      this.radioButtonLineSolid = new RadioButtonEx();
      this.radioButtonLineAuto = new RadioButtonEx();
      this.tableLayoutPanelSolid = new System.Windows.Forms.TableLayoutPanel();
      this.labelEndArrowheadSize = new System.Windows.Forms.Label();
      this.trackBarSolidTransparency = new System.Windows.Forms.TrackBar();
      this.labelSolidTransparency = new System.Windows.Forms.Label();
      this.labelSolidColor = new System.Windows.Forms.Label();
      this.lineLabelSolidOptions = new LineLabel();
      this.colorPickerSolid = new ColorPicker();
      this.labelSolidWeight = new System.Windows.Forms.Label();
      this.numericUpDownSolidWeight = new System.Windows.Forms.NumericUpDown();
      this.dashStylePicker = new DashStylePicker();
      this.labelDashStyle = new System.Windows.Forms.Label();
      this.labelBeginArrowheadArrowType = new System.Windows.Forms.Label();
      this.labelBeginArrowheadSize = new System.Windows.Forms.Label();
      this.labelEndArrowheadType = new System.Windows.Forms.Label();
      this.beginArrowheadStylePicker = new ArrowheadStylePickerDropDown();
      this.endArrowheadStylePicker = new ArrowheadStylePickerDropDown();
      this.beginArrowheadSizePicker = new ArrowheadSizePickerDropDown();
      this.endArrowheadSizePicker = new ArrowheadSizePickerDropDown();
      this.tableLayoutPanelMain.SuspendLayout();
      this.tableLayoutPanelLineType.SuspendLayout();
      this.tableLayoutPanelSolid.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarSolidTransparency)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSolidWeight)).BeginInit();
      this.SuspendLayout();
      // 
      // tableLayoutPanelMain
      // 
      this.tableLayoutPanelMain.ColumnCount = 2;
      this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelLineType, 0, 0);
      this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelSolid, 1, 0);
      this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
      this.tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(8, 5, 8, 8);
      this.tableLayoutPanelMain.RowCount = 1;
      this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelMain.Size = new System.Drawing.Size(480, 480);
      this.tableLayoutPanelMain.TabIndex = 0;
      // 
      // tableLayoutPanelLineType
      // 
      this.tableLayoutPanelLineType.AutoSize = true;
      this.tableLayoutPanelLineType.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelLineType.ColumnCount = 1;
      this.tableLayoutPanelLineType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelLineType.Controls.Add(this.radioButtonLineNoLine, 0, 0);
      this.tableLayoutPanelLineType.Controls.Add(this.radioButtonLineSolid, 0, 1);
      this.tableLayoutPanelLineType.Controls.Add(this.radioButtonLineAuto, 0, 2);
      this.tableLayoutPanelLineType.Location = new System.Drawing.Point(11, 8);
      this.tableLayoutPanelLineType.Name = "tableLayoutPanelLineType";
      this.tableLayoutPanelLineType.RowCount = 3;
      this.tableLayoutPanelLineType.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelLineType.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelLineType.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelLineType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelLineType.Size = new System.Drawing.Size(78, 69);
      this.tableLayoutPanelLineType.TabIndex = 0;
      // 
      // radioButtonLineNoLine
      // 
      this.radioButtonLineNoLine.AutoSize = true;
      this.radioButtonLineNoLine.Location = new System.Drawing.Point(3, 3);
      this.radioButtonLineNoLine.Name = "radioButtonLineNoLine";
      this.radioButtonLineNoLine.Size = new System.Drawing.Size(51, 17);
      this.radioButtonLineNoLine.TabIndex = 0;
      this.radioButtonLineNoLine.TabStop = true;
      this.radioButtonLineNoLine.Text = "&None";
      this.radioButtonLineNoLine.UseVisualStyleBackColor = true;
      this.radioButtonLineNoLine.CheckedChanged += new System.EventHandler(this.HandleRadioButtonCheckedChanged);
      // 
      // radioButtonLineSolid
      // 
      this.radioButtonLineSolid.AutoSize = true;
      this.radioButtonLineSolid.Location = new System.Drawing.Point(3, 26);
      this.radioButtonLineSolid.Name = "radioButtonLineSolid";
      this.radioButtonLineSolid.Size = new System.Drawing.Size(48, 17);
      this.radioButtonLineSolid.TabIndex = 1;
      this.radioButtonLineSolid.TabStop = true;
      this.radioButtonLineSolid.Text = "&Solid";
      this.radioButtonLineSolid.UseVisualStyleBackColor = true;
      this.radioButtonLineSolid.CheckedChanged += new System.EventHandler(this.HandleRadioButtonCheckedChanged);
      // 
      // radioButtonLineAuto
      // 
      this.radioButtonLineAuto.AutoSize = true;
      this.radioButtonLineAuto.Location = new System.Drawing.Point(3, 49);
      this.radioButtonLineAuto.Name = "radioButtonLineAuto";
      this.radioButtonLineAuto.Size = new System.Drawing.Size(72, 17);
      this.radioButtonLineAuto.TabIndex = 2;
      this.radioButtonLineAuto.TabStop = true;
      this.radioButtonLineAuto.Text = "A&utomatic";
      this.radioButtonLineAuto.UseVisualStyleBackColor = true;
      this.radioButtonLineAuto.CheckedChanged += new System.EventHandler(this.HandleRadioButtonCheckedChanged);
      // 
      // tableLayoutPanelSolid
      // 
      this.tableLayoutPanelSolid.ColumnCount = 4;
      this.tableLayoutPanelSolid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelSolid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
      this.tableLayoutPanelSolid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelSolid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelSolid.Controls.Add(this.labelEndArrowheadSize, 0, 15);
      this.tableLayoutPanelSolid.Controls.Add(this.trackBarSolidTransparency, 2, 4);
      this.tableLayoutPanelSolid.Controls.Add(this.labelSolidTransparency, 0, 4);
      this.tableLayoutPanelSolid.Controls.Add(this.labelSolidColor, 0, 2);
      this.tableLayoutPanelSolid.Controls.Add(this.lineLabelSolidOptions, 0, 0);
      this.tableLayoutPanelSolid.Controls.Add(this.colorPickerSolid, 2, 2);
      this.tableLayoutPanelSolid.Controls.Add(this.labelSolidWeight, 0, 7);
      this.tableLayoutPanelSolid.Controls.Add(this.numericUpDownSolidWeight, 2, 7);
      this.tableLayoutPanelSolid.Controls.Add(this.dashStylePicker, 2, 5);
      this.tableLayoutPanelSolid.Controls.Add(this.labelDashStyle, 0, 5);
      this.tableLayoutPanelSolid.Controls.Add(this.labelBeginArrowheadArrowType, 0, 9);
      this.tableLayoutPanelSolid.Controls.Add(this.labelBeginArrowheadSize, 0, 11);
      this.tableLayoutPanelSolid.Controls.Add(this.labelEndArrowheadType, 0, 13);
      this.tableLayoutPanelSolid.Controls.Add(this.beginArrowheadStylePicker, 2, 9);
      this.tableLayoutPanelSolid.Controls.Add(this.endArrowheadStylePicker, 2, 13);
      this.tableLayoutPanelSolid.Controls.Add(this.beginArrowheadSizePicker, 2, 11);
      this.tableLayoutPanelSolid.Controls.Add(this.endArrowheadSizePicker, 2, 15);
      this.tableLayoutPanelSolid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelSolid.Location = new System.Drawing.Point(95, 8);
      this.tableLayoutPanelSolid.Name = "tableLayoutPanelSolid";
      this.tableLayoutPanelSolid.RowCount = 17;
      this.tableLayoutPanelSolid.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelSolid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      this.tableLayoutPanelSolid.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelSolid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
      this.tableLayoutPanelSolid.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelSolid.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelSolid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      this.tableLayoutPanelSolid.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelSolid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      this.tableLayoutPanelSolid.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelSolid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      this.tableLayoutPanelSolid.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelSolid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      this.tableLayoutPanelSolid.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelSolid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      this.tableLayoutPanelSolid.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelSolid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelSolid.Size = new System.Drawing.Size(374, 461);
      this.tableLayoutPanelSolid.TabIndex = 1;
      // 
      // labelEndArrowheadSize
      // 
      this.labelEndArrowheadSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.labelEndArrowheadSize.AutoSize = true;
      this.labelEndArrowheadSize.Location = new System.Drawing.Point(3, 297);
      this.labelEndArrowheadSize.Name = "labelEndArrowheadSize";
      this.labelEndArrowheadSize.Size = new System.Drawing.Size(80, 13);
      this.labelEndArrowheadSize.TabIndex = 15;
      this.labelEndArrowheadSize.Text = "End Arrow si&ze:";
      // 
      // trackBarSolidTransparency
      // 
      this.trackBarSolidTransparency.Location = new System.Drawing.Point(107, 66);
      this.trackBarSolidTransparency.Maximum = 100;
      this.trackBarSolidTransparency.Name = "trackBarSolidTransparency";
      this.trackBarSolidTransparency.Size = new System.Drawing.Size(160, 45);
      this.trackBarSolidTransparency.TabIndex = 4;
      this.trackBarSolidTransparency.TickFrequency = 10;
      this.trackBarSolidTransparency.ValueChanged += new System.EventHandler(this.HandleExtendedPropertyChanged);
      // 
      // labelSolidTransparency
      // 
      this.labelSolidTransparency.AutoSize = true;
      this.labelSolidTransparency.Location = new System.Drawing.Point(3, 71);
      this.labelSolidTransparency.Margin = new System.Windows.Forms.Padding(3, 8, 0, 0);
      this.labelSolidTransparency.Name = "labelSolidTransparency";
      this.labelSolidTransparency.Size = new System.Drawing.Size(75, 13);
      this.labelSolidTransparency.TabIndex = 3;
      this.labelSolidTransparency.Text = "&Transparency:";
      // 
      // labelSolidColor
      // 
      this.labelSolidColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.labelSolidColor.AutoSize = true;
      this.labelSolidColor.Location = new System.Drawing.Point(3, 33);
      this.labelSolidColor.Name = "labelSolidColor";
      this.labelSolidColor.Size = new System.Drawing.Size(34, 13);
      this.labelSolidColor.TabIndex = 1;
      this.labelSolidColor.Text = "&Color:";
      // 
      // lineLabelSolidOptions
      // 
      this.tableLayoutPanelSolid.SetColumnSpan(this.lineLabelSolidOptions, 4);
      this.lineLabelSolidOptions.Dock = System.Windows.Forms.DockStyle.Top;
      this.lineLabelSolidOptions.Location = new System.Drawing.Point(3, 3);
      this.lineLabelSolidOptions.Name = "lineLabelSolidOptions";
      this.lineLabelSolidOptions.Size = new System.Drawing.Size(368, 15);
      this.lineLabelSolidOptions.TabIndex = 0;
      this.lineLabelSolidOptions.Text = "Line options";
      // 
      // colorPickerSolid
      // 
      this.colorPickerSolid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.colorPickerSolid.Location = new System.Drawing.Point(107, 29);
      this.colorPickerSolid.Name = "colorPickerSolid";
      this.colorPickerSolid.Size = new System.Drawing.Size(160, 21);
      this.colorPickerSolid.TabIndex = 2;
      this.colorPickerSolid.Text = "colorPickerSolid";
      this.colorPickerSolid.ColorChanged += new System.EventHandler(this.HandleColorPickerColorChanged);
      // 
      // labelSolidWeight
      // 
      this.labelSolidWeight.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.labelSolidWeight.AutoSize = true;
      this.labelSolidWeight.Location = new System.Drawing.Point(3, 152);
      this.labelSolidWeight.Name = "labelSolidWeight";
      this.labelSolidWeight.Size = new System.Drawing.Size(44, 13);
      this.labelSolidWeight.TabIndex = 7;
      this.labelSolidWeight.Text = "&Weight:";
      // 
      // numericUpDownSolidWeight
      // 
      this.numericUpDownSolidWeight.DecimalPlaces = 2;
      this.numericUpDownSolidWeight.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
      this.numericUpDownSolidWeight.Location = new System.Drawing.Point(107, 149);
      this.numericUpDownSolidWeight.Maximum = new decimal(new int[] {
            1584,
            0,
            0,
            0});
      this.numericUpDownSolidWeight.Name = "numericUpDownSolidWeight";
      this.numericUpDownSolidWeight.Size = new System.Drawing.Size(60, 20);
      this.numericUpDownSolidWeight.TabIndex = 8;
      // 
      // dashStylePicker
      // 
      this.dashStylePicker.Location = new System.Drawing.Point(107, 117);
      this.dashStylePicker.Name = "dashStylePicker";
      this.dashStylePicker.Size = new System.Drawing.Size(120, 21);
      this.dashStylePicker.TabIndex = 6;
      this.dashStylePicker.Text = "dashStylePicker";
      this.dashStylePicker.DashStyleChanged += new System.EventHandler(this.HandleExtendedPropertyChanged);
      // 
      // labelDashStyle
      // 
      this.labelDashStyle.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.labelDashStyle.AutoSize = true;
      this.labelDashStyle.Location = new System.Drawing.Point(3, 121);
      this.labelDashStyle.Name = "labelDashStyle";
      this.labelDashStyle.Size = new System.Drawing.Size(59, 13);
      this.labelDashStyle.TabIndex = 5;
      this.labelDashStyle.Text = "&Dash style:";
      // 
      // labelBeginArrowheadArrowType
      // 
      this.labelBeginArrowheadArrowType.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.labelBeginArrowheadArrowType.AutoSize = true;
      this.labelBeginArrowheadArrowType.Location = new System.Drawing.Point(3, 186);
      this.labelBeginArrowheadArrowType.Name = "labelBeginArrowheadArrowType";
      this.labelBeginArrowheadArrowType.Size = new System.Drawing.Size(90, 13);
      this.labelBeginArrowheadArrowType.TabIndex = 9;
      this.labelBeginArrowheadArrowType.Text = "&Begin Arrow type:";
      // 
      // labelBeginArrowheadSize
      // 
      this.labelBeginArrowheadSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.labelBeginArrowheadSize.AutoSize = true;
      this.labelBeginArrowheadSize.Location = new System.Drawing.Point(3, 223);
      this.labelBeginArrowheadSize.Name = "labelBeginArrowheadSize";
      this.labelBeginArrowheadSize.Size = new System.Drawing.Size(88, 13);
      this.labelBeginArrowheadSize.TabIndex = 11;
      this.labelBeginArrowheadSize.Text = "Begin &Arrow size:";
      // 
      // labelEndArrowheadType
      // 
      this.labelEndArrowheadType.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.labelEndArrowheadType.AutoSize = true;
      this.labelEndArrowheadType.Location = new System.Drawing.Point(3, 260);
      this.labelEndArrowheadType.Name = "labelEndArrowheadType";
      this.labelEndArrowheadType.Size = new System.Drawing.Size(82, 13);
      this.labelEndArrowheadType.TabIndex = 13;
      this.labelEndArrowheadType.Text = "&End Arrow type:";
      // 
      // beginArrowheadStylePicker
      // 
      this.beginArrowheadStylePicker.Location = new System.Drawing.Point(107, 180);
      this.beginArrowheadStylePicker.Name = "beginArrowheadStylePicker";
      this.beginArrowheadStylePicker.Size = new System.Drawing.Size(60, 26);
      this.beginArrowheadStylePicker.TabIndex = 10;
      this.beginArrowheadStylePicker.Text = "arrowheadStylePickerDropDown1";
      this.beginArrowheadStylePicker.ArrowheadStyleChanged += new System.EventHandler(this.HandleExtendedPropertyChanged);
      // 
      // endArrowheadStylePicker
      // 
      this.endArrowheadStylePicker.Location = new System.Drawing.Point(107, 254);
      this.endArrowheadStylePicker.Name = "endArrowheadStylePicker";
      this.endArrowheadStylePicker.Size = new System.Drawing.Size(60, 26);
      this.endArrowheadStylePicker.TabIndex = 14;
      this.endArrowheadStylePicker.Text = "arrowheadStylePickerDropDown1";
      this.endArrowheadStylePicker.ArrowheadStyleChanged += new System.EventHandler(this.HandleExtendedPropertyChanged);
      // 
      // beginArrowheadSizePicker
      // 
      this.beginArrowheadSizePicker.Location = new System.Drawing.Point(107, 217);
      this.beginArrowheadSizePicker.Name = "beginArrowheadSizePicker";
      this.beginArrowheadSizePicker.Size = new System.Drawing.Size(60, 26);
      this.beginArrowheadSizePicker.TabIndex = 12;
      this.beginArrowheadSizePicker.Text = "arrowheadSizePickerDropDown1";
      this.beginArrowheadSizePicker.ArrowheadSizeChanged += new System.EventHandler(this.HandleExtendedPropertyChanged);
      // 
      // endArrowheadSizePicker
      // 
      this.endArrowheadSizePicker.Location = new System.Drawing.Point(107, 291);
      this.endArrowheadSizePicker.Name = "endArrowheadSizePicker";
      this.endArrowheadSizePicker.Size = new System.Drawing.Size(60, 26);
      this.endArrowheadSizePicker.TabIndex = 16;
      this.endArrowheadSizePicker.Text = "arrowheadSizePickerDropDown1";
      this.endArrowheadSizePicker.ArrowheadSizeChanged += new System.EventHandler(this.HandleExtendedPropertyChanged);
      // 
      // PanelLine
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanelMain);
      this.Name = "PanelLine";
      this.Size = new System.Drawing.Size(480, 480);
      this.tableLayoutPanelMain.ResumeLayout(false);
      this.tableLayoutPanelMain.PerformLayout();
      this.tableLayoutPanelLineType.ResumeLayout(false);
      this.tableLayoutPanelLineType.PerformLayout();
      this.tableLayoutPanelSolid.ResumeLayout(false);
      this.tableLayoutPanelSolid.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarSolidTransparency)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSolidWeight)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
}
