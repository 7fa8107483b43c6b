/*
 * Turns the elements the controller collects from the active document into assemblies, one model
 * entry at a time, after a license check. Each entry is created in its own transaction inside one
 * transaction group, and assimilating the group merges them into a single undo step. The first
 * exception rolls back that entry's transaction and ends the command with Failed, passing the
 * exception text back to Revit. Logs the controller gathered are shown afterwards in a log window.
 */
using System;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.View.Controllers;
using Mitero.RevitXT.View.Models;

namespace Mitero.RevitXT.View
{
	[Obfuscation(ApplyToMembers = false, Feature = "renaming")]
	[TransactionAttribute(TransactionMode.Manual)]
	[RegenerationAttribute(RegenerationOption.Manual)]
	public class AssemblyCreateCommand : IExternalCommand
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			if (!Msg.License)
			{
				message = Msg.NoLicenseMsg();
				return Result.Failed;
			}
			UIApplication application = commandData.Application;
			Document document = application.ActiveUIDocument.Document;
			ProcessFocus.GetCurrentProcessHandle();
			AssemblyCreateController assemblyCreateController = new AssemblyCreateController(application);
			// The option is switched off before any CreateAssembly call below reads it.
			assemblyCreateController.AddHostedElements = false;
			// Fails only when there is nothing to build and nothing to report. With zero models
			// but some logs, the loop does no work and the log window still opens.
			if (assemblyCreateController.ModelElements.Count == 0 && assemblyCreateController.Logs.Count == 0)
			{
				message = Locale._T("Please select elements you would like to convert to assembly.");
				return Result.Failed;
			}
			using (TransactionGroup transactionGroup = new TransactionGroup(assemblyCreateController.Doc))
			{
				transactionGroup.Start(Msg.ProductName.ConcatWith(": Assembly Create"));
				foreach (AssemblyCreateModel assemblyCreateModel in assemblyCreateController.ModelElements)
				{
					using MyTransaction myTransaction = new MyTransaction(document);
					myTransaction.Start(Msg.ProductName.ConcatWith(string.Format(": Asembly, Id={0}", assemblyCreateModel.RvtElement.Id.ToString())));
					try
					{
						assemblyCreateController.CreateAssembly(assemblyCreateModel);
						myTransaction.Commit();
					}
					catch (Exception exception)
					{
						myTransaction.RollBack();
						message = exception.Message;
						return Result.Failed;
					}
				}
				// Reached only when every entry committed, because a failure returns from inside
				// the loop before this line.
				transactionGroup.Assimilate();
			}
			if (assemblyCreateController.Logs.Count > 0)
			{
				// Show rather than ShowDialog, so the command returns Succeeded while the window
				// stays open on top.
				LogForm logForm = new LogForm
				{
					TopMost = true
				};
				logForm.SetLogs(assemblyCreateController.Logs);
				logForm.Show();
			}
			return Result.Succeeded;
		}
	}
}
