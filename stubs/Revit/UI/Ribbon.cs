/*
 * Stand-in for the Revit ribbon: tabs, panels and buttons kept as plain lists (no window), so
 * that the host can print what an add-in created. Each Revit UI item keeps its Autodesk.Windows
 * counterpart, as Revit does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public partial class UIControlledApplication
    {
        internal const string AddInsTab = "Add-Ins";
        private readonly Dictionary<string, List<RibbonPanel>> _panels = new Dictionary<string, List<RibbonPanel>>();

        public UIControlledApplication(Autodesk.Revit.ApplicationServices.Application application)
        {
            ControlledApplication = application;
            // Each construction clears the shared ribbon, which then holds only the Add-Ins tab
            // and any tabs made later, while Revit's ribbon also holds its own tabs.
            UIFramework.RevitRibbonControl.RibbonControl.Tabs.Clear();
            CreateRibbonTab(AddInsTab);
        }

        public Autodesk.Revit.ApplicationServices.Application ControlledApplication { get; private set; }
        public event EventHandler<Autodesk.Revit.UI.Events.IdlingEventArgs> Idling;

        public void CreateRibbonTab(string tabName)
        {
            if (_panels.ContainsKey(tabName)) throw new Autodesk.Revit.Exceptions.ArgumentException("A tab with this name already exists.");
            _panels[tabName] = new List<RibbonPanel>();
            UIFramework.RevitRibbonControl.RibbonControl.Tabs.Add(new Autodesk.Windows.RibbonTab { Title = tabName, Id = tabName });
        }

        public RibbonPanel CreateRibbonPanel(string panelName) { return CreateRibbonPanel(AddInsTab, panelName); }

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            List<RibbonPanel> panels;
            if (!_panels.TryGetValue(tabName, out panels)) throw new Autodesk.Revit.Exceptions.ArgumentException("The tab does not exist.");
            if (panels.Any(p => p.Name == panelName)) throw new Autodesk.Revit.Exceptions.ArgumentException("A panel with this name already exists.");
            var panel = new RibbonPanel(panelName);
            panels.Add(panel);
            UIFramework.RevitRibbonControl.RibbonControl.Tabs.First(t => t.Title == tabName).Panels.Add(panel.WindowsPanel);
            return panel;
        }

        public List<RibbonPanel> GetRibbonPanels() { return GetRibbonPanels(AddInsTab); }
        public List<RibbonPanel> GetRibbonPanels(string tabName) { List<RibbonPanel> p; return _panels.TryGetValue(tabName, out p) ? p.ToList() : new List<RibbonPanel>(); }

        /// <summary>
        /// Every tab with its panels, for the host to print.
        /// </summary>
        public IEnumerable<KeyValuePair<string, List<RibbonPanel>>> Tabs { get { return _panels; } }
    }

    public enum ContextualHelpType { None, Url, ChmFile, Context }

    public partial class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType type, string helpPath) { HelpType = type; HelpPath = helpPath; }
        public ContextualHelpType HelpType { get; private set; }
        public string HelpPath { get; private set; }
    }

    public abstract partial class RibbonItemData
    {
        protected RibbonItemData(string name) { Name = name; }
        public string Name { get; set; }
        public string Text { get; set; }
        public string ToolTip { get; set; }
        public string LongDescription { get; set; }
        // Images are kept in fields of type object, so that the class loads where WPF is missing (Mono).
        private object _toolTipImage;
        public ImageSource ToolTipImage { get { return (ImageSource)_toolTipImage; } set { _toolTipImage = value; } }
        internal ContextualHelp Help { get; private set; }
        public void SetContextualHelp(ContextualHelp help) { Help = help; }
    }

    public abstract partial class ButtonData : RibbonItemData
    {
        protected ButtonData(string name, string text) : base(name) { Text = text; }
        private object _image, _largeImage;
        public ImageSource Image { get { return (ImageSource)_image; } set { _image = value; } }
        public ImageSource LargeImage { get { return (ImageSource)_largeImage; } set { _largeImage = value; } }
    }

    public partial class PushButtonData : ButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text) { AssemblyName = assemblyName; ClassName = className; }
        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
        public string AvailabilityClassName { get; set; }
    }

    public partial class ToggleButtonData : PushButtonData
    {
        public ToggleButtonData(string name, string text, string assemblyName, string className) : base(name, text, assemblyName, className) { }
    }

    public partial class PulldownButtonData : ButtonData
    {
        public PulldownButtonData(string name, string text) : base(name, text) { }
    }

    public partial class RadioButtonGroupData : RibbonItemData
    {
        public RadioButtonGroupData(string name) : base(name) { }
    }

    public abstract partial class RibbonItem
    {
        private readonly Autodesk.Windows.RibbonItem _windowsItem;
        internal RibbonItem(RibbonItemData data)
        {
            Name = data.Name;
            ItemText = data.Text;
            ToolTip = data.ToolTip;
            LongDescription = data.LongDescription;
            _windowsItem = new Autodesk.Windows.RibbonItem { AutomationName = data.Name, Text = data.Text };
        }
        public string Name { get; private set; }
        public string ItemText { get; set; }
        public string ToolTip { get; set; }
        public string LongDescription { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        internal Autodesk.Windows.RibbonItem WindowsItem { get { return _windowsItem; } }

        // Revit's items keep their Autodesk.Windows counterpart behind this non-public method.
        private Autodesk.Windows.RibbonItem getRibbonItem() { return _windowsItem; }
    }

    public partial class PushButton : RibbonItem
    {
        internal PushButton(PushButtonData data) : base(data) { ClassName = data.ClassName; AssemblyName = data.AssemblyName; }
        public string ClassName { get; private set; }
        public string AssemblyName { get; private set; }
    }

    public partial class ToggleButton : PushButton
    {
        internal ToggleButton(ToggleButtonData data) : base(data) { }
    }

    public partial class PulldownButton : RibbonItem
    {
        internal PulldownButton(PulldownButtonData data) : base(data) { }
        internal List<RibbonItem> Items { get; } = new List<RibbonItem>();
        public PushButton AddPushButton(PushButtonData data) { var b = new PushButton(data); Items.Add(b); return b; }
        /// <summary>
        /// This does nothing in the stub, while Revit puts a separator between the pulldown's
        /// items.
        /// </summary>
        public void AddSeparator() { }
        public IList<PushButton> GetItems() { return Items.OfType<PushButton>().ToList(); }
    }

    public partial class RadioButtonGroup : RibbonItem
    {
        internal RadioButtonGroup(RadioButtonGroupData data) : base(data) { }
        internal List<RibbonItem> Items { get; } = new List<RibbonItem>();
        public ToggleButton AddItem(ToggleButtonData data) { var b = new ToggleButton(data); Items.Add(b); return b; }
        public IList<ToggleButton> GetItems() { return Items.OfType<ToggleButton>().ToList(); }
    }

    public partial class RibbonPanel
    {
        internal RibbonPanel(string name)
        {
            Name = name;
            WindowsPanel = new Autodesk.Windows.RibbonPanel { Source = new Autodesk.Windows.RibbonPanelSource { Title = name } };
        }

        public string Name { get; private set; }
        /// <summary>
        /// Setting Title has no effect in this stub, unlike Revit, where it changes the panel's
        /// shown title.
        /// </summary>
        public string Title { get { return Name; } set { } }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        internal Autodesk.Windows.RibbonPanel WindowsPanel { get; private set; }
        internal List<RibbonItem> Items { get; } = new List<RibbonItem>();

        /// <summary>
        /// This stub does not check for a name already used in the panel, which Revit rejects with
        /// an ArgumentException, and it casts any data that is not a push, toggle or pulldown
        /// button to RadioButtonGroupData, so other kinds that Revit accepts, such as split
        /// buttons, fail the cast.
        /// </summary>
        public RibbonItem AddItem(RibbonItemData data)
        {
            RibbonItem item;
            if (data is ToggleButtonData) item = new ToggleButton((ToggleButtonData)data);
            else if (data is PushButtonData) item = new PushButton((PushButtonData)data);
            else if (data is PulldownButtonData) item = new PulldownButton((PulldownButtonData)data);
            else item = new RadioButtonGroup((RadioButtonGroupData)data);
            Items.Add(item);
            WindowsPanel.Source.Items.Add(item.WindowsItem);
            return item;
        }

        /// <summary>
        /// The items are added one after another in the row here, not stacked in one column as in
        /// Revit.
        /// </summary>
        public IList<RibbonItem> AddStackedItems(RibbonItemData a, RibbonItemData b) { return new List<RibbonItem> { AddItem(a), AddItem(b) }; }
        public IList<RibbonItem> AddStackedItems(RibbonItemData a, RibbonItemData b, RibbonItemData c) { return new List<RibbonItem> { AddItem(a), AddItem(b), AddItem(c) }; }
        /// <summary>
        /// Both methods do nothing in this stub, while Revit draws a separator and sends items
        /// added after AddSlideOut to the panel's slide-out.
        /// </summary>
        public void AddSeparator() { }
        public void AddSlideOut() { }
        public IList<RibbonItem> GetItems() { return Items.ToList(); }
    }
}

namespace Autodesk.Windows
{
    public partial class RibbonItem
    {
        public string AutomationName { get; set; }
        public string Text { get; set; }
        public string Id { get; set; }
        public object ToolTip { get; set; }
    }

    public partial class RibbonToolTip
    {
        public string Title { get; set; }
        public object Content { get; set; }
        public object ExpandedContent { get; set; }
        private object _expandedImage;
        public ImageSource ExpandedImage { get { return (ImageSource)_expandedImage; } set { _expandedImage = value; } }
        public Uri ExpandedVideo { get; set; }
        public bool IsHelpEnabled { get; set; }
        public bool IsProgressive { get; set; }
    }

    public partial class RibbonPanelSource
    {
        public string Title { get; set; }
        public List<RibbonItem> Items { get; } = new List<RibbonItem>();
    }

    public partial class RibbonPanel
    {
        public RibbonPanelSource Source { get; set; }
    }

    public partial class RibbonTab
    {
        public string Title { get; set; }
        public string Id { get; set; }
        public List<RibbonPanel> Panels { get; } = new List<RibbonPanel>();
    }

    public partial class RibbonControl
    {
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
    }
}

namespace UIFramework
{
    public static partial class RevitRibbonControl
    {
        public static Autodesk.Windows.RibbonControl RibbonControl { get; } = new Autodesk.Windows.RibbonControl();
    }
}
