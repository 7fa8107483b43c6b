/*
 * QrCodeModel wraps one selected element and is valid only when that element is a ViewSheet.
 * UiQrCodeModel holds the named position templates and is stored as JSON in the user settings;
 * only members marked JsonProperty, Templates and Version, are written.
 */
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Reflection;

namespace Mitero.RevitXT.WPF.QrCodeTool.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class QrCodeModel
    {
        public QrCodeModel(Element element)
        {
            RvtElement = element;

            var sh = element as ViewSheet;
            IsValid = sh != null;
        }
        public QrCodeModel() { }

        public Element RvtElement { get; set; }
        public bool IsValid { get; set; }

    }


    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class UiQrCodeModel
    {
        public UiQrCodeModel()
        {
            Templates = new List<QrCodeTemplate>();
            Version = VERSION_NUMBER;
        }

        private const int VERSION_NUMBER = 1;

        [JsonProperty]
        public List<QrCodeTemplate> Templates { get; set; }

        [JsonProperty]
        internal int Version { get; set; } // version number

        /// <summary>
        /// Upgrade only stamps the current VERSION_NUMBER; templates are left as loaded.
        /// </summary>
        public void Upgrade()
        {
            Version = VERSION_NUMBER;
        }

        /// <summary>
        /// An empty settings string gives a fresh model with no templates and the current Version;
        /// otherwise the stored JSON is deserialized, and its Version overrides the one set in the
        /// constructor.
        /// </summary>
        public static UiQrCodeModel LoadJson(string settingsJson)
        {
            if (settingsJson.IsNotEmpty())
            {
                return JsonConvert.DeserializeObject<UiQrCodeModel>(settingsJson);

            }
            return new UiQrCodeModel();
        }
        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }



    /// <summary>
    /// Template
    /// </summary>
    public class QrCodeTemplate
    {
        public QrCodeTemplate()
        {
        }

        [JsonProperty]
        public string Name { get; set; }

        [JsonProperty]
        public double OffsetX { get; set; }

        [JsonProperty]
        public double OffsetY { get; set; }
    }
}
