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
    
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool BQRevisionCloudViewData
        {
            get { return (bool)this["BQRevisionCloudViewData"]; }
            set { this["BQRevisionCloudViewData"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool BQViewProperties
        {
            get { return (bool)this["BQViewProperties"]; }
            set { this["BQViewProperties"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SourceFolder
        {
            get { return (string)this["SourceFolder"]; }
            set { this["SourceFolder"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DestinationFolder
        {
            get { return (string)this["DestinationFolder"]; }
            set { this["DestinationFolder"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool RecurseSubfolders
        {
            get { return (bool)this["RecurseSubfolders"]; }
            set { this["RecurseSubfolders"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiTagQaQcModel
        {
            get { return (string)this["UiTagQaQcModel"]; }
            set { this["UiTagQaQcModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SelectionString
        {
            get { return (string)this["SelectionString"]; }
            set { this["SelectionString"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SelectAnnotationCategories
        {
            get { return (bool)this["SelectAnnotationCategories"]; }
            set { this["SelectAnnotationCategories"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool MultiJoinOverride
        {
            get { return (bool)this["MultiJoinOverride"]; }
            set { this["MultiJoinOverride"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool MultiJoinOnlyIfOverlapped
        {
            get { return (bool)this["MultiJoinOnlyIfOverlapped"]; }
            set { this["MultiJoinOnlyIfOverlapped"] = value; }
        }
    }
}
