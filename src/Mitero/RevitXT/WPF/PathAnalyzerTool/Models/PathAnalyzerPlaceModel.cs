namespace Mitero.RevitXT.WPF.PathAnalyzerTool.Models;

/// <summary>
/// One path to draw: from one included place of the template to the next.
/// </summary>
internal sealed class PathAnalyzerPlaceModel
{
    public PathListModel FromPlace { get; set; }

    public PathListModel ToPlace { get; set; }
}
