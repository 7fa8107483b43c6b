/*
 * Bit flags naming parts of range state for undo. Every member except None is a distinct power of
 * two, so Formats | Values is 3 and all flags together give 4095.
 */
using System;

namespace SpreadsheetGear.Commands
{
	[Flags]
	public enum CommandRangeUndoFlags : int
	{
		None = 0,
		Formats = 1,
		Values = 2,
		Hyperlinks = 4,
		MergeState = 8,
		RowInfo = 16,
		ColumnInfo = 32,
		FormatBorders = 64,
		FormulaFixups = 128,
		/// <summary>
		/// Comments is 512 and Validation is 256, so the order of declaration does not follow the
		/// order of the bits.
		/// </summary>
		Comments = 512,
		Validation = 256,
		FormatConditions = 1024,
		AutoFilters = 2048,
	}
}
