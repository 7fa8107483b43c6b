/*
 * Opens the assembly-view form with its controller inside a single transaction. The license and
 * family-document checks run before anything starts. The form runs modally, and the transaction
 * commits when it closes whatever the dialog result. Any exception from building the controller,
 * building the form or showing it rolls the transaction back and returns Failed with the exception
 * text.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.View.Controllers;

namespace Mitero.RevitXT.View
{
	[Obfuscation(ApplyToMembers = false, Feature = "renaming")]
	[TransactionAttribute(TransactionMode.Manual)]
	[RegenerationAttribute(RegenerationOption.Manual)]
	public class AssemblyViewCreateCommand2 : IExternalCommand
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			UIApplication application = commandData.Application;
			Document document = application.ActiveUIDocument.Document;
			// The handle is taken before the checks below, so it is fetched even when the command
			// then fails.
			WindowHandle currentProcessHandle = ProcessFocus.GetCurrentProcessHandle();
			if (!Msg.License)
			{
				message = Msg.NoLicenseMsg();
				return Result.Failed;
			}
			// Family documents are refused before a transaction is opened, so nothing needs
			// rolling back.
			if (document.IsFamilyDocument)
			{
				message = Msg.NotWorkingInFamilyDocument();
				return Result.Failed;
			}
			using (MyTransaction myTransaction = new MyTransaction(document))
			{
				myTransaction.Start(Msg.ProductName.ConcatWith(": Assembly View Create"));
				try
				{
					// Both objects are built inside the open transaction, so any document change
					// made while they are constructed falls under the same commit or rollback as
					// the form's own edits.
					AssemblyViewCreateController2 assemblyViewCreateController = new AssemblyViewCreateController2(application);
					AssemblyViewCreateForm2 assemblyViewCreateForm = new AssemblyViewCreateForm2(application);
					assemblyViewCreateForm.Controller = assemblyViewCreateController;
					assemblyViewCreateForm.ShowDialog(currentProcessHandle);
					// Inside the try, so an exception thrown by Commit also reaches the rollback
					// path.
					myTransaction.Commit();
				}
				catch (Exception ex)
				{
					message = ex.Message;
					myTransaction.RollBack();
					return Result.Failed;
				}
			}
			return Result.Succeeded;
		}
	}
}
