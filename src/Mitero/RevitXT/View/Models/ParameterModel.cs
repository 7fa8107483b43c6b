using System.Reflection;

using Newtonsoft.Json;

namespace Mitero.RevitXT.View.Models;

// A parameter chosen in the room views settings.
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization = MemberSerialization.OptIn)]

class ParameterModel
{
    [JsonProperty] public string Name { get; set; }
}
