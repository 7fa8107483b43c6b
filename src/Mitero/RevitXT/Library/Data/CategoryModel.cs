/*
 * Supplies fixed sets of Revit categories, grouped by discipline (architecture, structure,
 * mechanical, piping, electrical) and by kind (model, annotation, analytical, documentation,
 * special). Each set is returned as long keys produced by the GetHashCodeEx extension. Every entry
 * is either a named BuiltInCategory member or a raw negative integer cast to the enum, and both
 * forms go through the same conversion. Each getter builds a new array or list on every call, so
 * there is no shared state and no required call order. The combining methods concatenate the
 * per-discipline arrays in a fixed order without removing repeats, so a key can occur more than
 * once in a combined list.
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;
using System.Collections.Generic;

namespace Mitero.RevitXT.Library.Data
{
    /// <summary>
    /// Has only static methods and no fields, so nothing is cached between calls and each result is
    /// rebuilt from the literals below. With no access modifier in a namespace, the class is
    /// internal to its assembly.
    /// </summary>
    class CategoryModel
    {
        #region CategoryModel
        /// <summary>
        /// Returns the architecture model keys as a fresh array of 46 entries, in the order
        /// written. GetModelCategories appends this array first, so these keys take the first 46
        /// positions of its result.
        /// </summary>
        public static long[] GetModelCategoriesArchitecture()
        {
            // Raw numbers such as -2000090 are cast straight to BuiltInCategory. C# does no range
            // check on an enum cast, so the value reaches GetHashCodeEx whether or not the enum
            // declares a member with that number. Editing one of these numbers silently changes
            // which key the array holds, and the compiler raises no error.
            return new long[]{
                BuiltInCategory.OST_Areas.GetHashCodeEx(),
                BuiltInCategory.OST_Casework.GetHashCodeEx(),
                BuiltInCategory.OST_Ceilings.GetHashCodeEx(),
                BuiltInCategory.OST_Columns.GetHashCodeEx(),
                BuiltInCategory.OST_CurtainWallPanels.GetHashCodeEx(),
                ((BuiltInCategory)(-2000090)).GetHashCodeEx(),
                BuiltInCategory.OST_CurtainWallMullions.GetHashCodeEx(),
                BuiltInCategory.OST_DetailComponents.GetHashCodeEx(),
                BuiltInCategory.OST_Doors.GetHashCodeEx(),
                BuiltInCategory.OST_ElectricalEquipment.GetHashCodeEx(),
                BuiltInCategory.OST_ElectricalFixtures.GetHashCodeEx(),
                BuiltInCategory.OST_Entourage.GetHashCodeEx(),
                BuiltInCategory.OST_Floors.GetHashCodeEx(),
                ((BuiltInCategory)(-2001392)).GetHashCodeEx(),
                BuiltInCategory.OST_Furniture.GetHashCodeEx(),
                ((BuiltInCategory)(-2001043)).GetHashCodeEx(),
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
                ((BuiltInCategory)(-2000175)).GetHashCodeEx(),
                BuiltInCategory.OST_Ramps.GetHashCodeEx(),
                BuiltInCategory.OST_RasterImages.GetHashCodeEx(),
                BuiltInCategory.OST_Roads.GetHashCodeEx(),
                BuiltInCategory.OST_Roofs.GetHashCodeEx(),
                ((BuiltInCategory)(-2001390)).GetHashCodeEx(),
                ((BuiltInCategory)(-2001391)).GetHashCodeEx(),
                ((BuiltInCategory)(-2001393)).GetHashCodeEx(),
                BuiltInCategory.OST_Rooms.GetHashCodeEx(),
                BuiltInCategory.OST_ShaftOpening.GetHashCodeEx(),
                BuiltInCategory.OST_Site.GetHashCodeEx(),
                ((BuiltInCategory)(-2001058)).GetHashCodeEx(),
                ((BuiltInCategory)(-2001263)).GetHashCodeEx(),
                BuiltInCategory.OST_SpecialityEquipment.GetHashCodeEx(),
                BuiltInCategory.OST_Stairs.GetHashCodeEx(),
                BuiltInCategory.OST_StairsRailing.GetHashCodeEx(),
                BuiltInCategory.OST_Topography.GetHashCodeEx(),
                BuiltInCategory.OST_Walls.GetHashCodeEx(),
                ((BuiltInCategory)(-2000181)).GetHashCodeEx(),
                BuiltInCategory.OST_Windows.GetHashCodeEx()
            };
        }

        /// <summary>
        /// Returns the architecture annotation keys. OST_Dimensions and OST_TitleBlocks are each
        /// written twice in this array, so its length counts them twice, anyone iterating it sees
        /// both copies, and GetAnnotationCategories carries both copies into its result.
        /// </summary>
        public static long[] GetAnnotationCategoriesArchitecture()
        {
            // Uses the same mix of named members and cast numbers as the model lists. The cast
            // entries -2000710, -2000266 and -2000198 are also written in the structure,
            // mechanical, piping and electrical annotation arrays, so editing one occurrence
            // leaves the other four unchanged.
            return new long[] {
                BuiltInCategory.OST_AdaptivePoints.GetHashCodeEx(),
                BuiltInCategory.OST_AreaTags.GetHashCodeEx(),
                BuiltInCategory.OST_AssemblyTags.GetHashCodeEx(),
                ((BuiltInCategory)(-2006110)).GetHashCodeEx(),
                BuiltInCategory.OST_CalloutHeads.GetHashCodeEx(),
                BuiltInCategory.OST_CaseworkTags.GetHashCodeEx(),
                BuiltInCategory.OST_CeilingTags.GetHashCodeEx(),
                BuiltInCategory.OST_ColorFillLegends.GetHashCodeEx(),
                ((BuiltInCategory)(-2006100)).GetHashCodeEx(),
                ((BuiltInCategory)(-2000350)).GetHashCodeEx(),
                BuiltInCategory.OST_CurtaSystemTags.GetHashCodeEx(),
                BuiltInCategory.OST_DetailComponentTags.GetHashCodeEx(),
                BuiltInCategory.OST_Dimensions.GetHashCodeEx(),
                BuiltInCategory.OST_DoorTags.GetHashCodeEx(),
                BuiltInCategory.OST_Dimensions.GetHashCodeEx(),
                BuiltInCategory.OST_ElectricalEquipmentTags.GetHashCodeEx(),
                BuiltInCategory.OST_ElectricalFixtureTags.GetHashCodeEx(),
                BuiltInCategory.OST_ElevationMarks.GetHashCodeEx(),
                BuiltInCategory.OST_FloorTags.GetHashCodeEx(),
                ((BuiltInCategory)(-2001045)).GetHashCodeEx(),
                BuiltInCategory.OST_FurnitureSystemTags.GetHashCodeEx(),
                BuiltInCategory.OST_FurnitureTags.GetHashCodeEx(),
                BuiltInCategory.OST_GenericAnnotation.GetHashCodeEx(),
                BuiltInCategory.OST_GenericModelTags.GetHashCodeEx(),
                BuiltInCategory.OST_Grids.GetHashCodeEx(),
                BuiltInCategory.OST_GuideGrid.GetHashCodeEx(),
                BuiltInCategory.OST_KeynoteTags.GetHashCodeEx(),
                BuiltInCategory.OST_Levels.GetHashCodeEx(),
                BuiltInCategory.OST_LightingFixtureTags.GetHashCodeEx(),
                ((BuiltInCategory)(-2003403)).GetHashCodeEx(),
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
                ((BuiltInCategory)(-2001269)).GetHashCodeEx(),
                ((BuiltInCategory)(-2001267)).GetHashCodeEx(),
                ((BuiltInCategory)(-2000133)).GetHashCodeEx(),
                BuiltInCategory.OST_CLines.GetHashCodeEx(),
                ((BuiltInCategory)(-2000530)).GetHashCodeEx(),
                ((BuiltInCategory)(-2000710)).GetHashCodeEx(),
                BuiltInCategory.OST_RevisionCloudTags.GetHashCodeEx(),
                BuiltInCategory.OST_RevisionClouds.GetHashCodeEx(),
                ((BuiltInCategory)(-2000266)).GetHashCodeEx(),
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
                ((BuiltInCategory)(-2000941)).GetHashCodeEx(),
                ((BuiltInCategory)(-2000938)).GetHashCodeEx(),
                ((BuiltInCategory)(-2000940)).GetHashCodeEx(),
                ((BuiltInCategory)(-2000942)).GetHashCodeEx(),
                BuiltInCategory.OST_StairsTags.GetHashCodeEx(),
                ((BuiltInCategory)(-2000944)).GetHashCodeEx(),
                BuiltInCategory.OST_TextNotes.GetHashCodeEx(),
                BuiltInCategory.OST_TitleBlocks.GetHashCodeEx(),
                ((BuiltInCategory)(-2000198)).GetHashCodeEx(),
                BuiltInCategory.OST_TitleBlocks.GetHashCodeEx(),
                BuiltInCategory.OST_WallTags.GetHashCodeEx(),
                BuiltInCategory.OST_WindowTags.GetHashCodeEx(),
                ((BuiltInCategory)(-2000262)).GetHashCodeEx()
            };
        }
        /// <summary>
        /// Returns 12 structural model keys, all of them named members with no cast numbers. In
        /// GetModelCategories these follow directly after the 46 architecture entries and come
        /// before the mechanical ones.
        /// </summary>
        public static long[] GetModelCategoriesStructure()
        {
            return new long[]{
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
        /// Returns the structural annotation keys, most of them raw casts. OST_SpotElevations is
        /// written twice, once right after OST_Dimensions and again between OST_SpotCoordinates and
        /// OST_SpotSlopes, so it occurs twice here and twice more in GetAnnotationCategories
        /// through this array.
        /// </summary>
        public static long[] GetAnnotationCategoriesStructure()
        {
            // The entry -2009643 is also written in GetAnalyticalModelCategoriesStructure, so the
            // same key comes from both an annotation getter and an analytical getter. Code that
            // classifies a key by the first list containing it will get different answers
            // depending on which list it checks first. The run -2000941, -2000938, -2000940,
            // -2000942, OST_StairsTags, -2000944 matches the architecture annotation array entry
            // for entry and in the same order.
            return new long[]{
                ((BuiltInCategory)(-2009649)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009650)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009651)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009652)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009654)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009643)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009655)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009653)).GetHashCodeEx(),
                ((BuiltInCategory)(-2005252)).GetHashCodeEx(),
                BuiltInCategory.OST_AssemblyTags.GetHashCodeEx(),
                ((BuiltInCategory)(-2000955)).GetHashCodeEx(),
                ((BuiltInCategory)(-2000956)).GetHashCodeEx(),
                ((BuiltInCategory)(-2000223)).GetHashCodeEx(),
                BuiltInCategory.OST_CalloutHeads.GetHashCodeEx(),
                ((BuiltInCategory)(-2006100)).GetHashCodeEx(),
                BuiltInCategory.OST_DetailComponentTags.GetHashCodeEx(),
                BuiltInCategory.OST_Dimensions.GetHashCodeEx(),
                BuiltInCategory.OST_SpotElevations.GetHashCodeEx(),
                BuiltInCategory.OST_FloorTags.GetHashCodeEx(),
                ((BuiltInCategory)(-2005111)).GetHashCodeEx(),
                BuiltInCategory.OST_GenericAnnotation.GetHashCodeEx(),
                BuiltInCategory.OST_GenericModelTags.GetHashCodeEx(),
                BuiltInCategory.OST_Grids.GetHashCodeEx(),
                BuiltInCategory.OST_GuideGrid.GetHashCodeEx(),
                ((BuiltInCategory)(-2005255)).GetHashCodeEx(),
                ((BuiltInCategory)(-2005254)).GetHashCodeEx(),
                ((BuiltInCategory)(-2005253)).GetHashCodeEx(),
                BuiltInCategory.OST_KeynoteTags.GetHashCodeEx(),
                BuiltInCategory.OST_Levels.GetHashCodeEx(),
                ((BuiltInCategory)(-2005251)).GetHashCodeEx(),
                ((BuiltInCategory)(-2003410)).GetHashCodeEx(),
                ((BuiltInCategory)(-2003405)).GetHashCodeEx(),
                BuiltInCategory.OST_Matchline.GetHashCodeEx(),
                BuiltInCategory.OST_MaterialTags.GetHashCodeEx(),
                BuiltInCategory.OST_MultiCategoryTags.GetHashCodeEx(),
                BuiltInCategory.OST_PanelScheduleGraphics.GetHashCodeEx(),
                BuiltInCategory.OST_PartTags.GetHashCodeEx(),
                BuiltInCategory.OST_PlanRegion.GetHashCodeEx(),
                ((BuiltInCategory)(-2005250)).GetHashCodeEx(),
                BuiltInCategory.OST_CLines.GetHashCodeEx(),
                ((BuiltInCategory)(-2000710)).GetHashCodeEx(),
                BuiltInCategory.OST_RevisionCloudTags.GetHashCodeEx(),
                BuiltInCategory.OST_RevisionClouds.GetHashCodeEx(),
                ((BuiltInCategory)(-2000266)).GetHashCodeEx(),
                BuiltInCategory.OST_ScheduleGraphics.GetHashCodeEx(),
                BuiltInCategory.OST_SectionBox.GetHashCodeEx(),
                BuiltInCategory.OST_Sections.GetHashCodeEx(),
                ((BuiltInCategory)(-2005110)).GetHashCodeEx(),
                BuiltInCategory.OST_SpotCoordinates.GetHashCodeEx(),
                BuiltInCategory.OST_SpotElevations.GetHashCodeEx(),
                BuiltInCategory.OST_SpotSlopes.GetHashCodeEx(),
                ((BuiltInCategory)(-2000941)).GetHashCodeEx(),
                ((BuiltInCategory)(-2000938)).GetHashCodeEx(),
                ((BuiltInCategory)(-2000940)).GetHashCodeEx(),
                ((BuiltInCategory)(-2000942)).GetHashCodeEx(),
                BuiltInCategory.OST_StairsTags.GetHashCodeEx(),
                ((BuiltInCategory)(-2000944)).GetHashCodeEx(),
                ((BuiltInCategory)(-2006090)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009005)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009021)).GetHashCodeEx(),
                ((BuiltInCategory)(-2005130)).GetHashCodeEx(),
                ((BuiltInCategory)(-2005018)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009040)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009028)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009022)).GetHashCodeEx(),
                ((BuiltInCategory)(-2005019)).GetHashCodeEx(),
                ((BuiltInCategory)(-2005015)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009010)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009011)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009020)).GetHashCodeEx(),
                ((BuiltInCategory)(-2001355)).GetHashCodeEx(),
                ((BuiltInCategory)(-2005030)).GetHashCodeEx(),
                BuiltInCategory.OST_TextNotes.GetHashCodeEx(),
                BuiltInCategory.OST_TitleBlocks.GetHashCodeEx(),
                ((BuiltInCategory)(-2000198)).GetHashCodeEx(),
                ((BuiltInCategory)(-2000278)).GetHashCodeEx(),
                BuiltInCategory.OST_WallTags.GetHashCodeEx()
            };
        }

        /// <summary>
        /// Returns 14 structural analytical keys, every one a cast number and none a named member.
        /// This array is not concatenated into GetModelCategories or GetAnnotationCategories. Its
        /// keys reach those combined lists only where the same category is also written in another
        /// array, as -2009643 is in the structural annotation array.
        /// </summary>
        public static long[] GetAnalyticalModelCategoriesStructure()
        {
            return new long[]{
                ((BuiltInCategory)(-2009630)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009633)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009636)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009639)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009643)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009641)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009657)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009645)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009642)).GetHashCodeEx(),
                ((BuiltInCategory)(-2009640)).GetHashCodeEx(),
                ((BuiltInCategory)(-2005301)).GetHashCodeEx(),
                ((BuiltInCategory)(-2005204)).GetHashCodeEx(),
                ((BuiltInCategory)(-2005210)).GetHashCodeEx(),
                ((BuiltInCategory)(-2005200)).GetHashCodeEx()
            };
        }

        /// <summary>
        /// Returns the mechanical model keys. This array shares OST_Areas, OST_DetailComponents,
        /// OST_GenericModel, OST_Lines, OST_Mass, OST_MechanicalEquipment, OST_Parts,
        /// OST_RasterImages and OST_Rooms with the architecture array, so each of these occurs at
        /// least twice in GetModelCategories.
        /// </summary>
        public static long[] GetModelCategoriesMechanical()
        {
            // OST_Rooms and OST_MEPSpaces are also written in the electrical array. OST_Rooms
            // therefore occurs three times in GetModelCategories (architecture, mechanical,
            // electrical) and OST_MEPSpaces twice (mechanical, electrical).
            return new long[]{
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
        /// Returns the mechanical annotation keys. The cast entry -2008209 is also written in the
        /// piping annotation array. The cast entry -2000278 is also written in the structural and
        /// electrical annotation arrays, so it occurs three times in GetAnnotationCategories.
        /// </summary>
        public static long[] GetAnnotationCategoriesMechanical()
        {
            // OST_RoomTags appears here and in the architecture, piping and electrical annotation
            // arrays. OST_MEPSpaceTags appears here and in the piping and electrical ones. Both
            // keys therefore repeat in the combined annotation list.
            return new long[]{
            BuiltInCategory.OST_AdaptivePoints.GetHashCodeEx(),
            BuiltInCategory.OST_DuctTerminalTags.GetHashCodeEx(),
            BuiltInCategory.OST_AreaTags.GetHashCodeEx(),
            BuiltInCategory.OST_AssemblyTags.GetHashCodeEx(),
            BuiltInCategory.OST_CalloutHeads.GetHashCodeEx(),
            BuiltInCategory.OST_ColorFillLegends.GetHashCodeEx(),
            BuiltInCategory.OST_DetailComponentTags.GetHashCodeEx(),
            BuiltInCategory.OST_Dimensions.GetHashCodeEx(),
            BuiltInCategory.OST_DuctAccessoryTags.GetHashCodeEx(),
            ((BuiltInCategory)(-2008005)).GetHashCodeEx(),
            ((BuiltInCategory)(-2007004)).GetHashCodeEx(),
            BuiltInCategory.OST_DuctFittingTags.GetHashCodeEx(),
            BuiltInCategory.OST_DuctInsulationsTags.GetHashCodeEx(),
            BuiltInCategory.OST_DuctLiningsTags.GetHashCodeEx(),
            ((BuiltInCategory)(-2008209)).GetHashCodeEx(),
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
            BuiltInCategory.OST_CLines.GetHashCodeEx(),
            ((BuiltInCategory)(-2000710)).GetHashCodeEx(),
            BuiltInCategory.OST_RevisionCloudTags.GetHashCodeEx(),
            BuiltInCategory.OST_RevisionClouds.GetHashCodeEx(),
            ((BuiltInCategory)(-2000266)).GetHashCodeEx(),
            BuiltInCategory.OST_RoomTags.GetHashCodeEx(),
            BuiltInCategory.OST_ScheduleGraphics.GetHashCodeEx(),
            BuiltInCategory.OST_SectionBox.GetHashCodeEx(),
            BuiltInCategory.OST_Sections.GetHashCodeEx(),
            BuiltInCategory.OST_MEPSpaceTags.GetHashCodeEx(),
            BuiltInCategory.OST_TextNotes.GetHashCodeEx(),
            BuiltInCategory.OST_TitleBlocks.GetHashCodeEx(),
            ((BuiltInCategory)(-2000198)).GetHashCodeEx(),
            ((BuiltInCategory)(-2000278)).GetHashCodeEx(),
            BuiltInCategory.OST_ZoneTags.GetHashCodeEx()
            };
        }

/// <summary>
/// Returns the piping model keys. Unlike the mechanical and electrical arrays, it lists neither
/// OST_Rooms nor OST_MEPSpaces. It shares OST_PlumbingFixtures and OST_MechanicalEquipment with the
/// architecture array, so OST_MechanicalEquipment occurs three times in GetModelCategories
/// (architecture, mechanical, piping).
/// </summary>
public static long[] GetModelCategoriesPiping()
        {
            return new long[]{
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
        /// Returns the piping annotation keys. The array ends with -2000198, and unlike the
        /// mechanical and electrical annotation arrays it has no -2000278 entry written.
        /// GetAnnotationCategories appends this array last, so its entries take the final positions
        /// of that result.
        /// </summary>
        public static long[] GetAnnotationCategoriesPiping()
        {
            return new long[]{
            BuiltInCategory.OST_AdaptivePoints.GetHashCodeEx(),
            BuiltInCategory.OST_AreaTags.GetHashCodeEx(),
            BuiltInCategory.OST_AssemblyTags.GetHashCodeEx(),
            BuiltInCategory.OST_CalloutHeads.GetHashCodeEx(),
            BuiltInCategory.OST_ColorFillLegends.GetHashCodeEx(),
            BuiltInCategory.OST_DetailComponentTags.GetHashCodeEx(),
            BuiltInCategory.OST_Dimensions.GetHashCodeEx(),
            ((BuiltInCategory)(-2008209)).GetHashCodeEx(),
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
            ((BuiltInCategory)(-2008059)).GetHashCodeEx(),
            ((BuiltInCategory)(-2008058)).GetHashCodeEx(),
            BuiltInCategory.OST_PipeFittingTags.GetHashCodeEx(),
            BuiltInCategory.OST_PipeInsulationsTags.GetHashCodeEx(),
            BuiltInCategory.OST_PipeTags.GetHashCodeEx(),
            BuiltInCategory.OST_PlanRegion.GetHashCodeEx(),
            BuiltInCategory.OST_PlumbingFixtureTags.GetHashCodeEx(),
            BuiltInCategory.OST_CLines.GetHashCodeEx(),
            ((BuiltInCategory)(-2000710)).GetHashCodeEx(),
            BuiltInCategory.OST_RevisionCloudTags.GetHashCodeEx(),
            BuiltInCategory.OST_RevisionClouds.GetHashCodeEx(),
            ((BuiltInCategory)(-2000266)).GetHashCodeEx(),
            BuiltInCategory.OST_RoomTags.GetHashCodeEx(),
            BuiltInCategory.OST_ScheduleGraphics.GetHashCodeEx(),
            BuiltInCategory.OST_SectionBox.GetHashCodeEx(),
            BuiltInCategory.OST_Sections.GetHashCodeEx(),
            BuiltInCategory.OST_MEPSpaceTags.GetHashCodeEx(),
            BuiltInCategory.OST_SprinklerTags.GetHashCodeEx(),
            BuiltInCategory.OST_TextNotes.GetHashCodeEx(),
            BuiltInCategory.OST_TitleBlocks.GetHashCodeEx(),
            ((BuiltInCategory)(-2000198)).GetHashCodeEx()
            };
        }

        /// <summary>
        /// Returns 25 electrical model keys. This array shares OST_ElectricalEquipment,
        /// OST_ElectricalFixtures and OST_LightingFixtures with the architecture array, and
        /// OST_Areas, OST_DetailComponents, OST_GenericModel, OST_Mass, OST_Parts and
        /// OST_RasterImages with several other disciplines.
        /// </summary>
        public static long[] GetModelCategoriesElectrical()
        {
            return new long[]{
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
        /// Returns the electrical annotation keys. OST_CableTrayTags, OST_CalloutHeads,
        /// OST_ColorFillLegends, OST_CommunicationDeviceTags and OST_ConduitFittingTags are written
        /// once and then again as a consecutive run. Each of these five keys therefore occurs twice
        /// in this array and is counted twice by anything measuring its length.
        /// </summary>
        public static long[] GetAnnotationCategoriesElectrical()
        {
            return new long[]{
            BuiltInCategory.OST_AdaptivePoints.GetHashCodeEx(),
            BuiltInCategory.OST_AreaTags.GetHashCodeEx(),
            BuiltInCategory.OST_AssemblyTags.GetHashCodeEx(),
            BuiltInCategory.OST_CableTrayFittingTags.GetHashCodeEx(),
            BuiltInCategory.OST_CableTrayTags.GetHashCodeEx(),
            BuiltInCategory.OST_CalloutHeads.GetHashCodeEx(),
            BuiltInCategory.OST_ColorFillLegends.GetHashCodeEx(),
            BuiltInCategory.OST_CommunicationDeviceTags.GetHashCodeEx(),
            BuiltInCategory.OST_ConduitFittingTags.GetHashCodeEx(),
            BuiltInCategory.OST_CableTrayTags.GetHashCodeEx(),
            BuiltInCategory.OST_CalloutHeads.GetHashCodeEx(),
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
            BuiltInCategory.OST_CLines.GetHashCodeEx(),
            ((BuiltInCategory)(-2000710)).GetHashCodeEx(),
            BuiltInCategory.OST_RevisionCloudTags.GetHashCodeEx(),
            BuiltInCategory.OST_RevisionClouds.GetHashCodeEx(),
            ((BuiltInCategory)(-2000266)).GetHashCodeEx(),
            BuiltInCategory.OST_RoomTags.GetHashCodeEx(),
            BuiltInCategory.OST_ScheduleGraphics.GetHashCodeEx(),
            BuiltInCategory.OST_SectionBox.GetHashCodeEx(),
            BuiltInCategory.OST_Sections.GetHashCodeEx(),
            BuiltInCategory.OST_SecurityDeviceTags.GetHashCodeEx(),
            BuiltInCategory.OST_MEPSpaceTags.GetHashCodeEx(),
            BuiltInCategory.OST_TelephoneDeviceTags.GetHashCodeEx(),
            BuiltInCategory.OST_TextNotes.GetHashCodeEx(),
            BuiltInCategory.OST_TitleBlocks.GetHashCodeEx(),
            ((BuiltInCategory)(-2000198)).GetHashCodeEx(),
            ((BuiltInCategory)(-2000278)).GetHashCodeEx()
            };
        }

        /// <summary>
        /// Returns the sheet and view keys, in that order, as a two-element array. Neither combined
        /// getter includes this array, so these keys come only from this method and
        /// GetDocumentationTemplateCategories.
        /// </summary>
        internal static long[] GetDocumentationCategories() => new long[] {
             BuiltInCategory.OST_Sheets.GetHashCodeEx(),
             BuiltInCategory.OST_Views.GetHashCodeEx()};

        /// <summary>
        /// Returns a one-element array holding the view key, which is also the second element of
        /// GetDocumentationCategories.
        /// </summary>
        internal static long[] GetDocumentationTemplateCategories() => new long[] {
             BuiltInCategory.OST_Views.GetHashCodeEx()};

        /// <summary>
        /// Returns three special model keys: assemblies, parts and one cast number. OST_Parts is
        /// also written in the architecture, mechanical, piping and electrical model arrays. Its
        /// key is therefore returned by GetSpecialCategories and occurs four times in
        /// GetModelCategories.
        /// </summary>
        public static long[] GetModelCategoriesSpecial()
        {
            // The third entry follows the same cast-then-convert pattern as the discipline lists.
            // Its key is whatever GetHashCodeEx yields for that raw value.
            return new long[]{
                BuiltInCategory.OST_Assemblies.GetHashCodeEx(),
                BuiltInCategory.OST_Parts.GetHashCodeEx(),
                ((BuiltInCategory)(-2001352)).GetHashCodeEx()
            };
        }

        /// <summary>
        /// Wraps the special array in a new List&lt;long&gt;, giving callers a resizable
        /// collection. Because the underlying array is rebuilt on each call, items a caller adds or
        /// removes do not affect later calls.
        /// </summary>
        internal static List<long> GetSpecialCategories()
        {
            var tempModelCat = new List<long>();
            tempModelCat.AddRange(GetModelCategoriesSpecial());
            return tempModelCat;
        }

        /// <summary>
        /// Concatenates the five annotation arrays in the order architecture, structure,
        /// mechanical, electrical, piping, which matches the order used by GetModelCategories. No
        /// repeats are removed. For example, -2000710 is written once in each of the five arrays
        /// and so occurs five times. OST_Dimensions occurs six times: twice from architecture and
        /// once from each of the other four.
        /// </summary>
        internal static List<long> GetAnnotationCategories()
        {
            var tempModelCat = new List<long>();
            // The result begins with the architecture entries, so a caller that takes an index or
            // the first match depends on this call staying first.
            tempModelCat.AddRange(GetAnnotationCategoriesArchitecture());
            tempModelCat.AddRange(GetAnnotationCategoriesStructure());
            tempModelCat.AddRange(GetAnnotationCategoriesMechanical());
            tempModelCat.AddRange(GetAnnotationCategoriesElectrical());
            tempModelCat.AddRange(GetAnnotationCategoriesPiping());
            // Neither the analytical, documentation, special nor adaptive keys are added here;
            // they come only from their own getters.
            return tempModelCat;
        }

        /// <summary>
        /// A method with no access modifier inside a class is private, so only code in this class
        /// can call it. It returns a single-element list holding the adaptive points key, which is
        /// also written in the architecture, mechanical, piping and electrical annotation arrays.
        /// </summary>
        static List<long> GetAdaptiveCategories()
        {
            return new List<long>{
                BuiltInCategory.OST_AdaptivePoints.GetHashCodeEx()
            };
        }

        /// <summary>
        /// Concatenates the five model arrays in the order architecture, structure, mechanical,
        /// electrical, piping, keeping repeats. As a worked case, OST_Areas is written in the
        /// architecture, mechanical, electrical and piping arrays, so it occurs four times in the
        /// result. List.Contains still finds it, but a Count-based check reports 4 rather than 1.
        /// </summary>
        internal static List<long> GetModelCategories()
        {          
          // AddRange copies each freshly built array's elements in order. The returned list
          // therefore shares no storage with the arrays or with the result of any other call.
          var tempModelCat = new List<long>();
            tempModelCat.AddRange( GetModelCategoriesArchitecture());
          tempModelCat.AddRange(GetModelCategoriesStructure());
          tempModelCat.AddRange(GetModelCategoriesMechanical());
          tempModelCat.AddRange(GetModelCategoriesElectrical());
          tempModelCat.AddRange(GetModelCategoriesPiping());          
          // Special, documentation and analytical keys are not part of this result. A caller that
          // needs them must also call GetSpecialCategories, GetDocumentationCategories or
          // GetAnalyticalModelCategoriesStructure.
          return tempModelCat;
        }

        /// <summary>
        /// Returns a new, empty Dictionary&lt;int, int&gt; on each call, so its Count is 0.
        /// TryGetValue returns false for every key, and the indexer throws KeyNotFoundException for
        /// any lookup. Since every call makes its own instance, entries a caller adds are not seen
        /// by later calls. Unlike the other getters, its keys and values are int rather than long.
        /// </summary>
        internal static Dictionary<int, int> GetTagCategories()
        {
            var rv = new Dictionary<int, int>
            {
            };
            return rv;
        }
        #endregion
    }
}
