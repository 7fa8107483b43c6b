/*
 * Stores the tool's UI settings as JSON. LoadJson builds an instance from a stored string, or a
 * fresh one when the string is empty, and GetJson writes the instance back out; only Name and
 * Version are marked for serialization.
 */
using Newtonsoft.Json;
using System.Reflection;

namespace Mitero.RevitXTW.WPF.SelectBySystemTool.Models
{
	[JsonObject(MemberSerialization.OptIn)]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	internal class UiSelectBySystemModel
	{
		private const int VERSION_NUMBER = 1;

		public UiSelectBySystemModel()
		{
			Version = VERSION_NUMBER;
		}

		[JsonProperty]
		public string Name { get; set; }

		[JsonProperty]
		internal int Version { get; set; }
		public void Upgrade()
		{
			this.Version = VERSION_NUMBER;
		}

		public static UiSelectBySystemModel LoadJson(string settingsJson)
		{
			string text = settingsJson;
			if(!Library.Extensions.StringExtensions.IsNotEmpty(text))
			{
				return new UiSelectBySystemModel();
			}
			// Json.NET runs the parameterless constructor first, so a stored Version overrides the
			// default of 1, and text without a Version keeps 1.
			return JsonConvert.DeserializeObject<UiSelectBySystemModel>(text);
		}

		public string GetJson()
		{
			return JsonConvert.SerializeObject(this);
		}
	}
}
