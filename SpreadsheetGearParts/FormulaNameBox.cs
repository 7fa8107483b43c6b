/*
 * Combo box for the name field of the formula bar, which hands its focus and key events to the
 * owning FormulaBar. When the list drops down, it is filled with names from the UI manager unless
 * the bar is editing. A selection made as the list closes runs an asynchronous Goto with the
 * chosen text and the current Ctrl and Shift state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SpreadsheetGear.Windows.Forms;

class FormulaNameBox : ComboBox
{
	internal FormulaNameBox(FormulaBar a_formulaBar)
	{
		this.m_formulaBar = a_formulaBar;
	}

	protected override bool IsInputKey(Keys keyData)
	{
		// Tab is treated as an input key, so it reaches OnKeyDown and the formula bar instead of
		// moving focus.
		if (keyData == Keys.Tab)
			return true;
		return base.IsInputKey(keyData);
	}

	protected override void OnGotFocus(EventArgs e)
	{
		CodeHelpers.Ignore(this.FormulaBar2.CheckActivateWorkbookView());
		base.OnGotFocus(e);
	}

	protected override void OnKeyDown(KeyEventArgs e)
	{
		// The key data is converted to its core form, handed to the formula bar and then written
		// back. The base handler runs only if the bar left the key unhandled.
		KeyEventState keyData = NativeWrapperHelpers.GetCoreKeyData(e);
		this.FormulaBar2.HandleKeyDown(this, keyData, true);
		NativeWrapperHelpers.SetCoreKeyData(e, keyData);
		if (!e.Handled)
			base.OnKeyDown(e);
	}

	protected override void OnKeyUp(KeyEventArgs e)
	{
		KeyEventState keyData = NativeWrapperHelpers.GetCoreKeyData(e);
		FormulaBar2.HandleKeyUp(this, keyData, true);
		NativeWrapperHelpers.SetCoreKeyData(e, keyData);
		if (!e.Handled)
			base.OnKeyUp(e);
	}

	bool m_inDropDownClosed = false;
	protected override void OnDropDown(EventArgs e)
	{
		this.m_inDropDownClosed = false;
		base.OnDropDown(e);
		if (AreRefEditsAvailable())
		{
			this.Items.Clear();
			if (!IsEditing)
			{
				List<string> names = UIManager2.GetNames(false);
				this.Items.AddRange(names.ToArray());
				NativeWrapperHelpers.SetNames(this, names);
			}
		}
	}

	protected override void OnDropDownClosed(EventArgs e)
	{
		this.m_inDropDownClosed = true;
		base.OnDropDownClosed(e);
	}

	protected override void OnSelectedIndexChanged(System.EventArgs e)
	{
		base.OnSelectedIndexChanged(e);
		if (!AreRefEditsAvailable())
			return;

		// The flag is set in OnDropDownClosed and cleared at the next OnDropDown, so only a
		// selection change after the list closes triggers Goto.
		if (this.m_inDropDownClosed)
		{
			Keys modifierKeys = Control.ModifierKeys;
			KeyEventState keyData = new KeyEventState(CA_VirtualKeyCode.None, (modifierKeys & Keys.Control) != 0, false, (modifierKeys & Keys.Shift) != 0, false, false);
			UIManager2.ExecAsync(CA_CommandArgs.CommandType.Goto, delegate(CA_CommandArgs args)
			{
				CommandRunner.CheckNoError(args, FormulaBar2.GotoAsync(args, keyData, this.Text));
			});
		}
	}

	FormulaBar FormulaBar2 {get {return this.m_formulaBar;}}
	FormulaBar m_formulaBar;

	bool AreRefEditsAvailable() {return FormulaBar2.HasUIManager;}
	UIManager UIManager2 {get {return FormulaBar2.UIManager;}}
	bool IsEditing {get {return FormulaBar2.IsEditing;}}
}
