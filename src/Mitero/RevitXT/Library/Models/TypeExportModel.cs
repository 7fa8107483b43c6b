/*
 * Describes one family type: its name, its owning family and its parameter name/value pairs, with
 * every value held as a string. FamilyProcessModel.TypeList carries these entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Mitero.RevitXT.Library.Models
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class TypeExportModel
    {
        [JsonProperty]
        public string TypeName { get; set; }
        [JsonProperty]
        public List<ParameterValueModel> ParameterValues { get; set; }
        [JsonProperty]
        public string FamilyName { get; set; }

        /// <summary>
        /// Unlike FamilyProcessModel's constructor, this leaves ParameterValues null until it is
        /// set or deserialized.
        /// </summary>
        internal TypeExportModel()
        {
        }
    }

    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class ParameterValueModel
    {
        [JsonProperty]
        public string ParameterName { get; set; }
        [JsonProperty]
        public string ParameterValue { get; set; }
        internal ParameterValueModel()
        {
        }
    }
}
