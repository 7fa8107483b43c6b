/*
 * Records one window's saved layout (form name, product name, position, size and window state) for
 * JSON storage. Under opt-in serialization only members marked JsonProperty are written, and that
 * includes the internal Version.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Family
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    public class FormLayoutModel
    {
        private const int VERSION_NUMBER = 1;

        [JsonProperty] public string FormName { get; set; }

        [JsonProperty] public string ProductName { get; set; }

        [JsonProperty] public Point Location { get; set; }

        [JsonProperty] public Size Size { get; set; }

        [JsonProperty] public FormWindowState WindowState { get; set; }

        [JsonProperty]
        internal int Version { get; set; }

        public FormLayoutModel()
        {
            // Every new layout is stamped with the current format number, 1.
            Version = VERSION_NUMBER;
        }

        public void Upgrade()
        {
            var version = Version;
            // Restamps a loaded layout with the current format number.
            Version = VERSION_NUMBER;
        }
    }
}
