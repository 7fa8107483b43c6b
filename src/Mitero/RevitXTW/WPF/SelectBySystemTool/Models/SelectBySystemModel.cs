/*
 * Wraps a Revit element together with display fields for it. Callers set Name, Number and Level,
 * and Description joins Number and Name. The element constructor also records the path and file
 * name of the document that owns the element.
 */
using Autodesk.Revit.DB;
using Newtonsoft.Json;
using System.Reflection;

namespace Mitero.RevitXTW.WPF.SelectBySystemTool.Models
{
	[JsonObject(MemberSerialization.OptIn)]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	internal class SelectBySystemModel
	{
		public const string NAME_PROPERTY = "Name";
		public const string NUMBER_PROPERTY = "Number";
		public const string LEVEL_PROPERTY = "Level";
		public const string DESCRIPTION_PROPERTY = "Description";
		public const string PATH_NAME_PROPERTY = "PathName";
		public const string FILE_NAME_PROPERTY = "FileName";

		public SelectBySystemModel(Element element)
		{
			RvtElement = element;
			this.PathName = RvtElement.Document.PathName;
			// GetFileName keeps only the last path segment, so "C:\P\a.rvt" becomes "a.rvt".
			this.FileName = System.IO.Path.GetFileName(this.PathName);
		}

		public SelectBySystemModel()
		{
		}

		public Element RvtElement { get; set; }

		public string Name { get; set; }

		public string Number { get; set; }

		public string Level { get; set; }

		public string Description
		{
			// For Number "12" and Name "Pump" this gives "12 Pump". A null part formats as
			// nothing, which leaves a lone space.
			get { return string.Format("{0} {1}", this.Number, this.Name); }
		}

		public string PathName { get; set; }

		public string FileName { get; set; }
	}
}
