using Newtonsoft.Json;
using System.Reflection;

#nullable disable
namespace Mitero.RevitXT.Tools;

// The EmptyTool template's saved settings (none are read or saved yet).
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization.OptIn)]
internal class UiEmptyToolModel
{
}
