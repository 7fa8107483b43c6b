/*
 * Moves data between Revit schedules and Smartsheet sheets. ReadSchedule reads a schedule's body
 * into Data inside a rolled-back sub-transaction and lays it out in a SpreadsheetGear workbook.
 * Execute connects with the stored API key and then runs the step chosen by Action: listing
 * matching sheets, pushing rows, pulling rows into the workbook, or writing pulled values back to
 * element parameters. The pairing between schedule columns and Smartsheet columns is kept as JSON
 * in extensible storage on the schedule view. Listing, pulling and updating an existing sheet all
 * rely on that pairing being saved by an earlier push. Push and pull use Workbook and Data, so
 * ReadSchedule has to run before them.
 */
namespace Mitero.RevitXT.WPF.R2Smart.Controllers
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using Mitero.Library.Extensions;
    using Mitero.RevitXT.Library;
    using Mitero.RevitXT.Library.Controllers;
    using Mitero.RevitXT.Library.Extensions;
    using Mitero.RevitXT.WPF.R2Smart.Models;
    using Mitero.RevitXT.WPF.Properties;
    using Newtonsoft.Json;
    using Smartsheet.Api;
    using Smartsheet.Api.Models;
    using Smartsheet.Api.OAuth;
    using SpreadsheetGear;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Web;
    using Settings = Mitero.RevitXT.WPF.Properties.Settings;

    /// <summary>
    /// Revit controller for the schedule-to-Smartsheet tool. The instance keeps the Smartsheet
    /// client, the sheets already listed, and the current Data and Workbook between calls, so later
    /// actions work on what earlier ones loaded.
    /// </summary>
    internal class R2SmartController : RvtController
    {
        /// <summary>
        /// Zero-based origin for every worksheet write. Cells with a column index up to START_COL +
        /// 1, which are the first two columns, get the element-id colour.
        /// </summary>
        int START_ROW = 0;
        int START_COL = 0;
        private SpreadsheetGear.Color PARAM_ID_BACKGROUND = SpreadsheetGear.Colors.LightGreen;
        private SpreadsheetGear.Color PARAM_NAME_BACKGROUND = SpreadsheetGear.Colors.LightGray;
        private SpreadsheetGear.Color ELEM_ID_BACKGROUND = SpreadsheetGear.Colors.LightPink;
        private SpreadsheetGear.Color VALUE_BACKGROUND = SpreadsheetGear.Colors.Transparent;
        private SpreadsheetGear.Color VALUE_UPDATED = SpreadsheetGear.Colors.Green;
        private SpreadsheetGear.Color VALUE_REJECTED = SpreadsheetGear.Colors.Red;
        private SpreadsheetGear.Color VALUE_READONLY = SpreadsheetGear.Colors.DarkGray;
        #region const
        const string ID_ROW = "-1";
        #endregion

        #region fields
        /// <summary>
        /// Sheets already handled by ListSheetsInRevit. Because it is a field, a name seen on an
        /// earlier call is skipped later, and that also keeps SmartSheets.Add from getting a
        /// duplicate key.
        /// </summary>
        private List<Sheet> _sheets = new List<Sheet>();
        /// <summary>
        /// The token and client are built once by InitializeSmartsheet and set back to null when
        /// connecting fails, so the next Execute tries again.
        /// </summary>
        private Smartsheet.Api.OAuth.Token _token;
        private SmartsheetClient _smartsheet;
        private Smartsheet.Api.Models.Home _home;

        #endregion

        #region properties
        BackgroundWorker _bw = new BackgroundWorker();
        public R2SmartDataModel Data { get; set; }
        public Dictionary<string, View> Schedules { get; set; }
        /// <summary>
        /// Maps a sheet name to its Smartsheet id. It is filled only by ListSheetsInRevit and
        /// replaced with an empty map by ReadData.
        /// </summary>
        public Dictionary<string, long> SmartSheets { get; set; }
        /// <summary>
        /// SheetId and ScheduleName choose the sheet and the schedule that PullSheetFromSmartsheet
        /// works on.
        /// </summary>
        public long SheetId { get;  set; }
        public string ScheduleName { get;  set; }
        public UiR2SmartModel UiModel { get; set; }
        public R2SmartActionE Action { get; set; }
        public bool IsConnected { get; set; }
        public IWorkbook Workbook { get; set; }

        #endregion
        #region construstors
        /// <summary>
        /// Connects the worker events, loads the UI model from user settings, and collects the
        /// document's schedules before any action runs.
        /// </summary>
        public R2SmartController(UIApplication uiapp) : base(uiapp)
        {
            _bw.DoWork += new DoWorkEventHandler(_bw_DoWork);
            _bw.ProgressChanged += new ProgressChangedEventHandler(_bw_ProgressChanged);
            _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bw_RunWorkerCompleted);
            LoadSettings();
            ReadData();
        }
        #endregion

        /// <summary>
        /// The UI model, which includes the Smartsheet API key, is stored as JSON in application
        /// settings. SaveSettings writes it back the same way.
        /// </summary>
        public override void LoadSettings()
        {
            var modeljson = Settings.Default.UiR2SmartModel;
            //load model from settings
            UiModel = UiR2SmartModel.LoadJson(modeljson);
        }

        public override void SaveSettings()
        {
            var json = UiModel.GetJson();
            Settings.Default.UiR2SmartModel = json;
            Settings.Default.Save();
        }

        /// <summary>
        /// Starts a new Data model and an empty SmartSheets map, then gets the schedules keyed by
        /// name. The dictionary is rebuilt from the key-sorted sequence.
        /// </summary>
        public override void ReadData()
        {
            Data = new R2SmartDataModel();
            SmartSheets = new Dictionary<string, long>();

            Schedules = Views.GetSchedules(Doc, false);
            Schedules = Schedules.OrderBy(k => k.Key).ToDictionary(k => k.Key, k => k.Value);
        }
        public override void SaveData()
        {
            // Writes only when a schedule is selected and rows were read. The whole Data model is
            // saved on the schedule view under the same GUID and field name that ReadStorage reads
            // from.
            if (Data.SelectedSchedule != null && Data.ModelElements.Count > 0)
            {
                var json = JsonConvert.SerializeObject(Data);
                ExtensibleStorageUtils.SetDataToElement(new Guid("0AD8080D-6C13-4D40-8855-B37447A1BEF4"), "R2SDATA", "Stored value representing column pairing for R2S.", json, Data.SelectedSchedule);
            }
        }

        /// <summary>
        /// The connection is attempted first on every call. An exception from the chosen step is
        /// shown as an error dialog and does not propagate.
        /// </summary>
        public override void Execute()
        {
            try
            {
                InitializeSmartsheet();

                if (Action == R2SmartActionE.ListSheets)
                {
                    ListSheetsInRevit();
                }
                else if (Action == R2SmartActionE.PushSheet)
                {
                    PushSheetToSmartsheet();
                }
                else if (Action == R2SmartActionE.PullSheet)
                {
                    PullSheetFromSmartsheet();
                }
                else if (Action == R2SmartActionE.ApplySheet)
                {
                    ApplySheetToRevit();
                }
            }
            catch (Exception ex)
            {
                Mitero.Library.Messages.ShowError("Error".Translate(), ex.Message, null);
            }
        }
        void ListSheetsInRevit()
        {

            // Passing true as the first PaginationParameters argument asks for all sheets at once.
            // A sheet goes into SmartSheets only when a schedule has the same name and that
            // schedule has stored column pairs.
            foreach (var tmpSheet in _smartsheet.SheetResources.ListSheets(null, new PaginationParameters(true, null, null)).Data)
            {
                if (_sheets.Where(s => s.Name.IsEqualTo(tmpSheet.Name)).FirstOrDefault() == null)
                {
                    _sheets.Add(tmpSheet);
                    // FirstOrDefault on the dictionary returns a default pair whose Value is null
                    // when no schedule name matches, which is why the null check follows.
                    var sch = Schedules.Where(s => s.Key.IsEqualTo(tmpSheet.Name)).FirstOrDefault().Value;
                    if (sch != null)
                    {
                        if (ReadStorage(sch).ColumnPairs.Count > 0)
                        {
                            SmartSheets.Add(tmpSheet.Name, tmpSheet.Id.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Data.SelectedSchedule is set to null when the view is not a schedule. In that case
        /// nothing is read, and the workbook is filled from whatever ModelElements Data already
        /// holds.
        /// </summary>
        internal IWorkbook ReadSchedule(View view)
        {
            //selected element should be a schedule.
            Data.SelectedSchedule = view as ViewSchedule;
            if (Data.SelectedSchedule != null)
            {
                var tmpData = ReadStorage(view);

                // The sub-transaction is always rolled back. The parameter, the id values and the
                // schedule field added while reading are removed from the document, while the rows
                // already copied into Data stay.
                using (var _tempTrans = new MySubTransaction(Doc))
                {
                    _tempTrans.Start("Read Schedule");
                    try
                    {
                        RefreshScheduleInstance(Data.SelectedSchedule.Name, Data.SelectedSchedule);
                    }
                    finally
                    {
                        _tempTrans.RollBack();
                    }
                }

            }

            // A new workbook replaces any earlier one. Header rows are written first, then data
            // rows start on the next free row.
            Workbook = Factory.GetWorkbook();
            var wsh = Workbook.ActiveWorksheet;


            //write data to workshet
            if (Data.ModelElements.Count > 0)
            {
                var row = START_ROW;
                foreach (var item in Data.GetHeaders())
                {
                    var col = START_COL;
                    foreach (var param in item.Parameters)
                    {
                        var range = CreateCell(wsh, row, col, param.Name, PARAM_NAME_BACKGROUND);

                        col++;
                    }
                    row++;
                }
                //write data
                foreach (var item in Data.GetData())
                {
                    var col = START_COL;
                    foreach (var param in item.Parameters)
                    {
                        // The first two columns of each data row are coloured as element-id cells
                        // and the rest get the plain value background.
                        var range = CreateCell(wsh, row, col, param.Value, col <= START_COL + 1 ? ELEM_ID_BACKGROUND : VALUE_BACKGROUND);
                        col++;
                    }
                    row++;
                }

            }
            return Workbook;
        }
        /// <summary>
        /// Returns an empty model when nothing is stored. A restored model has the given view set
        /// as its SelectedSchedule.
        /// </summary>
        R2SmartDataModel ReadStorage(View view)
        {
            R2SmartDataModel storage = new R2SmartDataModel();
            string resultJson = ExtensibleStorageUtils.GetDataFromElement(new Guid("0AD8080D-6C13-4D40-8855-B37447A1BEF4"), "R2SDATA", view);
            if (!resultJson.IsEmpty())
            {
                storage = Newtonsoft.Json.JsonConvert.DeserializeObject<R2SmartDataModel>(resultJson);
                storage.SelectedSchedule = view as ViewSchedule;
            }

            return storage;
        }
        IRange CreateCell(IWorksheet sh, int row, int col, string value, SpreadsheetGear.Color background)
        {
            IRange range = sh.Cells[row, col];
            // Setting the text format before the value keeps entries such as "007" or "1E3" as
            // text instead of turning them into numbers.
            range.NumberFormat = "@"; // Set the text number format
            range.Value = value;
            range.Interior.Color = background;
            return range;
        }

        /// <summary>
        /// Creates an integer instance parameter named "Mitero ElementId" for the schedule's
        /// category and sets it on each scheduled element to e.Id.GetHashCode(). It then adds that
        /// field to the schedule and moves it to the first column, so every body row carries its
        /// element's id. Any exception is logged, and ModelElements may then be left partly filled.
        /// </summary>
        void RefreshScheduleInstance(string scheduleName, ViewSchedule sch)
        {
            Data.ModelElements = new List<R2SmartModel>();
            try
            {

                var cat = sch.Definition.CategoryId.ToCategory(UiDoc).ToBuiltinCategory();
                var param = new Mitero_Parameter("Mitero ElementId", RevitXT.Library.Application.MiteroParameterGroup, ParameterExtension.GetInteger(),
                      cat, GroupTypeId.General, true);
                Parameters.CreateInstanceParameter(UiApp, param, true);
                foreach (var e in sch.GetScheduleContents())
                {
                    var p = Parameters.get_Parameter(e, param);
                    if (p != null)
                    {
                        p.Set(e.Id.GetHashCode());
                    }
                }
                var field = sch.Definition.GetSchedulableFields().Where(s => s.GetName(Doc).IsEqualTo(param.Name)).FirstOrDefault();
                if (field != null)
                {
                    var scheduleField = sch.Definition.AddField(field);
                    scheduleField.ColumnHeading = "ElementId";
                    var fieldOrder = sch.Definition.GetFieldOrder();
                    // Move the added field to the first position
                    for (int i = fieldOrder.Count - 1; i > 0; i--)
                    {
                        fieldOrder[i] = fieldOrder[i - 1];
                    }
                    fieldOrder[0] = scheduleField.FieldId;
                    sch.Definition.SetFieldOrder(fieldOrder);
                }

                GetSectionData(SectionType.Body, sch);

            }
            catch (Exception ex)
            {
                Logs.Add(new Mitero.Library.LogModel(ex.Message, Mitero.Library.LogLevel.Error));
            }
        }
        /// <summary>
        /// Rows are treated as headers until the first cell that has a parameter id, and hEndRow is
        /// set to that row's index. After that, only parameter-backed cells are added. ind2 still
        /// counts every column, including the ones skipped.
        /// </summary>
        void GetSectionData(SectionType sectionType, ViewSchedule sch)
        {
            int ind = 0;
            // Extract the block of cells containing information

            int hEndRow = -1;
            var tableData = sch.GetTableData();
            TableSectionData body = tableData.GetSectionData(sectionType);
            bool firstActive = false;
            for (int i = 0; i < body.NumberOfRows; i++)
            {
                int ind2 = 0;
                R2SmartModel el = new R2SmartModel();
                el.RowNumber = ind;
                for (int j = 0; j < body.NumberOfColumns; j++)
                {
                    try
                    {
                        string cellText = sch.GetCellText(sectionType, i, j);
                        ElementId cat = body.GetCellCategoryId(i, j);
                        var paramId = body.GetCellParamId(i, j);
                        // Before hEndRow is set, every cell is added, including heading text.
                        // After it is set, cells with no parameter, such as blank or computed
                        // columns, are left out.
                        if (paramId != ElementId.InvalidElementId || hEndRow == -1)
                        {
                            if (paramId != ElementId.InvalidElementId && hEndRow == -1) hEndRow = i;
                            el.AddParameter(sectionType, sch, i, j, paramId, hEndRow, ind2, Doc);
                        }

                        ind2++;
                    }
                    catch (Exception ex)
                    {
                        Logs.Add(new Mitero.Library.LogModel(ex.Message, Mitero.Library.LogLevel.Error));
                    }
                }
                el.IsHeader = hEndRow == -1;
                // Runs once, just before the first non-header row is added. It calls
                // RemoveLastModelElement on the element stored for the row right before it.
                if (!el.IsHeader && !firstActive)
                {
                    firstActive = true;
                    Data.RemoveLastModelElement();
                }
                Data.ModelElements.Add(el);
                ind++;
            }
        }

        /// <summary>
        /// CreateSmartSheet finds or creates the sheet and loads its existing rows into
        /// Data.SmartElements. The output sheet is null when no usable pairing exists, and then
        /// nothing is pushed.
        /// </summary>
        void PushSheetToSmartsheet()
        {
            var wsh = Workbook.ActiveWorksheet;
            Sheet sheet2;
            string msg = string.Empty;
            //update the sheet

            CreateSmartSheet(wsh, out sheet2);
            if (sheet2 != null)
            {
                var addRows = new List<Row>();
                var updatedRows = new List<Row>();
                var removedIds = new List<long>();
                int removedCount = 0;
                  
                // Rows marked Updatable that no longer count as valid are deleted, and the true
                // argument ignores ids that are not found. The sheet is then read again so
                // SmartElements no longer includes the deleted rows.
                foreach (var el in Data.SmartElements.Where(x=> x.IsValid == false && x.Updatable == true).ToList())
                {
                    removedIds.Add(el.R2SRowId);
                }
                if(removedIds.Count > 0)
                {
                    removedCount = removedIds.Count;
                    _smartsheet.SheetResources.RowResources.DeleteRows(sheet2.Id.Value, removedIds, true);
                    CreateSmartSheet(wsh, out sheet2);
                }
                foreach (var el in Data.GetData())
                {
                    Row row = null;
                    // A schedule row with no matching sheet row is added at the bottom. A matching
                    // row is updated through its row id only if it is Updatable; otherwise it is
                    // left untouched.
                    var sel = Data.FindSmartElement(el);
                    if (sel == null)
                    {
                        row = new Row
                        {
                            Cells = new List<Cell>(),
                            ToBottom = true
                        };

                        List<int> procIds = new List<int>();
                        foreach (var p in el.Parameters)
                        {
                            // When a parameter id repeats in a row, the later occurrences are
                            // looked up by the negated id. For example, two columns for parameter
                            // 123 map to the pairs for 123 and -123.
                            int pid = procIds.Contains(p.Id) ? p.Id * (-1) : p.Id;
                            var col = Data.GetSmartColumn(pid);
                            if (col != null)
                            {
                                Cell cell;
                                // Yes/No parameter values are sent as booleans so they fill
                                // checkbox columns. Every other type is sent as its text.
                                if (p.ParameterT == ParameterExtension.GetYesNo())
                                {
                                    cell = new Cell.AddCellBuilder(col.SmartId, p.Value.ToBoolean()).Build();
                                }
                                else
                                {
                                    cell = new Cell.AddCellBuilder(col.SmartId, p.Value).Build();
                                }
                                row.Cells.Add(cell);
                            }
                            procIds.Add(pid);
                        }
                        addRows.Add(row);

                    }
                    else if (sel.Updatable)
                    {
                        row = new Row()
                        {
                            Cells = new List<Cell>()
                        };
                        row.Id = sel.R2SRowId;
                        List<int> procIds = new List<int>();
                        foreach (var p in el.Parameters)
                        {
                            int pid = procIds.Contains(p.Id) ? p.Id * (-1) : p.Id;
                            var col = Data.GetSmartColumn(pid);
                            if (col != null)
                            {
                                Cell cell;
                                if (p.ParameterT == ParameterExtension.GetYesNo())
                                {
                                    cell = new Cell.AddCellBuilder(col.SmartId, p.Value.ToBoolean()).Build();
                                }
                                else
                                {
                                    cell = new Cell.AddCellBuilder(col.SmartId, p.Value).Build();
                                }
                                row.Cells.Add(cell);
                            }
                            procIds.Add(pid);
                        }

                        updatedRows.Add(row);
                    }


                }
                // The counts are taken before the API calls are made. Data is saved after adding
                // and updating, so the SmartIds assigned to the column pairs persist on the
                // schedule.
                msg = $"Added: {addRows.Count.ToString()}, Updated: {updatedRows.Count.ToString()}, Removed: {removedCount.ToString()}";
                if (addRows.Count > 0)
                {
                    _smartsheet.SheetResources.RowResources.AddRows(sheet2.Id.Value, addRows);
                }
                if (updatedRows.Count > 0)
                {
                    _smartsheet.SheetResources.RowResources.UpdateRows(sheet2.Id.Value, updatedRows);
                }
                SaveData();
                Mitero.Library.Messages.ShowInfo("Push", msg);



            }
        }
        /// <summary>
        /// Finds the sheet whose name matches the selected schedule. When there is none, it creates
        /// one and pairs its columns. When one exists, it restores the stored pairing and loads
        /// each row. The output is null when the sheet exists but the schedule or its stored
        /// pairing is missing.
        /// </summary>
        void CreateSmartSheet(IWorksheet wsh, out Sheet sheet)
        {
            var refSheets = _smartsheet.SheetResources.ListSheets(null, new PaginationParameters(true, null, null));
            sheet = refSheets.Data.Where(s => s.Name.IsEqualTo(Data.SelectedSchedule.Name)).FirstOrDefault();
            List<Column> columns;
            if (sheet != null)
            {
                var sheetId = sheet.Id.Value;
                sheet = _smartsheet.SheetResources.GetSheet(sheetId, null, null, null, null, null, null, null);
            }
            columns = new List<Column>();
            if (sheet == null)
            {
                // A new sheet starts from fresh pairs. "Updatable" (a checkbox) and "Element ID"
                // (the primary column) are created first, ahead of the new data columns.
                Data.ResetColumnPairs();

                var col = new Column.CreateSheetColumnBuilder("Updatable", false, Smartsheet.Api.Models.ColumnType.CHECKBOX)
                       .SetType(Smartsheet.Api.Models.ColumnType.CHECKBOX).Build();
                columns.Add(col);
                Data.AddSmartColumnPair("Updatable", true, false, Smartsheet.Api.Models.ColumnType.CHECKBOX);

                col = new Column.CreateSheetColumnBuilder("Element ID", true, Smartsheet.Api.Models.ColumnType.TEXT_NUMBER).Build();
                columns.Add(col);
                Data.AddSmartColumnPair("Element ID", false, true, Smartsheet.Api.Models.ColumnType.TEXT_NUMBER);

                foreach (var item in Data.GetColumns())
                {
                    if(item.IsNew)
                    {
                        col = new Column.CreateSheetColumnBuilder(item.SmartName, item.IsElementId, item.ColumnType).Build();
                        columns.Add(col);
                    }
          
                }

                sheet = new Sheet.CreateSheetBuilder(Data.SelectedSchedule.Name, columns).Build();
                sheet = _smartsheet.SheetResources.CreateSheet(sheet);
                //re-read sheets
                refSheets = _smartsheet.SheetResources.ListSheets(null, new PaginationParameters(true, null, null));
                sheet = refSheets.Data.Where(s => s.Name.IsEqualTo(Data.SelectedSchedule.Name)).FirstOrDefault();
                var cols = _smartsheet.SheetResources.ColumnResources.ListColumns(sheet.Id.Value, null, null);

                // SmartIds are assigned by position, so ColumnPairs must be in the same order as
                // the columns were created. For example, column 0 goes to the "Updatable" pair and
                // column 1 to "Element ID".
                for (int j = 0; j < (cols.TotalCount); j++)
                {
                    var pair = Data.ColumnPairs[j];
                    pair.SmartId = cols.Data[j].Id.Value;
                }
            }
            else
            {
                var view = Schedules.Where(s => s.Key.IsEqualTo(Data.SelectedSchedule.Name)).FirstOrDefault().Value;
                if (view != null)
                {
                    var newData = ReadStorage(view);
                    if(newData.ColumnPairs.Count > 0)
                    {
                        Data.ColumnPairs = newData.ColumnPairs;
                        Data.SelectedSchedule = newData.SelectedSchedule;
                        Data.ResetSmartElements();
                        // Each row is fetched again on its own through GetRow, and the result is
                        // added to SmartElements together with its Revit element lookup.
                        foreach(var item in sheet.Rows)
                        {
                            //Gettting row by id
                            var row = _smartsheet.SheetResources.RowResources.GetRow(sheet.Id.Value, item.Id.Value, null, null);
                            Data.AddSmartElements(row, Doc);
                        }
                    }
                    else
                    {
                        sheet = null;
                    }
                }
                else
                {
                    sheet = null;
                }
            }
             
        }
        /// <summary>
        /// The schedule is found by ScheduleName and the sheet by SheetId. If no schedule matches,
        /// view.Value is null and nothing happens.
        /// </summary>
        void PullSheetFromSmartsheet()
        {
            //get data from schedule
            var view = Views.GetSchedules(Doc, false).Where(s=>s.Key.IsEqualTo(ScheduleName)).FirstOrDefault();
            if (view.Value != null && view.Value is ViewSchedule)
            {
                var s = ReadStorage(view.Value);
                // The stored column pairs replace the current ones, so the rows just fetched line
                // up with the columns that were created when the sheet was made.
                Data.ColumnPairs = s.ColumnPairs;
                Data.SelectedSchedule = s.SelectedSchedule;
                Data.ResetSmartElements();
                var sheet = _smartsheet.SheetResources.GetSheet(SheetId, null, null, null, null, null, null, null);
                foreach (var item in sheet.Rows)
                {
                    var row = _smartsheet.SheetResources.RowResources.GetRow(sheet.Id.Value,
                                            item.Id.Value, null, null);

                    Data.AddSmartElements(row, Doc);

                }
                // Writes into the workbook ReadSchedule created. One header row comes from the
                // Smartsheet column names, followed by one row for each pulled sheet row.
                var wsh = Workbook.ActiveWorksheet;
                var row1 = START_ROW;
                var col1 = START_COL;
                foreach (var param in Data.ColumnPairs)
                {

                    var range = CreateCell(wsh, row1, col1, param.SmartName, PARAM_NAME_BACKGROUND);

                    col1++;
                }
                row1++;
                foreach (var item in Data.SmartElements)
                {
                    var col = START_COL;
                    foreach (var param in item.Parameters)
                    {
                        var range = CreateCell(wsh, row1, col, param.Value, col <= START_COL + 1 ? ELEM_ID_BACKGROUND : VALUE_BACKGROUND);
                        col++;
                    }
                    row1++;
                }

            }

        }
        /// <summary>
        /// Uses the SmartElements loaded by the last pull or push and only touches rows marked
        /// Updatable. Each value goes to the element's own parameter, or to its type parameter when
        /// the element has no parameter with that id.
        /// </summary>
        void ApplySheetToRevit()
        {

            foreach (var item in Data.SmartElements)
            {
                if(item.Updatable)
                {
                    foreach (var param in item.Parameters)
                    {
                        var rvtparam = item.RvtElement.GetAnyParameterById(param.GetId());
                        if (rvtparam == null)
                        {
                            rvtparam = item.GetTypeParameter(param.GetId(), Doc);
                        }
                        if (rvtparam != null)
                        {
                            Parameters.SetParameterValue(rvtparam, param.Value);
                        }

                    }
                }

            }

        }
        /// <summary>
        /// Returns an empty string for an empty cell and otherwise the cell value's text.
        /// </summary>
        string GetCellValue(IWorksheet wsh, int startRow, int col)
        {
            IRange range = wsh.Cells[startRow, col];
            if (range.Value != null)
                return range.Value.ToString();
            else
                return string.Empty;
        }

        #region utils
        /// <summary>
        /// Returns true and logs a message when the active view is a schedule. Otherwise it returns
        /// false.
        /// </summary>
        internal bool IsWrongView()
        {
            if (this.ActiveView.ViewType == Autodesk.Revit.DB.ViewType.Schedule)
            {
                this.Logs.Add(new Mitero.Library.LogModel()
                {
                    Message = "Tool can not be run from schedule view"
                });
                return true;
            }
            return false;
        }
        /// <summary>
        /// Does nothing when no API key is set. The GetHome call checks the connection, and a
        /// failure is logged and clears the cached client so a later call can try again.
        /// </summary>
        void InitializeSmartsheet()
        {
            if (!UiModel.ApiKey.IsEmpty())
            {
                
                if (_token == null || _smartsheet == null)
                {
                    try
                    {
                        _token = new Smartsheet.Api.OAuth.Token();
                        _token.AccessToken = UiModel.ApiKey;
                        _smartsheet = new SmartsheetBuilder()
                            .SetAccessToken(_token.AccessToken)
                            .Build();

                        _home = _smartsheet.HomeResources.GetHome(new[] { Smartsheet.Api.Models.HomeInclusion.SOURCES });
                        IsConnected = true;
                    }
                    catch (Exception ex)
                    {
                        Mitero.Library.MiteroLog.LogError(ex.Message);
                        _token = null;
                        _smartsheet = null;
                        IsConnected = false;
                    }

                }
            }

        }


        #endregion

        private void _bw_DoWork(object sender, DoWorkEventArgs e)
        {
           

        }
        private void _bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {


        }
        private void _bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }
    }
}
