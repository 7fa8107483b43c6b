/*
 * Provides helpers for RadGridView columns. One replaces each header with the translation of the
 * header text plus " Column". The other switches the grid to fill mode and gives every column an
 * equal share of the grid width minus an offset.
 */
using Telerik.WinControls.UI;

namespace Mitero.Library.Components
{
    public class RadGridColumns
    { 
        public static void LocalizeColumns(RadGridView grid)
        {
            foreach (GridViewDataColumn col in grid.Columns)
            {
                col.HeaderText = Locale._T(col.HeaderText + " Column");
            }
        }

        public static void AutoSizeColumns(RadGridView g)
        {
            g.VerticalScrollState = ScrollState.AlwaysHide;
            RadGridColumns.AutoSizeColumns(g, 32);
        }

        public static void AutoSizeColumns(RadGridView g, int columnOffset)
        {
            g.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            int colCount = g.Columns.Count;
            foreach (GridViewDataColumn col in g.Columns)
            {
                // Integer division truncates, so a 400-wide grid with 4 columns and offset 32
                // gives (400-32)/4 = 92 each. With no columns the loop never runs, so a zero count
                // is never divided by.
                col.Width = (g.Width - columnOffset) / colCount;
            }
        }
    }
}
