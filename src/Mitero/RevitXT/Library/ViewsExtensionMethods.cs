/*
 * Extension methods on a Revit Document, View and ViewSchedule that read views and their contents
 * through FilteredElementCollector without changing the model. GetViews and GetViewsNames scan
 * every View in a document and keep one entry per name for the requested type. Elements gathers
 * what a view's collector returns, minus elements in the Views category and elements named
 * "ExtentElem"; ElementCount counts that result and GetScheduleContents applies the same
 * exclusions to a schedule. ViewSortingIndex maps a view to a fixed rank for ordering.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Mitero.RevitXT.Library
{
    using View = Autodesk.Revit.DB.View;
    public static class ViewsExtensionMethods
    {
        /// <summary>
        /// Results are keyed by view name, so when two matching views share a name the first one
        /// the iterator yields is kept and later ones are dropped. Passing ViewType.Internal always
        /// gives an empty dictionary, because the condition below rejects that type.
        /// </summary>
        public static Dictionary<string, View> GetViews(this Document doc, ViewType type)
        {
            var dict = new Dictionary<string, View>();
            View thisView = null;
            var viewsCollector = new FilteredElementCollector(doc);
            var viewsIterator = viewsCollector.OfClass(typeof(View)).GetElementIterator();
            while (viewsIterator.MoveNext())
            {
                thisView = viewsIterator.Current as View;
                if (thisView != null && thisView.ViewType == type && thisView.ViewType != ViewType.Internal)
                {
                    if (!dict.ContainsKey(thisView.Name))
                    {
                        dict.Add(thisView.Name, thisView);
                    }
                }
            }
            return dict;
        }

        /// <summary>
        /// Runs the same scan as GetViews but returns only the distinct names, sorted with the
        /// default string comparer. The List.Contains check is linear, so each insertion costs time
        /// proportional to the names already collected.
        /// </summary>
        public static List<string> GetViewsNames(this Document doc, ViewType type)
        {
            var views = new List<string>();
            View thisView = null;
            var viewsCollector = new FilteredElementCollector(doc);
            var viewsIterator = viewsCollector.OfClass(typeof(View)).GetElementIterator();
            while (viewsIterator.MoveNext())
            {
                thisView = viewsIterator.Current as View;
                if (thisView != null && thisView.ViewType == type && thisView.ViewType != ViewType.Internal)
                {
                    if (!views.Contains(thisView.Name))
                    {
                        views.Add(thisView.Name);
                    }
                }
            }
            views.Sort();
            return views;
        }

        public static T get_ElementByName<T> (this View v, string name) where T : Element
        {
            // The name match is exact and case-sensitive; FirstOrDefault returns null when nothing
            // in the view's collector has that name.
            return new FilteredElementCollector(v.Document, v.Id).OfType<T>().Where(element => element.Name == name).FirstOrDefault();
        }

        public static List<Element> GetScheduleContents(this ViewSchedule viewSchedule)
        {
            var typesCollector = new FilteredElementCollector(viewSchedule.Document, viewSchedule.Id);
            typesCollector.WhereElementIsElementType();
            var types = typesCollector.Count();

            // Only non-type elements are iterated below; a collector scoped to the view id returns
            // elements visible in that view.
            var instancesCollector = new FilteredElementCollector(viewSchedule.Document, viewSchedule.Id);
            instancesCollector.WhereElementIsNotElementType();
            var instances = instancesCollector.Count();

            var instancesIterator = instancesCollector.GetElementIterator();
            var scheduleContents = new List<Element>();
            while (instancesIterator.MoveNext())
            {
                var element = instancesIterator.Current;
                // These are the same exclusions Elements uses, so schedule rows and view contents
                // stay comparable.
                if (!element.IsCategory(BuiltInCategory.OST_Views) && element.Name != "ExtentElem")
                {
                    scheduleContents.Add(element);
                }
            }
            return scheduleContents;
        }

        public static List<Element> Elements(this View v)
        {
            // Hidden elements are included by default, so ElementCount counts them too.
            return Elements(v, true);
        }

        public static List<Element> Elements(this View v, bool includeHidden)
        {
            try
            {
                var elementsCollector = new FilteredElementCollector(v.Document, v.Id);
                // The OR of the type and non-type filters accepts every element, so element types
                // and instances are both returned; the collector still needs a filter before it
                // can be iterated.
                elementsCollector.WherePasses(new LogicalOrFilter(new ElementIsElementTypeFilter(false), new ElementIsElementTypeFilter(true)));
                var elementsIterator = elementsCollector.GetElementIterator();
                var viewElements = new List<Element>();
                while (elementsIterator.MoveNext())
                {
                    var element = elementsIterator.Current;
                    if (!element.IsCategory(BuiltInCategory.OST_Views) && element.Name != "ExtentElem")
                    {
                        // With includeHidden false, elements that IsHidden reports as hidden in v
                        // are left out.
                        if (includeHidden || !element.IsHidden(v))
                        {
                            viewElements.Add(element);
                        }
                    }
                }
                return viewElements;
            }
            catch (Exception)
            {
                // Any failure while collecting yields an empty list, so callers cannot tell a
                // failure from an empty view.
                return new List<Element>();
            }
        }

        public static int ElementCount(this View v)
        {
            try
            {
                // Elements already turns its own errors into an empty list, so a failure inside it
                // gives 0 here.
                return Elements(v).Count;
            }
            catch
            {
                return 0;
            }
        }

        public static int ViewSortingIndex(this View v, bool viewDelete)
        {
            // The assembly check runs before any type check, so an assembly floor plan ranks 15,
            // not 2.
            if (v.AssociatedAssemblyInstanceId != null && v.AssociatedAssemblyInstanceId != ElementId.InvalidElementId)
            {
                return 15;
            }
            if (v.ViewType == ViewType.EngineeringPlan)
            {
                return 1;
            }
            if (v.ViewType == ViewType.FloorPlan)
            {
                return 2;
            }
            if (v.ViewType == ViewType.CeilingPlan)
            {
                return 3;
            }
            if (v.ViewType == ViewType.ThreeD)
            {
                return 4;
            }
            if (v.ViewType == ViewType.Elevation)
            {
                return 5;
            }
            if (v.ViewType == ViewType.Section)
            {
                return 6;
            }
            if (v.ViewType == ViewType.DraftingView)
            {
                return 7;
            }
            if (v.ViewType == ViewType.AreaPlan)
            {
                return 8;
            }
            if (v.ViewType == ViewType.Legend)
            {
                return 9;
            }
            if (v.ViewType == ViewType.DrawingSheet)
            {
                return 10;
            }
            if (v.ViewType == ViewType.Detail)
            {
                return 11;
            }
            // Rendering and Schedule views get 12 and 13 only when viewDelete is true; otherwise
            // they return 0, like any type not listed.
            if (v.ViewType == ViewType.Rendering && viewDelete)
            {
                return 12;
            }
            if (v.ViewType == ViewType.Schedule && viewDelete)
            {
                return 13;
            }
            if (v.ViewType == ViewType.Walkthrough)
            {
                return 14;
            }
            return 0;
        }
    }
}
