/*
 * Second form of the assembly view settings, adding a list of sheet definitions to the same name,
 * alignment, view and offset values that are saved to and read from JSON. As in the first form,
 * TitleBlock and the four AssemblyView objects are left out of JSON and are null after LoadJson
 * until set.
 */
using System.Collections.Generic;
using System.Reflection;

using Mitero.Library.Extensions;

using Newtonsoft.Json;

namespace Mitero.RevitXT.View.Models;

[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization = MemberSerialization.OptIn)]

class UiAssemblyViewCreateModel2
{
    [JsonProperty] public string? Name { get; set; }
    [JsonProperty] public List<AssemblySheetModel2> Definitions { get; set; }
    [JsonProperty] internal int Version { get; set; }
    [JsonProperty] public int Alignment { get; set; }
    [JsonProperty] public int AssemblyView1Name { get; set; }
    [JsonProperty] public int AssemblyView2Name { get; set; }
    [JsonProperty] public int AssemblyView3Name { get; set; }
    [JsonProperty] public int AssemblyView4Name { get; set; }
    [JsonProperty] public double VerticalOffset { get; set; }
    [JsonProperty] public double HorizontalOffset { get; set; }
    public FamilySymbolModel2? TitleBlock { get; set; }
    public AssemblyViewDirectionModel2? AssemblyView1 { get; set; }
    public AssemblyViewDirectionModel2? AssemblyView2 { get; set; }
    public AssemblyViewDirectionModel2? AssemblyView3 { get; set; }
    public AssemblyViewDirectionModel2? AssemblyView4 { get; set; }

    public UiAssemblyViewCreateModel2()
    {
        this.Version = 1;
        // Keeps Definitions non-null; on load Json.NET by default appends the stored definitions
        // to this empty list, so an instance from LoadJson with no text has zero definitions
        // rather than null.
        this.Definitions = new List<AssemblySheetModel2>();
    }

    public static UiAssemblyViewCreateModel2 LoadJson(string? settingsJson)
    {
        string? json = settingsJson;
        if (json.IsNotEmpty())
            return JsonConvert.DeserializeObject<UiAssemblyViewCreateModel2>(json!)!;
        return new UiAssemblyViewCreateModel2();
    }

    public string GetJson() =>
        JsonConvert.SerializeObject(this);
}
