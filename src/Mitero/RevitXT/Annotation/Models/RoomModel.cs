/*
 * Holds a room's name, number and source document path and file name, read from a Revit element.
 * With OptOut serialization Json.NET writes every public member, including RvtElement and the
 * computed Description. The parameterless constructor gives Json.NET an empty instance to fill.
 * Level is never filled from the element.
 */
using System.IO;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Mitero.RevitXT.Annotation.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Annotation.Models {
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptOut)]
    internal class RoomModel {
        public const string NAME_PROPERTY = "Name";
        public const string NUMBER_PROPERTY = "Number";
        public const string LEVEL_PROPERTY = "Level";
        public const string DESCRIPTION_PROPERTY = "Description";
        public const string PATH_NAME_PROPERTY = "PathName";
        public const string FILE_NAME_PROPERTY = "FileName";

        public Element RvtElement { get; set; }
        public string Name { get; set; }

        public string Number { get; set; }

        public string Level { get; set; }
        /// <summary>
        /// Joins number and name with a space, so "101" and "Office" give "101 Office"; a null
        /// number gives " Office".
        /// </summary>
        public string Description => $"{Number} {Name}";
        public string PathName { get; set; }
        public string FileName { get; set; }

        

        public RoomModel(Element element ) {
            RvtElement = element;
            // The null-conditional call leaves Name null, rather than throwing, when the parameter
            // yields no value.
            this.Name = RvtElement.ParseParameter(BuiltInParameter.ROOM_NAME)?.ToString();
            this.Number = RvtElement.ParseParameter(BuiltInParameter.ROOM_NUMBER)?.ToString();
            PathName = RvtElement.Document.PathName;
            // Keeps only the part after the last separator, so "folder\model.rvt" gives
            // "model.rvt".
            FileName = Path.GetFileName(PathName);
        }

        public RoomModel() {
        }
    }
}
