/*
 * The BELNETRO tools' user settings: each tool keeps its last dialog state as a JSON string; the
 * content menu shortens its file names to ShortenFileName characters.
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

        [UserScopedSetting]
        [DefaultSettingValue("8")]
        public int ShortenFileName
        {
            get { return (int)this["ShortenFileName"]; }
            set { this["ShortenFileName"] = value; }
        }
    }
}
