/*
 * Holds the extended duplicate-sheet settings: what to copy with the sheet, how views are
 * duplicated, how many copies, and the prefixes and suffixes for numbers and names. LoadJson and
 * GetJson convert them to and from JSON, writing only [JsonProperty] members, including the
 * internal Version. The copy count and the affixes are kept as text.
 */
using System.Reflection;

using Mitero.Library.Extensions;

using Newtonsoft.Json;

namespace Mitero.RevitXT.View.Models;

[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization = MemberSerialization.OptIn)]

class UiDuplicateSheetModel2
{
    [JsonProperty] internal int Version { get; set; }
    [JsonProperty] public bool DuplicateViewports { get; set; }
    [JsonProperty] public bool DuplicateLegends { get; set; }
    [JsonProperty] public bool DuplicateSchedules { get; set; }
    /// <summary>0 duplicate, 1 with detailing, 2 as dependent.</summary>
    [JsonProperty] public int DuplicateOptions { get; set; }
    [JsonProperty] public bool ActivateSheet { get; set; }
    [JsonProperty] public string NumberOfCopies { get; set; }
    [JsonProperty] public string SheetNumberPrefix { get; set; }
    [JsonProperty] public string SheetNumberSuffix { get; set; }
    [JsonProperty] public string SheetNamePrefix { get; set; }
    [JsonProperty] public string SheetNameSuffix { get; set; }
    [JsonProperty] public string ViewNamePrefix { get; set; }
    [JsonProperty] public string ViewNameSuffix { get; set; }

    /// <summary>
    /// The affixes start as empty strings, not null, and NumberOfCopies starts as "1", so a new
    /// object already holds usable text in every string field.
    /// </summary>
    public UiDuplicateSheetModel2()
    {
        this.Version = 1;
        this.DuplicateViewports = true;
        this.NumberOfCopies = "1";
        this.SheetNumberPrefix = this.SheetNumberSuffix = string.Empty;
        this.SheetNamePrefix = this.SheetNameSuffix = string.Empty;
        this.ViewNamePrefix = this.ViewNameSuffix = string.Empty;
    }

    public static UiDuplicateSheetModel2 LoadJson(string? settingsJson)
    {
        string? json = settingsJson;
        // The constructor runs before the JSON values are applied, so absent keys keep its
        // defaults; e.g. {"NumberOfCopies":"3"} gives three copies, empty affixes and
        // DuplicateViewports true.
        if (json.IsNotEmpty())
            return JsonConvert.DeserializeObject<UiDuplicateSheetModel2>(json!)!;
        return new UiDuplicateSheetModel2();
    }

    public string GetJson() =>
        JsonConvert.SerializeObject(this);
}
