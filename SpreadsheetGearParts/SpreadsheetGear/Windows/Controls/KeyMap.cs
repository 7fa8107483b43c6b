/*
 * Handles keyboard input for the grid, turning keys into selection moves, scrolling, cell-edit
 * actions, format and fill commands, and dialogs. HandleKeyDownAsync routes each key code to one
 * handler and sets e.Handled to what that handler returns. Most handlers first give the base
 * KeyMapBase a chance, then end any cell edit; if the edit cannot end, they report the key as
 * handled without moving. From the active cell, the current selection range and the modifier keys
 * they compute a target row and column, honouring sheet protection through the navigator's
 * unlocked-cell searches. All selection changes go through SelectAsync, and every async call is
 * wrapped in AsyncHelper.Run with the same context.
 */
using System;
using System.Threading.Tasks;

using SpreadsheetGear;
using SpreadsheetGear.Commands;

namespace SpreadsheetGear.Windows.Controls
{
	internal abstract class KeyMap : KeyMapBase
	{
		/// <summary>
		/// The grid controller passed at construction. Every private accessor below reads through
		/// it at call time.
		/// </summary>
		private GridController grid;

		internal KeyMap(KeyMapHost host, GridController grid) : base(host)
		{
			this.grid = grid;
		}

		internal override async Task<bool> HandleShortcutKeyAsync(AsyncContext context, KeyEventData e)
		{
			bool handled = await AsyncHelper.Run(context, base.HandleShortcutKeyAsync(context, e));
			if (handled || e.Alt || !WorkbookView.AllowEditCommands)
			{
				return handled;
			}
			bool allowed;
			switch (e.KeyCode)
			{
			case KeyCode.B:
				allowed = e.Control && !e.Shift;
				if (allowed)
				{
					allowed = (await AsyncHelper.Run(context, GetCommandStateAsync(context))).CanFormat;
				}
				if (allowed)
				{
					EditCommands.FontCommand boldCommand = new EditCommands.FontCommand(SelectionRange);
					// The new bold state is the opposite of the active cell's, applied to the
					// whole selection. If the active cell is bold, the entire selection becomes
					// not bold, even where other cells were not bold.
					boldCommand.Font.Bold = !ActiveCellRange.Font.Bold;
					await AsyncHelper.Run(context, ExecuteCommandAsync(context, boldCommand, true));
					handled = true;
				}
				break;
			case KeyCode.I:
				allowed = e.Control && !e.Shift;
				if (allowed)
				{
					allowed = (await AsyncHelper.Run(context, GetCommandStateAsync(context))).CanFormat;
				}
				if (allowed)
				{
					EditCommands.FontCommand italicCommand = new EditCommands.FontCommand(SelectionRange);
					italicCommand.Font.Italic = !ActiveCellRange.Font.Italic;
					await AsyncHelper.Run(context, ExecuteCommandAsync(context, italicCommand, true));
					handled = true;
				}
				break;
			case KeyCode.U:
				allowed = e.Control && !e.Shift;
				if (allowed)
				{
					allowed = (await AsyncHelper.Run(context, GetCommandStateAsync(context))).CanFormat;
				}
				if (allowed)
				{
					EditCommands.FontCommand underlineCommand = new EditCommands.FontCommand(SelectionRange);
					// Only Single underline toggles off. Any other style on the active cell,
					// including None and other underline kinds, sets the selection to Single.
					if (ActiveCellRange.Font.Underline == UnderlineStyle.Single)
					{
						underlineCommand.Font.Underline = UnderlineStyle.None;
					}
					else
					{
						underlineCommand.Font.Underline = UnderlineStyle.Single;
					}
					await AsyncHelper.Run(context, ExecuteCommandAsync(context, underlineCommand, true));
					handled = true;
				}
				break;
			case KeyCode.D:
				allowed = e.Control && !e.Shift;
				if (allowed)
				{
					allowed = (await AsyncHelper.Run(context, GetCommandStateAsync(context))).CanEdit;
				}
				if (allowed)
				{
					Command fillDownCommand = new EditCommands.FillDownCommand(SelectionRange);
					await AsyncHelper.Run(context, ExecuteCommandAsync(context, fillDownCommand, true));
					handled = true;
				}
				break;
			case KeyCode.R:
				allowed = e.Control && !e.Shift;
				if (allowed)
				{
					allowed = (await AsyncHelper.Run(context, GetCommandStateAsync(context))).CanEdit;
				}
				if (allowed)
				{
					Command fillRightCommand = new EditCommands.FillRightCommand(SelectionRange);
					await AsyncHelper.Run(context, ExecuteCommandAsync(context, fillRightCommand, true));
					handled = true;
				}
				break;
			case KeyCode.F:
				allowed = e.Control && !e.Shift;
				if (allowed)
				{
					allowed = (await AsyncHelper.Run(context, GetCommandStateAsync(context))).CanEdit;
				}
				if (allowed)
				{
					// F and H open the same dialog and differ only in the mode shown. A null from
					// ShowDialog leaves the key unhandled.
					IFindReplaceDialog findDialog = (IFindReplaceDialog)ShowDialog("FindReplaceDialog");
					if (findDialog != null)
					{
						findDialog.ShowFind();
						handled = true;
					}
				}
				break;
			case KeyCode.H:
				allowed = e.Control && !e.Shift;
				if (allowed)
				{
					allowed = (await AsyncHelper.Run(context, GetCommandStateAsync(context))).CanEdit;
				}
				if (allowed)
				{
					IFindReplaceDialog replaceDialog = (IFindReplaceDialog)ShowDialog("FindReplaceDialog");
					if (replaceDialog != null)
					{
						replaceDialog.ShowReplace();
						handled = true;
					}
				}
				break;
			case KeyCode.Delete:
				// Delete requires only that Shift is up, so Ctrl+Delete also clears the contents
				// of the selection.
				allowed = !e.Shift;
				if (allowed)
				{
					allowed = (await AsyncHelper.Run(context, GetCommandStateAsync(context))).CanEdit;
				}
				if (allowed)
				{
					Command clearCommand = CommandFactory.CreateCommandClearContents(SelectionRange);
					await AsyncHelper.Run(context, ExecuteCommandAsync(context, clearCommand, true));
					handled = true;
				}
				break;
			case KeyCode.S:
				// Ctrl+Shift+S reacts only when the active cell's text equals one exact string. It
				// then shows an information notification with product, runtime, bitness and memory
				// details; in every other case the key is left unhandled.
				if (e.Control && e.Shift)
				{
					string text = ActiveCellRange.Text;
					if (text != null && text.Equals("SpreadsheetGear Easter Egg"))
					{
						WorkbookView.Notifier.Show(MessageIcon.Information, MessagePlacement.Default, "Performance Spreadsheet Components", string.Concat(new string[]
						{
							"\nContributors to SpreadsheetGear 2023 have included:\n    Dana Fielding\n    Lee Ortiz\n    Robin Hale\n    Jordan Price\n    Dana Morrow\n    Sam Webb\n    Casey Morrow\n    Pat Morrow\n\nCopyright © SpreadsheetGear LLC. All Rights Reserved.\n\nSpreadsheetGear® is a registered trademark of SpreadsheetGear LLC.\n\n",
							ProductInfo.Version.ToString(),
							string.Format("\n.NET Framework: {0}", RuntimeInfo.FrameworkVersion),
							IntPtr.Size == 8 ? " 64 Bit" : "",
							string.Format("\nMemory Used: {0}", GC.GetTotalMemory(true))
						}), 64, 32, 15000, true);
						handled = true;
					}
				}
				break;
			}
			return handled;
		}

