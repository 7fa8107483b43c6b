/*
 * Keeps the mark-by-pick settings (prefix, suffix, starting index, increment, format and the
 * sequence and swap switches) and moves them to and from a JSON string. LoadJson gives a new
 * instance with its constructor defaults when the string is empty.
 */
using System.Reflection;
using Mitero.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Annotation.Models {
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptOut)]
    internal class UiMarkByPickModel {

        [JsonProperty]
        public string Name { get; set; }

        [JsonProperty]
        public string Prefix { get; set; }

        [JsonProperty]
        internal int Version { get; set; }

        [JsonProperty]
        public bool NumericSequence { get; set; }

        [JsonProperty]
        public string InitialIndex { get; set; }

        [JsonProperty]
        public int Increment { get; set; }

        [JsonProperty]
        public string Suffix { get; set; }

        [JsonProperty]
        public bool SwapMark { get; set; }

        [JsonProperty]
        public string Format { get; set; }


        /// <summary>
        /// The starting index is empty rather than null and the step is 1, so a model that was
        /// never saved counts up by one.
        /// </summary>
        public UiMarkByPickModel() {
            InitialIndex = string.Empty;
            Increment = 1;
            Version = 1;
        }

        /// <summary>
        /// A stored string that lacks a property keeps the constructor's value for it, because
        /// Json.NET creates the object with the parameterless constructor before filling in the
        /// properties it finds.
        /// </summary>
        public static UiMarkByPickModel LoadJson(string settingsJson) {
            UiMarkByPickModel umodel;
            string str = settingsJson;
            if (str.IsNotEmpty())
                umodel = JsonConvert.DeserializeObject<UiMarkByPickModel>(str);
            else
                umodel = new UiMarkByPickModel();

            return umodel;
        }


        public string GetJson() {
            return JsonConvert.SerializeObject(this);
        }
    }
}
