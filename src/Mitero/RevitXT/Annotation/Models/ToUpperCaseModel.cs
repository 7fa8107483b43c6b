/*
 * Holds the user's list of exception patterns for upper-case conversion as versioned JSON
 * settings. LoadJson turns a stored string into an instance, or a fresh empty one when the string
 * is empty, and GetJson writes it back. AddException and DeleteException keep the list free of
 * duplicates, and Reset replaces it with a fixed default set.
 */
using System.ComponentModel;
using System.Reflection;
using Mitero.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Annotation.Models {
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptOut)]
    internal class ToUpperCaseModel {
        private const int VERSION_NUMBER = 1;

        /// <summary>
        /// BindingList raises change events, so anything bound to it sees entries as they are added
        /// or removed.
        /// </summary>
        [JsonProperty]
        public BindingList<string> Exceptions { get; set; }

        [JsonProperty]
        internal int Version { get; set; }

        public ToUpperCaseModel() {
            Version = VERSION_NUMBER;
            Exceptions = new BindingList<string>();
        }

        /// <summary>
        /// Only stamps the current version; no stored data is converted.
        /// </summary>
        public void Upgrade() {
            Version = VERSION_NUMBER;
        }

        public static ToUpperCaseModel LoadJson(string settingsJson) {
            ToUpperCaseModel umodel;
            // An empty string gives a new model with an empty list, not the defaults from Reset.
            if (settingsJson.IsNotEmpty())
                umodel = JsonConvert.DeserializeObject<ToUpperCaseModel>(settingsJson);
            else
                umodel = new ToUpperCaseModel();
            return umodel;
        }


        public string GetJson() {
            return JsonConvert.SerializeObject(this);
        }

        internal void AddException(string inputValue) {
            if (!Exceptions.Contains(inputValue)) {
                Exceptions.Add(inputValue);
            }
        }

        /// <summary>
        /// Remove drops only the first match; since AddException never adds a duplicate, entries
        /// added through these methods occur at most once.
        /// </summary>
        internal void DeleteException(string inputValue) {
            if (Exceptions.Contains(inputValue)) {
                Exceptions.Remove(inputValue);
            }
        }

        /// <summary>
        /// Clears the list first, so user entries are lost. Each default starts with \d followed by
        /// a unit or an x separator, with and without a space.
        /// </summary>
        internal void Reset() {
            Exceptions.Clear();
            Exceptions.Add(@"\dx\d");
            Exceptions.Add(@"\d x \d");
            Exceptions.Add(@"\d'x");
            Exceptions.Add(@"\d""x");
            Exceptions.Add(@"\d' x");
            Exceptions.Add(@"\d"" x");
            Exceptions.Add(@"\dmmx");
            Exceptions.Add(@"\dcmx");
            Exceptions.Add(@"\dmx");
            Exceptions.Add(@"\dmm x ");
            Exceptions.Add(@"\dcm x ");
            Exceptions.Add(@"\dm x ");
            Exceptions.Add(@"\dmm");
            Exceptions.Add(@"\d mm");
            Exceptions.Add(@"\dcm");
            Exceptions.Add(@"\d cm");
            Exceptions.Add(@"\dm");
            Exceptions.Add(@"\d m");
            Exceptions.Add(@"\d kg");
            Exceptions.Add(@"\d g");
            Exceptions.Add(@"\d lb");
            Exceptions.Add(@"\dkg");
            Exceptions.Add(@"\dg");
            Exceptions.Add(@"\dlb");
        }
    }
}