		/// <summary>
		/// Function keys are offered to the base first. F2 with no modifiers starts editing the
		/// active cell and keeps its text. Shift+F5 opens the find/replace dialog when edits are
		/// allowed. Shift+F6 opens the range explorer when the view allows it. A dialog key counts
		/// as handled only if ShowDialog returned a dialog.
		/// </summary>
		internal override async Task<bool> HandleFunctionKeyAsync(AsyncContext context, KeyEventData e)
		{
			bool handled = await AsyncHelper.Run(context, base.HandleFunctionKeyAsync(context, e));
			if (handled)
			{
				return handled;
			}
			switch (e.KeyCode)
			{
			case KeyCode.F2:
				if (!e.Alt && !e.Control && !e.Shift)
				{
					handled = true;
					await AsyncHelper.Run(context, CellEditor.BeginEditAsync(context, EditKind.Cell, InitialText.Keep, EditOrigin.Key, null));
				}
				break;
			case KeyCode.F5:
				if (!e.Alt && !e.Control && e.Shift)
				{
					bool allowed = WorkbookView.AllowEditCommands;
					if (allowed)
					{
						allowed = (await AsyncHelper.Run(context, GetCommandStateAsync(context))).CanEdit;
					}
					if (allowed && ShowDialog("FindReplaceDialog") != null)
					{
						handled = true;
					}
				}
				break;
			case KeyCode.F6:
				if (!e.Alt && !e.Control && e.Shift && WorkbookView.AllowRangeExplorer && ShowDialog("RangeExplorer") != null)
				{
					handled = true;
				}
				break;
			}
			return handled;
		}

		/// <summary>
		/// e.Handled starts true and is then overwritten by the chosen handler's result, while keys
		/// not listed fall to false. Letters such as C, V, X, Y and Z have no case in
		/// HandleShortcutKeyAsync itself, so only its base call can handle them.
		/// </summary>
		internal override async Task HandleKeyDownAsync(AsyncContext context, KeyEventData e)
		{
			e.Handled = true;
			switch (e.KeyCode)
			{
			case KeyCode.Back:
				e.Handled = await AsyncHelper.Run(context, HandleBackspaceAsync(context, e));
				break;
			case KeyCode.Tab:
			case KeyCode.Enter:
				e.Handled = await AsyncHelper.Run(context, HandleEnterOrTabAsync(context, e));
				break;
			case KeyCode.Escape:
				e.Handled = await AsyncHelper.Run(context, HandleEscapeAsync(context, e));
				break;
			case KeyCode.Space:
			case KeyCode.A:
				e.Handled = await AsyncHelper.Run(context, HandleSelectKeyAsync(context, e));
				break;
			case KeyCode.PageUp:
			case KeyCode.PageDown:
				e.Handled = await AsyncHelper.Run(context, HandlePageKeyAsync(context, e));
				break;
			case KeyCode.End:
			case KeyCode.Home:
				e.Handled = await AsyncHelper.Run(context, HandleHomeOrEndAsync(context, e));
				break;
			case KeyCode.Left:
			case KeyCode.Up:
			case KeyCode.Right:
			case KeyCode.Down:
				e.Handled = await AsyncHelper.Run(context, HandleArrowKeyAsync(context, e));
				break;
			case KeyCode.Delete:
			case KeyCode.B:
			case KeyCode.C:
			case KeyCode.D:
			case KeyCode.F:
			case KeyCode.H:
			case KeyCode.I:
			case KeyCode.J:
			case KeyCode.R:
			case KeyCode.S:
			case KeyCode.U:
			case KeyCode.V:
			case KeyCode.X:
			case KeyCode.Y:
			case KeyCode.Z:
				e.Handled = await AsyncHelper.Run(context, HandleShortcutKeyAsync(context, e));
				break;
			case KeyCode.L:
				e.Handled = await AsyncHelper.Run(context, HandleFilterKeyAsync(context, e));
				break;
			case KeyCode.ProcessKey:
				e.Handled = await AsyncHelper.Run(context, HandleImeKeyAsync(context, e));
				break;
			case KeyCode.F2:
			case KeyCode.F3:
			case KeyCode.F5:
			case KeyCode.F6:
			case KeyCode.F7:
			case KeyCode.F9:
			case KeyCode.F12:
				e.Handled = await AsyncHelper.Run(context, HandleFunctionKeyAsync(context, e));
				break;
			default:
				e.Handled = false;
				break;
			}
		}

