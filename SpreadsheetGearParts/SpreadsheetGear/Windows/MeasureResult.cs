namespace SpreadsheetGear.Windows
{
	internal struct MeasureResult
	{
		internal float Width;
		internal float Height;
		internal float Baseline;
#if SPREADSHEETGEAR_INTERNALS
		internal 盰 Tag;
#endif
	}
}
