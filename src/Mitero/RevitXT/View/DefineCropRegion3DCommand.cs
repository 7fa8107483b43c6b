/*
 * Opens the crop-region form for 3D views inside a transaction, and commits when the dialog
 * closes. The form gathers the candidate views as it is constructed. An empty list rolls the
 * transaction back and returns a message. Availability is limited to a perspective 3D view as the
 * active view.
 */
using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.UI;
using Mitero.Library;

namespace Mitero.RevitXT.View
{
	[TransactionAttribute(TransactionMode.Manual)]
	[RegenerationAttribute(RegenerationOption.Manual)]
	internal class DefineCropRegion3DCommand : IExternalCommand, IExternalCommandAvailability
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			// An empty transaction is started and committed on its own before the working
			// transaction below is opened.
			using (Transaction transaction = new Transaction(commandData.Application.ActiveUIDocument.Document))
			{
				transaction.Start("DefineCropRegion3DCommand");
				transaction.Commit();
			}
			using Transaction transaction2 = new Transaction(commandData.Application.ActiveUIDocument.Document);
			transaction2.Start("DefineCropRegion3DCommand");
			try
			{
				// The license check runs after transaction2 has started, so this return leaves it
				// uncommitted.
				if (!Msg.License)
				{
					message = Msg.NoLicenseMsg();
					return Result.Failed;
				}
				DefineCropRegion3DForm defineCropRegion3DForm = new DefineCropRegion3DForm(commandData.Application.ActiveUIDocument.Document);
				// The form fills _views in its constructor. Zero entries means no 3D view is
				// offered, and the command stops before showing anything.
				if (defineCropRegion3DForm._views.Count > 0)
				{
					WindowHandle currentProcessHandle = ProcessFocus.GetCurrentProcessHandle();
					// The dialog result is ignored, so the commit follows whatever closed the
					// form.
					defineCropRegion3DForm.ShowDialog(currentProcessHandle);
					transaction2.Commit();
					return Result.Succeeded;
				}
				transaction2.RollBack();
				message = Locale._T("No 3D views in current project!");
				return Result.Failed;
			}
			catch (Exception ex)
			{
				transaction2.RollBack();
				message = ex.Message;
				return Result.Failed;
			}
		}

		/// <summary>
		/// Revit calls this to enable the command. With no open document ActiveUIDocument is null
		/// and the command is disabled.
		/// </summary>
		public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
		{
			if (applicationData.ActiveUIDocument == null)
			{
				return false;
			}
			Autodesk.Revit.DB.View activeView = applicationData.ActiveUIDocument.Document.ActiveView;
			// The && short-circuits, so the View3D cast runs only once ViewType is ThreeD. An
			// orthographic 3D view passes the first test but returns false.
			return activeView.ViewType == ViewType.ThreeD && ((View3D)activeView).IsPerspective;
		}
	}
}
