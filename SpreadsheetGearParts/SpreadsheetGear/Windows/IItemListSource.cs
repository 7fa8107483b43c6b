/*
 * Same shape as IIconListSource, but the items are 쥸 values instead of Icon.
 */
using System.Collections.Generic;

namespace SpreadsheetGear.Windows
{
	internal interface IItemListSource
	{
		List<쥸> Items { get; set; }
		string Text { get; set; }
		쥸 SelectedItem { get; set; }
	}
}
