/*
 * Stand-in for the SpreadsheetGear component: reads and writes workbook files (.xlsx, and .xls for
 * FileFormat.Excel8) through the NPOI package. It carries values, formulas (as text), number formats,
 * fonts, fills, alignment, borders, merged cells, column widths, row heights, the auto-filter range
 * and frozen panes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using XL = NPOI.SS.UserModel;

namespace SpreadsheetGear
{
    internal static class XlsFile
    {
        public static void Read(Workbook book, string fileName)
        {
            XL.IWorkbook wb;
            using (var stream = File.OpenRead(fileName))
                wb = WorkbookFactory.Create(stream);
            book.Format = wb is HSSFWorkbook ? FileFormat.Excel8 : FileFormat.OpenXMLWorkbook;
            // Only cells, row heights, column widths and merged areas are read. The auto-filter
            // range and frozen panes are not read back, so Filter, FreezePanes and the split
            // counts stay unset, whereas SpreadsheetGear keeps them when it opens a file.
            for (int i = 0; i < wb.NumberOfSheets; i++)
            {
                var sh = wb.GetSheetAt(i);
                var ws = book.AddSheet(sh.SheetName);
                foreach (IRow row in sh)
                {
                    if (row.Height != sh.DefaultRowHeight)
                        ws.Heights[row.RowNum] = row.HeightInPoints;
                    foreach (var c in row.Cells)
                        ws.Data[(c.RowIndex, c.ColumnIndex)] = ReadCell(wb, c);
                }
                for (int c = 0; c <= ws.Data.Keys.Select(k => k.Col).DefaultIfEmpty(-1).Max(); c++)
                    ws.Widths[c] = sh.GetColumnWidthInPixels(c) * 0.75;
                for (int m = 0; m < sh.NumMergedRegions; m++)
                {
                    var a = sh.GetMergedRegion(m);
                    ws.Merges.Add(new[] { a.FirstRow, a.FirstColumn, a.LastRow, a.LastColumn });
                }
            }
            book.Active = book.List.ElementAtOrDefault(wb.ActiveSheetIndex) ?? book.List.FirstOrDefault() ?? book.AddSheet();
        }

        private static Cell ReadCell(XL.IWorkbook wb, ICell c)
        {
            var s = c.CellStyle;
            var f = s.GetFont(wb);
            var cell = new Cell
            {
                NumberFormat = s.GetDataFormatString() ?? "General",
                Bold = f.IsBold,
                Italic = f.IsItalic,
                Size = f.FontHeightInPoints,
                FontName = f.FontName,
                FontColor = ToColor((f as XSSFFont)?.GetXSSFColor() ?? (IColor)(f as HSSFFont)?.GetHSSFColor((HSSFWorkbook)wb), Color.FromArgb(0, 0, 0)),
                HAlign = s.Alignment == HorizontalAlignment.Left ? HAlign.Left : s.Alignment == HorizontalAlignment.Center ? HAlign.Center
                    : s.Alignment == HorizontalAlignment.Right ? HAlign.Right : HAlign.General,
                VAlign = s.VerticalAlignment == VerticalAlignment.Top ? VAlign.Top : s.VerticalAlignment == VerticalAlignment.Center ? VAlign.Center : VAlign.Bottom,
                Borders = new[] { s.BorderLeft, s.BorderTop, s.BorderBottom, s.BorderRight }.Select(b => b != BorderStyle.None).ToArray(),
            };
            // Only solid fills are read, so a patterned fill leaves the cell transparent, where
            // SpreadsheetGear keeps the pattern and its colours.
            if (s.FillPattern == FillPattern.SolidForeground)
                cell.Interior = ToColor(s.FillForegroundColorColor, Colors.Transparent);
            var type = c.CellType;
            if (type == CellType.Formula)
            {
                cell.Value = "=" + c.CellFormula;
                type = c.CachedFormulaResultType;
            }
            object value = type == CellType.Numeric ? c.NumericCellValue
                : type == CellType.String ? c.StringCellValue
                : type == CellType.Boolean ? (object)c.BooleanCellValue : null;
            if (c.CellType == CellType.Formula)
                cell.Cached = value;
            else
                cell.Value = value;
            return cell;
        }

        private static Color ToColor(IColor color, Color otherwise)
        {
            var rgb = color?.RGB;
            return rgb == null ? otherwise : Color.FromArgb(rgb[0], rgb[1], rgb[2]);
        }

        public static void Write(Workbook book, string fileName, FileFormat format)
        {
            XL.IWorkbook wb = format == FileFormat.Excel8 ? (XL.IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            var styles = new Dictionary<string, ICellStyle>();
            foreach (var ws in book.List)
            {
                var sh = wb.CreateSheet(ws.Name);
                foreach (var p in ws.Data.OrderBy(p => p.Key.Row))
                {
                    var row = sh.GetRow(p.Key.Row) ?? sh.CreateRow(p.Key.Row);
                    var c = row.CreateCell(p.Key.Col);
                    var v = p.Value.Value;
                    if (v is string s && s.Length > 1 && s[0] == '=')
                        c.SetCellFormula(s.Substring(1));
                    else if (v is string text)
                        c.SetCellValue(text);
                    else if (v is bool b)
                        c.SetCellValue(b);
                    else if (v != null)
                        c.SetCellValue(Convert.ToDouble(v));
                    // A cell's ValidationList and ShowError are not written, so a list validation
                    // is lost on save, whereas SpreadsheetGear stores data validation in the file.
                    c.CellStyle = Style(wb, styles, p.Value);
                }
                foreach (var h in ws.Heights)
                    (sh.GetRow(h.Key) ?? sh.CreateRow(h.Key)).HeightInPoints = (float)h.Value;
                foreach (var w in ws.Widths)
                    sh.SetColumnWidth(w.Key, (int)Math.Min(255 * 256, w.Value / 0.75 / 7 * 256));
                foreach (var m in ws.Merges)
                    sh.AddMergedRegion(new CellRangeAddress(m[0], m[2], m[1], m[3]));
                if (ws.Filter != null)
                    sh.SetAutoFilter(new CellRangeAddress(ws.Filter.Row, ws.Filter.Row + ws.Filter.RowCount - 1, ws.Filter.Column, ws.Filter.Column + ws.Filter.ColumnCount - 1));
                if (ws.FreezePanes)
                    sh.CreateFreezePane(ws.SplitColumns, ws.SplitRows);
            }
            try
            {
                wb.GetCreationHelper().CreateFormulaEvaluator().EvaluateAll(); // stores each formula's result in the file
            }
            catch (Exception)
            {
                // a formula NPOI cannot compute is written without its result
            }
            if (book.Active != null)
                wb.SetActiveSheet(book.List.IndexOf(book.Active));
            using (var stream = File.Create(fileName))
                wb.Write(stream);
        }

        // One cell style for each distinct look.
        private static ICellStyle Style(XL.IWorkbook wb, Dictionary<string, ICellStyle> styles, Cell cell)
        {
            string key = string.Join("|", cell.NumberFormat, cell.Bold, cell.Italic, cell.Size, cell.FontName, cell.FontColor.R, cell.FontColor.G, cell.FontColor.B,
                cell.Interior.A, cell.Interior.R, cell.Interior.G, cell.Interior.B, cell.HAlign, cell.VAlign, string.Join(",", cell.Borders));
            if (styles.TryGetValue(key, out var style))
                return style;
            style = styles[key] = wb.CreateCellStyle();
            style.DataFormat = wb.CreateDataFormat().GetFormat(cell.NumberFormat);
            var font = wb.CreateFont();
            font.IsBold = cell.Bold;
            font.IsItalic = cell.Italic;
            font.FontHeightInPoints = cell.Size;
            font.FontName = cell.FontName;
            if (font is XSSFFont xf)
                xf.SetColor(new XSSFColor(new[] { cell.FontColor.R, cell.FontColor.G, cell.FontColor.B }));
            else
                font.Color = Palette(wb, cell.FontColor);
            style.SetFont(font);
            if (cell.Interior.A != 0)
            {
                style.FillPattern = FillPattern.SolidForeground;
                if (style is XSSFCellStyle xs)
                    xs.SetFillForegroundColor(new XSSFColor(new[] { cell.Interior.R, cell.Interior.G, cell.Interior.B }));
                else
                    style.FillForegroundColor = Palette(wb, cell.Interior);
            }
            style.Alignment = cell.HAlign == HAlign.Left ? HorizontalAlignment.Left : cell.HAlign == HAlign.Center ? HorizontalAlignment.Center
                : cell.HAlign == HAlign.Right ? HorizontalAlignment.Right : HorizontalAlignment.General;
            style.VerticalAlignment = cell.VAlign == VAlign.Top ? VerticalAlignment.Top : cell.VAlign == VAlign.Center ? VerticalAlignment.Center : VerticalAlignment.Bottom;
            // Reading kept only whether an edge had a line, so any dashed, thick or double border
            // is written back as thin. SpreadsheetGear keeps each border's line style and weight.
            var borders = cell.Borders.Select(b => b ? BorderStyle.Thin : BorderStyle.None).ToArray();
            style.BorderLeft = borders[0];
            style.BorderTop = borders[1];
            style.BorderBottom = borders[2];
            style.BorderRight = borders[3];
            return style;
        }

        // An .xls file holds colours as indexes into its palette: take the nearest one.
        private static short Palette(XL.IWorkbook wb, Color color) =>
            ((HSSFWorkbook)wb).GetCustomPalette().FindSimilarColor(color.R, color.G, color.B).Indexed;
    }
}
