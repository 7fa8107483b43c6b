using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;

using SpreadsheetGear.Printing;

namespace SpreadsheetGear.Commands
{
	/// <summary>
	/// The CommandManager is used with <see cref="CommandView"/> to provide CommandView 
	/// Edit functionality.  This includes <see cref="Undo"/> and <see cref="Redo"/>
	/// support as well as various commands such as cut, copy, paste and print which
	/// support undo and redo.
	/// </summary>
	public class CommandManager
	{
		#region Instance Variables

		// Do not dispose.
		private 滹 _uiManager;

		private ⲱ _activeValidator;

		private LinkedList<Command> _undoList;
		private LinkedList<Command> _redoList;
		private Command _executingCommand;

		private int _undoLimit;

		internal bool DontClearCommandsCoreEvents = false;

		#endregion

		#region Constructor
		
		protected CommandManager(IWorkbookSet workbookSet)
		{
			// Get the CommandUIManager.
			var uiManager = 滹.샊
				(workbookSet as 扬, false);

			// Lock while we initialize.
			workbookSet.GetLock();
			try
			{
				Init(uiManager);

				uiManager.샊(this);
			}
			finally
			{
				workbookSet.ReleaseLock();
			}
		}

		private CommandManager(滹 uiManager)
		{
			Init(uiManager);
		}
	
		void Init(滹 uiManager)
		{
			_uiManager = uiManager;
			_activeValidator = new ⲱ(uiManager);

			_undoList = new LinkedList<Command>();
			_redoList = new LinkedList<Command>();
			
			_executingCommand = null;
			_undoLimit = 16;
		}

		internal static CommandManager CreateCommandManager(滹 uiManager)
		{
			return new CommandManager(uiManager);
		}
		#endregion

		#region Public Methods and Properties (in order of intellisense)

        /// <summary>
        /// Gets a value indicating whether the next command that will be invoked by the <see cref="CommandManager.Redo()"/> can be redone.
        /// </summary>
        public bool CanRedo
        {
            get { return CurrentRedo != null; }
        }

        /// <summary>
        /// Returns <see langword="true"/> if the next command that will be invoked by the <see cref="CommandManager.Undo"/> 
        /// method can be undone.
        /// </summary>
        public bool CanUndo
        {
            get { return CurrentUndo != null; }
        }

        /// <summary>
        /// Gets the text representing the next <see cref="Command"/> that will be invoked by the <see cref="CommandManager.Redo"/> 
        /// method.  Returns just "Redo" if <see cref="CommandManager.CanRedo"/> returns <see langword="false"/>.
        /// </summary>
        public string RedoDisplayText
        {
            get
            {
                GetLockSync();
                try
                {
                    string displayText = "Redo";

                    if (CurrentRedo != null)
                        displayText += " " + CurrentRedo.DisplayText;

                    return displayText;
                }
                finally { ReleaseLockSync(); }
            }
        }

        /// <summary>
        /// Gets the text representing the next <see cref="Command"/> that will be invoked by the <see cref="CommandManager.Undo"/> 
        /// method.  Returns just "Undo" if <see cref="CommandManager.CanUndo"/> returns <see langword="false"/>.
        /// </summary>
        public string UndoDisplayText
        {
            get
            {
                GetLockSync();
                try
                {
                    string displayText = "Undo";

                    if (CurrentUndo != null)
                        displayText += " " + CurrentUndo.DisplayText;

                    return displayText;
                }
                finally { ReleaseLockSync(); }
            }
        }
        
        /// <summary>
        /// Gets or sets the undo limit (default value: 16).  Undo and redo lists are trimmed
        /// to this limit.
        /// </summary>
        public int UndoLimit
        {
			get { return _undoLimit; }
			set
			{
				if (_undoLimit != value)
				{
					_undoLimit = value;
					ClearCommandsRedosToLimits();
					ClearCommandsUndosToLimits();
					UpdateUndo();
				}
			}
        }

		/// <summary>
		/// Clears the undo and redo lists.
		/// </summary>
		public void ClearCommands()
		{
			ClearCommandsUndos();
			ClearCommandsRedos();
		}

		/// <summary>
		/// Removes commands from the redo and undo lists which reference the specified
		/// <see cref="IWorkbook"/>.
		/// </summary>
		public void ClearCommands(IWorkbook workbook)
		{
			ClearCommands(_undoList, workbook);
			ClearCommands(_redoList, workbook);
		}

