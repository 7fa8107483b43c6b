/*
 * Persisted options for creating an assembly, round-tripped through the same LoadJson and GetJson
 * pair as the other models; only JsonProperty members are stored, including the internally set
 * FromParameter and Offset.
 */
using System.Collections.Generic;
using System.Reflection;

using Mitero.Library.Extensions;

using Newtonsoft.Json;

namespace Mitero.RevitXT.View.Models;

[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization = MemberSerialization.OptIn)]

class UiAssemblyCreateModel2
{
    [JsonProperty] public string? Name { get; set; }
    [JsonProperty] public bool IncludeHosted { get; set; }
    [JsonProperty] public bool IncludeBoundingBox { get; set; }
    [JsonProperty] public List<int> IncludedCategories { get; set; }
    [JsonProperty] public bool SelectOnly { get; set; }

    [JsonProperty] internal int Version { get; set; }
    [JsonProperty] public string? FromParameter { get; internal set; }
    [JsonProperty] public decimal Offset { get; internal set; }

    public UiAssemblyCreateModel2()
    {
        // Starting with an empty list keeps IncludedCategories non-null; Json.NET by default adds
        // loaded items into this existing list, so JSON holding [3,5] yields exactly [3,5].
        this.IncludedCategories = new List<int>();
        this.Version = 1;
    }

    public static UiAssemblyCreateModel2 LoadJson(string? settingsJson)
    {
        string? json = settingsJson;
        if (json.IsNotEmpty())
            return JsonConvert.DeserializeObject<UiAssemblyCreateModel2>(json!)!;
        return new UiAssemblyCreateModel2();
    }

    public string GetJson() =>
        JsonConvert.SerializeObject(this);

    /// <summary>
    /// Offset is kept as decimal so it is written exactly to JSON; callers get it here as a double,
    /// for example 2.5m becomes 2.5.
    /// </summary>
    internal double GetOffset() => (double)this.Offset;
}
