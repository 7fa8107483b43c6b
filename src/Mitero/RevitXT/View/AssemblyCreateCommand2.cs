/*
 * Creates assemblies from the controller's model entries after the user confirms them in a modal
 * form, then renames after each creation. Every entry gets two transactions in turn, a creation
 * one and a rename one, both inside one transaction group that is assimilated into a single undo
 * step. A creation failure rolls back its transaction and ends the command with Failed. A rename
 * failure is rolled back, and its text is stored in message while the loop goes on to the next
 * entry. Cancelling the form returns Succeeded without touching the document, and any logs are
 * shown afterwards in a log window.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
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
	public class AssemblyCreateCommand2 : IExternalCommand
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			if (!Msg.License)
			{
				message = Msg.NoLicenseMsg();
				return Result.Failed;
			}
			UIDocument activeUIDocument = commandData.Application.ActiveUIDocument;
			Document document = activeUIDocument.Document;
			ProcessFocus.GetCurrentProcessHandle();
			AssemblyCreateController2 assemblyCreateController = new AssemblyCreateController2(commandData.Application);
			// Fails only when there are no models and no logs. Logs alone still lead to the form.
			if (assemblyCreateController.ModelElements.Count == 0 && assemblyCreateController.Logs.Count == 0)
			{
				message = Locale._T("Please select elements you would like to convert to assembly.");
				return Result.Failed;
			}
			AssemblyCreateForm2 assemblyCreateForm = new AssemblyCreateForm2
			{
				Controller = assemblyCreateController
			};
			// The form edits the controller directly. Any result other than OK ends the command
			// with Succeeded and no change to the document.
			DialogResult dialogResult = assemblyCreateForm.ShowDialog();
			// Disposed as soon as its result is read, since only the controller is needed from
			// here on.
			assemblyCreateForm.Dispose();
			if (dialogResult != DialogResult.OK)
			{
				return Result.Succeeded;
			}
			using (TransactionGroup transactionGroup = new TransactionGroup(assemblyCreateController.Doc))
			{
				transactionGroup.Start(Msg.ProductName.ConcatWith(": Assembly Create"));
				foreach (AssemblyCreateModel2 assemblyCreateModel in assemblyCreateController.ModelElements)
				{
					using (MyTransaction myTransaction = new MyTransaction(document))
					{
						myTransaction.Start(Msg.ProductName.ConcatWith(string.Format(": Asembly, Id={0}", assemblyCreateModel.RvtElement.Id.ToString())));
						try
						{
							// The controller is passed in as well as being the receiver, so
							// CreateAssembly can reach the shared settings the form filled in.
							assemblyCreateController.CreateAssembly(assemblyCreateController, assemblyCreateModel);
							myTransaction.Commit();
						}
						catch (Exception exception)
						{
							myTransaction.RollBack();
							message = exception.Message;
							return Result.Failed;
						}
					}
					// Opened only after the creation transaction has committed, so the rename
					// works on the assembly as saved. Example: with three entries the group holds
					// six transactions, create and rename for each.
					using (MyTransaction renameTransaction = new MyTransaction(document))
					{
						renameTransaction.Start("renaming");
						try
						{
							// Takes no argument, so it works from state the controller kept from
							// the preceding CreateAssembly call.
							assemblyCreateController.RenameAssembly();
							renameTransaction.Commit();
						}
						catch (Exception exception)
						{
							renameTransaction.RollBack();
							message = exception.Message;
						}
					}
				}
				// Merges every create and rename transaction into one undo entry named after the
				// group.
				transactionGroup.Assimilate();
			}
			if (assemblyCreateController.Logs.Count > 0)
			{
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
