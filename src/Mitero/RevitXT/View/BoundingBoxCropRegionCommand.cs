/*
 * Opens the bounding-box crop-region form for the active view, but only when the view's crop
 * region is not bound to a scope box and the user has selected something. The form runs modally
 * inside one transaction, which commits once the dialog closes. The whole body is wrapped in a
 * try, so any exception becomes Failed with its text in message.
 */
using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Mitero.Library;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.View
{
	using Selection = Autodesk.Revit.UI.Selection.Selection;
	[TransactionAttribute(TransactionMode.Manual)]
	[RegenerationAttribute(RegenerationOption.Manual)]
	internal class BoundingBoxCropRegionCommand : IExternalCommand
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			try
			{
				if (!Msg.License)
				{
					message = Msg.NoLicenseMsg();
					return Result.Failed;
				}
				Document document = commandData.Application.ActiveUIDocument.Document;
				UIDocument activeUIDocument = commandData.Application.ActiveUIDocument;
				// Checked before the transaction opens. The user gets an info box here rather than
				// a message returned to Revit.
				if (Views.HasScopeBox(document.ActiveView))
				{
					Mitero.Library.Messages.ShowInfo(Locale._T("Crop Region"), Locale._T("Can not edit Crop Region since it is set to Scope Box."));
					return Result.Failed;
				}
				Selection selection = activeUIDocument.Selection;
				using (Transaction transaction = new Transaction(document))
				{
					transaction.Start("BoundingBoxCropRegionCommand");
					// An empty selection returns Failed from inside the using block, leaving the
					// transaction uncommitted.
					if (selection.GetCount() > 0)
					{
						WindowHandle currentProcessHandle = ProcessFocus.GetCurrentProcessHandle();
						// The dialog result is ignored, so the commit below follows however the
						// form is closed.
						new BoundingBoxCropRegionForm(commandData.Application).ShowDialog(currentProcessHandle);
					}
					else
					{
						message = Locale._T("You have to select at least one item!");
						return Result.Failed;
					}
					transaction.Commit();
				}
			}
			catch (Exception ex)
			{
				// Catches failures from the scope-box check, the selection count, the form and the
				// commit alike.
				message = ex.Message;
				return Result.Failed;
			}
			return Result.Succeeded;
		}
	}
}
