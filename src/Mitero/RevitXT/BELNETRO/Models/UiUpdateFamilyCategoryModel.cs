/*
 * Holds JSON-persisted options keyed to a category id and a family path: flags for subfolders,
 * family parameters, room calculation point, cutting with voids, sharing, OmniClass and assembly
 * code updates, parameter ordering and compacting, plus the shared parameter and JSON definition
 * file paths.
 */
using Autodesk.Revit.DB;
using System.Reflection;
using Newtonsoft.Json;

namespace Mitero.RevitXT.BELNETRO.Models
{
  [Obfuscation(Exclude = false, Feature = "renaming", ApplyToMembers = true)]
  [JsonObject(MemberSerialization.OptIn)]
  internal class UiUpdateFamilyCategoryModel
  {
    //----- names of family documents specifications properties -----

    public const string CATEGORY_ID_PROPERTY = "CategoryId";
    public const string FAMILY_PATH_PROPERTY = "FamilyPath";

    //----- constructors -----

    public UiUpdateFamilyCategoryModel()
    {
      // CategoryId starts at -1 rather than 0, and Version is set to 2 on every new instance;
      // deserialized JSON values replace both.
      CategoryId = -1;
      Version = 2;
    }

    //----- properties -----

    [JsonProperty] public int CategoryId { get; set; }
    [JsonProperty] public string FamilyPath { get; set; }

    // version number
    [JsonProperty] internal int Version { get; set; }

    [JsonProperty] public bool ProcessFamilyParameters { get; set; }
    [JsonProperty] public bool ProcessSubfolders { get; set; }
    [JsonProperty] public bool RoomCalculationPoint { get; set; }
    [JsonProperty] public bool CutWithVoidsWhenLoaded { get; set; }
    [JsonProperty] public bool Shared { get; set; }
    [JsonProperty] public bool UpdateOmniClassNumber { get; set; }
    [JsonProperty] public bool UpdateAssemblyCodeNumber { get; set; }
    [JsonProperty] public string OmniClassNumber { get; set; }
    [JsonProperty] public string AssemblyCodeNumber { get; set; }
    [JsonProperty] public string SharedParameterFile { get; set; }
    [JsonProperty] public string JsonDefinitionFile { get; set; }
    [JsonProperty] public bool CompactFiles { get; set; }
    [JsonProperty] public int ParameterOrderOption { get; set; }
    [JsonProperty] public bool ReorderParameters { get; set; }
  }
}
