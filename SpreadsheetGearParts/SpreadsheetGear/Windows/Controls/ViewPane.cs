/*
 * Refreshes one active pane's region of a shared cell buffer after the view scrolls. The owner is
 * prepared first, then cells still visible are copied to their new place and newly exposed strips
 * are added to the dirty region for repainting. Frozen header rows and columns stay put while the
 * rest moves by the row and column shift.
 */
using System.Threading.Tasks;

namespace SpreadsheetGear.Windows.Controls;

internal abstract partial class ViewPane : Ui.Element, IPane
{
	internal async Task UpdateAsync(UpdateContext context, UpdateReason reason, CellBuffer buffer, DirtyRegion dirty)
	{
		if (!IsActive())
			return;

		await UiTask.Run(context, GetOwner().PrepareAsync(context, reason));

		int sourceRow = GetScrollRow(false);
		int sourceColumn = GetScrollColumn(false);
		if (GetPaneKind() != PaneKind.Frozen)
			CopyBlock(buffer, sourceRow, sourceColumn, Top(), Left(), RowCount(), ColumnCount());

		var layout = GetLayout();
		var window = new BufferWindow(sourceRow, sourceColumn, layout.ViewRow(), layout.ViewColumn());

		// Header extent is one more than the frozen count when any are frozen, else zero; columns
		// follow the same rule.
		int headerRows = layout.FrozenRows();
		if (headerRows != 0)
			headerRows++;
		int headerColumns = layout.FrozenColumns();
		if (headerColumns != 0)
			headerColumns++;

		int rowShift = RowShift();
		int columnShift = ColumnShift();
		int insertedRows = 0;
		int insertedColumns = 0;
		int rows = RowCount();
		int columns = ColumnCount();

		// A positive shift marks that many rows just below the header dirty and counts them as
		// inserted; e.g. shift 2 with one frozen row dirties rows Top+2 to Top+3.
		if (rowShift > 0)
		{
			dirty.Add(Top() + headerRows, Left(), Top() + headerRows + rowShift - 1, Left() + columns - 1);
			insertedRows = rowShift;
			rowShift = 0;
		}
		if (columnShift > 0)
		{
			dirty.Add(Top(), Left() + headerColumns, Top() + rows - 1, Left() + headerColumns + columnShift - 1);
			insertedColumns = columnShift;
			columnShift = 0;
		}

		// A negative shift becomes a positive count of rows or columns moving off.
		rowShift = -rowShift;
		columnShift = -columnShift;

		// E.g. window offset 20, no inserted rows and shift -3 keep 17, so of 20 pane rows the
		// last 3 are marked dirty and trimmed.
		int keptRows = window.RowOffset() + insertedRows - rowShift;
		int keptColumns = window.ColumnOffset() + insertedColumns - columnShift;
		int extraRows = rows - keptRows;
		int extraColumns = columns - keptColumns;

		if (extraColumns > 0)
		{
			dirty.Add(Top(), Left() + keptColumns, Top() + rows - 1, Left() + keptColumns + extraColumns - 1);
			columns -= extraColumns;
		}
		// Rows are trimmed only while columns remain after the column trim.
		if (extraRows > 0 && columns > 0)
		{
			dirty.Add(Top() + keptRows, Left(), Top() + keptRows + extraRows - 1, Left() + columns - 1);
			rows -= extraRows;
		}

		// Headers copy unshifted; the body source is offset by the frozen count plus the shift and
		// lands after any inserted strip, needing four blocks when both axes move.
		if ((rowShift | insertedRows) != 0)
		{
			if ((columnShift | insertedColumns) != 0)
			{
				CopyBlock(buffer, window.OriginRow(), window.OriginColumn(), Top(), Left(), headerRows, headerColumns);
				CopyBlock(buffer, window.OriginRow(), window.OriginColumn() + layout.FrozenColumns() + columnShift, Top(), Left() + headerColumns + insertedColumns, headerRows, columns - headerColumns - insertedColumns);
				CopyBlock(buffer, window.OriginRow() + layout.FrozenRows() + rowShift, window.OriginColumn(), Top() + headerRows + insertedRows, Left(), rows - headerRows - insertedRows, headerColumns);
				CopyBlock(buffer, window.OriginRow() + layout.FrozenRows() + rowShift, window.OriginColumn() + layout.FrozenColumns() + columnShift, Top() + headerRows + insertedRows, Left() + headerColumns + insertedColumns, rows - headerRows - insertedRows, columns - headerColumns - insertedColumns);
			}
			else
			{
				CopyBlock(buffer, window.OriginRow(), window.OriginColumn(), Top(), Left(), headerRows, columns);
				CopyBlock(buffer, window.OriginRow() + layout.FrozenRows() + rowShift, window.OriginColumn(), Top() + headerRows + insertedRows, Left(), rows - headerRows - insertedRows, columns);
			}
		}
		else if ((columnShift | insertedColumns) != 0)
		{
			CopyBlock(buffer, window.OriginRow(), window.OriginColumn(), Top(), Left(), rows, headerColumns);
			CopyBlock(buffer, window.OriginRow(), window.OriginColumn() + layout.FrozenColumns() + columnShift, Top(), Left() + headerColumns + insertedColumns, rows, columns - headerColumns - insertedColumns);
		}
		else
		{
			CopyBlock(buffer, window.OriginRow(), window.OriginColumn(), Top(), Left(), rows, columns);
		}
	}
}
