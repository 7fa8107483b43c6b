/*
 * Stand-in for Telerik WinControls (not Telerik code): the members the 007 section box editor calls.
 */
using System.Drawing;

namespace Telerik.WinControls.UI
{
    public partial class RadListDataItem
    {
        // The text colour the drop-down draws the item in (empty: the list's own colour).
        public Color ForeColor { get; set; }
    }
}
