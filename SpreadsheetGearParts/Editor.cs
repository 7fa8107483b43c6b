/*
 * Supplies an inline cell editor for a Windows Forms workbook view. EditorManager hands out inline
 * and formula editors built on the view's current edit manager. InlineEditor owns an EditorHost
 * control, adds it to the view while a view is attached, and keeps the inline text box, the
 * formula editor and the shared edit state's text in step. EditorHost places itself over the
 * active cell from layout ranges, alignment and wrapping. Its InnerTextBox passes key and mouse
 * input to the edit manager and lets the base TextBox act only on events left unhandled.
 * ShowEditor must apply font, colours and text through UpdateSize before SetBounds measures them,
 * and each text change while open recomputes the bounds.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;

using SpreadsheetGear;
using SpreadsheetGear.Drawing;
using SpreadsheetGear.Windows.Forms;

/// <summary>
/// Reads the view's EditManager each time an editor is requested instead of caching it, so each
/// editor gets whatever manager the view holds at that moment.
/// </summary>
internal class EditorManager : IEditorManager
{
	internal EditorManager(WorkbookView workbookView)
	{
		this.workbookView = workbookView;
	}

	Editor IEditorManager.GetInlineEditor()
	{
		return new InlineEditor(GetEditManager());
	}

	FormulaEditorBase IEditorManager.GetFormulaEditor()
	{
		return new FormulaEditor(GetEditManager());
	}

	private IEditManager GetEditManager()
	{
		return workbookView.EditManager;
	}

	private WorkbookView workbookView;
}

internal class InlineEditor : Editor
{
	/// <summary>
	/// Created in the constructor and set to null once DisposeOrphan has disposed it.
	/// </summary>
	private EditorHost editorHost;

	internal InlineEditor(IEditManager editManager) : base(editManager)
	{
		editorHost = new EditorHost(this);
	}

	internal WorkbookView GetWorkbookView()
	{
		return ((WorkbookView)(base.WorkbookView));
	}

	/// <summary>
	/// While editing happens in the formula bar, input goes to the formula editor's box; otherwise
	/// it goes to the inline box inside editorHost.
	/// </summary>
	internal override ITextBox GetActiveTextBox()
	{
		if (base.GetInFormulaBar())
			return base.GetFormulaEditor().GetTextBox();
		else
			return GetInlineTextBox();
	}

	internal WorkbookView GetView()
	{
		return ((WorkbookView)(base.View));
	}

	internal override WorkbookViewMode GetViewMode()
	{
		return WorkbookViewMode.Normal;
	}

	/// <summary>
	/// Visible is assigned only when it differs from GetShowInline. Passing false to SetBounds lets
	/// the host be laid out again without keeping its previous size as a minimum.
	/// </summary>
	internal override void UpdateVisibility(bool updateBounds)
	{
		if (editorHost.Visible != base.GetShowInline())
			editorHost.Visible = base.GetShowInline();
		if (updateBounds)
			editorHost.SetBounds(false);
	}

	/// <summary>
	/// The host joins the view's controls after the base registration. OnViewRemoved reverses this
	/// order and removes the host before the base runs.
	/// </summary>
	internal override void OnViewAdded(EditorBase.EditState editState)
	{
		base.OnViewAdded(editState);
		GetView().Controls.Add(editorHost);
	}

	internal override void OnViewRemoved()
	{
		GetView().Controls.Remove(editorHost);
		base.OnViewRemoved();
	}

	/// <summary>
	/// The book lock is read before base.DisposeOrphan runs. An extra reference is held around the
	/// host's Dispose and released in finally even if Dispose throws. With no workbook, the host is
	/// disposed without a lock.
	/// </summary>
	internal override void DisposeOrphan()
	{
		WorkbookImpl workbook = base.GetWorkbook();
		IDisposableBookLock bookLock = ((workbook == null) ? null : ((BookBase)workbook).Lock);
		base.DisposeOrphan();
		if (editorHost != null)
		{
			if (bookLock != null)
				bookLock.AddRef();
			try
			{
				((IDisposable)(editorHost)).Dispose();
			}
			finally
			{
				if (bookLock != null)
					bookLock.Release();
			}
			editorHost = null;
		}
	}

	/// <summary>
	/// Hiding first clears the host's bounds, text and owned font before base preprocessing runs
	/// through CommandRunner. The returned task is already completed.
	/// </summary>
	internal override Task PreProcessAsync(TaskContext context)
	{
		editorHost.HideEditor();
		CommandRunner.Run(context, base.PreProcessAsync(context));
		return TaskCache.Completed;
	}

	/// <summary>
	/// Tab, line feed and carriage return are marked handled here and never reach the base handler;
	/// every other character is forwarded.
	/// </summary>
	internal override Task HandleInputAsync(TaskContext context, object source, KeyPressState evt)
	{
		switch (evt.GetKeyChar())
		{
			case '\t':
			case '\n':
			case '\r':
				evt.SetHandled(true);
				break;
			default:
				CommandRunner.Run(context, base.HandleInputAsync(context, source, evt));
				break;
		}
		return TaskCache.Completed;
	}

	internal void Editor_HandleMouseWheel(MouseEventArgs evt)
	{
		GetWorkbookView().HandleMouseWheel(evt);
	}

	/// <summary>
	/// Nothing happens when the stored text already matches. After storing, the state is read back,
	/// because the stored object may differ from the argument. The inline box is rewritten unless
	/// it is the source and the state holds that same object; the formula editor follows the same
	/// rule. For example, typing in the inline box leaves that box alone but pushes the text to the
	/// formula editor.
	/// </summary>
	internal override void SetText(object source, TextBoxText text)
	{
		if (!base.GetEditState().GetTextState().IsSameAs(text))
		{
			base.GetEditState().SetTextState(text);
			TextBoxText current = base.GetEditState().GetTextState();
			if (!ReferenceEquals(source, GetInlineTextBox()) || !ReferenceEquals(current, text))
				GetInlineTextBox().SetEditBoxText(current);
			if (base.GetHasFormulaEditor())
			{
				if (!base.IsFormulaEditorSource(source) || !ReferenceEquals(current, text))
					base.GetFormulaEditor().SetText(current);
			}
		}
	}

	/// <summary>
	/// The base starts the edit first, so ShowEditor can read the cell's font, colours and text
	/// from the edit state. The formula editor is then given that same text state.
	/// </summary>
	internal override Task BeginEditAsync(TaskContext context)
	{
		CommandRunner.Run(context, base.BeginEditAsync(context));
		editorHost.ShowEditor();
		if (base.GetHasFormulaEditor())
			base.GetFormulaEditor().SetText(base.GetEditState().GetTextState());
		return TaskCache.Completed;
	}

	private ITextBox GetInlineTextBox()
	{
		return editorHost.GetTextBox();
	}

	internal class EditorHost : System.Windows.Forms.Control
	{
		internal EditorHost(InlineEditor inlineEditor)
		{
			this.inlineEditor = inlineEditor;
			
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SuspendLayout();
			Cursor = Cursors.IBeam;
			DoubleBuffered = true;
			base.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			base.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
			textBox = new InnerTextBox(this);
			textBox.BorderStyle = BorderStyle.None;
			textBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			textBox.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
			// Multiline lets the text span several lines, which SetBounds counts with
			// GetLineFromCharIndex.
			textBox.Multiline = true;
			this.Controls.Add(textBox);
			ResumeLayout(false);
			// A new host starts hidden, with empty bounds and no text.
			HideEditor();
		}

		internal InnerTextBox GetTextBox()
		{
			return textBox;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (textBox != null))
			{
				((System.ComponentModel.IComponent)(textBox)).Dispose();
				textBox = null;
			}
			base.Dispose(disposing);
		}
		internal void HideEditor()
		{
			Visible = false;
			ClearBounds();
			textBox.ClearText();
		}

		/// <summary>
		/// Places the host over the active cell in view pixels and the inner box inside it. It
		/// returns early when the editor is closed, and collapses to empty bounds when the host is
		/// hidden or the cell's corner lies outside the window's layout ranges. With
		/// computeBounding true, as on text changes, the current location and right edge are a
		/// lower limit, so the area only grows while typing. The owner's lock is held throughout.
		/// </summary>
		internal void SetBounds(bool computeBounding)
		{
			HAlign halign = HAlign.General;
			VAlign valign = VAlign.Top;
			bool wrapText = false;
			if (!((EditorBase)GetOwner()).GetIsOpen())
				return;

			if (!this.Visible)
			{
				ClearBounds();
				return;
			}

			((EditorBase)GetOwner()).Lock();
			try
			{
				Editor.CellEditState cellEditState = GetCellEditState();
				SheetWindow sheetWindow = cellEditState.GetSheetWindow();
				IRange activeCell = cellEditState.GetActiveCell().MergeArea;
				// The merged area is used so a merged cell is edited as one rectangle.
				IRanges activeRanges = sheetWindow.GetLayout().Ranges(activeCell.Row, activeCell.Column, TRangeType.CloneCells, true);
				RangesInternal activeRangesInternal = activeRanges.Internal;
				CellRect activeBounds = Utility.CreateRectangle(activeCell);
				if (!activeRangesInternal.Intersects(activeBounds.GetTop(), activeBounds.GetLeft(), activeBounds.GetTop(), activeBounds.GetLeft(), RangesInternal.TIntersect.GetCloneCell))
				{
					ClearBounds();
					return;
				}

				INearestRange activeNearestRange = activeRangesInternal.FindNearest(activeBounds, true, RangesInternal.TIntersect.GetCloneCell);

				int availableLeft = activeNearestRange.GetLeft();
				int availableTop = activeNearestRange.GetTop();
				int availableRight = activeNearestRange.GetRight();
				int availableBottom = activeNearestRange.GetBottom();
				const int BORDER_LEFT = 1;
				const int BORDER_TOP = 1;
				if (computeBounding)
				{
					if (!this.Size.IsEmpty)
					{
						// Location includes the one-pixel border added at the end, so it is
						// removed here. A host at X = 101 gives a left of 100.
						availableLeft = System.Math.Min(availableLeft, this.Location.X - BORDER_LEFT);
						availableTop = System.Math.Min(availableTop, this.Location.Y - BORDER_TOP);
						availableRight = System.Math.Max(availableRight, this.Right);
					}
				}

				cellEditState.TranslateAlignment(ref halign, ref valign, ref wrapText);
				// The move-to-right preference overrides the cell's alignment with left alignment.
				if (((EditorBase)GetOwner()).GetEditManager().GetMoveToRightPreference())
					halign = HAlign.Left;

				// Wrapped text keeps the cell's own columns, while unwrapped text may spread to
				// the ranges' clamp limits. The right and bottom edges are also capped by MaxRight
				// and MaxBottom.
				int emptyLeft = (wrapText ? availableLeft : activeRangesInternal.ClampLeft);
				int emptyTop = activeRangesInternal.ClampTop;
				int emptyRight = System.Math.Min(wrapText ? availableRight : activeRangesInternal.ClampRight, activeRanges.MaxRight);
				int emptyBottom = System.Math.Min(activeRangesInternal.ClampBottom, activeRanges.MaxBottom);

				availableLeft = System.Math.Max(availableLeft, emptyLeft);
				availableTop = System.Math.Max(availableTop, emptyTop);
				availableRight = System.Math.Min(availableRight, emptyRight);
				availableBottom = System.Math.Min(availableBottom, emptyBottom);

				// Taken before later widening, so centred text stays centred on the cell's
				// original middle.
				int availableHorizCenter = (availableLeft + availableRight) / 2;

				int worstLeft;
				int worstWidth;
				int spaceAboveText;
				int worstHeight;
				switch (halign)
				{
					case HAlign.Center:
						{
							// Limit shift/expansion to the available empty space.
							int maxShift = availableLeft - emptyLeft;
							int maxExpand = emptyRight - availableRight;
							// Equal growth on both sides keeps the box centred. With available
							// 100..200 and empty 20..500, the shift is min(80, 300) = 80, giving
							// 20..280, worstLeft -80 and worstWidth 260.
							int preferredShift = System.Math.Min(maxShift, maxExpand);
							emptyLeft = availableLeft - preferredShift;
							emptyRight = availableRight + preferredShift;
							worstLeft = emptyLeft - availableLeft;
							worstWidth = emptyRight - emptyLeft;
							this.textBox.TextAlign = HorizontalAlignment.Center;
						}
						break;
					case HAlign.Right:
						{
							// Right-aligned text may run leftward, so the box starts at a negative
							// offset inside the host and ends at the cell's right edge.
							worstLeft = emptyLeft - availableLeft;
							worstWidth = availableRight - emptyLeft;
							this.textBox.TextAlign = HorizontalAlignment.Right;
						}
						break;
					default:
						{
							// Left-aligned text starts at the host's left edge and may run right
							// as far as the empty limit.
							worstLeft = 0;
							worstWidth = emptyRight - availableLeft - worstLeft;
							this.textBox.TextAlign = HorizontalAlignment.Left;
						}
						break;
				}
				// One-line height measured with the cell's font in UpdateSize.
				int textBoxHeight = this.textBox.GetPreferredHeight();
				switch (valign)
				{
					case VAlign.Center:
						{
							// With top 40, bottom 100 and line height 20, centring leaves 20
							// pixels above the text.
							spaceAboveText = (availableBottom - availableTop - textBoxHeight) / 2;
							worstHeight = emptyBottom - availableTop - spaceAboveText;
						}
						break;
					case VAlign.Bottom:
						{
							spaceAboveText = availableBottom - availableTop - textBoxHeight - 1;
							worstHeight = emptyBottom - availableTop - spaceAboveText;
						}
						break;
					default:
						{
							spaceAboveText = 0;
							worstHeight = emptyBottom - availableTop - spaceAboveText;
						}
						break;
				}

				// Sizing to the widest and tallest case first makes the line count below reflect
				// wrapping at that width.
				this.textBox.Width = worstWidth;
				this.textBox.Height = worstHeight;

				// Determine height of text box
				int currLine = this.textBox.GetLineFromCharIndex(this.textBox.TextLength);
				int currWidth = this.textBox.PreferredSize.Width;
				// If the last character sits on line index 2, three lines of height 20 give 60.
				int currHeight = (currLine + 1) * textBoxHeight;

				// Wrapped text that would pass the bottom is moved up by the overflow, but never
				// above the top. With top 40, space 20, height 60 and bottom 100, the overflow is
				// 20 and the space becomes 0.
				if (wrapText)
				{
					int worstBottom2 = availableTop + spaceAboveText + currHeight;
					if (availableBottom < worstBottom2)
					{
						spaceAboveText -= (worstBottom2 - availableBottom);
					}

					spaceAboveText = System.Math.Max(spaceAboveText, 0);
				}
				else
				{
					// A negative space above the text, from centred or bottom alignment of text
					// taller than the cell, grows the area upward to the row under the new top.
					// The growth is added back to spaceAboveText, so the text keeps its pixel
					// position.
					int newTop = availableTop + spaceAboveText;
					if (availableTop > newTop)
					{
						CellPosition newTopCell = activeRangesInternal.GetCellAt(availableLeft, newTop);
						activeBounds.SetTop(newTopCell.GetRow());

						INearestRange fitAdjustedNearestRange = activeRangesInternal.FindNearest(activeBounds, true, RangesInternal.TIntersect.GetCloneCell);
						int spaceShrunk = availableTop - fitAdjustedNearestRange.GetTop();
						spaceAboveText += spaceShrunk;
						availableTop = fitAdjustedNearestRange.GetTop();
						availableBottom = fitAdjustedNearestRange.GetBottom();
					}
				}

				// Text still below the bottom grows the area down to the row containing its lower
				// edge.
				int worstBottom = availableTop + spaceAboveText + currHeight;
				if (availableBottom < worstBottom)
				{
					CellPosition bottomCell = activeRangesInternal.GetCellAt(availableLeft, worstBottom);
					activeBounds.SetBottom(bottomCell.GetRow());
					INearestRange fitAdjustedNearestRange = activeRangesInternal.FindNearest(activeBounds, true, RangesInternal.TIntersect.GetCloneCell);
					availableTop = fitAdjustedNearestRange.GetTop();
					availableBottom = fitAdjustedNearestRange.GetBottom();
				}

				// If we're not wrapping, reposition the text box horizontally.
				if (!wrapText)
				{
					switch (halign)
					{
						case HAlign.Center:
							{
								// When the measured width, centred on the original middle, passes
								// either side, the area grows to the columns under both ends,
								// clamped to the empty limits. The smaller half is used on both
								// sides, so the area stays symmetric.
								int halfCurrWidth = currWidth / 2;
								int oldCurrLeft = availableHorizCenter - halfCurrWidth;
								int oldCurrRight = availableHorizCenter + halfCurrWidth;
								if ((availableLeft > oldCurrLeft) || (availableRight < oldCurrRight))
								{
									CellPosition leftCell = activeRangesInternal.GetCellAt(oldCurrLeft, availableTop);
									CellPosition rightCell = activeRangesInternal.GetCellAt(oldCurrRight, availableTop);
									activeBounds.SetLeft(leftCell.GetColumn());
									activeBounds.SetRight(rightCell.GetColumn());
									INearestRange adjustedNearestRange = activeRangesInternal.FindNearest(activeBounds, true, RangesInternal.TIntersect.GetCloneCell);
									int adjustedCurrLeft = System.Math.Max(adjustedNearestRange.GetLeft(), emptyLeft);
									int adjustedCurrRight = System.Math.Min(adjustedNearestRange.GetRight(), emptyRight);
									int spaceLeft = availableHorizCenter - adjustedCurrLeft;
									int spaceRight = adjustedCurrRight - availableHorizCenter;
									int halfWidth = System.Math.Min(spaceLeft, spaceRight);
									availableLeft = availableHorizCenter - halfWidth;
									availableRight = availableHorizCenter + halfWidth;
									worstLeft = emptyLeft - availableLeft;
								}
							}
							break;
						case HAlign.Right:
							{
								// Right-aligned text wider than the area grows it leftward to the
								// column under the text's left end.
								int newCurrLeft = availableRight - currWidth;
								if (availableLeft > newCurrLeft)
								{
									activeBounds.SetLeft(activeRangesInternal.GetCellAt(newCurrLeft, availableTop).GetColumn());
									INearestRange adjustedNearestRange = activeRangesInternal.FindNearest(activeBounds, true, RangesInternal.TIntersect.GetCloneCell);
									availableLeft = adjustedNearestRange.GetLeft();
									availableRight = adjustedNearestRange.GetRight();
									worstLeft = emptyLeft - availableLeft;
								}
							}
							break;
						default:
							{
								// Left-aligned text grows the area rightward to the column under
								// its right end; worstLeft stays 0.
								int newCurrRight = availableLeft + currWidth;
								if (availableRight < newCurrRight)
								{
									CellPosition newCurrRightCell = activeRangesInternal.GetCellAt(newCurrRight, availableTop);
									activeBounds.SetRight(newCurrRightCell.GetColumn());
									INearestRange adjustedNearestRange = activeRangesInternal.FindNearest(activeBounds, true, RangesInternal.TIntersect.GetCloneCell);
									availableLeft = adjustedNearestRange.GetLeft();
									availableRight = adjustedNearestRange.GetRight();
								}
							}
							break;
					} // end switch
				} // end !wrapText

				// Set the location after the entire bounds have been determined.
				this.textBox.Location = new System.Drawing.Point(worstLeft, spaceAboveText);

				// Final clamp to the empty limits, plus the one-pixel border at top and left,
				// which computeBounding later subtracts.
				availableLeft = System.Math.Max(availableLeft, emptyLeft) + BORDER_LEFT;
				availableTop = System.Math.Max(availableTop, emptyTop) + BORDER_TOP;
				availableRight = System.Math.Min(availableRight, emptyRight);
				availableBottom = System.Math.Min(availableBottom, emptyBottom);

				base.SetBounds(availableLeft, availableTop, availableRight - availableLeft, availableBottom - availableTop);
			}
			finally
			{
				((EditorBase)GetOwner()).Unlock();
			}
		}

		/// <summary>
		/// Focus on the host is passed straight to the inner text box.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			textBox.Focus();
		}

		/// <summary>
		/// Focusing the host here sends focus on to the text box through OnGotFocus.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
		}

		/// <summary>
		/// Wheel input goes to the workbook view's HandleMouseWheel instead of the control's own
		/// handling.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			inlineEditor.Editor_HandleMouseWheel(e);
		}

		/// <summary>
		/// Order matters. UpdateSize sets the font, height and text that SetBounds measures.
		/// Visible must be true first, because SetBounds collapses a hidden host.
		/// </summary>
		internal void ShowEditor()
		{
			textBox.UpdateSize();
			ClearBounds();
			Visible = true;
			SetBounds(false);
			textBox.Focus();
		}

		private InlineEditor inlineEditor;
		private InnerTextBox textBox;

		private InlineEditor GetOwner()
		{
			return inlineEditor;
		}

		private Editor.CellEditState GetCellEditState()
		{
			return GetOwner().GetCellEditState();
		}

		/// <summary>
		/// Skips the call when the bounds are already empty.
		/// </summary>
		private void ClearBounds()
		{
			if (!this.Bounds.IsEmpty)
				base.SetBounds(0, 0, 0, 0);
		}

		internal class InnerTextBox : System.Windows.Forms.TextBox, ITextBox, ITabNavigable
		{
			private EditorHost editorHost;
			/// <summary>
			/// Clone held by this box and disposed in ClearText.
			/// </summary>
			private System.Drawing.Font ownedFont;
			private int preferredHeight;

			internal InnerTextBox(EditorHost editorHost)
			{
				this.editorHost = editorHost;
			}

			internal int GetPreferredHeight()
			{
				return preferredHeight;
			}

			/// <summary>
			/// The font is switched to the system default before disposal, so the box never holds a
			/// disposed font.
			/// </summary>
			internal void ClearText()
			{
				this.Text = "";
				ClearBounds();
				if (ownedFont != null)
				{
					this.Font = System.Drawing.SystemFonts.DefaultFont;
					ownedFont.Dispose();
					ownedFont = null;
				}
			}

			/// <summary>
			/// Returning true makes Tab and Enter reach this control's key handlers instead of
			/// dialog navigation.
			/// </summary>
			protected override bool IsInputKey(Keys keyData)
			{
				if (keyData == Keys.Tab)
					return true;
				if (keyData == Keys.Enter)
					return true;
				return base.IsInputKey(keyData);
			}

			/// <summary>
			/// Records that focus came from the edit box.
			/// </summary>
			protected override void OnGotFocus(EventArgs e)
			{
				((EditorBase)GetOwner()).SetFocusSource(FocusSource.EditBox);
			}

			/// <summary>
			/// The edit manager handles the key down synchronously through its dispatcher. The
			/// result is copied back into e, and the base TextBox runs only if the key is still
			/// unhandled.
			/// </summary>
			protected override void OnKeyDown(KeyEventArgs e)
			{
				KeyDownHandler keyDownHandler = new KeyDownHandler();
				keyDownHandler.textBox = this;
				keyDownHandler.keyEvent = InputEvent.Create(e);
				keyDownHandler.editManager = ((EditorBase)GetOwner()).GetEditManager();
				keyDownHandler.editManager.GetDispatcher().RunNow(TaskContext.Kind.EditBoxKeyDown, new Action<TaskContext>(keyDownHandler.Run));
				InputEvent.ApplyTo(e, keyDownHandler.keyEvent);
				if (!e.Handled)
					base.OnKeyDown(e);
			}

			/// <summary>
			/// The base key press is not called here; KeyPressHandler calls it only when the edit
			/// manager leaves the key unhandled.
			/// </summary>
			protected override void OnKeyPress(KeyPressEventArgs e)
			{
				KeyPressHandler keyPressHandler = new KeyPressHandler();
				keyPressHandler.keyPress = e;
				keyPressHandler.textBox = this;
				((EditorBase)GetOwner()).GetEditManager().Run(TaskContext.Kind.EditBoxKeyPress, new Action<TaskContext>(keyPressHandler.Run));
			}

			protected override void OnKeyUp(KeyEventArgs e)
			{
				KeyEventState evt = InputEvent.Create(e);
				((EditorBase)GetOwner()).GetEditManager().OnEditBoxKeyUp(this, evt);
				InputEvent.ApplyTo(e, evt);
				if (!e.Handled)
					base.OnKeyUp(e);
			}

			/// <summary>
			/// The base TextBox processes the click before the edit manager's handler is queued.
			/// </summary>
			protected override void OnMouseDown(MouseEventArgs e)
			{
				MouseDownHandler mouseDownHandler = new MouseDownHandler();
				mouseDownHandler.textBox = this;
				mouseDownHandler.mouseEvent = e;
				base.OnMouseDown(mouseDownHandler.mouseEvent);
				((EditorBase)GetOwner()).GetEditManager().Run(TaskContext.Kind.EditBoxMouseDown, new Action<TaskContext>(mouseDownHandler.Run));
			}

			protected override void OnMouseWheel(MouseEventArgs e)
			{
				GetOwner().Editor_HandleMouseWheel(e);
			}

			/// <summary>
			/// While the editor is closed, text changes neither resize the host nor reach the edit
			/// manager. SetBounds(true) lets the host only grow while typing.
			/// </summary>
			protected override void OnTextChanged(EventArgs e)
			{
				base.OnTextChanged(e);
				if (((EditorBase)GetOwner()).GetIsOpen())
				{
					GetEditorHost().SetBounds(true);
					((EditorBase)GetOwner()).GetEditManager().OnEditBoxTextChanged(this, GetTextBoxTextEvent());
				}
			}

			/// <summary>
			/// Colours are applied to both the box and the host. preferredHeight is read after the
			/// new font is set, so it matches that font. ReleaseFont in finally pairs with GetFont
			/// even if conversion throws. The text is set last.
			/// </summary>
			internal void UpdateSize()
			{
				ClearBounds();

				Editor.CellEditState cellEditState = GetEditorHost().GetCellEditState();
				this.BackColor = SpreadsheetGear.Drawing.Color.GetDrawingColor(((EditorBase.EditState)cellEditState).GetInteriorColor());
				GetEditorHost().BackColor = this.BackColor;
				this.ForeColor = SpreadsheetGear.Drawing.Color.GetDrawingColor(((EditorBase.EditState)cellEditState).GetFontColor());
				FontInfo font = cellEditState.GetFont();
				try
				{
					System.Drawing.Font drawingFont = FontConversion.ToDrawing(font, ((EditorBase.EditState)cellEditState).GetFontSize());
					ownedFont = (System.Drawing.Font)drawingFont.Clone();
					this.Font = ownedFont;
				}
				finally
				{
					cellEditState.ReleaseFont();
				}

				preferredHeight = base.PreferredHeight;

				SetTextBoxText(((EditorBase.EditState)cellEditState).GetTextState());
			}

			private InlineEditor GetOwner()
			{
				return GetEditorHost().GetOwner();
			}

			private EditorHost GetEditorHost()
			{
				return editorHost;
			}

			/// <summary>
			/// Builds the edit manager's event from the stored text state, with the box's current
			/// text.
			/// </summary>
			private TextBoxText GetTextBoxTextEvent()
			{
				return ((EditorBase.EditState)GetEditorHost().GetCellEditState()).GetTextState().WithText(this.Text, false);
			}

			private void ClearBounds()
			{
				if (!this.Bounds.IsEmpty)
					SetBounds(0, 0, 0, 0);
			}

			/// <summary>
			/// A start of -1 places the caret at the end; for "abc", Select(3, 0).
			/// </summary>
			private void SetTextBoxText(TextBoxText evt)
			{
				string text = ((TextBoxTextBase)evt).GetNewText();
				this.Text = text;
				if (evt.GetSetSelection())
				{
					int start = evt.GetStart();
					if (start == -1)
						start = text.Length;
					Select(start, 0);
				}
			}

			/// <summary>
			/// Focused reports ContainsFocus, while HasFocus reports the control's own Focused.
			/// </summary>
			bool ITabNavigable.Focused
			{
				get
				{
					return ContainsFocus;
				}
			}

			bool ITabNavigable.HasFocus
			{
				get
				{
					return Focused;
				}
			}

			ETraceCase ITabNavigable.GetTraceCase()
			{
				return ETraceCase.FromTextBox;
			}

			void ITabNavigable.TabTo(ETraceCase traceCase)
			{
			}

			void ITabNavigable.SetFocus()
			{
				Focus();
			}

			int ITextBox.SelectionLength
			{
				get
				{
					return SelectionLength;
				}
			}

			void ITextBox.Clear(int start, int length)
			{
			}

			void ITextBox.Select(int start, int length)
			{
				base.Select(start, length);
			}

			void ITextBox.SetEditBoxText(TextBoxText evt)
			{
				SetTextBoxText(evt);
			}

			/// <summary>
			/// Lets the nested handler reach base.OnKeyPress, which it can't call directly.
			/// </summary>
			[DebuggerHidden]
			private void BaseOnKeyPress(KeyPressEventArgs e)
			{
				base.OnKeyPress(e);
			}

			/// <summary>
			/// Carries the key-press arguments into the edit manager's task. After the edit manager
			/// runs, the result is copied back into the arguments, and the base key press runs only
			/// if it is unhandled.
			/// </summary>
			private sealed class KeyPressHandler
			{
				public KeyPressEventArgs keyPress;
				public InnerTextBox textBox;
				public KeyPressHandler()
				{
				}

				internal void Run(TaskContext context)
				{
					KeyPressState evt = InputEvent.Create(keyPress);
					CommandRunner.Run(context, ((EditorBase)textBox.GetOwner()).GetEditManager().OnEditBoxKeyPressAsync(context, textBox, evt));
					InputEvent.ApplyTo(keyPress, evt);
					if (!keyPress.Handled)
					{
						textBox.BaseOnKeyPress(keyPress);
					}
				}
			}

			private sealed class MouseDownHandler
			{
				public InnerTextBox textBox;
				public MouseEventArgs mouseEvent;
				public MouseDownHandler()
				{
				}

				internal void Run(TaskContext context)
				{
					((EditorBase)textBox.GetOwner()).OnEditBoxMouseDown(context, textBox, InputEvent.Create(mouseEvent));
				}
			}

			/// <summary>
			/// OnKeyDown reads keyEvent back after RunNow returns, so the edit manager's changes
			/// reach the original KeyEventArgs.
			/// </summary>
			private sealed class KeyDownHandler
			{
				public IEditManager editManager;
				public InnerTextBox textBox;
				public KeyEventState keyEvent;
				public KeyDownHandler()
				{
				}

				internal void Run(TaskContext context)
				{
					CommandRunner.Run(context, editManager.OnEditBoxKeyDownAsync(context, textBox, keyEvent));
				}
			}
		}
	}
}
