/*
 * A settings panel for one sheet's page setup: it shows the print area and title ranges, the print
 * options, the comment placement and the page order of the IPageSetup taken from the current
 * printable, and writes edits back to it. SetPrintable stores the printable and reinitializes the
 * controls, and PostInitializeControls copies the current settings into them. Control events go
 * through OnCheckedChanged or OnTextChanged to base.OnControlChanged, and PostControlChanged
 * writes the sender's value back. The three range text boxes are also written back in
 * PostControlLostFocus. The print and preview buttons pass the same printable on.
 */
using System;
using System.Windows.Forms;
using SpreadsheetGear;

#nullable disable

internal partial class PageSetupSheetPanel : PanelBase
{
	/// <summary>
	/// Stays null until SetPrintable is called; HasPrintable and PageSetup read it on every access.
	/// </summary>
	IPrintable printable = null;

	IControlWrapper ctrlPrintArea;
	IControlWrapper ctrlPrintTitleRows;
	IControlWrapper ctrlPrintTitleColumns;
	
	#region Constructors

	public PageSetupSheetPanel() : this(null) 
	{ 
	}

	internal PageSetupSheetPanel(ReadingOrderProvider readingOrderProvider) : base(readingOrderProvider)
	{
		// This call is required by the Windows.Forms Designer.
		InitializeComponent();
		this.docToRight();

		// Wrapping must follow InitializeComponent, because the text boxes do not exist before it
		// runs.
		this.ctrlPrintArea = this.WrapControl(this.textBoxPrintArea, true);
		this.ctrlPrintTitleRows = this.WrapControl(this.textBoxPrintTitleRows, true);
		this.ctrlPrintTitleColumns = this.WrapControl(this.textBoxPrintTitleColumns, true);
	}

	#endregion

	#region UpdateEnabled, SetPrintable

	internal override void UpdateEnabled()
	{
		base.UpdateEnabled();
		// The &= keeps the panel disabled if the base disabled it, and also disables it whenever
		// no printable is set.
		this.Enabled &= HasPrintable;
	}

	/// <summary>
	/// Replaces the printable, then reinitializes so the controls show the new printable's
	/// settings.
	/// </summary>
	internal void SetPrintable(IPrintable printable)
	{
		this.printable = printable;
		base.InitializeControls();
	}

	#endregion

	#region PostInitializeControls, PostControlChanged, PostControlLostFocus, GetHelpText, HasPrintable

	internal override void PostInitializeControls()
	{
		this.textBoxPrintArea.Text = PageSetup.PrintArea;
		this.textBoxPrintTitleRows.Text = PageSetup.PrintTitleRows;
		this.textBoxPrintTitleColumns.Text = PageSetup.PrintTitleColumns;
		this.checkBoxGridlines.Checked = PageSetup.PrintGridlines;
		this.checkBoxBlackWhite.Checked = PageSetup.BlackAndWhite;
		this.checkBoxHeaders.Checked = PageSetup.PrintHeadings;
		// A value matched by no case leaves the combo box selection unchanged; the Order switch
		// below does the same for the radio buttons.
		switch (this.PageSetup.PrintComments)
		{
			case SpreadsheetGear.PrintLocation.None: this.comboBoxComments.SelectedIndex = 0; break;
			case SpreadsheetGear.PrintLocation.AtEnd: this.comboBoxComments.SelectedIndex = 1; break;
			case SpreadsheetGear.PrintLocation.AsDisplayed: this.comboBoxComments.SelectedIndex = 2; break;
		}

		switch (this.PageSetup.Order)
		{
			case SpreadsheetGear.Order.DownThenOver: this.radioButtonDownThenOver.Checked = true; break;
			case SpreadsheetGear.Order.OverThenDown: this.radioButtonOverThenDown.Checked = true; break;
		}

		((ControlWrapper)ctrlPrintArea).InitialSelection();
		((ControlWrapper)ctrlPrintTitleRows).InitialSelection();
		((ControlWrapper)ctrlPrintTitleColumns).InitialSelection();
	}

