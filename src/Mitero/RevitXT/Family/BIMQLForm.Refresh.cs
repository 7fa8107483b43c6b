/*
 * Rebuilds the BIMQL spreadsheet from the query text. RefreshBQL either runs Schedule(...) queries
 * through RefreshSchedule, or parses a select ... from ... query into the controller's selected
 * parameters and categories. In the second case it then calls RefreshMaterials, RefreshElements
 * and SelectFirstSheet, adding worksets, filters and project information when the query names
 * them. RefreshMaterials creates a fresh workbook with the materials sheet at index 0, while the
 * workset, filter and wall-structure methods append sheets to the active workbook, so they must
 * run after it. Each sheet method holds the view lock for its whole run and logs exceptions to
 * _controller.Logs instead of throwing.
 */
namespace Mitero.RevitXT.Family;

using System;
using System.Linq;
using Autodesk.Revit.DB;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Family.Controllers;
using Microsoft.Win32;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using SpreadsheetGear.Windows.Forms;
using System.ComponentModel;
using Telerik.WinControls.UI;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Family.Models;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Mitero.RevitXT.Library.Data;

public partial class BIMQLForm : System.Windows.Forms.Form
{
    #region Component Initialization

    /// <summary>
    /// With no selected categories and an empty query, the category picker opens instead of a
    /// refresh. With forceRefresh set, the current controller selection is redrawn without
    /// re-parsing the query.
    /// </summary>
    private void RefreshBQL(object sender, EventArgs e, bool forceRefresh)
    {
        if (_controller.SelectedInstanceCategories == null || _controller.SelectedInstanceCategories.Count == 0)
        {
            if (txtBIMQL.Text.Length == 0)
            {
                btnSelectCategory_Click(sender, e);
                return;
            }
        }
        if (forceRefresh)
        {
            RefreshMaterials();
            RefreshElements();
            SelectFirstSheet();
            // These Contains checks are ordinal and case-sensitive on the original text, unlike
            // the lowercased parse further down.
            if (txtBIMQL.Text.Contains("Worksets"))
            {
                RefreshWorksets();
            }
            if (txtBIMQL.Text.Contains("Filters"))
            {
                RefreshFilters();
            }
            if (txtBIMQL.Text.Contains("Project Information"))
            {
                RefreshProjectInfo();
            }
            return;
        }
        if (txtBIMQL.Text.Contains("Schedule("))
        {
            // When a schedule sheet already exists, the user is asked first and the materials
            // workbook is rebuilt only on Yes. With no existing schedule it is rebuilt without
            // asking.
            if (_existingSchedule)
            {
                if (Messages.ShowYesNo(Locale._T("Delete existing"), Locale._T("Do you want to remove existing schedule worksheet?")) == System.Windows.Forms.DialogResult.Yes)
                {
                    xlsInst.GetLock();
                    var workbookSet = Factory.GetWorkbookSet();
                    var workbook = xlsInst.ActiveWorkbook;
                    xlsInst.ActiveWorkbook = workbook;
                    RefreshMaterials();
                    workbook = workbookSet.Workbooks.Add();
                    xlsInst.ReleaseLock();
                }
            }
            else
            {
                RefreshMaterials();
            }
            // Drops any text before the first "Schedule(". For "x Schedule(Doors)" the prefix "x "
            // is removed, leaving "Schedule(Doors)"; with no prefix the whole text is used.
            string schedule = txtBIMQL.Text.GetBefore("Schedule(");
            schedule = string.IsNullOrEmpty(schedule) ? txtBIMQL.Text : txtBIMQL.Text.Replace(schedule, "");
            // Matches lazily up to the first ")" plus any directly following ")", so each
            // Schedule(...) call is matched on its own.
            var regex = new Regex(@"Schedule\(.*?\)+");
            var matches = regex.Matches(schedule);
            foreach (var match in matches)
            {
                string part = match.ToString();
                if (!string.IsNullOrEmpty(part))
                {
                    // Passes the text inside the parentheses, for example "Doors" for
                    // "Schedule(Doors)".
                    RefreshSchedule(part.GetBetween("Schedule(", ")"));
                }
            }
        }
        else
        {
            // Both selections are rebuilt from scratch out of the query text.
            _controller.SelectedInstanceCategories.Clear();
            _controller.SelectedParameters.Clear();
            if (_categoryForm == null)
            {
                // Created once and then reused; its Categories list is what query names are
                // matched against.
                _categoryForm = new DataLinkCategoryForm(_uiapp, _controller.UiModel.OneSheet);
            }
            var text = txtBIMQL.Text.ToLower().Trim();
            // Example: "SELECT Name, Mark FROM Doors, Walls" is lowercased, giving the parameters
            // "name" and "mark". Categories are taken after the last "from", here "doors" and
            // "walls".
            var parameters = text.GetBetween("select", "from").Trim().Split(",").Select(p => p.Trim()).ToArray();
            var categories = text.GetAfterLast("from").Trim().Split(",");
            categories = categories.Select(s => s.Trim()).ToArray();
            var distinctCategories = categories.Distinct();
            foreach (var cat in distinctCategories)
            {
                foreach (var catModel in _categoryForm.Categories)
                {
                    // A category named "Materials" is never added as an instance category.
                    if (catModel.CategoryNameProperty.IsEqualTo(cat.Trim()) && cat.Trim().IsNotEqualTo("Materials"))
                        _controller.SelectedInstanceCategories.Add(catModel);
                }
                // "Selection" is honoured only when it is the sole category, and is added as a
                // CategoryData2 built from the name.
                if (categories.Count() == 1 && cat.IsEqualTo(Locale._T("Selection")))
                {
                    _controller.SelectedInstanceCategories.Add(new CategoryData2(cat));
                }
            }
            foreach (var parameter in parameters)
            {
                _controller.SelectedParameters.Add(new DataLinkParameterModel(parameter.Trim()));
            }

            // RefreshMaterials must come first because it replaces the active workbook; the
            // workset and filter sheets are then appended to that new workbook.
            RefreshMaterials();
            RefreshElements();
            SelectFirstSheet();
            if (txtBIMQL.Text.Contains("Worksets"))
            {
                RefreshWorksets();
            }
            if (txtBIMQL.Text.Contains("Filters"))
            {
                RefreshFilters();
            }
            if (txtBIMQL.Text.Contains("Project Information"))
            {
                RefreshProjectInfo();
            }
        }
    }

