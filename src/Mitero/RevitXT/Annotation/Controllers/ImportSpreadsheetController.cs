/*
 * Copies a cell range from the active worksheet of a SpreadsheetGear workbook into the Revit
 * document as a note-block schedule whose header section reproduces the cells' text, merges,
 * borders, colours, font style and sizes. The constructor picks a schedule name that no existing
 * schedule uses, loads the saved UI options, and reads the document's schedules, schedule
 * placements on sheets and line styles. Execute makes sure the annotation family is loaded,
 * deletes any schedule with the same name while remembering its sheet and top-left corner, and
 * then builds the new schedule cell by cell inside sub-transactions. PlaceOnSheet runs after
 * Execute, reuses the state Execute left behind to put the schedule back on that sheet, and then
 * restyles the first header row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Annotation.Models;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Properties;
using SpreadsheetGear;

namespace Mitero.RevitXT.Annotation.Controllers
{
    using View = Autodesk.Revit.DB.View;
    using Color = Autodesk.Revit.DB.Color;
    using Settings = Mitero.RevitXT.Properties.Settings;
    using Family = Autodesk.Revit.DB.Family;
    using File = System.IO.File;
    using Messages = Mitero.Library.Messages;
    internal class ImportSpreadsheetController : RvtController
    {
        #region Properties
        /// <summary>
        /// Holds the workbook to read from and the target schedule name; Execute reads both.
        /// </summary>
        public ImportSpreadsheetModel Model { get; set; }
        /// <summary>
        /// Filled by ReadData; Execute looks up a schedule with the target name here to find the
        /// one it must replace.
        /// </summary>
        public Dictionary<string, View> Schedules { get; set; }
        public UiImportSpreadsheetModel UiModel { get; set; }
        public List<Category> LineStyles { get; set; }
        public Category SelectedLinestyle { get; set; }
        /// <summary>
        /// Searched by schedule name to find where the replaced schedule was placed on a sheet.
        /// </summary>
        public List<ScheduleSheetInstance> ScheduleSheetInstances { get; set; }
        public List<View> Sheets { get; set; }
        /// <summary>
        /// Top-left corner of the replaced schedule's placement; written by Execute and read by
        /// PlaceOnSheet.
        /// </summary>
        public XYZ ExistingInsertion { get; set; }
        /// <summary>
        /// Stays null when no same-named schedule was placed on a sheet, and PlaceOnSheet then
        /// skips re-placing.
        /// </summary>
        public ViewSheet ExistingSheet { get; set; }
        public ViewSchedule NewSchedule { get; set; }
        /// <summary>
        /// Set to empty once Execute gets past the data check, and set to a message when there is
        /// nothing to import.
        /// </summary>
        public string LogMessage { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Order matters here: LineStyles must exist before ReadData, because ReadData appends to
        /// it.
        /// </summary>
        public ImportSpreadsheetController(UIApplication uiapp)
            : base(uiapp)
        {
            Model = new ImportSpreadsheetModel();

            // replace {n} if exists
            Model.SpreadsheetScheduleName = Locale._T("Imported Spreadsheet");
            // Until Execute builds one, no new schedule exists and PlaceOnSheet has nothing to
            // style.
            NewSchedule = null;

            // Each pass rebuilds the name from the base text, not from the previous attempt. For
            // example, if "Imported Spreadsheet" and "Imported Spreadsheet 1" both exist, the loop
            // stops at "Imported Spreadsheet 2".
            var existingSchedules = Views.GetSchedules(Doc);
            var count = 1;
            while (existingSchedules.ContainsKey(Model.SpreadsheetScheduleName))
            {
                Model.SpreadsheetScheduleName = Locale._T("Imported Spreadsheet").ConcatWith(" ").ConcatWith(count.ToString());
                count++;
            }

            Schedules = new Dictionary<string, View>();
            LineStyles = new List<Category>();

            // ReadData later replaces Schedules with the document's schedules.
            LoadSettings();
            ReadData();
        }

        #endregion

        #region Methods

        public override void LoadSettings()
        {
            // setting options
            var uiImportXlsModel = Settings.Default.UiImportSpreadsheetModel;
            // Factors of zero or less would give zero or negative column widths and row heights in
            // SetCellStyle. They are therefore reset to the defaults of 1 for width and 1.5 for
            // height.
            UiModel = UiImportSpreadsheetModel.LoadJson(uiImportXlsModel);

            // default
            if (UiModel.ColumnWidthFactor <= 0)
            {
                UiModel.ColumnWidthFactor = 1;
            }

            if (UiModel.RowHeightFactor <= 0)
            {
                UiModel.RowHeightFactor = 1.5;
            }
        }

        public override void SaveSettings()
        {
            // SelectedLinestyle must have been set through LineStyleExists or DefaultLineStyle
            // first, because its Name is read without a null check.
            UiModel.LineStyleName = SelectedLinestyle.Name;
            var uiJson = UiModel.GetJson();

            Settings.Default.UiImportSpreadsheetModel = uiJson;
            Settings.Default.Save();
        }

        /// <summary>
        /// The range selected in the worksheet window is used only when it covers more than one
        /// cell. A single selected cell falls back to the sheet's whole used range.
        /// </summary>
        public override void Execute()
        {
            // select some area from Xls
            var xlsWS = Model.GetWorkbook().ActiveSheet as IWorksheet;

            IRange range = null;
            var colCount = xlsWS.WindowInfo.RangeSelection.ColumnCount;
            var rowCount = xlsWS.WindowInfo.RangeSelection.RowCount;
            // All three alternatives mean both counts are at least 1 and at least one is above 1.
            // So a 1×1 selection fails this test.
            if (colCount > 1 && rowCount > 1 || colCount == 1 && rowCount > 1 || colCount > 1 && rowCount == 1)
            {
                range = xlsWS.WindowInfo.RangeSelection;
            }

            // check range
            if (range == null && xlsWS.UsedRange.CellCount == 1 && xlsWS.UsedRange.RowCount == 1)
            {
                // The import is refused only when nothing larger than one cell is selected and the
                // used range is itself one cell.
                LogMessage = Locale._T("Can not find data to import. Please select range in the spreadsheet.");
                return;
            }

            // if no range selected, select whole spreadsheet
            if (range == null)
            {
                range = xlsWS.UsedRange;
            }

            LogMessage = string.Empty;

            #region ensure annot-family exists
            // Looks for the annotation type by name among the loaded generic annotation types.
            // What is kept is the owning family's Id, which CreateNoteBlock takes below.
            var annotSymbols = Selection.GetSymbols(Doc, new[] { BuiltInCategory.OST_GenericAnnotation });

            var annotFamilyName = "Mitero_Report_Generic_Annotation";
            var annotSymbolTypeId = ElementId.InvalidElementId;

            // if annot-family does not exists, create it
            foreach (var symbol in annotSymbols)
            {
                var annotSymbolType = symbol as AnnotationSymbolType;
                if (annotSymbolType == null)
                {
                    continue;
                }

                if (!annotSymbolType.Name.IsEqualTo(annotFamilyName))
                {
                    continue;
                }

                annotSymbolTypeId = annotSymbolType.Family.Id;
                break;
            }

            // Path of the family file under the application's support folder, used only when the
            // type is not loaded yet.
            var path = Application.SupportPath.ConcatWith("Generic Annotations\\").EnsureEndsWithBackslash()
                .ConcatWith(annotFamilyName).ConcatWith(".rfa");

            if (annotSymbolTypeId == null || annotSymbolTypeId == ElementId.InvalidElementId)
            {
                if (File.Exists(path))
                {
                    Family rvtFamily;
                    // After loading, the symbols are searched again, because the loaded family's
                    // types are only found by name. The type is activated before its family id is
                    // kept.
                    Doc.LoadFamily(path, out rvtFamily);

                    var symbols = Selection.GetSymbols(Doc, new[] { BuiltInCategory.OST_GenericAnnotation });
                    foreach (var symbol in symbols)
                    {
                        var annotationSymbolType = symbol as AnnotationSymbolType;
                        if (annotationSymbolType == null)
                        {
                            continue;
                        }

                        if (!annotationSymbolType.Name.IsEqualTo(annotFamilyName))
                        {
                            continue;
                        }

                        annotationSymbolType.ActivateSymbol();

                        annotSymbolTypeId = annotationSymbolType.Family.Id;
                        break;
                    }

                }
            }
            #endregion

            // error, can not create annot-family
            if (annotSymbolTypeId == null || annotSymbolTypeId == ElementId.InvalidElementId)
            {
                // The method stops here without setting LogMessage when the family is neither
                // loaded nor found on disk.
                return;
            }

            // error, will be replaced
            if (ActiveView.Name.IsEqualTo(Model.SpreadsheetScheduleName))
            {
                // The same-named schedule is deleted below. If the user is viewing it, that
                // deletion would remove the active view.
                Messages.ShowWarning(string.Format(
                    "Can not import because active view will be replaced: {0}. Please select different view and run the tool again."
                        .Translate(), Model.SpreadsheetScheduleName), HWndRevit);
                return;
            }

            // delete existing & save position
            using (var st = new MySubTransaction(Doc))
            {
                st.Start("Delete existing.");

                // Uses the schedule list read by ReadData, so a schedule added after the
                // controller was built is not seen here.
                var existing =
                    Schedules.Where(kvp => kvp.Key.ToString().IsEqualTo(Model.SpreadsheetScheduleName)).FirstOrDefault();

                if (existing.Key != null && existing.Value != null)
                {
                    var scheduleSheetInstance =
                        ScheduleSheetInstances.Where(s => s.Name.IsEqualTo(Model.SpreadsheetScheduleName)).FirstOrDefault();

                    if (scheduleSheetInstance != null)
                    {
                        ExistingSheet = scheduleSheetInstance.GetSheet();
                        if (ExistingSheet != null)
                        {
                            // Tries the bounding box in the sheet's view first and falls back to
                            // the model bounding box. If both are null, ExistingInsertion keeps
                            // its previous value.
                            var bb = scheduleSheetInstance.get_BoundingBox(ExistingSheet);
                            if (bb == null)
                            {
                                bb = scheduleSheetInstance.get_BoundingBox(null);
                            }

                            if (bb != null)
                            {
                                ExistingInsertion = bb.GetTopLeftPt();
                            }
                        }
                    }

                    // Deleting the schedule also removes its placement on the sheet. That is why
                    // the sheet and corner are recorded first.
                    Doc.DeleteElement(existing.Value);
                }

                st.Commit();
            }

            #region

            // create new
            using (var t = new MySubTransaction(Doc))
            {
                t.Start("Create schedule.");

                // A note block built from the annotation family; the spreadsheet content goes into
                // its header section, not into its body.
                NewSchedule = ViewSchedule.CreateNoteBlock(Doc, annotSymbolTypeId);

                if (NewSchedule != null)
                {
                    NewSchedule.Name = Model.SpreadsheetScheduleName;

                    // add a field to initialize table
                    var schedulableFields = NewSchedule.Definition.GetSchedulableFields();
                    // Adds exactly one field that the schedule does not already show, then stops.
                    // This gives the table a body column, whose width is set after the cell loop.
                    foreach (var schedulableField in schedulableFields)
                    {
                        var inSchedule = false;
                        foreach (var fieldId in NewSchedule.Definition.GetFieldOrder())
                        {
                            if (NewSchedule.Definition.GetField(fieldId).GetSchedulableField() == schedulableField)
                            {
                                inSchedule = true;
                                break;
                            }
                        }

                        if (!inSchedule)
                        {
                            NewSchedule.Definition.AddField(schedulableField);
                            break;
                        }
                    }

                    var tableData = NewSchedule.GetTableData();
                    var section = tableData.GetSectionData(SectionType.Body);
                    var header = tableData.GetSectionData(SectionType.Header);

                    // hide header
                    try
                    {
                        // Any failure to hide the column headings is ignored, and the import goes
                        // on.
                        NewSchedule.Definition.ShowHeaders = false;
                    }
                    catch (Exception)
                    {
                    }

                    var totalWidth = 0.0;

                    // table insert first col, first row
                    
                    for (var col = 1; col < range.ColumnCount; col++)
                    {
                        // The header grows by ColumnCount−1 columns and RowCount−1 rows. For a
                        // 3-row by 4-column range, that means column inserts at 1, 2 and 3 and row
                        // inserts at 1 and 2.
                        header.InsertColumn(col);
                    }

                    for (var row = 1; row < range.RowCount; row++)
                    {
                        header.InsertRow(row);
                    }

                    // Every visible border uses this one line style; the Excel border colour and
                    // weight are not carried over.
                    var ls = SelectedLinestyle;

                    // loop through range
                    foreach (IRange c in range) // each cell in range
                    {
                        try
                        {
                            // Indexes are relative to the range's top-left cell. With a range
                            // starting at C5, cell D7 maps to row 2, column 1.
                            var rowIndex = c.Row - range.Row;
                            var colIndex = c.Column - range.Column;

                            var value = string.Empty;
                            var width = c.Width;
                            var height = c.RowHeight;
                            // Prefers the displayed, formatted text and falls back to the raw
                            // value. A cell with neither gets an empty string.
                            if (c.Text != null)
                            {
                                value = c.Text;
                            }
                            else if (c.Value != null)
                            {
                                value = c.Value.ToString();
                            }

                            if (rowIndex == 0)
                            {
                                header.ClearCell(rowIndex, colIndex);
                            }

                            header.SetCellText(rowIndex, colIndex, value);
                            var fontColor = new Color(c.Font.Color.R, c.Font.Color.G, c.Font.Color.B);
                            var bgColor = new Color(c.Interior.Color.R, c.Interior.Color.G, c.Interior.Color.B);

                            var bLeft = ElementId.InvalidElementId;
                            var bRight = ElementId.InvalidElementId;
                            var bBottom = ElementId.InvalidElementId;
                            var bTop = ElementId.InvalidElementId;

                            // set style
                            if (c.Borders[BordersIndex.EdgeLeft].ColorIndex >= -1)
                            {
                                bLeft = ls.Id;
                            }

                            if (c.Borders[BordersIndex.EdgeRight].ColorIndex >= -1)
                            {
                                bRight = ls.Id;
                            }

                            if (c.Borders[BordersIndex.EdgeBottom].ColorIndex >= -1)
                            {
                                bBottom = ls.Id;
                            }

                            if (c.Borders[BordersIndex.EdgeTop].ColorIndex >= -1)
                            {
                                bTop = ls.Id;
                            }

                            // merged
                            var isMerged = c.MergeArea.ColumnCount > 1 || c.MergeArea.RowCount > 1;
                            // The merge is created once, from the top-left cell of the merge area.
                            // For a 2-row by 3-column merge at relative (1,0), that cell spans
                            // (1,0) to (2,2).
                            var isFirst = c.MergeArea.Column == c.Column && c.MergeArea.Row == c.Row;
                            if (isMerged && isFirst)
                            {
                                TableMergedCell mc = new TableMergedCell(rowIndex, colIndex,
                                    rowIndex + c.MergeArea.RowCount - 1, colIndex + c.MergeArea.ColumnCount - 1);
                                header.MergeCells(mc);
                            }

                            // Height is passed only for column 0, so each row's height is set
                            // once. For merged cells, SetCellStyle skips the column width.
                            SetCellStyle(header, rowIndex, colIndex, c.Font.Bold
                                , c.Font.Italic, c.Font.Size, fontColor, bgColor, Color.InvalidColorValue
                                , bLeft, bRight, bTop, bBottom, width, GetHorizontalAlignment(c.HorizontalAlignment)
                                , GetVerticalAlignment(c.VerticalAlignment), isMerged
                                , (colIndex == 0 ? height : 0));

                            if (rowIndex == 0)
                            {
                                // Adds up the widths of the first row only, giving the width of
                                // the whole range.
                                totalWidth += width;
                            }

                        }
                        catch (Exception e)
                        {
                            // A failure in one cell is logged, and the loop moves on to the next
                            // cell.
                            Logs.Add(new LogModel(e.Message, LogLevel.Error));
                        }
                    }

                    // set column width

                    var colWidth = totalWidth * UiModel.ColumnWidthFactor / 1000;

                    // The single body column gets the whole range's width. For example, first-row
                    // widths 64, 64 and 100 with factor 1 give 228 / 1000 = 0.228.
                    section.SetColumnWidth(0, colWidth);

                    // refresh
                    header.RefreshData();

                }

                t.Commit();
            }

            #endregion
        }

        /// <summary>
        /// Resets the borders of every body cell to none, and for the first row also empties the
        /// heading of the field at that column index.
        /// </summary>
        private void ClearHeaders(TableData data, TableSectionData body)
        {
            // clear
            for (var row = 0; row < body.NumberOfRows; row++)
            {
                for (var col = 0; col < body.NumberOfColumns; col++)
                {
                    try
                    {
                        // Errors for a single cell are swallowed so that the loop still reaches
                        // every other cell.
                        SetCellStyle(body, row, col, Color.InvalidColorValue, ElementId.InvalidElementId, ElementId.InvalidElementId, ElementId.InvalidElementId, ElementId.InvalidElementId);

                        if (row == 0)
                        {
                            NewSchedule.Definition.GetField(col).ColumnHeading = string.Empty;
                        }


                    }
                    catch (Exception)
                    {
                        // continue
                    }
                }
            }
        }

        public override void ReadData()
        {
            // Reloads from the document, so it reflects schedules and placements as they are when
            // it is called.
            Schedules = Views.GetSchedules(Doc);
            ScheduleSheetInstances = Views.GetScheduleSheetInstances(Doc);
            Sheets = Views.GetAllSheets(Doc);

            var lineCatetory = Doc.Settings.Categories.get_Item(BuiltInCategory.OST_Lines);
            // Each call appends the Lines subcategories to the current list. LineStyles must
            // therefore be empty beforehand, or the names repeat.
            foreach (Category cat in lineCatetory.SubCategories.Cast<Category>().ToList())
            {
                LineStyles.Add(cat);
            }

            // Sorting by name decides which style DefaultLineStyle picks when "Lines" is missing.
            LineStyles = LineStyles.OrderBy(l => l.Name).ToList();


        }

        public override void SaveData()
        {

        }

        /// <summary>
        /// Must run after Execute, since it relies on NewSchedule, ExistingSheet and
        /// ExistingInsertion set there.
        /// </summary>
        public void PlaceOnSheet()
        {
            // place back on sheet
            if (ExistingSheet != null)
            {
                using (var t = new MySubTransaction(Doc))
                {
                    t.Start("Place back on sheet.");

                    // Places the new schedule on the sheet that held the deleted one, at its
                    // recorded top-left corner.
                    var scheduleOnSheetId = ExistingSheet.CreateScheduleInstance(NewSchedule, ExistingInsertion);

                    scheduleOnSheetId.UpdateGraphics(Doc);
                    Doc.RegenerateDocument();

                    t.Commit();
                }
            }

            using (var st = new MySubTransaction(Doc))
            {
                st.Start("Change style");
                // first row bold
                var schedule = NewSchedule;
                if (schedule != null)
                {
                    var section = schedule.GetTableData().GetSectionData(SectionType.Header);

                    // The break after the inner loop limits this pass to row 0 of the header.
                    for (var row = 0; row < section.NumberOfRows; row++)
                    {
                        for (var col = 0; col < section.NumberOfColumns; col++)
                        {
                            var cellStyle = section.GetTableCellStyle(row, col);
                            var styleOptions = cellStyle.GetCellStyleOverrideOptions();

                            // This pass turns on the bold override and sets the first-row font to
                            // bold.
                            styleOptions.Bold = true;

                            cellStyle.IsFontBold = true;

                            cellStyle.SetCellStyleOverrideOptions(styleOptions);

                            section.SetCellStyle(row, col, cellStyle);
                        }
                        break;
                    }

                }

                st.Commit();
            }



            using (var st = new MySubTransaction(Doc))
            {
                st.Start("Change style");
                // first row not bold
                var schedule = NewSchedule;
                if (schedule != null)
                {
                    var section = schedule.GetTableData().GetSectionData(SectionType.Header);

                    // Same traversal as the pass above, again on row 0 only.
                    for (var row = 0; row < section.NumberOfRows; row++)
                    {
                        for (var col = 0; col < section.NumberOfColumns; col++)
                        {
                            var cellStyle = section.GetTableCellStyle(row, col);
                            var styleOptions = cellStyle.GetCellStyleOverrideOptions();

                            styleOptions.Bold = true;

                            // With the bold override still on and IsFontBold false, the first row
                            // ends up not bold. This is the final state this method leaves.
                            cellStyle.IsFontBold = false;

                            cellStyle.SetCellStyleOverrideOptions(styleOptions);

                            section.SetCellStyle(row, col, cellStyle);
                        }
                        break;
                    }

                }

                st.Commit();
            }

          
        }

        /// <summary>
        /// Applies one spreadsheet cell's formatting to a header cell, and does nothing when the
        /// section does not allow style overrides on that cell.
        /// </summary>
        private void SetCellStyle(TableSectionData tsd
            , Int32 row
            , Int32 col
            , bool bold
            , bool italic
            , double textSize
            , Color fontColor
            , Color bgColor
            , Color borderColor
            , ElementId borderLeft
            , ElementId borderRight
            , ElementId borderTop
            , ElementId bordeerBottom
            , double width
            , HorizontalAlignmentStyle hAlign
            , VerticalAlignmentStyle vAlign
            , bool isMerged
            , double height)
        {
            if (tsd.AllowOverrideCellStyle(row, col))
            {
                if (!isMerged)
                {
                    // Spreadsheet sizes are divided by 1000 after scaling. A width of 64 with
                    // factor 1 becomes 0.064, and a height of 15 with factor 1.5 becomes 0.0225.
                    // Merged cells skip this step so that the merge does not set a single column
                    // to the merged width.
                    var w = width * UiModel.ColumnWidthFactor / 1000;
                    tsd.SetColumnWidth(col, w);
                }

                if (height != 0)
                {
                    var h = height * UiModel.RowHeightFactor / 1000;
                    tsd.SetRowHeight(row, h);
                }

                var cellStyle = new TableCellStyle();
                var styleOverrideOptions = cellStyle.GetCellStyleOverrideOptions();

                styleOverrideOptions.BorderLeftLineStyle = true;
                styleOverrideOptions.BorderRightLineStyle = true;
                styleOverrideOptions.BorderTopLineStyle = true;
                styleOverrideOptions.BorderBottomLineStyle = true;

                styleOverrideOptions.HorizontalAlignment = true;
                styleOverrideOptions.VerticalAlignment = true;


                // Font size, font colour and background are overridden only where they differ from
                // a fresh style's defaults. Colours are also overridden only when they are valid.
                styleOverrideOptions.FontSize = cellStyle.TextSize == textSize ? false : true;
                styleOverrideOptions.Font = true;
                styleOverrideOptions.FontColor = cellStyle.TextColor == fontColor || !fontColor.IsValid ? false : true;
                styleOverrideOptions.BackgroundColor = cellStyle.BackgroundColor == bgColor || !bgColor.IsValid ? false : true;
                styleOverrideOptions.Bold = bold;
                styleOverrideOptions.Italics = italic;

                cellStyle.SetCellStyleOverrideOptions(styleOverrideOptions);


                if (fontColor.IsValid)
                {
                    cellStyle.TextColor = fontColor;
                }

                if (bgColor.IsValid)
                {
                    cellStyle.BackgroundColor = bgColor;
                }
                
                cellStyle.IsFontBold = bold;
                cellStyle.IsFontItalic = italic;
                cellStyle.TextSize = textSize;

                cellStyle.BorderLeftLineStyle = borderLeft;
                cellStyle.BorderRightLineStyle = borderRight;
                cellStyle.BorderTopLineStyle = borderTop;
                cellStyle.BorderBottomLineStyle = bordeerBottom;

                cellStyle.FontHorizontalAlignment = hAlign;
                cellStyle.FontVerticalAlignment = vAlign;

                // RefreshData runs after every cell, so a large range refreshes the section once
                // per cell.
                tsd.SetCellStyle(row, col, cellStyle);

                tsd.RefreshData();
            }

        }

        /// <summary>
        /// Overrides only the four border line styles of one cell; passing InvalidElementId for
        /// each edge clears its borders.
        /// </summary>
        private void SetCellStyle(TableSectionData tsd
            , Int32 row
            , Int32 col
            , Color borderColor
            , ElementId borderLeft
            , ElementId borderRight
            , ElementId borderTop
            , ElementId bordeerBottom)
        {
            if (tsd.AllowOverrideCellStyle(row, col))
            {
                var cellStyle = new TableCellStyle();
                var styleOverrideOptions = cellStyle.GetCellStyleOverrideOptions();

                styleOverrideOptions.BorderLeftLineStyle = true;
                styleOverrideOptions.BorderRightLineStyle = true;
                styleOverrideOptions.BorderTopLineStyle = true;
                styleOverrideOptions.BorderBottomLineStyle = true;

                cellStyle.SetCellStyleOverrideOptions(styleOverrideOptions);

                cellStyle.BorderLeftLineStyle = borderLeft;
                cellStyle.BorderRightLineStyle = borderRight;
                cellStyle.BorderTopLineStyle = borderTop;
                cellStyle.BorderBottomLineStyle = bordeerBottom;

                tsd.SetCellStyle(row, col, cellStyle);

                tsd.RefreshData();
            }

        }

        /// <summary>
        /// Also acts as a setter. It clears SelectedLinestyle and then selects the first style
        /// whose name matches through IsEqualTo. An empty name leaves nothing selected and returns
        /// false.
        /// </summary>
        internal bool LineStyleExists(string lineStyleName)
        {
            SelectedLinestyle = null;
            if (lineStyleName.IsNotEmpty())
            {
                SelectedLinestyle = LineStyles.Where(l => l.Name.IsEqualTo(lineStyleName)).FirstOrDefault();
            }

            return SelectedLinestyle != null;
        }

        /// <summary>
        /// Prefers the style named "Lines". Otherwise it picks the first style, in name order,
        /// whose name does not start with "&lt;". It returns an empty string when no style
        /// qualifies.
        /// </summary>
        internal string DefaultLineStyle()
        {
            var linesExists = LineStyleExists("Lines");

            if (!linesExists)
            {
                foreach (var ls in LineStyles)
                {
                    if (!ls.Name.StartsWith("<"))
                    {
                        LineStyleExists(ls.Name);
                        break;
                    }
                }
            }

            return SelectedLinestyle != null ? SelectedLinestyle.Name : string.Empty;
        }

        private HorizontalAlignmentStyle GetHorizontalAlignment(HAlign hAlign)
        {
            // The General alignment maps to Left. Any alignment other than Left, General or Right
            // maps to Center.
            if (hAlign == HAlign.Left || hAlign == HAlign.General)
            {
                return HorizontalAlignmentStyle.Left;
            }

            if (hAlign == HAlign.Right)
            {
                return HorizontalAlignmentStyle.Right;
            }

            return HorizontalAlignmentStyle.Center;
        }

        private VerticalAlignmentStyle GetVerticalAlignment(VAlign vAlign)
        {
            // Any alignment other than Top or Bottom maps to Middle.
            if (vAlign == VAlign.Top)
            {
                return VerticalAlignmentStyle.Top;
            }

            if (vAlign == VAlign.Bottom)
            {
                return VerticalAlignmentStyle.Bottom;
            }

            return VerticalAlignmentStyle.Middle;
        }

        #endregion
    }
}
