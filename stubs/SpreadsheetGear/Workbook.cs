/*
 * Stand-in for the SpreadsheetGear component: workbook sets, workbooks and worksheets kept in memory.
 * A worksheet keeps only the cells that were written or formatted. Files are read and written by
 * XlsFile (through NPOI). Formulas are kept as their text ("=A1*2") and are not computed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace SpreadsheetGear
{
    public static class Factory
    {
        public static IWorkbookSet GetWorkbookSet() => new WorkbookSet(CultureInfo.CurrentCulture);

        public static IWorkbookSet GetWorkbookSet(CultureInfo culture) => new WorkbookSet(culture);

        public static IWorkbook GetWorkbook() => GetWorkbookSet().Workbooks.Add();

        public static IWorkbook GetWorkbook(string fileName) => GetWorkbookSet().Workbooks.Open(fileName);
    }

    internal class WorkbookSet : IWorkbookSet, IWorkbooks
    {
        internal readonly List<Workbook> Books = new List<Workbook>();

        public WorkbookSet(CultureInfo culture)
        {
            Culture = culture;
        }

        public CultureInfo Culture { get; }

        public IWorkbooks Workbooks => this;

        public string Experimental { set { } }

        public void GetLock() => Monitor.Enter(this);

        public void ReleaseLock()
        {
            if (Monitor.IsEntered(this))
                Monitor.Exit(this);
        }

        public IWorkbook Add()
        {
            var book = new Workbook(this, "Book" + (Books.Count + 1));
            book.AddSheet();
            Books.Add(book);
            return book;
        }

        public IWorkbook Open(string fileName)
        {
            var book = new Workbook(this, fileName);
            XlsFile.Read(book, fileName);
            Books.Add(book);
            return book;
        }

        public void Close() => Books.Clear();
    }

    internal class Workbook : IWorkbook, IWorksheets, ISheets
    {
        internal readonly List<Worksheet> List = new List<Worksheet>();
        internal Worksheet Active;

        public Workbook(WorkbookSet set, string fullName)
        {
            Set = set;
            FullName = fullName;
        }

        internal WorkbookSet Set { get; }

        internal string FullName { get; private set; }

        internal FileFormat Format { get; set; } = FileFormat.OpenXMLWorkbook;

        public IWorkbookSet WorkbookSet => Set;
        public IWorksheets Worksheets => this;
        public ISheets Sheets => this;
        public IWorksheet ActiveWorksheet => Active;
        public ISheet ActiveSheet => Active;
        public int Count => List.Count;
        public IWorksheet this[int index] => List[index];
        ISheet ISheets.this[int index] => List[index];
        public IWorksheet this[string name] => List.FirstOrDefault(s => string.Equals(s.Name, name, System.StringComparison.OrdinalIgnoreCase));
        public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();

        public IWorksheet Add() => AddSheet();

        internal Worksheet AddSheet(string name = null)
        {
            int n = List.Count + 1;
            while (name == null && this["Sheet" + n] != null)
                n++;
            var sheet = new Worksheet(this, name ?? "Sheet" + n);
            List.Add(sheet);
            Active = Active ?? sheet;
            return sheet;
        }

        public void Save() => XlsFile.Write(this, FullName, Format);

        public void SaveAs(string fileName, FileFormat fileFormat)
        {
            FullName = fileName;
            Format = fileFormat;
            Save();
        }
    }

    internal class Cell
    {
        public object Value;
        public object Cached; // a formula's result as last stored in the file it came from
        public string NumberFormat = "General";
        public bool Bold, Italic;
        public double Size = 11;
        public string FontName = "Calibri";
        public Color FontColor = Color.FromArgb(0, 0, 0);
        public Color Interior = Colors.Transparent;
        public HAlign HAlign;
        public VAlign VAlign = VAlign.Bottom;
        public bool[] Borders = new bool[4];
        public string ValidationList;
        public bool ShowError = true;

        public Cell Clone()
        {
            var c = (Cell)MemberwiseClone();
            c.Borders = (bool[])Borders.Clone();
            return c;
        }
    }

    internal class Worksheet : IWorksheet, IWorksheetWindowInfo
    {
        public const int MaxRow = 1048575, MaxColumn = 16383;
        public const double DefaultWidth = 48, DefaultHeight = 15;

        internal readonly Dictionary<(int Row, int Col), Cell> Data = new Dictionary<(int, int), Cell>();
        internal readonly Dictionary<int, double> Widths = new Dictionary<int, double>();
        internal readonly Dictionary<int, double> Heights = new Dictionary<int, double>();
        internal readonly List<int[]> Merges = new List<int[]>(); // row1, column1, row2, column2
        internal Range Filter;
        internal Range Selection;

        public Worksheet(Workbook book, string name)
        {
            Book = book;
            Name = name;
            Selection = new Range(this, 0, 0, 0, 0);
        }

        internal Workbook Book { get; }

        public string Name { get; set; }
        public IRange Cells => new Range(this, 0, 0, MaxRow, MaxColumn);
        public IRange Range => Cells;
        public IWorksheetWindowInfo WindowInfo => this;
        public int SplitColumns { get; set; }
        public int SplitRows { get; set; }
        public bool FreezePanes { get; set; }
        public IRange RangeSelection => Selection;

        public IRange UsedRange
        {
            get
            {
                if (Data.Count == 0)
                    return new Range(this, 0, 0, 0, 0);
                var keys = Data.Keys;
                return new Range(this, keys.Min(k => k.Row), keys.Min(k => k.Col), keys.Max(k => k.Row), keys.Max(k => k.Col));
            }
        }

        public void Select() => Book.Active = this;

        public void MoveBefore(ISheet sheet)
        {
            if (sheet == this)
                return;
            Book.List.Remove(this);
            Book.List.Insert(Book.List.IndexOf((Worksheet)sheet), this);
        }

        internal Cell Get(int row, int col, bool create)
        {
            if (!Data.TryGetValue((row, col), out var cell) && create)
                Data[(row, col)] = cell = new Cell();
            return cell;
        }

        // Moves the columns from 'at' on by 'count' (negative: the columns at..at-count-1 go away).
        internal void ShiftColumns(int at, int count)
        {
            // Only cell data and column widths move. Merged areas, the auto-filter range, the
            // selection and the text of formulas that refer to moved cells stay as they were,
            // whereas inserting or deleting columns in SpreadsheetGear adjusts all of these.
            var moved = Data.Where(p => p.Key.Col >= at).ToList();
            foreach (var p in moved)
                Data.Remove(p.Key);
            foreach (var p in moved.Where(p => p.Key.Col >= at - count))
                Data[(p.Key.Row, p.Key.Col + count)] = p.Value;
            var widths = Widths.Where(p => p.Key >= at).ToList();
            foreach (var p in widths)
                Widths.Remove(p.Key);
            foreach (var p in widths.Where(p => p.Key >= at - count))
                Widths[p.Key + count] = p.Value;
        }
    }
}
