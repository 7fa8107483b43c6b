using Autodesk.Revit.DB;
using System;

namespace Mitero.RevitXT.Library
{
    /*
    ---------------------------------------------------------------
    ------------------- Less common parameters --------------------
    ---------------------------------------------------------------
    */
    public struct Mitero_Parameters
    {
        /// <summary>
        /// Mitero_LegendDetailItem
        /// </summary>
        public static Mitero_Parameter LEGEND_DETAIL_ITEM = new("Mitero_LegendDetailItem", Application.MiteroParameterGroup, Extensions.ParameterExtension.GetYesNo(), BuiltInCategory.OST_LegendComponents, GroupTypeId.Text, false);

        /// <summary>
        /// Mitero_HeatingCategory
        /// </summary>
        public static Mitero_Parameter HEATING_CATEGORY = new("Mitero_HeatingCategory", Application.MiteroParameterGroup, Extensions.ParameterExtension.GetText(), BuiltInCategory.OST_Rooms, GroupTypeId.EnergyAnalysis, true);

        /// <summary>
        /// Mitero_EstimatedHeatingPower
        /// </summary>
        public static Mitero_Parameter ESTIMATED_HEATING_POWER = new("Mitero_EstimatedHeatingPower", Application.MiteroParameterGroup, Extensions.ParameterExtension.GetNumber(), BuiltInCategory.OST_Rooms, GroupTypeId.EnergyAnalysis, true);

        /// <summary>
        /// Mitero_HeatingCoefficient
        /// </summary>
        public static Mitero_Parameter HEATING_COEFFICIENT = new("Mitero_HeatingCoefficient", Application.MiteroParameterGroup, Extensions.ParameterExtension.GetNumber(), BuiltInCategory.OST_Rooms, GroupTypeId.EnergyAnalysis, false);

        /// <summary>
        /// Mitero_MaterialName
        /// </summary>
        public static Mitero_Parameter FLOOR_STRUCTURE_MATERIAL_NAME = new("Mitero_MaterialName");

        /// <summary>
        /// Mitero_MaterialThickness
        /// </summary>
        public static Mitero_Parameter FLOOR_STRUCTURE_MATERIAL_THICKNESS = new("Mitero_MaterialThickness");

        /// <summary>
        /// Legend Height
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_ROW_HEIGHT = new("Legend Height");

        /// <summary>
        /// Legend Width
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_ROW_WIDTH = new("Legend Width");

        /// <summary>
        /// FAMILY_HEIGHT_PARAM
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_HEIGHT = new(BuiltInParameter.FAMILY_HEIGHT_PARAM);

        /// <summary>
        /// FAMILY_WIDTH_PARAM
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_WIDTH = new(BuiltInParameter.FAMILY_WIDTH_PARAM);

        /// <summary>
        /// SYMBOL_NAME_PARAM
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_SYMBOL = new(BuiltInParameter.SYMBOL_NAME_PARAM);

        /// <summary>
        /// LEGEND_COMPONENT
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_COMPONENT_TYPE = new(BuiltInParameter.LEGEND_COMPONENT);

        /// <summary>
        /// LEGEND_COMPONENT_VIEW
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_VIEW_DIRECTION = new(BuiltInParameter.LEGEND_COMPONENT_VIEW);

        /// <summary>
        /// Count
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_COUNT = new("Count");
        
        /// <summary>
        /// Legend Data
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_DIALOG_DATA = new("LegendData", Application.MiteroParameterGroup, Extensions.ParameterExtension.GetText(), BuiltInCategory.OST_DetailComponents, GroupTypeId.Text, true);
        
        /// <summary>
        /// Mitero_VIEW_DATA
        /// </summary>
        public static Mitero_Parameter Mitero_VIEW_DATA = new("Mitero View Data", Application.MiteroParameterGroup, Extensions.ParameterExtension.GetText(), BuiltInCategory.OST_Views, GroupTypeId.Text, false);
        
        /*
        ---------------------------------------------------------------
        ------------------ Loadable parameters ------------------------
        ---------------------------------------------------------------
        */

        #region mitero_params
        /// <summary>
        /// Mitero_LENGTH_CONVERSION
        /// </summary>
        public static Mitero_Parameter Mitero_LENGTH_CONVERSION = new("B51B81BC00AF476F833CE9E7F05C2D47", Application.MiteroParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_ProjectInformation, GroupTypeId.Constraints, false);

        /// <summary>
        /// Mitero_ANGLE_CONVERSION
        /// </summary>
        public static Mitero_Parameter Mitero_ANGLE_CONVERSION = new("480DDB884B0E4FB0898F96EC60070B80", Application.MiteroParameterGroup, Extensions.ParameterExtension.GetAngle(), BuiltInCategory.OST_ProjectInformation, GroupTypeId.Constraints, false);

