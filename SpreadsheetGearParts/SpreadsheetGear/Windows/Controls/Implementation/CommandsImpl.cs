/*
 * Defines workbook-editing commands as nested subclasses of CommandsImpl, which itself derives
 * from Command. Each command takes the workbook and its targets in the constructor. It makes its
 * change in Execute, or in DoWorkAsync for the two commands that need a dialog, and states through
 * UndoSupport whether undo is offered. Commands with Full undo capture the prior state (old value,
 * old name, list index) when they are constructed, so Undo can put it back. Returning true from
 * Execute or DoWorkAsync reports success, and returning false reports a cancel or failure.
 */
using System;
using System.Threading.Tasks;
using SpreadsheetGear;
using SpreadsheetGear.Charts;
using SpreadsheetGear.Commands;

namespace SpreadsheetGear.Windows.Controls.Implementation
{
	// This contains all of the Command (SpreadsheetGear.Commands.Command) sub-classes. 
	internal abstract class CommandsImpl : Command
	{
		internal CommandsImpl(IWorkbook workbook) : base(workbook) {}

		/// <summary>
		/// Re-exposes the base class's UIManager as IUIManager, so the nested commands can call its
		/// dialog methods such as ProtectUnprotectDialog.
		/// </summary>
		internal new IUIManager UIManager {get {return base.UIManager;}}

		#region class AddDefinedNameCmd
		/// <summary>
		/// Adds a defined name that refers to a range, or to a placeholder string when no range is
		/// given; UndoSupport is None.
		/// </summary>
		internal class AddDefinedNameCmd : CommandsImpl
		{
			#region Constructor
			internal AddDefinedNameCmd(IWorkbook workbook, INames names, IRange range) 
				: base(workbook)
			{
				_names = names; 
				_range = range;
			}
			#endregion

			#region Overrides
			public override string DisplayText {get {return "Add Defined Name";}}
			public override CommandUndoSupport UndoSupport {get {return CommandUndoSupport.None;}}

			// NOTE: Undo is not supported.

			protected override bool Execute()
			{
				// With a range, refersTo is "=" followed by
				// Util.A1BracketedRelativeToExactString(range). Without one, the name refers to
				// the string constant formula ="name".
				string refersTo = _range != null ? "=" + Util.A1BracketedRelativeToExactString(_range) : "=\"name\"";
				// The second argument is true only when _names is some collection other than the
				// workbook's own Names, because IsRunTimeCmd compares the two by reference.
				string name = Util.NamesToUniqueName(_names, !IsRunTimeCmd);
				// The new IName is kept in _name, but nothing in this class reads it back.
				_name = _names.Add(name, refersTo);
				return true;
			}
			#endregion Overrides

			#region Private
			private bool IsRunTimeCmd {get {return Workbook.Names == _names;}}

			private INames _names;
			private IName _name = null;
			private IRange _range;
			#endregion
		}
		#endregion

		#region class AddCustomDocPropertyCmd
		internal class AddCustomDocPropertyCmd : CommandsImpl
		{
			#region Constructor
			internal AddCustomDocPropertyCmd(IWorkbook workbook, string name, object val)
				: base(workbook)
			{
				// A null or empty name is replaced by a generated unique one. This cast requires
				// the workbook's CustomDocumentProperties to be the concrete
				// CustomDocumentPropertiesImpl.
				if (string.IsNullOrEmpty(name))
					name = ((CustomDocumentPropertiesImpl)workbook.CustomDocumentProperties).GetUniqueName();
				_name = name;
				_val = val;
			}
			#endregion

			#region Overrides
			public override string DisplayText {get {return "Add Custom Document Property";}}
			public override CommandUndoSupport UndoSupport {get {return CommandUndoSupport.Full;}}

			protected override bool Execute()
			{
				// The returned property is stored so that Undo deletes this exact property rather
				// than looking it up by name.
				_customDocProp = Workbook.CustomDocumentProperties.Add(_name, _val);
				return true;
			}

