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
        public string UiAssemblyCreateModel2
        {
            get { return (string)this["UiAssemblyCreateModel2"]; }
            set { this["UiAssemblyCreateModel2"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiAssemblyViewCreateModel
        {
            get { return (string)this["UiAssemblyViewCreateModel"]; }
            set { this["UiAssemblyViewCreateModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiAssemblyViewCreateModel2
        {
            get { return (string)this["UiAssemblyViewCreateModel2"]; }
            set { this["UiAssemblyViewCreateModel2"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UIDuplicateSheetModel
        {
            get { return (string)this["UIDuplicateSheetModel"]; }
            set { this["UIDuplicateSheetModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UIDuplicateSheetModel2
        {
            get { return (string)this["UIDuplicateSheetModel2"]; }
            set { this["UIDuplicateSheetModel2"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiTagModel
        {
            get { return (string)this["UiTagModel"]; }
            set { this["UiTagModel"] = value; }
        }
    }
}