        /// <summary>
        /// Mitero_ANALYTICAL_BASE_POINT_TYPE
        /// </summary>
        public static Mitero_Parameter Mitero_ANALYTICAL_BASE_POINT_TYPE = new("Mitero Base Point Type", Application.MiteroParameterGroup, Extensions.ParameterExtension.GetInteger(), BuiltInCategory.OST_ProjectInformation, GroupTypeId.AnalyticalModel, false);

        /// <summary>
        /// Mitero_ANALYTICAL_BASE_ELEVATION_TYPE
        /// </summary>
        public static Mitero_Parameter Mitero_ANALYTICAL_BASE_ELEVATION_TYPE = new("Mitero Base Elevation Type", Application.MiteroParameterGroup, Extensions.ParameterExtension.GetInteger(), BuiltInCategory.OST_ProjectInformation, GroupTypeId.AnalyticalModel, false);

        /// <summary>
        /// Mitero_SHEET_SCALE
        /// </summary>
        public static Mitero_Parameter Mitero_SHEET_SCALE = new("Sheet Scale", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetText(), BuiltInCategory.OST_Sheets, GroupTypeId.Text, true);

        /// <summary>
        /// Mitero_ROOM_SIZE
        /// </summary>
        public static Mitero_Parameter Mitero_ROOM_SIZE = new("Room Size", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetText(), BuiltInCategory.OST_Rooms, GroupTypeId.Text, true);

        /// <summary>
        /// DOOR_DEFAULT_SWING_DIRECTION
        /// </summary>
        public static Mitero_Parameter DOOR_DEFAULT_SWING_DIRECTION = new("Default Door Swing", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetInteger(), BuiltInCategory.OST_Doors, GroupTypeId.IdentityData, false);

        /// <summary>
        /// DOOR_SWING_DIRECTION
        /// </summary>
        public static Mitero_Parameter DOOR_SWING_DIRECTION = new("Door Swing", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetText(), BuiltInCategory.OST_Doors, GroupTypeId.IdentityData, true);

        /// <summary>
        /// WINDOW_DEFAULT_SWING_DIRECTION
        /// </summary>
        public static Mitero_Parameter WINDOW_DEFAULT_SWING_DIRECTION = new("Default Window Swing", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetInteger(), BuiltInCategory.OST_Windows, GroupTypeId.IdentityData, false);

