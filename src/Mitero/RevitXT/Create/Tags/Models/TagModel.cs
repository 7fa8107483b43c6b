/*
 * A tag definition: which tag type (by category and name) is placed, in which orientation and
 * with which offset, and how existing tags and hidden elements are treated.
 */
using System;
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Create.Tags.Models;

[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
internal class TagModel
{
  [JsonProperty] public string Id { get; set; } = Guid.NewGuid().ToString();

  [JsonProperty] public string Name { get; set; }

  [JsonProperty] public Int64 SelectedCategory { get; set; }

  [JsonProperty] public string TagName { get; set; }

  [JsonProperty] public TagOrientation SelectedTagOrientation { get; set; }

  [JsonProperty] public bool HasLeader { get; set; }

  [JsonProperty] public bool AlwaysCreate { get; set; }

  [JsonProperty] public bool DeleteExisting { get; set; }

  [JsonProperty] public bool IgnorePerpendicularElements { get; set; }

  [JsonProperty] public double OffsetX { get; set; }

  [JsonProperty] public double OffsetY { get; set; }

  /// <summary>
  /// Gives definitions saved without an id one.
  /// </summary>
  public void Upgrade()
  {
    if (Id.IsEmpty())
      Id = Guid.NewGuid().ToString();
  }

  public XYZ GetOffsetPoint(Element e)
  {
    return new XYZ(OffsetX, OffsetY, 0);
  }

  public override string ToString() => Name;
}
