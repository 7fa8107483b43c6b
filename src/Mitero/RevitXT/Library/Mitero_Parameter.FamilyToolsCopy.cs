using Mitero.RevitXT.Library.Extensions;
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library
{
    public class Mitero_Parameter
    {
        public bool IsBuiltin { get; private set; }

        public string Name { get; private set; } //parameter name

        public string SharedParameterGroup { get; private set; } //name of shared parameter group
        public BuiltInParameter Parameter { get; private set; } //builtIn parameter associated with this Mitero_Parameter

        public ForgeTypeId Type { get; private set; } // what type this parameter is

        public ForgeTypeId Group { get; private set; } // the group of the parameter

        public BuiltInCategory Category { get; private set; } // what category the parameter belongs to
 
        public bool Visible { get; private set; } // is this visible to the user

        // Whether the user can modify the parameter value, just like the checkbox when editing the instance parameter in Revit
        public bool UserModifiable { get; private set; }

        /// <summary> Create new shared parameter. UserModifiable is set to true by default </summary>
        /// <param name="name">Parameter name</param>
        /// <param name="parameterGroup">Name of the shared parameter group</param>
        /// <param name="type">Parameter data type, for example: Integer, Length, Angle...</param>
        /// <param name="cat">BuiltInCategory for example OST_Walls</param>
        /// <param name="grp">Parameter group</param>
        /// <param name="visible">Is this visible to the user</param>
        public Mitero_Parameter(string name, string parameterGroup, ForgeTypeId type, BuiltInCategory cat, ForgeTypeId grp, bool visible)
        {
            this.Name = name;
            this.SharedParameterGroup = parameterGroup;
            this.Type = type;
            this.Category = cat;
            this.Group = grp;
            this.Visible = visible;
            this.IsBuiltin = false;
            this.UserModifiable = true;
        }
        
        /// <summary> 
        ///  Create new shared parameter. This constructor sets also UserModifiable information
        /// </summary>
        /// <param name="name">Parameter name</param>
        /// <param name="parameterGroup">Name of the shared parameter group</param>
        /// <param name="paramType">Parameter data type, for example: Integer, Length, Angle...</param>
        /// <param name="cat">BuiltInCategory for example OST_Walls</param>
        /// <param name="grp">Parameter group</param>
        /// <param name="visible">Is this visible to the user</param>
        /// <param name="userModifiable">Can the user modify the parameter value</param>
        public Mitero_Parameter(string name, string parameterGroup, ForgeTypeId paramType, BuiltInCategory cat, ForgeTypeId grp, bool visible, bool userModifiable)
        {
            this.Name = name;
            this.SharedParameterGroup = parameterGroup;
            this.Type = paramType;
            this.Category = cat;
            this.Group = grp;
            this.Visible = visible;
            this.IsBuiltin = false;
            this.UserModifiable = userModifiable;
        }
        /// <summary> Create a new Mitero_Parameter object from a parameter name only, setting IsBuiltin to false </summary>
        /// <param name="name">Parameter name</param>
        internal Mitero_Parameter(string name)
        {
            this.Name = name;
            this.IsBuiltin = false;
        }

        /// <summary> Create a new Mitero_Parameter object from a builtIn (SDK BuiltInParameter) parameter setting IsBuiltin to true and Parameter to the passed in BuiltInParameter </summary>
        /// <param name="builtinParam">The Tag to associate this Mitero_Parameter with (SDK parameter)</param>
        public Mitero_Parameter(BuiltInParameter builtinParam)
        {
            this.Name = builtinParam.ToString();
            this.Parameter = builtinParam;
            this.IsBuiltin = true;
        }

        //Returns the name of the Mitero_Parameter object
        public override string ToString()
        {
            return this.Name;
        }
    }

    public struct Mitero_Parameters
    {
        /// <summary>
        /// Legend Detail Item
        /// </summary>
        public static Mitero_Parameter LEGEND_DETAIL_ITEM = new Mitero_Parameter("Mitero_LegendDetailItem", Application.MiteroParameterGroup, ParameterExtension.GetYesNo(), BuiltInCategory.OST_LegendComponents, GroupTypeId.Text, false);

        /// <summary> HEATING_CATEGORY is a shared parameter that stores the name of the heating zone (heating category) associated with a given element</summary>
        public static Mitero_Parameter HEATING_CATEGORY = new Mitero_Parameter("Mitero_HeatingCategory", Application.MiteroParameterGroup, ParameterExtension.GetText(), BuiltInCategory.OST_Rooms, GroupTypeId.EnergyAnalysis, true);

        /// <summary> ESTIMATED_HEATING_POWER is a shared parameter that stores the estimated heating power of the associated room </summary>
        public static Mitero_Parameter ESTIMATED_HEATING_POWER = new Mitero_Parameter("Mitero_EstimatedHeatingPower", Application.MiteroParameterGroup, ParameterExtension.GetNumber(), BuiltInCategory.OST_Rooms, GroupTypeId.EnergyAnalysis, true);

        /// <summary> HEATING_COEFFICIENT is a shared parameter that stores the coefficient used to calculate consumption of a given room</summary>
        public static Mitero_Parameter HEATING_COEFFICIENT = new Mitero_Parameter("Mitero_HeatingCoefficient", Application.MiteroParameterGroup, ParameterExtension.GetNumber(), BuiltInCategory.OST_Rooms, GroupTypeId.EnergyAnalysis, false);
        
        public static Mitero_Parameter FLOOR_STRUCTURE_MATERIAL_NAME = new Mitero_Parameter("Mitero_MaterialName");
        public static Mitero_Parameter FLOOR_STRUCTURE_MATERIAL_THICKNESS = new Mitero_Parameter("Mitero_MaterialThickness");

        /// <summary>
        /// Legend Height
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_ROW_HEIGHT = new Mitero_Parameter("Legend Height");

        /// <summary>
        /// Legend Width
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_ROW_WIDTH = new Mitero_Parameter("Legend Width");

        /// <summary>
        /// Legend Height
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_HEIGHT = new Mitero_Parameter(BuiltInParameter.GENERIC_HEIGHT);

        /// <summary>
        /// Legend Width
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_WIDTH = new Mitero_Parameter(BuiltInParameter.GENERIC_WIDTH);

        /// <summary>
        /// Legend Symbol
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_SYMBOL = new Mitero_Parameter(BuiltInParameter.SYMBOL_NAME_PARAM);

        /// <summary>
        /// Legend Component
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_COMPONENT_TYPE = new Mitero_Parameter(BuiltInParameter.LEGEND_COMPONENT);

        /// <summary>
        /// Legend Component View
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_VIEW_DIRECTION = new Mitero_Parameter(BuiltInParameter.LEGEND_COMPONENT_VIEW);

        /// <summary>
        /// Count
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_COUNT = new Mitero_Parameter("Count");

        /// <summary>
        /// Parameter associated with Legend Data ("LegendData")
        /// </summary>
        public static Mitero_Parameter WINDOW_LEGEND_DIALOG_DATA = new Mitero_Parameter("LegendData", Application.MiteroParameterGroup, ParameterExtension.GetText(), BuiltInCategory.OST_GenericAnnotation, GroupTypeId.Text, true);

        /// <summary>
        /// Parameter associated with Mitero View data ("Mitero View Data")
        /// </summary>
        public static Mitero_Parameter Mitero_VIEW_DATA = new Mitero_Parameter("Mitero View Data", Application.MiteroParameterGroup, ParameterExtension.GetText(), BuiltInCategory.OST_Views, GroupTypeId.Text, false);

        /// <summary>
        /// Parameter associated with length conversion
        /// </summary>
        public static Mitero_Parameter Mitero_LENGTH_CONVERSION = new Mitero_Parameter("B51B81BC00AF476F833CE9E7F05C2D47", Application.MiteroParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_ProjectInformation, GroupTypeId.Constraints, false);

        /// <summary>
        /// Parameter associated with angle conversion
        /// </summary>
        public static Mitero_Parameter Mitero_ANGLE_CONVERSION = new Mitero_Parameter("480DDB884B0E4FB0898F96EC60070B80", Application.MiteroParameterGroup, ParameterExtension.GetAngle(), BuiltInCategory.OST_ProjectInformation, GroupTypeId.Constraints, false);
		
        /// <summary>
        /// Parameter associated with the base point type
        /// </summary>
        public static Mitero_Parameter Mitero_ANALYTICAL_BASE_POINT_TYPE = new Mitero_Parameter("Mitero Base Point Type", Application.MiteroParameterGroup, ParameterExtension.GetInteger(), BuiltInCategory.OST_ProjectInformation, GroupTypeId.AnalyticalModel, false);

        /// <summary>
        ///  Parameter associated with the base elevation type
        /// </summary>
        public static Mitero_Parameter Mitero_ANALYTICAL_BASE_ELEVATION_TYPE = new Mitero_Parameter("Mitero Base Elevation Type", Application.MiteroParameterGroup, ParameterExtension.GetInteger(), BuiltInCategory.OST_ProjectInformation, GroupTypeId.AnalyticalModel, false);


        /// <summary>
        /// Parameter associated with Sheet Scale - title block visibility helper parameter
        /// </summary>
        public static Mitero_Parameter Mitero_SHEET_SCALE = new Mitero_Parameter("Sheet Scale", Application.NorvovelParameterGroup, ParameterExtension.GetText(), BuiltInCategory.OST_Sheets, GroupTypeId.Text, true);

        /// <summary>
        /// Parameter associated with room size
        /// </summary>
        public static Mitero_Parameter Mitero_ROOM_SIZE = new Mitero_Parameter("Room Size", Application.NorvovelParameterGroup, ParameterExtension.GetText(), BuiltInCategory.OST_Rooms, GroupTypeId.Text, true);

        /// <summary>
        /// Parameter associated with door's default swing direction
        /// </summary>
        public static Mitero_Parameter DOOR_DEFAULT_SWING_DIRECTION = new Mitero_Parameter("Default Door Swing", Application.NorvovelParameterGroup, ParameterExtension.GetInteger(), BuiltInCategory.OST_Doors, GroupTypeId.IdentityData, false);

        /// <summary>
        /// Parameter associated with door's legend information of swing direction
        /// </summary>
        public static Mitero_Parameter DOOR_SWING_DIRECTION = new Mitero_Parameter("Door Swing", Application.NorvovelParameterGroup, ParameterExtension.GetText(), BuiltInCategory.OST_Doors, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with window's default swing direction
        /// </summary>
        public static Mitero_Parameter WINDOW_DEFAULT_SWING_DIRECTION = new Mitero_Parameter("Default Window Swing", Application.NorvovelParameterGroup, ParameterExtension.GetInteger(), BuiltInCategory.OST_Windows, GroupTypeId.IdentityData, false);

        /// <summary>
        /// Parameter associated with window's legend information of swing direction
        /// </summary>
        public static Mitero_Parameter WINDOW_SWING_DIRECTION = new Mitero_Parameter("Window Swing", Application.NorvovelParameterGroup, ParameterExtension.GetText(), BuiltInCategory.OST_Windows, GroupTypeId.IdentityData, true);


        /// <summary>
        /// Parameter associated with wall's total thickness
        /// </summary>
        public static Mitero_Parameter Mitero_WALL_TOTAL_THICKNESS = new Mitero_Parameter("Total Thickness", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_Walls, GroupTypeId.Geometry, true);

        /// <summary>
        /// Parameter associated with floor's elevation information
        /// </summary>
        public static Mitero_Parameter Mitero_FLOOR_ELEVATION = new Mitero_Parameter("Top Elevation", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_Floors, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with floor's elevation information
        /// </summary>
        public static Mitero_Parameter Mitero_FLOOR_BOTTOM_ELEVATION = new Mitero_Parameter("Bottom Elevation", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_Floors, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with floor's total thickness
        /// </summary>
        public static Mitero_Parameter Mitero_FLOOR_TOTAL_THICKNESS = new Mitero_Parameter("Total Thickness", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_Floors, GroupTypeId.IdentityData, true);


        /// <summary>
        /// Parameter associated with structural foundation's elevation information
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_FOUNDATION_ELEVATION = new Mitero_Parameter("Top Elevation", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with structural foundation's elevation information
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_FOUNDATION_BOTTOM_ELEVATION = new Mitero_Parameter("Bottom Elevation", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with structural foundation's total thickness
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_FOUNDATION_TOTAL_THICKNESS = new Mitero_Parameter("Total Thickness", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);


        /// <summary>
        /// Parameter associated with roof's total thickness
        /// </summary>
        public static Mitero_Parameter Mitero_ROOF_TOTAL_THICKNESS = new Mitero_Parameter("Total Thickness", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_Roofs, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with structural column's insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_COLUMN_INSERTION_X = new Mitero_Parameter("X coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralColumns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with structural column's insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_COLUMN_INSERTION_Y = new Mitero_Parameter("Y coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralColumns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with structural column's insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_COLUMN_INSERTION_Z = new Mitero_Parameter("Z coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralColumns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with structural column's secondary insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_COLUMN_INSERTION_X_TOP = new Mitero_Parameter("X Top Coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralColumns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with structural column's secondary insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_COLUMN_INSERTION_Y_TOP = new Mitero_Parameter("Y Top Coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralColumns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with structural column's secondary insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_COLUMN_INSERTION_Z_TOP = new Mitero_Parameter("Z Top Coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralColumns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with structural column's real length
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_COLUMN_LENGTH = new Mitero_Parameter("Real Length", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralColumns, GroupTypeId.IdentityData, true);


        /// <summary>
        /// Parameter associated with generic model's insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_GENERIC_MODEL_INSERTION_X = new Mitero_Parameter("X coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_GenericModel, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with generic model's insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_GENERIC_MODEL_INSERTION_Y = new Mitero_Parameter("Y coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_GenericModel, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with generic model's insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_GENERIC_MODEL_INSERTION_Z = new Mitero_Parameter("Z coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_GenericModel, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with generic model's secondary insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_GENERIC_MODEL_INSERTION_X_TOP = new Mitero_Parameter("X Top Coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_GenericModel, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with generic model's secondary insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_GENERIC_MODEL_INSERTION_Y_TOP = new Mitero_Parameter("Y Top Coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_GenericModel, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with generic model's secondary insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_GENERIC_MODEL_INSERTION_Z_TOP = new Mitero_Parameter("Z Top Coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_GenericModel, GroupTypeId.IdentityData, true);


        /// <summary>
        /// Parameter associated with arch column's columnt's insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_ARCHITECTURAL_COLUMN_INSERTION_X = new Mitero_Parameter("X coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_Columns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with arch column's columnt's insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_ARCHITECTURAL_COLUMN_INSERTION_Y = new Mitero_Parameter("Y coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_Columns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with arch column's columnt's insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_ARCHITECTURAL_COLUMN_INSERTION_Z = new Mitero_Parameter("Z coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_Columns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with arch column's secondary insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_ARCHITECTURAL_COLUMN_INSERTION_X_TOP = new Mitero_Parameter("X Top Coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_Columns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with arch column's secondary insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_ARCHITECTURAL_COLUMN_INSERTION_Y_TOP = new Mitero_Parameter("Y Top Coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_Columns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with arch column's secondary insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_ARCHITECTURAL_COLUMN_INSERTION_Z_TOP = new Mitero_Parameter("Z Top Coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_Columns, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with arch column's real length
        /// </summary>
        public static Mitero_Parameter Mitero_ARCHITECTURAL_COLUMN_LENGTH = new Mitero_Parameter("Real Length", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_Columns, GroupTypeId.IdentityData, true);


        /// <summary>
        /// Parameter associated with structural framing's real length
        /// </summary>
        public static Mitero_Parameter Mitero_STRUCTURAL_FRAMING_LENGTH = new Mitero_Parameter("Real Length", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFraming, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with foundation's insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_FOUNDATION_INSERTION_X = new Mitero_Parameter("X coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with foundation's insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_FOUNDATION_INSERTION_Y = new Mitero_Parameter("Y coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with foundation's insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_FOUNDATION_INSERTION_Z = new Mitero_Parameter("Z coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with foundation's secondary insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_FOUNDATION_INSERTION_X_TOP = new Mitero_Parameter("X Top Coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with foundation's secondary insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_FOUNDATION_INSERTION_Y_TOP= new Mitero_Parameter("Y Top Coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with foundation's secondary insertion point
        /// </summary>
        public static Mitero_Parameter Mitero_FOUNDATION_INSERTION_Z_TOP = new Mitero_Parameter("Z Top Coordinate", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);

        /// <summary>
        /// Parameter associated with foundation's real length
        /// </summary>
        public static Mitero_Parameter Mitero_FOUNDATION_LENGTH = new Mitero_Parameter("Real Length", Application.NorvovelParameterGroup, ParameterExtension.GetLength(), BuiltInCategory.OST_StructuralFoundation, GroupTypeId.IdentityData, true);
    }
}
