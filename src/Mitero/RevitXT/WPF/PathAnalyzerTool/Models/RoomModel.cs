using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Architecture;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.WPF.PathAnalyzerTool.Models;

/// <summary>
/// A room the user can pick for a path, by its id.
/// </summary>
internal class RoomModel
{
    private readonly Room _room;

    public RoomModel(Room room)
    {
        _room = room;
        Id = room.Id.IntegerValueEx();
    }

    public long Id { get; }

    public Room GetRoom() => _room;
}

/// <summary>
/// A room as the room list shows it: number and name.
/// </summary>
internal sealed class ListBoxRoomModel : RoomModel
{
    public ListBoxRoomModel(Room room) : base(room)
    {
        DisplayName = room.Number + " " + room.Name;
    }

    public string DisplayName { get; }

    public static List<ListBoxRoomModel> Cast(IEnumerable<Room> rooms) => rooms.Select(r => new ListBoxRoomModel(r)).ToList();
}
