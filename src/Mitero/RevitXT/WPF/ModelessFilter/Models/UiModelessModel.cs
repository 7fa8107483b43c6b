/*
 * The filter tool's saved dialog state: the paint colour, kept as JSON in the settings.
 */
using System.Drawing;
using System.Reflection;
using Mitero.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.WPF.ModelessFilter.Models
{
    /// <summary>
    /// Only properties marked JsonProperty are saved, so PaintColor, a System.Drawing colour, is
    /// the whole stored state.
    /// </summary>
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    class UiModelessModel
    {
        [JsonProperty]
        public Color PaintColor { get; set; }

        /// <summary>
        /// Json.NET runs this constructor before it fills in properties, so JSON that lacks
        /// PaintColor also starts at Lime.
        /// </summary>
        public UiModelessModel()
        {
            PaintColor = Color.Lime;
        }

        /// <summary>
        /// Text that IsNotEmpty rejects yields the defaults. Other text is parsed with no catch, so
        /// unreadable JSON throws to the caller.
        /// </summary>
        public static UiModelessModel LoadJson(string settingsJson)
        {
            if (settingsJson.IsNotEmpty())
            {
                return JsonConvert.DeserializeObject<UiModelessModel>(settingsJson);
            }
            return new UiModelessModel();
        }

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
