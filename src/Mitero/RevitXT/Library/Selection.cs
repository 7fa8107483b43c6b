/*
 * Static helpers for finding Revit elements and combining their extents. Most queries build a
 * fresh FilteredElementCollector scoped to the whole document, a view, a workset or a bounding
 * outline, then narrow it by class or by a LogicalOrFilter of category filters. Overloads that
 * take a single BuiltInCategory wrap it in a one-item array and forward to the array overload.
 * GetHosted relies on GetFromBoundingBox, which relies on the element overload of GetBoundingBox,
 * and then walks subcomponents through the recursive GatherSubcomponents. No state is kept between
 * calls; methods that take a UIApplication read elements from its active UI document, so one must
 * be open.
 */
#region Namespaces
using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Library.Data;

using Transform = Autodesk.Revit.DB.Transform;
#endregion

namespace Mitero.RevitXT.Library
{
    using View = Autodesk.Revit.DB.View;
    // This is a class that we'll find useful for selecting
    // elements of certain types.

    public static class Selection
    {
        /// <summary>
        /// Returns every element whose class matches T, as found by OfClass(typeof(T)), walked with
        /// an explicit iterator rather than LINQ.
        /// </summary>
        public static List<T> GetByClass<T>(Document doc)
        {
            List<T> elems = new List<T>();
            var filter = new FilteredElementCollector(doc);

            FilteredElementIterator iterator = filter.OfClass(typeof(T)).GetElementIterator();

            while (iterator.MoveNext())
            {
                // The double cast through object lets the generic T be cast from Element without a
                // compile-time constraint; the null check then drops any empty result.
                T elem = (T)(object)iterator.Current;
                if (elem != null)
                    elems.Add(elem);
            }

            return elems;
        }

        /// <summary>
        /// Resolves each selected id in doc and keeps the element only when it has a category and
        /// the caller's predicate accepts that category's integer id (via IntegerValueEx). Elements
        /// without a category are always dropped, whatever the predicate says.
        /// </summary>
        public static List<Element> FilterSelectionSet(Autodesk.Revit.UI.Selection.Selection selection, Func<long, bool> filter, Document doc)
        {
            List<Element> elems = new List<Element>();
            foreach (ElementId id in selection.GetElementIds())
            {
                var elem = doc.GetElementFromDocument(id);
                if (elem != null && elem.Category != null && filter(elem.Category.Id.IntegerValueEx()))
                {
                    elems.Add(elem);
                }
            }
            return elems;
        }

        /// <summary>
        /// Builds a new list rather than changing the input. Each element's runtime Type hash code
        /// is handed to the predicate, and the element is kept when the predicate returns false, so
        /// the predicate names what to remove.
        /// </summary>
        public static List<Element> RemoveFromList(List<Element> elements, Func<int, bool> filter)
        {
            List<Element> newElems = new List<Element>();
            foreach (var elem in elements)
            {
                if (elem.GetType() != null && !filter(elem.GetType().GetHashCode()))
                {
                    newElems.Add(elem);
                }
            }
            return newElems;
        }

        /// <summary>
        /// Collects non-type elements visible in view v whose class passes OfClass(t). The later
        /// exact type comparison drops subclasses of t that OfClass would otherwise let through.
        /// </summary>
        public static List<Element> GetFromView(Document doc, Type t, View v)
        {
            List<Element> elems = new List<Element>();
            var filter = new FilteredElementCollector(doc, v.Id);

            FilteredElementIterator iterator = filter.OfClass(t).WhereElementIsNotElementType().GetElementIterator();

            while (iterator.MoveNext())
            {
                Element elem = iterator.Current;
                if (elem.GetType() == t)
                    elems.Add(elem);
            }

            return elems;
        }

        /// <summary>
        /// Forwards a single category to the array overload, which queries doc.ActiveView.
        /// </summary>
        public static List<Element> GetFromActiveView(Document doc, BuiltInCategory bic)
        {
            return GetFromActiveView(doc, new BuiltInCategory[] { bic });
        }

        /// <summary>
        /// Reads doc.ActiveView, so a document without an active view fails on the Id lookup inside
        /// GetFromView.
        /// </summary>
        public static List<Element> GetFromActiveView(Document doc, BuiltInCategory[] bics)
        {
            return GetFromView(doc, doc.ActiveView, bics);
        }

