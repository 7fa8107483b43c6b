/*
 * Adapts the designer form to the IDesignerForm, IInvokeTarget and IFocusTarget contracts, mostly
 * by forwarding to base Form members or to the form's own members. Undo and redo menu and toolbar
 * state is refreshed lazily: ValidateUndo does work only while _undoCommandInvalid is set, and
 * clears it. InitializeHighDpi swaps four menu items for HighDpiToolStripMenuItem instances
 * through ReplaceMenuItem. HandleWorkbookEvent turns workbook change events into command and
 * window invalidation, validation, status and recent-file updates.
 */
using SpreadsheetGear.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms;

public partial class WorkbookDesigner : Form, IDesignerForm, IDesignerWindowHost, IInvokeTarget, IFocusTarget
{
	/// <summary>
	/// BeginInvoke needs a window handle, so invoking is reported as possible only once the handle
	/// exists.
	/// </summary>
	private bool CanInvoke => base.IsHandleCreated;

	bool IInvokeTarget.InvokeRequired => base.InvokeRequired;

	/// <summary>
	/// Repeated calls do nothing until the flag is set again.
	/// </summary>
	internal void ValidateUndo()
	{
		if (!_undoCommandInvalid)
		{
			return;
		}
		// The flag is cleared before CommandManager is read.
		_undoCommandInvalid = false;
		CommandManager commandManager = CommandManager;
		((ToolStripItem)editRedoMenuItem).Enabled = commandManager.RedoEnabled;
		((ToolStripItem)editRedoMenuItem).Text = commandManager.RedoDisplayText;
		((ToolStripItem)editUndoMenuItem).Enabled = commandManager.UndoEnabled;
		((ToolStripItem)editUndoMenuItem).Text = commandManager.UndoDisplayText;
		((ToolStripItem)redoToolStripButton).Enabled = commandManager.RedoEnabled;
		((ToolStripItem)undoToolStripButton).Enabled = commandManager.UndoEnabled;
	}

	/// <summary>
	/// Each field is reassigned because ReplaceMenuItem disposes the item it is given, so the field
	/// would otherwise keep a disposed item.
	/// </summary>
	private void InitializeHighDpi()
	{
		viewFormulaBarMenuItem = ReplaceMenuItem(viewMenu, viewFormulaBarMenuItem, ViewFormulaBar_Click);
		viewStatusBarMenuItem = ReplaceMenuItem(viewMenu, viewStatusBarMenuItem, ViewStatusStrip_Click);
		viewToolbarStandardMenuItem = ReplaceMenuItem(viewToolbarsMenu, viewToolbarStandardMenuItem, ViewToolStripStandard_Click);
		dataFilterMenuItem = ReplaceMenuItem(dataFilterMenu, dataFilterMenuItem, DataFilter_Click);
	}

	/// <summary>
	/// Only the name, text, check state and the given click handler carry over to the new item.
	/// </summary>
	private ToolStripMenuItem ReplaceMenuItem(ToolStripMenuItem parent, ToolStripMenuItem menuItem, EventHandler clickHandler)
	{
		ToolStripItemCollection dropDownItems = ((ToolStripDropDownItem)parent).DropDownItems;
		// The position is read before removal so the replacement goes back into the same slot; an
		// item at index 2 is reinserted at index 2.
		int index = dropDownItems.IndexOf(menuItem);
		string name = ((ToolStripItem)menuItem).Name;
		string text = ((ToolStripItem)menuItem).Text;
		// The check state is read before the old item is disposed.
		bool[] array = new bool[1] { menuItem.Checked };
		dropDownItems.Remove(menuItem);
		((Component)(object)menuItem).Dispose();
		menuItem = new HighDpiToolStripMenuItem();
		// SetMenuItemChecked is used so that an item implementing ICheckableMenuItem gets the
		// state through that interface.
		SetMenuItemChecked(menuItem, array[0]);
		((ToolStripItem)menuItem).Name = name;
		((ToolStripItem)menuItem).Text = text;
		((ToolStripItem)menuItem).Click += clickHandler;
		dropDownItems.Insert(index, menuItem);
		return menuItem;
	}

	/// <summary>
	/// The ICheckableMenuItem state takes precedence over the base ToolStripMenuItem.Checked.
	/// </summary>
	private bool IsMenuItemChecked(ToolStripMenuItem menuItem)
	{
		if (menuItem is ICheckableMenuItem checkable)
		{
			return checkable.Checked;
		}
		return menuItem.Checked;
	}

	private void SetMenuItemChecked(ToolStripMenuItem menuItem, bool b)
	{
		if (menuItem is ICheckableMenuItem checkable)
		{
			checkable.Checked = b;
		}
		else if (menuItem.Checked != b)
		{
			menuItem.Checked = b;
		}
	}

	bool IFocusTarget.ContainsFocus()
	{
		return base.ContainsFocus;
	}

	bool IFocusTarget.Focused()
	{
		return base.Focused;
	}

	LayoutSize IFocusTarget.Size()
	{
		return new LayoutSize(base.Width, base.Height);
	}

	void IFocusTarget.Size(LayoutSize value)
	{
		// The casts drop any fraction, so a width of 100.7 becomes 100.
		base.Size = new Size((int)value.Width, (int)value.Height);
	}

