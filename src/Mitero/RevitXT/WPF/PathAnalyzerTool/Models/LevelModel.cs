/*
 * Stores a Revit level's id and name for JSON. A null level gives Id -1 and the name Undefined,
 * which IsValid reports as invalid, and ToString prints text such as "5: Level 1".
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.WPF.PathAnalyzerTool.Models;

public sealed class LevelModel
{
    public LevelModel()
    {
    }

    public LevelModel(Level lvl)
    {
        if (lvl == null)
        {
            Id = -1;
            Name = "Undefined";
            return;
        }

        Id = lvl.Id.IntegerValueEx();
        Name = lvl.Name;
    }

    [JsonProperty]
    public long Id { get; set; }

    [JsonProperty]
    public string Name { get; set; }

    public bool IsValid() => Id >= 0;

    public override string ToString()
    {
        return Id + ": " + Name;
    }
}
