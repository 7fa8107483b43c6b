/*
 * Tracking bit values plus a three-value navigation choice.
 */
namespace SpreadsheetGear.Windows
{
	internal enum TrackingFlags
	{
		None = 0,
		Flag1 = 1,
		Flag2 = 2,
		Flag3 = 1 << 2,
		Flag4 = 1 << 3,
		Flag5 = 1 << 4,
		Flag6 = 1 << 5,
		Flag7 = 1 << 6,
		Flag8 = 1 << 7,
		Flag9 = 1 << 8,
		/// <summary>
		/// LowMask covers bits 0 to 15, so Flag1 to Flag9 all fall inside it. HighFlag is bit 16,
		/// just above the mask, so (Flag3 | HighFlag) &amp; LowMask is 4.
		/// </summary>
		LowMask = 0xFFFF,
		HighFlag = 0x10000,
	}

	/// <summary>
	/// Implicit values 0, 1 and 2.
	/// </summary>
	internal enum NavigationKind { None, First, Second }
}
