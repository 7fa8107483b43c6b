using Newtonsoft.Json;
using System.Reflection;

#nullable disable
namespace Mitero.RevitXT.Tools;

// An element listed by the EmptyTool template (the controller keeps the list, no member is read yet).
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization.OptIn)]
internal class EmptyToolModel
{
}