        /// <summary>
        /// WINDOW_SWING_DIRECTION
        /// </summary>
        public static Mitero_Parameter WINDOW_SWING_DIRECTION = new("Window Swing", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetText(), BuiltInCategory.OST_Windows, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_WALL_TOTAL_THICKNESS
        /// </summary>
        public static Mitero_Parameter Mitero_WALL_TOTAL_THICKNESS = new("Total Thickness", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_Walls, GroupTypeId.Geometry, true);

        /// <summary>
        /// Mitero_FLOOR_ELEVATION
        /// </summary>
        public static Mitero_Parameter Mitero_FLOOR_ELEVATION = new("Top Elevation", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_Floors, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_FLOOR_BOTTOM_ELEVATION
        /// </summary>
        public static Mitero_Parameter Mitero_FLOOR_BOTTOM_ELEVATION = new("Bottom Elevation", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_Floors, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_FLOOR_TOTAL_THICKNESS
        /// </summary>
        public static Mitero_Parameter Mitero_FLOOR_TOTAL_THICKNESS = new("Total Thickness", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_Floors, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_STRUCTURAL_FOUNDATION_ELEVATION
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_FOUNDATION_ELEVATION = new("Top Elevation", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_STRUCTURAL_FOUNDATION_BOTTOM_ELEVATION
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_FOUNDATION_BOTTOM_ELEVATION = new("Bottom Elevation", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_STRUCTURAL_FOUNDATION_TOTAL_THICKNESS
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_FOUNDATION_TOTAL_THICKNESS = new("Total Thickness", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_ROOF_TOTAL_THICKNESS
        /// </summary>
        public static Mitero_Parameter Mitero_ROOF_TOTAL_THICKNESS = new("Total Thickness", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_Roofs, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_STRUCTURAL_COLUMN_INSERTION_X
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_COLUMN_INSERTION_X = new("X coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralColumns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_STRUCTURAL_COLUMN_INSERTION_Y
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_COLUMN_INSERTION_Y = new("Y coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralColumns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_STRUCTURAL_COLUMN_INSERTION_Z
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_COLUMN_INSERTION_Z = new("Z coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralColumns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_STRUCTURAL_COLUMN_INSERTION_X_TOP
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_COLUMN_INSERTION_X_TOP = new("X Top Coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralColumns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_STRUCTURAL_COLUMN_INSERTION_Y_TOP
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_COLUMN_INSERTION_Y_TOP = new("Y Top Coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralColumns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_STRUCTURAL_COLUMN_INSERTION_Z_TOP
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_COLUMN_INSERTION_Z_TOP = new("Z Top Coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralColumns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_STRUCTURAL_COLUMN_LENGTH
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_COLUMN_LENGTH = new("Real Length", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralColumns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_GENERIC_MODEL_INSERTION_X
        /// </summary>
        public static Mitero_Parameter Mitero_GENERIC_MODEL_INSERTION_X = new("X coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_GenericModel, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_GENERIC_MODEL_INSERTION_Y
        /// </summary>
        public static Mitero_Parameter Mitero_GENERIC_MODEL_INSERTION_Y = new("Y coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_GenericModel, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_GENERIC_MODEL_INSERTION_Z
        /// </summary>
        public static Mitero_Parameter Mitero_GENERIC_MODEL_INSERTION_Z = new("Z coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_GenericModel, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_GENERIC_MODEL_INSERTION_X_TOP
        /// </summary>
        public static Mitero_Parameter Mitero_GENERIC_MODEL_INSERTION_X_TOP = new("X Top Coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_GenericModel, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_GENERIC_MODEL_INSERTION_Y_TOP
        /// </summary>
        public static Mitero_Parameter Mitero_GENERIC_MODEL_INSERTION_Y_TOP = new("Y Top Coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_GenericModel, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_GENERIC_MODEL_INSERTION_Z_TOP
        /// </summary>
        public static Mitero_Parameter Mitero_GENERIC_MODEL_INSERTION_Z_TOP = new("Z Top Coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_GenericModel, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_ARCHITECTURAL_COLUMN_INSERTION_X
        /// </summary>
        public static Mitero_Parameter Mitero_ARCHITECTURAL_COLUMN_INSERTION_X = new("X coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_Columns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_ARCHITECTURAL_COLUMN_INSERTION_Y
        /// </summary>
        public static Mitero_Parameter Mitero_ARCHITECTURAL_COLUMN_INSERTION_Y = new("Y coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_Columns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_ARCHITECTURAL_COLUMN_INSERTION_Z
        /// </summary>
        public static Mitero_Parameter Mitero_ARCHITECTURAL_COLUMN_INSERTION_Z = new("Z coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_Columns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_ARCHITECTURAL_COLUMN_INSERTION_X_TOP
        /// </summary>
        public static Mitero_Parameter Mitero_ARCHITECTURAL_COLUMN_INSERTION_X_TOP = new("X Top Coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_Columns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_ARCHITECTURAL_COLUMN_INSERTION_Y_TOP
        /// </summary>
        public static Mitero_Parameter Mitero_ARCHITECTURAL_COLUMN_INSERTION_Y_TOP = new("Y Top Coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_Columns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_ARCHITECTURAL_COLUMN_INSERTION_Z_TOP
        /// </summary>
        public static Mitero_Parameter Mitero_ARCHITECTURAL_COLUMN_INSERTION_Z_TOP = new("Z Top Coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_Columns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_ARCHITECTURAL_COLUMN_LENGTH
        /// </summary>
        public static Mitero_Parameter Mitero_ARCHITECTURAL_COLUMN_LENGTH = new("Real Length", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_Columns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_STRUCTURAL_FRAMING_LENGTH
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_FRAMING_LENGTH = new("Real Length", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFraming, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_FOUNDATION_INSERTION_X
        /// </summary>
        public static Mitero_Parameter Mitero_FOUNDATION_INSERTION_X = new("X coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_FOUNDATION_INSERTION_Y
        /// </summary>
        public static Mitero_Parameter Mitero_FOUNDATION_INSERTION_Y = new("Y coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_FOUNDATION_INSERTION_Z
        /// </summary>
        public static Mitero_Parameter Mitero_FOUNDATION_INSERTION_Z = new("Z coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_FOUNDATION_INSERTION_X_TOP
        /// </summary>
        public static Mitero_Parameter Mitero_FOUNDATION_INSERTION_X_TOP = new("X Top Coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_FOUNDATION_INSERTION_Y_TOP
        /// </summary>
        public static Mitero_Parameter Mitero_FOUNDATION_INSERTION_Y_TOP = new("Y Top Coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_FOUNDATION_INSERTION_Z_TOP
        /// </summary>
        public static Mitero_Parameter Mitero_FOUNDATION_INSERTION_Z_TOP = new("Z Top Coordinate", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Mitero_FOUNDATION_LENGTH
        /// </summary>
        public static Mitero_Parameter Mitero_FOUNDATION_LENGTH = new("Real Length", Application.NorvovelParameterGroup, Extensions.ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);
        #endregion
    }
}
