/*
 * Stand-in for the Smartsheet SDK (no registry serves it and its server can't be had): the model
 * classes R2Smart uses (sheets, columns, rows, cells and their builders), as plain data that the
 * local store (Client.cs) keeps as JSON files.
 */
using System.Collections.Generic;

namespace Smartsheet.Api.Models
{
    /// <summary>
    /// Plain data classes that Client.cs serializes to JSON; each builder fills and returns a
    /// single instance, and the enums hold only a few of the service's values.
    /// </summary>
    public enum ColumnType { TEXT_NUMBER, CHECKBOX, DATE, PICKLIST, CONTACT_LIST }

    public enum HomeInclusion { SOURCES }

    public class Home
    {
        public IList<Sheet> Sheets { get; set; }
    }

    public class PaginationParameters
    {
        public PaginationParameters(bool includeAll, int? pageSize, int? page) { IncludeAll = includeAll; PageSize = pageSize; Page = page; }
        public bool IncludeAll { get; }
        public int? PageSize { get; }
        public int? Page { get; }
    }

    public class PaginatedResult<T>
    {
        public IList<T> Data { get; set; }
        public int TotalCount { get; set; }
    }

    public class Sheet
    {
        public long? Id { get; set; }
        public string Name { get; set; }
        public IList<Column> Columns { get; set; }
        public IList<Row> Rows { get; set; }

        public class CreateSheetBuilder
        {
            private readonly Sheet _sheet;
            public CreateSheetBuilder(string name, IList<Column> columns) { _sheet = new Sheet { Name = name, Columns = columns, Rows = new List<Row>() }; }
            public Sheet Build() { return _sheet; }
        }
    }

    public class Column
    {
        public long? Id { get; set; }
        public int? Index { get; set; }
        public string Title { get; set; }
        public bool? Primary { get; set; }
        public ColumnType? Type { get; set; }

        public class CreateSheetColumnBuilder
        {
            private readonly Column _column;
            public CreateSheetColumnBuilder(string title, bool? primary, ColumnType? type) { _column = new Column { Title = title, Primary = primary, Type = type }; }
            public CreateSheetColumnBuilder SetType(ColumnType? type) { _column.Type = type; return this; }
            public Column Build() { return _column; }
        }
    }

    public class Row
    {
        public long? Id { get; set; }
        public int? RowNumber { get; set; }
        public bool? ToBottom { get; set; }
        public IList<Cell> Cells { get; set; }
    }

    public class Cell
    {
        public long? ColumnId { get; set; }
        public object Value { get; set; }
        public string DisplayValue { get; set; }

        public class AddCellBuilder
        {
            private readonly Cell _cell;
            public AddCellBuilder(long? columnId, object value) { _cell = new Cell { ColumnId = columnId, Value = value }; }
            public Cell Build() { return _cell; }
        }
    }
}

namespace Smartsheet.Api.OAuth
{
    public class Token
    {
        public string AccessToken { get; set; }
    }
}