        /// <summary>
        /// A collector built with a view id returns only elements visible in that view; element
        /// types are excluded, so the list holds instances of every category and class.
        /// </summary>
        public static List<Element> GetVisibleInView(Document doc, View v)
        {
            var collector = new FilteredElementCollector(doc, v.Id);
            collector.WhereElementIsNotElementType();

            return collector.ToList();
        }

        public static List<Element> GetFromView(Document doc, View v, BuiltInCategory bic)
        {
            return GetFromView(doc, v, new BuiltInCategory[] { bic });
        }

        /// <summary>
        /// Combines one ElementCategoryFilter per category with a LogicalOrFilter, so an element
        /// matches if it is in any of the given categories. For example, walls plus doors returns
        /// every wall and door instance visible in v.
        /// </summary>
        public static List<Element> GetFromView(Document doc, View v, BuiltInCategory[] bics)
        {
            IList<ElementFilter> filters = new List<ElementFilter>();
            foreach (var bic in bics)
            {
                filters.Add(new ElementCategoryFilter(bic));
            }
            // An empty category array returns an empty list at once, so no LogicalOrFilter is
            // built from an empty filter list.
            if (filters.Count == 0)
                return new List<Element>();
            LogicalOrFilter catFilter = new LogicalOrFilter(filters);

            var collector = new FilteredElementCollector(doc, v.Id);
            collector
                .WherePasses(catFilter).WhereElementIsNotElementType();

            return collector.ToList();
        }

        /// <summary>
        /// Returns every view filter (ParameterFilterElement) in the document, through an
        /// ElementClassFilter and a cast of each result.
        /// </summary>
        public static List<ParameterFilterElement> GetViewFilters(Document doc)
        {
            ElementClassFilter classFilter = new ElementClassFilter(typeof(ParameterFilterElement));
            var collector = new FilteredElementCollector(doc);
            return collector.WherePasses(classFilter).ToElements().Cast<ParameterFilterElement>().ToList();
        }

        public static List<Element> GetFromModel(Document doc, BuiltInCategory bic)
        {
            return GetFromModel(doc, new BuiltInCategory[] { bic });
        }


        /// <summary>
        /// Returns the non-type elements whose workset is the given workset, across the whole
        /// document rather than one view.
        /// </summary>
        public static List<Element> GetByWorkset(Document doc, Workset workset)
        {
            ElementFilter filter = new ElementWorksetFilter(workset.Id);
            var collector = new FilteredElementCollector(doc);
            collector.WherePasses(filter).WhereElementIsNotElementType();

            return collector.ToList();
        }

        /// <summary>
        /// Same category OR-filter as the view overload, but over the whole model. This overload
        /// has no empty-array branch: the array goes straight into the LogicalOrFilter.
        /// </summary>
        public static List<Element> GetFromModel(Document doc, BuiltInCategory[] bics)
        {
            IList<ElementFilter> filters = new List<ElementFilter>();
            foreach (var bic in bics)
            {
                filters.Add(new ElementCategoryFilter(bic));
            }
            LogicalOrFilter catFilter = new LogicalOrFilter(filters);

            var collector = new FilteredElementCollector(doc);
            collector
                .WherePasses(catFilter).WhereElementIsNotElementType();

            return collector.ToList();
        }

        /// <summary>
        /// Takes a category by ElementId rather than BuiltInCategory; the single filter is still
        /// wrapped in a LogicalOrFilter so the collector chain matches the other overloads.
        /// </summary>
        public static List<Element> GetFromModel(Document doc, ElementId categoryId)
        {
            List<ElementFilter> filters = new List<ElementFilter>();
            filters.Add(new ElementCategoryFilter(categoryId));

            LogicalOrFilter catFilter = new LogicalOrFilter(filters);

            var collector = new FilteredElementCollector(doc);
            collector
                .WherePasses(catFilter).WhereElementIsNotElementType();

            return collector.ToList();
        }