		internal override Task HandleKeyUp(AsyncContext context, KeyEventData e)
		{
			e.Handled = true;
			KeyCode keyCode = e.KeyCode;
			// Releasing Shift, F5 or F6 goes to the base's KeyReleaseHandler. Every other key-up
			// is left unhandled.
			if (keyCode == KeyCode.ShiftKey || keyCode == KeyCode.F5 || keyCode == KeyCode.F6)
			{
				return AsyncHelper.Run(context, base.KeyReleaseHandler.HandleAsync(context));
			}
			e.Handled = false;
			return AsyncHelper.CompletedTask;
		}

		/// <summary>
		/// After the base class, Page Up and Page Down page vertically, and with Alt they page
		/// horizontally. If the cell edit cannot end, the key is consumed with no move.
		/// </summary>
		internal override async Task<bool> HandlePageKeyAsync(AsyncContext context, KeyEventData e)
		{
			if (await AsyncHelper.Run(context, base.HandlePageKeyAsync(context, e)))
			{
				return true;
			}
			bool vertical = !e.Alt;
			bool forward = e.KeyCode == KeyCode.PageDown;
			if (!await AsyncHelper.Run(context, CellEditor.EndEditAsync(context)))
			{
				return true;
			}
			bool smoothScrolling = Scroller.SmoothScrolling;
			// Smooth scrolling is off during the one-page jump, and the finally block restores it
			// on every path, including the early returns.
			Scroller.SmoothScrolling = false;
			try
			{
				// The sheet counts as protected for movement only when contents are protected and
				// selection is restricted. With protection but NoRestrictions, movement is
				// unrestricted.
				bool isProtected = Worksheet.ProtectContents && Worksheet.EnableSelection != EnableSelection.NoRestrictions;
				CellRange activeCell = ActiveCellPosition;
				int activeRow = activeCell.Row;
				int activeColumn = activeCell.Column;
				CellRange current = SelectionRanges.Current;
				int currentRow = current.Row;
				int currentColumn = current.Column;
				int currentLastRow = current.LastRow;
				int currentLastColumn = current.LastColumn;
				int row;
				int column;
				bool scrolled;
				if (vertical)
				{
					bool aboveActive = currentRow < activeRow;
					// With Shift, the anchor is the selection edge away from the active cell. For
					// example, with active row 10, a selection of rows 5 to 10 moves row 5, and a
					// selection of 10 to 20 moves row 20. Without Shift, the anchor is the active
					// row.
					int anchorRow = e.Shift ? (aboveActive ? currentRow : currentLastRow) : activeRow;
					PaneLayout layout = GetLayoutBuilder().Build(anchorRow, activeColumn, LayoutAnchor.TopLeft, true);
					LayoutRegion region = layout.Region;
					// Paging does nothing but is still handled when the pane shows no rows, or
					// when paging down and the visible region already reaches the last allowed
					// row.
					if (layout.Counts.RowCount <= 0)
					{
						return true;
					}
					if (forward && region.EndRow >= region.Limits.MaxRow)
					{
						return true;
					}
					int topRow = region.TopRow;
					// The top row is saved before scrolling so that the anchor's offset from it
					// can be kept after the page jump.
					scrolled = await AsyncHelper.Run(context, Scroller.ScrollAsync(context, vertical, forward ? ScrollDirection.Forward : ScrollDirection.Backward, true, 1));
					// When the anchor sits at the grid's row limit, Shift+Page Up goes to the old
					// top row. Otherwise the target is the first row of the layout rebuilt after
					// scrolling.
					if (Grid.IsRowAtLimit(anchorRow))
					{
						if (e.Shift && !forward)
						{
							row = topRow;
						}
						else
						{
							row = GetLayoutBuilder().Build(false, vertical).Region.FirstRow;
						}
					}
					else
					{
						LayoutRegion scrolledRegion = GetLayoutBuilder().Build(false, vertical).Region;
						int newTopRow = scrolledRegion.TopRow;
						int firstRow = scrolledRegion.FirstRow;
						int bottomRow = scrolledRegion.BottomRow;
						int lastRow = scrolledRegion.LastRow;
						// The target keeps the anchor's distance from the top row. With old top
						// 100, anchor 105 and new top 130, the target is 135. It then moves to the
						// next visible row if it lies inside the new view, and otherwise goes
						// through MathUtil.Clamp with newTopRow and bottomRow.
						int offset = anchorRow - topRow;
						row = newTopRow + offset;
						if (row >= newTopRow && row <= bottomRow)
						{
							row = Grid.VisibleRowAtOrAfter(row);
						}
						else
						{
							row = MathUtil.Clamp(newTopRow, row, bottomRow);
						}
						bool anchorVisible = anchorRow >= firstRow && anchorRow <= lastRow;
						// With Shift, if nothing scrolled and the view was already at row 0, the
						// extension goes to row 0. Without Shift, an anchor still in view after
						// scrolling stays where it was.
						if (e.Shift)
						{
							if (!scrolled && topRow == 0)
							{
								row = topRow;
							}
						}
						else if (anchorVisible)
						{
							row = anchorRow;
						}
					}
					// When extending, the column is the selection's far column (its last column if
					// that lies right of the active column, else its first). This keeps the
					// rectangle's width while the row changes.
					if (e.Shift)
					{
						if (currentLastColumn > activeColumn)
						{
							column = currentLastColumn;
						}
						else
						{
							column = currentColumn;
						}
					}
					else
					{
						column = activeColumn;
					}
				}
				else
				{
					bool leftOfActive = currentColumn < activeColumn;
					// Horizontal paging mirrors the vertical path above, with columns in place of
					// rows and left and right in place of top and bottom.
					int anchorColumn = e.Shift ? (leftOfActive ? currentColumn : currentLastColumn) : activeColumn;
					PaneLayout layout = GetLayoutBuilder().Build(activeRow, anchorColumn, LayoutAnchor.TopLeft, true);
					LayoutRegion region = layout.Region;
					if (layout.Counts.ColumnCount <= 0)
					{
						return true;
					}
					if (forward && region.EndColumn >= region.Limits.MaxColumn)
					{
						return true;
					}
					int leftColumn = region.LeftColumn;
					scrolled = await AsyncHelper.Run(context, Scroller.ScrollAsync(context, vertical, forward ? ScrollDirection.Forward : ScrollDirection.Backward, true, 1));
					if (Grid.IsColumnAtLimit(anchorColumn))
					{
						if (e.Shift && !forward)
						{
							column = leftColumn;
						}
						else
						{
							column = GetLayoutBuilder().Build(false, vertical).Region.FirstColumn;
						}
					}
					else
					{
						LayoutRegion scrolledRegion = GetLayoutBuilder().Build(false, vertical).Region;
						int newLeftColumn = scrolledRegion.LeftColumn;
						int firstColumn = scrolledRegion.FirstColumn;
						int rightColumn = scrolledRegion.RightColumn;
						int lastColumn = scrolledRegion.LastColumn;
						int offset = anchorColumn - leftColumn;
						column = newLeftColumn + offset;
						if (column >= newLeftColumn && column <= rightColumn)
						{
							column = Grid.VisibleColumnAtOrAfter(column);
						}
						else
						{
							column = MathUtil.Clamp(newLeftColumn, column, rightColumn);
						}
						bool anchorVisible = anchorColumn >= firstColumn && anchorColumn <= lastColumn;
						if (e.Shift)
						{
							if (!scrolled && leftColumn == 0)
							{
								column = leftColumn;
							}
						}
						else if (anchorVisible)
						{
							column = anchorColumn;
						}
					}
					if (e.Shift)
					{
						if (currentLastRow > activeRow)
						{
							row = currentLastRow;
						}
						else
						{
							row = currentRow;
						}
					}
					else
					{
						row = activeRow;
					}
				}
				SelectionMode mode;
				if (e.Shift)
				{
					// Shift extends the selection to the computed cell; otherwise the active cell
					// moves there.
					mode = SelectionMode.Extend;
				}
				else
				{
					mode = SelectionMode.Move;
				}
				bool moved = false;
				// With UnlockedCells protection, selection is limited to unlocked cells. Any other
				// restricted mode leaves moved false and selects nothing. Unprotected moves use
				// PreserveScroll so the new selection does not scroll away from the page just
				// shown.
				if (isProtected)
				{
					if (Worksheet.EnableSelection == EnableSelection.UnlockedCells)
					{
						moved = await AsyncHelper.Run(context, SelectAsync(context, row, column, mode, MoveFlags.ScrollIntoView | MoveFlags.UnlockedOnly, e.Shift));
					}
				}
				else
				{
					moved = await AsyncHelper.Run(context, SelectAsync(context, row, column, mode, MoveFlags.PreserveScroll, e.Shift));
				}
				// If the view scrolled but the selection did not change, every axis is invalidated
				// so the scrolled content is still repainted.
				if (scrolled && !moved)
				{
					Invalidate(ScrollAxis.All);
				}
			}
			finally
			{
				Scroller.SmoothScrolling = smoothScrolling;
			}
			return true;
		}

