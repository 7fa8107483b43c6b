/*
 * Turns worksheet ranges from spreadsheet files into Revit note-block schedules and keeps the list
 * of import definitions stored in the project. Definitions are read from and written to extensible
 * storage on the project information element as JSON, and the UI marks each one New, Reload or
 * Unload before Execute(handle) acts on them. An import finds the worksheet and range, splits the
 * rows into pages when a page size is set, builds one schedule per page cell by cell with fonts,
 * colors, borders, merges and sizes, then restores saved column widths and sheet placements. The
 * fields currentModel and NewSchedule carry the definition and schedule being built between the
 * import method and its helpers, so those helpers only make sense during or after an import.
 */
using Autodesk.Revit.DB.ExtensibleStorage;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Annotation.Models;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using static Mitero.RevitXT.Library.ExtensibleStorageUtils;

namespace Mitero.RevitXT.Annotation
{
    using File = System.IO.File;
    using Math = System.Math;
    using Messages = Mitero.Library.Messages;
    /// <summary>
    /// Owns the import definitions in Models and snapshots of the active document's schedules,
    /// schedule instances, sheets and line styles, taken when the controller is constructed.
    /// </summary>
    internal class ImportSpreadsheetController : RvtController
    {
        /// <summary>
        /// Definition being edited in the UI; SetModel points it at an existing entry and NewModel
        /// creates a fresh one, and UpdateModel later commits it to Models.
        /// </summary>
        public ImportSpreadsheetModel SelectedModel { get; set; }
        /// <summary>
        /// Position of SelectedModel in Models, or -1 for a definition that UpdateModel should
        /// append rather than replace.
        /// </summary>
        public int SelectedIndex { get; set; }
        public UiImportSpreadsheetModel UiModel { get; set; }
        /// <summary>
        /// Schedules keyed by name; NewModel checks the keys to avoid name clashes and
        /// ReadExistingProperties receives the whole dictionary.
        /// </summary>
        public Dictionary<string, Autodesk.Revit.DB.View> Schedules { get; set; }
        /// <summary>
        /// Subcategories of the Lines category, sorted by name in ReadData; borders and the line
        /// style checks draw from this list.
        /// </summary>
        public List<Autodesk.Revit.DB.Category> LineStyles { get; set; }
        /// <summary>
        /// Set as a side effect of LineStyleExists, which DefaultLineStyle relies on to pick its
        /// result.
        /// </summary>
        public Autodesk.Revit.DB.Category SelectedLinestyle { get; set; }
        public List<Autodesk.Revit.DB.ScheduleSheetInstance> ScheduleSheetInstances { get; set; }
        public List<Autodesk.Revit.DB.View> Sheets { get; set; }
        /// <summary>
        /// Sheet and insertion point are read only by PlaceOnSheet in this class, which puts
        /// NewSchedule back on that sheet.
        /// </summary>
        public Autodesk.Revit.DB.XYZ ExistingInsertion { get; set; }
        public Autodesk.Revit.DB.ViewSheet ExistingSheet { get; set; }
        /// <summary>
        /// Schedule most recently created by ExecuteImportOrUpdate; RestoreColumnsWidth,
        /// RestoreScheduleInstances and PlaceOnSheet all work on it, so they need an import to have
        /// run first.
        /// </summary>
        public Autodesk.Revit.DB.ViewSchedule NewSchedule { get; set; }
        public String LogMessage { get; set; }
        /// <summary>
        /// Definition being imported, set at the start of ExecuteImportOrUpdate and read by
        /// SetCellStyle for the column width and row height factors.
        /// </summary>
        private ImportSpreadsheetModel currentModel;

        /// <summary>
        /// Starts as an empty collection so the UI and SaveData have something to work with when
        /// the project holds no stored definitions.
        /// </summary>
        public ObservableCollection<ImportSpreadsheetModel> Models { get; set; } = new ObservableCollection<ImportSpreadsheetModel>();

        public ImportSpreadsheetController(Autodesk.Revit.UI.UIApplication uiapp) : base(uiapp)
        {
            // Both collections exist before ReadData runs, because ReadData appends line styles to
            // LineStyles instead of replacing the list.
            Schedules = new Dictionary<string, Autodesk.Revit.DB.View>();
            LineStyles = new List<Autodesk.Revit.DB.Category>();
            // Settings load before data so UiModel is available to anything ReadData or the UI
            // triggers afterwards.
            LoadSettings();
            ReadData();
        }

        public override void LoadSettings()
        {
            // UI defaults live as a JSON string in the application settings, separate from the
            // per-project definitions.
            var jsonString = Properties.Settings.Default.UiImportSpreadsheetModel;
            UiModel = UiImportSpreadsheetModel.LoadJson(jsonString);
        }

        public override void SaveSettings()
        {
            // Writes UiModel back as JSON and saves the settings file so the defaults survive to
            // the next session.
            var serialized = UiModel.GetJson();
            Properties.Settings.Default.UiImportSpreadsheetModel = serialized;
            Properties.Settings.Default.Save();
        }

        public void ResetUiSettings()
        {
            UiModel.ResetToDefault();
        }