        /// <summary>
        /// Finds each Revit link type in doc, then scans every document open in the application and
        /// takes those whose Title equals the link type's Name. Elements of the given category are
        /// gathered from each match; types are not excluded here. A link with no open document of
        /// the same title adds nothing.
        /// </summary>
        internal static IList<Element> GetFromLinks(Document doc, BuiltInCategory builtInCategory)
        {
            var collector = new FilteredElementCollector(doc);
            var collection = collector.OfCategory(Autodesk.Revit.DB.BuiltInCategory.OST_RvtLinks).OfClass(typeof(Autodesk.Revit.DB.RevitLinkType)).ToElements();

            List<Element> newCol = new List<Element>();
            foreach (var el in collection)
            {

                RevitLinkType retval = el as RevitLinkType;

                foreach (var d in doc.Application.Documents)
                {
                    // If several open documents share a link's title, each one contributes, so the
                    // result can hold elements from all of them.
                    if (((Document)d).Title.Equals(((Element)retval).Name))
                    {
                        var collector1 = new FilteredElementCollector((Document)d);
                        var ec1 = new ElementCategoryFilter(builtInCategory);
                        newCol.AddRange(collector1.WherePasses(ec1).ToElements());
                    }
                }
            }
            return newCol;
        }


        /// <summary>
        /// Same link-to-document title match as the category overload, but looks up one element id
        /// in each matching document. The id is used as is in every linked document, and a miss
        /// (null) is skipped.
        /// </summary>
        internal static IList<Element> GetFromLinks(Document doc, ElementId id)
        {
            var collector = new FilteredElementCollector(doc);
            var collection = collector.OfCategory(Autodesk.Revit.DB.BuiltInCategory.OST_RvtLinks).OfClass(typeof(Autodesk.Revit.DB.RevitLinkType)).ToElements();

            List<Element> newCol = new List<Element>();
            foreach (var el in collection)
            {

                RevitLinkType retval = el as RevitLinkType;

                foreach (var d in doc.Application.Documents)
                {
                    if (((Document)d).Title.Equals(((Element)retval).Name))
                    {
                        var element = ((Document)d).GetById(id);
                        if (element != null)
                        {
                            newCol.Add(element);
                        }
                    }
                }
            }
            return newCol;
        }

        /// <summary>
        /// Unions the model bounding boxes of elems, then returns every element in the document
        /// whose box intersects that outline. Element types are not excluded, and the input
        /// elements themselves are in the result.
        /// </summary>
        public static List<Element> GetFromBoundingBox(Document doc, List<Element> elems)
        {
            // Passing null as the view makes each element report its model-space box rather than a
            // view-specific one.
            BoundingBoxXYZ box = GetBoundingBox(elems, null);

            Outline outline = new Outline(box.Min, box.Max);
            BoundingBoxIntersectsFilter filter = new BoundingBoxIntersectsFilter(outline);

            var collector = new FilteredElementCollector(doc);
            collector.WherePasses(filter);
            return collector.ToList();
        }

        /// <summary>
        /// Grows the combined box by offset on all three axes before the query. For example, a
        /// union box (0,0,0)-(10,5,3) with offset 1 becomes (-1,-1,-1)-(11,6,4).
        /// </summary>
        public static List<Element> GetFromBoundingBox(Document doc, List<Element> elems, double offset)
        {
            XYZ w = new XYZ(offset, offset, offset);

            BoundingBoxXYZ box = GetBoundingBox(elems, null);

            Outline outline = new Outline(box.Min - w, box.Max + w);
            BoundingBoxIntersectsFilter filter = new BoundingBoxIntersectsFilter(outline);

            var collector = new FilteredElementCollector(doc);
            collector.WherePasses(filter);
            return collector.ToList();
        }


        /// <summary>
        /// Gets the host of a collection of elements
        /// </summary>
        /// <param name="uiapp"></param>
        /// <param name="elems"></param>
        /// <returns></returns>
        public static List<Element> GetHosts(UIApplication uiapp, List<Element> elems)
        {
            // A family instance yields its Host when set, else its SuperComponent; rebar yields
            // the element at its host id. Other element kinds and null entries add nothing.
            // Several inputs with the same host add it once each, so duplicates are kept.
            List<Element> lstHosts = new List<Element>();

            foreach (Element el in elems)
            {
                if (el != null)
                {
                    if (el is FamilyInstance)
                    {
                        var instance = el as FamilyInstance;
                        if (instance.Host != null)
                        {
                            lstHosts.Add(instance.Host);
                            // continue skips the rebar check once a family instance has supplied a
                            // host.
                            continue;
                        }
                        else if (instance.SuperComponent != null)
                        {
                            lstHosts.Add(instance.SuperComponent);
                            continue;
                        }
                    }

                    if (el is Autodesk.Revit.DB.Structure.Rebar)
                    {
                        Autodesk.Revit.DB.Structure.Rebar rel = el as Autodesk.Revit.DB.Structure.Rebar;
                        // The host id is resolved in the active UI document, not in the document
                        // the rebar came from.
                        var elementInstance = uiapp.ActiveUIDocument.Document.GetElementFromDocument(rel.GetHostId());
                        if (elementInstance != null)
                        {
                            lstHosts.Add(elementInstance);
                        }
                    }

                }
            }

            return lstHosts;
        }

