/*
 * The tool's settings, kept as JSON in the user settings: the last revision, the views to cloud,
 * whether the cloud goes on the sheet, and the offset around the elements.
 */
using System.Reflection;
using Mitero.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXTW.WPF.SelectedRevisionTool.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class UiSelectedRevisionModel
    {
        [JsonProperty]
        public string RevisionName { get; set; }

        [JsonProperty]
        public CloudViewTypes CloudView { get; set; }

        [JsonProperty]
        public bool CloudOnSheet { get; set; }

        [JsonProperty]
        public double Offset { get; set; }

        public static UiSelectedRevisionModel LoadJson(string settingsJson)
        {
            return settingsJson.IsNotEmpty() ? JsonConvert.DeserializeObject<UiSelectedRevisionModel>(settingsJson) : new UiSelectedRevisionModel();
        }

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
