/*
 * Runs the select-by-system tool as a Revit external command. It refuses to run without a license,
 * then opens a manual transaction on the active document and hands the work to
 * SelectBySystemController. The controller's Execute and Cleanup run only when its constructor
 * reports IsInitialized, and the transaction commits only on that path. Otherwise the transaction
 * rolls back, and the failure text goes back to Revit through message.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library.Extensions;
using Mitero.RevitXT;
using Mitero.RevitXTW.WPF.SelectBySystemTool.Controllers;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Mitero.RevitXTW.WPF.SelectBySystemTool
{
	[Transaction(TransactionMode.Manual)]
	[Regeneration(RegenerationOption.Manual)]
	[Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	internal class SelectBySystemCommand : IExternalCommand
	{
		#region --- Main Methods ---

		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			// The license check comes before any document access, so an unlicensed run returns
			// Failed without starting a transaction.
			if(!Mitero.RevitXT.Msg.License)
			{
				message = Mitero.RevitXT.Msg.NoLicenseMsg();
				return Result.Failed;
			}

			UIApplication uiapp = commandData.Application;

			Document doc = uiapp.ActiveUIDocument.Document;

			Mitero.Library.ProcessFocus.GetCurrentProcessHandle();

			using(Transaction trans = new Transaction(doc))
			{
				trans.Start(Mitero.RevitXT.Msg.ProductName.ConcatWith(": Empty Command"));
				// Every exit after Start either commits or rolls back, so the using block never
				// disposes of a transaction that is still open.
				try
				{
					SelectBySystemController controller = new SelectBySystemController(uiapp);
					if(controller.IsInitialized)
					{
						controller.Execute();

						controller.Cleanup();

						trans.Commit();
					}
					else
					{
						trans.RollBack();

						message = "".Translate();

						return Autodesk.Revit.UI.Result.Failed;
					}
				}
				catch(Exception ex)
				{
					// Exceptions from the controller, including those thrown by its constructor,
					// end here. The rollback discards pending changes, and the exception text
					// becomes Revit's failure message.
					trans.RollBack();

					message = ex.Message;

					return Autodesk.Revit.UI.Result.Failed;
				}
			}
			return Autodesk.Revit.UI.Result.Succeeded;
		}

		private bool ElementPasses(string el, IList<ScheduleFilter> filters)
		{
			bool success = true;

			foreach(ScheduleFilter filter in filters)
			{
				switch(filter.FilterType)
				{
					case ScheduleFilterType.Equal:
						break;
					case ScheduleFilterType.NotEqual:
						break;
					case ScheduleFilterType.GreaterThan:
						break;
					case ScheduleFilterType.GreaterThanOrEqual:
						break;
					case ScheduleFilterType.LessThan:
						break;
					case ScheduleFilterType.LessThanOrEqual:
						break;
					case ScheduleFilterType.Contains:
						break;
					case ScheduleFilterType.NotContains:
						break;
					case ScheduleFilterType.BeginsWith:
						break;
					case ScheduleFilterType.NotBeginsWith:
						break;
					case ScheduleFilterType.EndsWith:
						break;
					case ScheduleFilterType.NotEndsWith:
						break;
					case ScheduleFilterType.HasParameter:
						break;
					case ScheduleFilterType.HasValue:
						break;

					default:
						success = false;
						break;
				}
			}
			return success;
		}
		#endregion
	}
}
