/*
 * Shorter forms of the Revit calls that the tools make on documents, elements and views.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library;

namespace Mitero.RevitXT.Library
{
    using View = Autodesk.Revit.DB.View;
    public static class RevitExtensions
    {
        public static List<T> GetByClass<T>(this Document doc) where T : Element
        {
            return Selection.GetByClass<T>(doc);
        }

        public static List<Element> GetFromModel(this Document doc, BuiltInCategory bic)
        {
            return Selection.GetFromModel(doc, bic);
        }

        public static List<Level> GetLevels(this Document doc)
        {
            return Selection.GetByClass<Level>(doc).OrderBy(l => l.Elevation).ToList();
        }

        /// <summary>
        /// The materials that the model's elements use through their material parameters.
        /// </summary>
        public static List<Element> ElementsWithMaterial(this Document doc)
        {
            return new FilteredElementCollector(doc).WhereElementIsNotElementType().ToElements()
                .SelectMany(e => e.GetMaterials()).Distinct().Cast<Element>().ToList();
        }

        public static BuiltInCategory ToBuiltinCategory(this Category category)
        {
            return category == null ? BuiltInCategory.INVALID : category.BuiltInCategory;
        }

        public static bool IsCategory(this Element e, BuiltInCategory bic)
        {
            return e.Category != null && e.Category.BuiltInCategory == bic;
        }

        public static XYZ GetCurvePoint(this Curve curve, int index)
        {
            return curve.GetEndPoint(index);
        }

        public static void MoveElement(this Element e, Document doc, XYZ translation)
        {
            ElementTransformUtils.MoveElement(doc, e.Id, translation);
        }

        /// <summary>
        /// Makes Revit redraw the element by moving it there and back.
        /// </summary>
        public static void UpdateGraphics(this Element e, Document doc)
        {
            ElementTransformUtils.MoveElement(doc, e.Id, XYZ.BasisX);
            ElementTransformUtils.MoveElement(doc, e.Id, -XYZ.BasisX);
        }

        /// <summary>
        /// True for a view that the project browser lists: no template and no internal or
        /// browser view.
        /// </summary>
        public static bool IsViewInUI(this View view)
        {
            return !view.IsTemplate && view.ViewType != ViewType.Internal && view.ViewType != ViewType.ProjectBrowser
                && view.ViewType != ViewType.SystemBrowser && view.ViewType != ViewType.Undefined;
        }
    
        public static List<FamilySymbol> GetFamilySymbols(this Autodesk.Revit.DB.Family family)
        {
            return family.GetFamilySymbolIds().Select(id => (FamilySymbol)family.Document.GetElement(id)).ToList();
        }

        public static Group GetGroup(this Element e)
        {
            return e.Document.GetElement(e.GroupId) as Group;
        }
    
        public static List<FillPatternElement> GetFillPatterns(this Document doc)
        {
            return Selection.GetFillPatterns(doc);
        }

        public static FillPatternElement GetCutPattern(this Autodesk.Revit.DB.Material material)
        {
            return material.Document.GetElement(material.CutForegroundPatternId) as FillPatternElement;
        }

        public static FillPatternElement GetSurfacePattern(this Autodesk.Revit.DB.Material material)
        {
            return material.Document.GetElement(material.SurfaceForegroundPatternId) as FillPatternElement;
        }

        /// <summary>
        /// The views placed on the sheet.
        /// </summary>
        public static List<View> GetViews(this ViewSheet sheet)
        {
            return sheet.GetAllPlacedViews().Select(id => (View)sheet.Document.GetElement(id)).ToList();
        }
    
        /// <summary>
        /// The materials that the element's material parameters name.
        /// </summary>
        public static List<Autodesk.Revit.DB.Material> GetMaterials(this Element e)
        {
            return e.GetOrderedParameters().Where(p => p.StorageType == StorageType.ElementId)
                .Select(p => e.Document.GetElement(p.AsElementId())).OfType<Autodesk.Revit.DB.Material>().Distinct().ToList();
        }
    }
}
