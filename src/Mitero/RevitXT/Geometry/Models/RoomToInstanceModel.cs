/*
 * Pairs a Revit room with a list of door elements and a link id. Only the link id is serialized to
 * JSON. GetBoundaries copies the room's boundary loops into plain nested lists. RvtRoom must be
 * assigned before GetBoundaries is called.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

using Mitero.Licensing;

using Mitero.RevitXT.Library.Extensions;

using Newtonsoft.Json;
using Mitero.Library.Extensions;
namespace Mitero.RevitXT.Geometry.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    class RoomToInstanceModel
    {
        public Room RvtRoom { get; set; }

        public List<Element> Doors { get; set; }

        [JsonProperty]
        public string LinkId { get; set; }

        internal RoomToInstanceModel()
        {

            Doors = new List<Element>();
        }

        internal List<List<List<BoundarySegment>>> GetBoundaries(SpatialElementBoundaryOptions opt)
        {
            // The outer list holds at most one entry, the set of loops for this room.
            var _result = new List<List<List<BoundarySegment>>>();

            var _boundarySegmentList = RvtRoom.GetBoundarySegments(opt);
            // If Revit returns null, the result is an empty outer list rather than null.
            if (_boundarySegmentList != null)
            {
                // There is one inner list per boundary loop, and each loop's segments are kept in
                // Revit's order.
                var _doubleList = new List<List<BoundarySegment>>();
                foreach (var boundarySegmentList in _boundarySegmentList)
                {
                    var _singleList = new List<BoundarySegment>();
                    foreach (var boundarySegment in boundarySegmentList)
                    {
                        _singleList.Add(boundarySegment);
                    }
                    _doubleList.Add(_singleList);
                }
                _result.Add(_doubleList);
            }
            return _result;
        }
    }
}
