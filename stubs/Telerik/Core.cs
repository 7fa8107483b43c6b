/*
 * Stand-in for Telerik UI for WinForms (Telerik.WinControls): the control base, elements, themes
 * and localization providers that the add-in calls. Themes are only names: a control keeps the
 * name it is given and draws as a plain Windows Forms control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>Base of the grid, drop-down and colour box: a user control that keeps a theme name.</summary>
    public class RadControl : UserControl, ISupportInitialize
    {
        public static bool EnableRadAutoScale { get; set; } = true;

        private readonly RootRadElement _root = new RootRadElement();

        public string ThemeName { get; set; }

        [Browsable(false)]
        public RootRadElement RootElement
        {
            get { return _root; }
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    public class RadElement
    {
        public object Tag { get; set; }
    }

    public class RootRadElement : RadElement
    {
        public Rectangle ControlBounds { get; set; }

        public bool StretchVertically { get; set; }

        public string AccessibleName { get; set; }

        public string AccessibleDescription { get; set; }
    }

    public class RadItem : RadElement
    {
        public string Text { get; set; }

        public string ToolTipText { get; set; }
    }

    public enum RadDropDownStyle
    {
        DropDown,
        DropDownList
    }

    /// <summary>The theme that controls without a theme name of their own take.</summary>
    public static class ThemeResolutionService
    {
        public static string ApplicationThemeName { get; set; }
    }

    public static class RadThemeManager
    {
    }
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState
    {
        Off,
        On,
        Indeterminate
    }
}

namespace Telerik.WinControls.Themes
{
    public class Windows11CompactTheme
    {
        public string ThemeName
        {
            get { return "Windows11Compact"; }
        }

        public void DeserializeTheme()
        {
        }
    }
}

namespace Telerik.WinControls.Localization
{
    /// <summary>Holds the provider that the controls of one kind ask for their texts.</summary>
    public class LocalizationProvider<T> where T : LocalizationProvider<T>, new()
    {
        private static T _current;

        public static T CurrentProvider
        {
            get { return _current ?? (_current = new T()); }
            set { _current = value; }
        }

        public virtual string GetLocalizedString(string id)
        {
            return id;
        }
    }
}

namespace Telerik.WinControls.Primitives
{
    // Some callers import this namespace without using a type from it.
    internal static class NamespacePlaceholder
    {
    }
}

namespace Telerik.WinControls.Layouts
{
    // Some callers import this namespace without using a type from it.
    internal static class NamespacePlaceholder
    {
    }
}
