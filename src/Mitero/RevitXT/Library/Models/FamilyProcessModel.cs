/*
 * Holds the settings for turning one drawing block into a family and moves them to and from JSON.
 * LoadJson reads a full settings object. When that parse throws, it treats the text as a bare
 * array of parameter entries instead. GetJson writes the model back as indented JSON. Each
 * ParameterExportModel stores its group and spec as integer hash codes, which GetParameterGroup
 * and GetParameterType turn back into ForgeTypeId values by scanning Revit's built-in lists.
 */
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Mitero.RevitXT.Library.Models
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class FamilyProcessModel
    {
        [JsonProperty]
        public List<string> DeleteList { get; set; }
        [JsonProperty]
        public List<ParameterExportModel> ExportList { get; set; }
        [JsonProperty]
        public string OrderDirection { get; set; }
        [JsonProperty]
        public List<string> OrderFirstList { get; set; }
        [JsonProperty]
        public List<string> OrderLastList { get; set; }
        [JsonProperty]
        public List<TypeExportModel> TypeList { get; set; }

        [JsonProperty]
        public string OmniClassNumber { get; set; }

        [JsonProperty]
        public double OuterDiameter { get; set; }
        [JsonProperty]
        public double Length { get; set; }
        [JsonProperty]
        public PointModel InsertionPoint { get; set; }

        [JsonProperty]
        public PointModel Normal { get; set; }
        [JsonProperty]
        public double Rotation { get; set; }

        [JsonProperty]
        public string BlockDefinitionHandle { get; set; }

        public string FamilyFile { get; set; }

        /// <summary>
        /// Starts every list empty and both points at the origin. A model built here, as LoadJson's
        /// fallbacks do, therefore has no null collections, and GetUniqueName can read Normal.
        /// </summary>
        internal FamilyProcessModel()
        {
            ExportList = new List<ParameterExportModel>();
            DeleteList = new List<string>();
            OrderFirstList = new List<string>();
            OrderLastList = new List<string>();
            TypeList = new List<TypeExportModel>();
            InsertionPoint = new PointModel();
            Normal = new PointModel();
        }

        public static FamilyProcessModel LoadJson(string settingsJson)
        {
            // Empty input skips parsing and yields a default model with empty lists.
            if (settingsJson.IsNotEmpty())
            {
                FamilyProcessModel processModel;
                try
                {
                    processModel = JsonConvert.DeserializeObject<FamilyProcessModel>(settingsJson);
                }
                catch (Exception)
                {
                    // A bare JSON array such as [{"ParameterName":"Width"}] cannot be read as an
                    // object, so it lands here. The result is a model whose ExportList holds that
                    // one entry and whose other lists stay empty. If this second parse also
                    // throws, the exception leaves LoadJson.
                    processModel = new FamilyProcessModel();
                    processModel.ExportList = JsonConvert.DeserializeObject<List<ParameterExportModel>>(settingsJson);
                }

                return processModel;
            }
            return new FamilyProcessModel();
        }

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        internal string GetUniqueName()
        {
            // Doubles are joined using the current culture's number format, so handle 1A, rotation
            // 1.5 and normal (0, 0, 1) give "1A-1.5-0-0-1". InsertionPoint is not part of the key.
            return BlockDefinitionHandle + '-' + Rotation + '-' + Normal.X + '-' + Normal.Y + '-' + Normal.Z;
        }
    }

    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class ParameterExportModel
    {
        [JsonProperty]
        public string ParameterName { get; set; }
        [JsonProperty]
        public bool IsInstance { get; set; }
        [JsonProperty]
        public bool IsShared { get; set; }
        [JsonProperty]
        public string Guid { get; set; }
        [JsonProperty]
        public string Formula { get; set; }
        [JsonProperty]
        public int ParameterType { get; set; }
        [JsonProperty]
        public int ParameterDefinitionGroup { get; set; }
        [JsonProperty]
        public int ParameterDefinitionType { get; set; }

        internal ParameterExportModel()
        {
        }

        public ForgeTypeId GetParameterGroup()
        {
            // Returns the first built-in group whose GetHashCode equals the stored number, or an
            // empty ForgeTypeId when none matches.
            var types = Autodesk.Revit.DB.ParameterUtils.GetAllBuiltInGroups();
            foreach (ForgeTypeId type in types)
            {
                if (type.GetHashCode() == ParameterDefinitionGroup)
                {
                    return type;
                }
            }
            return new ForgeTypeId();
        }

        internal ForgeTypeId GetParameterType()
        {
            // Does the same lookup over all specs, keyed on ParameterDefinitionType.
            var types = SpecUtils.GetAllSpecs();
            foreach (ForgeTypeId type in types)
            {
                if (type.GetHashCode() == ParameterDefinitionType)
                {
                    return type;
                }
            }
            return new ForgeTypeId();
        }
    }
}
