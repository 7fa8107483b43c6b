/*
 * Wraps a picked Revit element so its mark can be read and rewritten according to the renumbering
 * method. Grids use their datum text, Number uses the room number, viewports use the detail
 * number, and every other method uses the door number. The constructor reads the mark from that
 * parameter. SetMark writes the same parameter and asks the element to redraw. GetTmpMark supplies
 * a temporary value in place of the mark.
 */
using System;
using System.IO;
using System.Reflection;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Annotation.Controllers;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Annotation.Models {
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptOut)]
    internal class MarkByPickModel {
        public const string NAME_PROPERTY = "Name";
        public const string MARK_PROPERTY = "Mark";
        public const string LEVEL_PROPERTY = "Level";
        public const string DESCRIPTION_PROPERTY = "Description";
        public const string PATH_NAME_PROPERTY = "PathName";
        public const string FILE_NAME_PROPERTY = "FileName";
        /// <summary>
        /// Set once in the constructor; it picks the same parameter in the constructor and in
        /// SetMark, so reading and writing stay in step.
        /// </summary>
        private RenumberMethodT _renumberModel;

        public Element RvtElement { get; set; }

        public ElementId Id { get; set; }
        public string Name { get; set; }
        public string Mark { get; set; }
        public string Level { get; set; }
        public string Description => $"{Mark} {Name}";

        public string PathName { get; set; }
        public string FileName { get; set; }


        /// <summary>
        /// The early returns leave the door-number read as the fallback for every method not
        /// matched above.
        /// </summary>
        public MarkByPickModel(Element element, RenumberMethodT renumberModel) {
            _renumberModel = renumberModel;
            RvtElement = element;
            Id = RvtElement.Id;
                PathName = RvtElement.Document.PathName;
            FileName = Path.GetFileName(PathName);

            if (_renumberModel == RenumberMethodT.Number || _renumberModel == RenumberMethodT.Grid) {
                if (_renumberModel == RenumberMethodT.Grid) {
                    Mark = RvtElement.ParseParameter(BuiltInParameter.DATUM_TEXT)?.ToString();
                } else {
                    Mark = RvtElement.ParseParameter(BuiltInParameter.ROOM_NUMBER)?.ToString();
                }

                return;
            }

            if (_renumberModel == RenumberMethodT.Viewport) {
                Mark = RvtElement.ParseParameter(BuiltInParameter.VIEWPORT_DETAIL_NUMBER)?.ToString();
                return;
            }

            Mark = RvtElement.ParseParameter(BuiltInParameter.DOOR_NUMBER)?.ToString();
        }

        /// <summary>
        /// Leaves _renumberModel at the enum's default value and RvtElement null.
        /// </summary>
        public MarkByPickModel() {
        }

        /// <summary>
        /// Unlike the door model, this also updates Mark in memory before writing the parameter,
        /// then refreshes the element's graphics.
        /// </summary>
        public void SetMark(string mark) {
            Mark = mark;
            if (_renumberModel == RenumberMethodT.Number || _renumberModel == RenumberMethodT.Grid) {
                if (_renumberModel == RenumberMethodT.Grid) {
                    RvtElement.SetParameter(BuiltInParameter.DATUM_TEXT, Mark);
                }
                else {
                    RvtElement.SetParameter(BuiltInParameter.ROOM_NUMBER, Mark);
                }
            } else if (_renumberModel == RenumberMethodT.Viewport) {
                RvtElement.SetParameter(BuiltInParameter.VIEWPORT_DETAIL_NUMBER, Mark);
            }
            else {
                RvtElement.SetParameter(BuiltInParameter.DOOR_NUMBER, Mark);
            }
            RvtElement.UpdateGraphics(RvtElement.Document);
        }

        /// <summary>
        /// Grids and viewports get a fresh GUID string on each call, while other methods get the
        /// current mark back unchanged.
        /// </summary>
        internal string GetTmpMark() {
            if (_renumberModel == RenumberMethodT.Grid || _renumberModel == RenumberMethodT.Viewport) {
                return Guid.NewGuid().ToString();
            }

            return Mark;
        }
    }
}
