/*
 * Holds the duplicate-sheet dialog settings and round-trips them as JSON. Only the three
 * [JsonProperty] members are written, including the internal Version. LoadJson rebuilds an
 * instance from saved text, or returns the constructor defaults.
 */
using System.Reflection;

using Mitero.Library.Extensions;

using Newtonsoft.Json;

namespace Mitero.RevitXT.View.Models;

[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization = MemberSerialization.OptIn)]

class UiDuplicateSheetModel
{
    [JsonProperty] internal int Version { get; set; }
    [JsonProperty] public bool DuplicateViewports { get; set; }
    [JsonProperty] public bool ActivateSheet { get; set; }

    public UiDuplicateSheetModel()
    {
        this.Version = 1;
        this.DuplicateViewports = true;
    }

    public static UiDuplicateSheetModel LoadJson(string? settingsJson)
    {
        string? json = settingsJson;
        // Json.NET runs the public constructor before it fills in values, so keys missing from the
        // text keep their defaults; e.g. {"ActivateSheet":true} still gives DuplicateViewports
        // true.
        if (json.IsNotEmpty())
            return JsonConvert.DeserializeObject<UiDuplicateSheetModel>(json!)!;
        return new UiDuplicateSheetModel();
    }

    public string GetJson() =>
        JsonConvert.SerializeObject(this);
}
