/*
 * One cell of a row, holding the Revit parameter id as an int, the Smartsheet column id, the value
 * text and parameter metadata. Under opt-in with no property attributes, nothing here is written
 * to JSON.
 */
using Autodesk.Revit.DB;
using System.Reflection;

using Newtonsoft.Json;

namespace Mitero.RevitXT.WPF.R2Smart.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObjectAttribute(MemberSerialization.OptIn)]
    internal class R2SmartParameter
    {
        public int Id { get; set; }
        public long SmartId { get; set; }
        public string Guid { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public bool Shared { get; set; }
        public bool IsHeader { get; set; }
        public bool Editable { get; set; }
        public StorageType StorageT { get; set; }
        public ForgeTypeId ParameterT { get; set; }

        /// <summary>
        /// Rebuilds an ElementId from the int kept in Id, such as the pair RevitId copied in by
        /// R2SmartModel.AddParameter for Smartsheet cells.
        /// </summary>
        internal ElementId GetId()
        {
            return new ElementId(Id);
        }
    }
}
