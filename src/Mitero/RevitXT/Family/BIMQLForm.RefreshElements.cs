/*
 * Fills the form's spreadsheet from the Revit model and writes edited sheets back to it. The
 * project-info, instance and type refresh methods each get a key-to-values dictionary and a list
 * of distinct parameter names from the controller. They sort both, then write one key per row from
 * row 3 and one column per distinct parameter, with header cells above. Schedules are read inside
 * a sub-transaction that is always rolled back, after each scheduled element is stamped with an id
 * parameter and an ElementId column is moved to the front. ApplyInstances sends every sheet to an
 * apply method chosen by its name or first cell. Workbook access sits between the view's GetLock
 * and ReleaseLock, and most refresh failures are logged to the controller's Logs rather than
 * thrown.
 */
using Autodesk.Revit.UI;
using SpreadsheetGear;
using Mitero.RevitXT.Library;
using Mitero.Library;
using Mitero.Library.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Mitero.RevitXT.Library.Data;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Family.Controllers;
using Document = Autodesk.Revit.DB.Document;
using SpreadsheetGear.Windows.Forms;
using Family = Autodesk.Revit.DB.Family;

namespace Mitero.RevitXT.Family
{
    public partial class BIMQLForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the Project Information sheet. The controller reads worksets first, then fills
        /// the ref dictionary and name list, and nothing is laid out when the dictionary comes back
        /// empty. The layout is the same one RefreshInstances uses.
        /// </summary>
        private void RefreshProjectInfo()
        {
            xlsInst.GetLock();

            try
            {
                IWorkbook bq_wb = xlsInst.ActiveWorkbook;
                xlsInst.ActiveWorkbook = bq_wb;
                // The sheet is named by the localized project-information text with no suffix, and
                // the current sheet count is passed as its position.
                IWorksheet sh = GetSheet(bq_wb, xlsInst.ActiveWorkbook.Sheets.Count, _projectInfoConst, string.Empty);

                _controller.ReadWorksets();

                Dictionary<string, List<DataLinkData>> instDx = new();
                List<string> uniqueInstanceParameters = [];
                // Both collections start empty and are filled by the controller through ref. Each
                // dictionary key becomes one sheet row, and each name in the list becomes one
                // column.
                _controller.GetProjectInfoParameters(ref uniqueInstanceParameters, ref instDx);

                if (instDx.Count > 0)
                {
                    // Sorting the names fixes the column order and sorting the keys fixes the row
                    // order. For example, names {Mark, Comments} become columns 0 = Comments and 1
                    // = Mark.
                    uniqueInstanceParameters = uniqueInstanceParameters.OrderBy(p => p).ToList();
                    List<KeyValuePair<string, List<DataLinkData>>> instList = instDx.OrderBy(k => k.Key).ToList();
                    // Rows 0 to 2 are left for the header cells, so data starts at row 3 and
                    // advances one row per key.
                    int rr = 3;
                    foreach (KeyValuePair<string, List<DataLinkData>> keyValuePair in instList)
                    {
                        int row = rr;
                        int col = 0;
                        // The column index is the name's position in the sorted list, so a key
                        // lacking a parameter still keeps the other values under their own
                        // headers.
                        foreach (string upName in uniqueInstanceParameters)
                        {
                            foreach (DataLinkData mp in keyValuePair.Value)
                            {
                                // Each non-matching entry writes a NoParameterCell into the same
                                // cell, and a later match overwrites it. Example: a key with
                                // entries [Mark] at column 0 (Comments) leaves a NoParameterCell,
                                // while at column 1 (Mark) it gets the value. If a key's list is
                                // empty, the cell is never written.
                                if (mp.SortParameter.IsEqualTo(upName))
                                {
                                    // The header is rewritten for every row that has this
                                    // parameter. All rows target the same header cells for the
                                    // column, so the last row written wins.
                                    HeaderCell(sh.Cells[BIMQLController.PARAM_NAME_ROW, col], mp.Name, sh.Cells[BIMQLController.PARAM_ID_ROW, col], mp.GUID, sh.Cells[BIMQLController.PARAM_GROUP_ROW, col], mp.Group);
                                    ParameterCell(sh.Cells[row, col], mp.Value, mp.Editable, mp.IsMaterial);
                                    // Stopping here keeps the later non-matching entries from
                                    // overwriting the value just written with a NoParameterCell.
                                    break;
                                }
                                else
                                {
                                    NoParameterCell(sh.Cells[row, col]);
                                }
                            }
                            col++;
                        }
                        rr++;
                    }

                    // The filter and auto-fit are only applied once the used range spans more than
                    // one row and more than one column.
                    if (sh.UsedRange.ColumnCount > 1 && sh.UsedRange.RowCount > 1)
                    {
                        // The filter range starts at row 2, the last header row, which therefore
                        // serves as the filter's heading row over the data below.
                        sh.Range[2, 0, sh.UsedRange.RowCount, sh.UsedRange.ColumnCount].AutoFilter();
                        sh.UsedRange.Columns.AutoFit();
                    }

                    FreezeInstancePanes(sh);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is kept. The finally still releases the workbook
                // lock.
                _controller.Logs.Add(new LogModel(ex.Message, LogLevel.Exception));
            }
            finally
            {
                xlsInst.ReleaseLock();
            }
        }

        /// <summary>
        /// Does nothing unless categories are selected. A single category named with the localized
        /// "Selection" text refreshes the elements selected when the form opened. Any other
        /// category list refreshes every element of each category from the model. In both cases the
        /// one-sheet option sends the work to RefreshInstancesAndTypes instead.
        /// </summary>
        private void RefreshElements()
        {
            if (_controller.SelectedInstanceCategories.Count > 0)
            {
                xlsInst.GetLock();

                try
                {
                    IWorkbook bq_wb = xlsInst.ActiveWorkbook;
                    xlsInst.ActiveWorkbook = bq_wb;
                    if (_controller.SelectedInstanceCategories.Count == 1 && _controller.SelectedInstanceCategories[0].CategoryNameProperty.IsEqualTo(Locale._T("Selection")))
                    {
                        if (_controller.UiModel.OneSheet)
                        {
                            RefreshInstancesAndTypes(bq_wb);
                        }
                        else
                        {
                            // Groups the selection by category name. Viewport elements get the
                            // fixed French label instead, but only when the application language
                            // is French. The conditional binds looser than the && chain, so that
                            // whole chain is the condition.
                            IEnumerable<IGrouping<string, Element>> elementsByCategory = _selection.GroupBy(e => e.Category != null && e.Category.Id.IntegerValueEx() == BuiltInCategory.OST_Viewports.GetHashCodeEx() && WPF.Startup._thisApp.GetApplicationLanguage() == "French" ? "Fenêtres de présentations" : e.Category.Name);
                            foreach (IGrouping<string, Element> igrouping in elementsByCategory)
                            {
                                // Each group gets a CategoryData2 built only from its key, which
                                // then names that group's sheets.
                                CategoryData2 category = new(igrouping.Key.ToString());
                                List<Element> instanceCollector = [];
                                List<Element> typeCollector = [];
                                foreach (Element current in igrouping)
                                {
                                    Element element = current;
                                    if (element != null)
                                    {
                                        instanceCollector.Add(element);
                                        // Each instance's type element is collected alongside it,
                                        // so instances sharing a type add that type once per
                                        // instance.
                                        typeCollector.Add((Element)element.GetObjectType());
                                    }
                                }
                                // The types sheet is created before the instances sheet for the
                                // same group.
                                RefreshTypes(bq_wb, typeCollector, category);
                                RefreshInstances(bq_wb, instanceCollector, category);
                            }
                        }
                    }
                    else if (_controller.UiModel.OneSheet)
                    {
                        RefreshInstancesAndTypes(bq_wb);
                    }
                    else
                    {
                        // Categories whose CategoryObj is null are skipped.
                        foreach (CategoryData2 cd in _controller.SelectedInstanceCategories)
                        {
                            if (cd.CategoryObj != null)
                            {
                                List<Element> inst = Selection.GetFromModel(_uidoc.Document, cd.CategoryObj.ToBuiltinCategory());
                                // Instances are ordered by integer element id before being handed
                                // to RefreshInstances.
                                inst = inst.OrderBy(e => e.Id.IntegerValueEx()).ToList();
                                List<Element> fam = Selection.GetFamilies(_uidoc.Document, cd.CategoryObj.ToBuiltinCategory());
                                // A sheet is only requested for a non-empty list, so a category
                                // with instances but no families gets only an instances sheet.
                                if (fam.Count > 0) RefreshTypes(bq_wb, fam, cd);
                                if (inst.Count > 0) RefreshInstances(bq_wb, inst, cd);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _controller.Logs.Add(new LogModel(ex.Message, LogLevel.Exception));
                }
                finally
                {
                    xlsInst.ReleaseLock();
                }
            }
        }

        private void RefreshInstancesAndTypes(IWorkbook wbk)
        {
        }

        /// <summary>
        /// Writes one instance sheet per category, named after the category with no suffix. The
        /// layout is the same as on the project-information sheet. The category's SkipViewTemplates
        /// flag is passed on to the controller's parameter read.
        /// </summary>
        private void RefreshInstances(IWorkbook wbk, List<Element> elems, CategoryData2 cd)
        {
            Dictionary<string, List<DataLinkData>> instDx = new();
            List<string> uniqueInstanceParameters = new();
            _controller.GetInstanceParameters(cd.CategoryNameProperty, elems, ref uniqueInstanceParameters, ref instDx, cd.SkipViewTemplates);

            if (instDx.Count > 0)
            {
                // The sheet is only created when at least one key came back, so empty categories
                // add no sheet.
                IWorksheet sh = GetSheet(wbk, xlsInst.ActiveWorkbook.Sheets.Count, cd.CategoryNameProperty, string.Empty);

                //Instances
                uniqueInstanceParameters = uniqueInstanceParameters.OrderBy(p => p).ToList();
                var instList = instDx.OrderBy(k => k.Key).ToList();
                int rr = 3;

                foreach (var kv in instList)
                {
                    int row = rr;
                    int col = 0;
                    foreach (var upName in uniqueInstanceParameters)
                    {
                        foreach (DataLinkData mp in kv.Value)
                        {
                            if (mp.SortParameter.IsEqualTo(upName))
                            {
                                HeaderCell(sh.Cells[BIMQLController.PARAM_NAME_ROW, col], mp.Name, sh.Cells[BIMQLController.PARAM_ID_ROW, col], mp.GUID, sh.Cells[BIMQLController.PARAM_GROUP_ROW, col], mp.Group);
                                ParameterCell(sh.Cells[row, col], mp.Value, mp.Editable, mp.IsMaterial);
                                break;
                            }
                            else
                            {
                                NoParameterCell(sh.Cells[row, col]);
                            }
                        }
                        col++;
                    }

                    rr++;
                }

                if (sh.UsedRange.ColumnCount > 1 && sh.UsedRange.RowCount > 1)
                {
                    sh.Range[2, 0, sh.UsedRange.RowCount, sh.UsedRange.ColumnCount].AutoFilter();
                    sh.UsedRange.Columns.AutoFit();
                }

                FreezeInstancePanes(sh);
            }
        }

        /// <summary>
        /// Writes the types sheet for a category, with the sheet named from the category plus the
        /// localized Types suffix. ApplyInstances later relies on that suffix to route the sheet to
        /// ApplyType.
        /// </summary>
        private void RefreshTypes(IWorkbook wbk, List<Element> fams, CategoryData2 cd)
        {
            Dictionary<string, List<DataLinkData>> typeDx = new();
            List<string> uniqueTypeParameters = new();
            _controller.GetTypeParameters(cd.CategoryNameProperty, fams, ref uniqueTypeParameters, ref typeDx);

            if (typeDx.Count > 0)
            {
                IWorksheet sh = GetSheet(wbk, xlsInst.ActiveWorkbook.Sheets.Count, cd.CategoryNameProperty, _typesConst);
                //Types
                uniqueTypeParameters = uniqueTypeParameters.OrderBy(p => p).ToList();
                var typeList = typeDx.OrderBy(k => k.Key).ToList();
                int rr = 3;

                foreach (var kv in typeList)
                {
                    int row = rr;
                    int col = 0;
                    foreach (var upName in uniqueTypeParameters)
                    {
                        foreach (DataLinkData dta in kv.Value)
                        {
                            if (dta.SortParameter.IsEqualTo(upName))
                            {
                                HeaderCell(sh.Cells[BIMQLController.PARAM_NAME_ROW, col], dta.Name, sh.Cells[BIMQLController.PARAM_ID_ROW, col], dta.GUID, sh.Cells[BIMQLController.PARAM_GROUP_ROW, col], dta.Group);
                                ParameterCell(sh.Cells[row, col], dta.Value, dta.Editable, dta.IsMaterial);

                                break;
                            }
                            else
                            {
                                NoParameterCell(sh.Cells[row, col]);
                            }
                        }
                        col++;
                    }

                    rr++;
                }
                if (sh.UsedRange.ColumnCount > 1 && sh.UsedRange.RowCount > 1)
                {
                    // Here the filter is set through the range's Columns, over the same area
                    // starting at row 2.
                    sh.Range[2, 0, sh.UsedRange.RowCount, sh.UsedRange.ColumnCount].Columns.AutoFilter();
                    sh.UsedRange.Columns.AutoFit();
                }
                FreezeInstancePanes(sh);
            }
        }

        /// <summary>
        /// Reads the schedule with the given name into a sheet. Views that are not a ViewSchedule
        /// are ignored and leave _existingSchedule unchanged.
        /// </summary>
        private void RefreshSchedule(string scheduleName)
        {
            Autodesk.Revit.DB.View sh = _controller.Schedules[scheduleName];

            if (sh != null)
            {
                if (sh is ViewSchedule tbl)
                {
                    // RefreshScheduleInstance edits the model while reading (a new parameter, its
                    // values and a new field). The sub-transaction is rolled back in the finally
                    // whether or not reading throws, so those edits are not kept.
                    using (MySubTransaction subTrans = new(_controller.Doc))
                    {
                        // start subtransaction for reading schedult data
                        subTrans.Start("Read Schedule");

                        try
                        {
                            RefreshScheduleInstance(scheduleName, tbl);
                        }
                        finally
                        {
                            // roll back subtransaction
                            subTrans.RollBack();
                        }
                    }

                    // Set even when the read logged an error, because RefreshScheduleInstance
                    // catches its own exceptions after the sheet is created.
                    _existingSchedule = true;
                }
            }
        }

        /// <summary>
        /// Creates the schedule sheet, named from the schedule name with the Schedule suffix. It
        /// then adds an integer instance parameter for each valid category of the schedule and
        /// stamps it on every scheduled element. The parameter is inserted as the first schedule
        /// field before the header and body sections are copied cell by cell. It must run inside
        /// RefreshSchedule's sub-transaction, because it changes the schedule definition.
        /// </summary>
        private void RefreshScheduleInstance(string scheduleName, ViewSchedule sch)
        {
            xlsInst.GetLock();

            IWorkbook bq_wb = null;

            bq_wb = xlsInst.ActiveWorkbook;

            xlsInst.ActiveWorkbook = bq_wb;
            IWorksheet sh = GetSheet(bq_wb, xlsInst.ActiveWorkbook.Sheets.Count, scheduleName, _scheduleConst);

            try
            {
                // This name is used both to create the parameter and to find its schedulable field
                // afterwards, so the two must match.
                string idName = "Mitero ElementId";
                int col = 0;
                int row = 0;

                List<BuiltInCategory> bic = CategoryUtil.GetBuiltinCategories(_controller.UiDoc, sch);

                // The model is only tagged when the first category found is valid. Otherwise the
                // schedule is copied as it is.
                if (bic.Count > 0 && bic.First() != BuiltInCategory.INVALID)
                {
                    foreach (BuiltInCategory cat in bic)
                    {
                        if (cat != BuiltInCategory.INVALID)
                        {
                            Mitero_Parameter? kp = new(idName, Mitero.RevitXT.Library.Application.MiteroParameterGroup, SpecTypeId.Int.Integer, cat, GroupTypeId.General, true);
                            // One instance parameter is created for each valid built-in category
                            // the schedule covers.
                            Parameters.CreateInstanceParameter(_controller.UiApp, kp, true);
                        }
                    }

                    foreach (Element elem in sch.GetScheduleContents())
                    {
                        Parameter? p = elem.LookupParameter(idName);
                        if (p != null)
                        {
                            if (!p.IsReadOnly)
                            {
                                // Each element gets its own id's hash code, and read-only
                                // parameters are skipped.
                                p.Set(elem.Id.GetHashCode());
                            }
                        }
                    }


                    foreach (SchedulableField sf in sch.Definition.GetSchedulableFields())
                    {
                        if (sf.GetName(_controller.Doc).IsEqualTo(idName))
                        {
                            // add it as a ScheduleField on end of schedule
                            ScheduleField sfield = sch.Definition.AddField(sf);

                            // set the header text of the field visible
                            sfield.ColumnHeading = "ElementId";

                            // reorder FieldOrder so new column is the first field
                            IList<ScheduleFieldId>? myFieldOrder = sch.Definition.GetFieldOrder();

                            for (int i = myFieldOrder.Count - 1; i > 0; i--)
                            {
                                myFieldOrder[i] = myFieldOrder[i - 1];
                            }

                            myFieldOrder[0] = sfield.FieldId;

                            sch.Definition.SetFieldOrder(myFieldOrder);
                            // Only the first field with the id name is added.
                            break;
                        }
                    }
                }

                //   write header //
                WriteSectionData(ref col, ref row, SectionType.Header, sh, sch);

                //   write data    //
                WriteSectionData(ref col, ref row, SectionType.Body, sh, sch);
            }
            catch (Exception ex)
            {
                // Logged at Error level. Sheet auto-fit and lock release below still run after a
                // logged error.
                _controller.Logs.Add(new LogModel(ex.Message, LogLevel.Error));
            }

            if (sh.UsedRange.ColumnCount > 1 && sh.UsedRange.RowCount > 1)
            {
                sh.UsedRange.Columns.AutoFit();
            }

            xlsInst.ReleaseLock();
        }

        /// <summary>
        /// Copies one table section of the schedule into the sheet. row and col are passed by ref,
        /// so the body section continues on the row after the last header row.
        /// </summary>
        private void WriteSectionData(ref int col, ref int row, SectionType section, IWorksheet sh, ViewSchedule sch)
        {
            TableSectionData sd = sch.GetTableData().GetSectionData(section);

            for (int i = 0; i < sd.NumberOfRows; i++)
            {
                // Header rows of a non-key schedule start at column 1 and body rows start at
                // column 0. Example: a 1×3 header fills row 0 at columns 1 to 3, then body row 1
                // fills columns 0 to 2.
                if (section == SectionType.Header && !sch.IsKeySchedule())
                {
                    col = 1;
                }
                else
                {
                    col = 0;
                }

                for (int j = 0; j < sd.NumberOfColumns; j++)
                {
                    ElementId catId = sd.GetCellParamId(i, j);
                    // Cells in column 0 of the body (the ElementId column moved first) are marked
                    // not editable. Every cell of a key schedule is also locked, as are cells
                    // bound to the schedule level, base level or top level parameters. These
                    // parameters are matched by comparing hash codes.
                    bool editable = (j != 0 || section == SectionType.Header) && !sch.IsKeySchedule() && !BuiltInParameter.SCHEDULE_LEVEL_PARAM.GetHashCode().Equals(catId.GetHashCode()) && !BuiltInParameter.SCHEDULE_BASE_LEVEL_PARAM.GetHashCode().Equals(catId.GetHashCode()) && !BuiltInParameter.SCHEDULE_TOP_LEVEL_PARAM.GetHashCode().Equals(catId.GetHashCode());
                    string cellText = sch.GetCellText(section, i, j);
                    // Cells are written as displayed text, never as material cells.
                    ParameterCell(sh.Cells[row, col], cellText, editable, false);
                    col++;
                }
                // Advances the shared row so the next section or row does not overwrite this one.
                row++;
            }
        }

        /// <summary>
        /// Writes every sheet of the workbook back to the model. EndEdit first commits any cell
        /// still being edited. The finally releases the lock, but exceptions are not caught here.
        /// </summary>
        private void ApplyInstances(bool applyLocation)
        {
            xlsInst.GetLock();

            try
            {
                var bq_wb = xlsInst.ActiveWorkbook;
                xlsInst.ActiveWorkbook = bq_wb;
                xlsInst.EndEdit();

                foreach (IWorksheet sh in bq_wb.Sheets)
                {
                    // Sheets whose name merely contains the materials, worksets or
                    // project-information text take the second branch. There only exact names are
                    // applied, and the rest are skipped.
                    if (!sh.Name.Contains(_materialsConst) && !sh.Name.Contains(_worksetsConst) && !sh.Name.Contains(_projectInfoConst))
                    {
                        // The Types check comes first, so a sheet name holding both the Types and
                        // Schedule texts is applied as types.
                        if (sh.Name.Contains(_typesConst))
                        {
                            ApplyType(sh);
                        }
                        else if (sh.Name.Contains(_scheduleConst))
                        {
                            ApplySchedule(sh);
                        }
                        else if (sh.Name.IsEqualTo(_pbiConst))
                        {
                            ApplyPBI(sh);
                        }
                        else if (sh.Name.StartsWith("WallType") || ReadCell(sh.Cells[0, 0]).IsEqualTo("WallStructure"))
                        {
                            // Reached for sheet names starting with WallType, or when cell A1
                            // reads WallStructure, after the Types, Schedule and Power BI names
                            // have been ruled out.
                            ApplyWallStructure(sh);
                        }
                        else
                        {
                            // Every other sheet is taken as an instance sheet, and applyLocation
                            // is passed on only here.
                            ApplyInstance(sh, applyLocation);
                        }
                    }
                    else
                    {
                        if (sh.Name.IsEqualTo(_materialsConst))
                        {
                            ApplyMaterial(sh);
                        }
                        else if (sh.Name.IsEqualTo(_worksetsConst))
                        {
                            ApplyWorkset(sh);
                        }
                        else if (sh.Name.IsEqualTo(_projectInfoConst))
                        {
                            ApplyProjectInfo(sh);
                        }
                    }
                }
            }
            finally
            {
                xlsInst.ReleaseLock();
            }
        }

        /// <summary>
        /// Writes material values back from the materials sheet. It walks rows from 3 while column
        /// 0 holds an id, and within each row walks columns from 2 until GetRow returns an empty
        /// parameter name. Only changed, writable parameters of Material elements are set.
        /// </summary>
        private void ApplyMaterial(IWorksheet sh)
        {
            int row = 3;

            string id = ReadCell(sh.Cells[row, 0]);
            // The loop ends when the id read at the top of an iteration is empty.
            while (id.Length > 0)
            {
                id = ReadCell(sh.Cells[row, 0]);
                // Columns 0 and 1 are not parameter columns, so values start at column 2.
                int col = 2;

                List<Element> mat_elements = GetInstance(sh, id, row, false);
                foreach (Element el in mat_elements)
                {
                    if (el is Autodesk.Revit.DB.Material)
                    {
                        // GetRow yields the parameter name, sheet value and GUID for this column,
                        // and an empty name ends the row.
                        GetRow(sh, col, row, out string par_name, out string par_val, out string guid);

                        while (par_name.Length > 0)
                        {
                            Parameter par = el.GetParameterFromId(par_name, guid);
                            if (par != null)
                            {
                                string convertedString = par.ParseParameter(_doc, true);
                                // The current value is parsed to text and compared with the sheet
                                // value, so unchanged cells are neither written nor marked.
                                if (!par_val.IsLike(convertedString))
                                {
                                    if (!par.IsReadOnly)
                                    {
                                        par.SetParameterValue(par_val, _controller.Pud.DecimalSymbol);
                                        // Only cells that were actually written are marked green.
                                        _controller.MarkCell(sh.Cells[row, col], SpreadsheetGear.Colors.Green, true);
                                    }
                                }
                            }
                            col++;
                            GetRow(sh, col, row, out par_name, out par_val, out guid);
                        }
                    }
                }
                row++;
            }
        }
    }
}
