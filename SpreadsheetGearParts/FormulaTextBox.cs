/*
 * Text box that acts as the formula bar's edit field. It passes focus, key, key-press, mouse and
 * text-change events to the owning FormulaBar, and lets the base handle any key the bar leaves
 * unhandled. It implements the formula-bar part and edit-control interfaces mostly by delegating
 * to TextBox members; range highlighting does nothing here.
 */
using System;
using System.Windows.Forms;
using SpreadsheetGear.Windows.Forms;

/// <summary>
/// Adds to <see cref="System.Windows.Forms.TextBox"/> to handle some events specially.
/// </summary>
class FormulaTextBox : TextBox, IFormulaEditControl, IFormulaBarPart
{
	internal FormulaTextBox(FormulaBar a_formulaBar)
	{
		this.m_formulaBar = a_formulaBar;
	}

	protected override bool IsInputKey(Keys keyData)
	{
		if (keyData == Keys.Tab)
			return true;
		return base.IsInputKey(keyData);
	}

	/// <summary>
	/// The base runs first. Then the workbook view check runs, and its result is ignored, before
	/// the bar is told about the focus.
	/// </summary>
	protected override void OnGotFocus(EventArgs e)
	{
		base.OnGotFocus(e);
		CodeHelpers.Ignore(this.m_formulaBar.CheckActivateWorkbookView());
		this.m_formulaBar.HandleGotFocus();
	}


	protected override void OnLostFocus(EventArgs e)
	{
		base.OnLostFocus(e);
		this.m_formulaBar.HandleLostFocus();
	}

	protected override void OnKeyDown(KeyEventArgs e)
	{
		KeyEventState keyData = NativeWrapperHelpers.GetCoreKeyData(e);
		this.m_formulaBar.HandleKeyDown(this, keyData, false);
		NativeWrapperHelpers.SetCoreKeyData(e, keyData);
		if (!e.Handled)
			base.OnKeyDown(e);
	}

	/// <summary>
	/// Key presses go through the same cycle as key down and key up: convert, hand to the bar,
	/// write back.
	/// </summary>
	protected override void OnKeyPress(KeyPressEventArgs e)
	{
		CA_KeyPressData keyPressData = NativeWrapperHelpers.GetCoreKeyPressData(e);
		this.m_formulaBar.HandleKeyPress(this, keyPressData);
		NativeWrapperHelpers.SetCoreKeyPressData(e, keyPressData);
		if (!e.Handled)
		    base.OnKeyPress(e);
	}

	protected override void OnKeyUp(KeyEventArgs e)
	{
		KeyEventState keyData = NativeWrapperHelpers.GetCoreKeyData(e);
		this.m_formulaBar.HandleKeyUp(this, keyData, false);
		NativeWrapperHelpers.SetCoreKeyData(e, keyData);
		if (!e.Handled)
			base.OnKeyUp(e);
	}

	protected override void OnMouseDown(MouseEventArgs e)
	{
		base.OnMouseDown(e);
		this.m_formulaBar.HandleMouseDown(this, NativeWrapperHelpers.GetCoreMouseData(e));
	}

	protected override void OnTextChanged(System.EventArgs e)
	{
		base.OnTextChanged(e);
		this.m_formulaBar.HandleTextChanged(this);
	}

	#region Implementation of FormulaEditControl
	internal string Text2
	{
		get {return this.Text;}
		// Setting the same text does nothing. A new value is assigned and the control is repainted
		// at once through Update.
		set 
		{
			if (!String.Equals(this.Text, value))
			{
				this.Text = value;
				Update();
			}
		}
	}

	private FormulaBar m_formulaBar;
	private FormulaBar FormulaBar2 {get {return this.m_formulaBar;}}
	private void SetFormulaEditInfo(FormulaEditInfo a_editInfo)
	{
		string text = a_editInfo.Text;
		Text2 = text;
		// Without selection info, the caret stays where the text assignment left it. A
		// selectionLength of -1 stands for the whole text, and the caret is placed at that offset
		// with nothing selected; for the text "=A1" it goes to 3.
		if (a_editInfo.HaveSelectionInfo)
		{
			int selectionLength = a_editInfo.selectionLength;
			if (selectionLength == -1)
				selectionLength = text.Length;
			this.Select(selectionLength, 0);
		}
	}
	#endregion

	#region Implementation of IFormulaBarPart
	bool IFormulaBarPart.ContainsFocus {get {return this.ContainsFocus;}}
	bool IFormulaBarPart.Focused {get {return this.Focused;}}
	/// <summary>
	/// This part reports no specific formula-bar control and ignores assignments.
	/// </summary>
	FormulaBarControl IFormulaBarPart.FormulaBarControl {get {return FormulaBarControl.None;} set {}}
	void IFormulaBarPart.Focus() {this.Focus();}
	#endregion

	#region Implementation of IFormulaEditControl
	int IFormulaEditControl.SelectionLength {get {return this.SelectionLength;}}
	void IFormulaEditControl.HighlightRange(int start, int length) {}
	void IFormulaEditControl.Select(int start, int length) 
	{
	    this.Select(start, length);
	}

	void IFormulaEditControl.SetFormulaEditInfo(FormulaEditInfo a_editInfo) 
	{
		this.SetFormulaEditInfo(a_editInfo);
	}

	#endregion
}
