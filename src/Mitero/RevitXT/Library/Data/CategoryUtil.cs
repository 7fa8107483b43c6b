/*
 * Category names and lookups shared by the data classes.
 */
using Autodesk.Revit.DB;
using Mitero.Library;

namespace Mitero.RevitXT.Library.Data
{
    public static partial class CategoryUtil
    {
        /// <summary>
        /// The category's name, translated under the given key when the language file has it.
        /// </summary>
        public static string GetOSTName(Document doc, BuiltInCategory category, string key)
        {
            return Locale._T(key, Category.GetCategory(doc, category).Name);
        }
    }
}
