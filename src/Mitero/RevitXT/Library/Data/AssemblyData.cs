/*
 * Data classes that wrap Revit data for display: an assembly element with its name and naming
 * category, an assembly detail-view orientation with a readable label, a parameter group with its
 * label, and a built-in category with a document-aware name. Each string constant holds the exact
 * name of a property on its own class, so that property can be referred to as text. Most values
 * are read once in the constructors. CategoryData's name and index are recomputed on every read.
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;
using Mitero.Library.Extensions;

namespace Mitero.RevitXT.Library.Data
{
    public class AssemblyData
    {
        #region public properties
        public const string ASSEMBLY_NAME_PROPERTY = "AssemblyName";
        public const string ASSEMBLY_CATEGORY_PROPERTY = "AssemblyCategory";
        public Element RvtElement { get; set; }
        public Element RvtBaseElement { get; set; }

        public string AssemblyName { get; set; }
        public string AssemblyCategory { get; set; }

        public AssemblyInstance RvtAssembly { get; set; }
        #endregion

        /// <summary>
        /// RvtAssembly is null when the element is not an AssemblyInstance. AssemblyCategory stays
        /// null when the element has no naming-category parameter. RvtBaseElement is not set here.
        /// </summary>
        public AssemblyData(Element element)
        {
            var doc = element.Document;

            RvtElement = element;
            RvtAssembly = RvtElement as AssemblyInstance;
            AssemblyName = RvtElement.Name;

            // AsValueString returns the parameter's display text, so the category is kept as a
            // readable name rather than as an id.
            Parameter p = RvtElement.get_Parameter(BuiltInParameter.ASSEMBLY_NAMING_CATEGORY);
            if (p != null)
            {
                AssemblyCategory = p.AsValueString();
            }
        }

    }

    public class AssemblyView
    {
        public const string ORIENTATION_NAME_PROPERTY = "OrientationName";

        public AssemblyDetailViewOrientation Orientation { get; set; }

        public string OrientationName { get; set; }

        public AssemblyView(AssemblyDetailViewOrientation orientation, bool empty, string customOrientation)
        {
            Orientation = orientation;
            // When empty is true, the customOrientation text is used as given. Otherwise the label
            // comes from the enum member name passed through CamelCaseToString.
            if (empty)
            {
                OrientationName = customOrientation;
            }
            else
            {
                OrientationName = Orientation.ToString().CamelCaseToString();
            }
        }
    }

    public class BuiltinParameterData
    {
        public const string PARAMETER_NAME_PROPERTY = "ParameterName";
        public const string PARAMETER_GROUP_PROPERTY = "ParameterGroup";
        public string ParameterName { get; set; }
        public ForgeTypeId ParameterGroup { get; set; }

        public BuiltinParameterData(ForgeTypeId bipg)
        {
            ParameterName = LabelUtils.GetLabelForGroup(bipg);
            ParameterGroup = bipg;
        }
    }

    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    class CategoryData
    {
        #region private members
        private Document _doc = null;
        #endregion

        #region public properties
        public const string CATEGORY_NAME_PROPERTY = "CategoryNameProperty";
        public const string CATEGORY_TYPE_PROPERTY = "CategoryTypeProperty";
        public BuiltInCategory CategoryObj { get; set; }

        public string CategoryNameProperty
        {
            // Recomputed on each read from _doc, so the document given to the constructor must
            // stay usable. The third argument is built from the enum name; for example, OST_Walls
            // gives "OST_Walls Category Name".
            get { return CategoryUtil.GetOSTName(_doc, CategoryObj, string.Format("{0} Category Name", CategoryObj.ToString())); }
        }

        public long CategoryIndexProperty
        {
            get { return CategoryObj.GetHashCodeEx(); }

        }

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
