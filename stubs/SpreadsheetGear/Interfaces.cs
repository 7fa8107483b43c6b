/*
 * Stand-in for the SpreadsheetGear component: the public interfaces that the add-in calls, with only
 * the members it calls. Rows and columns count from 0, as in the component.
 */
using System.Collections;

namespace SpreadsheetGear
{
    public interface IWorkbookSet
    {
        IWorkbooks Workbooks { get; }
        string Experimental { set; }
        void GetLock();
        void ReleaseLock();
    }

    public interface IWorkbooks
    {
        IWorkbook Add();
        IWorkbook Open(string fileName);
        void Close();
    }

    public interface IWorkbook
    {
        IWorkbookSet WorkbookSet { get; }
        IWorksheets Worksheets { get; }
        ISheets Sheets { get; }
        IWorksheet ActiveWorksheet { get; }
        ISheet ActiveSheet { get; }
        void Save();
        void SaveAs(string fileName, FileFormat fileFormat);
    }

    public interface ISheets : IEnumerable
    {
        int Count { get; }
        ISheet this[int index] { get; }
    }

    public interface IWorksheets : IEnumerable
    {
        int Count { get; }
        IWorksheet this[int index] { get; }
        IWorksheet this[string name] { get; }
        IWorksheet Add();
    }

    public interface ISheet
    {
        string Name { get; set; }
        void Select();
        void MoveBefore(ISheet sheet);
    }

    public interface IWorksheet : ISheet
    {
        IRange Cells { get; }
        IRange Range { get; }
        IRange UsedRange { get; }
        IWorksheetWindowInfo WindowInfo { get; }
    }

    public interface IWorksheetWindowInfo
    {
        int SplitColumns { get; set; }
        int SplitRows { get; set; }
        bool FreezePanes { get; set; }
        IRange RangeSelection { get; }
    }

    public interface IRange : IEnumerable
    {
        IRange this[int row, int column] { get; }
        IRange this[int row1, int column1, int row2, int column2] { get; }
        IRange this[string address] { get; }
        IRange Cells { get; }
        IRange Rows { get; }
        IRange Columns { get; }
        IRange EntireColumn { get; }
        IRange MergeArea { get; }
        IWorksheet Worksheet { get; }
        object Value { get; set; }
        string Text { get; }
        string NumberFormat { get; set; }
        int Row { get; }
        int Column { get; }
        int RowCount { get; }
        int ColumnCount { get; }
        long CellCount { get; }
        double Width { get; }
        /// <summary>
        /// Read-only in this stub, while SpreadsheetGear's IRange.RowHeight can also be set.
        /// </summary>
        double RowHeight { get; }
        /// <summary>
        /// Read-only here, like VerticalAlignment below, whereas SpreadsheetGear's IRange lets both
        /// alignments be set.
        /// </summary>
        HAlign HorizontalAlignment { get; }
        VAlign VerticalAlignment { get; }
        IFont Font { get; }
        IInterior Interior { get; }
        IBorders Borders { get; }
        IValidation Validation { get; }
        bool FormatConditionsDefined { get; }
        IFormatConditions FormatConditions { get; }
        IRange Offset(int rowOffset, int columnOffset);
        IRange Find(object what, IRange after, FindLookIn lookIn, LookAt lookAt, SearchOrder searchOrder, SearchDirection searchDirection, bool matchCase);
        void Insert();
        void Delete();
        void Copy(IRange destination);
        void Select();
        void Clear();
        void AutoFilter();
        void AutoFit();
    }

    public interface IFont
    {
        bool Bold { get; set; }
        bool Italic { get; set; }
        double Size { get; set; }
        string Name { get; set; }
        Color Color { get; set; }
    }

    public interface IInterior
    {
        Color Color { get; set; }
    }

    public interface IBorders
    {
        IBorder this[BordersIndex index] { get; }
    }

    public interface IBorder
    {
        /// <summary>
        /// Read-only in this stub, while an IBorder's ColorIndex in SpreadsheetGear can also be
        /// set.
        /// </summary>
        int ColorIndex { get; }
    }

    public interface IValidation
    {
        bool ShowError { get; set; }
        void Add(ValidationType type, ValidationAlertStyle alertStyle, ValidationOperator type2, string formula1, string formula2);
    }

    public interface IFormatConditions
    {
        int Count { get; }
        IFormatCondition this[int index] { get; }
    }

    public interface IFormatCondition
    {
        IInterior Interior { get; }
    }
}