        /// <summary>
        /// Returns all the hosted elements from a collection, includes subcomponents
        /// </summary>
        /// <param name="uiapp"></param>
        /// <param name="elems">Host family instances or rebar</param>
        /// <returns>Collection of hosted components</returns>
        public static List<Element> GetHosted(UIApplication uiapp, List<Element> elems)
        {
            // Hosted elements are found in two steps. First, candidates come from a bounding-box
            // query around the inputs, and each is kept when its family host or rebar host id is
            // one of the input ids. Second, the subcomponents of each input are appended. An
            // element outside the union box is never found by the first step, even if hosted.
            Document doc = uiapp.ActiveUIDocument.Document;
            // The input ids are collected once so each candidate's host can be checked with
            // Contains.
            ICollection<ElementId> selectedObjIds = elems.Select(e => e.Id).ToList();
            var elements = GetFromBoundingBox(doc, elems);

            var hosted = new List<Element>();
            foreach (Element el in elements)
            {

                if (el is FamilyInstance)
                {
                    FamilyInstance famHost = el as FamilyInstance;
                    if (famHost.Host != null)
                    {
                        if (selectedObjIds.Contains(famHost.Host.Id))
                        {
                            hosted.Add(el);
                        }
                    }
                }

                if (el is Autodesk.Revit.DB.Structure.Rebar)
                {
                    Autodesk.Revit.DB.Structure.Rebar rel = el as Autodesk.Revit.DB.Structure.Rebar;
                    if (rel.GetHostId() != null)
                    {
                        if (selectedObjIds.Contains(rel.GetHostId()))
                        {
                            hosted.Add(el);
                        }
                    }
                }
            }

            // Subcomponents are appended after the host-based matches, so an element found both
            // ways appears twice.
            foreach (Element el in elems)
            {
                List<Element> subcoms = GatherSubcomponents(uiapp, el);
                if (subcoms.Count > 0)
                {
                    hosted.AddRange(subcoms);
                }
            }

            return hosted;
        }

        /// <summary>
        /// Recursively gathers all subcomponents in a family
        /// </summary>
        /// <param name="uiapp"></param>
        /// <param name="el"></param>
        /// <returns></returns>
        private static List<Element> GatherSubcomponents(UIApplication uiapp, Element el)
        {
            // Depth first: each direct subcomponent is added, then its own subcomponents, before
            // moving to the next sibling. Non-family-instance input, including null, returns an
            // empty list, which also ends the recursion.
            List<Element> retval = new List<Element>();
            Autodesk.Revit.DB.FamilyInstance fam = el as Autodesk.Revit.DB.FamilyInstance;
            if (fam != null)
            {
                foreach (ElementId id in fam.GetSubComponentIds())
                {
                    // Ids are resolved in the active UI document's document, whatever document el
                    // belongs to.
                    Element subcomp = uiapp.ActiveUIDocument.Document.GetById(id);
                    if (subcomp != null)
                    {
                        retval.Add(subcomp);
                    }
                    // checks for subcomponents in subcomponents, just in case.
                    List<Element> recurr = GatherSubcomponents(uiapp, subcomp);
                    if (recurr.Count > 0)
                        retval.AddRange(recurr);
                }
            }

            return retval;
        }

