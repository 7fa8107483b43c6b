/*
 * Holds the tool's saved UI options and converts them to and from the JSON string kept in
 * application settings. Only members marked JsonProperty round-trip, including the internal
 * Version.
 */
using System.Reflection;
using Mitero.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.WPF.CopyProjectStandardsTool.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class UiCopyProjectStandardsModel
    {
        private const int VERSION_NUMBER = 1;

        public UiCopyProjectStandardsModel()
        {
            Version = VERSION_NUMBER;
        }

        [JsonProperty]
        public string SourcePath { get; set; }

        [JsonProperty]
        public bool UpgradSourceFile { get; set; }

        [JsonProperty]
        public bool UseDestinationSettings { get; set; }

        [JsonProperty]
        internal int Version { get; set; }

        public static UiCopyProjectStandardsModel LoadJson(string settingsJson)
        {
            // Json.NET runs the constructor before applying saved values, so JSON without a
            // Version keeps VERSION_NUMBER. An empty string returns the defaults.
            return settingsJson.IsNotEmpty()
                ? JsonConvert.DeserializeObject<UiCopyProjectStandardsModel>(settingsJson)
                : new UiCopyProjectStandardsModel();
        }

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Stamps the current format version, which is written out on the next GetJson.
        /// </summary>
        public void Upgrade()
        {
            Version = VERSION_NUMBER;
        }
    }
}
