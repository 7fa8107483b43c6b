/*
 * Keeps Revit schedules and element parameters in step with worksheets of a SpreadsheetGear
 * workbook shown in the form. ApplySectionData walks one schedule section row by row and reads the
 * matching sheet row. It writes changed values back to instance or type parameters, header or text
 * cells, or key schedule parameters, and creates key schedule rows, marking each touched cell
 * through the controller. The other helpers name, reuse and style worksheets and read cells by
 * position or by a heading found in the sheet. They also fill the preset and schedule context
 * menus and the autocomplete list, and resolve or duplicate family types for sheet rows whose id
 * cell reads NEW.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Family.Controllers;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Color = SpreadsheetGear.Color;
using Keys = System.Windows.Forms.Keys;

namespace Mitero.RevitXT.Family
{
    using Messages = Mitero.Library.Messages;
    public partial class BIMQLForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Pushes one section of schedule sch into Revit from sheet sh. Sheet row is row + offset,
        /// and column 0 of that row holds the element id. row advances once per section row, so
        /// after the call it points past this section for the caller's next section. col is reset
        /// to 0 on each row and ends at the number of columns handled in the last row.
        /// isKeySchedule reports whether sch is a key schedule. Values are only written when
        /// updateValues is true; key schedule row creation only happens when it is false.
        /// </summary>
        private void ApplySectionData(ref int col, ref int row, int offset, SectionType sectionType, IWorksheet sh,
            ViewSchedule sch, bool updateValues, out bool isKeySchedule)
        {
            // The section object is kept for the whole loop, so rows inserted further down show up
            // in its NumberOfRows.
            TableSectionData sectionData = sch.GetTableData().GetSectionData(sectionType);
            string sheetValue = string.Empty;
            isKeySchedule = sch.IsKeySchedule();

            // Loop bound held separately so it can be raised by one when a key schedule row is
            // inserted at the end of the loop body.
            int rowCount = sectionData.NumberOfRows;
            // Holds "typeId::paramId" keys of type parameters already written in this call. A type
            // shared by several rows is written only from the first row whose sheet value differs;
            // later rows with other values for that type parameter are skipped.
            List<string> handledTypeParams = new();
            for (int i = 0; i < rowCount; i++)
            {
                // Example: row 5 with offset 3 reads and marks sheet row 8.
                int row2Write = (row + offset);
                col = 0;
                // The check against the live NumberOfRows stops reads past the section when
                // rowCount has grown beyond it; & evaluates both operands.
                if (i < sectionData.NumberOfRows & updateValues)
                {
                    // The id cell is parsed as an integer, with -1 when it does not parse, and
                    // turned into an ElementId for the lookup.
                    Autodesk.Revit.DB.ElementId elemId = ReadCell(sh.Cells[row2Write, 0]).ToInt(-1).NewElementIdEx();
                    var elem = _controller.Doc.GetElementFromDocument(elemId);
                    if (isKeySchedule == false)
                    {
                        // Elements that belong to a group are not written; their id cell is marked
                        // orange instead.
                        if (elem is not null && elem.GroupId == Autodesk.Revit.DB.ElementId.InvalidElementId)
                        {
                            // Sheet column j maps to schedule column j - 1 because sheet column 0
                            // holds the id.
                            for (int j = 1; j < sectionData.NumberOfColumns + 1; j++)
                            {
                                string sheetVal = ReadCell(sh.Cells[row2Write, j]);
                                // Body rows from index 1 carry parameter values; the header
                                // section and body row 0 go to the text branch below.
                                if (elem is not null && sectionType == SectionType.Body && i >= 1)
                                {
                                    try
                                    {
                                        string typeParamKey = string.Empty;
                                        ElementId paramId = sectionData.GetCellParamId(i, j - 1);
                                        // Family, type and family-and-type columns are never
                                        // written; they are matched against the built-in
                                        // parameters through their hash codes.
                                        if (paramId != null
                                            && BuiltInParameter.ELEM_FAMILY_PARAM.GetHashCode() != paramId.GetHashCode()
                                            && BuiltInParameter.ELEM_TYPE_PARAM.GetHashCode() != paramId.GetHashCode()
                                            && BuiltInParameter.ELEM_FAMILY_AND_TYPE_PARAM.GetHashCode() != paramId.GetHashCode())
                                        {
                                            // The parameter is looked up on the instance first and
                                            // then on the element's type.
                                            Parameter param = elem.GetParameterObj(paramId);
                                            if (param is null)
                                            {
                                                ElementType elemType = elem.GetObjectType();
                                                if (elemType is not null)
                                                {
                                                    param = elemType.GetParameterObj(paramId);
                                                    if (param is not null)
                                                    {
                                                        // Only type parameters get a key, so instance
                                                        // parameters are never deduplicated. Example: type
                                                        // id 200 and parameter id 300 give "200::300".
                                                        typeParamKey = $"{elemType.Id}::{param.Id}";
                                                    }
                                                }
                                            }

                                            if (param is not null)
                                            {
                                                // The current value is formatted through
                                                // DataLinkData and compared with the sheet text
                                                // using IsLike, so only differing values are
                                                // written.
                                                var paramData = new Mitero.RevitXT.Library.Data.DataLinkData(_controller.Doc, param, "0", 1, true, true);
                                                string paramValue = paramData.Value.ToString();
                                                if (sheetVal.IsLike(paramValue) == false && handledTypeParams.Contains(typeParamKey) == false)
                                                {
                                                    if (typeParamKey.IsNotEmpty())
                                                    {
                                                        handledTypeParams.Add(typeParamKey);
                                                    }

                                                    // Read-only parameters are never written; the cell
                                                    // is marked red to show the edit was refused.
                                                    if (!param.IsReadOnly)
                                                    {
                                                        // ElementId parameters need the sheet text resolved
                                                        // to an element, which the controller does and marks
                                                        // the cell itself.
                                                        if (param.StorageType == StorageType.ElementId)
                                                        {
                                                            _controller.SetElementIdParameter(elem, param, sheetVal, sh.Cells[row2Write, j]);
                                                        }
                                                        else
                                                        {
                                                            Parameters.SetParameterValue(param, sheetVal);
                                                            _controller.MarkCell(sh.Cells[row2Write, j], Colors.Green, true);
                                                        }
                                                    }
                                                    else
                                                        _controller.MarkCell(sh.Cells[row2Write, j], Colors.Red, true);
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        // Failures here are not logged; the red mark is the only
                                        // record.
                                        _controller.MarkCell(sh.Cells[row2Write, col], Colors.Red, true);
                                    }
                                }
                                else
                                {
                                    // Only new body cells and header cells are written as text,
                                    // and only when the text differs, so unchanged cells keep
                                    // their colour.
                                    bool isNew = sectionType == SectionType.Body && elem is null;
                                    bool isHeader = sectionType == SectionType.Header;
                                    int tblcol2Write = j - 1;
                                    var colType = sectionData.GetCellType(i, tblcol2Write);
                                    if (isNew || isHeader)
                                    {
                                        try
                                        {
                                            if (!sectionData.GetCellText(i, tblcol2Write).IsEqualTo(sheetVal))
                                            {
                                                sectionData.SetCellText(i, tblcol2Write, sheetVal);
                                                _controller.MarkCell(sh.Cells[row2Write, j], Colors.Green, true);
                                            }
                                        }
                                        catch (Exception exc)
                                        {
                                            // Failed text writes are logged but the cell is not
                                            // marked.
                                            _controller.Logs.Add(new LogModel(exc.Message, LogLevel.Error));
                                        }

                                    }
                                }
                                // col counts handled columns and is the value left in the ref
                                // argument.
                                col += 1;
                            }
                        }
                        else if (elem is not null && elem.GroupId != Autodesk.Revit.DB.ElementId.InvalidElementId)
                        {
                            // Group members are only flagged; their values stay untouched.
                            _controller.MarkCell(sh.Cells[row2Write, 0], Colors.Orange, true);
                        }
                    }
                    else
                    {
                        //get parameter of element
                        for (int j = 0; j < sectionData.NumberOfColumns; j++)
                        {
                            // In key schedules sheet column col equals schedule column j, both
                            // starting at 0, unlike the offset-by-one mapping above.
                            var paramId = sectionData.GetCellParamId(i, j);
                            var categoryId = sectionData.GetCellCategoryId(i, j);
                            var lstCategoryElem = Selection.GetFromModel(_doc, categoryId);
                            var lstElementsInKs = sch.GetScheduleContents();
                            sheetValue = ReadCell(sh.Cells[row2Write, col]);
                            // The schedule's own displayed text for this cell is used both to
                            // detect a change and to find which element owns the parameter.
                            string keySchValue = sch.GetCellText(sectionType, i, j);
                            // The parameter is first looked for on the schedule itself.
                            Parameter rp = sch.GetParameterFromId(string.Empty, paramId.ToString());

                            // When the schedule has no such parameter, the scheduled elements are
                            // searched. The first element whose instance or type parameter matches
                            // the displayed text, either parsed or as value string, wins; if none
                            // matches, rp ends null.
                            if (rp is null & isKeySchedule)
                            {
                                foreach (var el in lstElementsInKs)
                                {
                                    rp = el.GetParameterFromId(string.Empty, paramId.ToString());
                                    if (rp is not null)
                                    {
                                        if (rp.ParseParameter(_doc, true).IsEqualTo(keySchValue))
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            if (rp.AsValueString().IsEqualTo(keySchValue))
                                            {
                                                break;
                                            }
                                        }
                                    }

                                    // The element's type is tried after its instance parameter did
                                    // not match.
                                    var elType = el.GetObjectType();
                                    if (elType is not null)
                                    {
                                        rp = elType.GetParameterFromId(string.Empty, paramId.ToString());
                                    }

                                    if (rp is not null)
                                    {
                                        if (rp.ParseParameter(_doc, true).IsEqualTo(keySchValue))
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            if (rp.AsValueString().IsEqualTo(keySchValue))
                                            {
                                                break;
                                            }
                                        }
                                    }

                                    // Reset so a non-matching parameter from this element is not
                                    // kept after the last iteration.
                                    rp = null;
                                }
                            }

                            // Only changed cells are written, and the NEW marker is never written
                            // as a value.
                            if (keySchValue.IsNotEqualTo(sheetValue) && sheetValue.IsNotEqualTo("NEW"))
                            {
                                // Uses the running row counter, not i, so this is true only when
                                // this call starts the body at row 0.
                                bool colHeaderRow = (sectionType == SectionType.Body && row == 0);
                                try
                                {
                                    CellType colType = sectionData.GetCellType(i, j);
                                    if (colHeaderRow)
                                    {
                                        // A changed heading renames the schedule field at index
                                        // col.
                                        sch.Definition.GetField(col).ColumnHeading = sheetValue;
                                        _controller.MarkCell(sh.Cells[row2Write, col], Colors.Green, true);
                                    }
                                    else if (colType == CellType.Text || colType == CellType.CombinedParameter & updateValues)
                                    {
                                        sectionData.SetCellType(i, j, CellType.Text);
                                        sectionData.SetCellText(i, j, sheetValue);
                                        _controller.MarkCell(sh.Cells[row2Write, col], Colors.Green, true);
                                    }
                                    else if (colType is CellType.Parameter && rp is not null && updateValues)
                                    {
                                        if (isKeySchedule == false)
                                        {
                                            using MySubTransaction m = new(_controller.Pud.GetDocument());
                                            m.Start("Set Parameter Value");
                                            try
                                            {
                                                rp.SetParameterValue(sheetValue, _controller.Pud.DecimalSymbol);
                                                _controller.MarkCell(sh.Cells[row2Write, col], Colors.Green, true);
                                                m.Commit();
                                            }
                                            catch (Exception e)
                                            {
                                                m.RollBack();
                                                _controller.Logs.Add(new Mitero.Library.LogModel(e.Message, LogLevel.Error));
                                                _controller.MarkCell(sh.Cells[row2Write, col], Colors.Red, true);
                                            }
                                        }
                                        else
                                        {
                                            using MySubTransaction m = new(_controller.Pud.GetDocument());
                                            // Each parameter write has its own sub-transaction. A
                                            // failure is rolled back, logged and marked red
                                            // without undoing other cells.
                                            m.Start("Set Key Schedule Value");
                                            try
                                            {
                                                rp.SetParameterValue(sheetValue, _controller.Pud.DecimalSymbol);
                                                _controller.MarkCell(sh.Cells[row2Write, col], Colors.Green, true);
                                                m.Commit();
                                            }
                                            catch (Exception e)
                                            {
                                                m.RollBack();
                                                _controller.Logs.Add(new Mitero.Library.LogModel(e.Message, LogLevel.Error));
                                                _controller.MarkCell(sh.Cells[row2Write, col], Colors.Red, true);
                                            }
                                        }
                                    }
                                }
                                catch (Exception exc)
                                {
                                    _controller.MarkCell(sh.Cells[row2Write, col], Colors.Red, true);
                                    _controller.Logs.Add(new Mitero.Library.LogModel(exc.Message, LogLevel.Error));
                                }
                            }

                            col += 1;
                        }
                    }
                }

                // The id cell of the next sheet row is checked after every section row. In a key
                // schedule body, when updateValues is false, NEW there appends an empty row.
                // Example: a 3-row section gets InsertRow(3) and one more loop pass.
                var cellNew = ReadCell(sh.Cells[row2Write + 1, 0]);
                if (sectionType == SectionType.Body & isKeySchedule is true &&
                    cellNew.IsEqualTo("NEW") && updateValues == false)
                {
                    using (MySubTransaction t = new(_controller.Pud.GetDocument()))
                    {
                        t.Start("Create new row in key schedule.");
                        try
                        {
                            // The row is added at the end of the section, whatever sheet row held
                            // NEW.
                            sectionData.InsertRow(sectionData.NumberOfRows);
                            sch.UpdateGraphics(_doc);
                            t.Commit();
                        }
                        catch (Exception exc)
                        {
                            // A failed insert is logged and rolled back, but rowCount is still
                            // raised below.
                            _controller.Logs.Add(new Mitero.Library.LogModel(exc.Message, LogLevel.Error));
                            t.RollBack();
                        }
                    }

                    // Lets the loop visit the inserted row in this same call.
                    rowCount += 1;
                }
                // row advances even for rows that were skipped, so sheet rows stay aligned with
                // section rows.
                row += 1;
            }
        }
        /// <summary>
        /// Freezes the first 2 columns and 3 rows so headings and identifying columns stay visible
        /// while scrolling.
        /// </summary>
        private void FreezeMaterialPanes(SpreadsheetGear.IWorksheet sh)
        {
            sh.WindowInfo.SplitColumns = 2;
            sh.WindowInfo.SplitRows = 3;
            sh.WindowInfo.FreezePanes = true;
        }
        /// <summary>
        /// Freezes 3 columns and 3 rows, one more column than the material layout.
        /// </summary>
        private void FreezeInstancePanes(SpreadsheetGear.IWorksheet sh)
        {
            sh.WindowInfo.SplitColumns = 3;
            sh.WindowInfo.SplitRows = 3;
            sh.WindowInfo.FreezePanes = true;
        }
        /// <summary>
        /// Same split as the instance layout: 3 columns and 3 rows.
        /// </summary>
        private void FreezeTypePanes(SpreadsheetGear.IWorksheet sh)
        {
            sh.WindowInfo.SplitColumns = 3;
            sh.WindowInfo.SplitRows = 3;
            sh.WindowInfo.FreezePanes = true;
        }

        /// <summary>
        /// Returns a worksheet named from sheetName and suffix. A sheet with that name is reused
        /// after an info message, with all its cells cleared. Otherwise the sheet at index
        /// sheetCount is taken when the active workbook has exactly sheetCount + 1 sheets, else a
        /// sheet is added. The sheet is then moved to the front and named.
        /// </summary>
        private SpreadsheetGear.IWorksheet GetSheet(SpreadsheetGear.IWorkbook wbk, int sheetCount, string sheetName,
            string suffix)
        {
            string shName = GetSheetName(sheetName, suffix);
            for (int i = 0; i < wbk.Worksheets.Count; i++)
            {
                if (wbk.Worksheets[i].Name.IsEqualTo(shName))
                {
                    Messages.ShowInfo("Exists".Translate(), "Worksheet already exists and will be overwritten.".Translate(), null);
                    wbk.Worksheets[i].Cells.Clear();
                    return wbk.Worksheets[i];
                }
            }

            SpreadsheetGear.IWorksheet sh;
            // The count is read from xlsInst.ActiveWorkbook, not from wbk. Example: sheetCount 0
            // with one existing sheet reuses that sheet instead of adding one.
            if (xlsInst.ActiveWorkbook.Sheets.Count == (sheetCount + 1))
            {
                sh = wbk.Worksheets[sheetCount];
            }
            else
            {
                sh = wbk.Worksheets.Add();
            }
            // Each new sheet goes before the current first one, so the latest sheet ends up first.
            sh.MoveBefore(wbk.Sheets[0]);
            sh.Name = shName;
            return sh;
        }

        /// <summary>
        /// Builds a worksheet name within the 31-character limit Excel puts on sheet names. Long
        /// names lose their spaces first and are cut to 31 only if still too long.
        /// </summary>
        private string GetSheetName(string sheetName, string suffix)
        {
            string shName = sheetName;
            if (shName.Length > 31)
            {
                shName = shName.Replace(" ", "");
                if (shName.Length > 31) shName = shName.Substring(0, 31);
            }

            if (suffix.Length > 0)
            {
                // When name plus one separator plus suffix would exceed 31, spaces are removed and
                // shName.Length - (1 + suffix.Length) characters are kept. Example: a 30-character
                // name with suffix "Types" keeps 24 characters, leaving room for the separator and
                // suffix.
                if ((suffix.Length + 1 + shName.Length) > 31)
                {
                    shName = shName.Replace(" ", "");
                    shName = shName.Substring(0, shName.Length - (1 + suffix.Length)).AddSpace().ConcatWith(suffix);
                }
                else
                {
                    shName = shName.AddSpace().ConcatWith(suffix);
                }
            }

            // Characters Excel forbids in sheet names are replaced: brackets become parentheses,
            // the rest become hyphens. No replacement changes the length.
            shName = shName.Replace("[", "(");
            shName = shName.Replace("]", ")");
            shName = shName.Replace("*", "-");
            shName = shName.Replace("/", "-");
            shName = shName.Replace(":", "-");
            shName = shName.Replace("?", "-");
            shName = shName.Replace("\\", "-");

            return shName;
        }

        /// <summary>
        /// Finds the first cell whose whole value equals columnName, searching by rows after cell
        /// (3, 1). It returns the value in the given row of that column. Empty string when the
        /// heading is missing; null when the found cell's row value is empty.
        /// </summary>
        private string ReadCell(SpreadsheetGear.IWorksheet sh, int row, string columnName)
        {
            SpreadsheetGear.IRange rFound = sh.Cells.Find(
                columnName,
                sh.Range[3, 1],
                SpreadsheetGear.FindLookIn.Values,
                SpreadsheetGear.LookAt.Whole,
                SpreadsheetGear.SearchOrder.ByRows,
                SpreadsheetGear.SearchDirection.Next,
                false);
            if (rFound != null)
            {
                return sh.Cells[row, rFound.Column].Value?.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Turns an empty cell into an empty string instead of null, so callers can apply string
        /// extensions directly.
        /// </summary>
        private string ReadCell(SpreadsheetGear.IRange range)
        {
            if (range.Value != null)
            {
                return range.Value?.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
        private void SelectFirstSheet()
        {
            // The workbook lock is held while selecting and released in finally, even if Select
            // throws.
            xlsInst.GetLock();
            try
            {
                xlsInst.ActiveWorkbook.Sheets[0].Select();
            }
            finally
            {
                xlsInst.ReleaseLock();
            }
        }
        /// <summary>
        /// Styles a three-cell heading: name, id and group. The id cell gets a value only when guid
        /// is non-empty; otherwise its previous value stays.
        /// </summary>
        private void HeaderCell(SpreadsheetGear.IRange r1, string txt, SpreadsheetGear.IRange r2, string guid,
            SpreadsheetGear.IRange r3, string group)
        {
            //Value ValueId Group
            r1.Font.Color = SpreadsheetGear.Colors.White;
            r1.Font.Bold = true;
            r1.Interior.Color = SpreadsheetGear.Colors.YellowGreen;
            r1.Value = txt;

            r2.Font.Color = SpreadsheetGear.Colors.GreenYellow;
            r2.Font.Bold = true;
            r2.Interior.Color = SpreadsheetGear.Colors.YellowGreen;

            r3.Font.Color = SpreadsheetGear.Colors.White;
            r3.Font.Bold = true;
            r3.Interior.Color = SpreadsheetGear.Colors.YellowGreen;
            r3.Value = group;
            if (guid.Length > 0)
            {
                r2.Value = guid.ToString();
            }
        }
        /// <summary>
        /// Single-cell form of the heading style, used where no id or group cell is written.
        /// </summary>
        private void HeaderCell(SpreadsheetGear.IRange r1, string txt)
        {
            r1.Font.Color = SpreadsheetGear.Colors.White;
            r1.Font.Bold = true;
            r1.Interior.Color = SpreadsheetGear.Colors.YellowGreen;
            r1.Value = txt;
        }
        /// <summary>
        /// Marks the cell read-only by grey fill only; no sheet protection is set here.
        /// </summary>
        private void WriteLockedCell(SpreadsheetGear.IRange r, string txt)
        {
            r.Interior.Color = SpreadsheetGear.Colors.LightGray;
            r.Value = txt;

        }
        /// <summary>
        /// Writes an editable, non-material parameter value.
        /// </summary>
        private void WriteParameterCell(SpreadsheetGear.IRange r, string txt)
        {
            ParameterCell(r, txt, true, false);
        }
        /// <summary>
        /// With NumbersAsText set, the "@" text format is applied before the value so
        /// numeric-looking values stay as typed. Editable cells are transparent and others grey.
        /// Material cells get a list validation from _materialValidationRange with ShowError off,
        /// so values outside the list are still accepted.
        /// </summary>
        private void ParameterCell(SpreadsheetGear.IRange r, object txt, bool editable = false, bool isMaterial = false)
        {
            if (_controller.NumbersAsText)
            {
                r.NumberFormat = "@";
            }
            r.Value = txt;
            if (!editable)
            {
                r.Interior.Color = SpreadsheetGear.Colors.LightGray;
            }
            else
            {
                r.Interior.Color = SpreadsheetGear.Colors.Transparent;
            }
            if (isMaterial)
            {
                r.Validation.Add(SpreadsheetGear.ValidationType.List, SpreadsheetGear.ValidationAlertStyle.Warning,
                    SpreadsheetGear.ValidationOperator.Between,
                    _materialValidationRange, "");
                r.Validation.ShowError = false;
            }


        }
        /// <summary>
        /// Like ParameterCell, but the validation list is the descriptions of seven
        /// MaterialFunctionAssignment values joined by commas. ShowError is off, so other text is
        /// still accepted.
        /// </summary>
        private void LayerFunctionCell(SpreadsheetGear.IRange r, string txt, bool editable)
        {
            if (_controller.NumbersAsText)
            {
                r.NumberFormat = "@";
            }
            r.Value = txt;
            if (!editable)
            {
                r.Interior.Color = SpreadsheetGear.Colors.LightGray;
            }
            else
            {
                r.Interior.Color = SpreadsheetGear.Colors.Transparent;
            }
            var validation =
                $"{MaterialFunctionAssignment.Finish1.ToDescription()},{MaterialFunctionAssignment.Finish2.ToDescription()},{MaterialFunctionAssignment.Insulation.ToDescription()},{MaterialFunctionAssignment.Membrane.ToDescription()},{MaterialFunctionAssignment.None.ToDescription()},{MaterialFunctionAssignment.Structure.ToDescription()},{MaterialFunctionAssignment.Substrate.ToDescription()}";
            r.Validation.Add(SpreadsheetGear.ValidationType.List, SpreadsheetGear.ValidationAlertStyle.Warning,
                SpreadsheetGear.ValidationOperator.Between, validation, null);
            r.Validation.ShowError = false;
        }

        /// <summary>
        /// Applies the text format like ParameterCell and sets only the fill colour, leaving the
        /// value untouched.
        /// </summary>
        private void ParameterColor(SpreadsheetGear.IRange r, SpreadsheetGear.Color color, bool editable = false, bool isMaterial = false)
        {
            if (_controller.NumbersAsText)
            {
                r.NumberFormat = "@";
            }
            r.Interior.Color = color;
        }
        /// <summary>
        /// Plum fill only; the value is left untouched.
        /// </summary>
        private void NoParameterCell(SpreadsheetGear.IRange r)
        {
            r.Interior.Color = SpreadsheetGear.Colors.Plum;
        }
        /// <summary>
        /// Reads a column's parameter name and id from the controller's fixed heading rows and its
        /// value from row. Blank cells come back as empty strings.
        /// </summary>
        private void GetRow(SpreadsheetGear.IWorksheet sh, int col, int row, out string paramName, out string paramValue, out string guid)
        {
            paramName = ReadCell(sh.Cells[BIMQLController.PARAM_NAME_ROW, col]);
            guid = ReadCell(sh.Cells[BIMQLController.PARAM_ID_ROW, col]);
            paramValue = ReadCell(sh.Cells[row, col]);
        }
        /// <summary>
        /// Same as GetRow except the name comes from the PBI name row; the id row is shared.
        /// </summary>
        private void GetPbiRow(SpreadsheetGear.IWorksheet sh, int col, int row, out string paramName,
            out string paramValue, out string guid)
        {
            paramName = ReadCell(sh.Cells[BIMQLController.PBI_PARAM_NAME_ROW, col]);
            guid = ReadCell(sh.Cells[BIMQLController.PARAM_ID_ROW, col]);
            paramValue = ReadCell(sh.Cells[row, col]);
        }

        /// <summary>
        /// Keywords SELECT and FROM plus every category name, sorted; duplicate names are kept.
        /// </summary>
        private string[] GetAutoCompleteValues()
        {
            List<string> s = new();
            s.Add("select".ToUpper());
            s.Add("from".ToUpper());

            foreach (var item in GetCategories())
            {
                s.Add(item.CategoryNameProperty);
            }
            return s.OrderBy(s => s).ToArray();
        }
        /// <summary>
        /// The category form is created on first use and cached, so later calls reuse its category
        /// list.
        /// </summary>
        private List<CategoryData2> GetCategories()
        {
            List<Mitero.RevitXT.Library.Data.CategoryData2> lstCatsNet = new();
            if (_categoryForm == null)
            {
                _categoryForm = new DataLinkCategoryForm(_uiapp, _controller.UiModel.OneSheet);
            }
            return _categoryForm.Categories;
        }

        /// <summary>
        /// The first five menu entries are fixed. Entries from index 5 are removed from the end
        /// with their click handlers detached, so repeated loads do not duplicate entries or
        /// handlers. Each preset's command text is carried in Tag.
        /// </summary>
        private void LoadPresets()
        {
            if (ctxPresets.Items.Count > 5)
            {
                for (int i = ctxPresets.Items.Count - 1; i >= 5; i--)
                {
                    ctxPresets.Items[i].Click -= BIMQLPreset_Click;
                    ctxPresets.Items.RemoveAt(i);
                }
            }
            foreach (var item in _controller.UiModel.Presets)
            {
                ToolStripItem tsi = ctxPresets.Items.Add(item.Name);
                tsi.Name = item.Name;
                tsi.Tag = item.Command;
                tsi.Click += BIMQLPreset_Click;
            }
        }

        /// <summary>
        /// Each schedule gets an entry whose Tag is the query that selects it. The schedule of the
        /// active view is shown disabled with no click handler. Read-only schedules are only
        /// labelled and stay clickable.
        /// </summary>
        private void LoadSchedules()
        {
            foreach (var sch in _controller.Schedules)
            {
                string cmd = $"SELECT * FROM Schedule({sch.Key})";
                if (sch.Value.Id == _controller.ActiveView.Id)
                {
                    ToolStripItem tsi = ctxSchedules.Items.Add(
                        $"{sch.Key} ({"active schedule can not be modified"})");
                    tsi.Name = sch.Key;
                    tsi.Tag = cmd;
                    tsi.Enabled = false;
                }
                else
                {
                    var schName = sch.Key;
                    if (_controller.IsScheduleReadOnly(sch.Key))
                    {
                        schName = string.Format("{0} (read only)".Translate(), sch.Key);
                    }
                    ToolStripItem tsi = ctxSchedules.Items.Add(schName);
                    tsi.Name = sch.Key;
                    tsi.Tag = cmd;
                    tsi.Click += BIMQLSchedule_Click;
                }
            }
        }

        /// <summary>
        /// For a NEW id on a types sheet, the sheet name must match a category's types sheet name
        /// built by GetSheetName. Family and type names come from sheet columns 1 and 2. If the
        /// family has no type with that name, its first type is duplicated under it. Any other id
        /// is parsed as a long, -1 if it does not parse, and fetched by id. The list is empty when
        /// the family or its types are missing or the name exists.
        /// </summary>
        internal List<Autodesk.Revit.DB.Element> GetType(SpreadsheetGear.IWorksheet sh, string typeId, int row)
        {
            var lstTypes = new List<Autodesk.Revit.DB.Element>();
            if (typeId.IsEqualTo("NEW"))
            {
                if (GetCategories().Where(c => GetSheetName(c.CategoryNameProperty, _typesConst).IsEqualTo(sh.Name)).FirstOrDefault() is not null)
                {
                    var familyName = ReadCell(sh.Cells[row, 1]);
                    var typeName = ReadCell(sh.Cells[row, 2]);
                    var fam = Mitero.RevitXT.Library.Family.GetFamily(_doc, familyName);
                    if (fam is not null)
                    {
                        Autodesk.Revit.DB.FamilySymbol templateType = null;
                        // All types are checked for the name before duplicating, while the first
                        // one is kept as the template.
                        foreach (FamilySymbol fs in fam.GetFamilySymbols())
                        {
                            if (templateType is null)
                            {
                                templateType = fs;
                            }
                            if (fs.Name.IsEqualTo(typeName))
                            {
                                // An existing type name is only logged as a warning; nothing is
                                // created.
                                _controller.Logs.Add(new LogModel(string.Format(Mitero.Library.Locale._T("Type for family {0} alredy exists: {1}"), familyName, typeName), LogLevel.Warning));
                                return lstTypes;
                            }
                        }
                        // Duplicate changes the Revit document, so callers need an open
                        // transaction.
                        if (templateType is not null)
                            lstTypes.Add(templateType.Duplicate(typeName));

                    }
                }
            }
            else
            {
                lstTypes = Selection.GetById(_doc, new[] { typeId.ToLongEx(-1).NewElementIdEx() });
            }

            return lstTypes;
        }
    }
}