        /// <summary>
        /// Returns every loaded Family in the document, using OfClass and an explicit iterator.
        /// </summary>
        public static List<Autodesk.Revit.DB.Family> GetFamilies(Document doc)
        {
            List<Autodesk.Revit.DB.Family> elems = new List<Autodesk.Revit.DB.Family>();
            var filter = new FilteredElementCollector(doc);

            FilteredElementIterator iterator = filter.OfClass(typeof(Autodesk.Revit.DB.Family)).GetElementIterator();
            while (iterator.MoveNext())
            {
                Autodesk.Revit.DB.Family elem = iterator.Current as Autodesk.Revit.DB.Family;
                elems.Add(elem);
            }

            return elems;
        }

        /// <summary>
        /// A FamilySymbol is returned only if it passes both the class filter and at least one of
        /// the category filters, since the two WherePasses calls are chained.
        /// </summary>
        public static List<FamilySymbol> GetSymbols(Document doc, BuiltInCategory[] bics)
        {
            IList<ElementFilter> filters = new List<ElementFilter>(bics.Count());
            foreach (var bic in bics)
            {
                filters.Add(new ElementCategoryFilter(bic));
            }
            LogicalOrFilter catFilter = new LogicalOrFilter(filters);

            var collector = new FilteredElementCollector(doc);
            collector.WherePasses(new ElementClassFilter(typeof(FamilySymbol))).WherePasses(catFilter);

            return collector.Cast<FamilySymbol>().ToList();
        }
        /// <summary>
        /// Returns every FamilySymbol in the document, whatever its category.
        /// </summary>
        public static List<FamilySymbol> GetSymbols(Document doc)
        {
            var collector = new FilteredElementCollector(doc);
            collector.WherePasses(new ElementClassFilter(typeof(FamilySymbol)));

            return collector.Cast<FamilySymbol>().ToList();
        }
        /// <summary>
        /// Despite its parameter name, takes a .NET Type and returns every element of that class,
        /// with no filter on whether it is an element type or an instance.
        /// </summary>
        public static List<Element> GetTypes(Document doc, Type bic)
        {
            List<Element> elems = new List<Element>();
            var filter = new FilteredElementCollector(doc);
            filter.OfClass(bic);
            FilteredElementIterator iterator = filter.GetElementIterator();
            while (iterator.MoveNext())
            {
                Element elem = iterator.Current;
                elems.Add(elem);
            }

            return elems;
        }

        public static List<Element> GetFamilies(Document doc, BuiltInCategory bic)
        {
            return GetFamilies(doc, new[] { bic });
        }

        /// <summary>
        /// Builds its result in two passes. First come Family elements whose FamilyCategory id
        /// equals a requested category's value (via GetHashCodeEx). Then come element types in
        /// those categories, each added only if its id is not already in the list. For doors, that
        /// yields the door families and then the door types.
        /// </summary>
        public static List<Element> GetFamilies(Document doc, BuiltInCategory[] bics)
        {
            List<Element> elems = new List<Element>();
            IList<ElementFilter> filters = new List<ElementFilter>(bics.Count());
            foreach (var bic in bics)
            {
                filters.Add(new ElementCategoryFilter(bic));
            }
            LogicalOrFilter catFilter = new LogicalOrFilter(filters);

            var filter = new FilteredElementCollector(doc);

            FilteredElementIterator iterator = filter.OfClass(typeof(Autodesk.Revit.DB.Family)).GetElementIterator();
            while (iterator.MoveNext())
            {
                var elem = iterator.Current as Autodesk.Revit.DB.Family;
                foreach (var bic in bics)
                {
                    // Both sides are turned into integers through the unshown GetHashCodeEx and
                    // IntegerValueEx extensions, so the match depends on those returning the same
                    // numbering.
                    if (bic.GetHashCodeEx() == elem.FamilyCategory.Id.IntegerValueEx())
                    {
                        elems.Add(elem);
                        break;
                    }
                }

            }

            var collector = new FilteredElementCollector(doc);
            iterator = collector.WherePasses(catFilter).WhereElementIsElementType().GetElementIterator();

            while (iterator.MoveNext())
            {
                Element elem = iterator.Current;
                foreach (var bic in bics)
                {
                    if (elem.Category != null && bic.GetHashCodeEx() == elem.Category.Id.IntegerValueEx())
                    {
                        // The duplicate check scans the whole list for each candidate by id, so
                        // this pass grows with the product of result size and candidate count.
                        if (elems.Where(e => e.Id.IntegerValueEx() == elem.Id.IntegerValueEx()).Count() == 0)
                        {
                            elems.Add(elem);
                            break;
                        }
                    }
                }
            }

            return elems;
        }

