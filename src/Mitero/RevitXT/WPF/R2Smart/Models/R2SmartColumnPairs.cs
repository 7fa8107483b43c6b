/*
 * Holds one link between a schedule column and a Smartsheet column. Under opt-in serialization
 * only the six attributed properties are written to JSON, so IsNew and ColumnType come back at
 * their defaults after a reload.
 */
using System.Reflection;

using Newtonsoft.Json;

using Smartsheet.Api.Models;

namespace Mitero.RevitXT.WPF.R2Smart.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObjectAttribute(MemberSerialization.OptIn)]
    internal class R2SmartColumnPairs
    {
        [JsonPropertyAttribute]
        public int RevitId { get; set; }
        [JsonPropertyAttribute]
        public string RevitName { get; set; }
        [JsonPropertyAttribute]
        public long SmartId { get; set; }
        [JsonPropertyAttribute]
        public string SmartName { get; set; }
        [JsonPropertyAttribute]
        public bool IsElementId { get; set; }
        [JsonPropertyAttribute]
        public bool IsUpdatable { get; set; }
        /// <summary>
        /// Set in memory only: true for pairs built from the schedule by
        /// R2SmartDataModel.AddColumnPair, false for pairs added by AddSmartColumnPair.
        /// </summary>
        public bool IsNew { get; set; }
        public ColumnType ColumnType { get; set; }
    }
}
