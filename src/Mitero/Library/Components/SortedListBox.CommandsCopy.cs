/*
 * A ListBox whose Sort swaps adjacent items by a ListViewColumnSorter comparison, repeating passes
 * until one makes no swap.
 */
using System.Windows.Forms;

namespace Mitero.Library.Components
{
    internal class SortedListBox : ListBox
    {
        private ListViewColumnSorter comparer = new ListViewColumnSorter { };

        public void SortMe()
        {
            this.Sort();
        }

        protected override void Sort()
        {
            // Zero or one item is already in order, so no pass runs.
            if (this.Items.Count > 1)
            {
                bool lastPassSwapped = true;
                while (lastPassSwapped)
                {
                    int lcv = this.Items.Count - 1;
                    lastPassSwapped = false;

                    // Walks from the end toward the front, so a small item moves to the front
                    // within one pass; e.g. C,B,A becomes A,C,B after the first pass.
                    for (; lcv > 0; lcv--)
                    {
                        if (comparer.Compare(this.Items[lcv], this.Items[lcv - 1]) < 0)
                        {
                            object item = this.Items[lcv];
                            this.Items[lcv] = this.Items[lcv - 1];
                            this.Items[lcv - 1] = item;
                            lastPassSwapped = true;
                        }
                    }
                }
            }
        }

    }
}
