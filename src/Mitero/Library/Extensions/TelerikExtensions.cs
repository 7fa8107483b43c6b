/*
 * Gives a Telerik control or tree the add-in's theme, as TelerikUtilities.SetTheme does, in the
 * extension form the forms call: tree.TreeView.SetTheme().
 */
using Mitero.Library.Components;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Mitero.Library.Extensions
{
    public static class TelerikExtensions
    {
        public static void SetTheme(this RadControl control)
        {
            TelerikUtilities.SetTheme(control);
        }

        public static void SetTheme(this RadTreeView tree)
        {
            TelerikUtilities.SetTheme(tree);
        }
    }
}
