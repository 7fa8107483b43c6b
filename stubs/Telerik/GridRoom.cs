/*
 * Stand-in for Telerik (Telerik.WinControls.UI): the row member the grid name editor calls.
 */
namespace Telerik.WinControls.UI
{
    public partial class GridViewRowInfo
    {
        /// <summary>Shows the bound item's current values in the row again.</summary>
        public void InvalidateRow()
        {
            if (View == null)
            {
                return;
            }
            for (int i = 0; i < Grid.Columns.Count && i < View.Cells.Count; i++)
            {
                View.Cells[i].Value = Cells[i].Value;
            }
        }
    }
}
