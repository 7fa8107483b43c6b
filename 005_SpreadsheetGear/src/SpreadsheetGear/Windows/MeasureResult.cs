namespace SpreadsheetGear.Windows
{
	internal struct MeasureResult
	{
		internal float Width;
		internal float Height;
		internal float Baseline;
		internal 盰 Tag;
	}
}
