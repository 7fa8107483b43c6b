/*
 * Holds one Revit element together with display fields and the location of the document it came
 * from. The element constructor stores the element, takes PathName from its document and FileName
 * as the last segment of that path. Name, Number and Level are left for callers to fill, and the
 * parameterless constructor sets nothing. Description joins Number and Name with a space, so
 * Number "101" and Name "Lobby" give "101 Lobby".
 */
using System.IO;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Newtonsoft.Json;
using Mitero.Library;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.BELNETRO.RemoveParameters.Models
{
     [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
     [JsonObject(MemberSerialization.OptIn)]
     class RemoveParametersModel
     {
          #region Constants
          /// <summary>
          /// Each constant equals the name of one property of this class.
          /// </summary>
          public const string NAME_PROPERTY = "Name";
          public const string NUMBER_PROPERTY = "Number";
          public const string LEVEL_PROPERTY = "Level";
          public const string DESCRIPTION_PROPERTY = "Description";
          public const string PATH_NAME_PROPERTY = "PathName";
          public const string FILE_NAME_PROPERTY = "FileName";
          #endregion

          #region Properties
          public Element RvtElement { get; set; }
          public string Name { get; set; }
          public string Number { get; set; }
          public string Level { get; set; }
          public string PathName { get; set; }
          public string FileName { get; set; }
          /// <summary>
          /// Computed on every read and has no setter, so it always reflects the current Number and
          /// Name.
          /// </summary>
          public string Description { get { return $"{Number} {Name}"; } }
          #endregion

          #region Constructor
          public RemoveParametersModel(Element element)
          {
               RvtElement = element;
               PathName = RvtElement.Document.PathName;
               // Path.GetFileName returns an empty string when PathName is empty or ends with a
               // directory separator.
               FileName = Path.GetFileName(PathName);
          }

          public RemoveParametersModel()
          {

          }
          #endregion
     }
}
