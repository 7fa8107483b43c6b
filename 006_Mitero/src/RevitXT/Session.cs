/*
 * Declares a static Reset method whose body does nothing.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Mitero.Licensing;

namespace Mitero.RevitXT
{
	internal class Session
	{
		internal static void Reset()
		{
		}
	}
}
