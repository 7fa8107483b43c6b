/*
 * The settings that switch parts of the ribbon off: the names or texts of ribbon files, panels
 * and buttons listed under "Disabled" in MasterSettings.json in the add-in's data folder.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Library
{
    public class MasterSettingsModel
    {
        public MasterSettingsModel()
        {
            var file = Msg.DefaultDataFolder() + "MasterSettings.json";
            if (System.IO.File.Exists(file))
            {
                JsonConvert.PopulateObject(System.IO.File.ReadAllText(file), this);
            }
        }

        public List<string> Disabled { get; set; } = new List<string>();
    }
}
