/*
 * A named set of tag definitions (their ids) that are placed together.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Create.Tags.Models;

[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
internal class TagComboModel
{
  [JsonProperty] public string Name { get; set; }

  [JsonProperty] public List<string> SelectedModels { get; set; } = [];

  public override string ToString() => Name;
}
