/*
 * Holds the tool's settings, which are saved as JSON: name, version, save-key flag and API key.
 * SimulateOnly has no attribute, so it lives only in memory. LoadJson gives a fresh instance for
 * empty input and deserializes otherwise, and Upgrade stamps the current VERSION_NUMBER.
 */
using System.Reflection;

using Newtonsoft.Json;

using Mitero.Library.Extensions;

namespace Mitero.RevitXT.WPF.R2Smart.Models
{

    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObjectAttribute(MemberSerialization.OptIn)]
    internal class UiR2SmartModel
    {
        private const int VERSION_NUMBER = 1;

        [JsonPropertyAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Internal, but the attribute makes Newtonsoft write and read it anyway.
        /// </summary>
        [JsonPropertyAttribute]
        internal int Version { get; set; }

        [JsonPropertyAttribute]
        public bool SaveApiKey { get; set; }
        [JsonPropertyAttribute]
        public string ApiKey { get; set; }

        public bool SimulateOnly { get; set; }

        public UiR2SmartModel()
        {
            Version = VERSION_NUMBER;
        }

        public void Upgrade()
        {
            Version = VERSION_NUMBER;
        }

        /// <summary>
        /// On deserialization the constructor first sets Version to 1, then a Version in the JSON
        /// replaces it, so an older saved number stays until Upgrade is called.
        /// </summary>
        public static UiR2SmartModel LoadJson(string settingsJson)
        {
            if (settingsJson.IsNotEmpty())
            {
                return JsonConvert.DeserializeObject<UiR2SmartModel>(settingsJson);
            }

            return new UiR2SmartModel();
        }

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
