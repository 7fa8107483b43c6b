/*
 * The BELNETRO tools' user settings: each tool keeps its last dialog state as a JSON string; the
 * content menu shortens its file names to ShortenFileName characters.
 */
using System.Configuration;

namespace Mitero.RevitXT.BELNETRO.Properties
{
    /// <summary>
    /// Each value is read and written through the base indexer, keyed by the property's own name.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// All callers share this one instance, wrapped by Synchronized so that access to its
        /// values is synchronized.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Empty by default, meaning no dialog state has been saved yet.
        /// </summary>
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
        [DefaultSettingValue("")]
        public string UiUpdateCategoryModel
        {
            get { return (string)this["UiUpdateCategoryModel"]; }
            set { this["UiUpdateCategoryModel"] = value; }
        }

        /// <summary>
        /// Length passed to Shorten for menu item names in CustomContentForm. It is 8 until
        /// changed.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("8")]
        public int ShortenFileName
        {
            get { return (int)this["ShortenFileName"]; }
            set { this["ShortenFileName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiCalculatedParameterDefinitionModel
        {
            get { return (string)this["UiCalculatedParameterDefinitionModel"]; }
            set { this["UiCalculatedParameterDefinitionModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiCalculatedParameterSettingsModel
        {
            get { return (string)this["UiCalculatedParameterSettingsModel"]; }
            set { this["UiCalculatedParameterSettingsModel"] = value; }
        }

        /// <summary>
        /// False until the user turns it on.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool RunCalculatedParameterOnDocumentChanged
        {
            get { return (bool)this["RunCalculatedParameterOnDocumentChanged"]; }
            set { this["RunCalculatedParameterOnDocumentChanged"] = value; }
        }
    }
}
