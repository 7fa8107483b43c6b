/*
 * Turns the designer window's menu and toolbar clicks into work on the active workbook. Each click
 * either builds a command and runs it through CommandManager, opens a dialog or explorer through
 * UIManager, or hands an action to the active view through WithUIJobAndLock. Handlers that change
 * window or sheet state directly, or reload settings, wrap that work in GetLock and ReleaseLock
 * inside try/finally, so the lock is released even when the work throws. The form lifecycle
 * handlers load files and settings when the form loads and is shown, and save settings when it
 * closes; closing can be cancelled one workbook at a time. The Window menu is rebuilt each time it
 * opens, and the DPI handlers take a snapshot of the MDI children before scaling and resize the
 * toolbar icons afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
namespace SpreadsheetGear.Windows.Forms
{
	/// <summary>
	/// This class can be used to create a custom Workbook Designer.
	/// </summary>
	public partial class WorkbookDesigner : Form, 壡, 짝, 쪧, 쭱 {
		/// <summary>
		/// The four print-title handlers build the same command type. The last argument is true in
		/// both row handlers and false in both column handlers, and the Clear handlers pass an
		/// empty string where the Set handlers pass the range from 쵪().
		/// </summary>
		private void SetPrintTitleRows_Click(object sender, EventArgs e) {
			this.Execute(new ィ.쇹(this.ActiveValidator.왐(), this.ActiveValidator.쵪(), true));
		}
		private void ClearPrintTitleRows_Click(object sender, EventArgs e) {
			this.Execute(new ィ.쇹(this.ActiveValidator.왐(), "", true));
		}
		private void SetPrintTitleCols_Click(object sender, EventArgs e) {
			this.Execute(new ィ.쇹(this.ActiveValidator.왐(), this.ActiveValidator.쵪(), false));
		}
		private void ClearPrintTitleCols_Click(object sender, EventArgs e) {
			this.Execute(new ィ.쇹(this.ActiveValidator.왐(), "", false));
		}
		/// <summary>
		/// The preview and print handlers differ only in the PrintWhat scope they pass to the
		/// active view; the Print calls also pass true as a second argument.
		/// </summary>
		private void PrintPreviewSelection_Click(object sender, EventArgs e) { this.ActiveWorkbookView.PrintPreview(SpreadsheetGear.Printing.PrintWhat.Selection); }
		private void PrintPreviewSheet_Click(object sender, EventArgs e) { this.ActiveWorkbookView.PrintPreview(SpreadsheetGear.Printing.PrintWhat.Sheets); }
		private void PrintPreviewWorkbook_Click(object sender, EventArgs e) { this.ActiveWorkbookView.PrintPreview(SpreadsheetGear.Printing.PrintWhat.Workbook); }
		private void PrintSelection_Click(object sender, EventArgs e) { this.ActiveWorkbookView.Print(SpreadsheetGear.Printing.PrintWhat.Selection, true); }
		private void PrintSheet_Click(object sender, EventArgs e) { this.ActiveWorkbookView.Print(SpreadsheetGear.Printing.PrintWhat.Sheets, true); }
		private void PrintWorkbook_Click(object sender, EventArgs e) { this.ActiveWorkbookView.Print(SpreadsheetGear.Printing.PrintWhat.Workbook, true); }
		/// <summary>
		/// Each recent-file menu item must carry its path as a string in Tag. A Tag of another type
		/// makes the cast throw, and a null Tag reaches NewWorkbook as a null path.
		/// </summary>
		private void RecentFile_Click(object sender, EventArgs e) { string path = (string)((ToolStripMenuItem)sender).Tag; this.NewWorkbook(path); }
		private void Exit_Click(object sender, EventArgs e) { this.Close(); }
		/// <summary>
		/// Undo and Redo act on the same CommandManager that Execute sends every command through.
		/// </summary>
		private void Undo_Click(object sender, EventArgs e) { this.CommandManager.Undo(); }
		private void Redo_Click(object sender, EventArgs e) { this.CommandManager.Redo(); }
		private void Cut_Click(object sender, EventArgs e) { this.ActiveWorkbookView.Cut(); }
		private void Copy_Click(object sender, EventArgs e) { this.ActiveWorkbookView.Copy(); }
		private void Paste_Click(object sender, EventArgs e) { this.ActiveWorkbookView.Paste(); }
		/// <summary>
		/// The Type overload of ShowDialog passes the dialog type and this form to UIManager, which
		/// creates the dialog.
		/// </summary>
		private void PasteSpecial_Click(object sender, EventArgs e) { this.ShowDialog(typeof(RENNOTIA.Windows.Forms.PasteSpecialDialog)); }
		/// <summary>
		/// Each Fill direction is its own RangeCommands type, built from the range returned by 쵪().
		/// </summary>
		private void FillDown_Click(object sender, EventArgs e) {
			this.Execute(new RangeCommands.엫(this.ActiveValidator.쵪()));
		}
		private void FillRight_Click(object sender, EventArgs e) {
			this.Execute(new RangeCommands.욵(this.ActiveValidator.쵪()));
		}
		private void FillUp_Click(object sender, EventArgs e) {
			this.Execute(new RangeCommands.윚(this.ActiveValidator.쵪()));
		}
		private void FillLeft_Click(object sender, EventArgs e) {
			this.Execute(new RangeCommands.왐(this.ActiveValidator.쵪()));
		}
		private void FillDataSeries_Click(object sender, EventArgs e) { this.ShowDialog(typeof(RENNOTIA.Windows.Forms.DataSeriesDialog)); }
		/// <summary>
		/// Clear All runs through WithUIJobAndLock, so nothing happens when there is no active
		/// view. Clear Contents and Clear Formats instead execute library-created commands straight
		/// away.
		/// </summary>
		private void ClearAll_Click(object sender, EventArgs e) {
			this.WithUIJobAndLock(this.DispatchSelectionState);
		}
		private void ClearContents_Click(object sender, EventArgs e) { this.Execute(this.CommandManager.CreateCommandClearContents(this.ActiveValidator.쵪())); }
		private void ClearFormats_Click(object sender, EventArgs e) { this.Execute(this.CommandManager.CreateCommandClearFormats(this.ActiveValidator.쵪())); }
		private void ClearComments_Click(object sender, EventArgs e) {
			this.WithUIJobAndLock(this.DispatchSelectionInfo);
		}
		/// <summary>
		/// The same sheet is passed as both the first and the second argument of the copy command.
		/// </summary>
		private void CopySheet_Click(object sender, EventArgs e) { ISheet sheet = this.ActiveValidator.줓(); this.Execute(new SheetCommands.샊(sheet, sheet, false)); }
		private void Delete_Click(object sender, EventArgs e) {
			this.WithUIJobAndLock(this.DispatchSelectionWithSender);
		}
		private void DeleteSheet_Click(object sender, EventArgs e) { this.Execute(new SheetCommands.섯(this.ActiveValidator.줓())); }
		/// <summary>
		/// Find and Replace open the same dialog type and then call different members on it. The
		/// result is cast through object to 叀, so any other type throws InvalidCastException.
		/// </summary>
		private void Find_Click(object sender, EventArgs e) {
			((叀)(object)this.ShowDialog(typeof(RENNOTIA.Windows.Forms.FindReplaceDialog))).샊();
		}
		private void Replace_Click(object sender, EventArgs e) { ((叀)(object)this.ShowDialog(typeof(RENNOTIA.Windows.Forms.FindReplaceDialog))).섯(); }
		private void GoTo_Click(object sender, EventArgs e) { this.ShowDialog(typeof(RENNOTIA.Windows.Forms.GotoDialog)); }
		private void WorkbookExplorer_Click(object sender, EventArgs e) { this.ShowDialog(typeof(WorkbookExplorer)); }
		/// <summary>
		/// When the validator check is true, the range explorer opens with "Font" as the control to
		/// focus; otherwise it is opened plainly by type.
		/// </summary>
		private void RangeExplorer_Click(object sender, EventArgs e) {
			if (this.ActiveValidator.__n8cd8e4e9b021aaf3e05ed1ad())
				this.ShowRangeExplorer("Font", null, false, false);
			else
				this.ShowDialog(typeof(RangeExplorer));
		}
		private void ChartExplorer_Click(object sender, EventArgs e) { this.ShowDialog(typeof(ChartExplorer)); }
		/// <summary>
		/// Works like RangeExplorer_Click, but for shapes, using the shape explorer.
		/// </summary>
		private void ShapeExplorer_Click(object sender, EventArgs e) {
			if (this.ActiveValidator.__n0814eec41e8e47536e53d1c1())
				this.ShowShapeExplorer("Font", null, false, false);
			else
				this.ShowDialog(typeof(ShapeExplorer));
		}
		/// <summary>
		/// These toggles only flip the Display properties; what showing or hiding involves happens
		/// in those setters.
		/// </summary>
		private void ViewToolStripStandard_Click(object sender, EventArgs e) { this.DisplayToolStripStandard = !this.DisplayToolStripStandard; }
		private void ViewFormulaBar_Click(object sender, EventArgs e) { this.DisplayFormulaBar = !this.DisplayFormulaBar; }
		private void ViewStatusStrip_Click(object sender, EventArgs e) { this.DisplayStatusStrip = !this.DisplayStatusStrip; }
		/// <summary>
		/// The string names the control in the workbook explorer that should get focus, here the
		/// zoom control.
		/// </summary>
		private void ViewZoom_Click(object sender, EventArgs e) { this.ShowWorkbookExplorer(this.ActiveValidator.줓(), "numericUpDownZoom", false, false); }
		private void InsertCells_Click(object sender, EventArgs e) { this.ShowDialog(typeof(RENNOTIA.Windows.Forms.InsertCellsDialog)); }
		/// <summary>
		/// The insert command is created for the whole rows covering the range, while the original
		/// range is kept for ReselectRange.
		/// </summary>
		private void InsertRows_Click(object sender, EventArgs e) {
			IRange range = this.ActiveValidator.쵪();
			SpreadsheetGear.Commands.CommandRange.Insert command = (SpreadsheetGear.Commands.CommandRange.Insert)this.CommandManager.CreateCommandInsert(range.EntireRow);
			// The cast to Insert and the null check guard the ReselectRange assignment; the
			// command is executed in either case.
			if (command != null)
				command.ReselectRange = range;
			this.Execute(command);
		}
		private void InsertColumns_Click(object sender, EventArgs e) {
			IRange range = this.ActiveValidator.쵪();
			SpreadsheetGear.Commands.CommandRange.Insert command = (SpreadsheetGear.Commands.CommandRange.Insert)this.CommandManager.CreateCommandInsert(range.EntireColumn);
			if (command != null)
				command.ReselectRange = range;
			this.Execute(command);
		}
		private void InsertWorksheet_Click(object sender, EventArgs e) {
			this.Execute(new InsertCommands.쇹(this.ActiveValidator.윚(), this.ActiveValidator.줓()));
		}
		private void InsertChartSheet_Click(object sender, EventArgs e) {
			// The chart sheet command gets the workbook and sheet values used by the worksheet
			// insert, plus the range from 쵪() and a fixed ChartType.
			this.Execute(new InsertCommands.솔(this.ActiveValidator.윚(), this.ActiveValidator.줓(), this.ActiveValidator.쵪(), (SpreadsheetGear.Charts.ChartType)16));
		}
		private void InsertChart_Click(object sender, EventArgs e) {
			// The delegate receives the UI job created by the view. It reads a range from the
			// view, asks SelectionManager for a runner bound to that job and range, and gives both
			// to CommandRunner.
			this.WithUIJobAndLock(delegate(쨯 uiJob) {
				IRange selection = this.ActiveWorkbookView.__n932882536b75e578519126db().旦(鱫.샊.쉞);
				CommandRunner.샊(uiJob, this.SelectionManager.샊(uiJob, selection));
			});
		}
		private void PageBreak_Click(object sender, EventArgs e) {
			// Page breaks take three values from the validator in a fixed order; the command's
			// meaning for them is defined by ィ.섯.
			this.Execute(new ィ.섯(this.ActiveValidator.왐(), this.ActiveValidator.ⶎ(), this.ActiveValidator.탷()));
		}
		/// <summary>
		/// The explorer opens on the Names collection with expand set to true, and a new name is
		/// then added. The result must be a WorkbookExplorer, because the as cast gives null for
		/// any other type and the call would then throw.
		/// </summary>
		private void DefinedNameSheet_Click(object sender, EventArgs e) { (this.ShowWorkbookExplorer(this.ActiveValidator.왐().Names, null, true, false) as WorkbookExplorer).AddDefinedName(); }
		private void DefinedNameWorkbook_Click(object sender, EventArgs e) { (this.ShowWorkbookExplorer(this.ActiveValidator.윚().Names, null, true, false) as WorkbookExplorer).AddDefinedName(); }

		/// <summary>
		/// All UI-job dispatches go through this helper. When there is no active view, the action
		/// is skipped without any signal. Otherwise it goes to the view's 퓩 with 쨯.샊.혥, the same
		/// value that Form_Activated and Form_MDIChildActivate pass to UIManager.
		/// </summary>
		private void WithUIJobAndLock(Action<쨯> action) {
			奆 view = this.ActiveWorkbookView;
			if (view != null)
				view.퓩(쨯.샊.혥, action);
		}

		private void InsertComment_Click(object sender, EventArgs e) { this.WithUIJobAndLock(this.DispatchSelectionMode); }
		/// <summary>
		/// One JobState is shared by every pass of the loop, and each pass gets a fresh
		/// FileSelectionJob holding the newly chosen file name.
		/// </summary>
		private void InsertPicture_Click(object sender, EventArgs e) {
			// Watch for the possibility that we fail to insert the picture...
			JobState state = new JobState();
			state.Designer = this;
			state.finished = false;
			do {
				FileSelectionJob job = new FileSelectionJob();
				job.State = state;
				job.filename = 膄.샊();
				// A null file name from 膄.샊() is the only exit that does not depend on the job.
				// With no active view, RunFileSelection never runs, so only this null ends the
				// loop.
				if (job.filename == null)
					break;
				this.WithUIJobAndLock(job.RunFileSelection);
			}
			while (!state.finished);
		}
		private void InsertTextBox_Click(object sender, EventArgs e) { this.WithUIJobAndLock(this.DispatchSelectionKind); }
		private void InsertFormControlButton_Click(object sender, EventArgs e) { this.WithUIJobAndLock(this.DispatchFormControlTypeOne); }
		private void InsertFormControlCheckBox_Click(object sender, EventArgs e) { this.WithUIJobAndLock(this.DispatchFormControlTypeTwo); }
		private void InsertFormControlComboBox_Click(object sender, EventArgs e) { this.WithUIJobAndLock(this.DispatchFormControlTypeThree); }
		private void InsertFormControlGroupBox_Click(object sender, EventArgs e) { this.WithUIJobAndLock(this.DispatchFormControlTypeFive); }
		private void InsertFormControlLabel_Click(object sender, EventArgs e) { this.WithUIJobAndLock(this.DispatchFormControlTypeSix); }
		private void InsertFormControlListBox_Click(object sender, EventArgs e) { this.WithUIJobAndLock(this.DispatchFormControlTypeSeven); }
		private void InsertFormControlOptionButton_Click(object sender, EventArgs e) { this.WithUIJobAndLock(this.DispatchFormControlTypeEight); }
		private void InsertFormControlScrollBar_Click(object sender, EventArgs e) { this.WithUIJobAndLock(this.DispatchFormControlTypeNine); }
		private void InsertFormControlSpinner_Click(object sender, EventArgs e) { this.WithUIJobAndLock(this.DispatchFormControlTypeTen); }
		private void InsertAutoShape_Click(object sender, EventArgs e) {
			// The context carries the designer and the dialog so that RunDialogSelection can reach
			// both when it later runs under the UI job.
			AutoShapeContext context = new AutoShapeContext();
			context.Designer = this;
			context.Dialog = new AutoShapeDialog(this.ActiveWorkbookSet);
			// Because && short-circuits, 솔() is checked only after the dialog returns OK; both
			// must succeed before the job is dispatched.
			if (this.ShowDialog(context.Dialog) == DialogResult.OK && context.Dialog.솔())
				this.WithUIJobAndLock(context.RunDialogSelection);
		}
		private void InsertLine_Click(object sender, EventArgs e) { this.WithUIJobAndLock(this.DispatchSelectionCount); }
		private void InsertHyperlink_Click(object sender, EventArgs e) {
			this.SelectionManager.솔((object)this);
		}
		private void FormatSelection_Click(object sender, EventArgs e) { this.SelectionManager.섯((object)this); }
		private void RowHeight_Click(object sender, EventArgs e) { this.ShowDialog(typeof(RENNOTIA.Windows.Forms.RowHeightDialog)); }
		/// <summary>
		/// Row and column AutoFit use different command types, each given 0d and true.
		/// </summary>
		private void RowAutoFit_Click(object sender, EventArgs e) { this.Execute(new RangeCommands.탷(this.ActiveValidator.쵪(), 0d, true)); }
		/// <summary>
		/// Hide and unhide share a command type per action; true selects rows and false selects
		/// columns, as the Col handlers below show.
		/// </summary>
		private void RowHide_Click(object sender, EventArgs e) { this.Execute(new RangeCommands.티(this.ActiveValidator.쵪(), true)); }
		private void RowUnhide_Click(object sender, EventArgs e) { this.Execute(new RangeCommands.퍕(this.ActiveValidator.쵪(), true)); }
		private void ColWidth_Click(object sender, EventArgs e) { this.ShowDialog(typeof(RENNOTIA.Windows.Forms.ColumnWidthDialog)); }
		private void ColAutoFit_Click(object sender, EventArgs e) { this.Execute(new RangeCommands.졉(this.ActiveValidator.쵪(), 0d, true)); }
		private void ColHide_Click(object sender, EventArgs e) { this.Execute(new RangeCommands.티(this.ActiveValidator.쵪(), false)); }
		private void ColUnhide_Click(object sender, EventArgs e) { this.Execute(new RangeCommands.퍕(this.ActiveValidator.쵪(), false)); }
		private void ColStandardWidth_Click(object sender, EventArgs e) { this.ShowDialog(typeof(RENNOTIA.Windows.Forms.StandardWidthDialog)); }
		private void SheetRename_Click(object sender, EventArgs e) { this.ShowWorkbookExplorer(this.ActiveValidator.줓(), null, false, true); }
		private void SheetHide_Click(object sender, EventArgs e) { this.Execute(new SheetCommands.쌨(this.ActiveValidator.줓(), SheetVisibility.Hidden)); }
		/// <summary>
		/// Unhiding does not execute a command directly; it opens the explorer on the object from
		/// Თ() with the hidden checkbox focused.
		/// </summary>
		private void SheetUnhide_Click(object sender, EventArgs e) { this.ShowWorkbookExplorer(this.ActiveValidator.Თ(), "checkBoxHidden", false, false); }
		private void FormatConditional_Click(object sender, EventArgs e) {
			this.ShowRangeExplorer("ConditionalFormats", null, true, false);
		}
		private void ProtectSheet_Click(object sender, EventArgs e) { this.ShowWorkbookExplorer(this.ActiveValidator.줓(), "checkBoxProtectContents", false, false); }
		private void ProtectWorkbook_Click(object sender, EventArgs e) { this.ShowWorkbookExplorer(this.ActiveValidator.윚(), "checkBoxProtectStructure", false, false); }
		private void ToolsCalcOptions_Click(object sender, EventArgs e) { this.ShowWorkbookExplorer(this.ActiveWorkbookSet, null, false, false); }
		private void ToolsWorkbookOptions_Click(object sender, EventArgs e) { this.ShowWorkbookExplorer(this.ActiveValidator.윚(), null, false, false); }
		private void ToolsSheetOptions_Click(object sender, EventArgs e) { this.ShowWorkbookExplorer(this.ActiveValidator.줓(), null, false, false); }
		private void ToolsOptions_Click(object sender, EventArgs e) {
			// The options object is passed to UIManager together with the OptionsDialog type. The
			// result is cast through object to Form, and settings are saved only when its
			// DialogResult is OK.
			䥾 options = 䥾.샊(this, null, false, false, false, true);
			if (((Form)(object)this.UIManager.샊(this, typeof(RENNOTIA.Windows.Forms.OptionsDialog), options)).DialogResult == DialogResult.OK)
				this.SaveSettings();
		}
		/// <summary>
		/// DialogManager is reset first, then the stored settings return to their defaults, and
		/// only after that are both setting groups reloaded under the lock, so the reload reads the
		/// default values.
		/// </summary>
		private void ToolsResetSettings_Click(object sender, EventArgs e) {
			this.DialogManager.싃();
			SpreadsheetGear.Windows.Forms.Properties.Settings.Default.Reset();
			this.GetLock();
			try {
				this.LoadSettings();
				this.LoadSettingsDesigner();
			}
			finally { this.ReleaseLock(); }
		}
		private void DataSort_Click(object sender, EventArgs e) { this.ShowDialog(typeof(RENNOTIA.Windows.Forms.SortExplorer)); }
		private void DataFilter_Click(object sender, EventArgs e) { this.Execute(new RangeCommands.쉞(this.ActiveValidator.쵪(), this.ActiveValidator.__nb1081f5e21f4abded9933bcf())); }
		/// <summary>
		/// Clear and Apply share one filter command type and differ only in the false or true flag.
		/// </summary>
		private void DataFilterClear_Click(object sender, EventArgs e) { this.Execute(new RangeCommands.싃(this.ActiveValidator.쵪(), false)); }
		private void DataFilterApply_Click(object sender, EventArgs e) { this.Execute(new RangeCommands.싃(this.ActiveValidator.쵪(), true)); }
		private void DataValidation_Click(object sender, EventArgs e) { this.ShowRangeExplorer("Validation", null, false, false); }
		private void DataGoalSeek_Click(object sender, EventArgs e) { this.ShowDialog(typeof(RENNOTIA.Windows.Forms.GoalSeekDialog)); }
		private void OutlineGroup_Click(object sender, EventArgs e) {
			// When both flags match (both true or both false), the group dialog decides. Otherwise
			// exactly one is true, and rows picks the direction: rows=true, cols=false runs the
			// command with true, while rows=false, cols=true runs it with false.
			bool rows = this.ActiveValidator.퀭(), cols = this.ActiveValidator.킒();
			if (cols == rows) this.ShowDialog(typeof(RENNOTIA.Windows.Forms.GroupDialog));
			else if (rows || cols) this.Execute(new RangeCommands.펺(this.ActiveValidator.쵪(), rows));
		}
		private void OutlineUngroup_Click(object sender, EventArgs e) {
			// Mirrors OutlineGroup_Click, but uses the ungroup dialog and the ungroup command.
			bool rows = this.ActiveValidator.퀭(), cols = this.ActiveValidator.킒();
			if (cols == rows) this.ShowDialog(typeof(RENNOTIA.Windows.Forms.UngroupDialog));
			else if (rows || cols) this.Execute(new RangeCommands.퐟(this.ActiveValidator.쵪(), rows));
		}
		private void OutlineShowDetail_Click(object sender, EventArgs e) {
		}
		private void OutlineHideDetail_Click(object sender, EventArgs e) {
		}
		private void OutlineClear_Click(object sender, EventArgs e) { this.Execute(new RangeCommands.쎍(this.ActiveValidator.쵪())); }
		private void OutlineSettings_Click(object sender, EventArgs e) { this.ShowWorkbookExplorer(this.ActiveValidator.왐().Outline, null, false, false); }

		private void NewWindow_Click(object sender, EventArgs e) { this.NewWindow(); }

		// This resets all Child Forms to Normal before doing the layout since they may be Minimized or Maximized which makes the layout not work.
		private void Cascade_Click(object sender, EventArgs e) { this.LayoutMdiCheckBorderStyles(); this.LayoutMdi(MdiLayout.Cascade); }

		// This resets all Child Forms to Normal before doing the layout since they may be Minimized or Maximized which makes the layout not work.
		private void TileVertical_Click(object sender, EventArgs e) { this.LayoutMdiCheckBorderStyles(); this.LayoutMdi(MdiLayout.TileVertical); }

		// This resets all Child Forms to Normal before doing the layout since they may be Minimized or Maximized which makes the layout not work.
		private void TileHorizontal_Click(object sender, EventArgs e) { this.LayoutMdiCheckBorderStyles(); this.LayoutMdi(MdiLayout.TileHorizontal); }
		/// <summary>
		/// Arrange Icons skips the border and state reset, so minimized children stay minimized.
		/// </summary>
		private void ArrangeIcons_Click(object sender, EventArgs e) { this.LayoutMdi(MdiLayout.ArrangeIcons); }

		// This resets all Child Forms to Normal before doing the layout since they may be Minimized or Maximized which makes the layout not work.
		private void LayoutMdiCheckBorderStyles() {
			// A child is changed only when its border style is not Sizable or it is maximized.
			// Sizable children in the normal or minimized state are left alone, and the state is
			// set to Normal before the border style changes.
			foreach (Form child in this.MdiChildren) if (child.FormBorderStyle != FormBorderStyle.Sizable || child.WindowState == FormWindowState.Maximized) { child.BringToFront(); child.WindowState = FormWindowState.Normal; child.FormBorderStyle = FormBorderStyle.Sizable; }
		}
		private void Split_Click(object sender, EventArgs e) {
			this.GetLock();
			try {
				// When this validator check is false, both split counts become zero and no
				// active-cell change is planned.
				bool sheetAndactiveCellDifferent = this.ActiveValidator.졉();
				int splitRows, splitCols;
				bool setActiveCell = false;
				IWorksheetWindowInfo wsOptions = this.ActiveValidator.엫();
				if (sheetAndactiveCellDifferent) {
					bool rowAbsolute, columnAbsolute;
					IRange selection = this.ActiveWorkbookView.__n932882536b75e578519126db().斁(out rowAbsolute, out columnAbsolute);
					// Splits are measured from the first visible row and column. For example, a
					// selection at row 10 with ScrollRow 4 gives SplitRows 6.
					splitRows = selection.Row - wsOptions.ScrollRow;
					splitCols = selection.Column - wsOptions.ScrollColumn;
					// When the selection is not the window's active cell, the last-pane activation
					// below is skipped.
					setActiveCell = !selection.Equals(wsOptions.ActiveCell);
				}
				else {
					splitRows = 0;
					splitCols = 0;
				}
				wsOptions.SplitRows = splitRows;
				wsOptions.SplitColumns = splitCols;
				if (!setActiveCell) {
					// The count check keeps Panes[count - 1] from indexing -1 when the window has
					// no panes.
					int count = wsOptions.Panes.Count;
					if (count > 0)
						wsOptions.Panes[count - 1].Activate();
				}
			}
			finally { this.ReleaseLock(); }
		}
		private void FreezePanes_Click(object sender, EventArgs e) {
			this.GetLock();
			try {
				bool freeze = this.ActiveValidator.__nc3a737dee125dba77527b4d1();
				IWorksheetWindowInfo windowInfo = this.ActiveValidator.엫();
				// The window info must also implement 찻; otherwise this cast throws before any
				// change is made.
				__na6a636709932d061242f45c2.찻 windowInfoSetFreeze = (__na6a636709932d061242f45c2.찻)windowInfo;
				if (freeze && this.ActiveValidator.졉()) {
					bool rowAbsolute, columnAbsolute;
					IRange selection = this.ActiveWorkbookView.__n932882536b75e578519126db().斁(out rowAbsolute, out columnAbsolute);
					int row = selection.Row;
					int column = selection.Column;
					// An absolute row or column turns that freeze coordinate into 0. For example,
					// a selection at row 5, column 2 with only columnAbsolute set calls 샊(5, 0,
					// true) and then scrolls to row 5, column 2.
					int freezeRowTopRow = rowAbsolute ? 0 : row;
					int freezeColLeftCol = columnAbsolute ? 0 : column;
					int scrollRow = row;
					int scrollColumn = column;
					windowInfoSetFreeze.샊(freezeRowTopRow, freezeColLeftCol, true);
					windowInfo.ScrollRow = scrollRow;
					windowInfo.ScrollColumn = scrollColumn;
				}
				else
					windowInfo.FreezePanes = freeze;
			}
			finally { this.ReleaseLock(); }
		}
		// Window Menu Items

		private void WindowMenu_Click(object sender, EventArgs e) {
			// Entries tagged with a Form switch straight to that window. The untagged "More
			// Windows..." entry opens the full window list and activates the choice when the user
			// confirms with OK.
			Form form = (sender as 铙).Tag as Form;
			if (form != null) {
				form.Activate();
				return;
			}
			WindowListDialog dlg = new WindowListDialog(this.ActiveWorkbookSet, this.MdiChildren, this.ActiveMdiChild);
			if (this.ShowDialog(dlg) == DialogResult.OK)
				dlg.솔().Activate();
		}
		
		// Help Menu Items

		private void HelpContents_Click(object sender, EventArgs e)
		{
		}

		private void HelpIndex_Click(object sender, EventArgs e)
		{
		}

		private void HelpSearch_Click(object sender, EventArgs e)
		{
		}

		private void HelpBuyNow_Click(object sender, EventArgs e) { 䞅.샊(); }
		// Details on this product.
		private void HelpAbout_Click(object sender, EventArgs e)
		{
			this.ShowDialog(new RENNOTIA.Windows.Forms.AboutDialog(this.ActiveWorkbookSet));
		}
		
		
		// Helper functions follow these Menu Items event handlers...

		private bool Execute(SpreadsheetGear.Commands.Command command) { return this.CommandManager.Execute(command); }
		/// <summary>
		/// The Type overload returns UIManager's 勶 result; callers that need a DialogResult pass a
		/// Form instance to the other overload instead.
		/// </summary>
		private 勶 ShowDialog(Type type) { return this.UIManager.샊(this, type); }
		private DialogResult ShowDialog(Form dlg) { return 膄.샊(this.UIManager, this, dlg); }

		/// <summary>
		/// The explorer helpers use as, so when UIManager returns a different form type the result
		/// is null. Callers that ignore the result are unaffected.
		/// </summary>
		private RangeExplorer ShowRangeExplorer(object obj, string focusControlName, bool expand, bool edit) {
			return this.UIManager.솔(this, obj, focusControlName, expand, edit) as RangeExplorer;
		}
		private ShapeExplorer ShowShapeExplorer(object obj, string focusControlName, bool expand, bool edit) {
			return this.UIManager.섯(this, obj, focusControlName, expand, edit) as ShapeExplorer;
		}
		private WorkbookExplorer ShowWorkbookExplorer(object obj, string focusControlName, bool expand, bool edit) {
			return this.UIManager.샊(this, obj, focusControlName, expand, edit) as WorkbookExplorer;
		}

		private void Form_Load(object sender, EventArgs e) {
			// The loaded flag is set before any other step, and the windows are validated under
			// the lock before settings are applied.
			this._formLoaded = true;
			this.GetLock();
			try { this.ValidateWindows(); }
			finally { this.ReleaseLock(); }

			// When UseDesignToolsServer is set, the form is forced to the Normal state and
			// activated before the designer settings are loaded.
			if (SpreadsheetGear.Windows.Forms.Properties.Settings.UseDesignToolsServer) {
				// Just in case it got set as if minimized...
				this.WindowState = FormWindowState.Normal;
				this.Activate();
			}
			this.LoadSettingsDesigner();
		}

		private void Form_Shown(object sender, EventArgs e) {
			// Files load before the designer forms are restored, and the toolbar and undo state
			// are validated only after both steps.
			this._formShown = true;
			this.LoadFiles();
			// Use doevents here to allow the designer to paint.  Otherwise, app will be blank while the workbook loads.
			Application.DoEvents();
			this.LoadSettingsDesignerForms();
			this.GetLock();
			try { this.ValidateWindows(); this.ValidateToolbarCommands(); this.ValidateUndo(); }
			finally { this.ReleaseLock(); }
		}
		private void Form_Closing(object sender, FormClosingEventArgs e) {
			// A close already cancelled by another handler is left untouched, and nothing is
			// saved.
			if (e.Cancel)
				return;
			// The open designer forms are recorded before any workbook is checked, so they are
			// stored even if the close is then cancelled.
			SpreadsheetGear.Windows.Forms.Properties.Settings.Default.WorkbookDesignerForms = 膄.샊(this.DialogManager.쉞());
			if (this.UIManager.촅()) {
				this.GetLock();
				try {
					List<IWorkbook> workbooks = this.GetWorkbooks();
					for (int i = 0; i < workbooks.Count; i++) {
						IWorkbook workbook = workbooks[i];
						// Only a modified workbook has 쏲() called on its first window before its
						// close check runs.
						if (workbook.IsModified)
							this.GetFirstWindow(workbook).쏲();

						// The first workbook whose check returns false cancels the close. The
						// remaining workbooks are not checked, and the finally block still
						// releases the lock.
						if (!CommandRunner.샊<bool>(this.UIManager.샊(workbook))) {
							e.Cancel = true;
							return;
						}
					}
				}
				finally { this.ReleaseLock(); }
			}
		}
		private void Form_Closed(object sender, FormClosedEventArgs e) {
			// The UIManager link is cleared with a null before the settings are saved.
			this.UIManager.샊((壡)null);
			this.SaveSettings();
			膄.샊((Form)this);
		}
		private void Form_SizeChanged(object sender, EventArgs e) {
			// The size is stored only in the Normal state and after the components are
			// initialized, and it passes through 膄.샊 first.
			if (this.WindowState == FormWindowState.Normal && IsInitializedComponent) {
				Size size = 膄.샊(this, this.Size);
				SpreadsheetGear.Windows.Forms.Properties.Settings.Default.WorkbookDesignerSize = size;
			}
		}
		// When restored to Normal always store the location.  If Maximized or Minimized we won't store it.
		private void Form_LocationChanged(object sender, EventArgs e) {
			if (this.WindowState == FormWindowState.Normal)
				SpreadsheetGear.Windows.Forms.Properties.Settings.Default.WorkbookDesignerLocation = this.Location;
		}
		// Just in case we still have no active MDI child, and there are subordinate windows available, lets make one active
		private void Form_Activated(object sender, EventArgs e) {
			if (this.ActiveMdiChild == null && this.MdiChildren.Length != 0)
				this.MdiChildren[0].Activate();
			// Every activation queues DispatchUIViewUpdate through UIManager, while switching MDI
			// children queues DispatchUIViewRefresh.
			this.UIManager.샊(쨯.샊.혥, new Action<쨯>(this.DispatchUIViewUpdate));
		}

		private void Form_MDIChildActivate(object sender, EventArgs e) { this.UIManager.샊(쨯.샊.혥, new Action<쨯>(this.DispatchUIViewRefresh)); }

		// Keep track of how many menus are open.
		private void MainMenuItem_Closed(object sender, EventArgs e) { this._menuOpenedCount--; }
		/// <summary>
		/// Opening and closing change the open-menu count by one each; opening also passes the
		/// drop-down items to 膄.솔.
		/// </summary>
		private void MainMenuItem_Opened(object sender, EventArgs e) { this._menuOpenedCount++; 膄.솔(((ToolStripMenuItem)sender).DropDown.Items); }

		// Called whenever a main menu is opened.
		private void MainMenuItem_Opening(object sender, EventArgs e) {
			this.GetLock();
			try {
				this.ValidateMenuCommands();
			}
			finally { this.ReleaseLock(); }
			
			// The recent-file list gets the negation of 쏲() from UIManager, which must also
			// implement 툦 for this cast to succeed.
			this.RecentFileList.샊(!((툦)this.UIManager).쏲());
			if (sender == this.windowsMenu) {
				// Remove any extra menus, keeping 9 first.
				ToolStripItemCollection items = this.windowsMenu.DropDownItems;
				while (items.Count > 9)
					items.RemoveAt(items.Count - 1);
				// Add a menu item for each open window, 9 at most, followed by a "More Windows..." item.
				Form[] forms = this.MdiChildren;
				int formsLength = forms.Length;
				// With no MDI children, no separator or window entries are added.
				if (formsLength > 0) {
					Form activeChild = this.ActiveMdiChild;
					const int selectionsPerDlg = 9;
					items.Add(new ToolStripSeparator());
					for (int i = 0; i < formsLength; i++) {
						铙 menu = new 铙();
						menu.Name = "windowsChildMenuItem" + (i + 1).ToString();
						if (i < selectionsPerDlg) {
							Form child;
							// The ninth slot goes to the active child if it has not appeared yet,
							// so the active window is always listed. For example, with 12 children
							// and forms[11] active, the entries are forms[0] through forms[7] plus
							// forms[11], then "More Windows...".
							if (activeChild != null && i == (selectionsPerDlg - 1))
								child = activeChild;
							else
								child = forms[i];
							if (child == activeChild) {
								SetMenuItemChecked(menu, true);
								// Clearing activeChild once it is checked keeps slot nine from
								// repeating it. For example, with forms[3] active, slot nine shows
								// forms[8].
								activeChild = null;
							}
							menu.Tag = child;
							// The & makes the one-based number the entry's access key.
							menu.Text = "&" + (i + 1).ToString() + " " + child.Text;
						}
						else
							menu.Text = "&More Windows...";

						menu.Click += new EventHandler(this.WindowMenu_Click);
						items.Add(menu);
						if (menu.Tag == null) // End of the list...
							break;
					}
				}
			}
		}

		private void MdiClient_DpiChangedBeforeParent(object sender, EventArgs e) {
			// The snapshot is taken only while _mdiChildBounds is null, so a later call keeps the
			// first saved client size, child bounds and maximized child.
			if (this._mdiChildBounds == null) {
				this._mdiClientOldSize = this.MdiClient.ClientRectangle.Size;
				Form[] children = this.MdiChildren;
				this._mdiChildBounds = new Rectangle[children.Length];
				for (int i = 0; i < children.Length; i++) {
					Form child = children[i];
					this._mdiChildBounds[i] = child.Bounds;
					// For a maximized child, its restore bounds are kept through 꽈.샊(), apart from
					// its current bounds.
					if (child.WindowState == FormWindowState.Maximized) {
						this._mdiChildMaximized = (꽈)child;
						this._mdiChildMaximizedRestoreBounds = this._mdiChildMaximized.샊();
					}
				}
			}
			// Layout is suspended here and resumed in MdiClient_DpiChangedAfterParent, so the two
			// handlers must run as a pair.
			this.SuspendLayout();
		}

		private void MdiClient_DpiChangedAfterParent(object sender, EventArgs e) {
			// The icons are resized before layout resumes, so the resumed layout uses the new
			// size.
			this.ResizeToolStripIcons();
			this.ResumeLayout();
		}

		private void ResizeToolStripIcons() {
			// Both dimensions of the toolbar image size use the single value that 脟.솔(this).섯
			// derives from 16.
			int large = 脟.솔(this).섯(16);
			this.toolStripStandard.ImageScalingSize = new Size(large, large);
		}
	}
}
