/*
 * Sets grid column headers through Locale and spreads the grid width evenly over its columns with
 * Fill mode on.
 */
using Telerik.WinControls.UI;

namespace Mitero.Library.Components
{
    public class RadGridColumns
    {
        public static void LocalizeColumns(RadGridView grid)
        {
            foreach (GridViewDataColumn cc in grid.Columns)
            {
                // Appends " Column" before the lookup, so a header "Name" is looked up as "Name
                // Column".
                cc.HeaderText = Locale._T(cc.HeaderText + " Column");
            }
        }

        public static void AutoSizeColumns(RadGridView g)
        {
            g.VerticalScrollState = ScrollState.AlwaysShow;
            AutoSizeColumns(g, 32);
        }

        public static void AutoSizeColumns(RadGridView g, int columnOffset)
        {
            g.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            var numOfColumns = g.Columns.Count;
            foreach(var ca in g.Columns)
            {
                // Integer division: width 432, offset 32 and 4 columns give 100 each; with no
                // columns the loop never divides.
                ca.Width = (g.Width - columnOffset) / numOfColumns;
            }
        }
    }
}
