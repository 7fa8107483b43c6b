/*
 * The 007 tools' user settings: each tool keeps its last dialog state as a JSON string.
 */
using System.Configuration;

namespace Mitero.RevitXT.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiRebarVisibilityModel
        {
            get { return (string)this["UiRebarVisibilityModel"]; }
            set { this["UiRebarVisibilityModel"] = value; }
        }
    }
}
