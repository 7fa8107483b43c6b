/*
 * The tool's settings, kept as JSON in the user settings: the family template, the folder of DWG
 * files and the prefix and suffix of the family file names.
 */
using System.Reflection;
using Mitero.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.WPF.CreateFamilies.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class UiCreateFamiliesModel
    {
        [JsonProperty]
        public string Template { get; set; }

        [JsonProperty]
        public string DwgPath { get; set; }

        [JsonProperty]
        public string Prefix { get; set; }

        [JsonProperty]
        public string Suffix { get; set; }

        public static UiCreateFamiliesModel LoadJson(string settingsJson)
        {
            return settingsJson.IsNotEmpty() ? JsonConvert.DeserializeObject<UiCreateFamiliesModel>(settingsJson) : new UiCreateFamiliesModel();
        }

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
