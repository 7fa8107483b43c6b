/*
 * Runs a Revit external command that opens a modeless filter window, and keeps a controller with
 * one filter row per element in the active view, reporting when the view, the selection or the
 * model has changed. The command checks the license, creates the shared Startup instance on first
 * use and asks it to show the form. The controller builds its grouping definitions and restores
 * its UI settings when constructed. Callers then poll HasViewChanged and HasSelectionChanged, and
 * pass changed element id sets to AddElements, RemoveElements and ModifyElements, which raise
 * ModelHasChanged. GetData returns the rows filtered by text and sorted by the chosen grouping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Geometry;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.WPF.ModelessFilter.Models;

namespace Mitero.RevitXT.WPF.ModelessFilter
{
    [Transaction(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class ModelessFilterCommand : IExternalCommand
    {
        public virtual Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The license is checked before any document access; on failure the reason goes back
            // to Revit through the ref message parameter.
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            Document doc = (commandData.Application.ActiveUIDocument.Document);
            try
            {
                // Startup._thisApp is static, so it is created only on the first run of the
                // command and reused by later runs.
                if (Startup._thisApp == null)
                {
                    Startup._thisApp = new Startup();
                }

                Startup._thisApp.ShowFilterForm(commandData.Application);

                return Result.Succeeded;
            }
            catch (System.Exception exception)
            {
                // Any exception becomes the Revit failure message instead of propagating out of
                // the command.
                message = exception.Message;
                return Result.Failed;
            }
        }
    }

    class ModelessFilterController : RvtController, IDisposable
    {
        public List<SelectionFilterData> ModelElements { get; set; }
        public List<SelectionFilterData> FilteredElements { get; set; }
        public List<SelectionFilterComboData> GroupingElements { get; set; }
        public UiModelessModel UiModel { get; set; }
        public string FileName { get; set; }
        public List<Element> SelectedElements { get; set; }
        public Color PaintColor { get; set; }
        public bool ModelHasChanged { get; set; }
        public string DownloadPath { get; set; }

        /// <summary>
        /// Last active view seen by HasViewChanged; it starts invalid, so the first check with a
        /// view open compares unequal and loads rows.
        /// </summary>
        ElementId PreviousViewId = ElementId.InvalidElementId;

        /// <summary>
        /// Selection size recorded the last time HasSelectionChanged reported a change; it starts
        /// at zero.
        /// </summary>
        int _lastCount;

        public ModelessFilterController(UIApplication uiapp) : base(uiapp)
        {
            // ReadData creates the empty lists and the grouping definitions, then LoadSettings
            // restores UiModel.
            ReadData();

            LoadSettings();
        }

        public override void LoadSettings()
        {
            string tmpModel = ResourceMgr.UiModelessModel;
            // UiModel round-trips as JSON text stored in ResourceMgr; SaveSettings writes it back.
            UiModel = UiModelessModel.LoadJson(tmpModel);
        }

        public override void SaveSettings()
        {
            ResourceMgr.UiModelessModel = UiModel.GetJson();
            // Assigning the JSON alone is not enough; SaveProperties is what persists it.
            ResourceMgr.SaveProperties();
        }

        public override void Execute()
        {
        }

        public void Dispose()
        {
        }

        public override void ReadData()
        {
            if (UiDoc == null || UiDoc.Document == null)
            {
                return;
            }

            // ReadData only prepares empty structures; rows are filled later by HasViewChanged
            // through SetModelElements.
            FileName = UiDoc.Document.PathName;

            ModelElements = new List<SelectionFilterData>();
            // In the grouping list that follows, only the level grouping uses SortByDouble, so its
            // ElevationProperty key is compared as a number while the others compare as strings.
            SelectedElements = new List<Element>();

            // structure : nom du groupe, colonnes etc.
            GroupingElements = new List<SelectionFilterComboData>
            {
                new SelectionFilterComboData("CategoryFilterGroup", 
                    "DescriptionProperty,CountProperty", 
                    "CategoryProperty,FamilyProperty,TypeProperty",
                    "CategoryProperty",
                    SortType.SortByString, 
                    "asc"),

                new SelectionFilterComboData("WorksetFilterGroup", 
                    "DescriptionProperty,CountProperty", 
                    "WorksetProperty,CategoryProperty,FamilyProperty",
                    "WorksetProperty",
                    SortType.SortByString, 
                    "asc"),

                new SelectionFilterComboData("CategoryAndLevelFilterGroup",
                    "DescriptionProperty,CountProperty",
                    "CategoryProperty,LevelProperty,FamilyProperty",
                    "CategoryProperty",
                    SortType.SortByString,
                    "asc"),

                new SelectionFilterComboData("LevelFilterGroup",
                    "DescriptionProperty,CountProperty",
                    "LevelProperty,CategoryProperty,FamilyProperty",
                    "ElevationProperty",
                    SortType.SortByDouble,
                    "asc"),

                new SelectionFilterComboData("RoomFilterGroup",
                    "DescriptionProperty,CountProperty",
                    "RoomProperty,LevelProperty,CategoryProperty,FamilyProperty",
                    "RoomProperty",
                    SortType.SortByString,
                    "asc"),

                new SelectionFilterComboData("SpaceFilterGroup",
                    "DescriptionProperty,CountProperty",
                    "SpaceProperty,LevelProperty,CategoryProperty,FamilyProperty",
                    "SpaceProperty",
                    SortType.SortByString,
                    "asc"),

                new SelectionFilterComboData("FamilyFilterGroup",
                    "DescriptionProperty,CountProperty",
                    "FamilyProperty",
                    "FamilyProperty", 
                    SortType.SortByString, 
                    "asc"),

                new SelectionFilterComboData("PhaseFilterGroup",
                    "DescriptionProperty,CountProperty",
                    "PhaseProperty,CategoryProperty,FamilyProperty",
                    "PhaseProperty",
                    SortType.SortByString, 
                    "asc"),

                new SelectionFilterComboData("ParameterFilterGroup",
                    "DescriptionProperty,CountProperty",
                    "CategoryProperty,FamilyProperty,TypeProperty",
                    "ParameterProperty",
                    SortType.SortByString, 
                    "asc"),
            };
        }

        /// <summary>
        /// SortType picks the type argument of CustomSort, so the sort column is compared as double
        /// or string. An empty filter sorts every row; otherwise only rows whose Contains(filter)
        /// is true are kept. The result is also stored in FilteredElements. Example: the level
        /// grouping with an empty filter returns all rows sorted ascending by ElevationProperty as
        /// doubles.
        /// </summary>
        internal List<SelectionFilterData> GetData(SelectionFilterComboData grp, string filter)
        {
            if (filter.IsEmpty())
            {
                if (grp.SortType == SortType.SortByDouble)
                {
                    FilteredElements = ModelElements.CustomSort<SelectionFilterData, double>(grp.SortColumn, grp.SortDirection);
                }
                else
                {
                    FilteredElements = ModelElements.CustomSort<SelectionFilterData, string>(grp.SortColumn, grp.SortDirection);
                }
            }
            else
            {
                if (grp.SortType == SortType.SortByDouble)
                {
                    FilteredElements = ModelElements.Where(f => f.Contains(filter)).CustomSort<SelectionFilterData, double>(grp.SortColumn, grp.SortDirection);
                }
                else
                {
                    FilteredElements = ModelElements.Where(f => f.Contains(filter)).CustomSort<SelectionFilterData, string>(grp.SortColumn, grp.SortDirection);
                }
            }

            return FilteredElements;
        }

        /// <summary>
        /// With no document or view, the rows are cleared and true is returned, so the caller
        /// refreshes to an empty list.
        /// </summary>
        internal bool HasViewChanged(bool forceRead)
        {
            bool read = false;

            if (IsDocumentNull())
            {
                read = true;
                ModelElements.Clear();
            }
            else
            {
                // Rows are reloaded when the active view's id hash differs from the last one or
                // forceRead is set; the non-short-circuit | just combines the two flags.
                read = (ActiveView.Id.GetHashCode() != PreviousViewId.GetHashCode()) | forceRead;
                if (read)
                {
                    // A reload also captures the current selection, so the rows and
                    // SelectedElements describe the same moment.
                    SelectedElements = RvtSelection.GetElements(Doc);
                    SetModelElements(ActiveView.Elements());
                }

                // PreviousViewId is updated even when nothing was read.
                PreviousViewId = ActiveView.Id;
            }

            return read;
        }

        bool IsDocumentNull()
        {
            // A missing UI document, document or active view all count as no document.
            return (UiApp.ActiveUIDocument == null) || (UiApp.ActiveUIDocument.Document == null) ||
                   (UiApp.ActiveUIDocument.Document.ActiveView == null);
        }

        /// <summary>
        /// A change is reported when the count differs, or when the count is equal, non-zero and
        /// CheckIds finds a new id. Example: stored {A,B,C} and current {A,B,D} have equal counts,
        /// only two of the three ids match, so it returns true and stores the new list.
        /// </summary>
        internal bool HasSelectionChanged()
        {
            if (!IsDocumentNull())
            {
                List<Element> sel = RvtSelection.GetElements(Doc);
                if ((sel.Count != _lastCount) || ((sel.Count == _lastCount) && (_lastCount > 0) && CheckIds(sel)))
                {
                    SelectedElements = sel;
                    _lastCount = sel.Count;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Counts how many given elements have an id already in SelectedElements and returns true
        /// when at least one does not.
        /// </summary>
        bool CheckIds(List<Element> elements)
        {
            int count = 0;
            foreach (Element elem in elements)
            {
                Element found = SelectedElements.Where(s => s.Id == elem.Id).FirstOrDefault();
                if (found != null) ++count;
            }

            return !(count == elements.Count);
        }

        private void SetModelElements(List<Element> elements)
        {
            // The existing list is cleared in place rather than replaced.
            ModelElements.Clear();

            foreach (Element elem in elements)
            {
                ModelElements.Add(new SelectionFilterData(Doc, elem));
            }
        }

        /// <summary>
        /// Ids that do not resolve to an element are skipped, so ModelHasChanged is set only when
        /// at least one row is added.
        /// </summary>
        internal void AddElements(ICollection<ElementId> collection)
        {
            if (collection.Count > 0)
            {
                // récupère la description
                foreach (ElementId id in collection)
                {
                    Element element = Doc.GetElementFromDocument(id);
                    if (element != null)
                    {
                        ModelElements.Add(new SelectionFilterData(Doc, element));
                        ModelHasChanged = true;
                    }
                }
            }
        }

        internal void RemoveElements(ICollection<ElementId> collection)
        {
            if (collection.Count > 0)
            {
                foreach (ElementId id in collection)
                {
                    // Every row whose ElementInts holds the id's hash code is dropped; each id
                    // rebuilds ModelElements as a new list.
                    ModelElements = ModelElements.Where(s => !s.ElementInts.Contains(id.GetHashCode())).ToList();

                    // The flag is set for any non-empty collection, even when no row matched.
                    ModelHasChanged = true;
                }
            }
        }

        /// <summary>
        /// Sets the flag and stops at the first id found in any row; ids with no row leave it
        /// untouched. None of these change methods ever resets ModelHasChanged to false.
        /// </summary>
        internal void ModifyElements(ICollection<ElementId> collection)
        {
            if (collection.Count > 0)
            {
                foreach (ElementId id in collection)
                {
                    List<SelectionFilterData> lst = ModelElements.Where(s => s.ElementInts.Contains(id.GetHashCode())).ToList();

                    if (lst != null)
                    {
                        if (lst.Count > 0)
                        {
                            ModelHasChanged = true;
                            break;
                        }
                    }
                }
            }
        }
    }
}