			protected override bool Undo()
			{
				// Undo deletes the property and clears the field, so calling Undo a second time
				// without a new Execute does nothing.
				if(_customDocProp != null)
				{
					_customDocProp.Delete();
					_customDocProp = null;
				}
				return true;
			}
			#endregion Overrides

			#region Private
			private string _name;
			private object _val;
			private IDocumentProperty _customDocProp = null;
			#endregion
		}
		#endregion

		#region class AddChartSheetCmd
		internal class AddChartSheetCmd : CommandsImpl
		{
			#region Constructor
			internal AddChartSheetCmd(IWorkbook workbook, ISheet sheet, IRange range, ChartType type)
				: base(workbook)
			{
				_sheet = sheet;
				_range = range;
				_type = type;
			}
			#endregion

			#region Overrides
			public override string DisplayText {get {return "Add Chart Sheet";}}
			public override CommandUndoSupport UndoSupport {get {return CommandUndoSupport.Ignore;}}

			protected override bool Execute()
			{
				// The range is checked before any sheet is created, so an invalid range throws
				// without leaving an empty chart sheet behind.
				RangeValidation.ThrowIfRangeInvalid(_range);
				// Inserts the chart sheet before the given sheet, or appends it when no sheet is
				// given.
				_chartSheet = _sheet != null ? Workbook.ChartSheets.AddBefore(_sheet) : Workbook.ChartSheets.Add();
				IChart chart = _chartSheet.Chart;
				chart.ChartType = _type;
				// Series orientation follows the range shape. A range taller than it is wide (10
				// rows by 3 columns) plots series by Columns. A wide or square range (2 by 5, or 4
				// by 4) plots them by Rows.
				RowCol rowCol = _range.RowCount > _range.ColumnCount ? RowCol.Columns : RowCol.Rows;
				chart.SetSourceData(_range, rowCol);
				return true;
			}
			#endregion Overrides

			#region Private
			private IChartSheet _chartSheet;
			private ISheet _sheet;
			private IRange _range;
			private ChartType _type;
			#endregion
		}
		#endregion

		#region class AddWorksheetCmd
		internal class AddWorksheetCmd : CommandsImpl
		{
			#region Constructor
			internal AddWorksheetCmd(IWorkbook workbook, ISheet sheet)
				: base(workbook)
			{
				_sheet = sheet;
			}
			#endregion

			#region Overrides
			public override string DisplayText {get {return "Add Worksheet";}}
			public override CommandUndoSupport UndoSupport {get {return CommandUndoSupport.Ignore;}}

			protected override bool Execute()
			{
				// Inserts the worksheet before _sheet when one is given, otherwise appends it; the
				// result is kept in _worksheet.
				_worksheet = _sheet != null ? Workbook.Worksheets.AddBefore(_sheet) : Workbook.Worksheets.Add();
				return true;
			}
			#endregion Overrides

			#region Private
			private IWorksheet _worksheet;
			private ISheet _sheet;
			#endregion
		}
		#endregion

		#region class CloseWorkbookCmd
		internal class CloseWorkbookCmd : CommandsImpl
		{
			#region Constructor
			internal CloseWorkbookCmd(IWorkbook workbook)
				: base(workbook)
			{
			}
			#endregion

			#region Overrides
			public override string DisplayText {get {return "Close Workbook";}}
			public override CommandUndoSupport UndoSupport {get {return CommandUndoSupport.None;}}

			protected override bool Execute()
			{
				// Closes the workbook with no prompt.
				Workbook.Close(); // No confirm...
				// Success means the workbook manager no longer contains this workbook, so a close
				// that leaves it registered reports false.
				return !WorkbookManagerImpl.Instance.Contains(WorkbookImpl);
			}

			#endregion Overrides
		}
		#endregion

		#region class DeleteDefinedNameCmd
		internal class DeleteDefinedNameCmd : CommandsImpl
		{
			#region Constructor
			internal DeleteDefinedNameCmd(IWorkbook workbook, IName name)
				: base(workbook)
			{
				_name = name;
			}
			#endregion

			#region Overrides
			public override string DisplayText {get {return "Delete Defined Name";}}
			public override CommandUndoSupport UndoSupport {get {return CommandUndoSupport.None;}}
			// NOTE: Undo is not supported.

