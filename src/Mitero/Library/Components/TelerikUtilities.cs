/*
 * Applies the Telerik Windows 11 compact theme and localizes item text. Each SetTheme overload
 * builds the theme object, deserializes it, then assigns its name to the given form, control,
 * tree, ribbon form or alert. SetGlobalTheme makes the same theme the application-wide default.
 * Localize replaces an item's text with the translation of its Tag when a Tag is set, and
 * translates any tooltip.
 */
using System.Linq;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;

namespace Mitero.Library.Components
{
    public class TelerikUtilities
    {
        public static void SetTheme(RadForm form)
        {
            Windows11CompactTheme kk = new Windows11CompactTheme();
            // The theme is deserialized before its name is assigned, so the control can resolve
            // the theme by that name.
            kk.DeserializeTheme();
            form.ThemeName = kk.ThemeName;
        }
        public static void SetTheme(RadControl grid)
        {
            Windows11CompactTheme g = new Windows11CompactTheme();
            g.DeserializeTheme();
            grid.ThemeName = g.ThemeName;
        }
        public static void SetTheme(RadTreeView tree)
        {
            Windows11CompactTheme g = new Windows11CompactTheme();
            g.DeserializeTheme();
            tree.ThemeName = g.ThemeName;
        }
        public static void SetTheme(RadRibbonForm form)
        {
            Windows11CompactTheme g = new Windows11CompactTheme();
            g.DeserializeTheme();

            form.ThemeName = g.ThemeName;
        }
        public static void SetTheme(RadDesktopAlert alert)
        {
            Windows11CompactTheme g = new Windows11CompactTheme();
            g.DeserializeTheme();

            alert.ThemeName = g.ThemeName;
        }

        public static void SetGlobalTheme()
        {
            Windows11CompactTheme g = new Windows11CompactTheme();
            g.DeserializeTheme();
            // Sets the theme for the whole application rather than for one control.
            ThemeResolutionService.ApplicationThemeName = g.ThemeName;
        }

        public static void Localize(RadItem ctl)
        {
            string text = ctl.Text;// Get text usually
            if (ctl.Tag != null)// Get localized value from the Tag property
                text = Locale._T(ctl.Tag.ToString());

            // Without a Tag the existing text is written back unchanged, so Text is assigned in
            // every case.
            ctl.Text =text;
            // A tooltip is translated from its own text rather than from the Tag.
            if (ctl.ToolTipText != null)
                ctl.ToolTipText = Locale._T(ctl.ToolTipText);
        }
    }
}
