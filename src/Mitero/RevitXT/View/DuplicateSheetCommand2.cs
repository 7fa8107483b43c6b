/*
 * Duplicates the active sheet through a modal form and its controller, then optionally renames the
 * new viewports. Sheet creation and renaming run as two transactions in one transaction group,
 * which is assimilated into a single undo step. The controller decides whether a rename is needed.
 * The command runs only from a drawing-sheet view, and any exception inside the group rolls
 * everything back with Failed. If the user chose it, the new sheet is activated after the group
 * closes, and a failure there still returns Succeeded.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.View.Controllers;

namespace Mitero.RevitXT.View
{
	[TransactionAttribute(TransactionMode.Manual)]
	[RegenerationAttribute(RegenerationOption.Manual)]
	[Obfuscation(ApplyToMembers = false, Feature = "renaming")]
	internal class DuplicateSheetCommand2 : IExternalCommand
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			if (!Msg.License)
			{
				message = Msg.NoLicenseMsg();
				return Result.Failed;
			}
			UIApplication application = commandData.Application;
			UIDocument activeUIDocument = application.ActiveUIDocument;
			Document document = activeUIDocument.Document;
			WindowHandle currentProcessHandle = ProcessFocus.GetCurrentProcessHandle();
			if (document.ActiveView.ViewType != ViewType.DrawingSheet)
			{
				message = Locale._T("Current view is not sheet view!");
				return Result.Failed;
			}
			bool flag = false;
			ViewSheet viewSheet = null;
			using (TransactionGroup transactionGroup = new TransactionGroup(document))
			{
				transactionGroup.Start(Msg.ProductName.ConcatWith(": Empty Command"));
				try
				{
					DuplicateSheetController2 duplicateSheetController = new DuplicateSheetController2(application);
					using (MyTransaction myTransaction = new MyTransaction(document))
					{
						myTransaction.Start("Create Sheet and Views");
						// Read inside the first transaction and before the form is shown, so the
						// form starts from the controller's data.
						duplicateSheetController.ReadData();
						DuplicateSheetForm2 duplicateSheetForm = new DuplicateSheetForm2();
						duplicateSheetForm.Controller = duplicateSheetController;
						// Cancelling still commits and assimilates, with flag left false.
						if (duplicateSheetForm.ShowDialog(currentProcessHandle) == DialogResult.OK)
						{
							duplicateSheetController.Execute();
							flag = duplicateSheetController.UiModel.ActivateSheet;
							viewSheet = duplicateSheetController.NewSheet;
						}
						myTransaction.Commit();
					}
					// Runs after the creation transaction has committed, so the rename sees the
					// new sheet's viewports. It is checked even when the form was cancelled.
					if (duplicateSheetController.ShouldRename())
					{
						using MyTransaction myTransaction = new MyTransaction(document);
						myTransaction.Start("Rename viewports");
						duplicateSheetController.RenameViewports();
						myTransaction.Commit();
					}
					transactionGroup.Assimilate();
				}
				catch (Exception ex)
				{
					// Undoes both the creation and the rename transactions, even if they had
					// already committed.
					transactionGroup.RollBack();
					message = ex.Message;
					return Result.Failed;
				}
			}
			// Both conditions are needed: the user's ActivateSheet choice and a non-null NewSheet.
			if (flag && viewSheet != null)
			{
				try
				{
					// The sheet is already committed at this point, so any exception from
					// switching views is swallowed and the command still reports Succeeded.
					activeUIDocument.ActiveView = viewSheet;
					return Result.Succeeded;
				}
				catch
				{
					return Result.Succeeded;
				}
			}
			return Result.Succeeded;
		}
	}
}
