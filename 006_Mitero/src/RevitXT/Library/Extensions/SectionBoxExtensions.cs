/*
 * The box sizes and the view refresh that the 007 section box editor reads (not Revit members).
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
            public double DX => bb.Max.X - bb.Min.X;
            public double DY => bb.Max.Y - bb.Min.Y;
            public double DZ => bb.Max.Z - bb.Min.Z;
        }

        // Redraws the open views of the active document.
        public static void RefreshViews(this UIApplication uiapp)
        {
            uiapp.ActiveUIDocument?.UpdateAllOpenViews();
        }
    }
}