	bool IInvokeTarget.CanInvoke()
	{
		return CanInvoke;
	}

	void IInvokeTarget.BeginInvoke(Delegate method, object[] args)
	{
		base.BeginInvoke(method, args);
	}

	void IFocusTarget.Focus()
	{
		Focus();
	}

	private CellValidator GetActiveValidator()
	{
		return ActiveValidator;
	}

	private DesignerWindow GetActiveWindow()
	{
		return ActiveWindow;
	}

	private WorkbookViewControl GetActiveWorkbookView()
	{
		return ActiveWorkbookView;
	}

	private ControlType GetControlType()
	{
		return ControlType;
	}

	void IDesignerForm.ControlType(ControlType value)
	{
		ControlType = value;
	}

	private DialogManagerCallback GetDialogManager()
	{
		return DialogManagerDelegate;
	}

	private DesignerUIManager GetUIManager()
	{
		return UIManager;
	}

	private FormWindowState GetWindowState()
	{
		return base.WindowState;
	}

	void IDesignerForm.WindowState(FormWindowState value)
	{
		base.WindowState = value;
	}

	void IDesignerForm.Activate(WorkbookViewControl workbookView)
	{
		Activate(workbookView);
	}

	/// <summary>
	/// The start-up workbook is closed only if it is still in the workbook set and unmodified. The
	/// field is cleared either way, so later calls do nothing.
	/// </summary>
	private void ReleaseStartUpWorkbook()
	{
		if (_startUpWorkbook != null)
		{
			GetLock();
			try
			{
				if (Workbooks.Contains(_startUpWorkbook) && !_startUpWorkbook.IsModified)
				{
					CommandRunner.Execute<bool>(UIManager.CloseWorkbook(_startUpWorkbook));
				}
				_startUpWorkbook = null;
			}
			finally
			{
				// The lock is released even if closing the workbook throws.
				ReleaseLock();
			}
		}
	}

	private List<DesignerWindow> GetWindowList()
	{
		return GetWindows();
	}

	private void InvalidateUndoState()
	{
		InvalidateUndo();
	}

	void IDesignerForm.LayoutMdi(MdiLayout state)
	{
		base.LayoutMdi(state);
	}

	private void CreateNewWindow()
	{
		NewWindow();
	}

	void IDesignerForm.NewWorkbook(string filename)
	{
		NewWorkbook(filename);
	}

	void IDesignerForm.RemoveRecentFile(string filename)
	{
		RecentFileList.Remove(filename);
	}

	void IDesignerForm.StatusInfoChanged(string status)
	{
		StatusInfoChange(status);
	}

	/// <summary>
	/// Event types not listed in the switch are ignored.
	/// </summary>
	void IDesignerForm.HandleWorkbookEvent(object sender, WorkbookChangedEventArgs e)
	{
		switch (e.EventType)
		{
		case WorkbookEventType.SelectionChange:
			// A selection change also affects the windows, so both commands and windows are
			// invalidated.
			InvalidateCommands();
			InvalidateWindows();
			break;
		case WorkbookEventType.ActiveCellChange:
		case WorkbookEventType.ActiveSheetChange:
		case WorkbookEventType.ExternalCondition:
		case WorkbookEventType.ModifiedChange:
		case WorkbookEventType.RecalculateAll:
		case WorkbookEventType.RecalculateSheet:
		case WorkbookEventType.RecalculateSheetProgress:
			InvalidateCommands();
			break;
		// At the start of a change, windows and toolbar commands are validated right away instead
		// of being invalidated.
		case WorkbookEventType.ChangeStart:
			ValidateWindows();
			ValidateToolbarCommands();
			// Menu commands are validated only while at least one menu is open.
			if (_menuOpenedCount > 0)
			{
				ValidateMenuCommands();
			}
			StatusInfoChange(((InternalWorkbookSet)ActiveWorkbookSet).ToolbarInfo);
			break;
		case WorkbookEventType.Save:
			// On Save, the recent-file list is updated only when the workbook has a full name,
			// whereas UriOpen updates it unconditionally.
			if (IWorkbookExtension.HasFullName(e.Workbook))
			{
				RecentFileList.Update(e.Workbook.FullName);
			}
			InvalidateWindows();
			break;
		case WorkbookEventType.CutCopy:
			InvalidateWindows();
			break;
		case WorkbookEventType.UriOpen:
			RecentFileList.Update(e.Workbook.FullName);
			InvalidateWindows();
			InvalidateCommands();
			break;
		case WorkbookEventType.NameChange:
		case WorkbookEventType.ShapeChange:
		case WorkbookEventType.ShapeSelectionChange:
		case WorkbookEventType.CommentChange:
		case WorkbookEventType.ProtectionChange:
		case WorkbookEventType.OptionsChange:
			InvalidateCommands();
			break;
		}
	}

	private void ValidateUndoState()
	{
		ValidateUndo();
	}

	private void ValidateWindowState()
	{
		ValidateWindows();
	}

	protected override void Dispose(bool disposing)
	{
		// The designer components are disposed only when disposing is true and the container
		// exists; base.Dispose always runs.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
