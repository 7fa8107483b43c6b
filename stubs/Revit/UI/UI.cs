/*
 * Stand-in for the Revit API user interface: the application and its documents, the selection
 * (picks return the elements named to the host), the ribbon (kept as plain lists), task dialogs
 * (written to standard output) and external commands and events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace Autodesk.Revit.UI
{
    /// <summary>
    /// Revit's UI types reduced to plain data: raised external events wait in a shared list until
    /// UIApplication.RaiseIdling runs them, picks answer from the element ids set on the selection,
    /// and dialogs print to standard output.
    /// </summary>
    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommandAvailability
    {
        bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories);
    }

    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }

    public enum ExternalEventRequest { Accepted, Pending, Denied, TimedOut }

    /// <summary>
    /// An external event: raising it queues its handler, and the host runs the queued handlers
    /// when it is idle (UIApplication.RaiseIdling).
    /// </summary>
    public partial class ExternalEvent : IDisposable
    {
        internal static readonly List<ExternalEvent> Pending = new List<ExternalEvent>();
        private readonly IExternalEventHandler _handler;
        private ExternalEvent(IExternalEventHandler handler) { _handler = handler; }
        public static ExternalEvent Create(IExternalEventHandler handler) { return new ExternalEvent(handler); }
        public bool IsPending { get { lock (Pending) return Pending.Contains(this); } }
        /// <summary>
        /// This always answers Accepted, even when the event already waits, where Revit answers
        /// Pending.
        /// </summary>
        public ExternalEventRequest Raise() { lock (Pending) { if (!Pending.Contains(this)) Pending.Add(this); } return ExternalEventRequest.Accepted; }
        internal void Run(UIApplication app) { _handler.Execute(app); }
        public void Dispose() { lock (Pending) Pending.Remove(this); }
    }

    public partial class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) { Application = application; JournalData = new Dictionary<string, string>(); }
        public UIApplication Application { get; private set; }
        public IDictionary<string, string> JournalData { get; private set; }
        public Autodesk.Revit.DB.View View { get { return Application.ActiveUIDocument == null ? null : Application.ActiveUIDocument.ActiveView; } }
    }

    public partial class UIApplication
    {
        public UIApplication(Autodesk.Revit.ApplicationServices.Application application) { Application = application; }
        public Autodesk.Revit.ApplicationServices.Application Application { get; private set; }
        public UIDocument ActiveUIDocument { get; set; }
        /// <summary>
        /// This is always zero here, unlike Revit, which gives its main window's handle.
        /// </summary>
        public IntPtr MainWindowHandle { get { return IntPtr.Zero; } }
        public event EventHandler<Autodesk.Revit.UI.Events.IdlingEventArgs> Idling;
        public event EventHandler<Autodesk.Revit.UI.Events.DialogBoxShowingEventArgs> DialogBoxShowing;

        /// <summary>
        /// Runs what Revit runs when it goes idle: the Idling handlers and the raised external events.
        /// </summary>
        public void RaiseIdling()
        {
            var idling = Idling;
            if (idling != null) idling(this, new Autodesk.Revit.UI.Events.IdlingEventArgs());
            List<ExternalEvent> pending;
            lock (ExternalEvent.Pending) { pending = ExternalEvent.Pending.ToList(); ExternalEvent.Pending.Clear(); }
            foreach (var e in pending) e.Run(this);
        }
    }

    public partial class UIDocument
    {
        public UIDocument(Document document) { Document = document; Selection = new Selection.Selection(document); }
        public Document Document { get; private set; }
        public Selection.Selection Selection { get; private set; }
        public Autodesk.Revit.DB.View ActiveView { get { return Document.ActiveView; } set { Document.ActiveView = value; } }
        public Autodesk.Revit.DB.View ActiveGraphicalView { get { return Document.ActiveView; } }
        public void RefreshActiveView() { }
        public void UpdateAllOpenViews() { }
        public void ShowElements(ElementId id) { }
        public void ShowElements(ICollection<ElementId> ids) { }
        /// <summary>
        /// This switches the view at once, where Revit makes the change only after the running
        /// command returns.
        /// </summary>
        public void RequestViewChange(Autodesk.Revit.DB.View view) { Document.ActiveView = view; }
        public IList<UIView> GetOpenUIViews() { return Document.ActiveView == null ? new List<UIView>() : new List<UIView> { new UIView(Document.ActiveView) }; }
    }

    public partial class UIView
    {
        internal UIView(Autodesk.Revit.DB.View view) { ViewId = view.Id; }
        public ElementId ViewId { get; private set; }
        public void ZoomToFit() { }
        public void ZoomAndCenterRectangle(XYZ a, XYZ b) { }
    }

    public enum TaskDialogResult { None, Ok, Cancel, Retry, Yes, No, Close, CommandLink1, CommandLink2, CommandLink3, CommandLink4 }

    public enum TaskDialogCommandLinkId { CommandLink1 = 1001, CommandLink2, CommandLink3, CommandLink4 }

    /// <summary>
    /// Writes its title and text to standard output and answers with its default button.
    /// </summary>
    public partial class TaskDialog
    {
        public TaskDialog(string title) { Title = title; }
        public string Title { get; set; }
        public string MainInstruction { get; set; }
        public string MainContent { get; set; }
        public string FooterText { get; set; }
        public TaskDialogCommonButtons CommonButtons { get; set; }
        public TaskDialogResult DefaultButton { get; set; }
        public TaskDialogIcon MainIcon { get; set; }
        public void AddCommandLink(TaskDialogCommandLinkId id, string text) { }

        /// <summary>
        /// This returns at once without asking anyone: DefaultButton when set, else Ok when Ok or
        /// no buttons are offered, else Yes when offered, else Close. Revit waits for the user's
        /// click.
        /// </summary>
        public TaskDialogResult Show()
        {
            Console.WriteLine("[TaskDialog] {0}: {1}{2}", Title, MainInstruction, string.IsNullOrEmpty(MainContent) ? "" : " " + MainContent);
            if (DefaultButton != TaskDialogResult.None) return DefaultButton;
            return (CommonButtons & TaskDialogCommonButtons.Ok) != 0 || CommonButtons == TaskDialogCommonButtons.None ? TaskDialogResult.Ok
                : (CommonButtons & TaskDialogCommonButtons.Yes) != 0 ? TaskDialogResult.Yes : TaskDialogResult.Close;
        }

        public static TaskDialogResult Show(string title, string mainInstruction)
        {
            return new TaskDialog(title) { MainInstruction = mainInstruction }.Show();
        }

        public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons)
        {
            return new TaskDialog(title) { MainInstruction = mainInstruction, CommonButtons = buttons }.Show();
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);
        bool AllowReference(Reference reference, XYZ position);
    }

    /// <summary>
    /// The current selection; a pick answers with the selected elements (those named to the
    /// host) that the filter allows, or cancels when there are none.
    /// </summary>
    public partial class Selection
    {
        private readonly Document _doc;
        private List<ElementId> _ids = new List<ElementId>();
        internal Selection(Document doc) { _doc = doc; }

        public ICollection<ElementId> GetElementIds() { return _ids.Where(id => _doc.GetElement(id) != null).ToList(); }
        public void SetElementIds(ICollection<ElementId> ids) { _ids = ids.ToList(); }

        private IList<Reference> Picks(ISelectionFilter filter)
        {
            return GetElementIds().Select(_doc.GetElement).Where(e => filter == null || filter.AllowElement(e)).Select(e => new Reference(e)).ToList();
        }

        public Reference PickObject(ObjectType type) { return PickObject(type, null, null); }
        public Reference PickObject(ObjectType type, string prompt) { return PickObject(type, null, prompt); }
        public Reference PickObject(ObjectType type, ISelectionFilter filter) { return PickObject(type, filter, null); }
        /// <summary>
        /// No user is asked here: the first preselected element that the filter allows comes back,
        /// and an empty result throws as a user's abort would in Revit.
        /// </summary>
        public Reference PickObject(ObjectType type, ISelectionFilter filter, string prompt)
        {
            var picks = Picks(filter);
            if (picks.Count == 0) throw new Autodesk.Revit.Exceptions.OperationCanceledException("The user aborted the pick operation.");
            return picks[0];
        }

        public IList<Reference> PickObjects(ObjectType type) { return PickObjects(type, null, null); }
        public IList<Reference> PickObjects(ObjectType type, string prompt) { return PickObjects(type, null, prompt); }
        public IList<Reference> PickObjects(ObjectType type, ISelectionFilter filter) { return PickObjects(type, filter, null); }
        public IList<Reference> PickObjects(ObjectType type, ISelectionFilter filter, string prompt)
        {
            var picks = Picks(filter);
            if (picks.Count == 0) throw new Autodesk.Revit.Exceptions.OperationCanceledException("The user aborted the pick operation.");
            return picks;
        }

        public XYZ PickPoint() { return PickPoint(null); }
        /// <summary>
        /// This returns the point location of the first selected element that has one, where Revit
        /// asks the user to click a point.
        /// </summary>
        public XYZ PickPoint(string prompt)
        {
            var e = GetElementIds().Select(_doc.GetElement).FirstOrDefault(x => x.Location is LocationPoint);
            if (e == null) throw new Autodesk.Revit.Exceptions.OperationCanceledException("The user aborted the pick operation.");
            return ((LocationPoint)e.Location).Point;
        }
    }
}

namespace Autodesk.Revit.UI.Events
{
    public partial class IdlingEventArgs : EventArgs
    {
        public void SetRaiseWithoutDelay() { }
    }

    public partial class DialogBoxShowingEventArgs : EventArgs
    {
        public string DialogId { get; internal set; }
        public bool OverrideResult(int result) { return true; }
    }
}
