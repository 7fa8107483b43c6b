/*
 * Declares a static Reset method whose body does nothing, and keeps the Growl connection that
 * ActivateGrowlCommand sets up: the connector, the application it registered and its notification type.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Mitero.Licensing;

namespace Mitero.RevitXT
{
	internal class Session
	{
		internal static global::Growl.Connector.GrowlConnector Growl { get; set; }

		internal static global::Growl.Connector.Application GrowlApplication { get; set; }

		internal static global::Growl.Connector.NotificationType NotificationType { get; set; }

		// Set once the BIM query form has been opened in this session
		internal static bool BIMQueryInitialized { get; set; }

		internal static void Reset()
		{
		}
	}
}
