/*
 * Pane1 to Pane4 are the values 0 to 3 held in the low two bits, while Headers (4) and Outlines
 * (8) are separate bits.
 */
using System;

namespace SpreadsheetGear.Controls
{
	[Flags]
	public enum RangeLocationFlags : int
	{
		None = 0,
		Pane1 = 0x0000,
		Pane2 = 0x0001,
		Pane3 = 0x0002,
		/// <summary>
		/// Pane4 equals Pane2 | Pane3, so HasFlag(Pane2) is also true for Pane4, and HasFlag(Pane1)
		/// is true for any value because Pane1 is 0.
		/// </summary>
		Pane4 = 0x0003,
		Headers = 0x0004,
		Outlines = 0x0008,
	}
}
