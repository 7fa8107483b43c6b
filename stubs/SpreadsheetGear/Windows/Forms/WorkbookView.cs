/*
 * Stand-in for the SpreadsheetGear component's WorkbookView: a Windows Forms grid (a DataGridView in
 * virtual mode) that shows and edits the active worksheet of its workbook, with a strip of sheet tabs
 * below it. Changes made to the workbook in code show once the view's lock is released.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    public class WorkbookView : UserControl
    {
        private readonly DataGridView grid = new DataGridView();
        private readonly ToolStrip tabs = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden };
        private IWorkbook book;
        private IWorkbookSet locked;
        private int lockCount;
        private bool refreshing;

        public WorkbookView()
        {
            grid.Dock = DockStyle.Fill;
            grid.VirtualMode = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.CellValueNeeded += (s, e) => e.Value = ActiveWorksheet.Cells[e.RowIndex, e.ColumnIndex].Text;
            grid.CellValuePushed += (s, e) => Edit(ActiveWorksheet.Cells[e.RowIndex, e.ColumnIndex], e.Value as string);
            grid.CellFormatting += OnCellFormatting;
            grid.RowPostPaint += (s, e) => e.Graphics.DrawString((e.RowIndex + 1).ToString(), grid.Font, Brushes.Black, e.RowBounds.Left + 16, e.RowBounds.Top + 4);
            grid.SelectionChanged += OnSelectionChanged;
            grid.HandleCreated += (s, e) => BeginInvoke((Action)RefreshView); // the new grid has selected its first cell
            Controls.Add(grid);
            Controls.Add(tabs);
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.Add("Clear Contents", null, (s, e) => { RangeSelection.Clear(); RefreshView(); });
            grid.ContextMenuStrip = ContextMenuStrip;
            ActiveWorkbook = Factory.GetWorkbook();
        }

        public IWorkbook ActiveWorkbook
        {
            get => book;
            set
            {
                book = value;
                RefreshView();
            }
        }

        public IWorksheet ActiveWorksheet => book.ActiveWorksheet;

        public IRange RangeSelection => ActiveWorksheet.WindowInfo.RangeSelection;

        public FormulaBar FormulaBar { get; set; }

        public string WorkbookSetState { get; set; }

        public void GetLock()
        {
            if (lockCount++ == 0)
            {
                locked = book.WorkbookSet;
                locked.GetLock();
            }
        }

        public void ReleaseLock()
        {
            if (lockCount > 0 && --lockCount == 0)
            {
                locked.ReleaseLock();
                RefreshView();
            }
        }

        public void EndEdit() => grid.EndEdit();

        // Text typed in a cell: a number unless the cell's format is text ("@").
        private void Edit(IRange cell, string text)
        {
            var culture = ((WorkbookSet)book.WorkbookSet).Culture;
            // Only plain numbers are recognised here, and any other entry, including dates,
            // percentages and TRUE or FALSE, is stored as text. SpreadsheetGear's view reads typed
            // entries as Excel does.
            if (cell.NumberFormat != "@" && double.TryParse(text, System.Globalization.NumberStyles.Float, culture, out var number))
                cell.Value = number;
            else
                cell.Value = string.IsNullOrEmpty(text) ? null : text;
        }

        /// <summary>
        /// Shows only the fill, the font colour, bold and italic. The font size and name,
        /// alignment, borders and merged cells are not drawn, unlike SpreadsheetGear's view, which
        /// draws them.
        /// </summary>
        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var cell = ActiveWorksheet.Cells[e.RowIndex, e.ColumnIndex];
            var back = cell.Interior.Color;
            var fore = cell.Font.Color;
            if (back.A != 0)
                e.CellStyle.BackColor = System.Drawing.Color.FromArgb(back.R, back.G, back.B);
            e.CellStyle.ForeColor = System.Drawing.Color.FromArgb(fore.R, fore.G, fore.B);
            if (cell.Font.Bold || cell.Font.Italic)
                e.CellStyle.Font = new Font(grid.Font, (cell.Font.Bold ? FontStyle.Bold : 0) | (cell.Font.Italic ? FontStyle.Italic : 0));
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            var cells = grid.SelectedCells.Cast<DataGridViewCell>().ToList();
            if (refreshing || !grid.Focused || cells.Count == 0)
                return;
            ActiveWorksheet.Cells[cells.Min(c => c.RowIndex), cells.Min(c => c.ColumnIndex), cells.Max(c => c.RowIndex), cells.Max(c => c.ColumnIndex)].Select();
        }

        // Sizes the grid to the used range (and some spare rows and columns), then shows the selection.
        private void RefreshView()
        {
            if (lockCount > 0 || book == null)
                return;
            refreshing = true;
            var sheet = ActiveWorksheet;
            var used = sheet.UsedRange;
            grid.RowCount = 0;
            grid.ColumnCount = Math.Max(26, used.Column + used.ColumnCount + 5);
            grid.RowCount = Math.Max(100, used.Row + used.RowCount + 20);
            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.HeaderText = NPOI.SS.Util.CellReference.ConvertNumToColString(column.Index);
                column.Width = (int)(sheet.Cells[0, column.Index].Width * 96 / 72);
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            tabs.Items.Clear();
            foreach (IWorksheet ws in book.Worksheets)
            {
                var tab = new ToolStripButton(ws.Name) { Checked = ws == sheet };
                tab.Click += (s, e) => { ws.Select(); RefreshView(); };
                tabs.Items.Add(tab);
            }
            var sel = sheet.WindowInfo.RangeSelection;
            grid.ClearSelection();
            if (sel.Row < grid.RowCount && sel.Column < grid.ColumnCount)
                grid.CurrentCell = grid[sel.Column, sel.Row];
            for (int r = sel.Row; r < Math.Min(grid.RowCount, sel.Row + sel.RowCount); r++)
                for (int c = sel.Column; c < Math.Min(grid.ColumnCount, sel.Column + sel.ColumnCount); c++)
                    grid[c, r].Selected = true;
            grid.Invalidate();
            refreshing = false;
        }
    }

    // Stand-in for the component's formula bar: the add-in's forms only set WorkbookView.FormulaBar to null.
    public class FormulaBar : UserControl
    {
    }
}
