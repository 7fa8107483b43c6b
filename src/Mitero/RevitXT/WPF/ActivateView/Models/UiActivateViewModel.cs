/*
 * Per-user settings for the dialog, written to and read from JSON; only members marked
 * JsonProperty are stored. LoadJson returns defaults for an empty string and otherwise
 * deserializes it, and GetJson produces the string the controller saves.
 */
using Newtonsoft.Json;
using Mitero.Library.Extensions;
using System.Reflection;

// ReSharper disable once CheckNamespace
namespace Mitero.RevitXT.WPF.ActivateView.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class UiActivateViewModel
    {
        /// <summary>
        /// Written into every new instance, and Upgrade resets any loaded value back to it.
        /// </summary>
        const int VERSION_NUMBER = 1;

        [JsonProperty]
        public string Name { get; set; }

        [JsonProperty]
        internal int Version { get; set; }

        [JsonProperty]
        public string LastViewName { get; set; }

        [JsonProperty]
        public string Filter { get; set; }

        public UiActivateViewModel()
        {
            Version =VERSION_NUMBER;
            // Fresh settings start with an empty last view name rather than null.
            LastViewName = string.Empty;
        }
        
        public void Upgrade()
        {
            // Always Last Version!
            Version = VERSION_NUMBER;
        }
        
        public static UiActivateViewModel LoadJson(string settingsJson)
        {
            if (settingsJson.IsNotEmpty())
            {
                // Deserialization runs the parameterless constructor first, so fields missing from
                // the stored JSON keep these defaults.
                return JsonConvert.DeserializeObject<UiActivateViewModel>(settingsJson);
            }
            else
            {
                return new UiActivateViewModel();
            }
        }

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
