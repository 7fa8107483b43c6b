/*
 * Loads grouped objects into the drop-down as header rows and item rows; headers cannot be chosen,
 * and the first choosable row becomes the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls.UI;
using Mitero.RevitXT;
using System.Drawing;

namespace Mitero.Library.Components
{
    public class TelerikGroupedComboBox : Telerik.WinControls.UI.RadDropDownList
    {
        public TelerikGroupedComboBox()
        {
            this.DropDownSizingMode = SizingMode.UpDown | SizingMode.RightBottom;
        }

        public void Set2(IEnumerable<IGrouping<string, object>> grb)
        {
            foreach (IGrouping<string,object> group in grb)
            {
                foreach (var item in group)
                {
                    
                }
            }
        }

        public void SetGroupingDataSource(IEnumerable<IGrouping<string, object>> ds, string displayName, Type TT )
        {
            // Clearing first makes each call replace the list rather than add to it.
            Items.Clear();
            foreach (var item in ds)
            {

                RadListDataItem gg = new RadListDataItem(item.Key);
                // A disabled header stays visible as a label, while the loop at the end passes
                // over it when choosing the selection.
                gg.Enabled = false;
                gg.Image = ResourceMgr.PropertiesArrow_16();
                Font oldFont = gg.Font;
                gg.Font = new Font(oldFont.FontFamily, oldFont.Size, FontStyle.Bold);
                Items.Add(gg);

                foreach (dynamic c in item)
                {
                    // The row text is the value of the property named displayName on TT, while
                    // Value holds the object itself rather than its text.
                    var bb = TT.GetProperty(displayName);
                    RadListDataItem g=new RadListDataItem(bb.GetValue(c, null));
                    g.Value = c;
                    Items.Add(g);
                }
            }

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
