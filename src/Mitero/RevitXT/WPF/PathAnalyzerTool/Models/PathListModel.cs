using System.Collections.Generic;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.WPF.PathAnalyzerTool.Models;

/// <summary>
/// One row of a route template: a room the path passes, by id, number and name, on its level, with
/// the point the path runs through (the room's location point). The row of Id 0 is the placeholder
/// of an empty template.
/// </summary>
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization.OptIn)]
internal sealed class PathListModel
{
    public PathListModel()
    {
    }

    public PathListModel(Level level)
    {
        Level = new LevelModel(level);
        ControlPoint = new PathPointModel();
    }

    public PathListModel(Room room)
    {
        Id = room.Id.IntegerValueEx();
        Include = true;
        RoomNumber = room.Number;
        RoomName = room.Name;
        Level = new LevelModel(room.Level);
        ControlPoint = new PathPointModel();
        SetControlPoint((room.Location as LocationPoint)?.Point);
    }

    [JsonProperty]
    public long Id { get; set; }

    [JsonProperty]
    public bool Include { get; set; }

    [JsonProperty]
    public string RoomNumber { get; set; }

    [JsonProperty]
    public string RoomName { get; set; }

    [JsonProperty]
    public LevelModel Level { get; set; }

    [JsonProperty]
    public PathPointModel ControlPoint { get; set; }

    public string ControlPointCoordinates => ControlPoint == null ? string.Empty : ControlPoint.ToString();

    public void SetControlPoint(XYZ point)
    {
        if (point != null)
            ControlPoint = new PathPointModel { PointX = point.X, PointY = point.Y, PointZ = point.Z };
    }

    public XYZ GetControlPoint() => new(ControlPoint.PointX, ControlPoint.PointY, ControlPoint.PointZ);
}

/// <summary>
/// A point of a path, in feet.
/// </summary>
internal sealed class PathPointModel
{
    [JsonProperty]
    public double PointX { get; set; }

    [JsonProperty]
    public double PointY { get; set; }

    [JsonProperty]
    public double PointZ { get; set; }

    public override string ToString() => $"{PointX:0.###}; {PointY:0.###}; {PointZ:0.###}";
}

internal static class PathListExtensions
{
    /// <summary>
    /// A copy of the places that shares no object with them.
    /// </summary>
    public static List<PathListModel> CopyPlaces(List<PathListModel> places) =>
        JsonConvert.DeserializeObject<List<PathListModel>>(JsonConvert.SerializeObject(places));
}