    /// <summary>
    /// Refresh material list with BIMQL parameters
    /// </summary>
    private void RefreshMaterials()
    {
        xlsInst.GetLock();
        try
        {
            // Every call starts a new workbook and makes it active, so the sheets from the
            // previous refresh leave the view.
            var workbook = Factory.GetWorkbookSet().Workbooks.Add();
            xlsInst.ActiveWorkbook = workbook;
            var sheet = GetSheet(workbook, 0, _materialsConst, string.Empty);
            Dictionary<string, List<DataLinkData>> _parameterDictionary = new Dictionary<string, List<DataLinkData>>();
            List<string> _parameterCategories = new List<string>();
            // Fills the list of parameter names, which become the columns, and the dictionary of
            // per-material parameter lists, one row per key.
            _controller.GetMaterialParameters(ref _parameterCategories, ref _parameterDictionary);
            if (_parameterDictionary.Count > 0)
            {
                var colIndexes = new Dictionary<string, int>();
                // Sorting both keeps the layout stable: columns are alphabetical by parameter name
                // and rows are ordered by key. Data starts at row 3, below the header rows.
                _parameterCategories = _parameterCategories.OrderBy(p => p).ToList();
                var sorted = _parameterDictionary.OrderBy(k => k.Key).ToList();
                var rowIndex = 3;
                foreach (var kv in sorted)
                {
                    var colIndex = 0;
                    foreach (var paramName in _parameterCategories)
                    {
                        foreach (var pm in kv.Value)
                        {
                            // For each column, the row's parameters are scanned in turn. Each
                            // non-matching parameter marks the cell as having no parameter, and
                            // the first match overwrites it with the value and stops the scan. The
                            // cell therefore stays marked only when the material lacks that
                            // parameter, and the header cells are rewritten for every row that has
                            // it.
                            if (pm.SortParameter.IsEqualTo(paramName))
                            {
                                HeaderCell(sheet.Cells[BIMQLController.PARAM_NAME_ROW, colIndex], pm.Name, sheet.Cells[BIMQLController.PARAM_ID_ROW, colIndex], pm.GUID, sheet.Cells[BIMQLController.PARAM_GROUP_ROW, colIndex], pm.Group);
                                ParameterCell(sheet.Cells[rowIndex, colIndex], pm.Value, pm.Editable, pm.IsMaterial);
                                break;
                            }
                            else
                            {
                                NoParameterCell(sheet.Cells[rowIndex, colIndex]);
                            }
                        }
                        colIndex++;
                    }
                    rowIndex++;
                }
                if (sheet.UsedRange.ColumnCount > 1 && sheet.UsedRange.RowCount > 1)
                {
                    // Builds a range formula over column B from row 4, the first data row at index
                    // 3, down to the used row count. With 10 used rows and a translated sheet name
                    // of Materials, it reads =Materials!$B$4:$B$10.
                    _materialValidationRange = string.Format("={2}!$B${0}:$B${1}", "4", sheet.UsedRange.RowCount.ToString(), Locale._T("Materials"));
                    // The autofilter starts at row index 2, directly above the first data row.
                    sheet.Range[2, 0, sheet.UsedRange.RowCount, sheet.UsedRange.ColumnCount].AutoFilter();
                    sheet.UsedRange.Columns.AutoFit();
                }
                FreezeMaterialPanes(sheet);
            }
        }
        catch (Exception ex)
        {
            // Errors are logged and swallowed; the lock is still released in finally.
            _controller.Logs.Add(new LogModel(ex.Message, LogLevel.Exception));
        }
        finally
        {
            xlsInst.ReleaseLock();
        }
    }

