/*
 * Static helpers that find, classify and create Revit views in a document. Most of them scan every
 * View (or Viewport) element with a FilteredElementCollector and filter it with the same
 * exclusions: internal and browser views, and usually templates. GetAllViews is the base list that
 * GetAreaView, GetDefaultView and GetViews then narrow further. The name-keyed lookups keep only
 * the first view found for each name. CreateNewSheet and NewView3D change the model, so under the
 * Revit API they must run inside an open transaction.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Mitero.RevitXT.Library
{
    using View = Autodesk.Revit.DB.View;
    public class Views
    {
        /// <summary>
        /// Returns the area plan (a ViewPlan with an area scheme and a level) whose level elevation
        /// is nearest to the given elevation, or null if no plan qualifies. For elevation 10 and
        /// area plans on levels at 0, 9 and 12, the distances are 10, 1 and 2, so the plan on level
        /// 9 wins.
        /// </summary>
        public static ViewPlan GetAreaView(Document doc, double elevation)
        {
            // GET AREA PLAN

            ViewPlan areaView = null;
            // Starts at the largest double so that the first qualifying plan always becomes the
            // current best.
            double minMatch = double.MaxValue;

            foreach (var view in Views.GetAllViews(doc))
            {

                if (view is ViewPlan plan
                    && plan.AreaScheme != null
                    && plan.GenLevel != null)
                {
                    double match = System.Math.Abs(elevation - plan.GenLevel.Elevation);
                    // The comparison is strict, so when two plans are equally close, the first one
                    // enumerated is kept.
                    if (minMatch > match)
                    {
                        minMatch = match;
                        areaView = plan;
                    }
                }
            }
            return areaView;
        }

        /// <summary>
        /// Creates a sheet and returns it as an Element, or null if no suitable title block type
        /// exists. A non-empty typeName selects the first title block symbol whose family name
        /// matches it. An empty typeName places the first title block symbol found and then deletes
        /// that placed title block, which leaves a sheet without one.
        /// </summary>
        public static Element CreateNewSheet(Document doc, string typeName)
        {
            ViewSheet viewSheet = null;
            if (typeName.Length > 0)
            {

                FamilySymbol titleBlockType =
                    Selection.GetSymbols(doc, [BuiltInCategory.OST_TitleBlocks])
                    .Where(t => t.Family.Name.IsEqualTo(typeName)).FirstOrDefault();

                // If no family matches the name, no sheet is created and the method returns null.
                if (titleBlockType != null)
                    viewSheet = Mitero.RevitXT.Library.Extensions.DocumentExtensions.CreateNewViewSheet(doc, titleBlockType);
            }
            else
            {
                List<FamilySymbol> titleBlocks =
                    Selection.GetSymbols(doc, [BuiltInCategory.OST_TitleBlocks]);

                if (titleBlocks.Count > 0)
                {
                    // A sheet is created with the first available title block type.
                    viewSheet = doc.CreateNewViewSheet(titleBlocks[0]);
                    // Finds the title block instances placed on the new sheet by matching its
                    // sheet number, so that they can be removed.
                    var titleBlock = Views
                        .GetTitleBlocks(doc, viewSheet, viewSheet.ParseParameter(BuiltInParameter.SHEET_NUMBER)?.ToString());

                    foreach (FamilyInstance instance in titleBlock)
                        doc.Delete(instance.Id);
                }
            }

            return viewSheet as Element;
        }


        /// <summary>
        /// Prefers the first entry of the 3D view dictionary, which includes both perspective and
        /// isometric views. It falls back to the first non-template view from GetAllViews only when
        /// the document has no 3D views.
        /// </summary>
        internal static View GetDefaultView(Document doc)
        {

            var _views3D = GetAll3DViews(doc);

            if (_views3D.Count == 0)
            {
                //cannot find any 3d view so return any first view
                var _views = GetAllViews(doc);
                return _views[0];
            }
            else
            {

                //return first view from dictionary
                return _views3D.First().Value;
            }
        }

        /// <summary>
        /// Picks the first 3D view whose name contains "{". Otherwise it picks the 3D view with the
        /// highest ElementCount. It returns null when there are no 3D views, or when every 3D view
        /// has a count of zero, because size starts at 0 and the comparison is strict.
        /// </summary>
        internal static View GetDefault3DView(Document doc)
        {
            Dictionary<string, View> views = GetAll3DViews(doc);
            View defaultView = null;
            if (views != null)
            {
              

                View selectedView = null;
                int size = 0;
                foreach (var item in views)
                {
                    // Check if it is a temprary symbol and return it at once
                    if (item.Key.Contains("{"))
                    {
                        // A name match ends the search at once, before any element counts are
                        // compared for the remaining views.
                        defaultView = item.Value;
                        break;
                    }

                    // else compare the largest view
                    if (size < item.Value.ElementCount())
                    {
                        selectedView = item.Value;
                        size = item.Value.ElementCount();

                    }


                }
                if (defaultView == null)
                {
                    if (selectedView != null)
                    {
                        defaultView = selectedView;
                    }
                }
            }

            return defaultView;
        }

        /// <summary>
        /// Returns the title block instances whose SHEET_NUMBER parameter matches sheetNumber, and
        /// an empty list when the view is not a drawing sheet. The view itself is used only for the
        /// type check; the match runs over every title block in the model.
        /// </summary>
        public static List<FamilyInstance> GetTitleBlocks(Document doc, View view, string sheetNumber)
        {
            List<FamilyInstance> titleBlocks = new List<FamilyInstance>();
            if (view.ViewType == ViewType.DrawingSheet)
            {
                ICollection<Element> titleBlocksFromModel = Selection.GetFromModel(doc, BuiltInCategory.OST_TitleBlocks);
                foreach (Element titleBlock in titleBlocksFromModel)
                {
                    if (titleBlock is FamilyInstance instance)
                    {
                        Parameter sheetNumberParam = titleBlock.get_Parameter(BuiltInParameter.SHEET_NUMBER);
                        if (sheetNumberParam != null)
                        {
                            // Instances without a SHEET_NUMBER parameter are skipped by the null
                            // check above rather than compared.
                            if (sheetNumber.IsEqualTo(sheetNumberParam.ParseParameter(doc)))
                            {
                                titleBlocks.Add(instance);
                            }
                        }
                    }
                }
            }
            return titleBlocks;
        }



        /// <summary>
        /// Is3DView and Is2DView are exact complements. Any view that is not a View3D, including
        /// sheets and schedules, counts as 2D.
        /// </summary>
        public static bool Is3DView(View view)
        {
            View3D view3d = view as View3D;
            return !(view3d is null);
        }

        public static bool Is2DView(View view)
        {
            View3D view3d = view as View3D;
            return view3d is null;
        }

        public static bool IsLegendView(View view)
        {
            return view.ViewType == ViewType.Legend;
        }

        /// <summary>
        /// The test is on the ViewDrafting class rather than on ViewType, which differs from the
        /// legend, section and elevation checks.
        /// </summary>
        public static bool IsDraftingView(View view)
        {
            return view is ViewDrafting;
        }

        /// <summary>
        /// The test is on the class, so it is true for any ViewSheet instance, templates included.
        /// </summary>
        public static bool IsSheetView(View view)
        {

            // Check if it is a real sheet
            var sheet = view as ViewSheet;
            if (sheet is null) return false;

            return true;
        }

        public static bool IsPlanView(View view)
        {
            return view is ViewPlan;
        }
        public static bool IsSectionView(View view)
        {
            return view.ViewType == ViewType.Section;
        }

        public static bool IsElevationView(View view)
        {
            return view.ViewType == ViewType.Elevation;
        }

        /// <summary>
        /// The VIEWER_VOLUME_OF_INTEREST_CROP parameter holds the id of the scope box assigned to
        /// the view. The result is false when the view lacks that parameter or when the parameter
        /// holds the invalid id.
        /// </summary>
        internal static bool HasScopeBox(View view)
        {
            var param = view.get_Parameter(BuiltInParameter.VIEWER_VOLUME_OF_INTEREST_CROP);
            return param is null ? false : param.AsElementId() != ElementId.InvalidElementId;
        }

        internal static bool HasViewTemplate(View view)
        {
            return view.ViewTemplateId != ElementId.InvalidElementId;
        }




        /// <summary>
        /// Returns the first non-template 3D view in collector order, whether perspective or
        /// isometric. If there is none, it returns the document's active view.
        /// </summary>
        public static View Get3DView(Document doc)
        {
            //Cycle on all views to find 3D isometric 
            View view3D = null;
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            FilteredElementIterator iter = collector.OfClass(typeof(View)).GetElementIterator();

            while (iter.MoveNext())
            {


                // view3D is reassigned on every pass, so after the loop it holds the last element
                // seen, which may be null.
                view3D = iter.Current as View;
                if (view3D != null && view3D.ViewType == ViewType.ThreeD && !view3D.IsTemplate)

                {//Found 3D view
                    return view3D;
                }
            }

            if (view3D == null)
            {
                return doc.ActiveView; //Default the active view in case no 3D view found!
            }

            return doc.ActiveView;
        }

        /// <summary>
        /// Collects the ViewSheet elements, excluding templates and the internal and browser view
        /// types. The list follows collector order.
        /// </summary>
        public static List<View> GetAllSheets(Document doc)
        {

            List<View> views = new List<View>();

            View view = null;

            FilteredElementCollector collector = new FilteredElementCollector(doc);
            FilteredElementIterator iter = collector.OfClass(typeof(ViewSheet)).GetElementIterator();

            while (iter.MoveNext())
            {
                view = iter.Current as View;
                if (view != null
                    && view.ViewType != ViewType.Internal
                    && view.ViewType != ViewType.ProjectBrowser
                    && view.ViewType != ViewType.SystemBrowser
                    && !view.IsTemplate)
                {
                    views.Add(view);
                }
            }
            return views;
        }

        /// <summary>
        /// Only internal views are excluded here. Templates and the project and system browser
        /// views are all kept.
        /// </summary>
        public static List<View> GetAllViewsAndTemplates(Document doc)
        {
            List<View> views = new List<View>();

            View view = null;

            FilteredElementCollector collector = new FilteredElementCollector(doc);
            FilteredElementIterator iter = collector.OfClass(typeof(View)).GetElementIterator();

            while (iter.MoveNext())
            {
                view = iter.Current as View;
                if (view != null
                   && view.ViewType != ViewType.Internal)
                {
                    views.Add(view);
                }
            }
            return views;
        }

        /// <summary>
        /// The shared base list of user-facing views: internal views, project and system browser
        /// views, and templates are all excluded.
        /// </summary>
        public static List<View> GetAllViews(Document doc)
        {
            List<View> views = new List<View>();

            View view = null;

            FilteredElementCollector collector = new FilteredElementCollector(doc);
            FilteredElementIterator iter = collector.OfClass(typeof(View)).GetElementIterator();

            while (iter.MoveNext())
            {
                view = iter.Current as View;
                if (view != null
                    && view.ViewType != ViewType.Internal
                    && view.ViewType != ViewType.ProjectBrowser
                    && view.ViewType != ViewType.SystemBrowser
                    && !view.IsTemplate)
                {
                    views.Add(view);
                }
            }
            return views;
        }
        /// <summary>
        /// Returns every Viewport element in the document, typed as Element, so callers must cast
        /// to reach the Viewport members.
        /// </summary>
        internal static List<Element> GetAllViewports(Document doc)
        {
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector.OfClass(typeof(Viewport));

            return collector.ToList();
        }

        /// <summary>
        /// This mirrors GetAllViews but keeps only templates.
        /// </summary>
        internal static List<View> GetAllViewTemplates(Document doc)
        {
            List<View> views = new List<View>();

            View view = null;

            FilteredElementCollector collector = new FilteredElementCollector(doc);
            FilteredElementIterator iter = collector.OfClass(typeof(View)).GetElementIterator();

            while (iter.MoveNext())
            {
                view = iter.Current as View;
                if (view != null
                    && view.ViewType != ViewType.Internal
                    && view.ViewType != ViewType.ProjectBrowser
                    && view.ViewType != ViewType.SystemBrowser
                    && view.IsTemplate)
                {
                    views.Add(view);
                }
            }
            return views;
        }

        /// <summary>
        /// True if the name contains any of the six characters {, }, &lt;, &gt;, : or ;. For
        /// example, "Level 1: North" returns true because of the colon.
        /// </summary>
        internal static bool HasInvalidViewNameChars(string viewName)
        {
            return viewName.Contains("{") ||
                       viewName.Contains("}") ||
                       viewName.Contains("<") ||
                       viewName.Contains(">") ||
                       viewName.Contains(":") ||
                       viewName.Contains(";");
        }

        /// <summary>
        /// Scans every non-template view in the assembly's own document and keeps those whose
        /// AssociatedAssemblyInstanceId equals the assembly's id.
        /// </summary>
        internal static List<View> GetAssemblyViews(AssemblyInstance assemblyInst)
        {
            List<View> views = new List<View>();

            View view = null;

            FilteredElementCollector collector = new FilteredElementCollector(assemblyInst.Document);
            FilteredElementIterator iter = collector.OfClass(typeof(View)).GetElementIterator();

            while (iter.MoveNext())
            {
                view = iter.Current as View;
                if (view != null
                    && view.ViewType != ViewType.Internal
                    && view.ViewType != ViewType.ProjectBrowser
                    && view.ViewType != ViewType.SystemBrowser
                    && !view.IsTemplate)
                {
                    ElementId assemblyId = view.AssociatedAssemblyInstanceId;

                    // The null and invalid-id checks exclude views that are not tied to any
                    // assembly before the ids are compared.
                    if (assemblyId != null && assemblyId != ElementId.InvalidElementId && assemblyInst.Id == assemblyId)
                    {
                        views.Add(view);
                    }
                }
            }
            return views;
        }

        /// <summary>
        /// Keeps every view that is not a sheet, a drafting view or a legend. No template or view
        /// type filter is applied, so schedules, templates and internal views also pass.
        /// </summary>
        public static List<View> GetDrawingViews(Document doc)
        {
            List<View> views = new List<View>();

            View view = null;

            FilteredElementCollector collector = new FilteredElementCollector(doc);
            FilteredElementIterator iter = collector.OfClass(typeof(View)).GetElementIterator();

            while (iter.MoveNext())
            {
                view = iter.Current as View;
                if (!IsSheetView(view))
                {
                    if (!IsDraftingView(view))
                    {
                        if (!IsLegendView(view))
                        {
                            views.Add(view);
                        }
                    }
                }
            }
            return views;
        }

        /// <summary>
        /// Returns the ViewDrafting views. Sheets never match a drafting view, and templates are
        /// not excluded.
        /// </summary>
        public static List<View> GetDetailViews(Document doc)
        {
            List<View> views = new List<View>();

            View view = null;

            FilteredElementCollector collector = new FilteredElementCollector(doc);
            FilteredElementIterator iter = collector.OfClass(typeof(View)).GetElementIterator();

            while (iter.MoveNext())
            {
                view = iter.Current as View;
                if (!IsSheetView(view))
                {
                    if (IsDraftingView(view))
                    {
                        views.Add(view);
                    }
                }
            }
            return views;
        }

        /// <summary>
        /// Returns the views whose ViewType is Legend. Templates are not excluded.
        /// </summary>
        public static List<View> GetLegendViews(Document doc)
        {
            List<View> views = new List<View>();

            View view = null;

            FilteredElementCollector collector = new FilteredElementCollector(doc);
            FilteredElementIterator iter = collector.OfClass(typeof(View)).GetElementIterator();

            while (iter.MoveNext())
            {
                view = iter.Current as View;
                if (!IsSheetView(view))
                {
                    if (IsLegendView(view))
                    {
                        views.Add(view);
                    }
                }
            }
            return views;

        }


        /// <summary>
        /// Returns all non-template 3D views keyed by name, with no perspective filter.
        /// </summary>
        public static Dictionary<string, View> GetAll3DViews(Document doc)
        {
            return Get3DViews(doc, false, false);
        }

        /// <summary>
        /// Returns only the perspective 3D views.
        /// </summary>
        public static Dictionary<string, View> Get3DViews(Document doc)
        {
            //default to check only true perspective views
            return Get3DViews(doc, true, true);
        }


        /// <summary>
        /// Retreive 3Dview list from project 
        /// </summary>
        /// <param name="doc">the project document</param>
        /// <param name="checkPerspective">check if check the perspective view.if set to false it will retreive all views even non perspective</param>
        /// <param name="perspective">which type of view to retreive, parameter checkPerspective will be override"> if checkPerspective set to false</param>
        /// <returns></returns>
        public static Dictionary<string, View> Get3DViews(Document doc, bool checkPerspective, bool perspective)
        {
            // The dictionary is keyed by view name, so the first view enumerated with a given name
            // is kept and later ones with the same name are skipped.
            Dictionary<string, View> views3D = new Dictionary<string, View>();

            View view3D = null;

            FilteredElementCollector collector = new FilteredElementCollector(doc);
            FilteredElementIterator iter = collector.OfClass(typeof(View)).GetElementIterator();

            while (iter.MoveNext())
            {
                view3D = iter.Current as View;
                // The Internal comparison cannot fail once ViewType is ThreeD, so only the ThreeD
                // and template tests narrow the set.
                if (view3D != null && view3D.ViewType == ViewType.ThreeD
                    && view3D.ViewType != ViewType.Internal
                    && !view3D.IsTemplate)
                {
                    View3D _view3d = view3D as View3D;
                    if (!views3D.ContainsKey(view3D.Name))
                    {
                        // With checkPerspective false, every 3D view passes. With checkPerspective
                        // true and perspective false, only non-perspective (isometric) views pass.
                        if (checkPerspective == false || _view3d.IsPerspective == perspective)
                        {
                            //New unique 3D view found     
                            views3D.Add(view3D.Name, view3D);
                        }


                    }
                }
            }

            return views3D;
        }


        /// <summary>
        /// Collects the elements in the schedule graphics category that are ScheduleSheetInstance
        /// objects, meaning schedules placed on sheets.
        /// </summary>
        public static List<ScheduleSheetInstance> GetScheduleSheetInstances(Document doc)
        {
            List<ScheduleSheetInstance> scheduleSheetInstances = new List<ScheduleSheetInstance>();

            foreach (Element element in Selection.GetFromModel(doc, BuiltInCategory.OST_ScheduleGraphics))
            {
                if (element is ScheduleSheetInstance instance)
                {
                    scheduleSheetInstances.Add(instance);
                }
            }

            return scheduleSheetInstances;
        }

        /// <summary>
        /// Collects the Viewport elements keyed by the hash code of their ElementId. Any element
        /// whose key is already present is skipped.
        /// </summary>
        public static Dictionary<int, Viewport> GetViewports(Document doc)
        {
            Dictionary<int, Viewport> Views = new Dictionary<int, Viewport>();

            Element vp = null;

            FilteredElementCollector collector = new FilteredElementCollector(doc);
            FilteredElementIterator iter = collector.OfClass(typeof(Viewport)).GetElementIterator();

            while (iter.MoveNext())
            {
                vp = iter.Current;
                if (vp != null
                    && vp is Viewport vp1
                    && !Views.ContainsKey(vp.Id.GetHashCode()))
                {
                    Views.Add(vp1.Id.GetHashCode(), vp1);
                }
            }
            return Views;
        }




        /// <summary>
        /// This default includes the title block revision schedules.
        /// </summary>
        public static Dictionary<string, View> GetSchedules(Document doc)
        {
            return GetSchedules(doc, true);
        }

        /// <summary>
        /// Returns the non-template schedule views keyed by name. When includeRevisionSchedules is
        /// false, title block revision schedules are left out.
        /// </summary>
        public static Dictionary<string, View> GetSchedules(Document doc, bool includeRevisionSchedules)
        {
            Dictionary<string, View> views = new Dictionary<string, View>();

            View view = null;

            FilteredElementCollector collector = new FilteredElementCollector(doc);
            FilteredElementIterator iter = collector.OfClass(typeof(View)).GetElementIterator();

            while (iter.MoveNext())
            {
                view = iter.Current as View;
                if (view != null && view.ViewType == ViewType.Schedule
                    && view.ViewType != ViewType.Internal
                    && !view.IsTemplate)
                {
                    ViewSchedule viewSchedule = view as ViewSchedule;

                    // The value is true for ordinary schedules, and true for revision schedules
                    // only when the flag is set. With the flag false, a revision schedule gives
                    // (true && false) || false, so it is excluded.
                    bool passRevisionSchedulesCondition = viewSchedule.IsTitleblockRevisionSchedule && includeRevisionSchedules || !viewSchedule.IsTitleblockRevisionSchedule;

                    // When two schedules share a name, the first one enumerated is kept.
                    if (viewSchedule != null && !views.ContainsKey(view.Name) && passRevisionSchedulesCondition)
                    {
                        //New unique schedule found     
                        views.Add(view.Name, view);
                    }
                }
            }
            return views;
        }



        /// <summary>
        /// Returns every non-template ViewPlan keyed by name, so floor, ceiling, area and
        /// structural plans can all appear. Names that repeat keep the first view found.
        /// </summary>
        public static Dictionary<string, View> GetPlanViews(Document doc)
        {
            Dictionary<string, View> views = new Dictionary<string, View>();

            View view = null;

            FilteredElementCollector collector = new FilteredElementCollector(doc);
            FilteredElementIterator iter = collector.OfClass(typeof(View)).GetElementIterator();

            while (iter.MoveNext())
            {
                view = iter.Current as View;
                if (view != null
                   && Views.IsPlanView(view)
                   && !views.ContainsKey(view.Name)
                    && !view.IsTemplate)
                {
                    views.Add(view.Name, view);
                }
            }
            return views;
        }


        /// <summary>
        /// Retrieves views of certain types. <br/>
        /// To find indicated or default 3D view see <see cref="Get3DView(Document)"/>
        /// and <see cref="GetDefault3DView(Document)"/>. <br/>
        /// To find schedule instances <see cref="GetScheduleSheetInstances(Document)"/>
        /// </summary>
        /// <param name="doc">Document to search</param>
        /// <param name="viewTypes">Types of views to find</param>
        /// <returns><see cref="List{View}"/> found</returns>
        public static List<View> GetViews(Document doc, params ViewType[] viewTypes)
        {
            List<View> views = new List<View>();

            foreach (View view in GetAllViews(doc))
            {
                if (view != null && viewTypes.Contains(view.ViewType))
                {
                    if (!view.IsTemplate)
                    {
                        views.Add(view);
                    }
                }
            }



            return views;
        }
        /// <summary>
        /// Redraws only the active view of the active UI document, so it needs an active document
        /// to be open.
        /// </summary>
        public static void RefreshViews(UIApplication uiapp)
        {
            uiapp.ActiveUIDocument.RefreshActiveView();
        }



        /// <summary>
        /// Creates an isometric 3D view using the first 3D ViewFamilyType from FindViewTypes.
        /// First() throws if the document has no such type.
        /// </summary>
        internal static View3D NewView3D(Document doc)
        {
            var viewFamilyTypeId = FindViewTypes(doc, ViewType.ThreeD).First().Id;
            return View3D.CreateIsometric(doc, viewFamilyTypeId);
        }

        /// <summary>
        /// Returns the ViewFamilyTypes whose ViewFamily corresponds to the given ViewType.
        /// ViewTypes without a case here, such as Internal or ProjectBrowser, fall through to the
        /// default and return every ViewFamilyType unfiltered.
        /// </summary>
        public static IEnumerable<ViewFamilyType> FindViewTypes(Document doc, ViewType viewType)
        {
            // The second argument, false, makes the class filter include ViewFamilyType elements
            // rather than exclude them. The Where clauses below are deferred, so the filtering
            // happens when the caller enumerates the result.
            var vfts = new FilteredElementCollector(doc)
                .WherePasses(
                new ElementClassFilter(typeof(ViewFamilyType), false))
                .Cast<ViewFamilyType>();

            IEnumerable<ViewFamilyType> result = vfts;

            switch (viewType)
            {
                case ViewType.AreaPlan:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.AreaPlan);
                    break;
                case ViewType.CeilingPlan:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.CeilingPlan);
                    break;
                case ViewType.ColumnSchedule:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.GraphicalColumnSchedule);
                    break;
                case ViewType.CostReport:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.CostReport);
                    break;
                case ViewType.DraftingView:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.Drafting);
                    break;
                case ViewType.Detail:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.Detail);
                    break;
                case ViewType.DrawingSheet:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.Sheet);
                    break;
                case ViewType.Elevation:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.Elevation);
                    break;
                // The names differ between the two enumerations: EngineeringPlan corresponds to
                // the StructuralPlan family.
                case ViewType.EngineeringPlan:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.StructuralPlan);
                    break;
                case ViewType.FloorPlan:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.FloorPlan);
                    break;
                case ViewType.Legend:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.Legend);
                    break;
                case ViewType.LoadsReport:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.LoadsReport);
                    break;
                case ViewType.PanelSchedule:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.PanelSchedule);
                    break;
                case ViewType.PresureLossReport:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.PressureLossReport);
                    break;
                // Rendering views correspond to the ImageView family.
                case ViewType.Rendering:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.ImageView);
                    break;
                case ViewType.Schedule:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.Schedule);
                    break;
                case ViewType.Section:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.Section);
                    break;
                case ViewType.ThreeD:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.ThreeDimensional);
                    break;
                case ViewType.Walkthrough:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.Walkthrough);
                    break;
                // Undefined corresponds to the Invalid family.
                case ViewType.Undefined:
                    result = vfts.Where(e => e.ViewFamily == ViewFamily.Invalid);
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Maps each open UI view of the active document to its View element. An entry is null
        /// wherever the id does not resolve to a View.
        /// </summary>
        internal static List<View> GetOpenedViews(UIApplication uiApp)
        {
            return uiApp.ActiveUIDocument.GetOpenUIViews()
                .Select(x => uiApp.ActiveUIDocument.Document.GetElement(x.ViewId) as View).ToList();
        }
    }
}