		/// <summary>
		/// Creates a command used to <see cref="IRange.Clear"/> a range of cells.
		/// </summary>
		/// <param name="range">
		/// The range to be used with the command.
		/// </param>
		/// <returns>
		/// A command which can be executed using the <see cref="CommandManager.Execute"/> method.
		/// </returns>
		public virtual Command CreateCommandClear(IRange range)
		{
			return new CommandRange.Clear(range);
		}

		/// <summary>
		/// Creates a command used to <see cref="IRange.ClearContents"/> of a range of cells.
		/// </summary>
		/// <param name="range">
		/// The range to be used with the command.
		/// </param>
		/// <returns>
		/// A command which can be executed using the <see cref="CommandManager.Execute"/> method.
		/// </returns>
		public virtual Command CreateCommandClearContents(IRange range)
		{
			return new CommandRange.ClearContents(range);
		}

		/// <summary>
		/// Creates a command used to <see cref="IRange.ClearFormats"/> of a range of cells.
		/// </summary>
		/// <param name="range">
		/// The range to be used with the command.
		/// </param>
		/// <returns>
		/// A command which can be executed using the <see cref="CommandManager.Execute"/> method.
		/// </returns>
		public virtual Command CreateCommandClearFormats(IRange range)
		{
			return new CommandRange.ClearFormats(range);
		}

		/// <summary>
		/// Creates a command used to <see cref="IRange.Copy()"/> the contents of one range and stores the data in 
		/// the clipboard for a possible <see cref="CreateCommandPaste"/>.
		/// </summary>
		/// <param name="range">
		/// The range to copy.
		/// </param>
		/// <returns>
		/// A command which can be executed using the <see cref="CommandManager.Execute"/> method.
		/// </returns>
		public virtual Command CreateCommandCopy(IRange range)
		{
			return new CommandRange.Copy(range);
		}

		/// <summary>
		/// Creates a command used to <see cref="IRange.Cut()"/> the contents of one range and stores the data in 
		/// the clipboard for possible future <see cref="CreateCommandPaste"/>.
		/// </summary>
		/// <param name="range">
		/// The range to cut.
		/// </param>
		/// <returns>
		/// A command which can be executed using the <see cref="CommandManager.Execute"/> method.
		/// </returns>
		public virtual Command CreateCommandCut(IRange range)
		{
			return new CommandRange.Cut(range);
		}

		/// <summary>
		/// Creates a command used to <see cref="IRange.Delete()"/> of a range of cells.
		/// </summary>
		/// <param name="range">
		/// The range to be delete.
		/// </param>
		/// <returns>
		/// A command which can be executed using the <see cref="CommandManager.Execute"/> method.
		/// </returns>
		public virtual Command CreateCommandDelete(IRange range)
		{
			return new CommandRange.Delete(range);
		}

		/// <summary>
		/// Creates a command used to <see cref="IRange.Delete(DeleteShiftDirection)"/> of a 
		/// range of cells.
		/// </summary>
		/// <param name="range">
		/// The range to be delete.
		/// </param>
		/// <param name="shiftDirection">
		/// The shift direction to be used with the delete.
		/// </param>
		/// <returns>
		/// A command which can be executed using the <see cref="CommandManager.Execute"/> method.
		/// </returns>
		public virtual Command CreateCommandDelete(IRange range, DeleteShiftDirection shiftDirection)
		{
			return new CommandRange.Delete(range, shiftDirection);
		}

		/// <summary>
		/// Creates a command used to <see cref="IRange.Insert()"/> a blank range of cells.
		/// </summary>
		/// <param name="range">
		/// The range to be used with the command.
		/// </param>
		/// <returns>
		/// A command which can be executed using the <see cref="CommandManager.Execute"/> method.
		/// </returns>
		public virtual Command CreateCommandInsert(IRange range)
		{
			return new CommandRange.Insert(range);
		}

		/// <summary>
		/// Creates a command used to <see cref="IRange.Insert(InsertShiftDirection)"/> a blank range of cells
		/// in a specific direction.
		/// </summary>
		/// <param name="range">
		/// The range to be used with the command.
		/// </param>
		/// <param name="shiftDirection">
		/// The shift direction to use with the command.
		/// </param>
		/// <returns>
		/// A command which can be executed using the <see cref="CommandManager.Execute"/> method.
		/// </returns>
		public virtual Command CreateCommandInsert(IRange range, InsertShiftDirection shiftDirection)
		{
			return new CommandRange.Insert(range, shiftDirection);
		}

