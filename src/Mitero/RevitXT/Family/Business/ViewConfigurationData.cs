/*
 * A named set of views (by full name) that the project cleanup dialog checks when the set is chosen.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Reflection;

namespace Mitero.RevitXT.Family.Business
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class ViewConfigurationData
    {
        public ViewConfigurationData(string name, List<string> viewNames)
        {
            ConfigurationNameProperty = name;
            ViewNamesProperty = viewNames ?? new List<string>();
        }

        [JsonProperty]
        public string ConfigurationNameProperty { get; set; }

        [JsonProperty]
        public List<string> ViewNamesProperty { get; set; }
    }
}