		/// <summary>
		/// These accessors read the grid each time they are used, so they always reflect the
		/// selection and sheet as they are now.
		/// </summary>
		private IRange ActiveCellRange
		{
			get { return Grid.ActiveCell; }
		}

		private CellRange ActiveCellPosition
		{
			get { return Grid.ActiveCellPosition; }
		}

		private int ActiveRangeIndex
		{
			get { return Grid.ActiveRangeIndex; }
			set { Grid.ActiveRangeIndex = value; }
		}

		private SelectionRanges SelectionRanges
		{
			get { return Grid.SelectionRanges; }
		}

		private IRange SelectionRange
		{
			get { return Grid.Selection; }
		}

		private IWorksheet Worksheet
		{
			get { return Grid.Worksheet; }
		}

		private GridController Grid
		{
			get { return grid; }
		}

		private PaneLayout.Builder GetLayoutBuilder()
		{
			return Grid.GetLayoutBuilder();
		}

		/// <summary>
		/// Ctrl+Shift+L adds an AutoFilter when one can be added, and otherwise removes it.
		/// Ctrl+Alt+L reapplies the filter to the state's FilterRange. If both Alt and Shift are
		/// down, neither action runs.
		/// </summary>
		private async Task<bool> HandleFilterKeyAsync(AsyncContext context, KeyEventData e)
		{
			bool handled = false;
			if (e.KeyCode == KeyCode.L && e.Control)
			{
				if (e.Shift && !e.Alt)
				{
					CommandState state = await AsyncHelper.Run(context, GetCommandStateAsync(context));
					if (state.CanAddAutoFilter || state.CanRemoveAutoFilter)
					{
						EditCommands.AutoFilterCommand autoFilterCommand = new EditCommands.AutoFilterCommand(SelectionRange, state.CanAddAutoFilter);
						await AsyncHelper.Run(context, ExecuteCommandAsync(context, autoFilterCommand, true));
						handled = true;
					}
				}
				if (e.Alt && !e.Shift)
				{
					CommandState state = await AsyncHelper.Run(context, GetCommandStateAsync(context));
					if (state.CanReapplyFilter)
					{
						EditCommands.ReapplyFilterCommand reapplyCommand = new EditCommands.ReapplyFilterCommand(state.FilterRange, true);
						await AsyncHelper.Run(context, ExecuteCommandAsync(context, reapplyCommand, true));
						handled = true;
					}
				}
			}
			return handled;
		}

