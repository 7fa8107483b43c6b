/*
 * Stand-in for the Revit API enums: the members that the add-in names (collected from its code).
 */
namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory
    {
        /// <summary>
        /// The numbers here run in sequence and do not match Revit's, so an integer saved from or
        /// compared with real Revit names another category here; in Revit, for example, OST_Walls
        /// is -2000011, which is OST_AudioVisualDevices in this stub.
        /// </summary>
        INVALID = -1,
        OST_AdaptivePoints = -2000001,
        OST_AnalyticalNodes = -2000002,
        OST_AreaLoadTags = -2000003,
        OST_AreaRein = -2000004,
        OST_AreaReinSpanSymbol = -2000005,
        OST_AreaReinTags = -2000006,
        OST_AreaTags = -2000007,
        OST_Areas = -2000008,
        OST_Assemblies = -2000009,
        OST_AssemblyTags = -2000010,
        OST_AudioVisualDevices = -2000011,
        OST_BeamAnalytical = -2000012,
        OST_BeamAnalyticalTags = -2000013,
        OST_BeamSystemTags = -2000014,
        OST_BoundaryConditions = -2000015,
        OST_BraceAnalytical = -2000016,
        OST_BraceAnalyticalTags = -2000017,
        OST_CLines = -2000018,
        OST_CableTray = -2000019,
        OST_CableTrayFitting = -2000020,
        OST_CableTrayFittingTags = -2000021,
        OST_CableTrayRun = -2000022,
        OST_CableTrayTags = -2000023,
        OST_CalloutBoundary = -2000024,
        OST_CalloutHeads = -2000025,
        OST_Callouts = -2000026,
        OST_Casework = -2000027,
        OST_CaseworkTags = -2000028,
        OST_CeilingTags = -2000029,
        OST_Ceilings = -2000030,
        OST_ColorFillLegends = -2000031,
        OST_ColumnAnalytical = -2000032,
        OST_ColumnAnalyticalTags = -2000033,
        OST_Columns = -2000034,
        OST_CommunicationDeviceTags = -2000035,
        OST_CommunicationDevices = -2000036,
        OST_Conduit = -2000037,
        OST_ConduitFitting = -2000038,
        OST_ConduitFittingTags = -2000039,
        OST_ConduitRun = -2000040,
        OST_ConduitTags = -2000041,
        OST_Constraints = -2000042,
        OST_ContourLabels = -2000043,
        OST_CurtaSystem = -2000044,
        OST_CurtaSystemTags = -2000045,
        OST_CurtainWallMullions = -2000046,
        OST_CurtainWallPanelTags = -2000047,
        OST_CurtainWallPanels = -2000048,
        OST_DataDeviceTags = -2000049,
        OST_DataDevices = -2000050,
        OST_DetailComponentTags = -2000051,
        OST_DetailComponents = -2000052,
        OST_Dimensions = -2000053,
        OST_DoorTags = -2000054,
        OST_Doors = -2000055,
        OST_DuctAccessory = -2000056,
        OST_DuctAccessoryTags = -2000057,
        OST_DuctColorFillLegends = -2000058,
        OST_DuctColorFills = -2000059,
        OST_DuctCurves = -2000060,
        OST_DuctFitting = -2000061,
        OST_DuctFittingTags = -2000062,
        OST_DuctInsulations = -2000063,
        OST_DuctInsulationsTags = -2000064,
        OST_DuctLinings = -2000065,
        OST_DuctLiningsTags = -2000066,
        OST_DuctTags = -2000067,
        OST_DuctTerminal = -2000068,
        OST_DuctTerminalTags = -2000069,
        OST_EdgeSlab = -2000070,
        OST_ElectricalEquipment = -2000071,
        OST_ElectricalEquipmentTags = -2000072,
        OST_ElectricalFixtureTags = -2000073,
        OST_ElectricalFixtures = -2000074,
        OST_Elev = -2000075,
        OST_ElevationMarks = -2000076,
        OST_Entourage = -2000077,
        OST_FabricAreas = -2000078,
        OST_FabricReinSpanSymbol = -2000079,
        OST_FabricReinforcement = -2000080,
        OST_FabricReinforcementTags = -2000081,
        OST_FabricationDuctwork = -2000082,
        OST_FabricationHangerTags = -2000083,
        OST_FabricationPipework = -2000084,
        OST_FireAlarmDeviceTags = -2000085,
        OST_FireAlarmDevices = -2000086,
        OST_FireProtection = -2000087,
        OST_FireProtectionTags = -2000088,
        OST_FlexDuctCurves = -2000089,
        OST_FlexDuctTags = -2000090,
        OST_FlexPipeCurves = -2000091,
        OST_FlexPipeTags = -2000092,
        OST_FloorAnalytical = -2000093,
        OST_FloorAnalyticalTags = -2000094,
        OST_FloorTags = -2000095,
        OST_Floors = -2000096,
        OST_FoodServiceEquipment = -2000097,
        OST_FootingSpanDirectionComp = -2000098,
        OST_FoundationSlabAnalytical = -2000099,
        OST_FoundationSlabAnalyticalTags = -2000100,
        OST_Furniture = -2000101,
        OST_FurnitureSystemTags = -2000102,
        OST_FurnitureSystems = -2000103,
        OST_FurnitureTags = -2000104,
        OST_GenericAnnotation = -2000105,
        OST_GenericModel = -2000106,
        OST_GenericModelTags = -2000107,
        OST_Grids = -2000108,
        OST_GuideGrid = -2000109,
        OST_HVAC_Zones = -2000110,
        OST_Hardscape = -2000111,
        OST_InternalAreaLoadTags = -2000112,
        OST_InternalLineLoadTags = -2000113,
        OST_InternalLoads = -2000114,
        OST_InternalPointLoadTags = -2000115,
        OST_IsolatedFoundationAnalytical = -2000116,
        OST_IsolatedFoundationAnalyticalTags = -2000117,
        OST_KeynoteTags = -2000118,
        OST_LegendComponents = -2000119,
        OST_Levels = -2000120,
        OST_LightingDeviceTags = -2000121,
        OST_LightingDevices = -2000122,
        OST_LightingFixtureTags = -2000123,
        OST_LightingFixtures = -2000124,
        OST_LineLoadTags = -2000125,
        OST_Lines = -2000126,
        OST_PathOfTravelLines = -2000834,
        OST_LinksAnalytical = -2000127,
        OST_LoadCases = -2000128,
        OST_Loads = -2000129,
        OST_MEPSpaceTags = -2000130,
        OST_MEPSpaces = -2000131,
        OST_Mass = -2000132,
        OST_MassAreaFaceTags = -2000133,
        OST_MassFloorsAll = -2000134,
        OST_MassTags = -2000135,
        OST_Matchline = -2000136,
        OST_MaterialTags = -2000137,
        OST_Materials = -2000138,
        OST_MechanicalEquipment = -2000139,
        OST_MechanicalEquipmentTags = -2000140,
        OST_MedicalEquipment = -2000141,
        OST_MultiCategoryTags = -2000142,
        OST_NodeAnalyticalTags = -2000143,
        OST_NurseCallDeviceTags = -2000144,
        OST_NurseCallDevices = -2000145,
        OST_PanelScheduleGraphics = -2000146,
        OST_Parking = -2000147,
        OST_ParkingTags = -2000148,
        OST_PartTags = -2000149,
        OST_Parts = -2000150,
        OST_PathRein = -2000151,
        OST_PathReinSpanSymbol = -2000152,
        OST_PathReinTags = -2000153,
        OST_PipeAccessory = -2000154,
        OST_PipeAccessoryTags = -2000155,
        OST_PipeColorFillLegends = -2000156,
        OST_PipeColorFills = -2000157,
        OST_PipeCurves = -2000158,
        OST_PipeFitting = -2000159,
        OST_PipeFittingTags = -2000160,
        OST_PipeInsulations = -2000161,
        OST_PipeInsulationsTags = -2000162,
        OST_PipeTags = -2000163,
        OST_PlaceHolderDucts = -2000164,
        OST_PlaceHolderPipes = -2000165,
        OST_PlanRegion = -2000166,
        OST_Planting = -2000167,
        OST_PlantingTags = -2000168,
        OST_PlumbingFixtureTags = -2000169,
        OST_PlumbingFixtures = -2000170,
        OST_PointLoadTags = -2000171,
        OST_ProjectInformation = -2000172,
        OST_RailingSystem = -2000173,
        OST_Ramps = -2000174,
        OST_RasterImages = -2000175,
        OST_Rebar = -2000176,
        OST_RebarTags = -2000177,
        OST_ReferenceLines = -2000178,
        OST_ReferencePoints = -2000179,
        OST_ReferenceViewerSymbol = -2000180,
        OST_RevisionCloudTags = -2000181,
        OST_RevisionClouds = -2000182,
        OST_Revisions = -2000183,
        OST_Roads = -2000184,
        OST_Roofs = -2000185,
        OST_RoomTags = -2000186,
        OST_Rooms = -2000187,
        OST_RvtLinks = -2000188,
        OST_ScheduleGraphics = -2000189,
        OST_SectionBox = -2000190,
        OST_Sections = -2000191,
        OST_SecurityDeviceTags = -2000192,
        OST_SecurityDevices = -2000193,
        OST_ShaftOpening = -2000194,
        OST_Sheets = -2000195,
        OST_Signage = -2000196,
        OST_SignageTags = -2001059,
        OST_Site = -2000197,
        OST_SitePropertyLineSegmentTags = -2000198,
        OST_SitePropertyTags = -2000199,
        OST_SiteTags = -2000200,
        OST_SpanDirectionSymbol = -2000201,
        OST_SpecialityEquipment = -2000202,
        OST_SpecialityEquipmentTags = -2000203,
        OST_SpotCoordinates = -2000204,
        OST_SpotElevSymbols = -2000205,
        OST_SpotElevations = -2000206,
        OST_SpotSlopes = -2000207,
        OST_SprinklerTags = -2000208,
        OST_Sprinklers = -2000209,
        OST_Stairs = -2000210,
        OST_StairsLandingTags = -2000211,
        OST_StairsPaths = -2000212,
        OST_StairsRailing = -2000213,
        OST_StairsRailingTags = -2000214,
        OST_StairsRunTags = -2000215,
        OST_StairsSupportTags = -2000216,
        OST_StairsTags = -2000217,
        OST_StairsTriserNumbers = -2000218,
        OST_StructConnectionSymbols = -2000219,
        OST_StructConnectionTags = -2000220,
        OST_StructConnections = -2000221,
        OST_StructuralAnnotations = -2000222,
        OST_StructuralBracePlanReps = -2000223,
        OST_StructuralColumnStickSymbols = -2000224,
        OST_StructuralColumnTags = -2000225,
        OST_StructuralColumns = -2000226,
        OST_StructuralFoundation = -2000227,
        OST_StructuralFoundationTags = -2000228,
        OST_StructuralFraming = -2000229,
        OST_StructuralFramingSystem = -2000230,
        OST_StructuralFramingTags = -2000231,
        OST_StructuralStiffener = -2000232,
        OST_StructuralStiffenerTags = -2000233,
        OST_StructuralTruss = -2000234,
        OST_Tags = -2000235,
        OST_TelephoneDeviceTags = -2000236,
        OST_TelephoneDevices = -2000237,
        OST_TemporaryStructure = -2000238,
        OST_TextNotes = -2000239,
        OST_TitleBlocks = -2000240,
        OST_Topography = -2000241,
        OST_Toposolid = -2000242,
        OST_TrussTags = -2000243,
        OST_VerticalCirculation = -2000244,
        OST_Viewers = -2000245,
        OST_ViewportLabel = -2000246,
        OST_Viewports = -2000247,
        OST_Views = -2000248,
        OST_VolumeOfInterest = -2000249,
        OST_WallAnalytical = -2000250,
        OST_WallFoundationAnalytical = -2000251,
        OST_WallTags = -2000252,
        OST_Walls = -2000253,
        OST_WindowTags = -2000254,
        OST_Windows = -2000255,
        OST_Wire = -2000256,
        OST_ZoneTags = -2000257
    }

    public enum BuiltInParameter
    {
        /// <summary>
        /// These values do not match Revit's built-in parameter ids either, so an integer cast to
        /// this enum names a different parameter than it would in Revit.
        /// </summary>
        INVALID = -1,
        ALL_MODEL_COST = -1000001,
        ALL_MODEL_DESCRIPTION = -1000002,
        ALL_MODEL_INSTANCE_COMMENTS = -1000003,
        ALL_MODEL_MARK = -1000004,
        ALL_MODEL_TYPE_COMMENTS = -1000005,
        ALL_MODEL_URL = -1000006,
        AREA_SCHEME_ID = -1000007,
        AREA_TYPE = -1000008,
        ASSEMBLY_NAME = -1000009,
        ASSEMBLY_NAMING_CATEGORY = -1000010,
        BASEPOINT_EASTWEST_PARAM = -1000011,
        BASEPOINT_ELEVATION_PARAM = -1000012,
        BASEPOINT_NORTHSOUTH_PARAM = -1000013,
        CEILING_HEIGHTABOVELEVEL_PARAM = -1000014,
        CURVE_ELEM_LENGTH = -1000015,
        DATUM_TEXT = -1000016,
        DEPENDENT_VIEW_ASSOCIATED_HOST_VIEW = -1000017,
        DESIGN_OPTION_SET_ID = -1000018,
        DIM_LABEL = -1000019,
        DOOR_NUMBER = -1000020,
        DOOR_WIDTH = -1000021,
        ELEM_FAMILY_AND_TYPE_PARAM = -1000022,
        ELEM_FAMILY_PARAM = -1000023,
        ELEM_PARTITION_PARAM = -1000024,
        ELEM_TYPE_PARAM = -1000025,
        FAMILY_ALLOW_CUT_WITH_VOIDS = -1000026,
        FAMILY_BASE_LEVEL_OFFSET_PARAM = -1000027,
        FAMILY_BASE_LEVEL_PARAM = -1000028,
        FAMILY_CATEGORY_PARAM = -1000029,
        FAMILY_HEIGHT_PARAM = -1000030,
        FAMILY_SHARED = -1000031,
        FAMILY_TOP_LEVEL_OFFSET_PARAM = -1000032,
        FAMILY_TOP_LEVEL_PARAM = -1000033,
        FAMILY_WIDTH_PARAM = -1000034,
        FLOOR_HEIGHTABOVELEVEL_PARAM = -1000035,
        GENERIC_HEIGHT = -1000036,
        GENERIC_WIDTH = -1000037,
        HOST_AREA_COMPUTED = -1000038,
        HOST_VOLUME_COMPUTED = -1012806,
        INSTANCE_REFERENCE_LEVEL_PARAM = -1000039,
        INSTANCE_SILL_HEIGHT_PARAM = -1000040,
        KEYNOTE_PARAM = -1000041,
        LEGEND_COMPONENT = -1000042,
        LEGEND_COMPONENT_VIEW = -1000043,
        LEVEL_PARAM = -1000044,
        MODEL_GRAPHICS_STYLE = -1000045,
        OMNICLASS_CODE = -1000046,
        PATH_OF_TRAVEL_TIME = -1000047,
        RBS_CONDUIT_OUTER_DIAM_PARAM = -1000048,
        RBS_CTC_SUBNETWORK_CODE = -1000049,
        RBS_DUCT_SYSTEM_ABBREVIATION_PARAM = -1000050,
        RBS_PIPING_SYSTEM_NUMBER_PARAM = -1000051,
        RBS_DUCT_SYSTEM_TYPE_PARAM = -1000092,
        ROOM_CALCULATION_POINT = -1000052,
        ROOM_NAME = -1000053,
        ROOM_NUMBER = -1000054,
        SCHEDULE_BASE_LEVEL_PARAM = -1000055,
        SCHEDULE_LEVEL_PARAM = -1000056,
        SCHEDULE_TOP_LEVEL_PARAM = -1000057,
        SHEET_NAME = -1000058,
        SHEET_NUMBER = -1000059,
        SHEET_SCALE = -1000060,
        STRUCTURAL_MATERIAL_TYPE = -1000061,
        SWITCH_FAMILY_TYPE = -1000062,
        SYMBOL_NAME_PARAM = -1000063,
        TEXT_FONT = -1000064,
        TEXT_SIZE = -1000065,
        UNIFORMAT_CODE = -1000066,
        VIEWER_ANNOTATION_CROP_ACTIVE = -1000067,
        VIEWER_BOUND_OFFSET_FAR = -1000068,
        VIEWER_CROP_REGION = -1000069,
        VIEWER_CROP_REGION_VISIBLE = -1000070,
        VIEWER_SHEET_DISCIPLINE = -1000071,
        VIEWER_SHEET_NAME = -1000072,
        VIEWER_SHEET_NUMBER = -1000073,
        VIEWER_VOLUME_OF_INTEREST_CROP = -1000074,
        VIEWPORT_ATTACHED_DETAIL_GROUP = -1000075,
        VIEWPORT_DETAIL_NUMBER = -1000076,
        VIEWPORT_ROTATION_ON_SHEET = -1000077,
        VIEWPORT_SHEET_NUMBER = -1000078,
        VIEWPORT_VIEW_NAME = -1000079,
        VIEW_ASSOCIATED_ASSEMBLY_INSTANCE_NAME = -1000080,
        VIEW_DEPENDENCY = -1000081,
        VIEW_DESCRIPTION = -1000082,
        VIEW_DETAIL_LEVEL = -1000083,
        VIEW_DETAIL_NUMBER = -1000084,
        VIEW_NAME = -1000085,
        VIEW_SCALE = -1000086,
        VIEW_SCALE_PULLDOWN_METRIC = -1000087,
        VIEW_TEMPLATE = -1000088,
        VIEW_TEMPLATE_FOR_SELECTOR = -1000089,
        WINDOW_OPERATION_TYPE = -1000090,
        WINDOW_TYPE_ID = -1000091
    }

    public enum BuiltInParameterGroup
    {
        PG_DATA,
        PG_IDENTITY_DATA
    }

    public enum StorageType
    {
        None,
        Integer,
        Double,
        String,
        ElementId
    }

    public enum ViewFamily
    {
        AreaPlan,
        CeilingPlan,
        CostReport,
        Detail,
        Drafting,
        Elevation,
        FloorPlan,
        GraphicalColumnSchedule,
        ImageView,
        Invalid,
        Legend,
        LoadsReport,
        PanelSchedule,
        PressureLossReport,
        Schedule,
        Section,
        Sheet,
        StructuralPlan,
        ThreeDimensional,
        Walkthrough
    }

    public enum ViewDetailLevel
    {
        /// <summary>
        /// Fine is the only member here and so is 0 and the default value, while Revit also has
        /// Undefined, Coarse and Medium, with Undefined at 0 and Fine at 3.
        /// </summary>
        Fine
    }

    public enum DisplayStyle
    {
        ShadingWithEdges
    }

    public enum TransactionStatus
    {
        Uninitialized,
        Started,
        RolledBack,
        Committed,
        Pending,
        Error,
        Proceed
    }

    public enum ElementTypeGroup
    {
        TextNoteType
    }

    public enum PlanViewPlane
    {
        BottomClipPlane,
        CutPlane,
        TopClipPlane,
        ViewDepthPlane
    }

    public enum ViewDuplicateOption
    {
        AsDependent,
        Duplicate,
        WithDetailing
    }

    public enum DigitGroupingSymbol
    {
        Apostrophe,
        Comma,
        Dot,
        Space
    }

    /// <summary>
    /// This stub has no members, so only the default 0 exists, while Revit defines Three and Two.
    /// </summary>
    public enum DigitGroupingAmount
    {
        
    }

    public enum DecimalSymbol
    {
        /// <summary>
        /// Only Dot exists in this stub, while Revit also offers Comma.
        /// </summary>
        Dot
    }

    public enum ScheduleFilterType
    {
        BeginsWith,
        Contains,
        EndsWith,
        Equal,
        GreaterThan,
        GreaterThanOrEqual,
        HasNoValue,
        HasParameter,
        HasValue,
        LessThan,
        LessThanOrEqual,
        NotBeginsWith,
        NotContains,
        NotEndsWith,
        NotEqual
    }

    public enum SectionType
    {
        Body,
        Header
    }

    public enum HorizontalTextAlignment
    {
        Left
    }

    public enum TemporaryViewMode
    {
        TemporaryHideIsolate,
        TemporaryIsolate
    }

    public enum SpatialElementBoundaryLocation
    {
        Center,
        CoreBoundary,
        CoreCenter,
        Finish
    }

    public enum AssemblyDetailViewOrientation
    {
        ElevationBack,
        ElevationFront,
        ElevationLeft,
        ElevationRight,
        ElevationTop
    }

    public enum TagOrientation
    {
        Horizontal,
        Vertical
    }

    public enum ViewType
    {
        /// <summary>
        /// Members here are numbered from 0 in alphabetical order, so the default is AreaPlan,
        /// while in Revit Undefined is 0 and the numbers follow another order.
        /// </summary>
        AreaPlan,
        CeilingPlan,
        ColumnSchedule,
        CostReport,
        Detail,
        DraftingView,
        DrawingSheet,
        Elevation,
        EngineeringPlan,
        FloorPlan,
        Internal,
        Legend,
        LoadsReport,
        PanelSchedule,
        PresureLossReport,
        ProjectBrowser,
        Rendering,
        Schedule,
        Section,
        SystemBrowser,
        ThreeD,
        Undefined,
        Walkthrough
    }

}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType
    {
        NonStructural
    }

}

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Succeeded,
        /// <summary>
        /// Failed is 1 and Cancelled is 2 in this stub, while Revit has Failed at -1, Succeeded at
        /// 0 and Cancelled at 1, so only Succeeded agrees when cast to or from an integer.
        /// </summary>
        Failed,
        Cancelled
    }

    [System.Flags]
    public enum TaskDialogCommonButtons
    {
        None = 0,
        Ok = 1,
        Yes = 2,
        No = 4,
        Cancel = 8,
        Retry = 16,
        Close = 32
    }

    public enum TaskDialogIcon
    {
        TaskDialogIconNone,
        TaskDialogIconWarning
    }

}

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode
    {
        Automatic,
        Manual
    }

    public enum RegenerationOption
    {
        Manual
    }

}

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType
    {
        Element
    }

}
