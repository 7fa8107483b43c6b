/*
 * Hides every built-in category in the document except OST_CLines and OST_Dimensions, and makes
 * those two visible. It builds the list of all other categories, asks Toggle.ToggleBIC to hide
 * them inside a transaction, commits, and then asks it to show the two kept categories. The
 * command's result is the result of that second call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.View
{
	[TransactionAttribute(TransactionMode.Manual)]
	[RegenerationAttribute(RegenerationOption.Manual)]
	internal class RefPlanesAndDimensionsOffCommand : IExternalCommand
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			using (Transaction transaction = new Transaction(commandData.Application.ActiveUIDocument.Document))
			{
				transaction.Start("RefPlanesAndDimensionsOffCommand");
				Document document = commandData.Application.ActiveUIDocument.Document;
				// These two categories are left out of the hide list and shown at the end.
				List<BuiltInCategory> list = new List<BuiltInCategory>();
				list.Add(BuiltInCategory.OST_CLines);
				list.Add(BuiltInCategory.OST_Dimensions);
				List<BuiltInCategory> list2 = new List<BuiltInCategory>();
				foreach (Category category in document.Settings.Categories)
				{
					BuiltInCategory builtinCategory = category.ToBuiltinCategory();
					// Categories that map to INVALID are skipped, as are the two kept ones.
					// Example: with fifty document categories, two kept and three INVALID,
					// forty-five go to the hide call.
					if (builtinCategory != BuiltInCategory.INVALID && !list.Contains(builtinCategory))
					{
						list2.Add(builtinCategory);
					}
				}
				// The result of this call is discarded, so a failure here does not change the
				// command's result.
				Toggle.ToggleBIC(commandData, ref message, elements, list2.ToArray<BuiltInCategory>(), visible: false);
				// Commits before the second toggle, so that call runs after this transaction has
				// ended.
				transaction.Commit();
				return Toggle.ToggleBIC(commandData, ref message, elements, list.ToArray(), visible: true);
			}
		}
	}
}
