/*
 * Stores which element kinds a dimension-by-line command takes (walls, grids or both) and the wall
 * dimensioning type, as versioned JSON settings. LoadJson falls back to walls at centerline
 * without grids when the settings string is empty. The two query methods build a Revit element
 * filter and an array of built-in categories from the same two flags, so both select the same
 * kinds.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Autodesk.Revit.DB;
using Mitero.Library;
using Mitero.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Annotation.Models {
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptOut)]
    internal class UiDimensionByLineModel {

        [JsonProperty]
        [Browsable(false)]
        public string Name { get; set; }

        [JsonProperty]
        [LocalizedDisplayName("Dimension Walls")]
        public bool DimensionWalls { get; set; }

        /// <summary>
        /// Has no effect on GetElementClassFilter or GetBics.
        /// </summary>
        [JsonProperty]
        public UiDimensionWallByLineT WallDimensioningType { get; set; }

        [JsonProperty]
        [LocalizedDisplayName("Dimension Grids")]
        public bool DimensionGridlines { get; set; }
        
        [JsonProperty]
        [Browsable(false)]
        internal int Version { get; set; }

        private const int VERSION_NUMBER = 1;
        
        public UiDimensionByLineModel() {
            Version = VERSION_NUMBER;
        }
        
        public void Upgrade() {
            Version = VERSION_NUMBER;
        }

        /// <summary>
        /// The defaults come only from this branch; the parameterless constructor leaves both flags
        /// false.
        /// </summary>
        public static UiDimensionByLineModel LoadJson(string settingsJson) {
             string str = settingsJson;
             if (str.IsNotEmpty())
                return JsonConvert.DeserializeObject<UiDimensionByLineModel>(str);
            else 
                return new UiDimensionByLineModel {DimensionWalls = true, WallDimensioningType = UiDimensionWallByLineT.Centerline,DimensionGridlines = false };
        }

        
        public string GetJson() {
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// With both flags set, the result is an OR of a Wall class filter and a Grid class filter;
        /// with only walls set, it is an OR over that one filter.
        /// </summary>
        internal ElementFilter GetElementClassFilter() {
            IList<ElementFilter> filterList = new List<ElementFilter>();
            if (DimensionWalls) {
                filterList.Add(new ElementClassFilter(typeof(Wall)));
            }

            if (DimensionGridlines) {
                filterList.Add(new ElementClassFilter(typeof(Grid)));
            }

            if (filterList.Count == 0) {
                // no element can be both a wall and a grid, so this matches nothing
                return new LogicalAndFilter(new ElementClassFilter(typeof(Wall)), new ElementClassFilter(typeof(Grid)));
            }

            return new LogicalOrFilter(filterList);
        }

        /// <summary>
        /// Returns an empty array when neither flag is set, whereas GetElementClassFilter still
        /// returns a filter in that case.
        /// </summary>
        internal BuiltInCategory[] GetBics() {
            List<BuiltInCategory> result = new List<BuiltInCategory>();
            if (DimensionWalls) {
                result.Add(BuiltInCategory.OST_Walls);
            }

            if (DimensionGridlines) {
                result.Add(BuiltInCategory.OST_Grids);
            }

            return result.ToArray();
        }
    }
}
