/*
 * Stand-in for the Revit API categories: one per built-in category, named after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Category
    {
        private static readonly Dictionary<BuiltInCategory, Category> Known = new Dictionary<BuiltInCategory, Category>();

        private Category(BuiltInCategory category)
        {
            BuiltInCategory = category;
            Id = new ElementId(category);
            Name = ModelFile.CategoryName(category);
            // Every category starts as a model category here, so HasMaterialQuantities and
            // IsCuttable hold for tags and other annotations too; Revit gives categories their own
            // types.
            CategoryType = CategoryType.Model;
            SubCategories = new CategoryNameMap();
        }

        public ElementId Id { get; private set; }
        public string Name { get; private set; }
        public BuiltInCategory BuiltInCategory { get; private set; }
        public CategoryType CategoryType { get; internal set; }
        public Category Parent { get; internal set; }
        public CategoryNameMap SubCategories { get; private set; }
        /// <summary>
        /// This stub answers true for every category, unlike Revit, where these vary by category.
        /// </summary>
        public bool AllowsBoundParameters { get { return true; } }
        public bool IsTagCategory { get { return Name.EndsWith(" Tags"); } }
        public bool HasMaterialQuantities { get { return CategoryType == CategoryType.Model; } }
        public bool CanAddSubcategory { get { return true; } }
        public bool IsCuttable { get { return CategoryType == CategoryType.Model; } }

        public static Category GetCategory(Document document, BuiltInCategory category)
        {
            lock (Known)
            {
                Category c;
                if (!Known.TryGetValue(category, out c)) Known[category] = c = new Category(category);
                return c;
            }
        }

        public static Category GetCategory(Document document, ElementId categoryId)
        {
            return Enum.IsDefined(typeof(BuiltInCategory), (int)categoryId.Value) ? GetCategory(document, (BuiltInCategory)(int)categoryId.Value) : null;
        }

        public override bool Equals(object obj) { var c = obj as Category; return c != null && c.Id == Id; }
        public override int GetHashCode() { return Id.GetHashCode(); }
    }

    public enum CategoryType { Invalid, Model, Annotation, Internal, AnalyticalModel }

    public partial class Categories : IEnumerable
    {
        private readonly Document _doc;
        internal Categories(Document doc) { _doc = doc; }
        private IEnumerable<Category> AllCategories { get { return Enum.GetValues(typeof(BuiltInCategory)).Cast<BuiltInCategory>().Where(c => c != BuiltInCategory.INVALID).Select(c => Category.GetCategory(_doc, c)); } }
        public int Size { get { return AllCategories.Count(); } }
        public Category get_Item(BuiltInCategory category) { return WithSubCategories(Category.GetCategory(_doc, category), Styles()); }
        public Category get_Item(string name) { return AllCategories.FirstOrDefault(c => c.Name == name); }
        public IEnumerator GetEnumerator() { var styles = Styles(); return AllCategories.Select(c => WithSubCategories(c, styles)).GetEnumerator(); }
    }

    public partial class CategoryNameMap : IEnumerable
    {
        private readonly Dictionary<string, Category> _map = new Dictionary<string, Category>();
        public int Size { get { return _map.Count; } }
        public bool IsEmpty { get { return _map.Count == 0; } }
        public bool Contains(string name) { return _map.ContainsKey(name); }
        public Category get_Item(string name) { Category c; return _map.TryGetValue(name, out c) ? c : null; }
        public IEnumerator GetEnumerator() { return _map.Values.GetEnumerator(); }
    }

    public partial class CategorySet : IEnumerable
    {
        private readonly List<Category> _categories = new List<Category>();
        public int Size { get { return _categories.Count; } }
        public bool IsEmpty { get { return _categories.Count == 0; } }
        public bool Insert(Category c) { if (_categories.Contains(c)) return false; _categories.Add(c); return true; }
        public bool Contains(Category c) { return _categories.Contains(c); }
        public IEnumerator GetEnumerator() { return _categories.GetEnumerator(); }
    }
}
