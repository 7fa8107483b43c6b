/*
 * Copies a path's length and travel time parameters into plain numbers, using 0 when a parameter
 * is missing.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;

namespace Mitero.RevitXT.WPF.PathAnalyzerTool.Models;

internal sealed class AnalysisModel
{
    public AnalysisModel(PathOfTravel path)
    {
        Distance = path.get_Parameter(BuiltInParameter.CURVE_ELEM_LENGTH)?.AsDouble() ?? 0;
        TravelTime = path.get_Parameter(BuiltInParameter.PATH_OF_TRAVEL_TIME)?.AsDouble() ?? 0;
    }

    public double Distance { get; }
    public double TravelTime { get; }
}