        /// <summary>
        /// Returns every FillPatternElement in the document.
        /// </summary>
        public static List<FillPatternElement> GetFillPatterns(Document doc)
        {
            List<FillPatternElement> elems = new List<FillPatternElement>();
            var filter = new FilteredElementCollector(doc);

            FilteredElementIterator iterator = filter.OfClass(typeof(FillPatternElement)).GetElementIterator();
            while (iterator.MoveNext())
            {

                FillPatternElement elem = iterator.Current as FillPatternElement;
                elems.Add(elem);

            }

            return elems;
        }

        /// <summary>
        /// Creates a volume that encompasses all selected elements, not just a cube/prism
        /// </summary>
        /// <param name="selection"></param>
        /// <param name="view"></param>
        /// <returns></returns>
        public static BoundingBoxXYZ GetBoundingBox(List<Element> selection, View view)
        {
            // The maxX, maxY, maxZ variables start at double.MaxValue and end up holding the
            // smallest Min coordinates. The minX, minY, minZ variables start at double.MinValue
            // and end up holding the largest Max coordinates. For example, boxes (0,0,0)-(2,2,2)
            // and (1,-1,0)-(3,1,4) give Min (0,-1,0) and Max (3,2,4).
            var maxX = double.MaxValue;
            var maxY = double.MaxValue;
            var maxZ = double.MaxValue;
            var minX = double.MinValue;
            var minY = double.MinValue;
            var minZ = double.MinValue;

            // Loop through objects
            foreach (Element e in selection)
            {
                var box = e.get_BoundingBox(view); // by model
                // Elements without a box for this view are skipped. If none have one, the result
                // keeps the starting values: Min at double.MaxValue and Max at double.MinValue on
                // every axis.
                if (box != null)
                {
                    XYZ bbMin = box.Min;
                    XYZ bbMax = box.Max;

                    // get model minima and maxima

                    if (bbMin.X < maxX)
                        maxX = bbMin.X;
                    if (bbMin.Y < maxY)
                        maxY = bbMin.Y;
                    if (bbMin.Z < maxZ)
                        maxZ = bbMin.Z;
                    if (bbMax.X > minX)
                        minX = bbMax.X;
                    if (bbMax.Y > minY)
                        minY = bbMax.Y;
                    if (bbMax.Z > minZ)
                        minZ = bbMax.Z;
                }
            }

            // The result is an axis-aligned box with the default transform; the element boxes' own
            // transforms are not read.
            BoundingBoxXYZ fullBox = new BoundingBoxXYZ();
            fullBox.Min = new XYZ(maxX, maxY, maxZ);
            fullBox.Max = new XYZ(minX, minY, minZ);
            return fullBox;
        }

        /// <summary>
        /// Gets the bounding box of a list of solids
        /// </summary>
        /// <param name="solids"></param>
        /// <returns></returns>
        public static BoundingBoxXYZ GetBoundingBox(List<Solid> solids)
        {
            // Same min/max accumulation as the element overload, with the same starting values
            // when the list is empty or every solid lacks a box.
            var maxX = double.MaxValue;
            var maxY = double.MaxValue;
            var maxZ = double.MaxValue;
            var minX = double.MinValue;
            var minY = double.MinValue;
            var minZ = double.MinValue;

            foreach (Solid solid in solids)
            {
                var box = solid.GetBoundingBox(); // by model
                if (box != null)
                {
                    // A solid's box is local to its own Transform, so each corner is mapped into
                    // model coordinates before comparison.
                    XYZ bbMin = box.Transform.OfPoint(box.Min);
                    XYZ bbMax = box.Transform.OfPoint(box.Max);

                    // get model minima and maxima

                    if (bbMin.X < maxX)
                        maxX = bbMin.X;
                    if (bbMin.Y < maxY)
                        maxY = bbMin.Y;
                    if (bbMin.Z < maxZ)
                        maxZ = bbMin.Z;
                    if (bbMax.X > minX)
                        minX = bbMax.X;
                    if (bbMax.Y > minY)
                        minY = bbMax.Y;
                    if (bbMax.Z > minZ)
                        minZ = bbMax.Z;
                }
            }

            var fullBox = new BoundingBoxXYZ();
            fullBox.Min = new XYZ(maxX, maxY, maxZ);
            fullBox.Max = new XYZ(minX, minY, minZ);
            return fullBox;
        }