		private async Task<bool> HandleArrowKeyAsync(AsyncContext context, KeyEventData e)
		{
			KeyCode keyCode = e.KeyCode;
			// Alt+Up and Alt+Down open the cell's drop-down, and their result is whatever
			// ShowDropDown reports. Alt with Left or Right is left unhandled.
			if (e.Alt)
			{
				if (keyCode == KeyCode.Up || keyCode == KeyCode.Down)
				{
					return Grid.Layout.DropDowns.ShowDropDown();
				}
				return false;
			}
			bool vertical = keyCode == KeyCode.Up || keyCode == KeyCode.Down;
			bool forward = keyCode == KeyCode.Right || keyCode == KeyCode.Down;
			// With Scroll Lock on, arrows scroll the view one step without moving the selection,
			// and Ctrl is passed through to ScrollAsync. Shift with Scroll Lock is left unhandled.
			if (e.ScrollLock)
			{
				if (e.Shift)
				{
					return false;
				}
				await AsyncHelper.Run(context, Scroller.ScrollAsync(context, vertical, forward ? ScrollDirection.Forward : ScrollDirection.Backward, e.Control, 1));
				return true;
			}
			if (!await AsyncHelper.Run(context, CellEditor.EndEditAsync(context)))
			{
				return true;
			}
			bool isProtected = Worksheet.ProtectContents && Worksheet.EnableSelection != EnableSelection.NoRestrictions;
			CellRange activeCell = ActiveCellPosition;
			int activeRow = activeCell.Row;
			int activeColumn = activeCell.Column;
			int row;
			int column;
			SelectionMode mode = SelectionMode.Move;
			MoveFlags flags = MoveFlags.ScrollIntoView;
			// A protected sheet with NoSelection leaves arrows unhandled. Under other
			// restrictions, a plain arrow jumps to the next or previous unlocked cell in that
			// column or row. If the navigator returns the active cell itself, the key is consumed
			// with no move.
			if (isProtected && (Worksheet.EnableSelection == EnableSelection.NoSelection || (!e.Shift && !e.Control)))
			{
				if (Worksheet.EnableSelection == EnableSelection.NoSelection)
				{
					return false;
				}
				CellPosition next;
				if (vertical)
				{
					if (forward)
					{
						next = Grid.Navigator.NextUnlockedInColumn(activeRow, activeColumn);
					}
					else
					{
						next = Grid.Navigator.PreviousUnlockedInColumn(activeRow, activeColumn);
					}
				}
				else if (forward)
				{
					next = Grid.Navigator.NextUnlockedInRow(activeRow, activeColumn);
				}
				else
				{
					next = Grid.Navigator.PreviousUnlockedInRow(activeRow, activeColumn);
				}
				if (activeRow == next.Row && activeColumn == next.Column)
				{
					return true;
				}
				row = next.Row;
				column = next.Column;
			}
			else
			{
				// Shift or Ctrl arrows on a protected sheet move by the normal rules below, but
				// the UnlockedOnly flag still limits where the selection can land.
				if (isProtected)
				{
					flags |= MoveFlags.UnlockedOnly;
				}
				int activeLastRow = activeCell.LastRow;
				int activeLastColumn = activeCell.LastColumn;
				CellRange current = SelectionRanges.Current;
				int currentRow = current.Row;
				int currentColumn = current.Column;
				int currentLastRow = current.LastRow;
				int currentLastColumn = current.LastColumn;
				if (vertical)
				{
					if (forward)
					{
						bool aboveActive = currentRow < activeRow;
						// Moving down starts from the moving edge when extending. Otherwise it
						// starts from the active cell's last row, so a merged active cell is left
						// from its bottom. Ctrl jumps to EndDown in the active column, and a plain
						// arrow steps to the next visible row, skipping hidden ones.
						row = e.Shift ? (aboveActive ? currentRow : currentLastRow) : activeLastRow;
						if (e.Control)
						{
							row = Worksheet.Cells[row, activeColumn].EndDown.Row;
						}
						else
						{
							row = Grid.NextVisibleRow(row);
						}
					}
					else
					{
						// Moving up uses the bottom edge only when the selection extends below the
						// active cell's last row; otherwise it uses the top edge or the active
						// row.
						bool belowActive = currentLastRow > activeLastRow;
						row = e.Shift ? (belowActive ? currentLastRow : currentRow) : activeRow;
						if (e.Control)
						{
							row = Worksheet.Cells[row, activeColumn].EndUp.Row;
						}
						else
						{
							row = Grid.PreviousVisibleRow(row);
						}
					}
					if (e.Shift)
					{
						if (currentLastColumn > activeColumn)
						{
							column = currentLastColumn;
						}
						else
						{
							column = currentColumn;
						}
					}
					else
					{
						column = activeColumn;
					}
				}
				else
				{
					if (forward)
					{
						// Horizontal moves mirror the vertical ones, using EndRight and EndLeft on
						// the active row with Ctrl, and the next or previous visible column
						// otherwise.
						bool leftOfActive = currentColumn < activeColumn;
						column = e.Shift ? (leftOfActive ? currentColumn : currentLastColumn) : activeLastColumn;
						if (e.Control)
						{
							column = Worksheet.Cells[activeRow, column].EndRight.Column;
						}
						else
						{
							column = Grid.NextVisibleColumn(column);
						}
					}
					else
					{
						bool rightOfActive = currentLastColumn > activeLastColumn;
						column = e.Shift ? (rightOfActive ? currentLastColumn : currentColumn) : activeColumn;
						if (e.Control)
						{
							column = Worksheet.Cells[activeRow, column].EndLeft.Column;
						}
						else
						{
							column = Grid.PreviousVisibleColumn(column);
						}
					}
					if (e.Shift)
					{
						if (currentLastRow > activeRow)
						{
							row = currentLastRow;
						}
						else
						{
							row = currentRow;
						}
					}
					else
					{
						row = activeRow;
					}
				}
				if (e.Shift)
				{
					mode = SelectionMode.Extend;
				}
			}
			// The extend argument is e.Shift, which adds KeepAnchor in SelectAsync so the
			// selection grows from its existing anchor.
			await AsyncHelper.Run(context, SelectAsync(context, row, column, mode, flags, e.Shift));
			return true;
		}

