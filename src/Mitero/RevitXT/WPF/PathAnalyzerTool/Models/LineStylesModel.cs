/*
 * Lists the document's line styles as the subcategories of the Lines category, each wrapped in a
 * LineStyleModel whose display text is the category name. The controller offers this list for
 * selection and takes the chosen style's projection graphics style.
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Reflection;

namespace Mitero.RevitXT.WPF.PathAnalyzerTool.Models;

[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization.OptIn)]
internal sealed class LineStyleModel
{
    public LineStyleModel(Category line)
    {
        Line = line;
    }

    [JsonProperty]
    public Category Line { get; }

    public string LineStyleName => Line.Name;

    public override string ToString() => LineStyleName;
}

[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization.OptIn)]
internal sealed class LineStylesModel
{
    public LineStylesModel(Document Doc)
    {
        LineStyles = new List<LineStyleModel>();

        var lineStyles = Doc.Settings.Categories.get_Item(BuiltInCategory.OST_Lines);

        // A Lines category with no subcategories leaves the list empty.
        if (lineStyles.SubCategories != null)
            foreach (Category subCat in lineStyles.SubCategories)
                LineStyles.Add(new LineStyleModel(subCat));
    }

    [JsonProperty]
    private List<LineStyleModel> LineStyles { get; }

    public List<LineStyleModel> GetList() => LineStyles;
}
