/*
 * Hands designer UI jobs to SelectionManager or UIManager, wrapping each request in
 * CommandRunner.RunIfNotFinished with the same IJob that built it. Most dispatchers differ only in
 * which manager method they call and which argument they pass. The nested types carry data into
 * job callbacks. FileSelectionJob opens a workbook by filename and stores the bool result in a
 * shared JobState. AutoShapeContext passes a dialog's hook delegate to NewDialog. Their fields
 * must be assigned before their run methods are called.
 */
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Windows.Forms
{
	public partial class WorkbookDesigner : Form, IShapeEditor
	{
		#region Methods
		#region void CloseForm(..)

		/// <summary>
		/// Calls Form's Close directly, so the usual form closing events and disposal apply.
		/// </summary>
		private void CloseForm() { base.Close(); }

		#endregion // void CloseForm(..)

		#region void IShapeEditor.SetShapeEditorBounds(..)

		/// <summary>
		/// Meets the IShapeEditor contract by applying position and size straight to this form
		/// through Control.SetBounds, so shape-editor code can place the designer window.
		/// </summary>
		void IShapeEditor.SetShapeEditorBounds(int x, int y, int width, int height) { SetBounds(x, y, width, height); }

		#endregion // void IShapeEditor.SetShapeEditorBounds(..)

		#region void ShowForm(..)

		/// <summary>
		/// Form.Show displays the form modelessly, so this returns without waiting for the form to
		/// close.
		/// </summary>
		private void ShowForm() { base.Show(); }

		#endregion // void ShowForm(..)

		#region void DispatchSelectionState(..)

		private void DispatchSelectionState(IJob uiJob)
		{
			// Each dispatcher follows this pattern: the manager call builds its work from uiJob,
			// and the result goes to RunIfNotFinished together with that same job.
			CommandRunner.RunIfNotFinished(uiJob, SelectionManager.AddButtonControl(uiJob));
		}

		#endregion // DispatchSelectionState

		#region void DispatchSelectionInfo(..)

		private void DispatchSelectionInfo(IJob uiJob)
		{
			CommandRunner.RunIfNotFinished(uiJob, SelectionManager.AddCheckBoxControl(uiJob));
		}

		#endregion // DispatchSelectionInfo

		#region void DispatchSelectionWithSender(..)

		private void DispatchSelectionWithSender(IJob uiJob)
		{
			// Passes this designer as the second argument, so the manager receives the form
			// itself.
			CommandRunner.RunIfNotFinished(uiJob, SelectionManager.AddOpenWorkbookEvent(uiJob, this));
		}

		#endregion // DispatchSelectionWithSender(..)

		#region void DispatchRangeSelection(..)

		private void DispatchRangeSelection(IJob uiJob)
		{
			// The active range is looked up at the moment this method runs, and ActiveWorkbookView
			// must be non-null here or the call throws.
			IRange range = ActiveWorkbookView.GetWorkbook().GetRange(RangeSource.Kind.Active);
			CommandRunner.RunIfNotFinished(uiJob, SelectionManager.AddSPSheetIsFiltered(uiJob, range));
		}

		#endregion // DispatchRangeSelection(..)

		#region void DispatchSelectionMode(..)

		private void DispatchSelectionMode(IJob uiJob)
		{
			CommandRunner.RunIfNotFinished(uiJob, SelectionManager.AddComboBoxControl(uiJob));
		}

		#endregion // DispatchSelectionMode

		#region void DispatchSelectionKind(..)

		private void DispatchSelectionKind(IJob uiJob)
		{
			CommandRunner.RunIfNotFinished(uiJob, SelectionManager.AddGroupBoxControl(uiJob));
		}

		#endregion // DispatchSelectionKind

		#region void DispatchFormControlTypeOne(..)

		private void DispatchFormControlTypeOne(IJob uiJob)
		{
			// The FormControlType dispatchers are identical apart from the enum value passed to
			// AddFormControl.
			CommandRunner.RunIfNotFinished(uiJob, SelectionManager.AddFormControl(uiJob, FormControlType.Button));
		}

		#endregion // DispatchFormControlTypeOne

		#region void DispatchFormControlTypeTwo(..)

		private void DispatchFormControlTypeTwo(IJob uiJob)
		{
			CommandRunner.RunIfNotFinished(uiJob, SelectionManager.AddFormControl(uiJob, FormControlType.CheckBox));
		}

		#endregion // DispatchFormControlTypeTwo

		#region void DispatchFormControlTypeThree(..)

		private void DispatchFormControlTypeThree(IJob uiJob)
		{
			CommandRunner.RunIfNotFinished(uiJob, SelectionManager.AddFormControl(uiJob, FormControlType.DropDown));
		}

		#endregion // DispatchFormControlTypeThree

		#region void DispatchFormControlTypeFive(..)

		private void DispatchFormControlTypeFive(IJob uiJob)
		{
			CommandRunner.RunIfNotFinished(uiJob, SelectionManager.AddFormControl(uiJob, FormControlType.GroupBox));
		}

		#endregion // DispatchFormControlTypeFive

		#region void DispatchFormControlTypeSix(..)

		private void DispatchFormControlTypeSix(IJob uiJob)
		{
			CommandRunner.RunIfNotFinished(uiJob, SelectionManager.AddFormControl(uiJob, FormControlType.Label));
		}

		#endregion // DispatchFormControlTypeSix

		#region void DispatchFormControlTypeSeven(..)

		private void DispatchFormControlTypeSeven(IJob uiJob)
		{
			CommandRunner.RunIfNotFinished(uiJob, SelectionManager.AddFormControl(uiJob, FormControlType.ListBox));
		}

		#endregion // DispatchFormControlTypeSeven

		#region void DispatchFormControlTypeEight(..)

		private void DispatchFormControlTypeEight(IJob uiJob)
		{
			CommandRunner.RunIfNotFinished(uiJob, SelectionManager.AddFormControl(uiJob, FormControlType.OptionButton));
		}

		#endregion // DispatchFormControlTypeEight

		#region void DispatchFormControlTypeNine(..)

		private void DispatchFormControlTypeNine(IJob uiJob)
		{
			CommandRunner.RunIfNotFinished(uiJob, SelectionManager.AddFormControl(uiJob, FormControlType.ScrollBar));
		}

		#endregion // DispatchFormControlTypeNine

		#region void DispatchFormControlTypeTen(..)

		private void DispatchFormControlTypeTen(IJob uiJob)
		{
			CommandRunner.RunIfNotFinished(uiJob, SelectionManager.AddFormControl(uiJob, FormControlType.Spinner));
		}

		#endregion // DispatchFormControlTypeTen

		#region void DispatchSelectionCount(..)

		private void DispatchSelectionCount(IJob uiJob)
		{
			CommandRunner.RunIfNotFinished(uiJob, SelectionManager.AddMenuCommands(uiJob));
		}

		#endregion // DispatchSelectionCount

		#region void DispatchUIViewUpdate(..)

		private void DispatchUIViewUpdate(IJob uiJob)
		{
			// The third argument is false; DispatchUIViewRefresh makes exactly the same call.
			CommandRunner.RunIfNotFinished(uiJob, this.UIManager.NewWorkbook(uiJob, ActiveWorkbookView, false));
		}

		#endregion // DispatchUIViewUpdate

		#region void DispatchUIViewRefresh(..)

		private void DispatchUIViewRefresh(IJob uiJob)
		{
			CommandRunner.RunIfNotFinished(uiJob, this.UIManager.NewWorkbook(uiJob, ActiveWorkbookView, false));
		}

		#endregion // DispatchUIViewRefresh
		#endregion // Methods

		#region Nested types

		/// <summary>
		/// Links a job to its designer; FileSelectionJob writes finished from the outcome of
		/// opening a workbook.
		/// </summary>
		private sealed class JobState
		{
			public bool finished;
			public WorkbookDesigner Designer;
		}

		private sealed class FileSelectionJob
		{
			public string filename;
			public WorkbookDesigner.JobState State;

			internal void RunFileSelection(IJob uiJob)
			{
				// Uses the bool overload and overwrites State.finished with its result, so State
				// and State.Designer must be set before this runs.
				State.finished = CommandRunner.RunIfNotFinished<bool>(uiJob, State.Designer.SelectionManager.OpenWorkbook(uiJob, filename));
			}
		}

		private sealed class AutoShapeContext
		{
			public WorkbookDesigner Designer;
			public AutoShapeDialog Dialog;

			internal void RunDialogSelection(IJob uiJob)
			{
				// Dialog must be assigned before this runs, because its hook delegate is fetched
				// here and passed into NewDialog.
				CommandRunner.RunIfNotFinished(uiJob, Designer.SelectionManager.NewDialog(uiJob, Dialog.GetHookDelegate()));
			}
		}

		#endregion // Nested types
	}
}
