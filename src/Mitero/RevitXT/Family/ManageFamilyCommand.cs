/*
 * Runs a Revit command that opens a modal family-management dialog on the active document inside
 * one manual transaction, then refreshes views and commits. A missing license or any exception
 * rolls the transaction back and returns Failed with a message for Revit to show.
 */
using Autodesk.Revit.Attributes; 
using Autodesk.Revit.DB; 
using Autodesk.Revit.UI; 
using Mitero.RevitXT.Library; 
using System; 
using System.Reflection; 

namespace Mitero.RevitXT.Family 
{ 
	[Obfuscation(Feature = "renaming", ApplyToMembers = false)] 
	[Regeneration(RegenerationOption.Manual)] 
	[Transaction(TransactionMode.Manual)] 
	class ManageFamilyCommand :IExternalCommand 
	{ 
		public Result Execute(ExternalCommandData commandData,ref string message, ElementSet elements) 
		{ 
			using (Transaction t = new Transaction(commandData.Application.ActiveUIDocument.Document)) 
			{ 
				// The transaction is already started before the license check, so that early exit
				// must roll it back before returning.
				t.Start("ManageFamilyCommand"); 
				try 
				{ 
					if (!Msg.License) 
					{ 
						t.RollBack(); 
						message = Msg.NoLicenseMsg(); 
						return Result.Failed; 
					} 
					
					var uidoc = commandData.Application.ActiveUIDocument; 
					var doc = uidoc.Document; 
					var uiApp = commandData.Application; 
					
					var form = new ManageFamilyForm(doc); 
					 
					var currentHandle = Mitero.Library.ProcessFocus.GetCurrentProcessHandle(); 
					// ShowDialog blocks until the dialog closes, so any document changes it makes
					// fall inside the open transaction committed below.
					form.ShowDialog(currentHandle); 
					
					Mitero.RevitXT.Library.Views.RefreshViews(uiApp); 

					t.Commit(); 
				} 
				catch (Exception ex) 
				{ 
					t.RollBack(); 
					message = ex.Message; 
					return Result.Failed; 
				} 
				return Result.Succeeded; 
			} 
		}  
	} 
} 