    /// <summary>
    /// Adds one sheet for each wall type that has a compound structure, named "WallType 1",
    /// "WallType 2" and so on. The counter advances only for those types, so the numbering has no
    /// gaps.
    /// </summary>
    private void RefreshWallStructure()
    {
        xlsInst.GetLock();
        try
        {
            var workbook = xlsInst.ActiveWorkbook;
            xlsInst.ActiveWorkbook = workbook;
            // Reloads _controller.WallTypes before they are read.
            _controller.ReadWalls();
            int colIndex = 1;
            foreach (WallType wallType in _controller.WallTypes)
            {
                CompoundStructure s = wallType.GetCompoundStructure();
                if (s != null)
                {
                    string sheetname = "WallType" + " " + colIndex;
                    // Index Sheets.Count appends the sheet after all existing ones.
                    var sheet = GetSheet(workbook, xlsInst.ActiveWorkbook.Sheets.Count, sheetname, string.Empty);
                    int rowIndex = 0;
                    int _colIndex = 0;
                    // The top block is a title row, then ID and Name rows with their values in
                    // column 1; the name cell is passed true for editing.
                    HeaderCell(sheet.Cells[rowIndex++, _colIndex], "WallStructure");
                    HeaderCell(sheet.Cells[rowIndex, _colIndex], "ID");
                    ParameterCell(sheet.Cells[rowIndex++, _colIndex + 1], wallType.Id.ToString());

                    HeaderCell(sheet.Cells[rowIndex, _colIndex], "Name");
                    ParameterCell(sheet.Cells[rowIndex++, _colIndex + 1], wallType.Name, true);
                    // The layer table always begins at STRUCTURE_ROW, with a header row of column
                    // titles.
                    rowIndex = BIMQLController.STRUCTURE_ROW;
                    HeaderCell(sheet.Cells[rowIndex, BIMQLController.FUNCTION_COLUMN], BIMQLController.FUNCTION_CONST);
                    HeaderCell(sheet.Cells[rowIndex, BIMQLController.MATERIAL_COLUMN], BIMQLController.MATERIAL_CONST);
                    HeaderCell(sheet.Cells[rowIndex, BIMQLController.THICKNESS_COLUMN], BIMQLController.THICKNESS_CONST);
                    HeaderCell(sheet.Cells[rowIndex, BIMQLController.CORE_COLUMN], BIMQLController.CORE_CONST);
                    HeaderCell(sheet.Cells[rowIndex, BIMQLController.WRAPS_COLUMN], BIMQLController.WRAPS_CONST);
                    HeaderCell(sheet.Cells[rowIndex, BIMQLController.STRUCT_MATERIAL_COLUMN], BIMQLController.STRUCT_MATERIAL_CONST);
                    HeaderCell(sheet.Cells[rowIndex, BIMQLController.VARIABLE_COLUMN], BIMQLController.VARIABLE_CONST);
                    rowIndex++;
                    int layerIndex = 0;
                    foreach (CompoundStructureLayer layer in s.GetLayers())
                    {
                        // One row per layer in GetLayers order, with the thickness converted
                        // through GetProjectLength.
                        LayerFunctionCell(sheet.Cells[rowIndex, BIMQLController.FUNCTION_COLUMN], layer.Function.ToDescription(), true);
                        ParameterCell(sheet.Cells[rowIndex, BIMQLController.MATERIAL_COLUMN], _controller.GetMaterialName(layer.MaterialId), true, true);
                        ParameterCell(sheet.Cells[rowIndex, BIMQLController.THICKNESS_COLUMN], _controller.GetProjectLength(layer.Width), true);
                        // Layers outside the core range show their LayerCapFlag under Wraps with
                        // an empty Core cell. Core layers get "True" under Core and no Wraps
                        // value.
                        if (layerIndex < s.GetFirstCoreLayerIndex() || layerIndex > s.GetLastCoreLayerIndex())
                        {
                            ParameterCell(sheet.Cells[rowIndex, BIMQLController.WRAPS_COLUMN], layer.LayerCapFlag.ToString(), true);
                            ParameterCell(sheet.Cells[rowIndex, BIMQLController.CORE_COLUMN], "", true);

                        }
                        else
                        {
                            ParameterCell(sheet.Cells[rowIndex, BIMQLController.CORE_COLUMN], "True", true);
                        }
                        // Marks only the layer whose index equals StructuralMaterialIndex.
                        ParameterCell(sheet.Cells[rowIndex, BIMQLController.STRUCT_MATERIAL_COLUMN], layerIndex == s.StructuralMaterialIndex ? "True" : "", true);
                        rowIndex++;
                        layerIndex++;
                    }
                    if (sheet.UsedRange.ColumnCount > 1 && sheet.UsedRange.RowCount > 1)
                    {
                        sheet.UsedRange.Columns.AutoFit();
                    }
                    FreezeMaterialPanes(sheet);
                    colIndex++;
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

    /// <summary>
    /// Appends a filters sheet to the active workbook, using the same row and column layout as the
    /// materials sheet, after reloading _controller.Filters.
    /// </summary>
    private void RefreshFilters()
    {
        xlsInst.GetLock();
        try
        {
            var workbook = xlsInst.ActiveWorkbook;
            xlsInst.ActiveWorkbook = workbook;
            var sheet = GetSheet(workbook, xlsInst.ActiveWorkbook.Sheets.Count, _filtersConst, string.Empty);
            _controller.ReadFilters();
            Dictionary<string, List<DataLinkData>> _parameterDictionary = new Dictionary<string, List<DataLinkData>>();
            List<string> _parameterCategories = new List<string>();
            _controller.GetFilterParameters(_controller.Filters, ref _parameterCategories, ref _parameterDictionary);
            if (_parameterDictionary.Count > 0)
            {
                var colIndexes = new Dictionary<string, int>();
                _parameterCategories = _parameterCategories.OrderBy(p => p).ToList();
                var sorted = _parameterDictionary.OrderBy(k => k.Key).ToList();
                var rowIndex = 3;
                foreach (var kv in sorted)
                {
                    var colIndex = 0;
                    foreach (var paramName in _parameterCategories)
                    {
                        foreach (var pm in kv.Value)
                        {
                            if (pm.SortParameter.IsEqualTo(paramName))
                            {
                                HeaderCell(sheet.Cells[BIMQLController.PARAM_NAME_ROW, colIndex], pm.Name, sheet.Cells[BIMQLController.PARAM_ID_ROW, colIndex], pm.GUID, sheet.Cells[BIMQLController.PARAM_GROUP_ROW, colIndex], pm.Group);
                                ParameterCell(sheet.Cells[rowIndex, colIndex], pm.Value, pm.Editable, pm.IsMaterial);
                                break;
                            }
                            else
                            {
                                NoParameterCell(sheet.Cells[rowIndex, colIndex]);
                            }
                        }
                        colIndex++;
                    }
                    rowIndex++;
                }
                if (sheet.UsedRange.ColumnCount > 1 && sheet.UsedRange.RowCount > 1)
                {
                    sheet.Range[2, 0, sheet.UsedRange.RowCount, sheet.UsedRange.ColumnCount].AutoFilter();
                    sheet.UsedRange.Columns.AutoFit();
                }
                FreezeMaterialPanes(sheet);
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
    /// <summary>
    /// Appends a worksets sheet in the same layout as RefreshFilters, after reloading
    /// _controller.Worksets.
    /// </summary>
    private void RefreshWorksets()
    {
        xlsInst.GetLock();
        try
        {
            var workbook = xlsInst.ActiveWorkbook;
            xlsInst.ActiveWorkbook = workbook;
            var sheet = GetSheet(workbook, xlsInst.ActiveWorkbook.Sheets.Count, _worksetsConst, string.Empty);
            _controller.ReadWorksets();
            Dictionary<string, List<DataLinkData>> _parameterDictionary = new Dictionary<string, List<DataLinkData>>();
            List<string> _parameterCategories = new List<string>();
            _controller.GetWorksetParameters(_controller.Worksets, ref _parameterCategories, ref _parameterDictionary);
            if (_parameterDictionary.Count > 0)
            {
                var colIndexes = new Dictionary<string, int>();
                _parameterCategories = _parameterCategories.OrderBy(p => p).ToList();
                var sorted = _parameterDictionary.OrderBy(k => k.Key).ToList();
                var rowIndex = 3;
                foreach (var kv in sorted)
                {
                    var colIndex = 0;
                    foreach (var paramName in _parameterCategories)
                    {
                        foreach (var pm in kv.Value)
                        {
                            if (pm.SortParameter.IsEqualTo(paramName))
                            {
                                HeaderCell(sheet.Cells[BIMQLController.PARAM_NAME_ROW, colIndex], pm.Name, sheet.Cells[BIMQLController.PARAM_ID_ROW, colIndex], pm.GUID, sheet.Cells[BIMQLController.PARAM_GROUP_ROW, colIndex], pm.Group);
                                ParameterCell(sheet.Cells[rowIndex, colIndex], pm.Value, pm.Editable, pm.IsMaterial);
                                break;
                            }
                            else
                            {
                                NoParameterCell(sheet.Cells[rowIndex, colIndex]);
                            }
                        }
                        colIndex++;
                    }
                    rowIndex++;
                }
                if (sheet.UsedRange.ColumnCount > 1 && sheet.UsedRange.RowCount > 1)
                {
                    sheet.Range[2, 0, sheet.UsedRange.RowCount, sheet.UsedRange.ColumnCount].AutoFilter();
                    sheet.UsedRange.Columns.AutoFit();
                }
                FreezeMaterialPanes(sheet);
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
    #endregion
}
