using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Mitero.LANROVIA.RevitTools.Common.Services
{
	/// <summary>
	/// Base Service class for other services to use.
	/// </summary>
	public class BaseService
	{
		/// <summary>
		/// Gets and sets the <see cref="ExternalCommandData"/> value.
		/// </summary>
		protected ExternalCommandData CommandData { get; set; }

		/// <summary>
		/// Gets and sets the <see cref="UIApplication"/> value.
		/// </summary>
		protected UIApplication UIApp { get; set; }

		/// <summary>
		/// Gets and sets the <see cref="Autodesk.Revit.ApplicationServices.Application"/> value.
		/// </summary>
		protected Application RevitApp { get; set; }

		/// <summary>
		/// Gets and sets the <see cref="UIDocument"/> value.
		/// </summary>
		protected UIDocument UIDoc { get; set; }

		/// <summary>
		/// Gets and sets the <see cref="Document"/> value.
		/// </summary>
		protected Document RevitDoc { get; set; }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="commandData">External command data</param>
		public BaseService(ExternalCommandData commandData)
		{
			// Assignment
			CommandData = commandData;
			UIApp = CommandData.Application;
			RevitApp = UIApp.Application;
			UIDoc = UIApp.ActiveUIDocument;
			RevitDoc = UIDoc.Document;
		}
	}
}
