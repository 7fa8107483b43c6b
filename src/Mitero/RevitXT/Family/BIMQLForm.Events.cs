/*
 * Handles element lookup and the toolbar actions of the BIMQL spreadsheet form. GetInstance turns
 * one worksheet row into Revit elements. An id cell of "NEW" or "NEWPLACEHOLDER" creates elements
 * inside a sub-transaction, using the category whose name equals the worksheet name. Any other id
 * value is read as an element id, and that instance's family type is switched to the family and
 * type named in columns 1 and 2. The column-shift, find and colour handlers all take the workbook
 * view lock and release it in a finally block. ProcessColor inserts a colour-code column next to
 * the selected column, ranks each row's value among the distinct values, and passes that fraction
 * to one of the two Rainbow overloads.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using Mitero;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Family.Controllers;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using static Mitero.Library.Locale;
using Color = SpreadsheetGear.Color;
using Font = System.Drawing.Font;
using Point = System.Drawing.Point;

namespace Mitero.RevitXT.Family
{
    using Messages = Mitero.Library.Messages;
    public partial class BIMQLForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns the elements for one data row. The list can be empty when no category matches
        /// the sheet name, when no branch creates anything, or when the id matches no element.
        /// </summary>
        internal List<Element> GetInstance(IWorksheet sh, string elemId, int row, bool applyLocation)
        {
            var result = new List<Element>();
            if (elemId.IsEqualTo("NEW"))
            {
                // Every creation for "NEW" happens in this sub-transaction. It is committed once
                // after all the category branches have run, and the using declaration disposes it
                // at the end of the block.
                using var st = new MySubTransaction(_controller.Doc);

                st.Start("BIMQL: Create New Instance");

                // The worksheet name selects the category, so new rows are only created on a sheet
                // named exactly like a category.
                var cat = GetCategories().Where(c => c.CategoryNameProperty.IsEqualTo(sh.Name)).FirstOrDefault();

                if (cat != null)
                {
                    // Column 1 holds the family name and column 2 the type name. For sheets the
                    // type cell is passed to CreateNewSheet, and for levels it becomes the level
                    // name.
                    string family = ReadCell(sh.Cells[row, 1]);
                    string type = ReadCell(sh.Cells[row, 2]);

                    // The category checks below are separate ifs, not else-ifs, so every matching
                    // branch runs, including the family-symbol branch at the end.
                    if (cat.CategoryObj.Id.GetHashCode() == BuiltInCategory.OST_Sheets.GetHashCodeEx())
                    {
                        var sheet = Views.CreateNewSheet(_doc, type);
                        if (sheet != null)
                            result.Add(sheet);
                    }

                    // When all three Location cells are filled, the room is placed at that point
                    // on the level found for it. Otherwise an unplaced room is created in the
                    // phase named in the Phase column and given the Name value. If that phase is
                    // not found, no room is created.
                    if (cat.CategoryObj.Id.GetHashCode() == BuiltInCategory.OST_Rooms.GetHashCodeEx())
                    {
                        string x = ReadCell(sh, row, "Location.X");
                        string y = ReadCell(sh, row, "Location.Y");
                        string z = ReadCell(sh, row, "Location.Z");
                        string name = ReadCell(sh, row, _T("Name"));
                        string phase = ReadCell(sh, row, _T("Phase"));

                        if (!x.IsEmpty() && !y.IsEmpty() && !z.IsEmpty())
                        {
                            double dx, dy, dz;

                            // Converts the three cell strings into the doubles used for the point.
                            _controller.Pud.GetProjectLength(x, y, z, out dx, out dy, out dz);

                            XYZ point = new XYZ(dx, dy, dz);

                            var level = _controller.Doc.GetLevelByPoint(point);

                            // NewRoom takes a 2D point, so Z only serves to pick the level.
                            var newRoom = _controller.Doc.Create.NewRoom(level, new UV(point.X, point.Y));

                            result.Add(newRoom);
                            // Rooms and areas are also recorded in _controller.NewInstances; the
                            // sheets, levels and family instances created here are only added to
                            // the result.
                            _controller.NewInstances.Add(newRoom);
                        }
                        else
                        {
                            if (_doc.GetPhaseByName(phase) is Phase p)
                            {

                                var newRoom = _controller.Doc.Create.NewRoom(p);
                                newRoom.Name = name;
                                result.Add(newRoom);
                                _controller.NewInstances.Add(newRoom);
                            }
                        }
                    }

                    if (cat.CategoryObj.Id.GetHashCode() == BuiltInCategory.OST_Areas.GetHashCodeEx())
                    {
                        string x = ReadCell(sh, row, "Location.X");
                        string y = ReadCell(sh, row, "Location.Y");
                        string z = ReadCell(sh, row, "Location.Z");
                        double dx, dy, dz;
                        _controller.Pud.GetProjectLength(x, y, z, out dx, out dy, out dz);

                        // The area view is chosen from the Z value. If no area view is returned,
                        // no area is created.
                        var avp = Views.GetAreaView(_controller.Doc, dz);
                        if (avp != null)
                        {

                            XYZ point = new XYZ(dx, dy, dz);

                            string name = ReadCell(sh, row, _T("Name"));
                            string phase = ReadCell(sh, row, _T("Phase"));

                            var newArea = _controller.Doc.Create.NewArea(avp, new UV(point.X, point.Y));

                            result.Add(newArea);
                            _controller.NewInstances.Add(newArea);
                        }
                    }

                    // The new level is created at elevation 0.0 and then renamed to the type cell
                    // text.
                    if (cat.CategoryObj.Id.GetHashCode() == BuiltInCategory.OST_Levels.GetHashCodeEx())
                    {
                        var newLevel = _controller.Doc.CreateLevel(0.0);
                        newLevel.Name = type;
                        result.Add(newLevel);
                    }

                    // Categories that map to no built-in category skip family placement.
                    var bc = cat.CategoryObj.ToBuiltinCategory();
                    if (bc != BuiltInCategory.INVALID)
                    {
                        // Takes the first family symbol of this category whose type name matches
                        // the type cell; the family column plays no part in this lookup.
                        var ftCategory = _controller.Doc.GetFamilySymbols(bc)
                            .Where(s => s.Name.IsEqualTo(type)).FirstOrDefault() as FamilySymbol;

                        if (ftCategory != null)
                        {
                            string x = ReadCell(sh, row, "Location.X");
                            string y = ReadCell(sh, row, "Location.Y");
                            string z = ReadCell(sh, row, "Location.Z");

                            double dx, dy, dz;
                            _controller.Pud.GetProjectLength(x, y, z, out dx, out dy, out dz);

                            XYZ point = new XYZ(dx, dy, dz);
                            // Revit needs the symbol active before an instance of it can be
                            // placed.
                            ftCategory.ActivateSymbol();

                            // Placed as a non-structural instance at the converted point.
                            var fi = _controller.Doc.Create.NewFamilyInstance(point, ftCategory, StructuralType.NonStructural);

                            result.Add(fi);
                        }
                    }


                }

                st.Commit();
            }
            else if (elemId.IsEqualTo("NEWPLACEHOLDER"))
            {
                //Find category by sheet name
                using var st = new MySubTransaction(_controller.Doc);

                st.Start("BIMQL: Create New Instance");

                // Uses the same sheet-name lookup as the "NEW" branch, but only the sheets
                // category produces anything here: a view sheet placeholder.
                var cat = GetCategories().Where(c => c.CategoryNameProperty.IsEqualTo(sh.Name)).FirstOrDefault();

                if (cat != null)
                {
                    string family = ReadCell(sh.Cells[row, 1]);
                    string type = ReadCell(sh.Cells[row, 2]);

                    if (cat.CategoryObj.Id.GetHashCode() == BuiltInCategory.OST_Sheets.GetHashCodeEx())
                    {
                        var sheet = _doc.CreateNewViewSheetPlaceholder();
                        if (sheet != null)
                            result.Add(sheet);

                    }

                }

                st.Commit();
            }
            else
            {
                // Any other value is parsed as a long element id, with -1 used when parsing fails.
                result = Selection.GetById(_doc, new[] { elemId.ToLongEx(-1L).NewElementIdEx() });

                //Update family symbol of the instance
                string family = ReadCell(sh.Cells[row, 1]);
                string type = ReadCell(sh.Cells[row, 2]);

                foreach (var e in result)
                {
                    if (e is FamilyInstance fi)
                    {
                        // The type changes only when the instance's current type name or family
                        // name differs from the row. The replacement must match both names within
                        // the instance's category; if none does, the instance keeps its type.
                        if (fi.Symbol.Name.IsNotEqualTo(type) ||
                            fi.Symbol.Family.Name.IsNotEqualTo(family))
                        {
                            var bc = fi.Category.ToBuiltinCategory();
                            var ftFamily = _controller.Doc.GetFamilySymbols(bc)
                            .Where(s => s.Name.IsEqualTo(type) && ((FamilySymbol)s).Family.Name.IsEqualTo(family)).FirstOrDefault() as FamilySymbol;

                            if (ftFamily != null)
                            {
                                // Activated before assignment, as with placement.
                                ftFamily.ActivateSymbol();
                                fi.Symbol = ftFamily;
                            }
                        }
                    }
                }
            }

            return result;
        }

        internal List<Element> GetScheduleElement(IWorksheet sh)
        {
            var result = new List<Element>();
            return result;
        }

        /// <summary>
        /// Swaps each selected column with its left neighbour, then moves the selection one column
        /// left along with it.
        /// </summary>
        private void btnShiftLeft_Click(object sender, EventArgs e)
        {
            WorkbookView gsc = xlsInst;
            gsc.GetLock();

            try
            {
                var sh = xlsInst.ActiveWorkbook.ActiveWorksheet;
                for (int i = 0; i <= gsc.RangeSelection.ColumnCount - 1; i++)
                {
                    // Column 0 has no left neighbour, so a selection starting there is left
                    // unchanged.
                    if (gsc.RangeSelection[0, 0].Column >= 1)
                    {
                        var rng0 = gsc.RangeSelection.Columns[0, i];

                        // Example with the column at index 3: a blank column is inserted at 2,
                        // pushing the content to 4 and the former neighbour to 3. The content is
                        // copied into 2 and column 4 is deleted, so the content ends at 2 and the
                        // neighbour at 3.
                        sh.Cells[rng0.Row, rng0.Column - 1].EntireColumn.Insert();
                        rng0.Offset(0, 1).EntireColumn.Copy(sh.Cells[rng0.Row, rng0.Column - 1].EntireColumn);
                        rng0.Offset(0, 1).EntireColumn.Delete();
                    }
                }
                if (gsc.RangeSelection[0, 0].Column >= 1)
                {
                    gsc.RangeSelection.Offset(0, -1).Select();
                }
            }
            finally
            {
                // Released in finally so that an exception does not leave the view locked.
                gsc.ReleaseLock();
            }
        }

        /// <summary>
        /// Swaps each selected column with its right neighbour. It works from the rightmost
        /// selected column, so earlier moves do not disturb columns still waiting to be processed.
        /// </summary>
        private void btnShiftRight_Click(object sender, EventArgs e)
        {
            WorkbookView gsc = xlsInst;
            gsc.GetLock();

            try
            {
                var sh = xlsInst.ActiveWorkbook.ActiveWorksheet;
                for (int i = gsc.RangeSelection.ColumnCount - 1; i >= 0; i--)
                {
                    var rng0 = gsc.RangeSelection.Columns[0, i];

                    // Example with the column at index 3: a blank column is inserted at 5 and the
                    // content is copied there. Column 3 is then deleted and everything after it
                    // moves left, so the content lands at 4 and the former neighbour moves to 3.
                    sh.Cells[rng0.Row, rng0.Column + 2].EntireColumn.Insert();
                    rng0.EntireColumn.Copy(sh.Cells[rng0.Row, rng0.Column + 2].EntireColumn);
                    rng0.EntireColumn.Delete();

                }
                gsc.RangeSelection.Offset(0, 1).Select();

            }
            finally
            {
                gsc.ReleaseLock();
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            // In SendKeys syntax "^f" is Ctrl+F, sent to the spreadsheet view.
            SendShortcut("^f");
        }

        private void radBtnFindReplace_Click(object sender, EventArgs e)
        {

        }

        private void SendShortcut(string shortcut)
        {
            WorkbookView gsc = xlsInst;
            gsc.GetLock();

            try
            {
                // Focus goes to the view first so the keystrokes reach it rather than the clicked
                // button.
                gsc.Focus();
                SendKeys.Send(shortcut);
                var book = gsc.ActiveWorkbook;
            }
            finally
            {
                gsc.ReleaseLock();
            }
        }

        private void chkOneSheet_CheckStateChanged(object sender, EventArgs e)
        {
            // Skipped while _loading is set, so setting the checkbox during form load does not
            // write the settings back.
            if (!_loading)
            {
                _controller.UiModel.OneSheet = chkOneSheet.Checked;
                _controller.SaveSettings();
            }
        }

        private void mnuAci_Click(object sender, EventArgs e)
        {
            // With byAci set, ProcessColor ignores both colours and uses the hue-wheel Rainbow
            // overload.
            ProcessColor(System.Drawing.Color.Red, System.Drawing.Color.White, true);
        }

        private void btnRed_Click(object sender, EventArgs e)
        {
            ProcessColor(System.Drawing.Color.Red, System.Drawing.Color.White);
        }

        private void btnGreen_Click(object sender, EventArgs e)
        {
            ProcessColor(System.Drawing.Color.Green, System.Drawing.Color.White);
        }

        private void btnBlue_Click(object sender, EventArgs e)
        {
            ProcessColor(System.Drawing.Color.Blue, System.Drawing.Color.White);
        }

        private void btnRedGreen_Click(object sender, EventArgs e)
        {
            ProcessColor(System.Drawing.Color.Red, System.Drawing.Color.Green);
        }

        private void btnRedYellow_Click(object sender, EventArgs e)
        {
            ProcessColor(System.Drawing.Color.Red, System.Drawing.Color.Yellow);
        }

        /// <summary>
        /// Acts only when exactly one column is selected and otherwise shows an info message. Data
        /// rows start at row 3 and continue until the first row whose column 0 cell is empty.
        /// </summary>
        private void ProcessColor(System.Drawing.Color c1, System.Drawing.Color c2, bool byAci = false)
        {
            WorkbookView gsc = xlsInst;
            gsc.GetLock();

            try
            {
                var sh = xlsInst.ActiveWorkbook.ActiveWorksheet;
                var savedList = new List<string>();
                List<double> doubleList = new List<double>();

                if (gsc.RangeSelection.ColumnCount == 1)
                {
                    int col = gsc.RangeSelection.Column;
                    int r = 3;
                    // Find last row with category heading
                    int h = 2;
                    string c = string.Empty;
                    string v = string.Empty;
                    string p = string.Empty;
                    double dval = 0.0;
                    bool isNumericList = false;

                    // Steps h down from row 2 while GetRow reports a non-empty category value.
                    GetRow(sh, h, r, out c, out v, out p);
                    while (c.Length > 0)
                    {
                        h++;
                        GetRow(sh, h, r, out c, out v, out p);
                    }

                    var attr = ReadCell(sh.Cells[r, 0]);
                    while (attr.Length > 0)
                    {
                        v = ReadCell(sh.Cells[r, col]);
                        savedList.Add(v);

                        // Values that parse as numbers after GetRegionalNumber are also collected
                        // for numeric ranking.
                        if (double.TryParse(v.GetRegionalNumber(), out dval))
                        {
                            doubleList.Add(dval);
                        }

                        r++;
                        attr = ReadCell(sh.Cells[r, 0]);
                    }


                    // The distinct values, sorted, define each value's rank.
                    savedList = savedList.Distinct().OrderBy(x => x).ToList();

                    // r - 3 is the number of rows read, so the list counts as numeric only when
                    // every row parsed. Duplicates are removed only after this count is taken.
                    isNumericList = doubleList.Count == r - 3;

                    doubleList = doubleList.Distinct().OrderBy(x => x).ToList();

                    // Inserts a column directly after the selected one, at index col + 1, to hold
                    // the colour codes. Its row 2 header reads "BIMColorCode" and rows 0 and 1 are
                    // set empty.
                    gsc.RangeSelection.Cells[0, 1].EntireColumn.Insert();

                    r = 3;
                    HeaderCell(sh.Cells[2, col + 1],
                        "BIMColorCode",
                        sh.Cells[0, col + 1],
                        string.Empty,
                        sh.Cells[1, col + 1],
                        string.Empty);

                    attr = ReadCell(sh.Cells[r, 0]);
                    while (attr.Length > 0)
                    {
                        v = ReadCell(sh.Cells[r, col]);

                        float interpolator = 1f;
                        if (isNumericList)
                        {
                            dval = ReadCell(sh.Cells[r, col]).GetRegionalNumber().ToDouble();

                            // Numeric rank: with distinct values 2, 5 and 9, the value 5 has index
                            // 1 and gets 1/3 × 2 ≈ 0.667. The largest value gets 1.0.
                            interpolator = interpolator / doubleList.Count() * (doubleList.IndexOf(dval) + 1);
                        }
                        else
                        {
                            // Text rank divides by count + 1, so the last value stays below 1.0.
                            // With three distinct texts, the second gets 1/4 × 2 = 0.5.
                            interpolator = interpolator / (savedList.Count() + 1) * (savedList.IndexOf(v) + 1);
                        }

                        // Fills the new column's cell in this row with the colour for the row's
                        // fraction.
                        if (byAci)
                            ParameterColor(sh.Cells[r, col + 1], Rainbow(interpolator, savedList.Count() + 1));
                        else
                            ParameterColor(sh.Cells[r, col + 1], Rainbow(c1, c2, interpolator, savedList.Count() + 1));

                        r++;
                        attr = ReadCell(sh.Cells[r, 0]);
                    }


                    // AutoFit runs after all rows are written so the widths also fit the new
                    // column.
                    sh.UsedRange.Columns.AutoFit();

                    return;
                }
                else
                    Messages.ShowInfo("Please select one column only".Translate(), (WindowHandle)null);

            }
            finally
            {
                gsc.ReleaseLock();
            }
        }

        /// <summary>
        /// Maps the fractional part of progress onto six hue segments, ramping one RGB channel
        /// within each segment. Example: progress 0.25 gives div 1.5, x = 127 and y = 128, so case
        /// 1 returns RGB (128, 255, 0). Progress 1.0 has fractional part 0 and returns pure red,
        /// the same as 0.0.
        /// </summary>
        public static Color Rainbow(float progress, int steps)
        {
            float div = (System.Math.Abs(progress % 1)) * 6;
            var x = (int)(div % 1 * 255);
            var y = 255 - x;

            switch ((int)div)
            {
                case 0:
                    return Color.FromArgb(255, 255, x, 0);
                case 1:
                    return Color.FromArgb(255, y, 255, 0);
                case 2:
                    return Color.FromArgb(255, 0, 255, x);
                case 3:
                    return Color.FromArgb(255, 0, y, 255);
                case 4:
                    return Color.FromArgb(255, x, 0, 255);
                default:
                    return Color.FromArgb(255, 255, 0, y);
            }
        }

        /// <summary>
        /// Blends each ARGB channel linearly from c1 at progress 0 to c2 at progress 1, truncating
        /// to int. Example: red to white at 0.5 gives R 255, with G and B both 127.
        /// </summary>
        public static Color Rainbow(System.Drawing.Color c1, System.Drawing.Color c2, float progress, int steps)
        {
            int _A = (int)(c1.A + progress * ((float)c2.A - (float)c1.A));
            int _R = (int)(c1.R + progress * ((float)c2.R - (float)c1.R));
            int _G = (int)(c1.G + progress * ((float)c2.G - (float)c1.G));
            int _B = (int)(c1.B + progress * ((float)c2.B - (float)c1.B));

            return Color.FromArgb(_A, _R, _G, _B);


        }

        private void btnPresets_Click(object sender, EventArgs e)
        {
            // Opens the toolbar context menu just below its button; the other menu buttons below
            // do the same.
            var (x, y) = GetMouseLocation(btnPresets, e);
            ctxPresets.Show(btnPresets, x, y);
        }

        private void btnSchedules_Click(object sender, EventArgs e)
        {
            var (x, y) = GetMouseLocation(btnSchedules, e);
            ctxSchedules.Show(btnSchedules, x, y);
        }

        private void btnFormat_Click(object sender, EventArgs e)
        {
            var (x, y) = GetMouseLocation(btnFormat, e);
            ctxFormat.Show(btnFormat, x, y);
        }

        private void btnColorCode_Click(object sender, EventArgs e)
        {
            var (x, y) = GetMouseLocation(btnColorCode, e);
            ctxColorCode.Show(btnColorCode, x, y);
        }

        /// <summary>
        /// x is 0 and y is button.Top + button.Height - 12. For example, a button with Top 10 and
        /// Height 30 gives y 28.
        /// </summary>
        private (int X, int Y) GetMouseLocation(Button button, EventArgs e)
        {
            int x = 0;
            int y = button.Top + button.Height - 12;
            return (x, y);
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, not on the finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
