/*
 * Persisted options for generating room views, with separate parameter selections for plans and
 * elevations, kept through JsonProperty at version 2, internal members included.
 */
using System.Collections.Generic;
using System.Reflection;

using Newtonsoft.Json;

namespace Mitero.RevitXT.View.Models;

[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization = MemberSerialization.OptIn)]

class UiRoomViewsSettingsModel
{
    [JsonProperty] internal double PlanOffset { get; set; }
    [JsonProperty] public bool ActiveViewRoomViews { get; set; }
    [JsonProperty] public bool DependentCalloutView { get; set; }
    [JsonProperty] public bool DetailCalloutView { get; set; }
    [JsonProperty] internal List<ParameterModel> PlanSelectedParameters { get; set; }

    [JsonProperty] internal int Version { get; set; }
    [JsonProperty] public int SelectedElevationTypeId { get; set; }
    [JsonProperty] public bool ElevationRoomViews { get; set; }
    [JsonProperty] internal List<ParameterModel> ElevationSelectedParameters { get; set; }
    /// <summary>
    /// Unlike the other flags this one defaults to true; the initializer runs before the
    /// constructor body.
    /// </summary>
    [JsonProperty] public bool DependentView { get; set; } = true;

    internal UiRoomViewsSettingsModel()
    {
        this.Version = 2;
        // Both parameter lists start empty so they are non-null after construction.
        this.PlanSelectedParameters = new List<ParameterModel>();
        this.ElevationSelectedParameters = new List<ParameterModel>();
    }
}
