using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace Mitero.RevitXT.Library.SelectionFilter
{
    /// <summary>
    /// Allows elements of one category.
    /// </summary>
    public class CategoryPickFilter : ISelectionFilter
    {
        private readonly Category _category;

        public CategoryPickFilter(Category category)
        {
            _category = category;
        }

        public bool AllowElement(Element elem)
        {
            return elem?.Category != null && _category != null && elem.Category.Id == _category.Id;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }

    /// <summary>
    /// Allows rooms, spaces and areas.
    /// </summary>
    public class RoomSpaceAreaPickFilter : ISelectionFilter
    {
        private readonly UIDocument _uidoc;

        public RoomSpaceAreaPickFilter(UIDocument uidoc)
        {
            _uidoc = uidoc;
        }

        public bool AllowElement(Element elem)
        {
            return elem?.Category != null &&
                   (elem.Category.Id.IntegerValue == (int)BuiltInCategory.OST_Rooms ||
                    elem.Category.Id.IntegerValue == (int)BuiltInCategory.OST_MEPSpaces ||
                    elem.Category.Id.IntegerValue == (int)BuiltInCategory.OST_Areas);
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }

    /// <summary>
    /// Allows viewports.
    /// </summary>
    public class ViewportPickFilter : ISelectionFilter
    {
        private readonly UIDocument _uidoc;

        public ViewportPickFilter(UIDocument uidoc)
        {
            _uidoc = uidoc;
        }

        public bool AllowElement(Element elem)
        {
            return elem is Viewport;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }

    /// <summary>
    /// Allows text notes and tags.
    /// </summary>
    public class TextOrTag : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return elem is TextNote || elem is IndependentTag;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }

    /// <summary>
    /// Allows dimensions.
    /// </summary>
    public class Dimension : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return elem is Autodesk.Revit.DB.Dimension;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }
}
