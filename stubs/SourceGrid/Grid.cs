/*
 * Stand-in for SourceGrid: a cell grid drawn by a Windows Forms DataGridView. Each cell holds a
 * value (or reads and writes it through an IValueModel), a view (colours, font) and an editor; a
 * cell without an editor is read-only. An edit is converted to the editor's value type and refused
 * when that fails; a combo box editor offers its values as the user types. The first FixedRows
 * rows and FixedColumns columns stay in place while the rest scrolls. Column spans are not drawn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SourceGrid.Cells;
using SourceGrid.Cells.Virtual;

namespace SourceGrid
{
    [Flags]
    public enum ClipboardMode
    {
        None = 0,
        Copy = 1,
        Cut = 2,
        Paste = 4,
        Delete = 8,
        All = Copy | Cut | Paste | Delete
    }

    public enum CellOptimizeMode
    {
        Both,
        ForRows,
        ForColumns
    }

    public enum GridSelectionMode
    {
        Cell,
        Row,
        Column
    }

    [Flags]
    public enum EditableMode
    {
        None = 0,
        DoubleClick = 1,
        F2Key = 2,
        SingleClick = 4,
        AnyKey = 8,
        Focus = 16,
        Default = DoubleClick | F2Key | AnyKey
    }

    public struct Position
    {
        public Position(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; private set; }

        public int Column { get; private set; }
    }

    public struct Range
    {
        public Range(Position start, Position end)
        {
            Start = start;
            End = end;
        }

        public Position Start { get; private set; }

        public Position End { get; private set; }

        public int RowsCount
        {
            get { return End.Row - Start.Row + 1; }
        }

        public int ColumnsCount
        {
            get { return End.Column - Start.Column + 1; }
        }
    }

    /// <summary>A set of cell ranges.</summary>
    public class RangeRegion : IEnumerable<Range>
    {
        private readonly List<Range> _ranges = new List<Range>();

        public RangeRegion()
        {
        }

        public RangeRegion(Position position)
        {
            _ranges.Add(new Range(position, position));
        }

        internal RangeRegion(IEnumerable<Range> ranges)
        {
            _ranges.AddRange(ranges);
        }

        public int Count
        {
            get { return _ranges.Count; }
        }

        public IEnumerator<Range> GetEnumerator()
        {
            return _ranges.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>What a value model is told about the cell it serves.</summary>
    public struct CellContext
    {
        public CellContext(Grid grid, Position position, ICell cell)
        {
            Grid = grid;
            Position = position;
            Cell = cell;
        }

        public Grid Grid { get; private set; }

        public Position Position { get; private set; }

        public ICell Cell { get; private set; }
    }

    public class ColumnInfo
    {
        private readonly DataGridViewColumn _column;

        internal ColumnInfo(DataGridViewColumn column)
        {
            _column = column;
        }

        public int MinimalWidth
        {
            get { return _column.MinimumWidth; }
            set { _column.MinimumWidth = Math.Max(value, 2); }
        }

        public int Width
        {
            get { return _column.Width; }
            set { _column.Width = value; }
        }
    }

    public class ColumnInfoCollection
    {
        private readonly DataGridView _view;

        internal ColumnInfoCollection(DataGridView view)
        {
            _view = view;
        }

        public int Count
        {
            get { return _view.Columns.Count; }
        }

        public ColumnInfo this[int index]
        {
            get { return new ColumnInfo(_view.Columns[index]); }
        }
    }

    public class Selection
    {
        private readonly DataGridView _view;

        internal Selection(DataGridView view)
        {
            _view = view;
        }

        /// <summary>One range per selected cell.</summary>
        public RangeRegion GetSelectionRegion()
        {
            var ranges = new List<Range>();
            foreach (DataGridViewCell cell in _view.SelectedCells)
            {
                var position = new Position(cell.RowIndex, cell.ColumnIndex);
                ranges.Add(new Range(position, position));
            }
            return new RangeRegion(ranges);
        }
    }

    public class Grid : UserControl
    {
        private readonly DataGridView _view = new DataGridView();
        private ICell[,] _cells = new ICell[0, 0];
        private int _fixedRows;
        private int _fixedColumns;
        private bool _showing;

        public Grid()
        {
            _view.Dock = DockStyle.Fill;
            _view.AllowUserToAddRows = false;
            _view.AllowUserToDeleteRows = false;
            _view.AllowUserToResizeRows = false;
            _view.RowHeadersVisible = false;
            _view.ColumnHeadersVisible = false;
            _view.MultiSelect = true;
            _view.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            _view.CellBeginEdit += View_CellBeginEdit;
            _view.CellParsing += View_CellParsing;
            _view.CellValueChanged += View_CellValueChanged;
            _view.EditingControlShowing += View_EditingControlShowing;
            _view.PreviewKeyDown += (s, e) => OnPreviewKeyDown(e);
            Controls.Add(_view);
            Columns = new ColumnInfoCollection(_view);
            Selection = new Selection(_view);
        }

        [Browsable(false)]
        public ColumnInfoCollection Columns { get; private set; }

        [Browsable(false)]
        public Selection Selection { get; private set; }

        /// <summary>
        /// Only PerformPaste reads this, and only its Paste flag; Copy, Cut and Delete get no key
        /// handling here. SourceGrid's grid binds those clipboard actions to the keyboard.
        /// </summary>
        public ClipboardMode ClipboardMode { get; set; }

        /// <summary>
        /// This value is only stored. Redim makes every column not sortable, so the grid never
        /// sorts, unlike SourceGrid, which sorts on a header click when this is on.
        /// </summary>
        public bool EnableSort { get; set; }

        public CellOptimizeMode OptimizeMode { get; set; }

        public string ToolTipText { get; set; }

        public GridSelectionMode SelectionMode
        {
            get
            {
                return _view.SelectionMode == DataGridViewSelectionMode.FullRowSelect ? GridSelectionMode.Row
                    : _view.SelectionMode == DataGridViewSelectionMode.FullColumnSelect ? GridSelectionMode.Column : GridSelectionMode.Cell;
            }
            set
            {
                _view.SelectionMode = value == GridSelectionMode.Row ? DataGridViewSelectionMode.FullRowSelect
                    : value == GridSelectionMode.Column ? DataGridViewSelectionMode.FullColumnSelect : DataGridViewSelectionMode.CellSelect;
            }
        }

        public int FixedRows
        {
            get { return _fixedRows; }
            set
            {
                _fixedRows = value;
                Freeze();
            }
        }

        public int FixedColumns
        {
            get { return _fixedColumns; }
            set
            {
                _fixedColumns = value;
                Freeze();
            }
        }

        public int RowsCount
        {
            get { return _cells.GetLength(0); }
        }

        public int ColumnsCount
        {
            get { return _cells.GetLength(1); }
        }

        public ICell this[int row, int column]
        {
            get { return _cells[row, column]; }
            set
            {
                _cells[row, column] = value;
                (value as CellVirtual)?.Bind(this, new Position(row, column));
                ShowCell(row, column);
            }
        }

        /// <summary>Gives the grid this many rows and columns, keeping the cells that still fit.</summary>
        public void Redim(int rows, int columns)
        {
            var cells = new ICell[rows, columns];
            for (int r = 0; r < Math.Min(rows, RowsCount); r++)
            {
                for (int c = 0; c < Math.Min(columns, ColumnsCount); c++)
                {
                    cells[r, c] = _cells[r, c];
                }
            }
            _cells = cells;
            _view.Rows.Clear();
            _view.ColumnCount = columns;
            foreach (DataGridViewColumn column in _view.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            _view.RowCount = rows;
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < columns; c++)
                {
                    ShowCell(r, c);
                }
            }
            Freeze();
        }

        public void AutoSizeCells()
        {
            _view.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            _view.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);
        }

        public void RecalcCustomScrollBars()
        {
            _view.PerformLayout();
        }

        /// <summary>Puts the clipboard's text, tab and line separated, into the region's cells from its start.</summary>
        public void PerformPaste(RangeRegion region)
        {
            if ((ClipboardMode & ClipboardMode.Paste) == 0 || !Clipboard.ContainsText())
            {
                return;
            }
            var lines = Clipboard.GetText().TrimEnd('\r', '\n').Split('\n');
            foreach (var range in region)
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    var values = lines[i].TrimEnd('\r').Split('\t');
                    for (int j = 0; j < values.Length; j++)
                    {
                        int row = range.Start.Row + i, column = range.Start.Column + j;
                        if (row < RowsCount && column < ColumnsCount && _cells[row, column] != null && _cells[row, column].Editor != null)
                        {
                            object value;
                            if (_cells[row, column].Editor.TryConvert(values[j], out value))
                            {
                                _cells[row, column].Value = value;
                                ShowCell(row, column);
                            }
                        }
                    }
                }
            }
        }

        internal void ShowCell(int row, int column)
        {
            if (row >= _view.RowCount || column >= _view.ColumnCount)
            {
                return;
            }
            var cell = _cells[row, column];
            var view = _view.Rows[row].Cells[column];
            _showing = true;
            view.Value = (cell as CellVirtual)?.DisplayText;
            view.ReadOnly = cell == null || cell.Editor == null;
            var style = cell?.View;
            view.Style.BackColor = style != null && !style.BackColor.IsEmpty ? style.BackColor : Color.Empty;
            view.Style.ForeColor = style != null && !style.ForeColor.IsEmpty ? style.ForeColor : Color.Empty;
            view.Style.Font = style?.Font;
            _showing = false;
        }

        private void Freeze()
        {
            for (int r = 0; r < _view.RowCount; r++)
            {
                _view.Rows[r].Frozen = r < _fixedRows;
            }
            for (int c = 0; c < _view.ColumnCount; c++)
            {
                _view.Columns[c].Frozen = c < _fixedColumns;
            }
        }

        private ICell CellAt(int row, int column)
        {
            return row >= 0 && column >= 0 && row < RowsCount && column < ColumnsCount ? _cells[row, column] : null;
        }

        private void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var cell = CellAt(e.RowIndex, e.ColumnIndex);
            e.Cancel = cell == null || cell.Editor == null;
        }

        private void View_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            var cell = CellAt(e.RowIndex, e.ColumnIndex);
            object value;
            if (cell != null && cell.Editor != null && cell.Editor.TryConvert(Convert.ToString(e.Value), out value))
            {
                cell.Value = value;
            }
            e.Value = (cell as CellVirtual)?.DisplayText;
            e.ParsingApplied = true;
        }

        private void View_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!_showing)
            {
                BeginInvoke((Action)(() => ShowCell(e.RowIndex, e.ColumnIndex)));
            }
        }

        private void View_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var cell = CellAt(_view.CurrentCell.RowIndex, _view.CurrentCell.ColumnIndex);
            if (e.Control is System.Windows.Forms.TextBox box)
            {
                var values = (cell?.Editor as Cells.Editors.ComboBox)?.Control.Items.Cast<object>().Select(Convert.ToString).ToArray();
                box.AutoCompleteMode = values != null ? AutoCompleteMode.SuggestAppend : AutoCompleteMode.None;
                if (values != null)
                {
                    var source = new AutoCompleteStringCollection();
                    source.AddRange(values);
                    box.AutoCompleteCustomSource = source;
                    box.AutoCompleteSource = AutoCompleteSource.CustomSource;
                }
            }
        }
    }
}
