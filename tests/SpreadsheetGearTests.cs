/*
 * Checks SpreadsheetGear round trips and its Windows Forms view. A workbook saved as xlsx is
 * reopened to compare values, formulas, number formats and fill colour. A WorkbookView filled
 * under lock is shown in a form so its grid can be read and edited.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    public class SpreadsheetGearTests
    {
        [Fact]
        public void XlsxWrittenAndReadBackKeepsValuesFormulasAndNumberFormats()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            var book = Factory.GetWorkbook();
            var sheet = book.Worksheets["Sheet1"];
            sheet.Name = "Data";
            sheet.Cells[0, 0].Value = 3.5;
            sheet.Cells[0, 0].NumberFormat = "0.00";
            sheet.Cells[1, 0].Value = "=A1*2";
            sheet.Cells["B1"].Value = "text";
            sheet.Cells["B1"].Interior.Color = Colors.Plum;
            book.SaveAs(file, FileFormat.OpenXMLWorkbook);

            // Reopening in the invariant culture makes the formatted texts below use a point as
            // the decimal separator, so 3.5 with format 0.00 reads 3.50.
            var read = Factory.GetWorkbookSet(CultureInfo.InvariantCulture).Workbooks.Open(file).Worksheets["Data"];
            Assert.Equal(3.5, read.Cells[0, 0].Value);
            Assert.Equal("0.00", read.Cells[0, 0].NumberFormat);
            Assert.Equal("3.50", read.Cells[0, 0].Text);
            Assert.Equal("=A1*2", read.Cells[1, 0].Value);
            // The formula is evaluated on open: 3.5 * 2 gives 7 under the default format.
            Assert.Equal("7", read.Cells[1, 0].Text);
            Assert.Equal("text", read.Cells[0, 1].Value);
            // Only the green channel of the fill is compared.
            Assert.Equal(Colors.Plum.G, read.Cells[0, 1].Interior.Color.G);
            File.Delete(file);
        }

        [Fact]
        public void WorkbookViewShowsAndEditsTheActiveSheet()
        {
            using (var form = new Form())
            {
                var view = new WorkbookView { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                // The view's workbook is written only while its lock is held, and the lock is
                // released before the form is shown.
                view.GetLock();
                for (int r = 0; r < 120; r++)
                    view.ActiveWorksheet.Cells[r, 1].Value = "row " + r;
                view.ReleaseLock();
                form.Show();
                // Lets the form create and lay out its child controls before the grid is looked
                // up.
                Application.DoEvents();

                var grid = view.Controls.OfType<DataGridView>().Single();
                Assert.True(grid.RowCount > 120);
                Assert.Equal("row 119", grid[1, 119].Value);
                // Typing 7 into column 2 of row 0 must reach cell C1 of the sheet as the number
                // 7.0, not as text.
                grid[2, 0].Value = "7";
                Assert.Equal(7.0, view.ActiveWorksheet.Cells[0, 2].Value);
                Assert.NotEmpty(view.ContextMenuStrip.Items);
            }
        }
    }
}
