/*
 * The saved settings of the tagging tool: the tag definitions and their sets.
 */
using System.Collections.Generic;
using Mitero.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Create.Tags.Models;

[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
internal class UiTagModel
{
  /// <summary>
  /// Format version stored with the JSON. A new model starts at 1.
  /// </summary>
  [JsonProperty] internal int Version { get; set; } = 1;

  [JsonProperty] public List<TagModel> Definitions { get; set; } = [];

  [JsonProperty] public List<TagComboModel> TagCombos { get; set; } = [];

  /// <summary>
  /// A null or empty string gives a fresh model with empty lists instead of being deserialized.
  /// </summary>
  public static UiTagModel LoadJson(string? settingsJson)
  {
    if (settingsJson.IsNotEmpty())
      return JsonConvert.DeserializeObject<UiTagModel>(settingsJson!)!;
    return new UiTagModel();
  }

  /// <summary>
  /// Produces the JSON that LoadJson reads back.
  /// </summary>
  public string GetJson() => JsonConvert.SerializeObject(this);
}
