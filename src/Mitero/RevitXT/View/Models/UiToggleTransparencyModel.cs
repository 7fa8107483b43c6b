/*
 * Holds the transparency level for the transparency toggle, 50 by default, and converts it to and
 * from JSON. LoadJson builds a default instance when IsNotEmpty rejects the text.
 */
using System.Reflection;

using Mitero.Library.Extensions;

using Newtonsoft.Json;

namespace Mitero.RevitXT.View.Models;

[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization = MemberSerialization.OptIn)]

class UiToggleTransparencyModel
{
    /// <summary>
    /// The value is stored as given; nothing here checks it against a range.
    /// </summary>
    [JsonProperty] public int Transparency { get; set; }
    [JsonProperty] internal int Version { get; set; }

    internal UiToggleTransparencyModel()
    {
        this.Version = 1;
        this.Transparency = 50;
    }

    internal static UiToggleTransparencyModel LoadJson(string settingsJson)
    {
        return settingsJson.IsNotEmpty() ? JsonConvert.DeserializeObject<UiToggleTransparencyModel>(settingsJson) : new UiToggleTransparencyModel();
    }

    internal string GetJson() => JsonConvert.SerializeObject(this);
}
