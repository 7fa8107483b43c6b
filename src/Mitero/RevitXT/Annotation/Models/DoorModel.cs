/*
 * Wraps a Revit door or similar element for renumbering. The constructor reads the door-number
 * mark, the ids of the to, from and containing rooms, the document path and file name, the
 * insertion point and two yes/no flags from named parameters. CompareByBic then tests whether the
 * element belongs to a given room. For doors and windows it uses the to/from pair, and for other
 * categories the single room id. SetMark writes a new mark back to the element. Because the
 * constructor can swap the to and from ids, every later room test sees the swapped pair.
 */
using System.IO;
using System.Reflection;
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Annotation.Controllers;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Annotation.Models {
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptOut)]
    internal class DoorModel {
        public const string NAME_PROPERTY = "Name";
        public const string Mark_PROPERTY = "Mark";
        public const string LEVEL_PROPERTY = "Level";
        public const string DESCRIPTION_PROPERTY = "Description";
        public const string PATH_NAME_PROPERTY = "PathName";
        public const string FILE_NAME_PROPERTY = "FileName";

        public Element RvtElement { get; set; }
        public string Name { get; set; }

        public string Mark { get; set; }

        public string Level { get; set; }

        public ElementId RvtToRoomId { get; set; }

        public ElementId RvtFromRoomId { get; set; }
        public ElementId RvtRoomId { get; set; }

        /// <summary>
        /// For example, Mark 101 and Name Door give "101 Door"; a null part leaves an empty slot on
        /// its side of the space.
        /// </summary>
        public string Description => $"{Mark} {Name}";
        public string PathName { get; set; }
        public string FileName { get; set; }

        public bool IgnoreRenumber { get; set; }
        public bool ReverseMark { get; set; }
        public XYZ Insertion { get; set; }

        /// <summary>
        /// Any room lookup may return null, which leaves the matching id null; CompareByBic relies
        /// on that null to fall back to the other side.
        /// </summary>
        public DoorModel(Element element, bool reverseMark) {
            RvtElement = element;
            Mark = RvtElement.ParseParameter(BuiltInParameter.DOOR_NUMBER)?.ToString();
            var doorl = element.GetToRoom();
            if (doorl != null)
                RvtToRoomId = doorl.Id;
            doorl = element.GetFromRoom();
            if (doorl != null)
                RvtFromRoomId = doorl.Id;
            doorl = element.GetRoom();
            if (doorl != null)
                RvtRoomId = doorl.Id;
            PathName = RvtElement.Document.PathName;
            FileName = Path.GetFileName(PathName);
            // An element placed by a point keeps that point; any other location, such as a curve,
            // falls back to the origin.
            if (element.Location is LocationPoint lp)
                Insertion = lp.Point;
            else
                Insertion = XYZ.Zero;

            // The flag is read only when the parameter exists and is a yes/no parameter; otherwise
            // IgnoreRenumber stays false.
            var ignoreRenumber = element.GetParameterByName("Ignore Renumber");
            if (ignoreRenumber != null && ignoreRenumber.Definition.IsYesNo()) {
                IgnoreRenumber = ignoreRenumber.AsInteger().ToBool();
            }
            var param = element.GetParameterByName("Reverse Mark");

            // Swapping needs both the caller's reverseMark switch and the element's own yes/no
            // parameter set to true. For example, to room 10 and from room 20 become to 20 and
            // from 10.
            if (reverseMark && param != null  && param.Definition.IsYesNo()) {
                ReverseMark = param.AsInteger().ToBool();
                if (ReverseMark) {
                    var tempId = RvtFromRoomId;
                    RvtFromRoomId = RvtToRoomId;
                    RvtToRoomId = tempId;
                }
            }
        }

        /// <summary>
        /// Leaves every property at its default, so RvtElement stays null and all room ids are
        /// null.
        /// </summary>
        public DoorModel() {
        }

        /// <summary>
        /// Writes only the Revit parameter; the Mark property keeps its old value.
        /// </summary>
        public void SetMark(string mark) {
            RvtElement.SetParameter(BuiltInParameter.DOOR_NUMBER, mark);
        }

        /// <summary>
        /// For doors, the preferred side (to when toRoom is true, else from) is compared, and the
        /// other side is used only when the preferred id is null. For example, toRoom with to null
        /// and from 5 matches roomId 5. Windows match either side, and every other category uses
        /// the containing room. Ids are compared by their integer value.
        /// </summary>
        internal bool CompareByBic(BuiltInCategory bic, ElementId roomId, bool toRoom) {
            switch (bic) {
                case BuiltInCategory.OST_Doors:
                    if (toRoom) {
                        if (RvtToRoomId == null) {
                            return RvtFromRoomId != null && RvtFromRoomId.IntegerValueEx() == roomId.IntegerValueEx();
                        }

                        return RvtToRoomId != null && RvtToRoomId.IntegerValueEx() == roomId.IntegerValueEx();
                    }

                    if (RvtFromRoomId == null) {
                        return RvtToRoomId != null && RvtToRoomId.IntegerValueEx() == roomId.IntegerValueEx();
                    }

                    return RvtFromRoomId != null && RvtFromRoomId.IntegerValueEx() == roomId.IntegerValueEx();
                case BuiltInCategory.OST_Windows: {
                    return RvtFromRoomId != null && RvtFromRoomId.IntegerValueEx() == roomId.IntegerValueEx() ||
                           RvtToRoomId != null && RvtToRoomId.IntegerValueEx() == roomId.IntegerValueEx();
                }
                default:
                    return RvtRoomId != null && RvtRoomId.IntegerValueEx() == roomId.IntegerValueEx();
            }
        }
    }
}
