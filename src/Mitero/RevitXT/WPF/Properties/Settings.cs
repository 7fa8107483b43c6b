/*
 * The 006 tools' user settings: each tool keeps its last dialog state as a JSON string.
 */
using System.Configuration;

namespace Mitero.RevitXT.WPF.Properties
{
    /// <summary>
    /// Every property reads and writes through the base class's string indexer, so each key string
    /// must equal its property's name. ApplicationSettingsBase builds its list of settings from the
    /// attributed properties and throws SettingsPropertyNotFoundException for a key that matches
    /// none of them.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// This is the one shared instance, wrapped by Synchronized so that access from several
        /// threads is synchronized. Values set through it live only in memory until Save writes the
        /// user's configuration.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// User scope makes the value per user and writable at run time. On a first run the empty
        /// default is read, and the LoadJson methods of the tool models shown here turn an empty
        /// string into a new default model instead of parsing it.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiActivateViewModel
        {
            // For the default this returns an empty string, because the provider turns the empty
            // default text into a string. A null stored through the setter reads back as null.
            get { return (string)this["UiActivateViewModel"]; }
            // Setting a value raises the base class's PropertyChanged event. It survives a restart
            // only after Save.
            set { this["UiActivateViewModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiQrCodeModel
        {
            get { return (string)this["UiQrCodeModel"]; }
            set { this["UiQrCodeModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiCreateFamiliesModel
        {
            get { return (string)this["UiCreateFamiliesModel"]; }
            set { this["UiCreateFamiliesModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiExtractPartsModel
        {
            get { return (string)this["UiExtractPartsModel"]; }
            set { this["UiExtractPartsModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiPathAnalyzerModel
        {
            get { return (string)this["UiPathAnalyzerModel"]; }
            set { this["UiPathAnalyzerModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiR2SmartModel
        {
            get { return (string)this["UiR2SmartModel"]; }
            set { this["UiR2SmartModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiRearrangeModel
        {
            get { return (string)this["UiRearrangeModel"]; }
            set { this["UiRearrangeModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SelectedRevisionModel
        {
            get { return (string)this["SelectedRevisionModel"]; }
            set { this["SelectedRevisionModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string CopyProjectStandards
        {
            get { return (string)this["CopyProjectStandards"]; }
            set { this["CopyProjectStandards"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiBIMQLModel
        {
            get { return (string)this["UiBIMQLModel"]; }
            set { this["UiBIMQLModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiImportDocumentModel
        {
            get { return (string)this["UiImportDocumentModel"]; }
            set { this["UiImportDocumentModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiModelessModel
        {
            get { return (string)this["UiModelessModel"]; }
            set { this["UiModelessModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FormLayoutSettings
        {
            get { return (string)this["FormLayoutSettings"]; }
            set { this["FormLayoutSettings"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string AlphabeticSequence
        {
            get { return (string)this["AlphabeticSequence"]; }
            set { this["AlphabeticSequence"] = value; }
        }

        /// <summary>
        /// Unlike the string settings above, this default is text that the settings provider
        /// converts to the property's type, so a first run reads false.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool BQReportPhase
        {
            get { return (bool)this["BQReportPhase"]; }
            set { this["BQReportPhase"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool BQReportSpace
        {
            get { return (bool)this["BQReportSpace"]; }
            set { this["BQReportSpace"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool BQReportRoom
        {
            get { return (bool)this["BQReportRoom"]; }
            set { this["BQReportRoom"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool BQReportYesNo
        {
            get { return (bool)this["BQReportYesNo"]; }
            set { this["BQReportYesNo"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool BQExportNumbersAsText
        {
            get { return (bool)this["BQExportNumbersAsText"]; }
            set { this["BQExportNumbersAsText"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool BQIncludeRevitSchedules
        {
            get { return (bool)this["BQIncludeRevitSchedules"]; }
            set { this["BQIncludeRevitSchedules"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool BQHostElement
        {
            get { return (bool)this["BQHostElement"]; }
            set { this["BQHostElement"] = value; }
        }
    }
}