		/// <summary>
		/// Creates a command used to <see cref="IRange.Paste()"/> the values in the clipboard starting 
		/// with a particular range.
		/// </summary>
		/// <param name="range">
		/// The target range to paste the value to.
		/// </param>
		/// <returns>
		/// A command which can be executed using the <see cref="CommandManager.Execute"/> method.
		/// </returns>
		public virtual Command CreateCommandPaste(IRange range)
		{
			return new CommandRange.Paste(range);
		}

        /// <summary>
        /// Creates a command used to <see cref="IRange.Paste(PasteType,PasteOperation,bool,bool)"> Paste</see> 
        /// the range of values.
        /// </summary>
        /// <remarks>This method provides additional options available when using Paste Special.</remarks>
        /// <param name="range">
        /// The target range to paste the value to.
        /// </param>
        /// <param name="pasteType">
        /// Range will be populated using only the copied pasteType.
        /// </param>
		/// <param name="pasteOperation">
		/// Range will be populated using the copied data using the specified <see cref="PasteOperation"/>.
		/// </param>
        /// <param name="skipBlanks">
        /// True if blank values should be ignored.
        /// </param>
        /// <param name="transpose">
        /// True if row/cols should be transposed.
        /// </param>
        /// <returns>
        /// A command which can be executed using the <see cref="CommandManager.Execute"/> method.
        /// </returns>
        public virtual Command CreateCommandPasteSpecial(IRange range, PasteType pasteType, PasteOperation pasteOperation, bool skipBlanks, bool transpose)
        {
            return new CommandRange.PasteSpecial(range, pasteType, pasteOperation, skipBlanks, transpose);
        }

        /// <summary>
        /// Creates a command used to <see cref="IWorksheet.PrintOut()"/> cells on a worksheet.
        /// </summary>
        /// <param name="sheet">
        /// The sheet from which to print.
        /// </param>
        /// <param name="printWhat">
        /// The type of contents on the sheet to print.
        /// </param>
        /// <param name="printPreview">
        /// True if this command is for a print preview.
        /// </param>
        /// <param name="showPrintDialog">
        /// True wants to invoke the print dialog.
        /// </param>
        public virtual Command CreateCommandPrint(ISheet sheet, PrintWhat printWhat, bool printPreview, bool showPrintDialog)
        {
			if (CommandManagerDelegate is 劑 cmd)
				return cmd.쌨(sheet, printWhat, printPreview, showPrintDialog);

            return null;
        }

        /// <summary>
        /// Creates a command used to <see cref="IWorkbook.PrintOut(ICollection{IPrintable})"/> all of the items specified. 
        /// </summary>
        /// <param name="printables">
        /// A collection of items to print.
        /// </param>
        /// <param name="printPreview">
        /// True if this command is for a print preview.
        /// </param>
        /// <param name="showPrintDialog">
        /// True wants to invoke the print dialog.
        /// </param>
        public virtual Command CreateCommandPrint(ICollection<IPrintable> printables, bool printPreview, bool showPrintDialog)
        {
			if (CommandManagerDelegate is 劑 cmd)
				return cmd.쌨(printables, printPreview, showPrintDialog);

			return null;
        }
		
		/// <summary>
		/// Execute the specified command.
		/// </summary>
		/// <param name="command">
		/// The command to be executed.
		/// </param>
		internal Task<bool> ExecuteAsync(쨯 uiJob, Command command)
		{
			// If this CommandManager is currently managing a CommandView on
			// the UI thread then we need to execute on the UI thread.
			if (((툦)UIManager).섯)
				return _ExecuteAsync(uiJob, command);

			// Otherwise simply execute on this thread.
			return 쪔.샊(Execute(command));
		}
		
		/// <summary>
		/// Execute the specified command.
		/// </summary>
		/// <param name="command">
		/// The command to be executed.
		/// </param>
		public virtual bool Execute(Command command)
		{
			return UIManager.
				憏<bool>(쨯.샊.묎사, uiJob => 쪔.샊<bool>(uiJob, _ExecuteAsync(uiJob, command)));
		}

