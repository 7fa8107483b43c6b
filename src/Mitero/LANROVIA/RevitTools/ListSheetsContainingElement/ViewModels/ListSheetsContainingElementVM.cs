/*
 * Serves as the dialog's view model, linking WPF commands to Revit work that must run through
 * external events. The constructor builds the commands, then Initialize creates the shared
 * collections, both event handlers and their ExternalEvents, and loads the initial selection
 * through RebuildingViewsEventHandler.Init. The open commands and Click methods gather model
 * items, give them to OpenViewEventHandler with an OpenType, and raise its event, so the view
 * change happens later when Revit runs the handler. Rebuild, Add and Reselect only queue the
 * rebuild handler; since Raise only queues it, code after Raise sees the collection as it stands
 * before the handler runs.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.EventHandlers;
using Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.Models;
using Mitero.LANROVIA.RevitTools.Service.ListSheetsContainingElementDomain;
using Mitero.LANROVIA.RevitTools.Shared.Framework.Commands;
using Mitero.LANROVIA.RevitTools.Shared.Models;
using Mitero.LANROVIA.RevitTools.Shared.ViewModels;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.ViewModels
{
    public class ListSheetsContainingElementVM : BaseVM
    {
        private ExternalEvent event_RebuildingViews { get; set; }
        private ExternalEvent event_OpenView { get; set; }
        private OpenViewEventHandler handler_OpenView { get; set; }

        private ElementsInProject _elementsInProject { get; set; }
        private ListSheetsContainingElementService _service { get; set; }

        public RebuildingViewsEventHandler RebuildingViewsHandler { get; set; }

        /// <summary>
        /// Keyed by element Name, so two elements with the same name share one entry.
        /// </summary>
        private Dictionary<string, SelectedElementInfo> _selectedElementsDic { get; set; }

        public DelegateCommand cmd_OK { get; set; }
        public DelegateCommand cmd_Cancel { get; set; }
        public DelegateCommand cmd_OpenInView { get; set; }
        public DelegateCommand cmd_OpenInSheet { get; set; }
        public DelegateCommand cmd_Reselect { get; set; }
        public DelegateCommand cmd_Rebuild { get; set; }

        public DelegateCommand cmd_Add { get; set; }
        public DelegateCommand cmd_Delete { get; set; }

        /// <summary>
        /// The same instance is handed to RebuildingViewsEventHandler, so that handler works on the
        /// list the window shows.
        /// </summary>
        private ObservableCollection<SelectedElementInfo> _selectedElements;
        public ObservableCollection<SelectedElementInfo> SelectedElements
        {
            get => _selectedElements;
            set => ChangeAndNotify(ref _selectedElements, value, () => SelectedElements);
        }

        /// <summary>
        /// Kept so every Initialize call, including the one after Save As, starts from the same
        /// initial ids.
        /// </summary>
        private IEnumerable<ElementId> _InitialSelectedElements { get; set; }

        /// <summary>
        /// Commands are created before Initialize, and every DelegateCommand ignores its parameter.
        /// </summary>
        public ListSheetsContainingElementVM(ExternalCommandData commandData, IEnumerable<ElementId> initialSelectedElements) : base(commandData)
        {
            _InitialSelectedElements = initialSelectedElements;
            _service = new ListSheetsContainingElementService(commandData);

            cmd_OK = new DelegateCommand(param => { CommandOK(); });
            cmd_Cancel = new DelegateCommand(param => { CommandCancel(); });
            cmd_OpenInView = new DelegateCommand(param => { CommandOpenInView(); });
            cmd_OpenInSheet = new DelegateCommand(param => { CommandOpenInSheet(); });
            cmd_Reselect = new DelegateCommand(param => { CommandReselect(); });
            cmd_Rebuild = new DelegateCommand(param => { CommandRebuild(); });
            cmd_Add = new DelegateCommand(param => { CommandAdd(); });
            cmd_Delete = new DelegateCommand(param => { CommandDelete(); });

            Initialize();
        }

        public void Initialize()
        {
            // Each call creates fresh collections, handlers and ExternalEvents, replacing the old
            // ones.
            _selectedElements = new ObservableCollection<SelectedElementInfo>();
            _elementsInProject = new ElementsInProject();
            _selectedElementsDic = new Dictionary<string, SelectedElementInfo>();

            // The handler receives this instance and the same collection objects, not copies.
            RebuildingViewsHandler = new RebuildingViewsEventHandler(this, _selectedElements, _elementsInProject);
            event_RebuildingViews = ExternalEvent.Create(RebuildingViewsHandler);

            handler_OpenView = new OpenViewEventHandler();
            event_OpenView = ExternalEvent.Create(handler_OpenView);

            // Init is called directly, not through the external event, using the document active
            // at this moment.
            RebuildingViewsHandler.Init(this.CommandData.Application.ActiveUIDocument.Document, _InitialSelectedElements);
        }

        // Open View Event
        public void ClickOpenInView(List<BaseModel> dataList)
        {
            // A null or empty list does nothing, so the handler's own empty-list exception is not
            // reached from here.
            if (dataList == null || dataList.Count == 0)
                return;

            // Expects ViewInfo items; the mode opens each view and shows the element on it.
            handler_OpenView.SetData(dataList, OpenType.OpenNewViewZoomToElement);
            event_OpenView.Raise();
        }

        public void ClickOpenInSheet(List<BaseModel> dataList)
        {
            if (dataList == null || dataList.Count == 0)
                return;

            // Expects SheetInfo items, since OpenNewSheetOnly reads SheetID.
            handler_OpenView.SetData(dataList, OpenType.OpenNewSheetOnly);
            event_OpenView.Raise();
        }

        public void ClickOpenInCurrentView(List<BaseModel> dataList)
        {
            if (dataList == null || dataList.Count == 0)
                return;

            // Expects SelectedElementInfo items, whose IDs are shown in Revit.
            handler_OpenView.SetData(dataList, OpenType.ShowElementInCurrentView);
            event_OpenView.Raise();
        }


        // Button Event
        void CommandOK()
        {
            // Shows a TaskDialog only; the window's own OK and Cancel buttons close the dialog
            // through code-behind.
            TaskDialog.Show("OK", "This is command OK");
        }

        void CommandCancel()
        {
            TaskDialog.Show("CommandCancel", "This is command CommandCancel");
        }

        void CommandOpenInView()
        {
            var openList = new List<BaseModel>();
            // Collects checked views across all elements; for example, two elements with one and
            // two checked views give a list of three, opened one after another.
            foreach (var element in SelectedElements)
            {
                foreach (var view in element.views.Where(v => v.IsChecked).ToList())
                {
                    openList.Add(view);
                }
            }

            if (openList.Count > 0)
            {
                handler_OpenView.SetData(openList, OpenType.OpenNewViewZoomToElement);
                event_OpenView.Raise();
            }
        }

        void CommandOpenInSheet()
        {
            var openList = new List<BaseModel>();
            foreach (var element in SelectedElements)
            {
                foreach (var view in element.views.Where(v => v.IsChecked).ToList())
                {
                    openList.Add(view);
                }
            }

            if (openList.Count > 0)
            {
                // Sends ViewInfo items, which OpenNewSheetZoomToElement needs because it reads
                // parentSheet.
                handler_OpenView.SetData(openList, OpenType.OpenNewSheetZoomToElement);
                event_OpenView.Raise();
            }
        }

        void CommandReselect()
        {
            // The list is emptied before the rebuild handler is queued.
            _selectedElements.Clear();
            event_RebuildingViews.Raise();
        }

        void CommandRebuild()
        {
            // Rebuild and Add differ only in the flag given to SetRebuild.
            RebuildingViewsHandler.SetRebuild(true);
            event_RebuildingViews.Raise();
            InitializeSelectedElementsDic();
        }

        void CommandAdd()
        {
            RebuildingViewsHandler.SetRebuild(false);
            event_RebuildingViews.Raise();
            InitializeSelectedElementsDic();
        }

        void CommandDelete()
        {
            // ToList takes a snapshot; removing from the collection while enumerating the live
            // Where over it would throw InvalidOperationException.
            foreach (var e in SelectedElements.Where(e => e.IsChecked).ToList())
            {
                _selectedElements.Remove(e);
                // Removes by Name, the same key InitializeSelectedElementsDic uses.
                _selectedElementsDic.Remove(e.Name);
            }
        }


        void InitializeSelectedElementsDic()
        {
            // With nothing selected the dictionary is left as it was, not cleared.
            if (_selectedElements == null || _selectedElements.Count == 0)
                return;

            foreach (var selectedElement in _selectedElements)
            {
                // The indexer overwrites, so when two entries share a Name only the later one
                // stays.
                _selectedElementsDic[selectedElement.Name] = selectedElement;
            }
        }
    }

}
