/*
 * Lets the user redefine the crop region of the active plan view through a modal form. It runs
 * only when the crop region is not bound to a scope box. A single transaction opens before the
 * checks and is rolled back on every failing path, which covers the scope box, a non-plan view and
 * any exception. It is committed only after the plan-view branch.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.View
{
	[TransactionAttribute(TransactionMode.Manual)]
	[RegenerationAttribute(RegenerationOption.Manual)]
	internal class DefineCropRegion2DCommand : IExternalCommand
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			if (!Msg.License)
			{
				message = Msg.NoLicenseMsg();
				return Result.Failed;
			}
			using Transaction transaction = new Transaction(commandData.Application.ActiveUIDocument.Document);
			transaction.Start("DefineCropRegion2DCommand");
			try
			{
				Document document = commandData.Application.ActiveUIDocument.Document;
				// The transaction is rolled back before the info box appears, so the dialog is
				// shown with nothing pending.
				if (Views.HasScopeBox(document.ActiveView))
				{
					transaction.RollBack();
					Mitero.Library.Messages.ShowInfo(Locale._T("Crop Region"), Locale._T("Can not edit Crop Region since it is set to Scope Box."));
					return Result.Failed;
				}
				// Every other view type falls through to the rollback and the PlanView message
				// below.
				if (Views.IsPlanView(document.ActiveView))
				{
					using DefineCropRegion2DForm defineCropRegion2DForm = new DefineCropRegion2DForm(commandData.Application);
					WindowHandle currentProcessHandle = ProcessFocus.GetCurrentProcessHandle();
					// Execute runs only on OK. A cancelled form still reaches the commit, which
					// then holds only changes the form made while open.
					if (defineCropRegion2DForm.ShowDialog(currentProcessHandle) == DialogResult.OK)
					{
						defineCropRegion2DForm.Execute();
					}
					transaction.Commit();
					return Result.Succeeded;
				}
				transaction.RollBack();
				message = Locale._T("Command can only be used in PlanView!");
				return Result.Failed;
			}
			catch (Exception ex)
			{
				// Also catches exceptions from the form's Execute, undoing any partial crop
				// changes.
				transaction.RollBack();
				message = ex.Message;
				return Result.Failed;
			}
		}
	}
}
