/*
 * Wraps a Revit family as one dialog row, holding its name and a category label, and gives a
 * category/name key for comparing rows.
 */
using System.Reflection;

namespace Mitero.RevitXT.Library.Data
{
    /// <summary>
    /// used to populate the export families dialog's datagrid.
    /// </summary>
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ExportFamilyData
    {
        // DATAGRID PROPERTIES
        public const string FAMILY_DESCRIPTION_PROPERTY = "FamilyDescriptionProperty";
        /// <summary>
        /// Each constant holds the exact name of the property just below it.
        /// </summary>
        public string FamilyDescriptionProperty { get; set; }
        
        public const string FAMILY_CATEGORY_PROPERTY = "FamilyCategoryProperty";
        public string FamilyCategoryProperty { get; set; }
        
        // other useful properties associated with the row in the DataGrid
        public Autodesk.Revit.DB.Family FamilyElement { get; set; }

        // Constructor
        public ExportFamilyData(Autodesk.Revit.DB.Family family)
        {
            this.FamilyElement = family;
            this.FamilyDescriptionProperty = family.Name;
            this.FamilyCategoryProperty = "";
            
            // FamilyCategory is preferred, and the early return skips Category. With neither set,
            // the label stays empty.
            if (family.FamilyCategory != null)
            {
                this.FamilyCategoryProperty = family.FamilyCategory.Name;
                return;
            }

            if (family.Category != null)
            {
                this.FamilyCategoryProperty = family.Category.Name;
            }
        }

        /// <summary>
        /// Joins category and name with a slash, so category Doors and family Door A give
        /// "Doors/Door A". A family with no category gives "/Door A".
        /// </summary>
        public string GetComparisonKey()
        {
            return this.FamilyCategoryProperty + "/" + this.FamilyDescriptionProperty;
        }
    }
}