		async Task<bool> _ExecuteAsync(쨯 uiJob, Command command)
		{
			CheckExecuting();

			if (command == null)
				return false;

			// Wait for lock when we have validator.
			await 쪔.솔(uiJob, ((툦)UIManager).샊(uiJob));

			_executingCommand = command;

			bool dispose = true;
			try
			{
				bool ret;

				// Execute.
				var uiManager = _uiManager;
				((툦)uiManager).씡();
				try
				{
					ret = await 쪔.섯<bool>(uiJob, command.ExecuteAsync(uiJob, false));
				}
				finally
				{
					((툦)uiManager).쒼();
				}

				// Wait for lock when we have validator.
				await 쪔.솔(uiJob, ((툦)UIManager).샊(uiJob));

				// If this was successful, add this command to the undos.
				if (ret && UndoSupported)
				{
					if (AddUndo(command))
					{
						// Make sure we don't get disposed all at once...
						dispose = false;

						// Clear the redos as we added a new forward in time command.
						ClearCommandsRedos();
					}

					ValidateUndo();
				}

				return ret;

			}
			finally
			{
				if (dispose)
					_executingCommand.DisposeInternal();

				_executingCommand = null;
			}
		}

		/// <summary>
		/// Redos the reverse of the last undo operation.
		/// </summary>
		internal Task<bool> RedoAsync(쨯 uiJob)
		{
			// If this CommandManager is currently managing a CommandView on
			// the UI thread then we need to use the UI thread.
			if (((툦)UIManager).섯)
				return _RedoAsync(uiJob);
	
			// Execute on the current thread.
			return 쪔.샊(Redo());
		}
		
		/// <summary>
		/// Redos the reverse of the last undo operation.
		/// </summary>
		public virtual bool Redo()
		{
			var command = CurrentRedo;
			var workbookView = command is null ? null : command.WorkbookView;

			if (workbookView != null)
				return workbookView.퐟<bool>(쨯.샊.묎사, uiJob => 쪔.샊<bool>(uiJob, _RedoAsync(uiJob)));

			return UIManager.
				憏<bool>(쨯.샊.묎사, uiJob => 쪔.샊<bool>(uiJob, _RedoAsync(uiJob)));
		}

		async Task<bool> _RedoAsync(쨯 uiJob)
		{
			CheckExecuting();

			// Wait for lock when we have validator.
			await 쪔.솔(uiJob, ((툦)UIManager).샊(uiJob));

			var command = CurrentRedo;
			if (command == null)
				throw new InvalidOperationException("Nothing to Redo.");

			RemoveLastRedo();

			_executingCommand = command;

			bool dispose = true;
			try
			{
				// Redo.
				bool ret = await 쪔.섯<bool>(uiJob, command.ExecuteAsync(uiJob, true));

				// Wait for lock when we have validator.
				await 쪔.솔(uiJob, ((툦)UIManager).샊(uiJob));

				// If this was successful, add this command back onto the undo list.
				if (ret && AddUndo(command))
				{
					// Make sure we don't get disposed all at once...
					dispose = false;
				}

				return ret;
			}
			finally
			{
				if (dispose)
					_executingCommand.DisposeInternal();

				_executingCommand = null;

				ValidateUndo();
			}
		}

		/// <summary>
		/// Undoes the last operation in the Undos list.
		/// </summary>
		internal Task<bool> UndoAsync(쨯 uiJob)
		{
			// If this CommandManager is currently managing a CommandView on
			// the UI thread then we need to execute on the UI thread.
			if (((툦)UIManager).섯)
				return _UndoAsync(uiJob);
	
			// Execute on the current thread.
			return 쪔.샊(Undo());
		}
		
		/// <summary>
		/// Undoes the last operation in the Undos list.
		/// </summary>
		public virtual bool Undo()
		{
			var command = CurrentUndo;
			var workbookView = command is null ? null : command.WorkbookView;

			if (workbookView != null)
				return workbookView.퐟<bool>(쨯.샊.묎사, uiJob => 쪔.샊<bool>(uiJob, _UndoAsync(uiJob)));

			return UIManager.
				憏<bool>(쨯.샊.묎사, uiJob => 쪔.샊<bool>(uiJob, _UndoAsync(uiJob)));
		}

		async Task<bool> _UndoAsync(쨯 uiJob)
		{
			CheckExecuting();

			// Wait for lock when we have validator.
			await 쪔.솔(uiJob, ((툦)UIManager).샊(uiJob));

			var command = CurrentUndo;
			if (command == null)
				throw new InvalidOperationException("Nothing to Undo.");

			RemoveLastUndo();

			_executingCommand = command;

			bool dispose = true;
			try
			{
				bool ret = await 쪔.섯<bool>(uiJob, command.UndoAsync(uiJob));

				// Wait for lock when we have validator.
				await 쪔.솔(uiJob, ((툦)UIManager).샊(uiJob));

				if (ret)
				{
					AddRedo(command);
					dispose = false;
				}

				return ret;
			}
			finally
			{
				if (dispose)
					_executingCommand.DisposeInternal();

				_executingCommand = null;

				ValidateUndo();
			}
		}
		#endregion
		
