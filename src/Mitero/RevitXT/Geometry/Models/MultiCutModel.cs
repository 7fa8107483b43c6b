/*
 * Wraps one Revit element for the multi-cut tool. At construction it records the path and file
 * name of the document that owns the element. Name, Number and Level are never set here.
 */
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Newtonsoft.Json;

using Mitero.Licensing;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;

namespace Mitero.RevitXT.Geometry.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    class MultiCutModel
    {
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
        /// Computed on each read; for example, Number "A1" and Name "Col" give "A1 Col".
        /// </summary>
        public string Description => $"{Number} {Name}";
        public string PathName { get; set; }
        public string FileName { get; set; }

        public MultiCutModel(Element element)
        {
            RvtElement = element;
            PathName = RvtElement.Document.PathName;
            // Takes only the last path segment, so "C:\p\m.rvt" gives "m.rvt".
            FileName = Path.GetFileName(PathName);
        }

        /// <summary>
        /// Leaves RvtElement, PathName and FileName null.
        /// </summary>
        public MultiCutModel()
        {
                
        }


    }
}