        /// <summary>
        /// Gets the bounding box of a list of curves
        /// </summary>
        /// <param name="curves"></param>
        /// <returns></returns>
        public static BoundingBoxXYZ GetBoundingBox(IList<CurveLoop> curves)
        {
            // Only curve endpoints are read. Each curve's start point, GetEndPoint(0), can lower
            // the Min corner, and its end point, GetEndPoint(1), can raise the Max corner. Every
            // loop in the list feeds the same six running values.
            var maxX = double.MaxValue;
            var maxY = double.MaxValue;
            var maxZ = double.MaxValue;
            var minX = double.MinValue;
            var minY = double.MinValue;
            var minZ = double.MinValue;

            foreach (var curveLoop in curves)
            {
                foreach (var curve in curveLoop)
                {
                    var bbMin = curve.GetEndPoint(0);
                    var bbMax = curve.GetEndPoint(1);

                    // get model minima and maxima

                    if (bbMin.X < maxX)
                        maxX = bbMin.X;
                    if (bbMin.Y < maxY)
                        maxY = bbMin.Y;
                    if (bbMin.Z < maxZ)
                        maxZ = bbMin.Z;
                    if (bbMax.X > minX)
                        minX = bbMax.X;
                    if (bbMax.Y > minY)
                        minY = bbMax.Y;
                    if (bbMax.Z > minZ)
                        minZ = bbMax.Z;
                }
            }

            var fullBox = new BoundingBoxXYZ();
            fullBox.Min = new XYZ(maxX, maxY, maxZ);
            fullBox.Max = new XYZ(minX, minY, minZ);
            return fullBox;
        }

        /// <summary>
        /// Gets the bounding box from a collection of Boundingboxes
        /// </summary>
        /// <param name="boxes"></param>
        /// <returns></returns>
        public static BoundingBoxXYZ GetBoundingBox(IList<BoundingBoxXYZ> boxes)
        {
            // Merges boxes by their Min and Max corners as stored, without applying each box's
            // Transform. A null entry throws NullReferenceException when Min is read.
            var maxX = double.MaxValue;
            var maxY = double.MaxValue;
            var maxZ = double.MaxValue;
            var minX = double.MinValue;
            var minY = double.MinValue;
            var minZ = double.MinValue;

            foreach (var box in boxes)
            {
                var bbMin = box.Min;
                var bbMax = box.Max;

                // get model minima and maxima

                if (bbMin.X < maxX)
                    maxX = bbMin.X;
                if (bbMin.Y < maxY)
                    maxY = bbMin.Y;
                if (bbMin.Z < maxZ)
                    maxZ = bbMin.Z;
                if (bbMax.X > minX)
                    minX = bbMax.X;
                if (bbMax.Y > minY)
                    minY = bbMax.Y;
                if (bbMax.Z > minZ)
                    minZ = bbMax.Z;
            }

            var fullBox = new BoundingBoxXYZ();
            fullBox.Min = new XYZ(maxX, maxY, maxZ);
            fullBox.Max = new XYZ(minX, minY, minZ);
            return fullBox;
        }

        /// <summary>
        /// Gets the bounding box of curve
        /// </summary>
        /// <param name="curves"></param>
        /// <returns></returns>
        public static BoundingBoxXYZ GetBoundingBox(CurveLoop curves)
        {
            // Single-loop form of the curve-loop overload, with the same endpoint rule: start
            // points can lower the Min corner and end points can raise the Max corner.
            var maxX = double.MaxValue;
            var maxY = double.MaxValue;
            var maxZ = double.MaxValue;
            var minX = double.MinValue;
            var minY = double.MinValue;
            var minZ = double.MinValue;

            foreach (var curve in curves)
            {
                var bbMin = curve.GetEndPoint(0);
                var bbMax = curve.GetEndPoint(1);

                // get model minima and maxima

                if (bbMin.X < maxX)
                    maxX = bbMin.X;
                if (bbMin.Y < maxY)
                    maxY = bbMin.Y;
                if (bbMin.Z < maxZ)
                    maxZ = bbMin.Z;
                if (bbMax.X > minX)
                    minX = bbMax.X;
                if (bbMax.Y > minY)
                    minY = bbMax.Y;
                if (bbMax.Z > minZ)
                    minZ = bbMax.Z;
            }

            var fullBox = new BoundingBoxXYZ();
            fullBox.Min = new XYZ(maxX, maxY, maxZ);
            fullBox.Max = new XYZ(minX, minY, minZ);
            return fullBox;
        }