		private async Task<bool> HandleBackspaceAsync(AsyncContext context, KeyEventData e)
		{
			if (e.Alt)
			{
				return false;
			}
			// Ctrl or Shift with Backspace only scrolls the active cell into view. Plain Backspace
			// starts editing with the cell text replaced by an empty string.
			if (e.Control || e.Shift)
			{
				await AsyncHelper.Run(context, Grid.EnsureActiveCellVisibleAsync(context, ScrollAxis.All));
			}
			else
			{
				await AsyncHelper.Run(context, CellEditor.BeginEditAsync(context, EditKind.Cell, InitialText.Replace, EditOrigin.Key, ""));
			}
			return true;
		}

		private async Task<bool> HandleEnterOrTabAsync(AsyncContext context, KeyEventData e)
		{
			// Alt+Enter on its own is left unhandled. Ctrl+Enter commits the edit as a fill across
			// the selection, and Ctrl+Shift+Enter commits it as an array entry. Ctrl or Alt with
			// Tab is left unhandled.
			bool isEnter = e.KeyCode == KeyCode.Enter;
			if (isEnter)
			{
				if (e.Alt)
				{
					if (!e.Shift && !e.Control)
					{
						return false;
					}
				}
				else if (e.Control)
				{
					await AsyncHelper.Run(context, CellEditor.CommitAsync(context, e.Shift ? EntryKind.Array : EntryKind.Fill, EditOrigin.Enter));
					return true;
				}
			}
			else if (e.Control || e.Alt)
			{
				return false;
			}
			// Any edit in progress must end first; if it cannot, the key is consumed and nothing
			// moves.
			if (!await AsyncHelper.Run(context, CellEditor.EndEditForEnterAsync(context)))
			{
				return true;
			}
			SelectionRanges ranges = SelectionRanges;
			CellRange activeCell = ActiveCellPosition;
			SheetNavigator navigator = Grid.Navigator;
			bool isProtected = navigator.ProtectContents && navigator.EnableSelection != EnableSelection.NoRestrictions;
			// Movement treats the selection as a single cell when the sheet is protected, or when
			// the selection is one range equal to the active cell. Otherwise Enter and Tab cycle
			// inside the selection.
			bool singleCell = isProtected || (ranges.Count == 1 && ranges.First.Equals(activeCell));
			int activeRow = activeCell.Row;
			int activeColumn = activeCell.Column;
			int activeLastRow = activeCell.LastRow;
			int activeLastColumn = activeCell.LastColumn;
			int row = activeRow;
			int column = activeColumn;
			if (!navigator.IsSelectable(row, column))
			{
				return true;
			}
			if (isProtected)
			{
				if (navigator.EnableSelection == EnableSelection.NoSelection)
				{
					return true;
				}
				CellPosition next;
				if (isEnter)
				{
					// Under protection, Enter searches the column and Tab searches the row for the
					// next unlocked cell, and Shift reverses the direction. If the search returns
					// the active cell itself, nothing moves.
					next = e.Shift ? navigator.PreviousUnlockedInColumn(row, column) : navigator.NextUnlockedInColumn(row, column);
				}
				else
				{
					next = e.Shift ? navigator.PreviousUnlockedInRow(row, column) : navigator.NextUnlockedInRow(row, column);
				}
				if (row == next.Row && column == next.Column)
				{
					return true;
				}
				row = next.Row;
				column = next.Column;
			}
			else if (singleCell)
			{
				if (isEnter)
				{
					// For a single cell, Enter moves down from the active cell's last row, and Tab
					// moves right from its last column, so a merged active cell is stepped past.
					// Shift moves up or left from its first row or column.
					row = e.Shift ? Grid.PreviousVisibleRow(activeRow) : Grid.NextVisibleRow(activeLastRow);
				}
				else
				{
					column = e.Shift ? Grid.PreviousVisibleColumn(activeColumn) : Grid.NextVisibleColumn(activeLastColumn);
				}
			}
			else
			{
				// Walks cell by cell inside the current range. Enter goes down the column and then
				// to the top of the next column, and Tab goes along the row and then to the start
				// of the next row. Past the range's end, the index moves to the next range,
				// wrapping from the last range to the first; Shift walks the same path backwards,
				// wrapping to the last range. For example, in B2:C3 with the active cell at B3,
				// Enter gives row 4, which is past the range, so it goes to C2.
				int index = ActiveRangeIndex;
				CellRange range = ranges.GetRange(index);
				while (true)
				{
					if (isEnter)
					{
						if (e.Shift)
						{
							row = navigator.PreviousRow(row, range.Row);
							if (row < range.Row)
							{
								row = range.LastRow;
								column = navigator.PreviousColumn(column, range.Column);
								if (column < range.Column)
								{
									index--;
									if (index < 0)
									{
										index = ranges.Count - 1;
									}
									range = ranges.GetRange(index);
									row = range.LastRow;
									column = range.LastColumn;
								}
							}
						}
						else
						{
							row = navigator.NextRow(row, range.LastRow);
							if (row > range.LastRow)
							{
								row = range.Row;
								column = navigator.NextColumn(column, range.LastColumn);
								if (column > range.LastColumn)
								{
									index++;
									if (index >= ranges.Count)
									{
										index = 0;
									}
									range = ranges.GetRange(index);
									row = range.Row;
									column = range.Column;
								}
							}
						}
					}
					else if (e.Shift)
					{
						column = navigator.PreviousColumn(column, range.Column);
						if (column < range.Column)
						{
							column = range.LastColumn;
							row = navigator.PreviousRow(row, range.Row);
							if (row < range.Row)
							{
								index--;
								if (index < 0)
								{
									index = ranges.Count - 1;
								}
								range = ranges.GetRange(index);
								row = range.LastRow;
								column = range.LastColumn;
							}
						}
					}
					else
					{
						column = navigator.NextColumn(column, range.LastColumn);
						if (column > range.LastColumn)
						{
							column = range.Column;
							row = navigator.NextRow(row, range.LastRow);
							if (row > range.LastRow)
							{
								index++;
								if (index >= ranges.Count)
								{
									index = 0;
								}
								range = ranges.GetRange(index);
								row = range.Row;
								column = range.Column;
							}
						}
					}
					// The loop stops at a selectable cell that is either unmerged or the entry
					// corner of its merged area for this direction. Otherwise it jumps to the
					// merged area's far edge, so the next step leaves the area. With Enter landing
					// on B3 inside merged B2:B4, the row becomes 4 and the next pass moves to B5.
					if (Grid.Navigator.IsSelectable(row, column))
					{
						CellRange cell = new CellRange(row, column);
						CellRange mergedArea = Grid.GetMergedArea(cell);
						if (cell.Equals(mergedArea))
						{
							break;
						}
						if (isEnter)
						{
							if (e.Shift)
							{
								if (row == mergedArea.LastRow && column == mergedArea.Column)
								{
									break;
								}
								row = mergedArea.Row;
							}
							else
							{
								if (row == mergedArea.Row && column == mergedArea.Column)
								{
									break;
								}
								row = mergedArea.LastRow;
							}
						}
						else if (e.Shift)
						{
							if (row == mergedArea.Row && column == mergedArea.LastColumn)
							{
								break;
							}
							column = mergedArea.Column;
						}
						else
						{
							if (row == mergedArea.Row && column == mergedArea.Column)
							{
								break;
							}
							column = mergedArea.LastColumn;
						}
					}
				}
				// Storing the index makes the next Enter or Tab continue from the range just
				// entered.
				ActiveRangeIndex = index;
			}
			MoveFlags flags = isProtected ? MoveFlags.ScrollIntoView | MoveFlags.UnlockedOnly : MoveFlags.ScrollIntoView;
			SelectionMode mode;
			if (singleCell)
			{
				mode = SelectionMode.Move;
			}
			else
			{
				// A multi-cell selection is kept, and only the active cell moves within it.
				mode = SelectionMode.MoveWithinSelection;
			}
			await AsyncHelper.Run(context, SelectAsync(context, row, column, mode, flags, e.Shift));
			return true;
		}

