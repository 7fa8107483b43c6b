/*
 * Persisted settings for creating an assembly: a name and a version number, turned into JSON by
 * GetJson and rebuilt by LoadJson, which returns a default instance when it gets no text.
 */
using System.Reflection;

using Mitero.Library.Extensions;

using Newtonsoft.Json;

namespace Mitero.RevitXT.View.Models;

[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization = MemberSerialization.OptIn)]

class UiAssemblyCreateModel
{
    [JsonProperty] public string? Name { get; set; }
    [JsonProperty] internal int Version { get; set; }

    /// <summary>
    /// Json.NET runs this constructor before filling properties, so stored JSON without a Version
    /// key still loads as 1.
    /// </summary>
    public UiAssemblyCreateModel() => this.Version = 1;

    public static UiAssemblyCreateModel LoadJson(string? settingsJson)
    {
        string? json = settingsJson;
        if (json.IsNotEmpty())
            return JsonConvert.DeserializeObject<UiAssemblyCreateModel>(json!)!;
        return new UiAssemblyCreateModel();
    }

    public string GetJson() =>
        JsonConvert.SerializeObject(this);
}
