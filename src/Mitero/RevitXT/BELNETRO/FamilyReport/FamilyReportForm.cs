/*
 * Shows a Revit family report. A category list drives FamilyReportController, whose ModelElements
 * fill the family list. Selecting families writes a comparison sheet into the workbook view, one
 * column per family, which can then be saved as .xlsx or .xls. Controller must be assigned before
 * the form loads, since Form_Load reads its Categories and SelectedCategory. Category changes run
 * Controller.Execute only after _formOpened is set, so the binding done in Form_Load does not
 * start a run by itself.
 */
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.Library.Utilities;
using Mitero.RevitXT.BELNETRO.FamilyReport.Controllers;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Data;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Mitero.RevitXT.BELNETRO.FamilyReport
{
    internal partial class FamilyReportForm : Form
    {
        /// <summary>
        /// Must be set before the form is shown, because Form_Load and the list, category, folder
        /// and close handlers read categories, results, logs and settings from it.
        /// </summary>
        public FamilyReportController Controller { get; set; }
        /// <summary>
        /// Stays false while Form_Load binds the category list. Selection changes raised by that
        /// binding rebind the family list without running Controller.Execute.
        /// </summary>
        private bool _formOpened;


        public FamilyReportForm()
        {
            // FixDisplayScaling runs before InitializeComponent, and ScaleByDpi runs after it, so
            // the DPI scaling acts on the controls that were just created.
            WindowHandle.FixDisplayScaling(this);
            
            InitializeComponent();

            WindowHandle.ScaleByDpi(this);
            ControlLocalizator.Localize(this);
            // The title comes from the Tag set in the designer, passed through _T().
            Text = Tag.ToString()._T();
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // Binding the data source can raise cmbCategory_SelectedIndexChanged. _formOpened is
            // still false at that point, so the controller is not executed.
            cmbCategory.BeginUpdate();            
            cmbCategory.DataSource = Controller.Categories;
            cmbCategory.DisplayMember = "CategoryNameProperty";
            cmbCategory.EndUpdate();
            _formOpened = true;
            // From here on, a selection change runs the report. Selecting the controller's current
            // category by its name goes through cmbCategory_SelectedIndexChanged with _formOpened
            // true whenever it changes the selection.
            cmbCategory.SetComboText(Controller.SelectedCategory.Name);

            // Because the folder button is hidden, the last-item case in
            // cmbCategory_SelectedIndexChanged only changes its Enabled state.
            btnReadFolder.Visible = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var dialog = new SaveFileDialog();
            dialog.Filter = "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2007 Workbook (*.xls)|*.xls";
            dialog.Title = "Save Excel File"._T();
            dialog.AddExtension = true;
            dialog.OverwritePrompt = true;
            // The dialog result is not checked. A cancelled dialog leaves FileName empty, which
            // the length test below catches.
            dialog.ShowDialog(this);

            try
            {
                // The workbook view's lock is held during the save and released in the finally
                // block, even if SaveAs throws.
                wbk.GetLock();

                // Nothing is written when the name is empty or when IsFileReadOnlyMsg returns
                // true.
                if (dialog.FileName.Length != 0 && !dialog.FileName.IsFileReadOnlyMsg())
                {
                    // Only an .xlsx extension gives an Open XML file. Any other name, including
                    // .xls, is saved in the binary Excel8 format.
                    if (Path.GetExtension(dialog.FileName).IsEqualTo(".xlsx"))
                    {
                        wbk.ActiveWorkbook.SaveAs(dialog.FileName, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
                    }
                    else
                    {
                        wbk.ActiveWorkbook.SaveAs(dialog.FileName, SpreadsheetGear.FileFormat.Excel8);
                    }
                }
            }
            finally { wbk.ReleaseLock(); }
        }

        /// <summary>
        /// Rebuilds the sheet from scratch for the current selection. Column 0 holds the row
        /// labels, and each selected item gets its own column, starting at 1. Rows restart at 0 for
        /// every model and follow the controller's combined lists, so a given row means the same
        /// type, parameter or nested family in every column. Example: with two selected families
        /// and three entries in AllTypes, rows 0 to 4 hold Name, Category, File Name, Is Shared and
        /// the TYPES header, and the types fill rows 5 to 7 in columns 1 and 2.
        /// </summary>
        private void lstFamilies_SelectedIndexChanged(object sender, EventArgs e)
        {            
            var wsh = wbk.ActiveWorksheet;
            wbk.GetLock();
            // Clears the contents and formats of all cells, so fill colors from an earlier
            // selection do not remain.
            wsh.Cells.Clear();

            var c = 1;
            foreach(var item in lstFamilies.SelectedItems)
            {
                var model = item as Models.FamilyReportModel;
                if (model != null)
                {
                    var r = 0;

                    // Label writes ignore WriteCell's return value. Only the value write moves r
                    // down, which keeps each label and its value on the same row.
                    WriteCell(wsh, "Name", r, 0, System.Drawing.Color.LightGray);
                    r = WriteCell(wsh, model.Name, r, c, System.Drawing.Color.Transparent);

                    WriteCell(wsh, "Category", r, 0, System.Drawing.Color.LightGray);
                    r = WriteCell(wsh, model.Category, r, c, System.Drawing.Color.Transparent);

                    WriteCell(wsh, "File Name", r, 0, System.Drawing.Color.LightGray);
                    r = WriteCell(wsh, model.FileName, r, c, System.Drawing.Color.Transparent);

                    WriteCell(wsh, "Is Shared", r, 0, System.Drawing.Color.LightGray);
                    r = WriteCell(wsh, model.Shared.ToString(), r, c, System.Drawing.Color.Transparent);

                    // Section headers are colored light blue in both the label cell and the
                    // model's cell.
                    WriteCell(wsh, "TYPES", r, 0, System.Drawing.Color.LightBlue);
                    r = WriteCell(wsh, string.Empty, r, c, System.Drawing.Color.LightBlue);

                    foreach (var t in Controller.AllTypes)
                    {
                        WriteCell(wsh, t, r, 0, System.Drawing.Color.LightGray);
                        // A type the model lacks leaves its cell empty and colored plum, so gaps
                        // show up across the columns.
                        if (model.Types.Contains(t))
                        {
                            r = WriteCell(wsh, "True", r, c, System.Drawing.Color.Transparent);
                        }
                        else
                        {
                            r = WriteCell(wsh, string.Empty, r, c, System.Drawing.Color.Plum);
                        }
                    }

                    WriteCell(wsh, "PARAMETERS", r, 0, System.Drawing.Color.LightBlue);
                    r = WriteCell(wsh, string.Empty, r, c, System.Drawing.Color.LightBlue);
                    foreach (var p in Controller.AllParameters)
                    {
                        WriteCell(wsh, p, r, 0, System.Drawing.Color.LightGray);
                        if (model.Parameters.Contains(p))
                        {
                            r = WriteCell(wsh, "True", r, c, System.Drawing.Color.Transparent);
                        }
                        else
                        {
                            r = WriteCell(wsh, string.Empty, r, c, System.Drawing.Color.Plum);
                        }
                    }

                    WriteCell(wsh, "NESTED FAMILIES", r, 0, System.Drawing.Color.LightBlue);
                    r = WriteCell(wsh, string.Empty, r, c, System.Drawing.Color.LightBlue);
                    foreach (var f in Controller.AllFamilies)
                    {
                        WriteCell(wsh, f, r, 0, System.Drawing.Color.Orange);
                        // Nested families are matched by name through IsEqualTo, and only the
                        // first match is used.
                        var sub = model.Families.Where(m => m.Name.IsEqualTo(f)).FirstOrDefault();
                        if (sub != null)
                        {
                            // Each nested family takes three rows (its name, Category and Is
                            // Shared) whether it is present or not, so the rows stay aligned
                            // across columns.
                            r = WriteCell(wsh, string.Empty, r, c, System.Drawing.Color.Orange);
                            WriteCell(wsh, "Category", r, 0, System.Drawing.Color.LightGray);
                            r = WriteCell(wsh, sub.Category, r, c, System.Drawing.Color.Transparent);
                            WriteCell(wsh, "Is Shared", r, 0, System.Drawing.Color.LightGray);
                            r = WriteCell(wsh, sub.Shared.ToString(), r, c, System.Drawing.Color.Transparent);
                        }
                        else
                        {
                            r = WriteCell(wsh, string.Empty, r, c, System.Drawing.Color.Plum);
                            WriteCell(wsh, "Category", r, 0, System.Drawing.Color.LightGray);
                            r = WriteCell(wsh, string.Empty, r, c, System.Drawing.Color.Plum);
                            WriteCell(wsh, "Is Shared", r, 0, System.Drawing.Color.LightGray);
                            r = WriteCell(wsh, string.Empty, r, c, System.Drawing.Color.Plum);
                        }
                    }
                }
                // Items that are not a FamilyReportModel still use up a column, because c is
                // incremented outside the type check.
                c++;
            }

            // Column widths are fitted once, after every selected model has been written.
            wsh.UsedRange.Columns.AutoFit();
            wbk.ReleaseLock();
        }


        /// <summary>
        /// Writes value as text into cell (r, c) and returns r + 1, the next row, so callers can
        /// chain row positions. Transparent means the cell's fill is left unchanged. Any other
        /// color is copied into the SpreadsheetGear fill by its R, G and B parts, dropping alpha.
        /// </summary>
        private int WriteCell(SpreadsheetGear.IWorksheet wsh, string value, int r, int c, System.Drawing.Color color)
        {
            if (color != System.Drawing.Color.Transparent)
            {
                wsh.Cells[r, c].Interior.Color = SpreadsheetGear.Color.FromArgb(color.R, color.G, color.B);
            }
            // The text format stores each value exactly as given, so strings such as "True" or
            // numeric-looking names are not converted.
            wsh.Cells[r, c].NumberFormat = "@";
            wsh.Cells[r, c].Value = value;

            return r + 1;
        }

        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The last entry in the list enables the folder scan instead of running a category
            // report. It returns early, so the family list is left as it is.
            if (cmbCategory.SelectedIndex == cmbCategory.Items.Count - 1)
            {
                btnReadFolder.Enabled = true;
                return;
            }

            btnReadFolder.Enabled = false;

            // Items of any other type are ignored and leave the family list unchanged.
            if (cmbCategory.SelectedItem is CategoryData2 data)
            {
                if (_formOpened)
                {
                    // The controller runs only after Form_Load has finished binding. Before that,
                    // the list is still rebound to whatever ModelElements currently holds.
                    Controller.SelectedCategory = data.CategoryObj;
                    Controller.Execute();

                    if (Controller.Logs.Count > 0)
                    {
                        // The log window is shown modeless and topmost, so the report stays usable
                        // while the log is open.
                        var f = new LogForm() { GroupByFile = true, TopMost = true };
                        f.SetLogs(Controller.Logs);
                        f.Show();
                    }
                }

                lstFamilies.BeginUpdate();
                // Clearing DataSource first forces the list to rebind, even when ModelElements is
                // the same object as before.
                lstFamilies.DataSource = null;
                lstFamilies.DataSource = Controller.ModelElements;
                lstFamilies.DisplayMember = "Name";
                lstFamilies.EndUpdate();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Settings are saved only through this button, just before the form closes.
            Controller.SaveSettings();
            Close();
        }

        private void btnReadFolder_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog();
            dialog.Filter = "Revit File (*.rfa;*.rvt)|*.rfa;*.rvt";
            dialog.Title = "Open RFA files"._T();
            dialog.Multiselect = true;

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen .rfa or .rvt files are passed to the controller, and its results
                // replace the family list below.
                Controller.ExecuteForFiles(dialog.FileNames.ToList());
                if (Controller.Logs.Count > 0)
                {
                    var f = new LogForm() { GroupByFile = true, TopMost = true };
                    f.SetLogs(Controller.Logs);
                    f.Show();
                }
            }

            // The list is rebound even when the open dialog is cancelled.
            lstFamilies.BeginUpdate();
            lstFamilies.DataSource = null;
            lstFamilies.DataSource = Controller.ModelElements;
            lstFamilies.DisplayMember = "Name";
            lstFamilies.EndUpdate();
        }
    }
}
