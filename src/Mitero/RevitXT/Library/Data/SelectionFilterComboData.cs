/*
 * Holds one selection filter entry for a combo list: its key, its translated display text, member
 * and grouping strings, and sort settings, starting unchecked.
 */
using System.Reflection;
using Locale = Mitero.Library.Locale;

#nullable disable

namespace Mitero.RevitXT.Library.Data
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SelectionFilterComboData
    {
        public string FilterName { get; set; }

        public string DisplayName { get; set; }

        public string DisplayMembers { get; set; }

        public string GroupingMembers { get; set; }

        public string SortColumn { get; set; }

        public SortType SortType { get; set; }

        public string SortDirection { get; set; }

        public bool Checked { get; set; }

        public SelectionFilterComboData(
            string displayName,
            string displayMembers,
            string groupOrder,
            string sortColumn,
            SortType sortType,
            string sortDirection)
        {
            // FilterName keeps the untranslated key passed as displayName, while DisplayName holds
            // its translation from Locale._T.
            FilterName = displayName;
            DisplayName = Locale._T(displayName);
            DisplayMembers = displayMembers;
            // The groupOrder argument is stored as GroupingMembers.
            GroupingMembers = groupOrder;
            SortColumn = sortColumn;
            this.SortType = sortType;
            SortDirection = sortDirection;
            Checked = false;
        }
    }
}
