/*
 * Opens the category toggle form modally inside one transaction, after a license check, and
 * commits whatever it changed once the dialog closes. If the form reports itself as already shown,
 * the command returns Succeeded without opening a second one. An exception rolls the transaction
 * back and returns Failed with the exception text.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;

namespace Mitero.RevitXT.View
{
	[TransactionAttribute(TransactionMode.Manual)]
	[RegenerationAttribute(RegenerationOption.Manual)]
	[Obfuscation(ApplyToMembers = false, Feature = "renaming")]
	internal class CategoryToggleCommand : IExternalCommand
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			if (!Msg.License)
			{
				message = Msg.NoLicenseMsg();
				return Result.Failed;
			}
			Document document = commandData.Application.ActiveUIDocument.Document;
			_ = commandData.Application.ActiveUIDocument;
			// IsShown is read on the type, so the guard works across separate runs of the command.
			if (CategoryToggleForm.IsShown)
			{
				return Result.Succeeded;
			}
			using (MyTransaction myTransaction = new MyTransaction(document))
			{
				myTransaction.Start(Msg.ProductName.ConcatWith(": Toggle"));
				try
				{
					WindowHandle currentProcessHandle = ProcessFocus.GetCurrentProcessHandle();
					// The dialog result is not checked, so every close of the form leads to the
					// commit below.
					new CategoryToggleForm(commandData.Application, fromGraphicDisplayOpions: true).ShowDialog(currentProcessHandle);
					myTransaction.Commit();
				}
				catch (Exception ex)
				{
					// Rolled back before message is set, so nothing the form did remains in the
					// document.
					myTransaction.RollBack();
					message = ex.Message;
					return Result.Failed;
				}
			}
			return Result.Succeeded;
		}
	}
}
