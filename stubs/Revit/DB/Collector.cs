/*
 * Stand-in for the Revit API element collector and its filters: they really filter the
 * document's elements.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class FilteredElementCollector : IEnumerable<Element>, IDisposable
    {
        private IEnumerable<Element> _elements;

        /// <summary>
        /// A collector with no filter can be enumerated here, whereas Revit throws until at least
        /// one filter is applied.
        /// </summary>
        public FilteredElementCollector(Document document) { _elements = document.All; }

        public FilteredElementCollector(Document document, ElementId viewId)
        {
            // Legend views show no model elements, only their own.
            var view = document.GetElement(viewId) as View;
            bool showsModel = view == null || view.ViewType != ViewType.Legend;
            _elements = document.All.Where(e => e.OwnerViewId == viewId || (showsModel && !e.ViewSpecific && !(e is ElementType) && !(e is Family) && !(e is View) && e.Category != null));
            var schedule = document.GetElement(viewId) as ViewSchedule;
            if (schedule != null && schedule.Definition.CategoryId != ElementId.InvalidElementId) _elements = schedule.Contents();
        }

        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds)
        {
            _elements = elementIds.Select(document.GetElement).Where(e => e != null).ToList();
        }

        private FilteredElementCollector Where(Func<Element, bool> predicate) { _elements = _elements.Where(predicate).ToList(); return this; }

        /// <summary>
        /// Any type is accepted here, unlike Revit, which throws for classes it cannot filter
        /// natively, such as Room.
        /// </summary>
        public FilteredElementCollector OfClass(Type type) { return Where(e => type.IsInstanceOfType(e)); }
        public FilteredElementCollector OfCategory(BuiltInCategory category) { return Where(e => e.Category != null && e.Category.BuiltInCategory == category); }
        public FilteredElementCollector OfCategoryId(ElementId categoryId) { return Where(e => e.Category != null && e.Category.Id == categoryId); }
        public FilteredElementCollector WhereElementIsElementType() { return Where(e => e is ElementType); }
        public FilteredElementCollector WhereElementIsNotElementType() { return Where(e => !(e is ElementType)); }
        public FilteredElementCollector WherePasses(ElementFilter filter) { return Where(filter.PassesFilter); }
        public FilteredElementCollector OwnedByView(ElementId viewId) { return Where(e => e.OwnerViewId == viewId); }
        public FilteredElementCollector Excluding(ICollection<ElementId> ids) { return Where(e => !ids.Contains(e.Id)); }
        public FilteredElementCollector UnionWith(FilteredElementCollector other) { _elements = _elements.Union(other._elements).ToList(); return this; }

        public IList<Element> ToElements() { return _elements.ToList(); }
        public ICollection<ElementId> ToElementIds() { return _elements.Select(e => e.Id).ToList(); }
        public Element FirstElement() { return _elements.FirstOrDefault(); }
        public ElementId FirstElementId() { var e = FirstElement(); return e == null ? ElementId.InvalidElementId : e.Id; }
        public int GetElementCount() { return _elements.Count(); }

        public IEnumerator<Element> GetEnumerator() { return _elements.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public void Dispose() { }
    }

    public abstract partial class ElementFilter : IDisposable
    {
        protected ElementFilter(bool inverted) { Inverted = inverted; }
        public bool Inverted { get; private set; }
        protected abstract bool Passes(Element element);
        public bool PassesFilter(Element element) { return Passes(element) != Inverted; }
        public bool PassesFilter(Document document, ElementId id) { return PassesFilter(document.GetElement(id)); }
        public void Dispose() { }
    }

    public partial class ElementCategoryFilter : ElementFilter
    {
        private readonly ElementId _category;
        public ElementCategoryFilter(BuiltInCategory category) : this(category, false) { }
        public ElementCategoryFilter(BuiltInCategory category, bool inverted) : base(inverted) { _category = new ElementId(category); }
        public ElementCategoryFilter(ElementId categoryId) : this(categoryId, false) { }
        public ElementCategoryFilter(ElementId categoryId, bool inverted) : base(inverted) { _category = categoryId; }
        protected override bool Passes(Element e) { return e.Category != null && e.Category.Id == _category; }
    }

    public partial class ElementMulticategoryFilter : ElementFilter
    {
        private readonly ICollection<BuiltInCategory> _categories;
        public ElementMulticategoryFilter(ICollection<BuiltInCategory> categories) : this(categories, false) { }
        public ElementMulticategoryFilter(ICollection<BuiltInCategory> categories, bool inverted) : base(inverted) { _categories = categories; }
        protected override bool Passes(Element e) { return e.Category != null && _categories.Contains(e.Category.BuiltInCategory); }
    }

    public partial class ElementClassFilter : ElementFilter
    {
        private readonly Type _type;
        public ElementClassFilter(Type type) : this(type, false) { }
        public ElementClassFilter(Type type, bool inverted) : base(inverted) { _type = type; }
        protected override bool Passes(Element e) { return _type.IsInstanceOfType(e); }
    }

    public partial class ElementMulticlassFilter : ElementFilter
    {
        private readonly IList<Type> _types;
        public ElementMulticlassFilter(IList<Type> types) : this(types, false) { }
        public ElementMulticlassFilter(IList<Type> types, bool inverted) : base(inverted) { _types = types; }
        protected override bool Passes(Element e) { return _types.Any(t => t.IsInstanceOfType(e)); }
    }

    public partial class ElementIsElementTypeFilter : ElementFilter
    {
        public ElementIsElementTypeFilter() : this(false) { }
        public ElementIsElementTypeFilter(bool inverted) : base(inverted) { }
        protected override bool Passes(Element e) { return e is ElementType; }
    }

    public partial class ElementWorksetFilter : ElementFilter
    {
        /// <summary>
        /// The workset id is ignored, so every element passes, unlike Revit, which keeps only the
        /// elements in that workset.
        /// </summary>
        public ElementWorksetFilter(WorksetId worksetId) : base(false) { }
        protected override bool Passes(Element e) { return true; }
    }

    public partial class BoundingBoxIntersectsFilter : ElementFilter
    {
        private readonly Outline _outline;
        public BoundingBoxIntersectsFilter(Outline outline) : this(outline, false) { }
        public BoundingBoxIntersectsFilter(Outline outline, bool inverted) : base(inverted) { _outline = outline; }
        protected override bool Passes(Element e)
        {
            var b = e.get_BoundingBox(null);
            return b != null && _outline.Intersects(new Outline(b.Min, b.Max), 0);
        }
    }

    public partial class LogicalOrFilter : ElementFilter
    {
        private readonly IList<ElementFilter> _filters;
        public LogicalOrFilter(ElementFilter a, ElementFilter b) : this(new List<ElementFilter> { a, b }) { }
        public LogicalOrFilter(IList<ElementFilter> filters) : base(false) { _filters = filters; }
        protected override bool Passes(Element e) { return _filters.Any(f => f.PassesFilter(e)); }
    }

    public partial class LogicalAndFilter : ElementFilter
    {
        private readonly IList<ElementFilter> _filters;
        public LogicalAndFilter(ElementFilter a, ElementFilter b) : this(new List<ElementFilter> { a, b }) { }
        public LogicalAndFilter(IList<ElementFilter> filters) : base(false) { _filters = filters; }
        protected override bool Passes(Element e) { return _filters.All(f => f.PassesFilter(e)); }
    }

    public abstract partial class FilterRule
    {
        internal abstract bool Passes(Element e);
    }

    internal class EqualsRule : FilterRule
    {
        private readonly ElementId _parameter;
        private readonly ElementId _value;
        public EqualsRule(ElementId parameter, ElementId value) { _parameter = parameter; _value = value; }
        internal override bool Passes(Element e) { return e.GetOrderedParameters().Any(p => p.Id == _parameter && p.AsElementId() == _value); }
    }

    public static partial class ParameterFilterRuleFactory
    {
        public static FilterRule CreateEqualsRule(ElementId parameter, ElementId value) { return new EqualsRule(parameter, value); }
    }

    public partial class ElementParameterFilter : ElementFilter
    {
        private readonly IList<FilterRule> _rules;
        public ElementParameterFilter(FilterRule rule) : this(new List<FilterRule> { rule }) { }
        public ElementParameterFilter(IList<FilterRule> rules) : base(false) { _rules = rules; }
        protected override bool Passes(Element e) { return _rules.All(r => r.Passes(e)); }
    }
}
