/*
 * The box sizes and the view refresh that the 007 section box editor reads (not Revit members),
 * handed on to the library's get_DX/DY/DZ and Views.RefreshViews.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Mitero.RevitXT.Library.Extensions
{
    internal static class SectionBoxExtensions
    {
        extension(BoundingBoxXYZ bb)
        {
            // The box's size along X, Y and Z.
            public double DX => bb.get_DX();
            public double DY => bb.get_DY();
            public double DZ => bb.get_DZ();
        }

        public static void RefreshViews(this UIApplication uiapp)
        {
            Views.RefreshViews(uiapp);
        }
    }
}
