/*
 * Persisted state for a section box editor: offsets, a step size, link and space switches, the
 * selected tab and a transparency value, saved through JsonProperty at version 2.
 */
using System.Reflection;

using Newtonsoft.Json;

namespace Mitero.RevitXT.View.Models;

[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization = MemberSerialization.OptIn)]

class UiSectionBoxEditorModel
{
    /// <summary>
    /// Only Version is set; all other values start at zero or false.
    /// </summary>
    internal UiSectionBoxEditorModel() => this.Version = 2;

    [JsonProperty] public double GridOffset { get; set; }
    [JsonProperty] internal bool IncludeLinks { get; set; }
    [JsonProperty] internal bool IncludeSpaces { get; set; }
    [JsonProperty] internal double RoomOffset { get; set; }
    [JsonProperty] internal int SectionBoxSelectedTab { get; set; }
    [JsonProperty] internal int SectionBoxTransparency { get; set; }
    [JsonProperty] internal double Step { get; set; }
    [JsonProperty] internal int Version { get; set; }
}