			protected override bool Execute()
			{
				// Deletes the name directly; with UndoSupport None, nothing is kept to restore it.
				_name.Delete();
				return true;
			}
			#endregion Overrides

			#region Private
			private IName _name;
			#endregion
		}
		#endregion

		#region class DeleteCustomDocPropertyCmd
		internal class DeleteCustomDocPropertyCmd : CommandsImpl
		{
			#region Constructor
			internal DeleteCustomDocPropertyCmd(IWorkbook workbook, IDocumentProperty customDocProp)
				: base(workbook)
			{
				// The position is captured when the command is built, so Undo can reinsert the
				// property at its original index. The command must therefore be constructed while
				// the property is still in the collection. Both casts require the concrete Impl
				// types.
				_customDocProps = (CustomDocumentPropertiesImpl)workbook.CustomDocumentProperties;
				_customDocProp = (CustomDocumentPropertyImpl)customDocProp;
				_index = _customDocProps.IndexOf(_customDocProp);
			}
			#endregion

			#region Overrides
			public override string DisplayText {get {return "Delete Custom Document Property";}}
			public override CommandUndoSupport UndoSupport {get {return CommandUndoSupport.Full;}}

			protected override bool Execute()
			{
				_customDocProp.Delete();
				return true;
			}

			protected override bool Undo()
			{
				// Reinserts the same deleted property object at the saved index, rather than
				// creating a new one.
				_customDocProps.InsertInternalForUndoableCommands(_customDocProp, _index);
				return true;
			}
			#endregion Overrides

			#region Private
			private readonly CustomDocumentPropertiesImpl _customDocProps;
			private readonly CustomDocumentPropertyImpl _customDocProp;
			private readonly int _index;

			#endregion
		}
		#endregion

		#region class CustomDocPropertyChangeCmd
		internal class CustomDocPropertyChangeCmd : CommandsImpl
		{
			#region Constructor
			internal CustomDocPropertyChangeCmd(IWorkbook workbook, IDocumentProperty customDocProp, object val)
				: base(workbook)
			{
				_customDocProp = customDocProp;
				// An empty string is stored as null, so clearing the text clears the value. The
				// current value is captured now as the Undo target.
				_val = String.Empty.Equals(val) ? null : val;
				_oldVal = customDocProp.Value;
			}
			#endregion

			#region Overrides
			/// <summary>
			/// The display text uses the property's name at the moment it is read, so it follows
			/// later renames.
			/// </summary>
			public override string DisplayText {get {return _customDocProp.Name + " Value Change";}}
			public override CommandUndoSupport UndoSupport {get {return CommandUndoSupport.Full;}}

			protected override bool Execute()
			{
				_customDocProp.Value = _val;
				return true;
			}

			protected override bool Undo()
			{
				_customDocProp.Value = _oldVal;
				return true;
			}
			#endregion Overrides

			#region Private
			private readonly IDocumentProperty _customDocProp;
			private readonly object _val;
			private readonly object _oldVal;
			#endregion
		}
		#endregion

		#region class DocPropChangeCmd
		internal class DocPropChangeCmd : CommandsImpl
		{
			#region Constructor
			internal DocPropChangeCmd(IWorkbook workbook, IDocumentProperty docProp, object val)
				: base(workbook)
			{
				_docProp = docProp;
				// Undo restores the value the property had when this command was constructed, not
				// the value it has when Execute runs.
				_oldVal = docProp.Value;
				_val = val;
			}
			#endregion

			#region Overrides
			public override string DisplayText {get {return _docProp.Name + " Value Change";}}
			public override CommandUndoSupport UndoSupport {get {return CommandUndoSupport.Full;}}

			protected override bool Execute()
			{
				_docProp.Value = _val;
				return true;
			}

			protected override bool Undo()
			{
				_docProp.Value = _oldVal;
				return true;
			}
			#endregion Overrides

			#region Private
			private readonly IDocumentProperty _docProp;
			private readonly object _val;
			private readonly object _oldVal;
			#endregion
		}
		#endregion

