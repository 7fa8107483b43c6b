/*
 * Gathers the add-in's user settings, fixed identifiers and bundled images into static members of
 * one partial class, so callers reach them without an instance. Most properties read and write
 * WPF.Properties.Settings.Default directly, so any code that sets one changes the shared in-memory
 * settings object that every other reader sees. Those changes are written to storage only when
 * SaveProperties runs, which saves them all in one call. The image methods are thin wrappers over
 * the generated resource properties.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using System.Windows.Forms;
using Mitero.RevitXT.WPF;
namespace Mitero.RevitXT
{
    public partial class ResourceMgr
    {
        /// <summary>
        /// Parses RTF_GUID again on every call. Because RTF_GUID is a writable static string,
        /// reassigning it changes later results, and a value the Guid constructor cannot parse
        /// makes this call throw a FormatException.
        /// </summary>
        internal static Guid GetGuid() => new Guid(RTF_GUID);
        /// <summary>
        /// Setting a property below does not persist it by itself. Call this after one or more
        /// changes, or they are lost when the process ends.
        /// </summary>
        internal static void SaveProperties() => WPF.Properties.Settings.Default.Save();
        /// <summary>
        /// Read only through GetGuid in this class. Any value assigned here must stay in a format
        /// that the Guid constructor accepts.
        /// </summary>
        public static string RTF_GUID = "8BD21198-0039-4711-99EB-F871CAB12D5A";
        public static string RTF_FIELD = "RTFDOC";
		/// <summary>
		/// Like the other properties that wrap Settings.Default, the getter returns the current
		/// in-memory value and the setter replaces it, with no validation and no save.
		/// </summary>
		public static string UiBIMQLModel { get => WPF.Properties.Settings.Default.UiBIMQLModel; set => WPF.Properties.Settings.Default.UiBIMQLModel = value; }

        /// <summary>
        /// The BQ flags are plain booleans taken from the settings store. Their defaults come from
        /// the settings definition, not from this class.
        /// </summary>
        public static bool BQReportPhase { get => WPF.Properties.Settings.Default.BQReportPhase; set => WPF.Properties.Settings.Default.BQReportPhase = value; }

        public static bool BQReportSpace { get => WPF.Properties.Settings.Default.BQReportSpace; set => WPF.Properties.Settings.Default.BQReportSpace = value; }


        public static string FormLayoutSettings { get => WPF.Properties.Settings.Default.FormLayoutSettings; set => WPF.Properties.Settings.Default.FormLayoutSettings = value; }

        public static bool BQReportRoom { get => WPF.Properties.Settings.Default.BQReportRoom; set => WPF.Properties.Settings.Default.BQReportRoom = value; }

        public static bool BQReportYesNo { get => WPF.Properties.Settings.Default.BQReportYesNo; set => WPF.Properties.Settings.Default.BQReportYesNo = value; }

        public static bool BQExportNumbersAsText { get => WPF.Properties.Settings.Default.BQExportNumbersAsText; set => WPF.Properties.Settings.Default.BQExportNumbersAsText = value; }

        public static bool BQIncludeRevitSchedules { get => WPF.Properties.Settings.Default.BQIncludeRevitSchedules; set => WPF.Properties.Settings.Default.BQIncludeRevitSchedules = value; }


        /// <summary>
        /// Unlike RTF_GUID and RTF_FIELD, these three are constants, so no code can reassign them
        /// at runtime.
        /// </summary>
        internal const string R2S_GUID = "0AD8080D-6C13-4D40-8855-B37447A1BEF4";
        internal const string R2S_NAME = "R2SDATA";
        internal const string R2S_DOCUMENTATION = "Stored value representing column pairing for R2S.";

        public static string UiImportDocumentModel { get => WPF.Properties.Settings.Default.UiImportDocumentModel; set => WPF.Properties.Settings.Default.UiImportDocumentModel = value; }

		public const string S_VENDOR = "Mitero";
        // The calculated parameter rules' special targets (BELNETRO CalculatedParameterModel).
        public const string COLOR_PARMETER = "SetColor";
        public const string FAMILY_AND_TYPE_PARAMETER = "SetFamilyAndType";
        public const string CALC_PARAM_VISIBILITY = "SetVisibility";
        public const string CALC_PARAM_DUPLICATE = "Duplicate";
        /// <summary>
        /// Backed by settings, the same as the other Ui-prefixed string properties, so it keeps its
        /// value between sessions once SaveProperties has run.
        /// </summary>
        public static string UiModelessModel { get => WPF.Properties.Settings.Default.UiModelessModel; set => WPF.Properties.Settings.Default.UiModelessModel = value; }
        public static bool BQHostElement { get => WPF.Properties.Settings.Default.BQHostElement; set => WPF.Properties.Settings.Default.BQHostElement = value; }

        public static string AlphabeticSequence { get => WPF.Properties.Settings.Default.AlphabeticSequence; set => WPF.Properties.Settings.Default.AlphabeticSequence = value; }
        /// <summary>
        /// This is an auto-property rather than a settings wrapper, so SaveProperties never stores
        /// it. It starts as false in every process.
        /// </summary>
        public static bool ReportViewProperties { get; set; }

        #region Icon Resource Methods
        /// <summary>
        /// Each method returns the matching generated resource property, so callers stay unaware of
        /// the resource names.
        /// </summary>
        internal static System.Drawing.Image CheckImage() => WPF.Properties.Resources.check;
        internal static System.Drawing.Image CheckNoneImage() => WPF.Properties.Resources.uncheck;
        internal static System.Drawing.Image RevertImage() => WPF.Properties.Resources.invert;
        internal static System.Drawing.Image CheckSelectedImage() => WPF.Properties.Resources.checkselected;
        internal static System.Drawing.Image UncheckSelectedImage() => WPF.Properties.Resources.uncheckselected;
        internal static System.Drawing.Image CollapseSelectedImage() => WPF.Properties.Resources.collapseselected;
        internal static System.Drawing.Image ExpandSelectedImage() => WPF.Properties.Resources.expandselected;
        internal static System.Drawing.Image CollapseImage() => WPF.Properties.Resources.collapse;
        internal static System.Drawing.Image ExpandAllImage() => WPF.Properties.Resources.expand;
        internal static System.Drawing.Image Expand1stImage() => WPF.Properties.Resources.expand1st;
        internal static System.Drawing.Image FilterImage() => WPF.Properties.Resources.selectionfilter;
        internal static System.Drawing.Image SearchImage() => WPF.Properties.Resources.search;
        internal static System.Drawing.Image Backup_16() => WPF.Properties.Resources.backup_16;
        internal static System.Drawing.Image Advanced_16() => WPF.Properties.Resources.advanced_16;
        internal static System.Drawing.Image Delete_16() => WPF.Properties.Resources.delete_16;
        internal static System.Drawing.Image Add_16() => WPF.Properties.Resources.add_16;
        internal static System.Drawing.Image SaveFloppy() => WPF.Properties.Resources.save_floppy;
        internal static System.Drawing.Image ParameterShared_16() => WPF.Properties.Resources.param_shared_16;
        internal static System.Drawing.Image ParameterType_16() => WPF.Properties.Resources.param_type_16; 
        internal static System.Drawing.Image ParameterInstance_16() => WPF.Properties.Resources.param_instance_16;
        internal static System.Drawing.Image PropertiesArrow_16() => WPF.Properties.Resources.properties_arrow;
        internal static System.Drawing.Image AjaxLoaderSnakeBig_16() => WPF.Properties.Resources.ajax_loader_snake_big;
        /// <summary>
        /// These four return Bitmap rather than Image, so callers can use Bitmap-specific members
        /// without casting.
        /// </summary>
        internal static System.Drawing.Bitmap Separator() => WPF.Properties.Resources.separator;
        internal static System.Drawing.Bitmap Close32() => WPF.Properties.Resources.close_32;
        internal static System.Drawing.Bitmap View32() => WPF.Properties.Resources.view_32;
        internal static System.Drawing.Bitmap Project32() => WPF.Properties.Resources.project_32; 
        #endregion
    }
}
