/*
 * Revit external event handler that lets the user pick elements and lists the sheets and views on
 * which each one appears. It works from a shared index, elementsInProject, which maps every
 * element id found in a sheet-placed view to the views holding it. Each of those views carries the
 * ids of the sheets it is placed on. BuildData fills the index, and picks are answered from it
 * without scanning views again. Init builds directly, while Execute rebuilds only after
 * SetRebuild(true) and then runs the pick. Results go into the selectedElements collection shared
 * with the caller. Build progress flows through the view model's progress properties and the
 * OnProgress event.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.Models;
using Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.ViewModels;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Autodesk.Revit.UI.Selection;

namespace Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.EventHandlers
{
    public class RebuildingViewsEventHandler : IExternalEventHandler
    {
        /// <summary>
        /// View model whose StartLoading, EndLoading and progress properties are driven during a
        /// build.
        /// </summary>
        private ListSheetsContainingElementVM _ViewModel { get; set; }
        /// <summary>
        /// Carries the start, end and current progress values plus a caption. All zeros with an
        /// empty caption mark the start or end of a build.
        /// </summary>
        public delegate void ProgressDelegate(int minValue, int maxValue, int currentValue, string text);
        public event ProgressDelegate OnProgress;

        /// <summary>
        /// Collection supplied by the caller. Picks append SelectedElementInfo entries to it, and
        /// the IDs it already holds decide which picks are skipped.
        /// </summary>
        private ObservableCollection<SelectedElementInfo> selectedElements;

        /// <summary>
        /// Stays false until SetRebuild(true) is called. BuildData clears it again, so each request
        /// triggers at most one rebuild inside Execute.
        /// </summary>
        private bool isRebuild;
        /// <summary>
        /// Shared index from element id to the placed views that contain the element. If it is
        /// null, BuildData returns without doing anything.
        /// </summary>
        private ElementsInProject elementsInProject;

        public RebuildingViewsEventHandler(ListSheetsContainingElementVM viewModel, ObservableCollection<SelectedElementInfo> selectedElements, ElementsInProject elementsInProject)
        {
            _ViewModel = viewModel;
            this.selectedElements = selectedElements;
            this.elementsInProject = elementsInProject;
        }

        /// <summary>
        /// Revit calls this when the external event is raised, which gives a context where the
        /// document can be read and PickObjects can prompt the user.
        /// </summary>
        public void Execute(UIApplication app)
        {
            UIDocument uiDoc = app.ActiveUIDocument;
            Document revitDoc = uiDoc.Document;
            try
            {
                if (isRebuild)
                {
                    BuildData(revitDoc);
                }

                Selection sel = uiDoc.Selection;
                // Blocks until the user finishes picking. Cancelling makes Revit throw, the catch
                // below rethrows, and nothing is added.
                IList<Reference> selectedObjects = sel.PickObjects(Autodesk.Revit.UI.Selection.ObjectType.Element, "Please select a element.");
                List<ElementId> elementIDs = selectedObjects.Select(p => p.ElementId).ToList();
                // Only picked ids already present in the index produce entries in
                // selectedElements.
                CreateInfoContainsSelectedElementsInSheet(revitDoc, elementIDs);

                sel.Dispose();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Walks every sheet and each viewport on it, recording each placed view once. The first
        /// time a view is met, every element id visible in it is indexed against that view's
        /// ViewsInProject. When elementIDs holds at least one id, those ids are looked up right
        /// after the build.
        /// </summary>
        private void BuildData(Document revitDoc, IEnumerable<ElementId> elementIDs = null)
        {
            if (elementsInProject == null) return;
            // A missing or already filled dictionary is replaced so the build starts empty. An
            // existing empty one is kept as it is.
            if (elementsInProject.elementsInProjectDic == null || elementsInProject.elementsInProjectDic.Count != 0)
            {
                elementsInProject.elementsInProjectDic = new Dictionary<ElementId, List<ViewsInProject>>();
            }
            try
            {
                List<ViewSheet> sheets = new FilteredElementCollector(revitDoc)
                    .WhereElementIsNotElementType()
                    .OfClass(typeof(ViewSheet))
                    .Cast<ViewSheet>()
                    .ToList();
                // Local map from view id to its ViewsInProject. It makes sure a view placed on
                // several sheets has its elements indexed only once.
                Dictionary<ElementId, ViewsInProject> viewPortsDic = new Dictionary<ElementId, ViewsInProject>();
                // With no sheets, nothing is indexed, progress is left alone and elementIDs are
                // not looked up. The index is still marked as built below.
                if (sheets.Any())
                {
                    // Zeroed progress notification sent before the loading state starts.
                    OnProgress?.Invoke(0, 0, 0, string.Empty);
                    _ViewModel.StartLoading();
                    // The action is invoked synchronously where it is created, so the build runs
                    // on the calling Revit thread.
                    new Action(() =>
                    {
                        _ViewModel.ProgressStartValue = 1;
                        _ViewModel.ProgressEndValue = sheets.Count;


                        foreach (ViewSheet sheet in sheets)
                        {
                            // Position is one-based. For example, the third of five sheets gives
                            // current 3 against start 1 and end 5.
                            _ViewModel.ProgressCurrentValue = sheets.IndexOf(sheet) + 1;
                            _ViewModel.ProgressText = $"Building view: {sheet.Name} ...";
                            OnProgress?.Invoke(_ViewModel.ProgressStartValue, _ViewModel.ProgressEndValue, _ViewModel.ProgressCurrentValue, _ViewModel.ProgressText);

                            foreach (var viewportId in sheet.GetAllViewports().ToList())
                            {
                                // Each viewport is resolved to the view it shows, so viewPortsDic
                                // is keyed by view, not by viewport.
                                ElementId viewId = (revitDoc.GetElement(viewportId) as Viewport).ViewId;
                                if (viewPortsDic.ContainsKey(viewId))
                                {
                                    // Second and later sheets only add their id. Entries already
                                    // in the element index share this view's sheetsContainsView
                                    // list, so every element linked to the view sees the new
                                    // sheet.
                                    viewPortsDic[viewId].sheetsContainsView.Add(sheet.Id);
                                }
                                else
                                {
                                    ViewsInProject viewsInProject = new ViewsInProject();
                                    viewsInProject.viewID = viewId;
                                    viewsInProject.sheetsContainsView.Add(sheet.Id);

                                    viewPortsDic.Add(viewId, viewsInProject);

                                    // A collector scoped to the view returns the ids of elements
                                    // visible in it. An element seen in three placed views ends up
                                    // with three ViewsInProject in its list.
                                    foreach (var elementInView in new FilteredElementCollector(revitDoc, viewId).ToElementIds().ToList())
                                    {
                                        if (elementsInProject.elementsInProjectDic.ContainsKey(elementInView))
                                        {
                                            elementsInProject.elementsInProjectDic[elementInView].Add(viewsInProject);
                                        }
                                        else
                                        {
                                            List<ViewsInProject> viewsInProjectList = new List<ViewsInProject>();
                                            viewsInProjectList.Add(viewsInProject);
                                            elementsInProject.elementsInProjectDic.Add(elementInView, viewsInProjectList);
                                        }
                                    }
                                }
                            }
                        }
                        // After the last sheet, progress is reset to zeros and empty text before
                        // loading ends.
                        _ViewModel.ProgressStartValue = 0;
                        _ViewModel.ProgressEndValue = 0;
                        _ViewModel.ProgressCurrentValue = 0;
                        _ViewModel.ProgressText = string.Empty;
                        OnProgress?.Invoke(_ViewModel.ProgressStartValue, _ViewModel.ProgressEndValue, _ViewModel.ProgressCurrentValue, _ViewModel.ProgressText);

                        _ViewModel.EndLoading();


                        // The requested ids are looked up only once the index is complete.
                        if (elementIDs != null && elementIDs.Any())
                        {
                            CreateInfoContainsSelectedElementsInSheet(revitDoc, elementIDs.ToList());
                        }
                        
                    }).Invoke();
                }
                // Marks the build as done, so the next Execute skips rebuilding unless
                // SetRebuild(true) is called again.
                isRebuild = false;
                elementsInProject.isEmpty = false;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Scans every non-type View in the document, whether placed on a sheet or not. Each
        /// requested id is mapped to the views whose visible elements include it. Ids seen in no
        /// view get no key.
        /// </summary>
        private Dictionary<ElementId, List<View>> GetViewsDicContainsSelectedElements(Document revitDoc, List<ElementId> elementIDs)
        {
            Dictionary<ElementId, List<View>> dic = new Dictionary<ElementId, List<View>>();
            List<View> views = new FilteredElementCollector(revitDoc)
                .WhereElementIsNotElementType()
                .OfClass(typeof(View))
                .Cast<View>()
                .ToList();
            foreach (View view in views)
            {
                var elementsInView = new FilteredElementCollector(revitDoc, view.Id).ToElementIds().ToHashSet();
                foreach (var elementID in elementIDs)
                {
                    if (elementsInView.Contains(elementID))
                    {
                        if (dic.ContainsKey(elementID))
                        {
                            dic[elementID].Add(view);
                        }
                        else
                        {
                            List<View> viewList = new List<View>();
                            viewList.Add(view);
                            dic.Add(elementID, viewList);
                        }
                    }
                }
            }

            return dic;
        }


        /// <summary>
        /// Same mapping as the method above, but only over views placed on at least one sheet. A
        /// view placed on several sheets is scanned once.
        /// </summary>
        private Dictionary<ElementId, List<View>> GetViewsDicContainsSelectedElementsInSheet(Document revitDoc, List<ElementId> elementIDs)
        {
            Dictionary<ElementId, List<View>> dic = new Dictionary<ElementId, List<View>>();
            try
            {
                StringBuilder debugLogBuilder = new StringBuilder();
                debugLogBuilder.AppendLine("Viewsheets:");

                List<ViewSheet> sheets = new FilteredElementCollector(revitDoc)
                .WhereElementIsNotElementType()
                .OfClass(typeof(ViewSheet))
                .Cast<ViewSheet>()
                .ToList();

                // Distinct ids of all placed views of any view type. These are the views scanned
                // for elements below.
                HashSet<ElementId> viewsInSheet = new HashSet<ElementId>();
                Dictionary<ElementId, List<ElementId>> viewPortsDic = new Dictionary<ElementId, List<ElementId>>();
                foreach (ViewSheet sheet in sheets)
                {
                    debugLogBuilder.AppendLine(sheet.Name);

                    List<ElementId> viewPortList = new List<ElementId>();
                    foreach (var viewportId in sheet.GetAllViewports().ToList())
                    {
                        ElementId viewId = (revitDoc.GetElement(viewportId) as Viewport).ViewId;
                        viewPortList.Add(viewId);

                        if (!viewsInSheet.Contains(viewId))
                        {
                            viewsInSheet.Add(viewId);
                        }
                    }
                    // The per-sheet list keeps only view types accepted by IsConsideredViewType.
                    viewPortList = viewPortList.Where(viewId => IsConsideredViewType(revitDoc, viewId)).ToList();
                    viewPortsDic.Add(sheet.Id, viewPortList);
                }

                foreach (ElementId viewId in viewsInSheet)
                {
                    var elementsInView = new FilteredElementCollector(revitDoc, viewId).ToElementIds().ToHashSet();
                    foreach (var elementID in elementIDs)
                    {
                        if (elementsInView.Contains(elementID))
                        {
                            if (dic.ContainsKey(elementID))
                            {
                                dic[elementID].Add(revitDoc.GetElement(viewId) as View);
                            }
                            else
                            {
                                List<View> viewList = new List<View>();
                                viewList.Add(revitDoc.GetElement(viewId) as View);
                                dic.Add(elementID, viewList);
                            }
                        }
                    }
                }

                return dic;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Turns each picked id into a SelectedElementInfo tree of sheets and views, using the
        /// prebuilt index rather than scanning views again, and appends it to selectedElements.
        /// </summary>
        private void CreateInfoContainsSelectedElementsInSheet(Document revitDoc, List<ElementId> elementIDs)
        {
            // IDs already listed are skipped. The set is taken once before the loop, so duplicate
            // ids within elementIDs each produce their own entry.
            var curElementIds = selectedElements.Select(e => e.ID).ToHashSet();
            try
            {
                foreach (ElementId elementID in elementIDs)
                {
                    if (curElementIds.Contains(elementID)) continue;


                    SelectedElementInfo element = new SelectedElementInfo();
                    element.Name = revitDoc.GetElement(elementID).Name;
                    element.ID = elementID;

                    Dictionary<ElementId, SheetInfo> sheetDic = new Dictionary<ElementId, SheetInfo>();
                    Dictionary<ElementId, ViewInfo> viewDic = new Dictionary<ElementId, ViewInfo>();

                    // Ids missing from the index, such as elements that appear in no placed view,
                    // are not added to selectedElements at all.
                    if (elementsInProject.elementsInProjectDic.ContainsKey(elementID))
                    {
                        foreach (ViewsInProject viewsInProject in elementsInProject.elementsInProjectDic[elementID])
                        {
                            // One ViewInfo is created per view-and-sheet pair. A view placed on
                            // sheets A and B yields two ViewInfo objects, each parented to its own
                            // SheetInfo.
                            foreach (ElementId sheetId in viewsInProject.sheetsContainsView)
                            {
                                ViewInfo viewInfo = new ViewInfo();

                                View view = revitDoc.GetElement(viewsInProject.viewID) as View;
                                viewInfo.Name = view.Name;
                                viewInfo.NativeItem = view;
                                // Sheets are merged by id, so views that share a sheet are grouped
                                // under a single SheetInfo.
                                if (sheetDic.ContainsKey(sheetId))
                                {
                                    viewInfo.parentSheet = sheetDic[sheetId];
                                    sheetDic[sheetId].views.Add(viewInfo);
                                }
                                else
                                {
                                    SheetInfo sheetInfo = new SheetInfo();
                                    sheetInfo.parentElement = element;
                                    sheetInfo.SheetID = sheetId;
                                    sheetInfo.Name = revitDoc.GetElement(sheetId).Name;

                                    List<ViewInfo> viewInfoList = new List<ViewInfo>();
                                    viewInfo.parentSheet = sheetInfo;
                                    viewInfoList.Add(viewInfo);
                                    sheetInfo.views = viewInfoList;

                                    sheetDic.Add(sheetId, sheetInfo);
                                }
                                // viewDic keeps the first ViewInfo for each view, so element.views
                                // lists each view once even when that view sits on several sheets.
                                if (!viewDic.ContainsKey(viewsInProject.viewID))
                                {
                                    viewDic.Add(viewsInProject.viewID, viewInfo);
                                }


                            }
                        }

                        // If no sheet ids were found, viewSheets and views are left as
                        // SelectedElementInfo initializes them.
                        if (sheetDic.Count > 0)
                        {
                            element.viewSheets = sheetDic.Values.ToList();
                            element.views = viewDic.Values.ToList();
                        }
                        selectedElements.Add(element);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Accepts floor, ceiling, engineering and area plans, elevations, 3D, section and detail
        /// views. Other types, such as drafting views or schedules, give false. The id is expected
        /// to resolve to a View.
        /// </summary>
        private bool IsConsideredViewType(Document revitDoc, ElementId elementId)
        {
            HashSet<ViewType> hashsetViewType = new HashSet<ViewType>();
            // Views
            hashsetViewType.Add(ViewType.FloorPlan);
            hashsetViewType.Add(ViewType.CeilingPlan);
            hashsetViewType.Add(ViewType.Elevation);
            hashsetViewType.Add(ViewType.ThreeD);

            hashsetViewType.Add(ViewType.EngineeringPlan);
            hashsetViewType.Add(ViewType.AreaPlan);
            hashsetViewType.Add(ViewType.Section);
            hashsetViewType.Add(ViewType.Detail);

            View view = revitDoc.GetElement(elementId) as View;

            return hashsetViewType.Contains(view.ViewType);
        }

        /// <summary>
        /// Name Revit reports for this handler.
        /// </summary>
        public string GetName()
        {
            return "Rebuilding Views Event Handler";
        }

        /// <summary>
        /// Requests a full rebuild of the index on the next Execute.
        /// </summary>
        public void SetRebuild(bool isRebuild)
        {
            this.isRebuild = isRebuild;
        }

        /// <summary>
        /// Builds the index immediately regardless of isRebuild, then looks up elementIDs when the
        /// list is non-empty. Like any build, this clears isRebuild.
        /// </summary>
        public void Init(Document revitDoc, IEnumerable<ElementId> elementIDs)
        {
            BuildData(revitDoc, elementIDs);
        }
    }
}
