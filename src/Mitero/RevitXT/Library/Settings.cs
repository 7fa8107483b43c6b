/*
 * Holds fixed names for the add-in's legend and schedule families, with their paths relative to a
 * library folder, a few folder and drawing paths, uppercase placeholder labels and a table of room
 * heating categories. Most family names equal the file name of their path without the ".rfa"
 * extension, so a name can be matched against a loaded family and its path used to load the file.
 * The heating table is a static dictionary shared by all instances but filled only by the
 * constructor.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace Mitero.RevitXT.Library
{
    public class Settings
    {
        public Settings()
        {
            // Keys are exact label text, and the dictionary's default comparer is case-sensitive,
            // so a lookup must match spelling and case exactly; three labels share the same value.
            _heatingCategories["Heating Category Kids Room"] = 90;
            _heatingCategories["Heating Category Bedroom"] = 80;
            _heatingCategories["Heating Category Corridor"] = 60;
            _heatingCategories["Heating Category Living Room"] = 60;
            _heatingCategories["Heating Category Living Kitchen"] = 60;
            
        }

        /// <summary>
        /// Nested struct used only to group constants; here too the family name is the file name of
        /// its path without the extension.
        /// </summary>
        public struct Mitero_Families
        {
            public const string FLOOR_STRUCTURE_ROW_PATH = @"Generic Annotations\Mitero_FloorStructureRow.rfa";
            public const string FLOOR_STRUCTURE_ROW = "Mitero_FloorStructureRow";

        }

        public const string Mitero_FAMILY_MATERIAL_LEGEND_ROW = "MaterialLegendRow";
        /// <summary>
        /// This row family lives under the Generic Models folder, unlike the annotation families
        /// below.
        /// </summary>
        public const string Mitero_FAMILY_MATERIAL_LEGEND_ROW_PATH = @"Generic Models\MaterialLegendRow.rfa";
       /// <summary>
       /// Composite format string: string.Format with "A" as the argument gives "A: Material
       /// Legend".
       /// </summary>
       public const string Mitero_MATERIAL_LEGEND_TITLE = "{0}: Material Legend";

        /// <summary>
        /// Window and door legends come in horizontal and vertical sets, each with a header and a
        /// row family whose name matches its file name.
        /// </summary>
        public const string Mitero_WINDOW_LEGEND_HEADER_HRZ = "Mitero_WindowScheduleHeaderHrz";
        public const string Mitero_WINDOW_LEGEND_HEADER_HRZ_PATH = @"Generic Annotations\Mitero_WindowScheduleHeaderHrz.rfa";
        public const string Mitero_WINDOW_LEGEND_ROW_HRZ = "Mitero_WindowScheduleHrz";
        public const string Mitero_WINDOW_LEGEND_ROW_HRZ_PATH = @"Generic Annotations\Mitero_WindowScheduleHrz.rfa";

        public const string Mitero_WINDOW_LEGEND_HEADER_VRT = "Mitero_WindowScheduleHeaderVrt";
        public const string Mitero_WINDOW_LEGEND_HEADER_VRT_PATH = @"Generic Annotations\Mitero_WindowScheduleHeaderVrt.rfa";
        public const string Mitero_WINDOW_LEGEND_ROW_VRT = "Mitero_WindowScheduleVrt";
        public const string Mitero_WINDOW_LEGEND_ROW_VRT_PATH = @"Generic Annotations\Mitero_WindowScheduleVrt.rfa";

        public const string Mitero_DOOR_LEGEND_HEADER_HRZ = "Mitero_DoorScheduleHeaderHrz";
        public const string Mitero_DOOR_LEGEND_HEADER_HRZ_PATH = @"Generic Annotations\Mitero_DoorScheduleHeaderHrz.rfa";
        public const string Mitero_DOOR_LEGEND_ROW_HRZ = "Mitero_DoorScheduleHrz";
        public const string Mitero_DOOR_LEGEND_ROW_HRZ_PATH = @"Generic Annotations\Mitero_DoorScheduleHrz.rfa";

        public const string Mitero_DOOR_LEGEND_HEADER_VRT = "Mitero_DoorScheduleHeaderVrt";
        public const string Mitero_DOOR_LEGEND_HEADER_VRT_PATH = @"Generic Annotations\Mitero_DoorScheduleHeaderVrt.rfa";
        public const string Mitero_DOOR_LEGEND_ROW_VRT = "Mitero_DoorScheduleVrt";
        public const string Mitero_DOOR_LEGEND_ROW_VRT_PATH = @"Generic Annotations\Mitero_DoorScheduleVrt.rfa";

        /// <summary>
        /// Drawing file path, relative like the family paths.
        /// </summary>
        public const string Mitero_MATERIAL_LEGEND_REGION = @"DWG\Mitero_MaterialLegendRegion.dwg";

        public const double Mitero_WINDOW_WINDOW_LEGEND_ROW_HEIGHT_OFFSET = 400;

        public const string Mitero_LEGEND_ROW_HRZ = "Mitero_LegendHrz";
        public const string Mitero_LEGEND_ROW_HRZ_2 = "Mitero_LegendHrz2";
        public const string Mitero_LEGEND_ROW_HRZ_3 = "Mitero_LegendHrz3";
        /// <summary>
        /// The folder path ends with a backslash, so a family name can be appended to it directly.
        /// </summary>
        public const string Mitero_LEGEND_HEADER_HRZ_FOLDER = @"Generic Annotations\";

        public const string Mitero_LEGEND_ROW_VRT = "Mitero_LegendVrt";
        public const string Mitero_LEGEND_ROW_VRT_2 = "Mitero_LegendVrt2";
        public const string Mitero_LEGEND_ROW_VRT_3 = "Mitero_LegendVrt3";
        public const string Mitero_LEGEND_HEADER_VRT_FOLDER = @"Generic Annotations\";

        /// <summary>
        /// Fixed uppercase labels; code comparing against them must use this exact text.
        /// </summary>
        public const string Mitero_NO_LEVEL_DATA = "UNDEFINED LEVEL";
        public const string Mitero_NO_CATEGORY_DATA = "UNDEFINED CATEGORY";
        public const string Mitero_NO_WORKSET_DATA = "UNDEFINED WORKSET";
        public const string Mitero_NO_TYPE_DATA = "UNDEFINED TYPE";
        public const string Mitero_NO_PHASE_DATA = "UNDEFINED PHASE";
        public const string Mitero_NO_ROOM_DATA = "UNDEFINED ROOM";
        public const string Mitero_NO_SPACE_DATA = "UNDEFINED SPACE";
        public const string Mitero_GENERIC_FORM = "Generic Form";
        public const string Mitero_NO_NAME_DATA = "UNDEFINED NAME";
        public const string Mitero_COMBINABLE_ELEMENT = "Joined Solid Geometry";
        /// <summary>
        /// Public, static and mutable: every Settings instance and any caller share this single
        /// dictionary, and it stays empty until a Settings object has been constructed.
        /// </summary>
        public static Dictionary<string, int> _heatingCategories = new Dictionary<string, int>();
       
    }
}
