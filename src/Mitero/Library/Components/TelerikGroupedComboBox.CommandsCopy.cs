/*
 * Fills the drop-down with grouped entries. Each group becomes a disabled, bold header row with an
 * icon. It is followed by one selectable row per member, whose text is read by reflection. The
 * first selectable row is then selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Mitero.Library.Components
{
    public class TelerikGroupedComboBox : RadDropDownList
    {
        public TelerikGroupedComboBox() : base()
        {
            DropDownSizingMode = SizingMode.UpDownAndRightBottom;
        }

        public void Set2(IEnumerable<IGrouping<string, object>> grb)
        {
            foreach(var group in grb)
            {
                foreach(var vv in group)
                {
                }
            }
        }

        public void SetGroupingDataSource(IEnumerable<IGrouping<string, object>> ds, string displayName, Type TT)
        {
            Items.Clear();
            foreach (var group in ds)
            {
                var groupItem = new RadListDataItem(group.Key);
                groupItem.Enabled = false;
                groupItem.Image = Mitero.RevitXT.ResourceMgr.PropertiesArrow_16();
                var ft = groupItem.Font;
                groupItem.Font = new Font(ft.FontFamily, ft.Size, FontStyle.Bold);
                Items.Add(groupItem);
                foreach (dynamic item in group)
                {
                    // displayName must name a public property of TT, or GetProperty returns null
                    // and GetValue throws; the member object itself is kept in Value.
                    var fd = TT.GetProperty(displayName);
                    var ri = new RadListDataItem(fd.GetValue(item, null));
                    ri.Value = item;
                    Items.Add(ri);
                }
            }
            // Headers are disabled, so this skips them: groups A:[x,y] and B:[z] give rows
            // A,x,y,B,z and select index 1 (x); if no row is enabled, SelectedIndex is not set.
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].Enabled)
                {
                    SelectedIndex = i;
                    break;
                }
            }
        }

    }
}
