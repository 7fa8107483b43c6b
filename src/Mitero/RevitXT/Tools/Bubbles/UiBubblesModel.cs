/*
 * Holds the bubble tool's UI settings and moves them to and from JSON. Opt-in serialization stores
 * only Name, Version, Bubble1 and Bubble2, so Show stays runtime-only. Each new instance, and each
 * Upgrade call, stamps the current version number.
 */
using System.Reflection;
using Mitero.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Tools.Bubbles
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class UiBubblesModel
    {
        [JsonProperty]
        public string Name { get; set; }

        [JsonProperty]
        internal int Version { get; set; }

        // ReSharper disable once InconsistentNaming
        private const int VERSION_NUMBER = 1;

        [JsonProperty]
        public bool Bubble1 { get; set; }

        [JsonProperty]
        public bool Bubble2 { get; set; }
        public bool Show { get; internal set; }

        public UiBubblesModel()
        {
            Version = VERSION_NUMBER;
        }

        public void Upgrade()
        {
            // ReSharper disable once UnusedVariable,RedundantAssignment
            int version = Version;
            // Overwrites whatever version was deserialized, so later saves carry the current
            // number.
            Version = VERSION_NUMBER;
        }

        public static UiBubblesModel LoadJson(string settingsJson)
        {
            // Empty input gives a fresh default instance at version 1. Otherwise the stored
            // Version replaces the one the constructor set.
            if (settingsJson.IsNotEmpty())
            {
                return JsonConvert.DeserializeObject<UiBubblesModel>(settingsJson);
            }

            return new UiBubblesModel();
        }

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