		#region class PrecisionAsDisplayedCmdImpl
		internal class PrecisionAsDisplayedCmdImpl : CommandsImpl
		{
			#region Constructor
			internal PrecisionAsDisplayedCmdImpl(IWorkbook workbook, bool pad)
				: base(workbook)
			{
				_pad = pad;
			}
			#endregion

			#region Overrides
			public override string DisplayText {get {return "Precision As Displayed";}}
			public override CommandUndoSupport UndoSupport {get {return CommandUndoSupport.Ignore;}}

			/// <summary>
			/// Turning precision-as-displayed on from off needs the user's confirmation. Any answer
			/// other than CI.noyes1 cancels the command and returns false. Turning it off, or
			/// setting it to its current state, skips the prompt.
			/// </summary>
			internal override async Task<bool> DoWorkAsync(Dispatcher uiJob, bool redo)
			{
				if (_pad && !Workbook.PrecisionAsDisplayed)
				{
					if (CI.noyes1 != await ShowConfirmationWithEventAsync(uiJob, "Precision as displayed will cause data to permanently lose accuracy.", MessageBoxButton.YesNo))
						return false;
				}
				// The assignment runs through WorkbookSet.InvokeOnWorkbookSetAsync with uiJob,
				// rather than directly on this thread.
				await WorkbookSet.InvokeOnWorkbookSetAsync(uiJob, () => Workbook.PrecisionAsDisplayed = _pad);
				return true;							
			}

			#endregion Overrides

			#region Private
			private bool _pad;
			#endregion
		}
		#endregion

		#region class ProtectWorkbookCmd
		internal class ProtectWorkbookCmd : CommandsImpl
		{
			#region Constructor
			internal ProtectWorkbookCmd(SpreadsheetGear.IWorkbook workbook, object uiOwner, bool forStructure, bool forWindows)
				: base(workbook)
			{
				_uiOwner = uiOwner;
				_forStructure = forStructure;
				_forWindows = forWindows;
			}
			#endregion

			#region Overrides
			public override string DisplayText {get {return "Protect Workbook";}}
			public override CommandUndoSupport UndoSupport {get {return CommandUndoSupport.None;}}

			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
			internal override async Task<bool> DoWorkAsync(Dispatcher uiJob, bool redo)
			{
				// Nothing happens when ProtectStructure already matches the request, and the
				// command still reports success.
				if (Workbook.ProtectStructure != _forStructure)
				{
					if (_forStructure) // Protect
					{
						// The protect dialog runs with no callback, and its result pairs a CI code
						// with an optional password.
						Tuple<CI, string> result = await UIManager.ProtectUnprotectDialog(uiJob, _uiOwner, null,
							"&Password to unprotect workbook (optional):", true);
						if (result.Item1 != CI.ok)
							return false;
						// A returned password goes to Workbook.Protect. A null password sets the
						// ProtectStructure and ProtectWindows flags directly instead.
						if (result.Item2 != null)
							Workbook.Protect(result.Item2, _forStructure, _forWindows);
						else
						{
							Workbook.ProtectStructure = _forStructure;
							Workbook.ProtectWindows = _forWindows;
						}
					}
					else // Unprotect
					{
						// Unprotecting first tries to clear ProtectStructure without a password.
						// Any exception is taken to mean a password is needed.
						bool needPassword = false;
						try	{ Workbook.ProtectStructure = false;	}
						catch	{ needPassword = true; }
						if (needPassword)
						{
							// The unprotect dialog is given Unprotect as its callback, which tries
							// the entered password. A result other than CI.ok returns false.
							Tuple<CI, string> result = await UIManager.ProtectUnprotectDialog(uiJob, _uiOwner, new Notify(Unprotect),
								"&Password to unprotect workbook:", false);
							if (result.Item1 != CI.ok)
								return false;
						}
					}
				}
				return true;
			}