		#region Internal Properties

		internal Task<ⲱ> GetActiveValidatorAsync(쨯 uiJob)
		{
			return _activeValidator.샊(uiJob);
		}

		internal ⲱ ActiveValidator { get { return _activeValidator; } }

		internal Command? CurrentUndo
		{
			get
			{
				if (_undoList.Count == 0)
					return null;

				// Return the last entry.
				return _undoList.Last.Value;
			}
		}

		internal Command ExecutingCommand { get { return _executingCommand; } }

		internal bool IsExecuting
		{
			get { return _executingCommand != null; }
		}

		internal bool RedoEnabled
		{
			get { return CanRedo && (!((툦)UIManager).쏲() || EditManager.ⴖ()); }
		}

		internal bool UndoEnabled
		{
			get { return CanUndo && (!((툦)UIManager).쏲() || EditManager.ⴖ()); }
		}

		internal bool UndoSupported
		{
			get { return UndoLimit > 0; }
		}

		internal IWorkbookSet WorkbookSet
		{
			get { return ((툦)UIManager).샊; }
		}
		#endregion

		#region Internal Methods

		[Conditional("DEBUG")]
		internal void AssertValidCommands()
		{
		}

		[Conditional("DEBUG")]
		internal void AssertValidCommands(LinkedList<Command> list)
		{
		}

		internal void OnStateChange(object sender, 킒 e)
		{
			switch (e.쥸())
			{
				case 탷.CutMove					: ClearCommandsCoreEvents(); InvalidateValidator(); break;
				case 탷.DeleteMove				: ClearCommandsCoreEvents(); InvalidateValidator(); break;
				case 탷.ExitPopulate			: ClearCommandsCoreEvents(); break;
				case 탷.FontStyleFormat			: 
					bool invalidateValidator = false;
					var formatOption = e.엫();

					switch (formatOption)
					{
						// Invalidate validator on these.
						case 傫.Fonts				: 
						case 傫.Background			: 
						case 傫.ColumnWidth			: 
							invalidateValidator = true;
							InvalidateValidator();
							break;
						
						// Do not clear on these.
						case 傫.PickFormatBrush		:
						case 傫.BorderedTiles		:
						case 傫.Borders				:
							break;
						
						// Clear on everything else.
						default					: 
							invalidateValidator = true;
							break;
					}

					if (invalidateValidator)
					{
						var touchedObjects = e.왐();
						int touchedObjectCount = ((톮)touchedObjects).Count;
						for (int i=0; i<touchedObjectCount; i++)
						{
							if (!考.싃((SpreadsheetGear.Shapes.IShape)touchedObjects.쎍(i)))
							{
								ClearCommandsCoreEvents();
								break;
							}
						}
					}
					break;

				case 탷.PickFormatBrush			: 
					ValidateUndo();
					break;

				case 탷.PopulateWithPreview		: 
					{
						var populateOption = e.씡();
						if (populateOption != 儐.CopyCells &&
							populateOption != 儐.CopyFormats &&
							populateOption != 儐.CopyValues)
						{
							ClearCommandsCoreEvents();
						}

						InvalidateValidator();
						break;
					}

				case 탷.ResizeShape				: ClearCommandsCoreEvents(); InvalidateValidator(); break;
				case 탷.SelectionChanged		: InvalidateValidator(); break;
				
				case 탷.SelectionChangedFinish	:
				{
					var selectionType = e.쌨();
					if (selectionType != 兵.Range && selectionType != 兵.Mixed && selectionType != 兵.MultipleRanges)
						ClearCommandsCoreEvents();

					InvalidateValidator();

					break;
				}
				
				case 탷.WorkbookOpened			: ClearCommandsCoreEvents(); InvalidateValidator(); break;

				case 탷.SheetInserted			: 
				case 탷.SheetDeleted			: 
				case 탷.SheetMoved				: 
				case 탷.WorkbookActivated		: InvalidateValidator(); break;
				case 탷.WorkbookClosed			: InvalidateValidator(); break;
				case 탷.ActiveSheetChanged		: InvalidateValidator(); break;
				
				case 탷.SheetRenamed			: InvalidateValidator(); InvalidateUndo(); break;
				
				case 탷.ZoomChanged				: 
				case 탷.ScrollChanged			: 
				case 탷.FreezePanesChanged		: 
				case 탷.WindowResized			: InvalidateValidator(); break;
			}
		}
		
