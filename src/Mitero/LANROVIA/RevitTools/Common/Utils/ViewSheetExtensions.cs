using Autodesk.Revit.DB;
using System.Linq;

namespace Mitero.LANROVIA.RevitTools.Common.Utils
{
	/// <summary>
	/// Helper methods for working with Sheets.
	/// </summary>
	public static class ViewSheetExtensions
	{
		/// <summary>
		/// Gets the first Viewport element on a given sheet.
		/// </summary>
		/// <param name="viewSheet">View sheet to get Viewport from</param>
		/// <returns>First <see cref="Viewport"/> found on <see cref="ViewSheet"/>.</returns>
		public static Viewport GetFirstViewport(this ViewSheet viewSheet)
		{
			var viewportId = viewSheet.GetAllViewports().FirstOrDefault();
			return viewportId != null && viewportId != ElementId.InvalidElementId
				? viewSheet.Document.GetElement(viewportId) as Viewport
				: null;
		}
	}
}
