/*
 * Groups Revit built-in categories by discipline (architecture, structure, mechanical, piping,
 * electrical) and by kind (model, annotation, analytical, documentation, special). Each group is
 * an array of long values made with GetHashCodeEx, and every getter builds a new array on each
 * call, so a caller may change its result without affecting later calls. The combining methods
 * append the discipline arrays into one list in a fixed order and keep repeats, so a category
 * shared by several disciplines appears once for each array it is in. The values have the form
 * that SelectionFilterData compares with Category.Id.IntegerValueEx() in its OST_Viewports check,
 * so a category id can be tested against these lists the same way.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Library.Data
{
    /// <summary>
    /// Has no instance state: every member is static and rebuilds its data on each call.
    /// </summary>
    class CategoryModel
    {
        /// <summary>
        /// Holds 46 architecture model categories, including ones without solid geometry such as
        /// Areas, Rooms, Lines, RasterImages and DetailComponents; in this class, a category counts
        /// as model exactly when it is listed in one of the model arrays.
        /// </summary>
        public static long[] GetModelCategoriesArchitecture()
        {
            // Comes first in GetModelCategories, so these entries lead the combined list in the
            // order written here.
            return new long[] {
                BuiltInCategory.OST_Areas.GetHashCodeEx(),
                BuiltInCategory.OST_Casework.GetHashCodeEx(),
                BuiltInCategory.OST_Ceilings.GetHashCodeEx(),
                BuiltInCategory.OST_Columns.GetHashCodeEx(),
                BuiltInCategory.OST_CurtainWallPanels.GetHashCodeEx(),
                BuiltInCategory.OST_CurtaSystem.GetHashCodeEx(),
                BuiltInCategory.OST_CurtainWallMullions.GetHashCodeEx(),
                BuiltInCategory.OST_DetailComponents.GetHashCodeEx(),
                BuiltInCategory.OST_Doors.GetHashCodeEx(),
                BuiltInCategory.OST_ElectricalEquipment.GetHashCodeEx(),
                BuiltInCategory.OST_ElectricalFixtures.GetHashCodeEx(),
                BuiltInCategory.OST_Entourage.GetHashCodeEx(),
                BuiltInCategory.OST_Floors.GetHashCodeEx(),
                BuiltInCategory.OST_FoodServiceEquipment.GetHashCodeEx(),
                BuiltInCategory.OST_Furniture.GetHashCodeEx(),
                BuiltInCategory.OST_FireProtection.GetHashCodeEx(),
                BuiltInCategory.OST_FurnitureSystems.GetHashCodeEx(),
                BuiltInCategory.OST_GenericModel.GetHashCodeEx(),
                BuiltInCategory.OST_LightingFixtures.GetHashCodeEx(),
                BuiltInCategory.OST_Lines.GetHashCodeEx(),
                BuiltInCategory.OST_Mass.GetHashCodeEx(),
                BuiltInCategory.OST_MechanicalEquipment.GetHashCodeEx(),
                BuiltInCategory.OST_Parking.GetHashCodeEx(),
                BuiltInCategory.OST_Parts.GetHashCodeEx(),
                BuiltInCategory.OST_Planting.GetHashCodeEx(),
                BuiltInCategory.OST_PlumbingFixtures.GetHashCodeEx(),
                BuiltInCategory.OST_RailingSystem.GetHashCodeEx(),
                BuiltInCategory.OST_Ramps.GetHashCodeEx(),
                BuiltInCategory.OST_RasterImages.GetHashCodeEx(),
                BuiltInCategory.OST_Roads.GetHashCodeEx(),
                BuiltInCategory.OST_Roofs.GetHashCodeEx(),
                BuiltInCategory.OST_AudioVisualDevices.GetHashCodeEx(),
                BuiltInCategory.OST_MedicalEquipment.GetHashCodeEx(),
                BuiltInCategory.OST_TemporaryStructure.GetHashCodeEx(),
                BuiltInCategory.OST_Rooms.GetHashCodeEx(),
                BuiltInCategory.OST_ShaftOpening.GetHashCodeEx(),
                BuiltInCategory.OST_Site.GetHashCodeEx(),
                BuiltInCategory.OST_Signage.GetHashCodeEx(),
                BuiltInCategory.OST_Hardscape.GetHashCodeEx(),
                BuiltInCategory.OST_SpecialityEquipment.GetHashCodeEx(),
                BuiltInCategory.OST_Stairs.GetHashCodeEx(),
                BuiltInCategory.OST_StairsRailing.GetHashCodeEx(),
                BuiltInCategory.OST_Topography.GetHashCodeEx(),
                BuiltInCategory.OST_Walls.GetHashCodeEx(),
                BuiltInCategory.OST_VerticalCirculation.GetHashCodeEx(),
                BuiltInCategory.OST_Windows.GetHashCodeEx()
            };
        }
        /// <summary>
        /// Architecture annotation categories: tags for most architecture model categories, datums
        /// such as Levels, Grids and reference planes, view markers (Sections, Callouts,
        /// ElevationMarks, CalloutBoundary), dimensions and spot annotations, TitleBlocks and
        /// Constraints.
        /// </summary>
        public static long[] GetAnnotationCategoriesArchitecture()
        {
            // Comes first in GetAnnotationCategories; AdaptivePoints, the first entry, is also the
            // only entry of the private adaptive list further down.
            return new long[] {
                BuiltInCategory.OST_AdaptivePoints.GetHashCodeEx(),
                BuiltInCategory.OST_AreaTags.GetHashCodeEx(),
                BuiltInCategory.OST_AssemblyTags.GetHashCodeEx(),
                BuiltInCategory.OST_CalloutBoundary.GetHashCodeEx(),
                BuiltInCategory.OST_Callouts.GetHashCodeEx(),
                BuiltInCategory.OST_CaseworkTags.GetHashCodeEx(),
                BuiltInCategory.OST_CeilingTags.GetHashCodeEx(),
                BuiltInCategory.OST_ColorFillLegends.GetHashCodeEx(),
                BuiltInCategory.OST_StructConnectionSymbols.GetHashCodeEx(),
                BuiltInCategory.OST_ContourLabels.GetHashCodeEx(),
                BuiltInCategory.OST_CurtainWallPanelTags.GetHashCodeEx(),
                BuiltInCategory.OST_DetailComponentTags.GetHashCodeEx(),
                BuiltInCategory.OST_Dimensions.GetHashCodeEx(),
                BuiltInCategory.OST_DoorTags.GetHashCodeEx(),
                BuiltInCategory.OST_Dimensions.GetHashCodeEx(),
                BuiltInCategory.OST_ElectricalEquipmentTags.GetHashCodeEx(),
                BuiltInCategory.OST_ElectricalFixtureTags.GetHashCodeEx(),
                BuiltInCategory.OST_ElevationMarks.GetHashCodeEx(),
                BuiltInCategory.OST_FloorTags.GetHashCodeEx(),
                BuiltInCategory.OST_FireProtectionTags.GetHashCodeEx(),
                BuiltInCategory.OST_FurnitureSystemTags.GetHashCodeEx(),
                BuiltInCategory.OST_FurnitureTags.GetHashCodeEx(),
                BuiltInCategory.OST_GenericAnnotation.GetHashCodeEx(),
                BuiltInCategory.OST_GenericModelTags.GetHashCodeEx(),
                BuiltInCategory.OST_Grids.GetHashCodeEx(),
                BuiltInCategory.OST_GuideGrid.GetHashCodeEx(),
                BuiltInCategory.OST_KeynoteTags.GetHashCodeEx(),
                BuiltInCategory.OST_Levels.GetHashCodeEx(),
                BuiltInCategory.OST_LightingFixtureTags.GetHashCodeEx(),
                BuiltInCategory.OST_MassFloorsAll.GetHashCodeEx(),
                BuiltInCategory.OST_Matchline.GetHashCodeEx(),
                BuiltInCategory.OST_MaterialTags.GetHashCodeEx(),
                BuiltInCategory.OST_MechanicalEquipmentTags.GetHashCodeEx(),
                BuiltInCategory.OST_MultiCategoryTags.GetHashCodeEx(),
                BuiltInCategory.OST_PanelScheduleGraphics.GetHashCodeEx(),
                BuiltInCategory.OST_ParkingTags.GetHashCodeEx(),
                BuiltInCategory.OST_PartTags.GetHashCodeEx(),
                BuiltInCategory.OST_PlanRegion.GetHashCodeEx(),
                BuiltInCategory.OST_PlantingTags.GetHashCodeEx(),
                BuiltInCategory.OST_PlumbingFixtureTags.GetHashCodeEx(),
                BuiltInCategory.OST_SitePropertyLineSegmentTags.GetHashCodeEx(),
                BuiltInCategory.OST_SitePropertyTags.GetHashCodeEx(),
                BuiltInCategory.OST_StairsRailingTags.GetHashCodeEx(),
                BuiltInCategory.OST_ReferenceLines.GetHashCodeEx(),
                BuiltInCategory.OST_CLines.GetHashCodeEx(),
                BuiltInCategory.OST_ReferencePoints.GetHashCodeEx(),
                BuiltInCategory.OST_RevisionCloudTags.GetHashCodeEx(),
                BuiltInCategory.OST_RevisionClouds.GetHashCodeEx(),
                BuiltInCategory.OST_SpotElevSymbols.GetHashCodeEx(),
                BuiltInCategory.OST_RoomTags.GetHashCodeEx(),
                BuiltInCategory.OST_ScheduleGraphics.GetHashCodeEx(),
                BuiltInCategory.OST_VolumeOfInterest.GetHashCodeEx(),
                BuiltInCategory.OST_SectionBox.GetHashCodeEx(),
                BuiltInCategory.OST_Sections.GetHashCodeEx(),
                BuiltInCategory.OST_SignageTags.GetHashCodeEx(),
                BuiltInCategory.OST_SiteTags.GetHashCodeEx(),
                BuiltInCategory.OST_SpecialityEquipmentTags.GetHashCodeEx(),
                BuiltInCategory.OST_SpotCoordinates.GetHashCodeEx(),
                BuiltInCategory.OST_SpotElevations.GetHashCodeEx(),
                BuiltInCategory.OST_SpotSlopes.GetHashCodeEx(),
                BuiltInCategory.OST_StairsLandingTags.GetHashCodeEx(),
                BuiltInCategory.OST_StairsPaths.GetHashCodeEx(),
                BuiltInCategory.OST_StairsRunTags.GetHashCodeEx(),
                BuiltInCategory.OST_StairsSupportTags.GetHashCodeEx(),
                BuiltInCategory.OST_StairsTags.GetHashCodeEx(),
                BuiltInCategory.OST_StairsTriserNumbers.GetHashCodeEx(),
                BuiltInCategory.OST_TextNotes.GetHashCodeEx(),
                BuiltInCategory.OST_TitleBlocks.GetHashCodeEx(),
                BuiltInCategory.OST_ReferenceViewerSymbol.GetHashCodeEx(),
                BuiltInCategory.OST_TitleBlocks.GetHashCodeEx(),
                BuiltInCategory.OST_WallTags.GetHashCodeEx(),
                BuiltInCategory.OST_WindowTags.GetHashCodeEx(),
                BuiltInCategory.OST_Constraints.GetHashCodeEx()
            };
        }
        /// <summary>
        /// Holds 12 structure-only model categories, such as framing, columns, foundations,
        /// connections and reinforcement. Walls and Floors are not listed here, so
        /// GetModelCategories takes them from the architecture array.
        /// </summary>
        public static long[] GetModelCategoriesStructure()
        {
            // Appended second in GetModelCategories, right after the architecture entries.
            return new long[] {
                BuiltInCategory.OST_AreaRein.GetHashCodeEx(),
                BuiltInCategory.OST_StructuralFramingSystem.GetHashCodeEx(),
                BuiltInCategory.OST_StructuralColumns.GetHashCodeEx(),
                BuiltInCategory.OST_StructConnections.GetHashCodeEx(),
                BuiltInCategory.OST_FabricAreas.GetHashCodeEx(),
                BuiltInCategory.OST_FabricReinforcement.GetHashCodeEx(),
                BuiltInCategory.OST_StructuralFoundation.GetHashCodeEx(),
                BuiltInCategory.OST_StructuralFraming.GetHashCodeEx(),
                BuiltInCategory.OST_PathRein.GetHashCodeEx(),
                BuiltInCategory.OST_Rebar.GetHashCodeEx(),
                BuiltInCategory.OST_StructuralStiffener.GetHashCodeEx(),
                BuiltInCategory.OST_StructuralTruss.GetHashCodeEx()
            };
        }
        /// <summary>
        /// Structure annotation categories: analytical element tags, load tags, reinforcement and
        /// fabric tags with their span symbols, framing, column and foundation tags, and the
        /// annotation categories shared with other disciplines, such as Grids, Levels, Dimensions
        /// and TitleBlocks.
        /// </summary>
        public static long[] GetAnnotationCategoriesStructure()
        {
            // Appended second in GetAnnotationCategories; it also lists FoundationSlabAnalytical,
            // which appears in the analytical array as well, so that category is returned as an
            // annotation category.
            return new long[] {
                BuiltInCategory.OST_BeamAnalyticalTags.GetHashCodeEx(),
                BuiltInCategory.OST_BraceAnalyticalTags.GetHashCodeEx(),
                BuiltInCategory.OST_ColumnAnalyticalTags.GetHashCodeEx(),
                BuiltInCategory.OST_FloorAnalyticalTags.GetHashCodeEx(),
                BuiltInCategory.OST_FoundationSlabAnalyticalTags.GetHashCodeEx(),
                BuiltInCategory.OST_FoundationSlabAnalytical.GetHashCodeEx(),
                BuiltInCategory.OST_IsolatedFoundationAnalyticalTags.GetHashCodeEx(),
                BuiltInCategory.OST_NodeAnalyticalTags.GetHashCodeEx(),
                BuiltInCategory.OST_AreaLoadTags.GetHashCodeEx(),
                BuiltInCategory.OST_AssemblyTags.GetHashCodeEx(),
                BuiltInCategory.OST_StructuralBracePlanReps.GetHashCodeEx(),
                BuiltInCategory.OST_StructuralColumnStickSymbols.GetHashCodeEx(),
                BuiltInCategory.OST_CalloutHeads.GetHashCodeEx(),
                BuiltInCategory.OST_Callouts.GetHashCodeEx(),
                BuiltInCategory.OST_StructConnectionSymbols.GetHashCodeEx(),
                BuiltInCategory.OST_DetailComponentTags.GetHashCodeEx(),
                BuiltInCategory.OST_Dimensions.GetHashCodeEx(),
                BuiltInCategory.OST_SpotElevations.GetHashCodeEx(),
                BuiltInCategory.OST_FloorTags.GetHashCodeEx(),
                BuiltInCategory.OST_FootingSpanDirectionComp.GetHashCodeEx(),
                BuiltInCategory.OST_GenericAnnotation.GetHashCodeEx(),
                BuiltInCategory.OST_GenericModelTags.GetHashCodeEx(),
                BuiltInCategory.OST_Grids.GetHashCodeEx(),
                BuiltInCategory.OST_GuideGrid.GetHashCodeEx(),
                BuiltInCategory.OST_InternalAreaLoadTags.GetHashCodeEx(),
                BuiltInCategory.OST_InternalLineLoadTags.GetHashCodeEx(),
                BuiltInCategory.OST_InternalPointLoadTags.GetHashCodeEx(),
                BuiltInCategory.OST_KeynoteTags.GetHashCodeEx(),
                BuiltInCategory.OST_Levels.GetHashCodeEx(),
                BuiltInCategory.OST_LineLoadTags.GetHashCodeEx(),
                BuiltInCategory.OST_MassAreaFaceTags.GetHashCodeEx(),
                BuiltInCategory.OST_MassTags.GetHashCodeEx(),
                BuiltInCategory.OST_Matchline.GetHashCodeEx(),
                BuiltInCategory.OST_MaterialTags.GetHashCodeEx(),
                BuiltInCategory.OST_MultiCategoryTags.GetHashCodeEx(),
                BuiltInCategory.OST_PanelScheduleGraphics.GetHashCodeEx(),
                BuiltInCategory.OST_PartTags.GetHashCodeEx(),
                BuiltInCategory.OST_PlanRegion.GetHashCodeEx(),
                BuiltInCategory.OST_PointLoadTags.GetHashCodeEx(),
                BuiltInCategory.OST_ReferenceLines.GetHashCodeEx(),
                BuiltInCategory.OST_ReferencePoints.GetHashCodeEx(),
                BuiltInCategory.OST_RevisionCloudTags.GetHashCodeEx(),
                BuiltInCategory.OST_RevisionClouds.GetHashCodeEx(),
                BuiltInCategory.OST_SpotElevSymbols.GetHashCodeEx(),
                BuiltInCategory.OST_ScheduleGraphics.GetHashCodeEx(),
                BuiltInCategory.OST_SectionBox.GetHashCodeEx(),
                BuiltInCategory.OST_Sections.GetHashCodeEx(),
                BuiltInCategory.OST_SpanDirectionSymbol.GetHashCodeEx(),
                BuiltInCategory.OST_SpotCoordinates.GetHashCodeEx(),
                BuiltInCategory.OST_SpotElevations.GetHashCodeEx(),
                BuiltInCategory.OST_SpotSlopes.GetHashCodeEx(),
                BuiltInCategory.OST_StairsLandingTags.GetHashCodeEx(),
                BuiltInCategory.OST_StairsPaths.GetHashCodeEx(),
                BuiltInCategory.OST_StairsRunTags.GetHashCodeEx(),
                BuiltInCategory.OST_StairsSupportTags.GetHashCodeEx(),
                BuiltInCategory.OST_StairsTags.GetHashCodeEx(),
                BuiltInCategory.OST_StairsTriserNumbers.GetHashCodeEx(),
                BuiltInCategory.OST_StructuralAnnotations.GetHashCodeEx(),
                BuiltInCategory.OST_AreaReinSpanSymbol.GetHashCodeEx(),
                BuiltInCategory.OST_AreaReinTags.GetHashCodeEx(),
                BuiltInCategory.OST_BeamSystemTags.GetHashCodeEx(),
                BuiltInCategory.OST_StructuralColumnTags.GetHashCodeEx(),
                BuiltInCategory.OST_StructConnectionTags.GetHashCodeEx(),
                BuiltInCategory.OST_FabricReinSpanSymbol.GetHashCodeEx(),
                BuiltInCategory.OST_FabricReinforcementTags.GetHashCodeEx(),
                BuiltInCategory.OST_StructuralFoundationTags.GetHashCodeEx(),
                BuiltInCategory.OST_StructuralFramingTags.GetHashCodeEx(),
                BuiltInCategory.OST_PathReinSpanSymbol.GetHashCodeEx(),
                BuiltInCategory.OST_PathReinTags.GetHashCodeEx(),
                BuiltInCategory.OST_RebarTags.GetHashCodeEx(),
                BuiltInCategory.OST_StructuralStiffenerTags.GetHashCodeEx(),
                BuiltInCategory.OST_TrussTags.GetHashCodeEx(),
                BuiltInCategory.OST_TextNotes.GetHashCodeEx(),
                BuiltInCategory.OST_TitleBlocks.GetHashCodeEx(),
                BuiltInCategory.OST_ReferenceViewerSymbol.GetHashCodeEx(),
                BuiltInCategory.OST_ViewportLabel.GetHashCodeEx(),
                BuiltInCategory.OST_WallTags.GetHashCodeEx()
            };
        }
        /// <summary>
        /// Holds 14 analytical categories: analytical members, slabs, walls, nodes and links, plus
        /// boundary conditions, loads and load cases. No combining method in this class adds this
        /// array, so its entries reach a caller only through a direct call, except
        /// FoundationSlabAnalytical as noted in the structure annotation array.
        /// </summary>
        public static long[] GetAnalyticalModelCategoriesStructure()
        {
            return new long[] {
                BuiltInCategory.OST_BeamAnalytical.GetHashCodeEx(),
                BuiltInCategory.OST_BraceAnalytical.GetHashCodeEx(),
                BuiltInCategory.OST_ColumnAnalytical.GetHashCodeEx(),
                BuiltInCategory.OST_FloorAnalytical.GetHashCodeEx(),
                BuiltInCategory.OST_FoundationSlabAnalytical.GetHashCodeEx(),
                BuiltInCategory.OST_IsolatedFoundationAnalytical.GetHashCodeEx(),
                BuiltInCategory.OST_LinksAnalytical.GetHashCodeEx(),
                BuiltInCategory.OST_AnalyticalNodes.GetHashCodeEx(),
                BuiltInCategory.OST_WallFoundationAnalytical.GetHashCodeEx(),
                BuiltInCategory.OST_WallAnalytical.GetHashCodeEx(),
                BuiltInCategory.OST_BoundaryConditions.GetHashCodeEx(),
                BuiltInCategory.OST_InternalLoads.GetHashCodeEx(),
                BuiltInCategory.OST_LoadCases.GetHashCodeEx(),
                BuiltInCategory.OST_Loads.GetHashCodeEx()
                        };
        }
        /// <summary>
        /// Holds 20 mechanical model categories: duct curves, fittings, accessories, terminals,
        /// insulation, linings, placeholders and fabrication ductwork, HVAC zones and MEP spaces,
        /// plus categories shared with other disciplines such as Areas, Rooms, Mass, Parts, Lines
        /// and MechanicalEquipment.
        /// </summary>
        public static long[] GetModelCategoriesMechanical()
        {
            // Appended third in GetModelCategories, after the structure entries.
            return new long[] {
                BuiltInCategory.OST_DuctTerminal.GetHashCodeEx(),
                BuiltInCategory.OST_Areas.GetHashCodeEx(),
                BuiltInCategory.OST_DetailComponents.GetHashCodeEx(),
                BuiltInCategory.OST_DuctAccessory.GetHashCodeEx(),
                BuiltInCategory.OST_DuctFitting.GetHashCodeEx(),
                BuiltInCategory.OST_DuctInsulations.GetHashCodeEx(),
                BuiltInCategory.OST_DuctLinings.GetHashCodeEx(),
                BuiltInCategory.OST_PlaceHolderDucts.GetHashCodeEx(),
                BuiltInCategory.OST_DuctCurves.GetHashCodeEx(),
                BuiltInCategory.OST_FabricationDuctwork.GetHashCodeEx(),
                BuiltInCategory.OST_FlexDuctCurves.GetHashCodeEx(),
                BuiltInCategory.OST_GenericModel.GetHashCodeEx(),
                BuiltInCategory.OST_HVAC_Zones.GetHashCodeEx(),
                BuiltInCategory.OST_Lines.GetHashCodeEx(),
                BuiltInCategory.OST_Mass.GetHashCodeEx(),
                BuiltInCategory.OST_MechanicalEquipment.GetHashCodeEx(),
                BuiltInCategory.OST_Parts.GetHashCodeEx(),
                BuiltInCategory.OST_RasterImages.GetHashCodeEx(),
                BuiltInCategory.OST_Rooms.GetHashCodeEx(),
                BuiltInCategory.OST_MEPSpaces.GetHashCodeEx()
            };
        }
        /// <summary>
        /// Mechanical annotation categories: tags for ducts, duct fittings, accessories, terminals,
        /// insulation and linings, duct color fills and their legends, fabrication hanger tags,
        /// space and zone tags, and the shared datums, views and title blocks.
        /// </summary>
        public static long[] GetAnnotationCategoriesMechanical()
        {
            // Appended third in GetAnnotationCategories.
            return new long[] {
                BuiltInCategory.OST_AdaptivePoints.GetHashCodeEx(),
                BuiltInCategory.OST_DuctTerminalTags.GetHashCodeEx(),
                BuiltInCategory.OST_AreaTags.GetHashCodeEx(),
                BuiltInCategory.OST_AssemblyTags.GetHashCodeEx(),
                BuiltInCategory.OST_Callouts.GetHashCodeEx(),
                BuiltInCategory.OST_ColorFillLegends.GetHashCodeEx(),
                BuiltInCategory.OST_DetailComponentTags.GetHashCodeEx(),
                BuiltInCategory.OST_Dimensions.GetHashCodeEx(),
                BuiltInCategory.OST_DuctAccessoryTags.GetHashCodeEx(),
                BuiltInCategory.OST_DuctColorFills.GetHashCodeEx(),
                BuiltInCategory.OST_DuctColorFillLegends.GetHashCodeEx(),
                BuiltInCategory.OST_DuctFittingTags.GetHashCodeEx(),
                BuiltInCategory.OST_DuctInsulationsTags.GetHashCodeEx(),
                BuiltInCategory.OST_DuctLiningsTags.GetHashCodeEx(),
                BuiltInCategory.OST_FabricationHangerTags.GetHashCodeEx(),
                BuiltInCategory.OST_DuctTags.GetHashCodeEx(),
                BuiltInCategory.OST_FlexDuctTags.GetHashCodeEx(),
                BuiltInCategory.OST_GenericAnnotation.GetHashCodeEx(),
                BuiltInCategory.OST_GenericModelTags.GetHashCodeEx(),
                BuiltInCategory.OST_Grids.GetHashCodeEx(),
                BuiltInCategory.OST_GuideGrid.GetHashCodeEx(),
                BuiltInCategory.OST_KeynoteTags.GetHashCodeEx(),
                BuiltInCategory.OST_Levels.GetHashCodeEx(),
                BuiltInCategory.OST_Matchline.GetHashCodeEx(),
                BuiltInCategory.OST_MaterialTags.GetHashCodeEx(),
                BuiltInCategory.OST_MechanicalEquipmentTags.GetHashCodeEx(),
                BuiltInCategory.OST_MultiCategoryTags.GetHashCodeEx(),
                BuiltInCategory.OST_PanelScheduleGraphics.GetHashCodeEx(),
                BuiltInCategory.OST_PartTags.GetHashCodeEx(),
                BuiltInCategory.OST_PlanRegion.GetHashCodeEx(),
                BuiltInCategory.OST_ReferenceLines.GetHashCodeEx(),
                BuiltInCategory.OST_ReferencePoints.GetHashCodeEx(),
                BuiltInCategory.OST_RevisionCloudTags.GetHashCodeEx(),
                BuiltInCategory.OST_RevisionClouds.GetHashCodeEx(),
                BuiltInCategory.OST_SpotElevSymbols.GetHashCodeEx(),
                BuiltInCategory.OST_RoomTags.GetHashCodeEx(),
                BuiltInCategory.OST_ScheduleGraphics.GetHashCodeEx(),
                BuiltInCategory.OST_SectionBox.GetHashCodeEx(),
                BuiltInCategory.OST_Sections.GetHashCodeEx(),
                BuiltInCategory.OST_MEPSpaceTags.GetHashCodeEx(),
                BuiltInCategory.OST_TextNotes.GetHashCodeEx(),
                BuiltInCategory.OST_TitleBlocks.GetHashCodeEx(),
                BuiltInCategory.OST_ReferenceViewerSymbol.GetHashCodeEx(),
                BuiltInCategory.OST_ViewportLabel.GetHashCodeEx(),
                BuiltInCategory.OST_ZoneTags.GetHashCodeEx()

            };
        }
        /// <summary>
        /// Holds 16 piping model categories: pipes, flex pipes, fittings, accessories, insulation,
        /// placeholders, fabrication pipework, plumbing fixtures and sprinklers, together with the
        /// shared Areas, Mass, Parts, GenericModel and MechanicalEquipment.
        /// </summary>
        public static long[] GetModelCategoriesPiping()
        {
            // Appended last in GetModelCategories, after the electrical entries, even though it is
            // declared before the electrical array.
            return new long[] {
                BuiltInCategory.OST_Areas.GetHashCodeEx(),
                BuiltInCategory.OST_DetailComponents.GetHashCodeEx(),
                BuiltInCategory.OST_FlexPipeCurves.GetHashCodeEx(),
                BuiltInCategory.OST_FabricationPipework.GetHashCodeEx(),
                BuiltInCategory.OST_GenericModel.GetHashCodeEx(),
                BuiltInCategory.OST_Mass.GetHashCodeEx(),
                BuiltInCategory.OST_MechanicalEquipment.GetHashCodeEx(),
                BuiltInCategory.OST_Parts.GetHashCodeEx(),
                BuiltInCategory.OST_PipeAccessory.GetHashCodeEx(),
                BuiltInCategory.OST_PipeFitting.GetHashCodeEx(),
                BuiltInCategory.OST_PipeInsulations.GetHashCodeEx(),
                BuiltInCategory.OST_PlaceHolderPipes.GetHashCodeEx(),
                BuiltInCategory.OST_PipeCurves.GetHashCodeEx(),
                BuiltInCategory.OST_PlumbingFixtures.GetHashCodeEx(),
                BuiltInCategory.OST_RasterImages.GetHashCodeEx(),
                BuiltInCategory.OST_Sprinklers.GetHashCodeEx()
            };
        }
        /// <summary>
        /// Piping annotation categories: tags for pipes, flex pipes, fittings, accessories,
        /// insulation, plumbing fixtures and sprinklers, pipe color fills and their legends, and
        /// the shared datums, view markers and title blocks.
        /// </summary>
        public static long[] GetAnnotationCategoriesPiping()
        {
            // Appended last in GetAnnotationCategories.
            return new long[] {
                BuiltInCategory.OST_AdaptivePoints.GetHashCodeEx(),
                BuiltInCategory.OST_AreaTags.GetHashCodeEx(),
                BuiltInCategory.OST_AssemblyTags.GetHashCodeEx(),
                BuiltInCategory.OST_Callouts.GetHashCodeEx(),
                BuiltInCategory.OST_ColorFillLegends.GetHashCodeEx(),
                BuiltInCategory.OST_DetailComponentTags.GetHashCodeEx(),
                BuiltInCategory.OST_Dimensions.GetHashCodeEx(),
                BuiltInCategory.OST_FabricationHangerTags.GetHashCodeEx(),
                BuiltInCategory.OST_FlexPipeTags.GetHashCodeEx(),
                BuiltInCategory.OST_GenericAnnotation.GetHashCodeEx(),
                BuiltInCategory.OST_GenericModelTags.GetHashCodeEx(),
                BuiltInCategory.OST_Grids.GetHashCodeEx(),
                BuiltInCategory.OST_GuideGrid.GetHashCodeEx(),
                BuiltInCategory.OST_KeynoteTags.GetHashCodeEx(),
                BuiltInCategory.OST_Levels.GetHashCodeEx(),
                BuiltInCategory.OST_Matchline.GetHashCodeEx(),
                BuiltInCategory.OST_MaterialTags.GetHashCodeEx(),
                BuiltInCategory.OST_MechanicalEquipmentTags.GetHashCodeEx(),
                BuiltInCategory.OST_MultiCategoryTags.GetHashCodeEx(),
                BuiltInCategory.OST_PanelScheduleGraphics.GetHashCodeEx(),
                BuiltInCategory.OST_PartTags.GetHashCodeEx(),
                BuiltInCategory.OST_PipeAccessoryTags.GetHashCodeEx(),
                BuiltInCategory.OST_PipeColorFills.GetHashCodeEx(),
                BuiltInCategory.OST_PipeColorFillLegends.GetHashCodeEx(),
                BuiltInCategory.OST_PipeFittingTags.GetHashCodeEx(),
                BuiltInCategory.OST_PipeInsulationsTags.GetHashCodeEx(),
                BuiltInCategory.OST_PipeTags.GetHashCodeEx(),
                BuiltInCategory.OST_PlanRegion.GetHashCodeEx(),
                BuiltInCategory.OST_PlumbingFixtureTags.GetHashCodeEx(),
                BuiltInCategory.OST_ReferenceLines.GetHashCodeEx(),
                BuiltInCategory.OST_ReferencePoints.GetHashCodeEx(),
                BuiltInCategory.OST_RevisionCloudTags.GetHashCodeEx(),
                BuiltInCategory.OST_RevisionClouds.GetHashCodeEx(),
                BuiltInCategory.OST_SpotElevSymbols.GetHashCodeEx(),
                BuiltInCategory.OST_RoomTags.GetHashCodeEx(),
                BuiltInCategory.OST_ScheduleGraphics.GetHashCodeEx(),
                BuiltInCategory.OST_SectionBox.GetHashCodeEx(),
                BuiltInCategory.OST_Sections.GetHashCodeEx(),
                BuiltInCategory.OST_MEPSpaceTags.GetHashCodeEx(),
                BuiltInCategory.OST_SprinklerTags.GetHashCodeEx(),
                BuiltInCategory.OST_TextNotes.GetHashCodeEx(),
                BuiltInCategory.OST_TitleBlocks.GetHashCodeEx(),
                BuiltInCategory.OST_ReferenceViewerSymbol.GetHashCodeEx()
            };
        }
        /// <summary>
        /// Holds 25 electrical model categories: cable tray and conduit with their fittings and
        /// runs, wire, and the device families (communication, data, fire alarm, lighting, nurse
        /// call, security, telephone), together with the shared Areas, Rooms, MEPSpaces, Mass and
        /// Parts.
        /// </summary>
        public static long[] GetModelCategoriesElectrical()
        {
            // Appended fourth in GetModelCategories, between the mechanical and piping entries.
            return new long[] {
                BuiltInCategory.OST_Areas.GetHashCodeEx(),
                BuiltInCategory.OST_CableTrayFitting.GetHashCodeEx(),
                BuiltInCategory.OST_CableTrayRun.GetHashCodeEx(),
                BuiltInCategory.OST_CableTray.GetHashCodeEx(),
                BuiltInCategory.OST_CommunicationDevices.GetHashCodeEx(),
                BuiltInCategory.OST_ConduitFitting.GetHashCodeEx(),
                BuiltInCategory.OST_ConduitRun.GetHashCodeEx(),
                BuiltInCategory.OST_Conduit.GetHashCodeEx(),
                BuiltInCategory.OST_DataDevices.GetHashCodeEx(),
                BuiltInCategory.OST_DetailComponents.GetHashCodeEx(),
                BuiltInCategory.OST_ElectricalEquipment.GetHashCodeEx(),
                BuiltInCategory.OST_ElectricalFixtures.GetHashCodeEx(),
                BuiltInCategory.OST_FireAlarmDevices.GetHashCodeEx(),
                BuiltInCategory.OST_GenericModel.GetHashCodeEx(),
                BuiltInCategory.OST_LightingDevices.GetHashCodeEx(),
                BuiltInCategory.OST_LightingFixtures.GetHashCodeEx(),
                BuiltInCategory.OST_Mass.GetHashCodeEx(),
                BuiltInCategory.OST_NurseCallDevices.GetHashCodeEx(),
                BuiltInCategory.OST_Parts.GetHashCodeEx(),
                BuiltInCategory.OST_RasterImages.GetHashCodeEx(),
                BuiltInCategory.OST_Rooms.GetHashCodeEx(),
                BuiltInCategory.OST_SecurityDevices.GetHashCodeEx(),
                BuiltInCategory.OST_MEPSpaces.GetHashCodeEx(),
                BuiltInCategory.OST_TelephoneDevices.GetHashCodeEx(),
                BuiltInCategory.OST_Wire.GetHashCodeEx()

            };
        }
        /// <summary>
        /// Electrical annotation categories: tags for cable trays, conduits, fittings, equipment,
        /// fixtures and each device family, space tags, and the shared datums, view markers and
        /// title blocks.
        /// </summary>
        public static long[] GetAnnotationCategoriesElectrical()
        {
            // Appended fourth in GetAnnotationCategories, between the mechanical and piping
            // entries.
            return new long[] {
                BuiltInCategory.OST_AdaptivePoints.GetHashCodeEx(),
                BuiltInCategory.OST_AreaTags.GetHashCodeEx(),
                BuiltInCategory.OST_AssemblyTags.GetHashCodeEx(),
                BuiltInCategory.OST_CableTrayFittingTags.GetHashCodeEx(),
                BuiltInCategory.OST_CableTrayTags.GetHashCodeEx(),
                BuiltInCategory.OST_Callouts.GetHashCodeEx(),
                BuiltInCategory.OST_ColorFillLegends.GetHashCodeEx(),
                BuiltInCategory.OST_CommunicationDeviceTags.GetHashCodeEx(),
                BuiltInCategory.OST_ConduitFittingTags.GetHashCodeEx(),
                BuiltInCategory.OST_CableTrayTags.GetHashCodeEx(),
                BuiltInCategory.OST_Callouts.GetHashCodeEx(),
                BuiltInCategory.OST_ColorFillLegends.GetHashCodeEx(),
                BuiltInCategory.OST_CommunicationDeviceTags.GetHashCodeEx(),
                BuiltInCategory.OST_ConduitFittingTags.GetHashCodeEx(),
                BuiltInCategory.OST_ConduitTags.GetHashCodeEx(),
                BuiltInCategory.OST_DataDeviceTags.GetHashCodeEx(),
                BuiltInCategory.OST_DetailComponentTags.GetHashCodeEx(),
                BuiltInCategory.OST_Dimensions.GetHashCodeEx(),
                BuiltInCategory.OST_ElectricalEquipmentTags.GetHashCodeEx(),
                BuiltInCategory.OST_ElectricalFixtureTags.GetHashCodeEx(),
                BuiltInCategory.OST_ElevationMarks.GetHashCodeEx(),
                BuiltInCategory.OST_FireAlarmDeviceTags.GetHashCodeEx(),
                BuiltInCategory.OST_GenericAnnotation.GetHashCodeEx(),
                BuiltInCategory.OST_GenericModelTags.GetHashCodeEx(),
                BuiltInCategory.OST_Grids.GetHashCodeEx(),
                BuiltInCategory.OST_GuideGrid.GetHashCodeEx(),
                BuiltInCategory.OST_KeynoteTags.GetHashCodeEx(),
                BuiltInCategory.OST_Levels.GetHashCodeEx(),
                BuiltInCategory.OST_LightingDeviceTags.GetHashCodeEx(),
                BuiltInCategory.OST_LightingFixtureTags.GetHashCodeEx(),
                BuiltInCategory.OST_Matchline.GetHashCodeEx(),
                BuiltInCategory.OST_MaterialTags.GetHashCodeEx(),
                BuiltInCategory.OST_MultiCategoryTags.GetHashCodeEx(),
                BuiltInCategory.OST_NurseCallDeviceTags.GetHashCodeEx(),
                BuiltInCategory.OST_PanelScheduleGraphics.GetHashCodeEx(),
                BuiltInCategory.OST_PartTags.GetHashCodeEx(),
                BuiltInCategory.OST_PlanRegion.GetHashCodeEx(),
                BuiltInCategory.OST_ReferenceLines.GetHashCodeEx(),
                BuiltInCategory.OST_ReferencePoints.GetHashCodeEx(),
                BuiltInCategory.OST_RevisionCloudTags.GetHashCodeEx(),
                BuiltInCategory.OST_RevisionClouds.GetHashCodeEx(),
                BuiltInCategory.OST_SpotElevSymbols.GetHashCodeEx(),
                BuiltInCategory.OST_RoomTags.GetHashCodeEx(),
                BuiltInCategory.OST_ScheduleGraphics.GetHashCodeEx(),
                BuiltInCategory.OST_SectionBox.GetHashCodeEx(),
                BuiltInCategory.OST_Sections.GetHashCodeEx(),
                BuiltInCategory.OST_SecurityDeviceTags.GetHashCodeEx(),
                BuiltInCategory.OST_MEPSpaceTags.GetHashCodeEx(),
                BuiltInCategory.OST_TelephoneDeviceTags.GetHashCodeEx(),
                BuiltInCategory.OST_TextNotes.GetHashCodeEx(),
                BuiltInCategory.OST_TitleBlocks.GetHashCodeEx(),
                BuiltInCategory.OST_ReferenceViewerSymbol.GetHashCodeEx(),
                BuiltInCategory.OST_ViewportLabel.GetHashCodeEx()

            };
        }
        /// <summary>
        /// Sheets and views only; no combining method adds these, so they never appear in the model
        /// or annotation lists.
        /// </summary>
        internal static long[] GetDocumentationCategories()
        {
            return new long[] {
                BuiltInCategory.OST_Sheets.GetHashCodeEx(),
                BuiltInCategory.OST_Views.GetHashCodeEx()
            };
        }
        /// <summary>
        /// Views only, which is a subset of the documentation array above.
        /// </summary>
        internal static long[] GetDocumentationTemplateCategories()
        {
            return new long[] {
               BuiltInCategory.OST_Views.GetHashCodeEx()
            };
        }
        /// <summary>
        /// Assemblies, Parts and Revit links. Parts is also in every discipline model array except
        /// structure, so it is returned by both GetSpecialCategories and GetModelCategories.
        /// </summary>
        public static long[] GetModelCategoriesSpecial()
        {
            return new long[] {
                BuiltInCategory.OST_Assemblies.GetHashCodeEx(),
                BuiltInCategory.OST_Parts.GetHashCodeEx(),
                BuiltInCategory.OST_RvtLinks.GetHashCodeEx()
            };
        }

        #region Category Collections
        /// <summary>
        /// Copies the special array into a new List on each call, so changes a caller makes to the
        /// list are not seen by later calls.
        /// </summary>
        internal static List<long> GetSpecialCategories()
        {
            List<long> cats = new List<long>();
            cats.AddRange(GetModelCategoriesSpecial());
            return cats;
        }

        /// <summary>
        /// Appends the five annotation arrays in the order architecture, structure, mechanical,
        /// electrical, piping, and keeps repeats. For example, Levels is in all five arrays and so
        /// appears 5 times, and AdaptivePoints appears 4 times because structure does not list it.
        /// Contains checks are unaffected by the repeats, but Count and any per-entry loop see
        /// them.
        /// </summary>
        internal static List<long> GetAnnotationCategories()
        {
            List<long> cats = new List<long>();
            cats.AddRange(GetAnnotationCategoriesArchitecture());
            cats.AddRange(GetAnnotationCategoriesStructure());
            cats.AddRange(GetAnnotationCategoriesMechanical());
            cats.AddRange(GetAnnotationCategoriesElectrical());
            cats.AddRange(GetAnnotationCategoriesPiping());
            return cats;
        }
        private static List<long> GetAdaptiveCategories()
        {
            return new List<long>()
            {
                BuiltInCategory.OST_AdaptivePoints.GetHashCodeEx()
            };
        }
        /// <summary>
        /// Appends the five model arrays in the same discipline order, giving 46 + 12 + 20 + 25 +
        /// 16 = 119 entries with repeats. Areas, for example, appears 4 times (architecture,
        /// mechanical, electrical, piping), and Rooms appears 3 times. A caller that needs each
        /// category once has to remove the repeats itself.
        /// </summary>
        internal static List<long> GetModelCategories()
        {
            List<long> cats = new List<long>();
            cats.AddRange(GetModelCategoriesArchitecture());
            cats.AddRange(GetModelCategoriesStructure());
            cats.AddRange(GetModelCategoriesMechanical());
            cats.AddRange(GetModelCategoriesElectrical());
            cats.AddRange(GetModelCategoriesPiping());
            return cats;
        } 
        #endregion

        internal static Dictionary<int, int> GetTagCategories()
        {
            Dictionary<int, int> categories = new Dictionary<int, int>();
           
            return categories;
        }
    }
}
