using System.Collections.Generic;
using System.Reflection;
using Autodesk.Revit.DB;
using Newtonsoft.Json;

namespace Mitero.RevitXT.WPF.PathAnalyzerTool.Models;

/// <summary>
/// A named route of a level: the places the paths run through, in order.
/// </summary>
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization.OptIn)]
internal sealed class PathAnalyzerTemplate
{
    public PathAnalyzerTemplate()
    {
        Places = new List<PathListModel>();
    }

    public PathAnalyzerTemplate(Level level) : this()
    {
        Name = "Default";
        Level = new LevelModel(level);
    }

    [JsonProperty]
    public string Name { get; set; }

    [JsonProperty]
    public LevelModel Level { get; set; }

    [JsonProperty]
    public List<PathListModel> Places { get; set; }

    public override string ToString() => Name;
}
