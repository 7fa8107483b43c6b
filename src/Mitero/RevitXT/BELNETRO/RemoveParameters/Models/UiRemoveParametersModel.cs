/*
 * Holds the remove-parameters dialog settings and converts them to and from JSON. Only members
 * marked JsonProperty are written or read. LoadJson returns a fresh instance when IsNotEmpty is
 * false for the input, and otherwise deserializes it. GetJson serializes the current values back.
 * Version is set to VERSION_NUMBER on construction, and Upgrade raises a loaded value to it
 * without migrating any other field.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.BELNETRO.RemoveParameters.Models
{
     [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
     [JsonObject(MemberSerialization.OptIn)]
     class UiRemoveParametersModel
     {
          #region Constants
          private const int VERSION_NUMBER = 1;
          #endregion
          #region Properties
          [JsonProperty] public string Name { get; set; }
          /// <summary>
          /// Though internal, it is still serialized, because JsonProperty also opts non-public
          /// members in.
          /// </summary>
          [JsonProperty] internal int Version { get; set; }

          [JsonProperty] public bool ExportNestedEquipment { get; set; }
          [JsonProperty] public bool RemoveParameters { get; set; }
          [JsonProperty] public bool TranslateParameters { get; set; }
          [JsonProperty] public string SolutionTag { get; set; }

          #endregion

          #region Constructor
          public UiRemoveParametersModel()
          {
               // Deserialization runs this constructor first, so JSON with no Version entry keeps
               // the current number.
               Version = VERSION_NUMBER;
          }
          #endregion

          #region Methods - Upgrade
          public void Upgrade()
          {
               // Any other stored version, whether higher or lower, is simply overwritten with the
               // current one.
               if (Version == VERSION_NUMBER) { return; }
               Version = VERSION_NUMBER;
          }
          #endregion

          #region Methods - Json Serialization
          public static UiRemoveParametersModel LoadJson(string settingsJson)
          {
               return settingsJson.IsNotEmpty() ? JsonConvert.DeserializeObject<UiRemoveParametersModel>(settingsJson) : new UiRemoveParametersModel();
          }

          public string GetJson()
          {
               return JsonConvert.SerializeObject(this);
          }
          #endregion
     }
}
