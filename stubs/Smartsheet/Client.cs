/*
 * Stand-in for the Smartsheet SDK client: the resources R2Smart calls, working on a local
 * replacement of the service. Each sheet is a JSON file <id>.json in the folder named by the
 * environment variable SMARTSHEET_LOCAL_FOLDER (default: the "Smartsheet" folder in the user's
 * local application data). An empty access token is refused, as the service would.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Smartsheet.Api.Models;

namespace Smartsheet.Api
{
    /// <summary>
    /// Sheets live as indented JSON files in a local folder rather than on the Smartsheet service:
    /// one SheetStore is shared by all the resources of a client, and ids come from a counter
    /// seeded from the clock.
    /// </summary>
    public class SmartsheetBuilder
    {
        private string _token;
        public SmartsheetBuilder SetAccessToken(string accessToken) { _token = accessToken; return this; }
        public SmartsheetClient Build()
        {
            if (string.IsNullOrEmpty(_token)) throw new InvalidOperationException("No access token.");
            return new SmartsheetClient(new SheetStore());
        }
    }

    public class SmartsheetClient
    {
        internal SmartsheetClient(SheetStore store) { SheetResources = new SheetResources(store); HomeResources = new HomeResources(store); }
        public SheetResources SheetResources { get; }
        public HomeResources HomeResources { get; }
    }

    /// <summary>The local folder of sheet files.</summary>
    internal class SheetStore
    {
        private static long _lastId = DateTime.UtcNow.Ticks / 10000;

        public string Folder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("SMARTSHEET_LOCAL_FOLDER");
                if (string.IsNullOrEmpty(folder)) folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Smartsheet");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        /// <summary>
        /// Ids are made here, counting up from the current time in milliseconds, where the service
        /// assigns them.
        /// </summary>
        public long NewId() { return System.Threading.Interlocked.Increment(ref _lastId); }

        public IEnumerable<Sheet> All() { return Directory.GetFiles(Folder, "*.json").Select(f => JsonConvert.DeserializeObject<Sheet>(File.ReadAllText(f))); }

        public Sheet Load(long id)
        {
            var file = Path.Combine(Folder, id + ".json");
            if (!File.Exists(file)) throw new InvalidOperationException("Not Found: sheet " + id);
            return JsonConvert.DeserializeObject<Sheet>(File.ReadAllText(file));
        }

        public void Save(Sheet sheet) { File.WriteAllText(Path.Combine(Folder, sheet.Id + ".json"), JsonConvert.SerializeObject(sheet, Formatting.Indented)); }
    }

    public class HomeResources
    {
        private readonly SheetStore _store;
        internal HomeResources(SheetStore store) { _store = store; }
        public Home GetHome(IEnumerable<HomeInclusion> includes) { return new Home { Sheets = _store.All().ToList() }; }
    }

    public class SheetResources
    {
        private readonly SheetStore _store;
        internal SheetResources(SheetStore store) { _store = store; RowResources = new RowResources(store); ColumnResources = new ColumnResources(store); }
        public RowResources RowResources { get; }
        public ColumnResources ColumnResources { get; }

        /// <summary>The sheets without their rows and columns, as the service lists them.</summary>
        public PaginatedResult<Sheet> ListSheets(object includes, object paging)
        {
            // Includes and paging are ignored, so every sheet comes back in one page.
            var sheets = _store.All().Select(s => new Sheet { Id = s.Id, Name = s.Name }).ToList();
            return new PaginatedResult<Sheet> { Data = sheets, TotalCount = sheets.Count };
        }

        /// <summary>
        /// Every argument but sheetId is ignored, so the whole sheet always comes back.
        /// </summary>
        public Sheet GetSheet(long sheetId, object includes, object excludes, object rowIds, object rowNumbers, object columnIds, long? pageSize, long? page)
        {
            return _store.Load(sheetId);
        }

        public Sheet CreateSheet(Sheet sheet)
        {
            sheet.Id = _store.NewId();
            var index = 0;
            foreach (var column in sheet.Columns)
            {
                column.Id = _store.NewId();
                column.Index = index++;
            }
            sheet.Rows = new List<Row>();
            _store.Save(sheet);
            return sheet;
        }
    }

    public class ColumnResources
    {
        private readonly SheetStore _store;
        internal ColumnResources(SheetStore store) { _store = store; }

        public PaginatedResult<Column> ListColumns(long sheetId, object includes, object paging)
        {
            var columns = _store.Load(sheetId).Columns;
            return new PaginatedResult<Column> { Data = columns, TotalCount = columns.Count };
        }
    }

    public class RowResources
    {
        private readonly SheetStore _store;
        internal RowResources(SheetStore store) { _store = store; }

        public Row GetRow(long sheetId, long rowId, object includes, object excludes)
        {
            return _store.Load(sheetId).Rows.Single(r => r.Id == rowId);
        }

        public IList<Row> AddRows(long sheetId, IEnumerable<Row> rows)
        {
            var sheet = _store.Load(sheetId);
            var added = rows.ToList();
            foreach (var row in added)
            {
                row.Id = _store.NewId();
                // Rows are always appended at the bottom and ToBottom is cleared, whatever
                // location the request asked for.
                row.ToBottom = null;
                if (row.Cells.Any(c => sheet.Columns.All(k => k.Id != c.ColumnId))) throw new InvalidOperationException("Invalid column id.");
                sheet.Rows.Add(row);
                row.RowNumber = sheet.Rows.Count;
            }
            _store.Save(sheet);
            return added;
        }

        /// <summary>Sets the given cells of each row; the row's other cells keep their values.</summary>
        public IList<Row> UpdateRows(long sheetId, IEnumerable<Row> rows)
        {
            var sheet = _store.Load(sheetId);
            var updated = rows.ToList();
            foreach (var row in updated)
            {
                var stored = sheet.Rows.FirstOrDefault(r => r.Id == row.Id);
                if (stored == null) throw new InvalidOperationException("Not Found: row " + row.Id);
                foreach (var cell in row.Cells)
                {
                    stored.Cells = stored.Cells.Where(c => c.ColumnId != cell.ColumnId).ToList();
                    stored.Cells.Add(cell);
                }
            }
            _store.Save(sheet);
            return updated;
        }

        public IList<long> DeleteRows(long sheetId, IEnumerable<long> ids, bool? ignoreRowsNotFound)
        {
            var sheet = _store.Load(sheetId);
            var list = ids.ToList();
            if (ignoreRowsNotFound != true && list.Any(id => sheet.Rows.All(r => r.Id != id))) throw new InvalidOperationException("Not Found: row");
            sheet.Rows = sheet.Rows.Where(r => !list.Contains(r.Id.Value)).ToList();
            _store.Save(sheet);
            return list;
        }
    }
}
