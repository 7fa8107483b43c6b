/*
 * View host contract tied to an IWorkbookControl through Attach and Detach. It exposes the active
 * workbook set, workbook, sheet, cell and selections, plus invalidation, status, caption, tips,
 * input handling and Close.
 */
using System.Collections.Generic;
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Windows
{
	internal interface IWorkbookViewHost : 쭱, 쪧, 짝
	{
		IRange ActiveCell { get; }
		ISheet ActiveSheet { get; }
		ⲱ Layout { get; }
		IWorkbookContext Context { get; }
		IWorkbook ActiveWorkbook { get; }
		IWorkbookControl WorkbookControl { get; }
		IWorkbookSet ActiveWorkbookSet { get; }
		IWorksheet ActiveWorksheet { get; }
		촅 Settings { get; set; }
		IDialogService Dialogs { get; }
		IRange RangeSelection { get; }
		IShapeRange ShapeSelection { get; }
		滹 State { get; }
		䔧 Options { get; set; }
		void Attach(IWorkbookControl control);
		void Detach();
		void Activate();
		List<IWorkbookContext> GetContexts();
		/// <summary>
		/// Takes a RefreshLevel, one of four ordered values from None (0) to Third (3).
		/// </summary>
		void Update(RefreshLevel level);
		void Invalidate();
		void SetStatus(string text);
		void SetCaption(string text);
		void Refresh();
		/// <summary>
		/// Invalidates a block given by its top-left row and column and its row and column counts.
		/// InvalidateAll and Invalidate take no area.
		/// </summary>
		void InvalidateRange(int row, int column, int rowCount, int columnCount);
		void InvalidateAll();
		void ShowTip(string text);
		void OnInput(object sender, 킒 e);
		void Close();
	}
}