			/// <summary>
			/// Dialog callback that tries the entered password. Any exception from Unprotect sets
			/// e.Cancel, marking the attempt as failed for the dialog. The returned task is already
			/// complete.
			/// </summary>
			private Task Unprotect(Dispatcher uiJob, object uiOwner, DoWork e) 
			{
				try {Workbook.Unprotect(e.Password);}
				catch (Exception) {e.Cancel = true;}
				return ComUtil.CompletedTask;
			}
			#endregion Overrides

			// Private
			private object _uiOwner;
			private bool _forStructure;
			private bool _forWindows;
		}
		#endregion

		#region class RenameDefinedNameCmd
		internal class RenameDefinedNameCmd : CommandsImpl
		{
			#region Constructor
			internal RenameDefinedNameCmd(IWorkbook workbook, IName name, string newName)
				: base(workbook)
			{
				_name = name;
				_newName = newName;
			}
			#endregion

			#region Overrides
			public override string DisplayText {get {return "Rename Defined Name";}}
			public override CommandUndoSupport UndoSupport {get {return CommandUndoSupport.None;}}

			protected override bool Execute()
			{
				// Renames in place, with no old name kept, because UndoSupport is None.
				_name.Name = _newName;
				return true;
			}
			#endregion Overrides

			#region Private
			private IName _name;
			private string _newName;
			#endregion
		}
		#endregion

		#region class RenameCustomDocPropertyCmd
		internal class RenameCustomDocPropertyCmd : CommandsImpl
		{
			#region Constructor
			internal RenameCustomDocPropertyCmd(IWorkbook workbook, IDocumentProperty customDocProp, string newName)
				: base(workbook)
			{
				_customDocProp = customDocProp;
				_newName = newName;
				// The old name is captured at construction so that Undo can restore it.
				_oldName = customDocProp.Name;
			}
			#endregion

			#region Overrides
			public override string DisplayText {get {return "Rename Custom Document Property";}}
			public override CommandUndoSupport UndoSupport {get {return CommandUndoSupport.Full;}}

			protected override bool Execute()
			{
				_customDocProp.Name = _newName;
				return true;
			}

			protected override bool Undo()
			{
				_customDocProp.Name = _oldName;
				return true;
			}

			/// <summary>
			/// Undo is valid only while the property still carries the name this command gave it.
			/// If anything renamed it afterwards, this returns false.
			/// </summary>
			internal override bool HasValidUndoState				{get {return _customDocProp.Name == _newName;}}
			#endregion Overrides

			#region Private
			private readonly IDocumentProperty _customDocProp;
			private readonly string _newName;
			private readonly string _oldName;
			#endregion
		}
		#endregion

		#region class SaveWorkbookCmd
		internal class SaveWorkbookCmd : CommandsImpl
		{
			#region Constructor
			internal SaveWorkbookCmd(IWorkbook workbook, FileFormat fileFormat, string fullName, bool readOnlyRecommended)
				: base(workbook)
			{
				_fileFormat = fileFormat;
				_fullName = fullName;
				_readOnlyRecommended = readOnlyRecommended;
			}
			#endregion

			#region Overrides
			public override string DisplayText {get {return "Save Workbook";}}
			public override CommandUndoSupport UndoSupport {get {return CommandUndoSupport.None;}}

			protected override bool Execute()
			{
				// A non-null _fullName means Save As to that path with _fileFormat. Null means a
				// plain Save to the workbook's current file.
				if (IsSaveAs)
				{
					// Looks up any open workbook in the same workbook set that has the target full
					// name. A different workbook with that name makes the command throw before
					// anything is written.
					IWorkbook workbook = Util.GetWorkbookFromFullName(WorkbookSet.GetWorkbookSet(Workbook), _fullName, false);
					if (workbook != null && workbook != Workbook)
						throw new Exception("A workbook with the same filename is already opened.  You must choose a different filename in order to save.");
					Workbook.SaveAs(_fullName, _fileFormat);
				}
				else
					Workbook.Save();
				return true;
			}
			#endregion Overrides

			#region Private

			private bool IsSaveAs {get {return _fullName != null;}}
			private FileFormat _fileFormat;
			private string _fullName;
			private bool _readOnlyRecommended;
			#endregion
		}
		#endregion
	}
}
