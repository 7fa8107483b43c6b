/*
 * Wraps an element only when it is a window type, that is, a FamilySymbol in the Windows category.
 * It exposes the family and type names together with built-in parameter ids for size, description,
 * operation, cost, type comments and type mark.
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Library.Properties
{
    public class WindowSymbol : IRevitObject
    {
        public bool IsInitialized { get; set; }

        public Autodesk.Revit.DB.FamilySymbol Entity { get; set; }

        public string CategoryName => Entity.Category.Name;

        public string FamilyName => Entity.Family.Name;

        public string TypeName => Entity.Name;

        /// <summary>
        /// Joins the family and type names as "Family: Type"; for example, "Fixed" and "36 x 48"
        /// give "Fixed: 36 x 48".
        /// </summary>
        public string DisplayName => string.Format("{0}: {1}", FamilyName, TypeName);

        public WindowSymbol(Element e)
        {
            if (e != null && e.IsCategory(BuiltInCategory.OST_Windows))
            {
                Entity = e as Autodesk.Revit.DB.FamilySymbol;
                // IsInitialized is false when the element is in the Windows category but is not a
                // FamilySymbol, such as a placed window instance.
                IsInitialized = Entity != null;
            }
        }

        ~WindowSymbol()
        {
            if (IsInitialized)
                Entity = null;
        }
        public static readonly BuiltInParameter pWidth = BuiltInParameter.FAMILY_WIDTH_PARAM;//-1001301
        public static readonly BuiltInParameter pHeight = BuiltInParameter.FAMILY_HEIGHT_PARAM;//-1001300
        public static readonly BuiltInParameter pDefaultSillHeight = BuiltInParameter.INVALID;//-1
        public static readonly BuiltInParameter pDescription = BuiltInParameter.ALL_MODEL_DESCRIPTION;//-1010103
        public static readonly BuiltInParameter pOperation = BuiltInParameter.WINDOW_OPERATION_TYPE;//-1001211
        public static readonly BuiltInParameter pCost = BuiltInParameter.ALL_MODEL_COST;//-1001205
        public static readonly BuiltInParameter pTypeComments = BuiltInParameter.ALL_MODEL_TYPE_COMMENTS;//-1010105
        public static readonly BuiltInParameter pTypeMark = BuiltInParameter.WINDOW_TYPE_ID;//-1001405
    }
}