		private async Task<bool> HandleEscapeAsync(AsyncContext context, KeyEventData e)
		{
			// Escape always clears the cut/copy marquee before cancelling any edit, and it always
			// reports the key as handled.
			Grid.SetCutCopyMode(false);
			await AsyncHelper.Run(context, CellEditor.CancelEditAsync(context));
			return true;
		}

		private async Task<bool> HandleHomeOrEndAsync(AsyncContext context, KeyEventData e)
		{
			if (e.Alt)
			{
				return false;
			}
			if (!await AsyncHelper.Run(context, CellEditor.EndEditAsync(context)))
			{
				return true;
			}
			bool isEnd = e.KeyCode == KeyCode.End;
			PaneLayout layout = Grid.Layout;
			SelectionMode mode = SelectionMode.Move;
			bool isProtected = Worksheet.ProtectContents && Worksheet.EnableSelection != EnableSelection.NoRestrictions;
			int row;
			int column;
			// On a protected sheet, NoSelection swallows Home and End. Under other restrictions, a
			// plain Home or End jumps to the unlocked cell the navigator finds from a fixed
			// starting cell. Shift under those restrictions falls through to the normal rules
			// below.
			if (isProtected && (Worksheet.EnableSelection == EnableSelection.NoSelection || !e.Shift))
			{
				if (Worksheet.EnableSelection == EnableSelection.NoSelection || e.Shift)
				{
					return true;
				}
				CellPosition target = isEnd ? Grid.Navigator.PreviousUnlockedInRow(0, 0) : Grid.Navigator.NextUnlockedInRow(1048575, 16383);
				row = target.Row;
				column = target.Column;
			}
			else
			{
				int activeRow = ActiveCellPosition.Row;
				// Ctrl+End targets the last used cell, and Ctrl+Home the first scrollable row and
				// column. With Scroll Lock, End and Home go to the bottom-right or top-left
				// visible cell. Plain End goes to the active cell's EndRight in its row, and plain
				// Home to the first scrollable column in the active row.
				if (e.Control)
				{
					if (isEnd)
					{
						row = Grid.LastUsedRow;
						column = Grid.LastUsedColumn;
					}
					else
					{
						row = layout.FirstScrollableRow;
						column = layout.FirstScrollableColumn;
					}
				}
				else if (e.ScrollLock)
				{
					LayoutRegion region = layout.Region;
					if (isEnd)
					{
						row = region.BottomVisibleRow;
						column = region.RightVisibleColumn;
					}
					else
					{
						row = region.TopVisibleRow;
						column = region.LeftVisibleColumn;
					}
				}
				else if (isEnd)
				{
					row = activeRow;
					column = ActiveCellRange.EndRight.Column;
				}
				else
				{
					row = activeRow;
					column = layout.FirstScrollableColumn;
				}
				// End snaps back to the nearest visible row and column at or before the target,
				// and Home snaps forward at or after it, so hidden rows and columns are never
				// selected.
				if (isEnd)
				{
					row = Grid.VisibleRowAtOrBefore(row);
					column = Grid.VisibleColumnAtOrBefore(column);
				}
				else
				{
					row = Grid.VisibleRowAtOrAfter(row);
					column = Grid.VisibleColumnAtOrAfter(column);
				}
				if (e.Shift)
				{
					// Shift with Home or End uses ExtendToEdge rather than the plain Extend used
					// by arrow keys.
					mode = SelectionMode.ExtendToEdge;
				}
			}
			MoveFlags flags = isProtected ? MoveFlags.ScrollIntoView | MoveFlags.UnlockedOnly : MoveFlags.ScrollIntoView;
			await AsyncHelper.Run(context, SelectAsync(context, row, column, mode, flags, e.Shift));
			return true;
		}

