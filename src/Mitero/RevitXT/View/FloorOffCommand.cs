/*
 * Runs the command that hides floors. It passes the floors category with visible false to
 * Toggle.ToggleBIC and returns that call's result.
 */
using System.Runtime.CompilerServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library;

namespace Mitero.RevitXT.View
{
	[TransactionAttribute(TransactionMode.Manual)]
	[RegenerationAttribute(RegenerationOption.Manual)]
	internal class FloorOffCommand : IExternalCommand
	{
		/// <summary>
		/// With manual transaction mode, Revit opens no transaction for this command.
		/// </summary>
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			return Toggle.ToggleBIC(commandData, ref message, elements, new BuiltInCategory[1] { BuiltInCategory.OST_Floors }, visible: false);
		}
	}
}
