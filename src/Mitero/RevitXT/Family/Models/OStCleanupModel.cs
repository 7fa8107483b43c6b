/*
 * Pairs a Revit main category with one subcategory and keeps both names as strings, which the
 * two-argument constructor fills or callers set later.
 */
using Newtonsoft.Json;
using System.Reflection;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Family.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    internal class OStCleanupModel
    {
        /// <summary>
        /// Both constants equal the property names, so code that refers to these properties by
        /// string follows any rename.
        /// </summary>
        public const string NAME_PROPERTY = nameof(CategoryName);
        public const string SUBCATEGORY_NAME_PROPERTY = nameof(SubCategoryName);
        public Category MainCategoryObj { get; set; }
        public Category SubCategoryObj { get; set; }
        public string CategoryName { get; set; }
        public string SubCategoryName { get; set; }

        public OStCleanupModel(Category main, Category sub)
        {
            MainCategoryObj = main;
            SubCategoryObj = sub;
            // Names are copied once, so a later Category rename isn't reflected; a null argument
            // throws here.
            CategoryName = main.Name;
            SubCategoryName = sub.Name;
        }

        public OStCleanupModel() { }
    }
}
