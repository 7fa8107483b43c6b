/*
 * A ListBox whose Sort is replaced by a bubble sort over Items using a ListViewColumnSorter
 * comparer, moving lower-comparing items toward the front. SortMe exposes that protected Sort
 * publicly.
 */
using System.Windows.Forms;

namespace Mitero.Library.Components
{
    class SortedListBox : ListBox
    {
        ListViewColumnSorter comparer = new ListViewColumnSorter();

        public void SortMe()
        {
            Sort();
        }

        protected override void Sort()
        {
            // Lists with zero or one item are already in order.
            if (Items.Count > 1)
            {
                bool swapped;
                do
                {
                    int i = Items.Count - 1;
                    swapped = false;
                    // Each pass walks from the last index down to 1, swapping neighbours that are
                    // out of order. Passes repeat until one makes no swap.
                    while (i > 0)
                    {
                        if (comparer.Compare(Items[i], Items[i - 1]) < 0)
                        {
                            object temp = Items[i];
                            Items[i] = Items[i - 1];
                            Items[i - 1] = temp;
                            swapped = true;
                        }
                        i--;
                    }
                } while (swapped);
            }
        }
    }
}
