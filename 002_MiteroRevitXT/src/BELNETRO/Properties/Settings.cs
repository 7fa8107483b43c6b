/*
 * The BELNETRO tools' user settings: each tool keeps its last dialog state as a JSON string.
 */
using System.Configuration;

namespace Mitero.RevitXT.BELNETRO.Properties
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
        public string UiRemoveParametersModel
        {
            get { return (string)this["UiRemoveParametersModel"]; }
            set { this["UiRemoveParametersModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiFamillyReportModel
        {
            get { return (string)this["UiFamillyReportModel"]; }
            set { this["UiFamillyReportModel"] = value; }
        }
    }
}
