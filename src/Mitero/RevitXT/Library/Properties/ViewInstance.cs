/*
 * Holds no state. It only groups the built-in parameter ids for a view's name, detail level,
 * scale, metric scale pulldown and graphics style.
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library.Properties
{
    public class ViewInstance
    {
        public ViewInstance()
        {
        }

        public static readonly BuiltInParameter pName = BuiltInParameter.VIEW_NAME;
        public static readonly BuiltInParameter pDetailLevel = BuiltInParameter.VIEW_DETAIL_LEVEL;
        public static readonly BuiltInParameter pScalePulldown = BuiltInParameter.VIEW_SCALE_PULLDOWN_METRIC;
        public static readonly BuiltInParameter pScale = BuiltInParameter.VIEW_SCALE;
        public static readonly BuiltInParameter pViewStyle = BuiltInParameter.MODEL_GRAPHICS_STYLE;
    }
}
