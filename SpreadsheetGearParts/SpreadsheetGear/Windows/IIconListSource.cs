/*
 * Holds a list of Icon items, a selected Icon and a text value, all of them settable.
 */
using System.Collections.Generic;

namespace SpreadsheetGear.Windows
{
	internal interface IIconListSource
	{
		List<Icon> Items { get; set; }
		string Text { get; set; }
		Icon SelectedItem { get; set; }
	}
}
