/*
 * Stand-in for the Revit API (part of the Revit stand-in, not the real API): the members that the
 * 007 Family cleanup jobs call. A dimension keeps its value and text overrides as the model file
 * gives them; its view is its owner view. Categories get their subcategories from the document's
 * line styles (GraphicsStyle elements), as Revit keeps subcategories per document.
 */
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Dimension : Element
    {
        public View View { get { return Document.GetElement(OwnerViewId) as View; } }
        public double? Value { get; internal set; }
        public string ValueString { get; internal set; }
        public string ValueOverride { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public string Above { get; set; }
        public string Below { get; set; }
    }

    public partial class Categories
    {
        /// <summary>
        /// The category with its subcategories of this document: the line styles whose category it is.
        /// </summary>
        private Category WithSubCategories(Category category, ILookup<ElementId, GraphicsStyle> styles)
        {
            category.SubCategories.Set(styles[category.Id].Where(s => s.Name != category.Name).Select(s => s.GraphicsStyleCategory));
            return category;
        }

        private ILookup<ElementId, GraphicsStyle> Styles()
        {
            return new FilteredElementCollector(_doc).OfClass(typeof(GraphicsStyle)).Cast<GraphicsStyle>().Where(s => s.Category != null).ToLookup(s => s.Category.Id);
        }
    }

    public partial class CategoryNameMap
    {
        internal void Set(IEnumerable<Category> categories)
        {
            _map.Clear();
            foreach (var c in categories) _map[c.Name] = c;
        }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Categories
    {
        [System.Runtime.CompilerServices.IndexerName("CategoryItem")]
        public Category this[BuiltInCategory category] { get { return get_Item(category); } }
    }

    public partial class DesignOption : Element
    {
        public bool IsPrimary { get; internal set; }
    }

    /// <summary>
    /// A link's instance; the linked document is not loaded in the stand-in.
    /// </summary>
    public partial class RevitLinkInstance : Element
    {
        public Document GetLinkDocument() { return null; }
        public RevitLinkType GetRevitLinkType() { return Document.GetElement(GetTypeId()) as RevitLinkType; }
        public Transform GetTransform() { return Transform.Identity; }
    }

    public partial class SelectionFilterElement
    {
        public void Clear() { Ids.Clear(); }
        public void AddSingle(ElementId id) { if (!Ids.Contains(id)) Ids.Add(id); }
    }

    public partial class View
    {
        /// <summary>
        /// The view this dependent view belongs to (model file key PrimaryViewId), else invalid.
        /// </summary>
        internal ElementId PrimaryViewId { get; set; } = ElementId.InvalidElementId;
        public ElementId GetPrimaryViewId() { return PrimaryViewId; }
        public ICollection<ElementId> GetDependentViewIds()
        {
            return new FilteredElementCollector(Document).OfClass(typeof(View)).Cast<View>().Where(v => v.PrimaryViewId == Id).Select(v => v.Id).ToList();
        }
    }
}
