/*
 * The tool's settings, kept as JSON in the user settings: the text type of the size tags.
 */
using System.Reflection;
using Mitero.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.WPF.ExtractPartsTool.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class UiExtractPartsModel
    {
        [JsonProperty]
        public string TextNoteType { get; set; }

        public static UiExtractPartsModel LoadJson(string settingsJson)
        {
            return settingsJson.IsNotEmpty() ? JsonConvert.DeserializeObject<UiExtractPartsModel>(settingsJson) : new UiExtractPartsModel();
        }

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