        /// <summary>
        /// Extension method on the UI selection. It copies the selected elements (via the unshown
        /// GetElements extension) into a list and measures them with the element overload, so a
        /// non-null view gives view-specific boxes.
        /// </summary>
        public static BoundingBoxXYZ GetBoundingBox(this Autodesk.Revit.UI.Selection.Selection selection, View view, Document doc)
        {
            List<Element> filter = new List<Element>();
            foreach (Element el in selection.GetElements(doc))
            {
                filter.Add(el);
            }
            return GetBoundingBox(filter, view);
        }

        /// <summary>
        /// Thin wrapper that forwards to the document's GetById extension.
        /// </summary>
        internal static Element GetById(Document doc, ElementId elementId)
        {
            return doc.GetById(elementId);
        }
        /// <summary>
        /// Array form of the same wrapper; the result list comes straight from the extension.
        /// </summary>
        internal static List<Element> GetById(Document doc, ElementId[] elementIds)
        {
            return doc.GetById(elementIds);
        }

        /// <summary>
        /// PickObject waits for the user to click one element, showing msg as the prompt; in the
        /// Revit API, cancelling the pick throws rather than returning null. The picked reference's
        /// ElementId is then resolved in the active document.
        /// </summary>
        internal static Element SelectEntity(UIApplication uiapp, string msg)
        {
            Reference retval = uiapp.ActiveUIDocument.Selection.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element, msg);
            if (retval != null)
            {
                return uiapp.ActiveUIDocument.Document.GetById(retval.ElementId);
            }
            else return null;
        }

        /// <summary>
        /// Walks every non-type element in _doc and keeps it if it meets any one rule. The rules
        /// are: its category is in the list from GetModelCategories; fromModel and
        /// annotationCategories are both true and its category is in the list from
        /// GetAnnotationCategories; its class is ImportInstance, Viewport or ScheduleSheetInstance;
        /// its category is in the special list; or it is a GenericForm or CombinableElement.
        /// </summary>
        internal static List<Element> FilterModelElements(Document _doc, bool fromModel, bool annotationCategories)
        {
            List<Element> retval = new List<Element>();
            var collector = new FilteredElementCollector(_doc);
            // The list from GetAnnotationCategories is stored as modelCategories, and the list
            // from GetModelCategories as annotationCategoriesList. The tests below use these
            // variable names as they stand.
            List<long> modelCategories = CategoryModel.GetAnnotationCategories();
            List<long> annotationCategoriesList = CategoryModel.GetModelCategories();
            List<long> restrCategories = CategoryModel.GetSpecialCategories();
            // Classes are matched by the hash code of the runtime Type, so only exact classes
            // count, not subclasses.
            List<int> checkClass = new List<int>() {
                typeof(ImportInstance).GetHashCode(),
                typeof(Viewport).GetHashCode(),
                typeof(ScheduleSheetInstance).GetHashCode(),
            };

            collector.WhereElementIsNotElementType();
            foreach (Element el in collector)
            {
                GenericForm check = el as GenericForm;
                CombinableElement check2 = el as CombinableElement;

                // An element with no category still passes this outer gate when it is a
                // GenericForm or CombinableElement, and the inner test then accepts it on that
                // alone.
                if (el.Category != null || check != null || check2 != null)
                {
                    if ((el.Category != null && annotationCategoriesList.Contains(el.Category.Id.IntegerValueEx())
                        || (el.Category != null && fromModel && annotationCategories && modelCategories.Contains(el.Category.Id.IntegerValueEx()))
                        || checkClass.Contains(el.GetType().GetHashCode())
                            || (el.Category != null && restrCategories.Contains(el.Category.Id.IntegerValueEx())
                            || (check != null || check2 != null))))

                        retval.Add(el);
                }
            }


            return retval;
        }
    }
}
