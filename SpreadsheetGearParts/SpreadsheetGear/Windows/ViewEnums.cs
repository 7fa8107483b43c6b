/*
 * Small enums for refresh depth, single-bit state and option flags, display bits and action kinds.
 */
using System;

namespace SpreadsheetGear.Windows
{
	/// <summary>
	/// Values run 0 to 3 in order, so levels can be compared numerically.
	/// </summary>
	internal enum RefreshLevel
	{
		None = 0,
		First = 1,
		Second = 2,
		Third = 3,
	}

	[Flags]
	internal enum StateFlags
	{
		None = 0,
		Set = 1,
	}

	[Flags]
	internal enum OptionFlags
	{
		None = 0,
		Set = 1,
	}

	[Flags]
	internal enum DisplayFlags
	{
		None = 0,
		First = 1,
		Second = 2,
		/// <summary>
		/// FirstAndSecond is 3, the same bits as First | Second.
		/// </summary>
		FirstAndSecond = 3,
		Third = 4,
		Fourth = 8,
	}

	/// <summary>
	/// Explicit sequential values 0 to 8, not bit flags.
	/// </summary>
	internal enum ActionKind { None = 0, First = 1, Second = 2, Third = 3, Fourth = 4, Fifth = 5, Sixth = 6, Seventh = 7, Eighth = 8, }
}
