#region Header

namespace Mitero.RevitXT
{
	public class ResourceMgr
	{
        public const string S_VENDOR = "Mitero";

        internal static void SaveProperties()
        {
            Mitero.RevitXT.Properties.Settings.Default.Save();
        }

        // public members

        public const string S_IMPORT_SPREADSHEET_GUID = "cf62a29d-f869-45bb-b181-ffacefc67b3b";
        public const string S_IMPORT_SPREADSHEET_NAME = "ImportSpreadsheetsData";
        public const string S_IMPORT_SPREADSHEET_DOCUMENTATION = "Definitions for importing spreadsheets in Revit.";

        #region Properties
        public static string UiModelessModel
        {
            get { return Mitero.RevitXT.Properties.Settings.Default.UiModelessModel; }
            set { Mitero.RevitXT.Properties.Settings.Default.UiModelessModel = value; }
        }

        public static string UiBIMQLModel
        {
            get { return Mitero.RevitXT.Properties.Settings.Default.UiBIMQLModel; }
            set { Mitero.RevitXT.Properties.Settings.Default.UiBIMQLModel = value; }
        }

        public static bool BQReportPhase
        {
            get { return Mitero.RevitXT.Properties.Settings.Default.BQReportPhase; }
            set { Mitero.RevitXT.Properties.Settings.Default.BQReportPhase = value; }
        }

        public static bool BQReportSpace
        {
            get { return Mitero.RevitXT.Properties.Settings.Default.BQReportSpace; }
            set { Mitero.RevitXT.Properties.Settings.Default.BQReportSpace = value; }
        }

        public static bool BQRevisionCloudViewData
        {
            get { return Mitero.RevitXT.Properties.Settings.Default.BQRevisionCloudViewData; }
            set { Mitero.RevitXT.Properties.Settings.Default.BQRevisionCloudViewData = value; }
        }

        public static string FormLayoutSettings
        {
            get { return Mitero.RevitXT.Properties.Settings.Default.FormLayoutSettings; }
            set { Mitero.RevitXT.Properties.Settings.Default.FormLayoutSettings = value; }
        }

        public static bool BQReportRoom
        {
            get { return Mitero.RevitXT.Properties.Settings.Default.BQReportRoom; }
            set { Mitero.RevitXT.Properties.Settings.Default.BQReportRoom = value; }
        }

        public static bool BQExportNumbersAsText
        {
            get { return Mitero.RevitXT.Properties.Settings.Default.BQExportNumbersAsText; }
            set { Mitero.RevitXT.Properties.Settings.Default.BQExportNumbersAsText = value; }
        }

        public static bool BQIncludeRevitSchedules
        {
            get { return Mitero.RevitXT.Properties.Settings.Default.BQIncludeRevitSchedules; }
            set { Mitero.RevitXT.Properties.Settings.Default.BQIncludeRevitSchedules = value; }
        }

        public static bool BQReportYesNo
        {
            get { return Mitero.RevitXT.Properties.Settings.Default.BQReportYesNo; }
            set { Mitero.RevitXT.Properties.Settings.Default.BQReportYesNo = value; }
        }

        public static bool BQViewProperties
        {
            get { return Mitero.RevitXT.Properties.Settings.Default.BQViewProperties; }
            set { Mitero.RevitXT.Properties.Settings.Default.BQViewProperties = value; }
        }

        public static bool BQHostElement
        {
            get { return Mitero.RevitXT.Properties.Settings.Default.BQHostElement; }
            set { Mitero.RevitXT.Properties.Settings.Default.BQHostElement = value; }
        }

        public static string AlphabeticSequence
        {
            get { return Mitero.RevitXT.Properties.Settings.Default.AlphabeticSequence; }
            set { Mitero.RevitXT.Properties.Settings.Default.AlphabeticSequence = value; }
        }
        #endregion Properties
        #endregion

        // Images

        public static System.Drawing.Image ProjectFolderLocalImage() => Mitero.RevitXT.Properties.Resources.ProjectFolderLocal_32;

        public static System.Drawing.Image ProjectFolderCentralImage() => Mitero.RevitXT.Properties.Resources.ProjectFolderCentral_32;

        public static System.Drawing.Image CheckImage() => Mitero.RevitXT.Properties.Resources.check;

        public static System.Drawing.Image CheckNoneImage() => Mitero.RevitXT.Properties.Resources.uncheck;

        public static System.Drawing.Image RevertImage() => Mitero.RevitXT.Properties.Resources.invert;

        public static System.Drawing.Image CheckSelectedImage() => Mitero.RevitXT.Properties.Resources.checkselected;

        public static System.Drawing.Image UncheckSelectedImage() => Mitero.RevitXT.Properties.Resources.uncheckselected;

        public static System.Drawing.Image CollapseSelectedImage() => Mitero.RevitXT.Properties.Resources.collapseselected;

        public static System.Drawing.Image ExpandSelectedImage() => Mitero.RevitXT.Properties.Resources.expandselected;

        public static System.Drawing.Image CollapseImage() => Mitero.RevitXT.Properties.Resources.collapse;

        public static System.Drawing.Image ExpandAllImage() => Mitero.RevitXT.Properties.Resources.expand;

        public static System.Drawing.Image Expand1stImage() => Mitero.RevitXT.Properties.Resources.expand1st;

        public static System.Drawing.Image FilterImage() => Mitero.RevitXT.Properties.Resources.selectionfilter;

        public static System.Drawing.Image SearchImage() => Mitero.RevitXT.Properties.Resources.search;

        internal static System.Drawing.Image PropertiesArrow_16() => Mitero.RevitXT.Properties.Resources.properties_arrow;

        internal static System.Drawing.Image AjaxLoaderSnakeBig_16() => Mitero.RevitXT.Properties.Resources.ajax_loader_snake_big;

        internal static System.Drawing.Bitmap Separator() => Mitero.RevitXT.Properties.Resources.separator;

        internal static System.Drawing.Bitmap Close32() => Mitero.RevitXT.Properties.Resources.close_32;

        internal static System.Drawing.Bitmap Close16() => Mitero.RevitXT.Properties.Resources.close_16;

        internal static System.Drawing.Bitmap View32() => Mitero.RevitXT.Properties.Resources.view_32;

        internal static System.Drawing.Bitmap Project32() => Mitero.RevitXT.Properties.Resources.project_32;

        public const string MSG_P_STRING = "String";
        public const string MSG_PG_MANUAL = "Manual";
        public const string MSG_P_NUMERIC_SEQUENCE = "Numeric Sequence";
        public const string MSG_P_DIRECTION_SEQUENCE = "Direction";
        public const string MSG_P_ALPHABETICAL_SEQUENCE = "Alphabetical Sequence";
        public const string MSG_P_VIEW_NAME = "View Name";
        public const string MSG_P_VIEW_NUMBER = "View Number";
        public const string MSG_PG_SEQUENCE = "Sequence";
        public const string MSG_PG_CARDINAL_DIRECTION = "Cardinal Direction";
        public const string MSG_PG_VIEW = "View";
        public const string MSG_PG_INSTANCE = "Instance";
        public const string MSG_P_ROOM = "Room";
        public const string MSG_P_ROOM_VIEW = "Room View"; 

        public const string CARDINAL_DIRECTION_SEQUENCE = "WNES";
    }
}
