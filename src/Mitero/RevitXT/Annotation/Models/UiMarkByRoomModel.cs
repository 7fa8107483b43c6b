/*
 * Holds the mark-by-room settings as JSON properties. These are the selected category, separator,
 * numbering parameter, sort method and the switches for numeric marks, the active view, omitting
 * single marks, ignoring renumbering and reversing marks.
 */
using System.Reflection;
using Mitero.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Annotation.Models {
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptOut)]
    internal class UiMarkByRoomModel {

        [JsonProperty]
        public string SelectedCategory { get; set; }

        [JsonProperty]
        public string Separator { get; set; }

        [JsonProperty]
        public bool Numeric { get; set; }

        [JsonProperty]
        public bool ActiveView { get; set; }

        [JsonProperty]
        public int NumberParameter { get; set; }

        [JsonProperty]
        internal int Version { get; set; }

        [JsonProperty]
        public bool OmitIfSingle { get; set; }

        [JsonProperty]
        public int SortMethod { get; set; }

        [JsonProperty]
        public bool IgnorRenumber { get; set; }
        [JsonProperty]
        public bool ReverseMark { get; set; }


        /// <summary>
        /// Version starts at 1 and IgnorRenumber at false; every other property keeps its type
        /// default, so Separator and SelectedCategory start as null.
        /// </summary>
        public UiMarkByRoomModel() {
            Version = 1;
            IgnorRenumber = false;
        }

        

    }
}
