/*
 * Accumulates the lengths and travel times of measured paths and reports their totals either as
 * numbers or as display text in project units. An empty collection reports -1 for both totals,
 * which the formatters show as N/A.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Analysis;
using Mitero.RevitXT.Library;
using Math = System.Math;

namespace Mitero.RevitXT.WPF.PathAnalyzerTool.Models;

internal sealed class PathAnalysis : IDisposable
{
    private readonly List<AnalysisModel> _pathList;
    private readonly ProjectUnitData _pud;

    public PathAnalysis()
    {
        _pathList = new List<AnalysisModel>();
    }

    public PathAnalysis(ProjectUnitData pud)
    {
        _pud = pud;
        _pathList = new List<AnalysisModel>();
    }

    /// <summary>
    /// Sum of all path lengths in Revit internal units; -1 rather than 0 when nothing was added.
    /// </summary>
    public double Distance => _pathList.Count > 0 ? _pathList.Sum(td => td.Distance) : -1;

    public double TravelTime => _pathList.Count > 0 ? _pathList.Sum(tt => tt.TravelTime) : -1;

    public string DisplayTravelTime => FormatTime(TravelTime);

    public string DisplayDistance => FormatDistance(Distance);

    public void Add(PathOfTravel path)
    {
        if (path == null)
            return;

        _pathList.Add(new AnalysisModel(path));
    }

    /// <summary>
    /// Only empties the list, so the instance can still be filled again afterwards.
    /// </summary>
    public void Dispose()
    {
        _pathList.Clear();
        _pathList.TrimExcess();
    }

    /// <summary>
    /// Splits seconds into days, hours, minutes and seconds and skips zero parts, so 3725 gives "1
    /// hour, 2 minutes, 5 seconds" and 0 gives an empty string.
    /// </summary>
    private string FormatTime(double t)
    {
        if (t < 0) return "N/A";
        var ret = "";

        if (t / 86400 >= 0)
        {
            var d = Math.Floor(t / 86400);
            t -= d * 86400;
            if (d > 0) ret += d + " day" + (d > 1 ? "s, " : ", ");
        }

        if (t / 3600 >= 0)
        {
            var h = Math.Floor(t / 3600);
            t -= h * 3600;
            if (h > 0) ret += h + " hour" + (h > 1 ? "s, " : ", ");
        }

        if (t / 60 >= 0)
        {
            var m = Math.Floor(t / 60);
            t -= m * 60;
            if (m > 0) ret += m + " minute" + (m > 1 ? "s, " : ", ");
        }

        if (t > 0)
        {
            // Remaining seconds are truncated to two decimals, so 5.678 becomes 5.67.
            t = Math.Floor(t * 100) / 100;
            ret += t + " second" + (t > 1 ? "s" : "");
        }

        return ret.TrimEnd(' ', ',');
    }

    private string FormatDistance(double d)
    {
        if (d < 0) return "N/A";
        // In revit, units are always in Internal Units. This applies to the HOST UI.
        d = _pud.ConvertLengthFromAPI(d);
        var metric = _pud.FormatLength(d);

        return metric.ToString();
    }

    public double ConvertDistanceToMetric(double d)
    {
        if (d < 0)
            return -1;

        // Without unit data, as after the parameterless constructor, the result is -1, the same
        // value as for no paths.
        if (_pud != null)
            return Math.Floor(_pud.FormatLength(_pud.ConvertLengthFromAPI(d)) * 100) / 100;

        return -1;
    }
}
