/*
 * Opens the assembly-view form modally inside one open transaction after a license check, so
 * whatever the form changes in the document is committed together once the dialog closes. An
 * exception while creating or showing the form rolls all of it back and returns Failed with the
 * exception text. The dialog result is not checked, so closing the form by any means leads to the
 * commit.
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
	public class AssemblyViewCreateCommand : IExternalCommand
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			if (!Msg.License)
			{
				message = Msg.NoLicenseMsg();
				return Result.Failed;
			}
			Document document = commandData.Application.ActiveUIDocument.Document;
			// The handle is passed to ShowDialog to own the modal form.
			WindowHandle currentProcessHandle = ProcessFocus.GetCurrentProcessHandle();
			using (MyTransaction myTransaction = new MyTransaction(document))
			{
				myTransaction.Start(Msg.ProductName.ConcatWith(": Assembly View Create"));
				try
				{
					AssemblyViewCreateForm assemblyViewCreateForm = new AssemblyViewCreateForm(commandData.Application);
					assemblyViewCreateForm.ShowDialog(currentProcessHandle);
				}
				catch (Exception ex)
				{
					message = ex.Message;
					myTransaction.RollBack();
					return Result.Failed;
				}
				// Commits outside the try, once the dialog has closed without throwing.
				myTransaction.Commit();
			}
			return Result.Succeeded;
		}
	}
}
