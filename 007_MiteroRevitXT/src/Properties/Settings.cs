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
        public string UiDimensionCleanupModel
        {
            get { return (string)this["UiDimensionCleanupModel"]; }
            set { this["UiDimensionCleanupModel"] = value; }
        }
    }
}
