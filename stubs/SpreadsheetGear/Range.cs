/*
 * Stand-in for the SpreadsheetGear component: a rectangle of cells on a worksheet, with the members
 * the add-in calls. Reading a member gives the top-left cell's state; setting it sets every cell.
 * Enumerating gives the cells (or, from Rows and Columns, the rows or columns).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NPOI.SS.UserModel;

namespace SpreadsheetGear
{
    internal class Range : IRange, IFont, IInterior, IBorders, IValidation, IFormatConditions
    {
        private readonly Worksheet ws;
        private readonly int r1, c1, r2, c2;
        private readonly char kind; // 'c' cells, 'r' rows, 'k' columns

        public Range(Worksheet ws, int r1, int c1, int r2, int c2, char kind = 'c')
        {
            this.ws = ws;
            this.r1 = r1;
            this.c1 = c1;
            this.r2 = r2;
            this.c2 = c2;
            this.kind = kind;
        }

        private Cell First => ws.Get(r1, c1, false) ?? new Cell();

        private IEnumerable<Cell> All => from r in Enumerable.Range(r1, r2 - r1 + 1)
                                         from c in Enumerable.Range(c1, c2 - c1 + 1)
                                         select ws.Get(r, c, true);

        private IEnumerable<KeyValuePair<(int Row, int Col), Cell>> Stored =>
            ws.Data.Where(p => p.Key.Row >= r1 && p.Key.Row <= r2 && p.Key.Col >= c1 && p.Key.Col <= c2).ToList();

        public IRange this[int row, int column] =>
            kind == 'k' ? new Range(ws, r1, c1 + column, r2, c1 + column)
            : kind == 'r' ? new Range(ws, r1 + row, c1, r1 + row, c2)
            : new Range(ws, r1 + row, c1 + column, r1 + row, c1 + column);

        public IRange this[int row1, int column1, int row2, int column2] => new Range(ws, r1 + row1, c1 + column1, r1 + row2, c1 + column2);

        public IRange this[string address]
        {
            get
            {
                var ends = address.Replace("$", "").Split(':').Select(a => new NPOI.SS.Util.CellReference(a)).ToArray();
                return this[ends[0].Row, ends[0].Col, ends.Last().Row, ends.Last().Col];
            }
        }

        public IRange Cells => new Range(ws, r1, c1, r2, c2);
        public IRange Rows => new Range(ws, r1, c1, r2, c2, 'r');
        public IRange Columns => new Range(ws, r1, c1, r2, c2, 'k');
        public IRange EntireColumn => new Range(ws, 0, c1, SpreadsheetGear.Worksheet.MaxRow, c2);
        public IWorksheet Worksheet => ws;
        public int Row => r1;
        public int Column => c1;
        public int RowCount => r2 - r1 + 1;
        public int ColumnCount => c2 - c1 + 1;
        public long CellCount => (long)RowCount * ColumnCount;
        public double Width => Enumerable.Range(c1, ColumnCount).Sum(c => ws.Widths.TryGetValue(c, out var w) ? w : SpreadsheetGear.Worksheet.DefaultWidth);
        public double RowHeight => ws.Heights.TryGetValue(r1, out var h) ? h : SpreadsheetGear.Worksheet.DefaultHeight;
        public HAlign HorizontalAlignment => First.HAlign;
        public VAlign VerticalAlignment => First.VAlign;

        public IRange MergeArea
        {
            get
            {
                var m = ws.Merges.FirstOrDefault(a => r1 >= a[0] && r1 <= a[2] && c1 >= a[1] && c1 <= a[3]);
                return m == null ? new Range(ws, r1, c1, r1, c1) : new Range(ws, m[0], m[1], m[2], m[3]);
            }
        }

        public object Value
        {
            get => First.Value;
            set
            {
                foreach (var cell in All)
                {
                    cell.Value = value;
                    cell.Cached = null;
                }
            }
        }

        public string Text
        {
            get
            {
                var cell = First;
                var v = cell.Cached ?? cell.Value;
                if (v is double d && cell.NumberFormat != "@")
                    return new DataFormatter(ws.Book.Set.Culture).FormatRawCellContents(d, -1, cell.NumberFormat);
                if (v is bool b)
                    return b ? "TRUE" : "FALSE";
                return Convert.ToString(v, ws.Book.Set.Culture);
            }
        }

        public string NumberFormat
        {
            get => First.NumberFormat;
            set { foreach (var cell in All) cell.NumberFormat = value; }
        }

        public IFont Font => this;
        public IInterior Interior => this;
        public IBorders Borders => this;
        public IValidation Validation => this;

        bool IFont.Bold { get => First.Bold; set { foreach (var c in All) c.Bold = value; } }
        bool IFont.Italic { get => First.Italic; set { foreach (var c in All) c.Italic = value; } }
        double IFont.Size { get => First.Size; set { foreach (var c in All) c.Size = value; } }
        string IFont.Name { get => First.FontName; set { foreach (var c in All) c.FontName = value; } }
        Color IFont.Color { get => First.FontColor; set { foreach (var c in All) c.FontColor = value; } }
        Color IInterior.Color { get => First.Interior; set { foreach (var c in All) c.Interior = value; } }

        // -4142 is the colour index of a missing border; 0 stands for a border of any colour.
        IBorder IBorders.this[BordersIndex index] => new Border(First.Borders[(int)index] ? 0 : -4142);

        bool IValidation.ShowError { get => First.ShowError; set { foreach (var c in All) c.ShowError = value; } }

        /// <summary>
        /// Only formula1 is kept, as each cell's list of allowed values; the type, alert style,
        /// operator and formula2 are ignored. SpreadsheetGear adds a rule of the given type and
        /// operator.
        /// </summary>
        void IValidation.Add(ValidationType type, ValidationAlertStyle alertStyle, ValidationOperator type2, string formula1, string formula2)
        {
            foreach (var c in All)
                c.ValidationList = formula1;
        }

        // Conditional formats are not kept.
        public bool FormatConditionsDefined => false;
        public IFormatConditions FormatConditions => this;
        int IFormatConditions.Count => 0;
        IFormatCondition IFormatConditions.this[int index] => throw new ArgumentOutOfRangeException(nameof(index));

        public IRange Offset(int rowOffset, int columnOffset) => new Range(ws, r1 + rowOffset, c1 + columnOffset, r2 + rowOffset, c2 + columnOffset);

        /// <summary>
        /// lookIn, lookAt, searchOrder and searchDirection are ignored. Here the whole stored value
        /// is matched as text, going row by row after the given cell and wrapping to the first
        /// match. SpreadsheetGear honours each argument, for example matching part of a cell when
        /// lookAt is Part.
        /// </summary>
        public IRange Find(object what, IRange after, FindLookIn lookIn, LookAt lookAt, SearchOrder searchOrder, SearchDirection searchDirection, bool matchCase)
        {
            var text = Convert.ToString(what);
            var found = Stored.Where(p => string.Equals(Convert.ToString(p.Value.Value), text, matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase))
                .Select(p => p.Key).OrderBy(k => k.Row).ThenBy(k => k.Col).ToList();
            if (found.Count == 0)
                return null;
            var next = found.Where(k => k.Row > after.Row || (k.Row == after.Row && k.Col > after.Column)).ToList();
            var key = next.Count > 0 ? next[0] : found[0];
            return new Range(ws, key.Row, key.Col, key.Row, key.Col);
        }

        // Inserts or deletes whole columns: the add-in calls these on EntireColumn only.
        public void Insert() => ws.ShiftColumns(c1, ColumnCount);

        public void Delete() => ws.ShiftColumns(c1, -ColumnCount);

        /// <summary>
        /// Only cells holding stored data are copied, so destination cells under empty source cells
        /// keep their contents, and merges are not copied. SpreadsheetGear's copy overwrites the
        /// whole destination block.
        /// </summary>
        public void Copy(IRange destination)
        {
            foreach (var p in Stored)
                ws.Data[(destination.Row + p.Key.Row - r1, destination.Column + p.Key.Col - c1)] = p.Value.Clone();
        }

        public void Select() => ws.Selection = new Range(ws, r1, c1, r2, c2);

        public void Clear()
        {
            foreach (var p in Stored)
                ws.Data.Remove(p.Key);
            ws.Merges.RemoveAll(m => m[0] >= r1 && m[2] <= r2 && m[1] >= c1 && m[3] <= c2);
        }

        public void AutoFilter() => ws.Filter = new Range(ws, r1, c1, r2, c2);

        // Sets each column's width (points) from its longest text: about 6 points a character.
        public void AutoFit()
        {
            foreach (var col in Stored.GroupBy(p => p.Key.Col))
                ws.Widths[col.Key] = 6 + 6 * col.Max(p => new Range(ws, p.Key.Row, p.Key.Col, p.Key.Row, p.Key.Col).Text.Length);
        }

        public IEnumerator GetEnumerator()
        {
            if (kind == 'r')
                return Enumerable.Range(0, RowCount).Select(r => this[r, 0]).GetEnumerator();
            if (kind == 'k')
                return Enumerable.Range(0, ColumnCount).Select(c => this[0, c]).GetEnumerator();
            return (from r in Enumerable.Range(r1, RowCount)
                    from c in Enumerable.Range(c1, ColumnCount)
                    select new Range(ws, r, c, r, c)).GetEnumerator();
        }

        private class Border : IBorder
        {
            public Border(int colorIndex)
            {
                ColorIndex = colorIndex;
            }

            public int ColorIndex { get; }
        }
    }
}
