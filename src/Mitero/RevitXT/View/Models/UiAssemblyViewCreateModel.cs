/*
 * Persisted layout settings for assembly views: a name, an alignment, four integer view selections
 * and two offsets are saved to and read from JSON. The title block and the four view direction
 * objects carry no JsonProperty, so under opt-in serialization they are never written, and
 * LoadJson leaves them null until assigned.
 */
using System.Reflection;

using Mitero.Library.Extensions;

using Newtonsoft.Json;

namespace Mitero.RevitXT.View.Models;

[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization = MemberSerialization.OptIn)]

class UiAssemblyViewCreateModel
{
    [JsonProperty] public string? Name { get; set; }
    [JsonProperty] internal int Version { get; set; }
    [JsonProperty] public int Alignment { get; set; }
    [JsonProperty] public int AssemblyView1Name { get; set; }
    [JsonProperty] public int AssemblyView2Name { get; set; }
    [JsonProperty] public int AssemblyView3Name { get; set; }
    [JsonProperty] public int AssemblyView4Name { get; set; }
    [JsonProperty] public double VerticalOffset { get; set; }
    [JsonProperty] public double HorizontalOffset { get; set; }
    public FamilySymbolModel? TitleBlock { get; set; }
    public AssemblyViewDirectionModel? AssemblyView1 { get; set; }
    public AssemblyViewDirectionModel? AssemblyView2 { get; set; }
    public AssemblyViewDirectionModel? AssemblyView3 { get; set; }
    public AssemblyViewDirectionModel? AssemblyView4 { get; set; }

    /// <summary>
    /// Only Version gets a default; every other member starts at zero, false or null.
    /// </summary>
    public UiAssemblyViewCreateModel() => this.Version = 1;

    public static UiAssemblyViewCreateModel LoadJson(string? settingsJson)
    {
        string? json = settingsJson;
        if (json.IsNotEmpty())
            return JsonConvert.DeserializeObject<UiAssemblyViewCreateModel>(json!)!;
        return new UiAssemblyViewCreateModel();
    }

    public string GetJson() =>
        JsonConvert.SerializeObject(this);
}
