/*
 * Pairs a Revit element with a count for building legends and compares entries by element name.
 * Count starts at 1 and has a public setter, but nothing in this class changes it.
 * GetWindowViewDirections is static and builds a new dictionary on each call, mapping translated
 * view labels to integer codes chosen by category.
 */
using System.Collections.Generic;
using System.Reflection;
using Autodesk.Revit.DB;
using Locale = Mitero.Library.Locale;

#nullable disable

namespace Mitero.RevitXT.Library.Data
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class LegendData
    {
        #region Public Properties

        public Element RevitElement { get; set; }

        public int Count { get; set; }

        #endregion

        public LegendData(Element element)
        {
            RevitElement = element;

            Count = 1;
        }

        /// <summary>
        /// Only the element name is used, so two elements with the same name give the same string.
        /// </summary>
        public string GetComparisonString()
        {
            return RevitElement.Name;
        }

        /// <summary>
        /// The category picks one of five listed label sets, and every category not listed gets the
        /// default set.
        /// </summary>
        public static Dictionary<string, int> GetWindowViewDirections(BuiltInCategory bic)
        {
            Dictionary<string, int> projectDirections = new Dictionary<string, int>();

            // Add throws on a repeated key, so the translated labels within one case must all
            // differ.
            switch (bic)
            {
                // Each of these categories gets only the Section entry, with code -5.
                case BuiltInCategory.OST_CableTray:
                case BuiltInCategory.OST_FlexPipeCurves:
                case BuiltInCategory.OST_PipeCurves:
                case BuiltInCategory.OST_FlexDuctCurves:
                case BuiltInCategory.OST_DuctCurves:
                case (BuiltInCategory)(-2001393):
                case BuiltInCategory.OST_StructuralFoundation:
                case BuiltInCategory.OST_Ceilings:
                case BuiltInCategory.OST_Roofs:
                case BuiltInCategory.OST_Floors:
                    projectDirections.Add(Locale._T("Section"), -5);
                    break;
                // These get a plan and four elevations, so OST_Furniture, for example, yields five
                // entries.
                case BuiltInCategory.OST_CableTrayFitting:
                case BuiltInCategory.OST_PipeFitting:
                case BuiltInCategory.OST_DuctAccessory:
                case BuiltInCategory.OST_DuctTerminal:
                case BuiltInCategory.OST_DuctFitting:
                case BuiltInCategory.OST_Planting:
                case BuiltInCategory.OST_SpecialityEquipment:
                case BuiltInCategory.OST_StructuralColumns:
                case BuiltInCategory.OST_StructuralFraming:
                case BuiltInCategory.OST_Parking:
                case BuiltInCategory.OST_FurnitureSystems:
                case BuiltInCategory.OST_ElectricalFixtures:
                case BuiltInCategory.OST_Casework:
                case BuiltInCategory.OST_GenericModel:
                case BuiltInCategory.OST_Columns:
                case BuiltInCategory.OST_Furniture:
                    projectDirections.Add(Locale._T("Floor Plan"), -8);
                    projectDirections.Add(Locale._T("Elevation: Front"), -7);
                    projectDirections.Add(Locale._T("Elevation: Back"), -6);
                    projectDirections.Add(Locale._T("Elevation: Left"), -10);
                    projectDirections.Add(Locale._T("Elevation: Right"), -9);
                    break;
                // These get the plan and the front and back elevations only, three entries in all.
                case BuiltInCategory.OST_Sprinklers:
                case (BuiltInCategory)(-2008087):
                case (BuiltInCategory)(-2008079):
                case (BuiltInCategory)(-2008077):
                case BuiltInCategory.OST_PlumbingFixtures:
                case BuiltInCategory.OST_MechanicalEquipment:
                case BuiltInCategory.OST_ElectricalEquipment:
                case BuiltInCategory.OST_Doors:
                case BuiltInCategory.OST_Windows:
                    projectDirections.Add(Locale._T("Floor Plan"), -8);
                    projectDirections.Add(Locale._T("Elevation: Front"), -7);
                    projectDirections.Add(Locale._T("Elevation: Back"), -6);
                    break;
                case BuiltInCategory.OST_LightingFixtures:
                    projectDirections.Add(Locale._T("Ceiling Plan"), -4);
                    break;
                // Walls and the other category here get Floor Plan (-8) and Section (-5).
                case (BuiltInCategory)(-2003500):
                case BuiltInCategory.OST_Walls:
                    projectDirections.Add(Locale._T("Floor Plan"), -8);
                    projectDirections.Add(Locale._T("Section"), -5);
                    break;

                // Unlisted categories get generic Top, Front and Back labels, which reuse codes
                // -8, -7 and -6.
                default:
                    projectDirections.Add(Locale._T("Top View"), -8);
                    projectDirections.Add(Locale._T("Front View"), -7);
                    projectDirections.Add(Locale._T("Back View"), -6);
                    break;
            }

            return projectDirections;
        }
    }
}
