using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Geometry.Controllers;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using System;

namespace Mitero.RevitXT.Geometry
{
	/// <summary>
	/// Implements the Revit add-in interface IExternalCommand
	/// </summary>
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	[Transaction(TransactionMode.Manual)]
	[Regeneration(RegenerationOption.Manual)]
	class SelectHostAndHostedCommand : Autodesk.Revit.UI.IExternalCommand
	{
		/// <summary>
		/// This is the main method. Revit calls the
		/// execute method when a user clicks the given
		/// button in the ribbon.  The external command
		/// data contains the Document and Application
		/// instances the command should work with.
		/// </summary>
		public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			#region "Register and check Key"
			if (!Msg.License)
			{
				message = Msg.NoLicenseMsg();
				return Autodesk.Revit.UI.Result.Failed;
			}
			#endregion
			Autodesk.Revit.UI.UIApplication uiapp = commandData.Application;
			Autodesk.Revit.UI.UIDocument uidoc = uiapp.ActiveUIDocument;
			Document doc = uidoc.Document;
			Autodesk.Revit.UI.Selection.Selection sel = uidoc.Selection;

			ProcessFocus.GetCurrentProcessHandle();

			if (sel.GetCount() > 0)
			{
				using (var tr = new MyTransaction(doc))
				{
					tr.Start(Msg.ProductName.ConcatWith(": Select"));
					try
					{
						var cCATNew = new SelectHostAndHostedController(uiapp);

						cCATNew.Execute();

						tr.Commit();
					}
					catch (Exception ex)
					{
						tr.RollBack();
						message = ex.Message;
						return Autodesk.Revit.UI.Result.Failed;
					}
				}
			}
			else
			{
				message = Locale._T("You have to select at least one item!");
				return Autodesk.Revit.UI.Result.Failed;
			}

			return Autodesk.Revit.UI.Result.Succeeded;
		}
	}
}
