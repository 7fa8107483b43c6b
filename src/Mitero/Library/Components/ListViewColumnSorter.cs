/*
 * Orders list-view items, which must be MaterialListViewItem, by SortIndex first and by
 * case-insensitive text within the same index.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Mitero.RevitXT.Library.Components;

namespace Mitero.Library.Components {
    /// <summary>Compares list view items by sort index, then by text</summary>
    public class ListViewColumnSorter : IComparer {
        // Specifies the order in which to sort (i.e. 'Ascending').
        private SortOrder OrderOfSort { get; set; }
        // Case-insensitive comparer object
        private CaseInsensitiveComparer ObjectCompare;

        /// <summary>Constructor to Sort ListView </summary>
        public ListViewColumnSorter() {
            // Initialize the CaseInsensitiveComparer object
            OrderOfSort = SortOrder.None;
            ObjectCompare = new CaseInsensitiveComparer();
        }
        public int Compare(object x, object y) {
            int compareResult;
            // Any other item type throws InvalidCastException.
            var itemX = ((MaterialListViewItem)x);
            var itemY = ((MaterialListViewItem)y);
            // A SortIndex difference always decides in ascending order, whatever OrderOfSort says;
            // only the text tie-break follows it, and under None, the constructor's setting, equal
            // indices compare as 0.
            if (itemX.SortIndex == itemY.SortIndex) {
                compareResult = ObjectCompare.Compare(itemX.Text, itemY.Text);
            } else {
                return itemX.SortIndex.CompareTo(itemY.SortIndex);
            }
            if (OrderOfSort == SortOrder.Ascending) {
                return compareResult;
            } else if (OrderOfSort == SortOrder.Descending) {
                return -compareResult;
            } else {
                return 0;
            }
        }
    }
}
