using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library;

namespace Mitero.RevitXT.View
{
	// The Execute part: turns the component (generic model) category off in the active view, as the other On/Off commands do.
	internal partial class ComponentOffCommand
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			return Toggle.ToggleBIC(commandData, ref message, elements, new BuiltInCategory[1] { BuiltInCategory.OST_GenericModel }, visible: false);
		}
	}
}
