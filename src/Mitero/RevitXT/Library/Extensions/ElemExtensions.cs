/*
 * Element helpers: the category of a built-in category or category id in the document, the end
 * points of a curve, an element's colour in a view and the nearest element along a ray.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Mitero.RevitXT.Library.Extensions
{
    using View = Autodesk.Revit.DB.View;

    public static partial class ElemExtensions
    {
        public static Category ToCategory(this BuiltInCategory bic, UIDocument uidoc)
        {
            return Category.GetCategory(uidoc.Document, bic);
        }

        public static Category ToCategory(this ElementId categoryId, UIDocument uidoc)
        {
            return Category.GetCategory(uidoc.Document, categoryId);
        }

        public static XYZ GetStartPoint(this Curve curve)
        {
            return curve.GetEndPoint(0);
        }

        public static XYZ GetLastPoint(this Curve curve)
        {
            return curve.GetEndPoint(1);
        }

        public static string GetCategoryName(this Element element)
        {
            return element.Category == null ? string.Empty : element.Category.Name;
        }

        /// <summary>
        /// Colours the element's projection and cut lines in the view.
        /// </summary>
        public static void SetColor(this Element element, View view, byte red, byte green, byte blue)
        {
            var color = new Color(red, green, blue);
            var settings = new OverrideGraphicSettings();
            settings.SetProjectionLineColor(color);
            settings.SetCutLineColor(color);
            view.SetElementOverrides(element.Id, settings);
        }

        /// <summary>
        /// The distance from origin along direction to the nearest element in the 3D view, with
        /// that element; 0 and null when the ray meets none.
        /// </summary>
        public static double GetClosestElement(this Element element, XYZ origin, View3D view, XYZ direction, out Element hit)
        {
            var context = element.Document.FindReferencesWithContextByDirection(origin, direction, view).OrderBy(c => c.Proximity).FirstOrDefault();
            hit = context == null ? null : element.Document.GetElement(context.GetReference().ElementId);
            return context == null ? 0 : context.Proximity;
        }

        /// <summary>
        /// The spec whose label the text is; text when no spec has that label.
        /// </summary>
        public static ForgeTypeId GetParameterType(this string label)
        {
            return SpecUtils.GetAllSpecs().FirstOrDefault(s => s.GetLabelForEx() == label) ?? SpecTypeId.String.Text;
        }
    }
}
