/*
 * Holds the family report's stored UI settings, a name and a selected category id, and converts
 * them to and from JSON along with a version number. Deserialization starts from the constructor's
 * defaults, so older JSON keeps its stored Version until Upgrade sets the current one.
 */
using Mitero.Library.Extensions;
using Newtonsoft.Json;
using System.Reflection;

namespace Mitero.RevitXT.BELNETRO.FamilyReport.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class UiFamillyReportModel
    {

        private const int VERSION_NUMBER = 2;

        #region UI Settings

        [JsonProperty]
        public string Name { get; set; }

        [JsonProperty]
        public int SelectedCategoryId { get; set; }

        #endregion UI Settings

        [JsonProperty]
        internal int Version { get; set; }

        public UiFamillyReportModel()
        {
            Version = VERSION_NUMBER;
        }

        /// <summary>
        /// Version 1 needs no changes. Whatever the stored version, it is then set to the current
        /// one.
        /// </summary>
        public void Upgrade()
        {
            switch (Version)
            {
                case 1:
                    // Neue Settings hier hinzufügen, Defaultwerte werden sonst aus dem Konstruktor genommen
                    break;
                default:
                    break;
            }
            Version = VERSION_NUMBER;
        }

        public static UiFamillyReportModel LoadJson(string settingsJson)
        {
            // Empty input gives default settings with the current version.
            if (settingsJson.IsNotEmpty())
            {
                return JsonConvert.DeserializeObject<UiFamillyReportModel>(settingsJson);
            }
            else
            {
                return new UiFamillyReportModel();
            }
        }

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
