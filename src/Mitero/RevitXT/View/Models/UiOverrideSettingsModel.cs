/*
 * Settings for overrides spread over a number of divisions: color, transparency, hatch and line
 * weight switches plus a semicolon-separated list of line weights, all kept through JsonProperty.
 * GetLineWeight reads one entry from that list.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;

using Mitero.Library.Extensions;

using Newtonsoft.Json;

namespace Mitero.RevitXT.View.Models;

[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization = MemberSerialization.OptIn)]

class UiOverrideSettingsModel
{
    [JsonProperty] public int NumberOfDivisions { get; set; }
    [JsonProperty] public bool OverrideColor { get; set; }
    [JsonProperty] public bool Override3DTransparency { get; set; }
    [JsonProperty] public bool OverrideHatchPattern { get; set; }
    [JsonProperty] public bool Invert { get; set; }
    [JsonProperty] internal int Version { get; set; }
    [JsonProperty] public Color Color { get; set; }
    [JsonProperty] public bool ProjectionLineWeight { get; set; }
    [JsonProperty] public bool CutLineWeight { get; set; }
    [JsonProperty] public string? LineWeights { get; set; }
    [JsonProperty] public bool IncludeAnnotations { get; internal set; }

    internal UiOverrideSettingsModel()
    {
        this.Version = 1;
        this.OverrideColor = true;
        this.CutLineWeight = true;
        // Default weights for positions 1, 2 and 3.
        this.LineWeights = "7;3;1";
    }
    /// <summary>
    /// Treats i as a 1-based position in LineWeights and falls back to 1 when the entry is missing,
    /// unparsable or outside 1..16. With "7;3;1", i=2 gives 3 and i=4 gives 1; i=0 indexes -1,
    /// which throws inside the try and is swallowed, also giving 1.
    /// </summary>
    internal int GetLineWeight(int n, int i)
    {
        int lineWeight = 1;
        int index = i - 1;
        string[]? parts = this.LineWeights!.Split(';');
        if (parts is not null)
        {
            try
            {
                int parsed = 0;
                if (parts.Count() > index)
                {
                    int.TryParse(parts[index], out parsed);
                    if (parsed > 0 && parsed <= 16) lineWeight = parsed;
                }
            }
            catch
            {
            }
        }
        return lineWeight;
    }
}
