using System.Collections.Generic;
using System.Reflection;
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.WPF.PathAnalyzerTool.Models;

/// <summary>
/// The tool's settings, kept as JSON in the user settings: the route templates of all levels and
/// the default template name of each level. The active template and the edit mode (whether the
/// templates changed since they were saved) live only while the dialog is open.
/// </summary>
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization.OptIn)]
internal sealed class UiPathAnalyzerModel
{
    public enum Modify
    {
        Unchanged,
        Ignore,
        Insert,
        Edit,
        Delete,
        Reorder,
        Switch
    }

    private Modify _mode = Modify.Unchanged;
    private long _levelId = -1;

    public UiPathAnalyzerModel()
    {
        Templates = new List<PathAnalyzerTemplate>();
        DefaultTemplates = new Dictionary<long, string>();
    }

    [JsonProperty]
    public List<PathAnalyzerTemplate> Templates { get; set; }

    [JsonProperty]
    public Dictionary<long, string> DefaultTemplates { get; set; }

    public PathAnalyzerTemplate ActiveTemplate { get; set; }

    /// <summary>
    /// The stored model (a new one when none is stored, null when it can't be read), its active
    /// template the level's default one; a level without templates gets a "Default" one.
    /// </summary>
    public static UiPathAnalyzerModel LoadJson(string json, Level level)
    {
        UiPathAnalyzerModel model;
        try
        {
            model = json.IsNotEmpty() ? JsonConvert.DeserializeObject<UiPathAnalyzerModel>(json) : new UiPathAnalyzerModel();
        }
        catch (JsonException)
        {
            return null;
        }

        model._levelId = level?.Id.IntegerValueEx() ?? -1;
        if (!model.Templates.Exists(t => t.Level?.Id == model._levelId))
            model.Templates.Add(new PathAnalyzerTemplate(level));
        model.ActiveTemplate = model.GetDefaultTemplateForCurrentLevel() ?? model.Templates.Find(t => t.Level?.Id == model._levelId);
        return model;
    }

    public string GetJson() => JsonConvert.SerializeObject(this);

    public void SetTemplateMode(Modify mode) => _mode = mode;

    public Modify GetTemplateMode() => _mode;

    public bool IsTemplateModified() => _mode != Modify.Unchanged && _mode != Modify.Ignore;

    public void SaveDefaultTemplateForCurrentLevel(string name) => DefaultTemplates[_levelId] = name;

    public PathAnalyzerTemplate GetDefaultTemplateForCurrentLevel() =>
        DefaultTemplates.TryGetValue(_levelId, out var name) ? Templates.Find(t => t.Name == name && t.Level?.Id == _levelId) : null;

    public int FindTemplateIdInLevelByName(string name, long levelId) => Templates.FindIndex(t => t.Name == name && t.Level?.Id == levelId);

    public int FindTemplateId(PathAnalyzerTemplate template) => Templates.FindIndex(t => t == template);
}
