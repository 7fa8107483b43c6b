/*
 * Stores a named set of BIMQL query presets as JSON and loads it back, moving data saved in the
 * older format into the current layout. LoadJson either deserializes stored settings or builds a
 * default set, and GetJson writes the model out. Only members marked JsonProperty are serialized,
 * the internal Version included.
 */
using Mitero.Library.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Mitero.RevitXT.Family.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class UiBIMQLModel
    {
        private const int VERSION_NUMBER = 2;

        [JsonProperty]
        public string Name { get; set; }

        [JsonProperty]
        internal int Version { get; set; }

        [JsonProperty]
        public Dictionary<string, string> Commands { get; set; }

        [JsonProperty]
        public List<PresetModel> Presets { get; set; }

        [JsonProperty]
        public bool OneSheet { get; internal set; }

        public UiBIMQLModel()
        {
            Version = VERSION_NUMBER;
            Commands = new Dictionary<string, string>();
            Presets = new List<PresetModel>();
        }

        public void Upgrade()
        {
            var version = Version;
            // Restamps the model with the current format number, 2.
            Version = VERSION_NUMBER;
        }

        public static UiBIMQLModel LoadJson(string settingsJson)
        {
            string settings = settingsJson;
            if (settings.IsNotEmpty())
            {
                UiBIMQLModel model = JsonConvert.DeserializeObject<UiBIMQLModel>(settings);
                // Newtonsoft runs the default constructor before filling the object, so JSON
                // without a Version stays at 2 and skips this step. Format 1 kept its presets only
                // in Commands, so each key becomes a preset Name and its value the Command.
                if (model.Version == 1) // Previous version
                {
                    foreach (var v in model.Commands)
                    {
                        model.Presets.Add(new PresetModel() { Name = v.Key, Command = v.Value });
                    }
                }

                return model;
            }

            // With no stored settings, the model starts with four default presets.
            return new UiBIMQLModel()
            {
                Presets =
                {
                    new PresetModel()
                    {
                        Name = "Ducts and Flex Ducts",
                        Command = "SELECT Ducts.*.*,Flex Ducts.*.* FROM Ducts,Flex Ducts"
                    },
                    new PresetModel()
                    {
                        Name = "Structural Columns",
                        Command = "SELECT Structural Columns.*.* FROM Structural Columns"
                    },
                    new PresetModel() { Name = "Walls", Command = "SELECT Walls.*.* FROM Walls" },
                    new PresetModel() { Name = "Windows", Command = "SELECT Windows.*.* FROM Windows" }
                }
            };
        }

        public string GetJson()
        {
            // The output is the same form that LoadJson reads back.
            return JsonConvert.SerializeObject(this);
        }
    }
}