	internal override void PostControlChanged(object sender)
	{
		if (sender == this.textBoxPrintArea)
		{
			this.PageSetup.PrintArea = this.textBoxPrintArea.Text;
			return;
		}
		if (sender == this.textBoxPrintTitleRows)
		{
			this.PageSetup.PrintTitleRows = this.textBoxPrintTitleRows.Text;
			return;
		}
		if (sender == this.textBoxPrintTitleColumns)
		{
			this.PageSetup.PrintTitleColumns = this.textBoxPrintTitleColumns.Text;
			return;
		}
		if (sender == this.checkBoxGridlines) 
		{
			this.PageSetup.PrintGridlines = this.checkBoxGridlines.Checked;
			return;
		}
		if (sender == this.checkBoxBlackWhite) 
		{
			this.PageSetup.BlackAndWhite = this.checkBoxBlackWhite.Checked;
			return;
		}
		if (sender == this.checkBoxHeaders) 
		{
			this.PageSetup.PrintHeadings = this.checkBoxHeaders.Checked;
			return;
		}
		if (sender == this.comboBoxComments) 
		{
			// Indexes follow the order of the items added in InitializeComponent: 0 None, 1 At
			// end, 2 As displayed. An index of -1 changes nothing.
			switch (this.comboBoxComments.SelectedIndex)
			{
				case 0: this.PageSetup.PrintComments = SpreadsheetGear.PrintLocation.None; break;
				case 1: this.PageSetup.PrintComments = SpreadsheetGear.PrintLocation.AtEnd; break;
				case 2: this.PageSetup.PrintComments = SpreadsheetGear.PrintLocation.AsDisplayed; break;
			}
			return;
		}
		// Either radio button may be the sender, so the code reads the current Checked states
		// rather than the sender to choose the order.
		if (sender == radioButtonDownThenOver || sender == radioButtonOverThenDown)
		{
			if (this.radioButtonDownThenOver.Checked)
			{
				this.PageSetup.Order = SpreadsheetGear.Order.DownThenOver;
			}
			else if (this.radioButtonOverThenDown.Checked)
			{
				this.PageSetup.Order = SpreadsheetGear.Order.OverThenDown;
			}
		}	
	}

	/// <summary>
	/// Returns false if any step throws. A sender that is not a TextBox makes text null, and the
	/// exception that follows also yields false.
	/// </summary>
	internal override bool PostControlLostFocus(object sender)
	{
		bool ret = true;
		try
		{
			TextBox text = sender as TextBox;
			string textStr = text.Text;
			if (text == this.textBoxPrintArea) 
			{
				// Assigns only when the text differs, so unchanged text does not set PrintArea
				// again.
				if (!String.Equals(PageSetup.PrintArea, textStr))
				{
					PageSetup.PrintArea = textStr;
				}
			}
			else if (text == this.textBoxPrintTitleRows)
			{
				if (!String.Equals(PageSetup.PrintTitleRows, textStr))
				{
					PageSetup.PrintTitleRows = textStr;
				}
			}
			else if (text == this.textBoxPrintTitleColumns)
			{
				if (!String.Equals(PageSetup.PrintTitleColumns, textStr))
				{
					PageSetup.PrintTitleColumns = textStr;
				}
			}
		}
		catch(Exception)
		{
			ret = false;
		}

		return ret;
	}


	internal override string GetHelpText()
	{
		return "Select or enter page setup options";
	}

	bool HasPrintable 
	{ 
		get { return this.printable != null; }
	}

	#endregion

	#region PageSetup

	/// <summary>
	/// Fetched again from the current printable on every access, so it always follows the latest
	/// SetPrintable.
	/// </summary>
	IPageSetup PageSetup 
	{
		get { return PageSetupHelper.GetPageSetup(printable); }
	}

	#endregion

	#region Methods - EventHandlers
	
	void OnButtonPrint(object sender, System.EventArgs e)
	{
		// Both buttons pass the current printable; the two flags are swapped between print and
		// preview.
		PrintPrintPreview(printable, false, true);
	}

	void OnButtonPrintPreview(object sender, System.EventArgs e)
	{
		PrintPrintPreview(printable, true, false);
	}

	void OnCheckedChanged(object sender, System.EventArgs e)
	{
		base.OnControlChanged(sender);
	}

	/// <summary>
	/// Also handles the comments combo box's SelectedIndexChanged, since InitializeComponent wires
	/// that event here.
	/// </summary>
	void OnTextChanged(object sender, System.EventArgs e)
	{
		base.OnControlChanged(sender);
	}
	
	#endregion
}
