/*
 * The tag check's saved dialog state: the hash code of the last chosen category, kept as JSON in
 * the settings.
 */
using System.Reflection;
using Mitero.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.WPF.TagQa.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class UiTagQaQcModel
    {
        [JsonProperty]
        public int SelectedCategoryId { get; set; }

        public static UiTagQaQcModel LoadJson(string settingsJson)
        {
            if (settingsJson.IsNotEmpty())
            {
                return JsonConvert.DeserializeObject<UiTagQaQcModel>(settingsJson);
            }
            return new UiTagQaQcModel();
        }

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
