/*
 * Static members of the partial ResourceMgr class: string constants, two flags and accessors for
 * embedded images. The two flags read and write straight through the application's default
 * settings object, so every caller shares one value. Nothing here saves those settings, so a
 * change outlives the session only if the settings are saved.
 */
#region Header

namespace Mitero.RevitXT
{
	public partial class ResourceMgr
	{
        // public members

        public const string S_IMPORT_SPREADSHEET_GUID = "cf62a29d-f869-45bb-b181-ffacefc67b3b";
        /// <summary>
        /// The name and documentation strings go with the GUID above as one set of identifiers for
        /// the spreadsheet-import definitions.
        /// </summary>
        public const string S_IMPORT_SPREADSHEET_NAME = "ImportSpreadsheetsData";
        public const string S_IMPORT_SPREADSHEET_DOCUMENTATION = "Definitions for importing spreadsheets in Revit.";

        #region Properties
        /// <summary>
        /// The getter and setter both go to Settings.Default, so there is no cached copy to get out
        /// of step.
        /// </summary>
        public static bool BQRevisionCloudViewData
        {
            get { return Mitero.RevitXT.Properties.Settings.Default.BQRevisionCloudViewData; }
            set { Mitero.RevitXT.Properties.Settings.Default.BQRevisionCloudViewData = value; }
        }

        public static bool BQViewProperties
        {
            get { return Mitero.RevitXT.Properties.Settings.Default.BQViewProperties; }
            set { Mitero.RevitXT.Properties.Settings.Default.BQViewProperties = value; }
        }

        #endregion Properties
        #endregion

        // Images

        public static System.Drawing.Image ProjectFolderLocalImage() => Mitero.RevitXT.Properties.Resources.ProjectFolderLocal_32;

        public static System.Drawing.Image ProjectFolderCentralImage() => Mitero.RevitXT.Properties.Resources.ProjectFolderCentral_32;

        internal static System.Drawing.Bitmap Close16() => Mitero.RevitXT.Properties.Resources.close_16;

        /// <summary>
        /// These are public const, so their text is compiled into every assembly that uses them; a
        /// change reaches other assemblies only after they are rebuilt.
        /// </summary>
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

        /// <summary>
        /// One letter per direction, in clockwise order starting from west: index 0 is 'W' and
        /// index 3 is 'S'.
        /// </summary>
        public const string CARDINAL_DIRECTION_SEQUENCE = "WNES";
    }
}
