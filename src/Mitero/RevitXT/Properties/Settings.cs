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
        public string UiToggleTranspatencyModel
        {
            get { return (string)this["UiToggleTranspatencyModel"]; }
            set { this["UiToggleTranspatencyModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiPinSheetsModel
        {
            get { return (string)this["UiPinSheetsModel"]; }
            set { this["UiPinSheetsModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ViewDepthOverrideSettings
        {
            get { return (string)this["ViewDepthOverrideSettings"]; }
            set { this["ViewDepthOverrideSettings"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public double BoundingBoxOffset
        {
            get { return (double)this["BoundingBoxOffset"]; }
            set { this["BoundingBoxOffset"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string BuiltInCategoryFilter
        {
            get { return (string)this["BuiltInCategoryFilter"]; }
            set { this["BuiltInCategoryFilter"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string PathList
        {
            get { return (string)this["PathList"]; }
            set { this["PathList"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastSelectedPath
        {
            get { return (string)this["LastSelectedPath"]; }
            set { this["LastSelectedPath"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool OpenFolderAfterExport
        {
            get { return (bool)this["OpenFolderAfterExport"]; }
            set { this["OpenFolderAfterExport"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ShowBackupFiles
        {
            get { return (bool)this["ShowBackupFiles"]; }
            set { this["ShowBackupFiles"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool OverwriteParameters
        {
            get { return (bool)this["OverwriteParameters"]; }
            set { this["OverwriteParameters"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("128")]
        public int ThumbnailSize
        {
            get { return (int)this["ThumbnailSize"]; }
            set { this["ThumbnailSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool CollapseImportFamilyTree
        {
            get { return (bool)this["CollapseImportFamilyTree"]; }
            set { this["CollapseImportFamilyTree"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ToUpperCaseExceptions
        {
            get { return (string)this["ToUpperCaseExceptions"]; }
            set { this["ToUpperCaseExceptions"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiDimensionByLineModel
        {
            get { return (string)this["UiDimensionByLineModel"]; }
            set { this["UiDimensionByLineModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiImportSpreadsheetModel
        {
            get { return (string)this["UiImportSpreadsheetModel"]; }
            set { this["UiImportSpreadsheetModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiMarkByRoomSetting
        {
            get { return (string)this["UiMarkByRoomSetting"]; }
            set { this["UiMarkByRoomSetting"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiNameByPick
        {
            get { return (string)this["UiNameByPick"]; }
            set { this["UiNameByPick"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiNumberByPick
        {
            get { return (string)this["UiNumberByPick"]; }
            set { this["UiNumberByPick"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiNumberViewportSetting
        {
            get { return (string)this["UiNumberViewportSetting"]; }
            set { this["UiNumberViewportSetting"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public double OffsetX
        {
            get { return (double)this["OffsetX"]; }
            set { this["OffsetX"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public double OffsetY
        {
            get { return (double)this["OffsetY"]; }
            set { this["OffsetY"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int TextAlignment
        {
            get { return (int)this["TextAlignment"]; }
            set { this["TextAlignment"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int LineAlignment
        {
            get { return (int)this["LineAlignment"]; }
            set { this["LineAlignment"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UiDimensionCleanupModel
        {
            get { return (string)this["UiDimensionCleanupModel"]; }
            set { this["UiDimensionCleanupModel"] = value; }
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

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool CheckForNewVersionOnStartup
        {
            get { return (bool)this["CheckForNewVersionOnStartup"]; }
            set { this["CheckForNewVersionOnStartup"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DismissAttachFloorDialog
        {
            get { return (bool)this["DismissAttachFloorDialog"]; }
            set { this["DismissAttachFloorDialog"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UpdateValuesOnSave
        {
            get { return (bool)this["UpdateValuesOnSave"]; }
            set { this["UpdateValuesOnSave"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UpdateValuesOnSync
        {
            get { return (bool)this["UpdateValuesOnSync"]; }
            set { this["UpdateValuesOnSync"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool CalculateWindowSwing
        {
            get { return (bool)this["CalculateWindowSwing"]; }
            set { this["CalculateWindowSwing"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ReportPlacement
        {
            get { return (bool)this["ReportPlacement"]; }
            set { this["ReportPlacement"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ReveresedInstanceFlipHand
        {
            get { return (bool)this["ReveresedInstanceFlipHand"]; }
            set { this["ReveresedInstanceFlipHand"] = value; }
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
        public bool BQReportSpace
        {
            get { return (bool)this["BQReportSpace"]; }
            set { this["BQReportSpace"] = value; }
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
        public bool BQReportPhase
        {
            get { return (bool)this["BQReportPhase"]; }
            set { this["BQReportPhase"] = value; }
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

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SectionBoxModel
        {
            get { return (string)this["SectionBoxModel"]; }
            set { this["SectionBoxModel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FloorFamily
        {
            get { return (string)this["FloorFamily"]; }
            set { this["FloorFamily"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool JoinSelectedFloors
        {
            get { return (bool)this["JoinSelectedFloors"]; }
            set { this["JoinSelectedFloors"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool TakeDoorIntoAccount
        {
            get { return (bool)this["TakeDoorIntoAccount"]; }
            set { this["TakeDoorIntoAccount"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string BoundaryLocation
        {
            get { return (string)this["BoundaryLocation"]; }
            set { this["BoundaryLocation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public double OffsetFromFloor
        {
            get { return (double)this["OffsetFromFloor"]; }
            set { this["OffsetFromFloor"] = value; }
        }
    }
}
