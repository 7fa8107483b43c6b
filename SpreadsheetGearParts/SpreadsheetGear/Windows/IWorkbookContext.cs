using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Windows
{
	internal interface IWorkbookContext
	{
		IRange ActiveCell { get; }
		ISheet ActiveSheet { get; }
		IWorkbook ActiveWorkbook { get; }
		IWorksheet ActiveWorksheet { get; }
		IRange RangeSelection { get; }
		IShapeRange ShapeSelection { get; }
		string Text { get; set; }
		bool IsActive { get; }
#if SPREADSHEETGEAR_INTERNALS
		IWorkbookControl WorkbookControl { get; }
#endif
		void Activate();
		void Deactivate();
		void Dispose();
	}
}