		private async Task<bool> HandleSelectKeyAsync(AsyncContext context, KeyEventData e)
		{
			if (e.Alt)
			{
				return false;
			}
			if (!await AsyncHelper.Run(context, CellEditor.EndEditAsync(context)))
			{
				return true;
			}
			IRange range = null;
			switch (e.KeyCode)
			{
			// Ctrl+Space widens the current range to whole columns, and Shift+Space to whole rows.
			// With both keys, EntireColumn is applied and then EntireRow on that result. Plain
			// Space leaves range null, so it returns false and the character can be typed.
			case KeyCode.Space:
				if (e.Control || e.Shift)
				{
					CellRange current = SelectionRanges.Current;
					range = RangeHelper.ToRange(Worksheet, current);
					if (e.Control)
					{
						range = range.EntireColumn;
					}
					if (e.Shift)
					{
						range = range.EntireRow;
					}
				}
				break;
			case KeyCode.A:
				// Ctrl+A selects the worksheet's full Range; A without Ctrl is left unhandled.
				if (e.Control)
				{
					range = Worksheet.Range;
				}
				break;
			}
			if (range == null)
			{
				return false;
			}
			CellRange cellRange = RangeHelper.ToCellRange(range);
			// The key press is suppressed so that the Space or A character does not also reach the
			// cell after the selection changes.
			e.SuppressKeyPress = true;
			await AsyncHelper.Run(context, SelectAsync(context, cellRange, SelectionMode.Extend, MoveFlags.ScrollIntoView, e.Shift));
			return true;
		}

		/// <summary>
		/// The single-cell overload passes the same row and column as both corners of the range.
		/// </summary>
		private Task<bool> SelectAsync(AsyncContext context, int row, int column, SelectionMode mode, MoveFlags flags, bool extend)
		{
			return AsyncHelper.Run(context, SelectAsync(context, row, column, row, column, mode, flags, extend));
		}

		private Task<bool> SelectAsync(AsyncContext context, int row, int column, int lastRow, int lastColumn, SelectionMode mode, MoveFlags flags, bool extend)
		{
			CellRange range = new CellRange(row, column, lastRow, lastColumn);
			return AsyncHelper.Run(context, SelectAsync(context, range, mode, flags, extend));
		}

		/// <summary>
		/// All keyboard selection ends up here. Extending adds KeepAnchor to the flags. The
		/// selection display is then refreshed with UpdateSelectionAsync, and the grid's
		/// SelectAsync result is returned, which the page-key path uses to decide whether to
		/// repaint.
		/// </summary>
		private async Task<bool> SelectAsync(AsyncContext context, CellRange range, SelectionMode mode, MoveFlags flags, bool extend)
		{
			if (extend)
			{
				flags |= MoveFlags.KeepAnchor;
			}
			bool result = await AsyncHelper.Run(context, Grid.SelectAsync(context, range, mode, flags, ScrollAxis.All));
			await AsyncHelper.Run(context, Grid.UpdateSelectionAsync(context, extend));
			return result;
		}
	}
}