        public override void ReadData()
        {
            // Snapshots are taken once here; schedules or sheets created later are not reflected
            // until ReadData runs again.
            Schedules = Library.Views.GetSchedules(Doc);
            ScheduleSheetInstances = Library.Views.GetScheduleSheetInstances(Doc);
            Sheets = Library.Views.GetAllSheets(Doc);
            // Line styles are the subcategories of the built-in Lines category.
            foreach (var x in Doc.Settings.Categories.get_Item(Autodesk.Revit.DB.BuiltInCategory.OST_Lines).SubCategories.Cast<Autodesk.Revit.DB.Category>().ToList())
            {
                LineStyles.Add(x);
            }

            // Sorting by name fixes which style DefaultLineStyle falls back to and which one an
            // import uses when a definition's style is not found.
            LineStyles = LineStyles.OrderBy(l => l.Name).ToList();

            try
            {
                var projectInfo = Doc.ProjectInformation as Autodesk.Revit.DB.ProjectInfo;

                // The Guid and field name must stay identical to those in SaveData, or stored
                // definitions will not be found.
                var settings = GetDataFromElement(new Guid("cf62a29d-f869-45bb-b181-ffacefc67b3b"), "ImportSpreadsheetsData", projectInfo);
                // When nothing is stored, Models keeps its current contents.
                if (settings.IsNotEmpty())
                {
                    Models = JsonConvert.DeserializeObject<ObservableCollection<ImportSpreadsheetModel>>(settings);
                    // Every loaded definition gets Status None so no pending action from an
                    // earlier session runs again, and the file flags are recomputed from disk; for
                    // example a stored date that differs from the file's LastWriteTime sets
                    // OutOfDate.
                    foreach (var model in Models)
                    {
                        var file = new FileInfo(model.SpreadsheetFileName);
                        model.Status = ImportSpreadsheetStatusEnum.None;
                        model.FileNotFound = !file.Exists;
                        model.OutOfDate = model.SpreadsheetFileDate != file.LastWriteTime;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while parsing the JSON or checking the files discards all stored
                // definitions and leaves an empty list.
                Models = new ObservableCollection<ImportSpreadsheetModel>();
            }
        }

        public override void SaveData()
        {
            // Serializes the whole collection, statuses included, and writes it onto the project
            // information element with public access.
            if (Models != null)
            {
                var projectInfo = Doc.ProjectInformation as Autodesk.Revit.DB.ProjectInfo;
                var serialized = JsonConvert.SerializeObject(Models);
                // An empty serialization result is not written, so previously stored data stays in
                // place.
                if (serialized.IsNotEmpty())
                {
                    SetDataToElement(new Guid("cf62a29d-f869-45bb-b181-ffacefc67b3b"), "ImportSpreadsheetsData", "Definitions for importing spreadsheets in Revit.", serialized, projectInfo, AccessLevel.Public);
                }
            }
        }

        /// <summary>
        /// The parameterless override does nothing; real work runs through Execute(handle), which
        /// needs a window for warnings.
        /// </summary>
        public override void Execute()
        {
        }

        public void Execute(WindowHandle handle)
        {
            // Enumerable.Reverse buffers the collection first, so ExecuteUnload can remove a model
            // from Models without disturbing this loop; definitions are handled last-added first.
            foreach (var model in Models.Reverse())
            {
                // Models whose status is None, or any value other than the three cases, are left
                // untouched.
                switch (model.Status)
                {
                    case ImportSpreadsheetStatusEnum.New:
                    case ImportSpreadsheetStatusEnum.Reload:

                        ExecuteImportOrUpdate(model, handle);
                        break;

                    case ImportSpreadsheetStatusEnum.Unload:

                        ExecuteUnload(model, handle);
                        break;
                }
            }
        }

        public void SetModel(ImportSpreadsheetModel model, int index)
        {
            // Copies the chosen definition's factors and line style into UiModel so the dialog
            // shows them; the index marks this as an edit for UpdateModel.
            SelectedIndex = index;
            SelectedModel = model;
            UiModel.ColumnWidthFactor = model.ColumnWidthFactor;
            UiModel.LineStyleName = model.LineStyleName;
            UiModel.RowHeightFactor = model.RowHeightFactor;
        }

        public void NewModel()
        {
            // Index -1 tells UpdateModel to append the new definition instead of replacing one.
            SelectedIndex = -1;
            // New definitions take their page and sizing defaults from UiModel.
            SelectedModel = new ImportSpreadsheetModel();
            SelectedModel.ColumnWidthFactor = UiModel.ColumnWidthFactor;
            SelectedModel.RowHeightFactor = UiModel.RowHeightFactor;
            SelectedModel.NumberOfHeaderRows = UiModel.NumberOfHeaderRows;
            SelectedModel.RowsPerPage = UiModel.RowsPerPage;
            SelectedModel.SpreadsheetScheduleName = Locale._T("Imported Spreadsheet");

            // Appends a number until the name is unused: if "Imported Spreadsheet" and "Imported
            // Spreadsheet 1" already exist, the loop settles on "Imported Spreadsheet 2".
            int i = 1;
            while (Schedules.ContainsKey(SelectedModel.SpreadsheetScheduleName))
            {
                SelectedModel.SpreadsheetScheduleName = Locale._T("Imported Spreadsheet").ConcatWith(" ").ConcatWith(i.ToString());
                ++i;
            }
        }

        internal void UpdateModel()
        {
            // A new definition is appended and marked New; an edited one replaces its slot and is
            // marked Reload, so the next Execute rebuilds its schedules.
            if (SelectedIndex < 0)
            {
                SelectedModel.Status = ImportSpreadsheetStatusEnum.New;
                Models.Add(SelectedModel);
            }
            else
            {
                // An index beyond the end of Models is ignored, leaving the collection unchanged.
                if (Models.Count > SelectedIndex)
                {
                    SelectedModel.Status = ImportSpreadsheetStatusEnum.Reload;
                    Models[SelectedIndex] = SelectedModel;
                }
            }
        }

        internal void ReloadModel(ImportSpreadsheetModel model)
        {
            // Only marks the definition; the rebuild happens in Execute(handle).
            model.Status = ImportSpreadsheetStatusEnum.Reload;
        }

        internal void UnloadModel(ImportSpreadsheetModel model)
        {
            // Marks the definition so Execute(handle) deletes its schedules and removes it from
            // Models.
            model.Status = ImportSpreadsheetStatusEnum.Unload;
        }

        internal bool LineStyleExists(string lineStyleName)
        {
            // Cleared first so a failed or empty lookup leaves SelectedLinestyle null and the
            // method returns false.
            SelectedLinestyle = null;
            if (lineStyleName.IsNotEmpty())
            {
                SelectedLinestyle = LineStyles.Where(l => l.Name.IsEqualTo(lineStyleName)).FirstOrDefault();
            }
            return SelectedLinestyle != null;
        }

        /// <summary>
        /// Prefers the style named "Lines"; otherwise takes the first style in sorted order whose
        /// name does not start with "&lt;", and returns an empty string if neither exists.
        /// </summary>
        internal string DefaultLineStyle()
        {
            if (!LineStyleExists("Lines"))
            {
                foreach (var l in LineStyles)
                {
                    if (!l.Name.StartsWith("<"))
                    {
                        LineStyleExists(l.Name);
                        break;
                    }
                }
            }

            if (SelectedLinestyle != null)
            {
                return SelectedLinestyle.Name;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, each showing its own warning: missing
        /// file, missing worksheet, then a schedule of this definition being the active view.
        /// </summary>
        internal bool IsReadOnly(ImportSpreadsheetModel model, WindowHandle handle)
        {
            if (!FileExists(model, handle))
            {
                return true;
            }
            if (GetWorksheet(model, handle) == null)
            {
                return true;
            }
            if (IsActiveView(model, handle))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false with a message on the first failing check; for example with a 3-row range
        /// and 3 header rows the header check fails because no data row would remain.
        /// </summary>
        internal bool VerifyData(ImportSpreadsheetModel model, int rowCount, ref string errorMessage)
        {
            errorMessage = string.Empty;
            if (model.SpreadsheetFileName.IsEmpty())
            {
                errorMessage = "No file specified to import.";
                return false;
            }

            if (!File.Exists(model.SpreadsheetFileName))
            {
                errorMessage = "Specified file does not exist: " + model.SpreadsheetFileName;
                return false;
            }

            if (model.SpreadsheetScheduleName.ContainsInvalidSheetCharactersEx())
            {
                errorMessage = "Schedule name cannot contain special characters: " + model.SpreadsheetScheduleName + ".";
                return false;
            }

            if (model.NumberOfHeaderRows >= rowCount)
            {
                errorMessage = "Number of header rows must be smaller than selected Range.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Any definition with a pending New, Reload or Unload status counts as a change.
        /// </summary>
        internal bool HasChanges()
        {
            foreach (var m in Models)
            {
                if (m.Status != ImportSpreadsheetStatusEnum.None)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Enables the Bold override on cell (0,0) and writes the style with its boldness flipped;
        /// the second flip only changes the local object, which is not written back.
        /// </summary>
        public void UpdateStyles(Autodesk.Revit.DB.TableSectionData header)
        {
            var tcs = header.GetTableCellStyle(0, 0);
            var opts = tcs.GetCellStyleOverrideOptions();
            opts.Bold = true;
            tcs.SetCellStyleOverrideOptions(opts);
            tcs.IsFontBold = !tcs.IsFontBold;
            header.SetCellStyle(0, 0, tcs);
            tcs.IsFontBold = !tcs.IsFontBold;

            // The section is refreshed only when it reports it needs it.
            if (header.NeedsRefresh)
            {
                header.RefreshData();
            }
        }

        private void SetCellStyle(Autodesk.Revit.DB.TableSectionData tsd, int row, int col, string fontName, bool bold, bool italic, double textSize, Autodesk.Revit.DB.Color fontColor, Autodesk.Revit.DB.Color bgColor, Autodesk.Revit.DB.Color borderColor, Autodesk.Revit.DB.ElementId borderLeft, Autodesk.Revit.DB.ElementId borderRight, Autodesk.Revit.DB.ElementId borderTop, Autodesk.Revit.DB.ElementId bordeerBottom, double width, Autodesk.Revit.DB.HorizontalAlignmentStyle hAlign, Autodesk.Revit.DB.VerticalAlignmentStyle vAlign, bool isMerged, double height)
        {
            // Cells that do not allow overrides are skipped entirely, including their width and
            // height.
            if (tsd.AllowOverrideCellStyle(row, col))
            {
                if (!isMerged)
                {
                    // Widths are scaled by the factor and divided by 1000; a width of 64 with
                    // factor 1.5 gives 0.096. Merged cells skip this so one cell's width does not
                    // resize the column.
                    var columnWidth = width * currentModel.ColumnWidthFactor / 1000.0;
                    tsd.SetColumnWidth(col, columnWidth);
                }
                // A height of zero means the row is left as is; the caller passes a real height
                // only for the first column, so each row is sized once.
                if (height != 0)
                {
                    var rowHeight = height * currentModel.RowHeightFactor / 1000.0;
                    tsd.SetRowHeight(row, rowHeight);
                }

                var tcs = tsd.GetTableCellStyle(row, col);
                var opts = tcs.GetCellStyleOverrideOptions();
                // Border and alignment overrides are always switched on so the values assigned
                // below take effect.
                opts.BorderLeftLineStyle = true;
                opts.BorderRightLineStyle = true;
                opts.BorderTopLineStyle = true;
                opts.BorderBottomLineStyle = true;

                opts.HorizontalAlignment = true;
                opts.VerticalAlignment = true;
                // The font size override is enabled only when the new size differs from the cell's
                // current size.
                opts.FontSize = !(tcs.TextSize == textSize);
                opts.Font = true;
                // Color overrides follow the colors' validity, and the colors themselves are
                // assigned only when valid.
                opts.FontColor = fontColor.IsValid;
                opts.BackgroundColor = bgColor.IsValid;
                opts.Bold = bold;
                opts.Italics = italic;

                tcs.SetCellStyleOverrideOptions(opts);

                if (fontColor.IsValid)
                {
                    tcs.TextColor = fontColor;
                }
                if (bgColor.IsValid)
                {
                    tcs.BackgroundColor = bgColor;
                }
                tcs.IsFontBold = bold;
                tcs.FontName = fontName;
                tcs.IsFontItalic = italic;
                tcs.TextSize = textSize;

                tcs.BorderLeftLineStyle = borderLeft;
                tcs.BorderRightLineStyle = borderRight;
                tcs.BorderTopLineStyle = borderTop;
                tcs.BorderBottomLineStyle = bordeerBottom;
                tcs.FontHorizontalAlignment = hAlign;
                tcs.FontVerticalAlignment = vAlign;

                tsd.SetCellStyle(row, col, tcs);

                // The section is refreshed after every cell.
                tsd.RefreshData();
            }
        }

        private Autodesk.Revit.DB.HorizontalAlignmentStyle GetHorizontalAlignment(SpreadsheetGear.HAlign hAlign)
        {
            // Left and General map to Left, Right maps to Right, and every other alignment becomes
            // Center.
            if (hAlign == SpreadsheetGear.HAlign.Left || hAlign == SpreadsheetGear.HAlign.General)
            {
                return Autodesk.Revit.DB.HorizontalAlignmentStyle.Left;
            }
            else if (hAlign == SpreadsheetGear.HAlign.Right)
            {
                return Autodesk.Revit.DB.HorizontalAlignmentStyle.Right;
            }

            return Autodesk.Revit.DB.HorizontalAlignmentStyle.Center;
        }

        private Autodesk.Revit.DB.VerticalAlignmentStyle GetVerticalAlignment(SpreadsheetGear.VAlign vAlign)
        {
            // Top and Bottom map directly; any other vertical alignment becomes Middle.
            if (vAlign == SpreadsheetGear.VAlign.Top)
            {
                return Autodesk.Revit.DB.VerticalAlignmentStyle.Top;
            }
            if (vAlign == SpreadsheetGear.VAlign.Bottom)
            {
                return Autodesk.Revit.DB.VerticalAlignmentStyle.Bottom;
            }

            return Autodesk.Revit.DB.VerticalAlignmentStyle.Middle;
        }

        private bool FileExists(ImportSpreadsheetModel model, WindowHandle handle)
        {
            // Shows a warning naming the file before returning false.
            if (!File.Exists(model.SpreadsheetFileName))
            {
                Messages.ShowWarning("The file not found on the computer:\n" + model.SpreadsheetFileName, handle);
                return false;
            }
            return true;
        }

        private bool IsActiveView(ImportSpreadsheetModel model, WindowHandle handle)
        {
            var openedViews = Library.Views.GetOpenedViews(UiApp);

            // The test is a prefix match on the active view's name, so a paged schedule such as
            // "Report /2/" counts for the definition named "Report".
            if (Doc.ActiveView.GetViewName().StartsWith(model.SpreadsheetScheduleName))
            {
                Messages.ShowWarning("Can not complete the action as one of the schedules for the spreadsheet " + Path.GetFileName(model.FileName) + " is active. Select different view and try again.", handle);
                return true;
            }
            return false;
        }

        private SpreadsheetGear.IWorksheet GetWorksheet(ImportSpreadsheetModel model, WindowHandle handle)
        {
            SpreadsheetGear.IWorksheet worksheet = null;
            // When no workbook is returned, FileExists is called only for its warning, and the
            // method returns null.
            var workbook = model.GetWorkbook();
            if (workbook == null)
            {
                FileExists(model, handle);
            }
            else
            {
                // Worksheet names are matched with IsEqualTo; the first match is used.
                foreach (SpreadsheetGear.IWorksheet ws in workbook.Worksheets)
                {
                    if (ws.Name.IsEqualTo(model.WorksheetName))
                    {
                        worksheet = ws;
                        break;
                    }
                }

                // A warning is shown when the workbook loads but has no worksheet with the stored
                // name.
                if (worksheet == null)
                {
                    Messages.ShowWarning(string.Format("Can not import because file does not contain worksheet:\n{0}.".Translate(), model.WorksheetName), handle);
                }
            }

            return worksheet;
        }

        private void ExecuteImportOrUpdate(ImportSpreadsheetModel model, WindowHandle handle)
        {
            // Stored for SetCellStyle, which reads the sizing factors from it.
            currentModel = model;
            var worksheet = GetWorksheet(model, handle);
            if (worksheet == null)
            {
                return;
            }
            SpreadsheetGear.IRange range = null;
            // A stored address that cannot be parsed falls back to the worksheet's used range
            // instead of aborting; no address also means the used range.
            if (model.RangeAddress.IsNotEmpty())
            {
                try
                {
                    range = worksheet.Cells[model.RangeAddress];
                }
                catch (Exception ex)
                {
                    range = worksheet.UsedRange;
                }
            }
            else if (range == null)
            {
                range = worksheet.UsedRange;
            }

            LogMessage = string.Empty;

            // The note blocks use this generic annotation family, loaded from the application's
            // support folder when the document does not have it yet.
            string FamilyName = "Mitero_Report_Generic_Annotation";
            var family = Doc.GetFamilies(Autodesk.Revit.DB.BuiltInCategory.OST_GenericAnnotation).FirstOrDefault(x => x.Name == FamilyName) as Autodesk.Revit.DB.Family;
            if (family == null)
            {
                var source = Application.SupportPath.ConcatWith("Generic Annotations\\").EnsureEndsWithBackslash().ConcatWith(FamilyName).ConcatWith(".rfa");
                Doc.LoadFamily(source, out family);
            }
            // If the family is neither found nor loaded, the import stops without a warning.
            if (family == null)
            {
                return;
            }

            // Checked before anything is deleted, so an active schedule leaves the existing
            // schedules intact.
            if (IsActiveView(model, handle))
            {
                return;
            }

            // Existing schedule properties are read before deletion so saved column widths and
            // sheet placements can be restored afterwards.
            model.ReadExistingProperties(Doc, Schedules);
            DeleteSchedule(model);

            List<CombinedRange> chunks = new List<CombinedRange>();
            int rowsPerPage = model.RowsPerPage;
            // Paging applies only when RowsPerPage is positive and below the range's total row
            // count. For 25 rows with 1 header row and 10 rows per page, 24 data rows split into
            // 10, 10 and 4, and each page repeats the header, giving 11, 11 and 5 rows.
            if (rowsPerPage > 0 && rowsPerPage < range.RowCount)
            {
                int startRow = range.Row + model.NumberOfHeaderRows;
                int startCol = range.Column;
                int totalRows = range.RowCount - model.NumberOfHeaderRows;
                int chunkSize = rowsPerPage;

                SpreadsheetGear.IRange headerRange = null;
                if (model.NumberOfHeaderRows > 0)
                {
                    // The header block spans the first NumberOfHeaderRows rows across the full
                    // width of the range.
                    headerRange = worksheet.Cells[range.Row, startCol, range.Row + model.NumberOfHeaderRows - 1, startCol + range.ColumnCount - 1];
                }

                for (int row = 0; row < totalRows; row += rowsPerPage)
                {
                    // The last page takes whatever data rows remain.
                    int currentChunkSize = Math.Min(chunkSize, totalRows - row);
                    var dataRange = worksheet.Cells[startRow + row, startCol, startRow + row + currentChunkSize - 1, startCol + range.ColumnCount - 1];

                    CombinedRange combinedRange = new CombinedRange(headerRange, dataRange);
                    chunks.Add(combinedRange);
                }
            }
            else
            {
                // Without paging the whole range becomes one chunk, with any header rows treated
                // as ordinary rows.
                chunks.Add(new CombinedRange(range, null));
            }

            int fileIndex = 0;
            for (int chunkIndex = 0; chunkIndex < chunks.Count; chunkIndex++)
            {
                CombinedRange chunk = chunks[chunkIndex];
                using (MySubTransaction myTransaction = new MySubTransaction(Doc))
                {
                    myTransaction.Start("Create schedule.");

                    // A new note-block schedule for the family is created per chunk.
                    NewSchedule = Autodesk.Revit.DB.ViewSchedule.CreateNoteBlock(Doc, family.Id);
                    if (NewSchedule != null)
                    {
                        var scheduleName = model.SpreadsheetScheduleName;
                        if (chunks.Count > 1)
                        {
                            // With several chunks each schedule name gets a page suffix, such as
                            // "Report /1/" and "Report /2/".
                            scheduleName += $" /{++fileIndex}/";
                        }
                        NewSchedule.Name = scheduleName;

                        // Adds only the first schedulable field not already in the field order,
                        // then stops.
                        foreach (var f in NewSchedule.Definition.GetSchedulableFields())
                        {
                            bool isExist = false;
                            foreach (var io in NewSchedule.Definition.GetFieldOrder())
                            {
                                if (NewSchedule.Definition.GetField(io).GetSchedulableField() == f)
                                {
                                    isExist = true;
                                    break;
                                }
                            }

                            if (!isExist)
                            {
                                NewSchedule.Definition.AddField(f);
                                break;
                            }
                        }

                        // Despite their names, section_header holds the Body section and
                        // section_body holds the Header section; all cell content goes into the
                        // Header section.
                        Autodesk.Revit.DB.TableData td = NewSchedule.GetTableData();
                        Autodesk.Revit.DB.TableSectionData section_header = td.GetSectionData(Autodesk.Revit.DB.SectionType.Body);
                        Autodesk.Revit.DB.TableSectionData section_body = td.GetSectionData(Autodesk.Revit.DB.SectionType.Header);

                        try
                        {
                            // A failure to hide column headers is ignored so the import continues.
                            NewSchedule.Definition.ShowHeaders = false;
                        }
                        catch (Exception)
                        {
                        }

                        double columnWidthSum = 0;
                        int colCount = chunk.ColumnCount;
                        // Inserting at positions 1 through count-1 grows the section by count-1
                        // columns and rows, matching the indices the cell loop writes.
                        for (int j = 1; j < colCount; ++j)
                        {
                            section_body.InsertColumn(j);
                        }

                        int rowCount = chunk.RowCount;
                        for (int i = 1; i < rowCount; ++i)
                        {
                            section_body.InsertRow(i);
                        }

                        // A definition whose line style no longer exists uses the first style in
                        // the sorted list.
                        var lineStyle = LineStyles.Where(x => x.Name.IsEqualTo(model.LineStyleName)).FirstOrDefault();
                        if (lineStyle == null)
                        {
                            lineStyle = LineStyles[0];
                        }

                        for (int i = 0; i < rowCount; ++i)
                        {
                            for (int j = 0; j < colCount; ++j)
                            {
                                try
                                {
                                    var rng = chunk[i, j];
                                    int index = j;
                                    string text = string.Empty;
                                    double columnWidth = rng.Width;
                                    double rowHeight = rng.RowHeight;
                                    // The formatted text is preferred; the raw value is used only
                                    // when there is no text.
                                    if (rng.Text != null)
                                    {
                                        text = rng.Text;
                                    }
                                    else if (rng.Value != null)
                                    {
                                        text = rng.Value.ToString();
                                    }
                                    // Cells in the first row are cleared before their text is set.
                                    if (i == 0)
                                    {
                                        section_body.ClearCell(i, index);
                                    }
                                    section_body.SetCellText(i, index, text);

                                    var fColor = new Autodesk.Revit.DB.Color(rng.Font.Color.R, rng.Font.Color.G, rng.Font.Color.B);
                                    var bgColor = new Autodesk.Revit.DB.Color(rng.Interior.Color.R, rng.Interior.Color.G, rng.Interior.Color.B);

                                    // Conditional formatting override
                                    if (rng.FormatConditionsDefined && rng.FormatConditions.Count > 0)
                                    {
                                        // Each conditional format with an interior replaces the
                                        // background color, so the last such condition wins.
                                        for (int i1 = 0; i1 < rng.FormatConditions.Count; ++i1)
                                        {
                                            var fc = rng.FormatConditions[i1];
                                            if (fc.Interior != null)
                                            {
                                                bgColor = new Autodesk.Revit.DB.Color(fc.Interior.Color.R, fc.Interior.Color.G, fc.Interior.Color.B);
                                            }
                                        }
                                    }

                                    var borderLeft = Autodesk.Revit.DB.ElementId.InvalidElementId;
                                    var borderRight = Autodesk.Revit.DB.ElementId.InvalidElementId;
                                    var borderTop = Autodesk.Revit.DB.ElementId.InvalidElementId;
                                    var borderBottom = Autodesk.Revit.DB.ElementId.InvalidElementId;
                                    // Each edge whose ColorIndex is -1 or greater receives the
                                    // definition's line style; the other edges keep
                                    // InvalidElementId.
                                    if (rng.Borders[SpreadsheetGear.BordersIndex.EdgeLeft].ColorIndex >= -1)
                                    {
                                        borderLeft = lineStyle.Id;
                                    }
                                    if (rng.Borders[SpreadsheetGear.BordersIndex.EdgeRight].ColorIndex >= -1)
                                    {
                                        borderRight = lineStyle.Id;
                                    }
                                    if (rng.Borders[SpreadsheetGear.BordersIndex.EdgeTop].ColorIndex >= -1)
                                    {
                                        borderTop = lineStyle.Id;
                                    }
                                    if (rng.Borders[SpreadsheetGear.BordersIndex.EdgeBottom].ColorIndex >= -1)
                                    {
                                        borderBottom = lineStyle.Id;
                                    }

                                    // A cell counts as merged when its merge area covers more than
                                    // one row or column.
                                    bool isMerged = rng.MergeArea.ColumnCount > 1 || rng.MergeArea.RowCount > 1;

                                    bool isFirst = rng.MergeArea.Column == rng.Column && rng.MergeArea.Row == rng.Row;

                                    // The merge is created once, from the top-left cell of the
                                    // area, using the same row and column extents in section
                                    // coordinates.
                                    if (isMerged && isFirst)
                                    {
                                        Autodesk.Revit.DB.TableMergedCell mergedCell = new Autodesk.Revit.DB.TableMergedCell(i, index, i + rng.MergeArea.RowCount - 1, index + rng.MergeArea.ColumnCount - 1);
                                        section_body.MergeCells(mergedCell);
                                    }

                                    // Row height is passed only for column 0, so each row is sized
                                    // once; other columns pass zero.
                                    SetCellStyle(section_body, i, index, rng.Font.Name, rng.Font.Bold, rng.Font.Italic, rng.Font.Size, fColor, bgColor, Autodesk.Revit.DB.Color.InvalidColorValue, borderLeft, borderRight, borderTop, borderBottom, columnWidth, GetHorizontalAlignment(rng.HorizontalAlignment), GetVerticalAlignment(rng.VerticalAlignment), isMerged, index == 0 ? rowHeight : 0);
                                    // Only first-row widths are summed, giving the total table
                                    // width.
                                    if (i == 0)
                                    {
                                        columnWidthSum += columnWidth;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failing cell is logged and the loop goes on with the next
                                    // cell.
                                    Logs.Add(new LogModel(ex.Message, LogLevel.Error));
                                }
                            }

                            // The summed width is scaled the same way as single columns, for
                            // example widths 50 and 70 with factor 1.0 give 0.12, and applied to
                            // the first column of the Body section after each row.
                            double colWidth = columnWidthSum * model.ColumnWidthFactor / 1000.0;
                            section_header.SetColumnWidth(0, colWidth);

                            section_body.RefreshData();
                        }

                        // Content is committed and the document regenerated before the style
                        // passes run.
                        myTransaction.Commit();
                        Doc.Regenerate();

                        // Two separate UpdateStyles passes flip cell (0,0) boldness and back,
                        // leaving its original boldness with the Bold override enabled.
                        myTransaction.Start("updating");
                        UpdateStyles(section_body);
                        myTransaction.Commit();
                        Doc.Regenerate();

                        myTransaction.Start("updating");
                        UpdateStyles(section_body);
                        myTransaction.Commit();
                        Doc.Regenerate();

                        // A saved holder is matched by schedule name; when none matches, the first
                        // chunk falls back to the first saved holder.
                        if (NewSchedule != null && model.SchedulesHolder.Any())
                        {
                            var holder = model.SchedulesHolder.FirstOrDefault(x => x.Name == NewSchedule.Name);
                            holder = holder ?? (chunkIndex == 0 ? model.SchedulesHolder.FirstOrDefault() : holder);
                            if (holder != null)
                            {
                                RestoreColumnsWidth(holder);
                                RestoreScheduleInstances(holder);
                            }
                        }

                        // The schedule's UniqueId is recorded on the definition, presumably so
                        // DeleteExisting can find it on a later reload or unload.
                        model.AddScheduleId(NewSchedule.UniqueId);
                    }
                }
            }
        }

        private void RestoreColumnsWidth(ScheduleViewHolder holder)
        {
            // Saved widths are applied to the Header section's columns, one per saved value; extra
            // columns keep their widths.
            Autodesk.Revit.DB.TableSectionData sectionData = NewSchedule.GetTableData().GetSectionData(Autodesk.Revit.DB.SectionType.Header);
            for (int i = 0; i < sectionData.NumberOfColumns; i++)
            {
                if (holder.ColumnsWidth != null && i < holder.ColumnsWidth.Count)
                {
                    sectionData.SetColumnWidth(i, holder.ColumnsWidth[i]);
                }
            }
        }

        private void RestoreScheduleInstances(ScheduleViewHolder holder)
        {
            // Each saved placement is recreated on its sheet at the saved position; sheets that no
            // longer exist are skipped.
            foreach (var si in holder.InstancesHolder)
            {
                var sheet = Doc.GetElement(si.SheetId.NewElementIdEx()) as Autodesk.Revit.DB.ViewSheet;
                if (sheet != null)
                {
                    sheet.CreateScheduleInstance(NewSchedule, si.Position);
                }
            }
        }

        private void DeleteSchedule(ImportSpreadsheetModel model)
        {
            using (MySubTransaction myTransaction = new MySubTransaction(Doc))
            {
                myTransaction.Start("Delete existing.");
                // Deletion runs in its own sub-transaction before any new schedule is created.
                model.DeleteExisting(Doc);
                myTransaction.Commit();
            }
        }

        private void ExecuteUnload(ImportSpreadsheetModel model, WindowHandle handle)
        {
            // The lookup can show missing-file or missing-worksheet warnings, but deletion and
            // removal from Models happen regardless of its result.
            var worksheet = GetWorksheet(model, handle);
            DeleteSchedule(model);
            Models.Remove(model);
        }

        public void PlaceOnSheet()
        {
            // The schedule is put back on ExistingSheet at ExistingInsertion only when a sheet was
            // recorded.
            if (ExistingSheet != null)
            {
                using (MySubTransaction myTransaction = new MySubTransaction(Doc))
                {
                    myTransaction.Start("Place back on sheet.");
                    ExistingSheet.CreateScheduleInstance(NewSchedule, ExistingInsertion).UpdateGraphics(Doc);
                    Doc.RegenerateDocument();
                    myTransaction.Commit();
                }
            }

            using (MySubTransaction myTransaction = new MySubTransaction(Doc))
            {
                myTransaction.Start("Change style");
                // The first pass sets bold with the Bold override on every cell of the Header
                // section's first row; the break after the inner loop limits it to that row.
                if (NewSchedule is Autodesk.Revit.DB.ViewSchedule vs)
                {
                    var sectionData = vs.GetTableData().GetSectionData(Autodesk.Revit.DB.SectionType.Header);
                    for (int i = 0; i < sectionData.NumberOfRows; i++)
                    {
                        for (int j = 0; j < sectionData.NumberOfColumns; j++)
                        {
                            var cs = sectionData.GetTableCellStyle(i, j);
                            var opts = cs.GetCellStyleOverrideOptions();
                            opts.Bold = true;
                            cs.IsFontBold = true;
                            cs.SetCellStyleOverrideOptions(opts);
                            sectionData.SetCellStyle(i, j, cs);
                        }
                        break;
                    }
                }
                myTransaction.Commit();
            }

            using (MySubTransaction myTransaction = new MySubTransaction(Doc))
            {
                myTransaction.Start("Change style");
                // The second pass keeps the Bold override but sets the font to non-bold on the
                // same first-row cells.
                if (NewSchedule is Autodesk.Revit.DB.ViewSchedule vs)
                {
                    var sectionData = vs.GetTableData().GetSectionData(Autodesk.Revit.DB.SectionType.Header);
                    for (int i = 0; i < sectionData.NumberOfRows; i++)
                    {
                        for (int j = 0; j < sectionData.NumberOfColumns; j++)
                        {
                            var cs = sectionData.GetTableCellStyle(i, j);
                            var opts = cs.GetCellStyleOverrideOptions();
                            opts.Bold = true;
                            cs.IsFontBold = false;
                            cs.SetCellStyleOverrideOptions(opts);
                            sectionData.SetCellStyle(i, j, cs);
                        }
                        break;
                    }
                }
                myTransaction.Commit();
            }
        }

        internal void TestData(int v)
        {
            // Alters every definition according to v: 2 renames the worksheet, 3 renames the
            // schedule, 4 shifts the stored file date by 12 minutes and marks it out of date, and
            // any other value renames the file and marks it not found.
            foreach (var m in Models)
            {
                switch (v)
                {
                    case 2:
                        m.WorksheetName = m.WorksheetName + " - abc";
                        break;

                    case 3:
                        m.SpreadsheetScheduleName = m.SpreadsheetScheduleName + " - abc";
                        break;

                    case 4:
                        m.SpreadsheetFileDate = m.SpreadsheetFileDate.AddMinutes(12);
                        m.OutOfDate = true;
                        break;

                    default:
                        m.SpreadsheetFileName = m.SpreadsheetFileName.Replace(".xlsx", "-abc.xlsx");
                        m.FileNotFound = true;
                        break;
                }
            }
        }

        public void StartFresh()
        {
            // Clears all definitions; the project data changes only when SaveData runs.
            Models.Clear();
        }

        internal void LoadTestData()
        {
            var data = @"[{""SpreadsheetFileName"":""C:\\Users\\testuser\\Downloads\\subcomp.xlsx"",""WorksheetName"":""test 1"",""SpreadsheetFileDate"":""2025-02-15T16:30:21.1100968+01:00"",""SpreadsheetFilterIndex"":1,""SpreadsheetScheduleName"":""subcomp-test 1"",""ColumnWidthFactor"":1.0,""LineStyleName"":""<Area Based Load Boundary>"",""RowHeightFactor"":1.0,""RangeAddress"":""$A$1:$CS$4"",""NumberOfHeaderRows"":""0"",""RowsPerPage"":""0"",""Status"":1},{""SpreadsheetFileName"":""C:\\Users\\testuser\\Downloads\\subcomp.xlsx"",""WorksheetName"":""čšž !@$"",""SpreadsheetFileDate"":""2025-02-15T16:30:21.1100968+01:00"",""SpreadsheetFilterIndex"":1,""SpreadsheetScheduleName"":""subcomp-čšž !@$"",""ColumnWidthFactor"":1.0,""LineStyleName"":""<Area Based Load Boundary>"",""RowHeightFactor"":1.0,""RangeAddress"":""$A$1:$D$7"",""NumberOfHeaderRows"":""0"",""RowsPerPage"":""0"",""Status"":1},{""SpreadsheetFileName"":""C:\\Users\\testuser\\Downloads\\subcomp2.xlsx"",""WorksheetName"":""testing"",""SpreadsheetFileDate"":""2025-02-15T19:58:27.6511542+01:00"",""SpreadsheetFilterIndex"":1,""SpreadsheetScheduleName"":""subcomp2-testing"",""ColumnWidthFactor"":1.0,""LineStyleName"":""<Area Based Load Boundary>"",""RowHeightFactor"":1.5,""RangeAddress"":""$A$1:$D$7"",""NumberOfHeaderRows"":""0"",""RowsPerPage"":""0"",""Status"":1}]";
            // Replaces Models with definitions parsed from an embedded JSON sample in the same
            // shape SaveData writes.
            var test = JsonConvert.DeserializeObject<ObservableCollection<ImportSpreadsheetModel>>(data);
            Models.Clear();
            foreach (var t in test)
            {
                Models.Add(t);
            }
        }

        internal void ReloadAllModels(bool outdatedOnly, WindowHandle handle)
        {
            // Marks definitions for Reload, optionally only those flagged OutOfDate; definitions
            // that fail IsReadOnly are skipped and show that check's warning.
            foreach (var model in Models)
            {
                if (outdatedOnly)
                {
                    if (!model.OutOfDate)
                    {
                        continue;
                    }
                }
                if (IsReadOnly(model, handle))
                {
                    continue;
                }
                model.Status = ImportSpreadsheetStatusEnum.Reload;
            }
        }

        /// <summary>
        /// Presents a header range and a data range as one stacked table, so a page of rows can
        /// repeat the header rows.
        /// </summary>
        class CombinedRange
        {
            /// <summary>
            /// Column count comes from the first area; the header and data areas span the same
            /// columns.
            /// </summary>
            public int ColumnCount { get { return Areas[0].ColumnCount; } }

            /// <summary>
            /// Row count is the sum of the areas, so one header row plus 10 data rows gives 11.
            /// </summary>
            public int RowCount => Areas.Sum(a => a.RowCount);

            public List<SpreadsheetGear.IRange> Areas { get; } = new List<SpreadsheetGear.IRange>();

            public CombinedRange(SpreadsheetGear.IRange header, SpreadsheetGear.IRange data)
            {
                if (header != null)
                {
                    Areas.Add(header);
                }
                if (data != null)
                {
                    Areas.Add(data);
                }
            }

            /// <summary>
            /// Maps a combined row index into the area that holds it: with a 1-row header and 10
            /// data rows, row 0 is the header row and row 5 is data row 4.
            /// </summary>
            public SpreadsheetGear.IRange this[int rowIndex, int colIndex]
            {
                get
                {
                    int totalRows = 0;
                    foreach (var area in Areas)
                    {
                        if (rowIndex < totalRows + area.RowCount)
                        {
                            int localRow = rowIndex - totalRows;
                            return area.Worksheet.Cells[area.Row + localRow, area.Column + colIndex];
                        }
                        totalRows += area.RowCount;
                    }

                    // A row index past the last area raises IndexOutOfRangeException, which the
                    // import's cell loop catches and logs.
                    throw new IndexOutOfRangeException();
                }
            }
        }
    }
}
