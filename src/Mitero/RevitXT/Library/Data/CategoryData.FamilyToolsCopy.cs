/*
 * Pairs a built-in category value with a document so its display name is looked up on demand,
 * while the type string and checked flag are set by callers.
 */
#region Namespaces
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;
#endregion

namespace Mitero.RevitXT.Library.Data
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    class CategoryData
    {

        #region Property definitions

        Document _doc = null;

        public const string CATEGORY_NAME_PROPERTY = "CategoryNameProperty";
        public BuiltInCategory CategoryObj { get; set; }

        public string CategoryNameProperty
        {
            get
            {
                // Looked up again on every read using the stored document; the third argument is
                // built from the enum name, so OST_Walls passes "OST_Walls Category Name".
                return Library.Data.CategoryUtil.GetOSTName(_doc, CategoryObj, string.Format("{0} Category Name", CategoryObj.ToString()));
            }
        }

        public long CategoryIndexProperty => CategoryObj.GetHashCodeEx();

        public const string CATEGORY_TYPE_PROPERTY = "CategoryTypeProperty";
        public string CategoryTypeProperty { get; set; }
        public bool CheckedProperty { get; set; }
        #endregion

        public CategoryData(Document doc, BuiltInCategory cat)
        {
            _doc = doc;
            CategoryObj = cat;
        }
    }
}
