/*
 * Arranges up to 64 colors in a grid of at most four columns and supplies the cell list, positions
 * and overall size to the base layout. Colors come from a list the control sets, with red, green
 * and blue as the fallback when none was set. When an attached worksheet has a workbook set, the
 * renderer is taken from the metrics for that worksheet instead of the base default.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SpreadsheetGear;

internal class ColorGalleryLayout:GridLayoutBase<ColorGalleryCell>
{
internal ColorGalleryLayout(GridLayoutBase<ColorGalleryCell>.GalleryContext context):base(context)
{
}
internal int GetColumnCount()
{
// For example, 3 items give 3 columns and 10 items give 4.
return Math.Min(GetItemCount(), MaxColumns);
}
internal int GetItemCount()
{
// Caps the count, so a list of 70 colors yields 64 items and only the first 64 get cells.
return Math.Min(GetColors().Count, MaxItems);
}
internal List<쥸> GetColors()
{
if (colors == null)
{
// The default list is built on first read and then stored, so later reads return that same list.
colors = new List<쥸>(3);
colors.Add(new 쥸(Colors.Red));
colors.Add(new 쥸(Colors.Green));
colors.Add(new 쥸(Colors.Blue));
}
return colors;
}
internal void SetColors(List<쥸> colors)
{
this.colors = colors;
base.솔();
}
internal int GetRowCount()
{
int itemCount = GetItemCount();
int columnCount = GetColumnCount();
// An empty color list gives zero columns; returning here avoids dividing by zero.
if (columnCount == 0)
{
return 0;
}
// Ceiling division: 10 items over 4 columns give 2 full rows plus a partial one, so 3 rows.
int rowCount = itemCount / columnCount;
if (itemCount % columnCount > 0)
{
rowCount++;
}
return rowCount;
}
internal IWorksheet GetWorksheet()
{
return worksheet;
}
internal void SetWorksheet(IWorksheet worksheet)
{
this.worksheet = worksheet;
}
internal override 燏 様(Graphics graphics, 脟 metrics)
{
if (GetWorksheet() != null && ((ISheet) GetWorksheet()).WorkbookSet != null)
{
return metrics.샊(graphics, GetWorksheet());
}
return base.様(graphics, metrics);
}
internal override List<ColorGalleryCell> 樽()
{
List<ColorGalleryCell> cells = new List<ColorGalleryCell>(GetItemCount());
for (int index = 0; index < GetItemCount(); index++)
{
cells.Add(new ColorGalleryCell(this, index, GetColors()[index]));
}
return cells;
}
internal override Size 檢(脟 metrics)
{
int margin = metrics.쒼();
int cellWidth = metrics.쑗();
int cellHeight = metrics.쏲();
int x = margin;
int y = margin;
int column = 0;
int columns = GetColumnCount();
// Cells are placed left to right from the margin and wrap to a new row once the column count is
// reached.
for (int index = 0; index < 쌨(); index++)
{
싃()[index].샊(new Rectangle(x, y, cellWidth, cellHeight));
x += cellWidth;
column++;
if (column >= columns)
{
column = 0;
x = margin;
y += cellHeight;
}
}
// For example, margin 2, 20x20 cells and 10 items give 4*20+4 = 84 wide and 3*20+4 = 64 high.
return new Size(cellWidth * GetColumnCount() + margin * 2, cellHeight * GetRowCount() + margin * 2);
}
internal override int 欇(int index, bool extend, bool wrap)
{
			index = 膄.샊(index, GetRowCount(), GetColumnCount(), extend, wrap);
			int last = GetItemCount() - 1;
// The index returned above can lie past the last item, such as in a partial last row; it then goes
// to 0 when wrapping or is clamped to the last item otherwise.
if (index > last)
{
index = (wrap ? 0 : last);
}
return index;
}
private List<쥸> colors;
private const int MaxColumns=4;
private const int MaxItems=64;
private IWorksheet worksheet;
}
