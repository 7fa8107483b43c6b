/*
 * Keeps the dimension cleanup dialog's settings as JSON: where to look (whole model or active
 * view), which text overrides make a dimension listed, and the override colour. LoadJson turns a
 * stored string back into an instance, or returns a new one when the string is empty.
 */
using System.Drawing;
using System.Reflection;
using Mitero.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Family.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class UiDimensionCleanupModel
    {
        private const int VERSION_NUMBER = 1;

        public UiDimensionCleanupModel()
        {
            Version = VERSION_NUMBER;
        }

        [JsonProperty]
        internal int Version { get; set; }

        /// <summary>
        /// True: dimensions of the whole model; false: of the active view only.
        /// </summary>
        [JsonProperty]
        public bool Model { get; set; } = true;

        [JsonProperty]
        public bool ReplacedValue { get; set; } = true;

        [JsonProperty]
        public bool Prefix { get; set; }

        [JsonProperty]
        public bool Suffix { get; set; }

        [JsonProperty]
        public bool Above { get; set; }

        [JsonProperty]
        public bool Below { get; set; }

        [JsonProperty]
        public Color Color { get; set; } = Color.Red;

        public static UiDimensionCleanupModel LoadJson(string settingsJson)
        {
            if (settingsJson.IsNotEmpty())
            {
                return JsonConvert.DeserializeObject<UiDimensionCleanupModel>(settingsJson);
            }

            return new UiDimensionCleanupModel();
        }

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
