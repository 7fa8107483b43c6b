/*
 * Stores the tool's UI settings, Name and Version, as JSON. LoadJson returns defaults when given
 * no text and otherwise deserializes it. GetJson produces the matching string.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Newtonsoft.Json;

using Mitero.Licensing;
using Mitero.RevitXT.Library;
using Mitero.Library.Extensions;
namespace Mitero.RevitXT.Geometry.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    class UiMultiCutModel
    {
        [JsonProperty]
        public string Name { get; set; }

        /// <summary>
        /// Internal, but still serialized because of the explicit JsonProperty.
        /// </summary>
        [JsonProperty]
        internal int Version { get; set; }

        public UiMultiCutModel()
        {
            // Deserializing runs this constructor first, so Version stays 1 when the JSON omits
            // it.
            Version = 1;
        }



        public static UiMultiCutModel LoadJson(string settingsJson)
        {
            if (settingsJson.IsNotEmpty())
            {
                return JsonConvert.DeserializeObject<UiMultiCutModel>(settingsJson);
            }
            return new UiMultiCutModel();
        }

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
