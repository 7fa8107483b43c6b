/*
 * Keeps material legend options as one JSON string in a view's extensible storage. Load reads that
 * string from a given view and falls back to default settings, while Save serializes every public
 * property and writes it to the active view.
 */
using Newtonsoft.Json;
using System;
using Mitero.Library.Extensions;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Mitero.RevitXT.Annotation
{
    using View = Autodesk.Revit.DB.View;
    public class MaterialLegendSettings
    {
        private static readonly string fieldName = "MaterialLegendSettings";
        /// <summary>
        /// Load and Save both pass this guid and fieldName, so they address the same stored field.
        /// </summary>
        private static readonly Guid guid = new Guid("C0B1F2A4-8E5D-4F3A-9E6C-7D5B2A7F1E8D");

        public double DistanceBetweenRow { get; set; }
        public string HeaderTextStyle { get; set; }
        public bool IncludeUnplacedMaterials { get; set; }
        public string LabelTextStyle { get; set; }
        public bool MaterialLegendIncludeSurfacePattern { get; set; }
        public string SelectedMaterialUniqIds { get; set; }
        public string SelectedViewUniqId { get; set; }

        #region Save & Load
        public static MaterialLegendSettings Load(Document doc, View view)
        {
            try
            {
                string settingsJson = ExtensibleStorageUtils.GetDataFromElement(guid, fieldName, view);

                if (settingsJson.IsNotEmpty())
                {
                    MaterialLegendSettings settings = JsonConvert.DeserializeObject<MaterialLegendSettings>(settingsJson);
                    // A stored JSON literal null deserializes to null, which falls through to
                    // defaults.
                    if (settings != null)
                    {
                        return settings;
                    }
                }
                return new MaterialLegendSettings();
            }
            catch (Exception)
            {
                return new MaterialLegendSettings();
            }
        }

        public void Save(Document doc)
        {
            string settingsJson = JsonConvert.SerializeObject(this);

            // Writes to doc.ActiveView, so Load reads this data back only when given that view.
            ExtensibleStorageUtils.SetDataToElement(guid, fieldName, "Save Material legend Settings", settingsJson, doc.ActiveView, AccessLevel.Public);
        }
        #endregion
    }
}