		internal void UpdateUndo()
		{
			// Update the command view undo states.
			InvalidateUndo();
			ValidateUndo();
		}
		#endregion

		#region Private Properties

		private 劑 CommandManagerDelegate
		{
			get { return UIManager.찻(); }
		}

		private Command? CurrentRedo
		{
			get
			{
				if (_redoList.Count == 0)
					return null;

				// Return the last entry.
				return _redoList.Last.Value;
			}
		}

		private 줓 EditManager
		{
			get { return UIManager.恠(); }
		}

		private 滹 UIManager
		{
			get { return _uiManager; }
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Adds <paramref name="command"/> to the Redos to enable a redo operation.
		/// </summary>
		private void AddRedo(Command command)
		{
			_redoList.AddLast(command);
			ClearCommandsRedosToLimits();

			InvalidateUndo();
		}
		
		private bool AddUndo(Command command)
		{
			bool add = false;
			bool clear = false;

			switch (command.UndoSupport)
			{
				case CommandUndoSupport.None :
					clear = true;
					break;

				case CommandUndoSupport.Full :
					if (command.HasValidUndoState)
						add = true;
					else
						clear = true;
					break;
			}

			if (add)
			{
				_undoList.AddLast(command);
				ClearCommandsUndosToLimits();
			}

			if (clear)
				ClearCommands(command.Workbook);

			InvalidateUndo();

			return add;
		}

		[Conditional("DEBUG")]
		private void AssertValid()
		{
		}

		private void CheckExecuting()
		{ 
			if (IsExecuting)
				throw new InvalidOperationException("Command Manager cannot execute until current execution is finished.");
		}

		internal void ClearCommands(쯖 workbookView)
		{
			ClearCommands(_undoList, workbookView);
			ClearCommands(_redoList, workbookView);
		}

		private void ClearCommands(LinkedList<Command> list, IWorkbook workbook)
		{
			var node = list.First;
			while (node != null)
			{
				var next = node.Next;
				if (node.Value.Workbook == workbook)
				{
					node.Value.DisposeInternal();
					list.Remove(node);
					InvalidateUndo();
				}
				node = next;
			}
		}

		private void ClearCommands(LinkedList<Command> list, 쯖 workbookView)
		{
			var node = list.First;
			while (node != null)
			{
				var next = node.Next;
				if (node.Value.WorkbookView == workbookView)
				{
					node.Value.DisposeInternal();
					list.Remove(node);
					InvalidateUndo();
				}
				node = next;
			}
		}

		private void ClearCommandsCoreEvents()
		{
			if (!IsExecuting && !DontClearCommandsCoreEvents)
			{
				ClearCommandsUndos();
				ClearCommandsRedos();
			}
		}
		
		internal void ClearCommandsRedos()
		{
			while (_redoList.Count > 0)
			{
				_redoList.First.Value.DisposeInternal();
				RemoveFirstRedo();
			}
		}

		private void ClearCommandsRedosToLimits()
		{
			while (_redoList.Count > UndoLimit)
			{
				_redoList.First.Value.DisposeInternal();
				RemoveFirstRedo();
			}
		}

		internal void ClearCommandsUndos()
		{
			while (_undoList.Count > 0)
			{
				_undoList.First.Value.DisposeInternal();
				RemoveFirstUndo();
			}
		}

		private void ClearCommandsUndosToLimits()
		{
			while (_undoList.Count > UndoLimit)
			{
				_undoList.First.Value.DisposeInternal();
				RemoveFirstUndo();
			}
		}

		private void GetLockSync() { UIManager.挣(); }
		private void ReleaseLockSync() { UIManager.授(); }
		
		private void RemoveFirstRedo()
		{
			_redoList.RemoveFirst();
			InvalidateUndo();
		}

		private void RemoveFirstUndo()
		{
			_undoList.RemoveFirst();
			InvalidateUndo();
		}

		private void RemoveLastRedo()
		{
			_redoList.RemoveLast();
			InvalidateUndo();
		}
		private void RemoveLastUndo()
		{
			_undoList.RemoveLast();
			InvalidateUndo();
		}

		private void InvalidateUndo()
		{
			var commandState = UIManager.情();

			if (commandState != null)
				commandState.InvalidateUndo();
		}

		private void ValidateUndo()
		{
			var commandState = UIManager.情();

			if (commandState != null)
				commandState.ValidateUndo();
		}
		
		private void InvalidateValidator() { _activeValidator.씡(); }

		#endregion

    }
}
