/*
 * Writes lists of model records out in several forms: an Excel workbook with one row per checked
 * record and an optional SVG underlay beside it, a folder tree of Markdown files grouped by
 * category, and a JSON file built by hand. DumpToExcel creates and saves the workbook first, fills
 * the data sheet through ExportElements, writes the SVG through ExportImage only when an image and
 * bounds are given, and then saves and closes. The `unique` list gives the attribute names in
 * column order, and `skip` removes names from it; the Excel and Markdown outputs both follow that
 * order. Gzip and Gunzip form a matched pair and store the uncompressed byte length ahead of the
 * gzip data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;
using System.Text.RegularExpressions;
using Mitero.Library.Extensions;
using SpreadsheetGear;
using System.IO;
using System.IO.Compression;

namespace Mitero.Common.Pbi
{
    public class PbiHelper
    {
        /// <summary>
        /// ExportImage compares these against MiteroGeometry.PbiType, and it draws only the polygon
        /// and sphere kinds; a geometry with the rectangle type gets no SVG element.
        /// </summary>
        public const string PBI_TYPE_POLYGON = "MiteroPolygon";
        public const string PBI_TYPE_RECTANGLE = "MiteroRectangle";
        public const string PBI_TYPE_SPHERE = "MiteroSphere";

        /// <summary>
        /// Names the data worksheet in the Excel export, and also names the root folder that
        /// DumpToGit creates next to the target file.
        /// </summary>
        public const string PBI_DATA_SHEET_NAME = "Mitero Toolkit for Power BI";
        public const string PBI_SVG_SHEET_NAME = "Mitero Underlay";

        /// <summary>
        /// Errors from individual cells are appended to logs rather than thrown. bounds is read
        /// only when encodedImage is non-empty, and must then hold exactly six values for the
        /// underlay to be written.
        /// </summary>
        public static void DumpToExcel(List<string> unique, List<PbiExportModelBase> filteredModels
            , string fileName, List<string> skip, ref List<string> logs, bool stripUnits
            , string encodedImage, List<double> bounds)
        {
            IWorkbookSet workbookSet = SpreadsheetGear.Factory.GetWorkbookSet();
            var wb = workbookSet.Workbooks.Add();
            // Saving the empty workbook straight away fixes its path and its OpenXML format, so
            // the plain wb.Save() at the end writes the filled workbook to the same file.
            wb.SaveAs(fileName, SpreadsheetGear.FileFormat.OpenXMLWorkbook);

            ExportElements(unique, filteredModels, skip, logs, stripUnits, wb);
            // ExportImage reads bounds indices 0, 1, 3 and 4 only; any other count skips the SVG
            // without an error.
            if (!string.IsNullOrEmpty(encodedImage) && bounds.Count == 6)
            {
                ExportImage(encodedImage, filteredModels, wb, fileName, bounds);
            }

            wb.Save();
            workbookSet.Workbooks.Close();
        }

        /// <summary>
        /// Row 0 holds the headers: ID, Name, Category and Level, followed by each name in unique
        /// that is not in skip. Each checked record then takes the next row with its cells in the
        /// same order. If no record is checked, rowIndex stays 0.
        /// </summary>
        private static void ExportElements(List<string> unique, List<PbiExportModelBase> filteredModels
            , List<string> skip, List<string> logs, bool stripUnits, IWorkbook wb)
        {
            // Renames the default first sheet of the new workbook instead of adding a sheet.
            IWorksheet theSheet = wb.Worksheets["Sheet1"];
            theSheet.Name = PBI_DATA_SHEET_NAME;
            int rowIndex = 0;
            int colIndex = 0;

            SetCellHeader(theSheet.Cells[rowIndex, colIndex++], "ID");
            SetCellHeader(theSheet.Cells[rowIndex, colIndex++], "Name");
            SetCellHeader(theSheet.Cells[rowIndex, colIndex++], "Category");
            SetCellHeader(theSheet.Cells[rowIndex, colIndex++], "Level");

            foreach (string col in unique)
            {
                if (!skip.Contains(col))
                {
                    SetCellHeader(theSheet.Cells[rowIndex, colIndex++], col);
                }
            }


            foreach (PbiExportModelBase modelElement in filteredModels)
            {
                if (modelElement.Checked)
                {
                    colIndex = 0;
                    rowIndex++;

                    SetCellValue(theSheet.Cells[rowIndex, colIndex++], modelElement.Id);
                    SetCellValue(theSheet.Cells[rowIndex, colIndex++], modelElement.Name);
                    // A record without a "Category" attribute passes null, and SetCellValue then
                    // colours the cell plum instead of writing text; the same holds for Level
                    // below. If unique also lists these names and skip does not, they appear a
                    // second time as attribute columns.
                    SetCellValue(theSheet.Cells[rowIndex, colIndex++]
                        , (modelElement.Attributes.ContainsKey("Category")
                              ? modelElement.Attributes["Category"].Value
                              : null));
                           
                    SetCellValue(theSheet.Cells[rowIndex, colIndex++]
                        ,( modelElement.Attributes.ContainsKey("Level")
                              ? modelElement.Attributes["Level"].Value
                              : null));

                    foreach (string col in unique)
                    {
                        if (!skip.Contains(col))
                        {
                            // An exception on one attribute is logged with the current row and
                            // column, and the loop carries on with the next column.
                            try
                            {
                                if (modelElement.Attributes.ContainsKey(col))
                                {
                                    string value = modelElement.Attributes[col].Value;
                                    // Unit stripping applies only when stripUnits is set and the
                                    // attribute is typed "Double". The regex removes ASCII
                                    // letters, ² and ³, and then trims: "12.5 m²" becomes "12.5",
                                    // and "3 mm" becomes "3".
                                    if (modelElement.Attributes[col].AttributeValueType == "Double" && stripUnits)
                                    {
                                        if (!string.IsNullOrEmpty(value))
                                        {
                                            value = Regex.Replace(value, "[A-Za-z²³]", "").Trim();
                                        }
                                    }
                                    SetCellValue(theSheet.Cells[rowIndex, colIndex++], value);
                                }
                                else
                                {
                                    // A missing attribute writes an empty string, which is
                                    // non-null, so the cell is left uncoloured, unlike a missing
                                    // Category or Level.
                                    SetCellValue(theSheet.Cells[rowIndex, colIndex++], string.Empty);
                                }
                            }
                            catch (Exception ex)
                            {
                                logs.Add("Row: " + rowIndex + " Column: " + colIndex + ex.Message);
                            }
                        }
                    }
                }
            }

            // The filter covers rows 0 through the last written row. Its last column index is the
            // number of distinct names across unique and skip; for example, unique {A,B,C} with
            // skip {C,D} gives 4.
            theSheet.Range[0, 0, rowIndex, unique.Union(skip).Count()].AutoFilter();

            // The number of frozen columns is derived from the size of skip, for example 3 skipped
            // names give 2 frozen columns. The single frozen row keeps the header visible while
            // scrolling.
            theSheet.WindowInfo.SplitColumns = skip.Count() - 1;
            theSheet.WindowInfo.SplitRows = 1;
            theSheet.WindowInfo.FreezePanes = true;
        }

        /// <summary>
        /// The background PNG is placed at (bounds[0], bounds[4]), with a width of
        /// |bounds[3]-bounds[0]| and a height of |bounds[4]-bounds[1]|, and the viewBox uses the
        /// same four numbers. Every number is formatted in the invariant culture, so "." is the
        /// decimal separator and the commas in polygon points stay unambiguous.
        /// </summary>
        private static void ExportImage(string encodedImage, List<PbiExportModelBase> filteredModels
            , IWorkbook wb, string fileName, List<double> bounds)
        {
            string x = bounds[0].ToString(System.Globalization.CultureInfo.InvariantCulture);
            string y = bounds[4].ToString(System.Globalization.CultureInfo.InvariantCulture);
            string width = Math.Abs(bounds[3] - bounds[0]).ToString(System.Globalization.CultureInfo.InvariantCulture);
            string height = Math.Abs(bounds[4] - bounds[1]).ToString(System.Globalization.CultureInfo.InvariantCulture);

            SvgModel svg = new SvgModel
            {
                x = x,
                y = y,
                viewBox = $"{x} {y} {width} {height}"
            };
            svg.Images.Add(new SvgImage()
            {
                x = x,
                y = y,
                width = width,
                height = height,
                href = "data:image/png;base64," + encodedImage
            });
            foreach (PbiExportModelBase modelElement in filteredModels)
            {
                // Only the first geometry of each checked element is drawn. Elements with a null
                // or empty Geometry list are skipped.
                if (modelElement.Checked && modelElement.Geometry != null && modelElement.Geometry.Count > 0)
                {
                    MiteroGeometry geo = modelElement.Geometry.FirstOrDefault();
                    if (geo.PbiType == PBI_TYPE_POLYGON)
                    {
                        if (geo.Points.Count > 0)
                        {
                            // Each vertex becomes "x,y", with Y passed through Negate, and the
                            // vertices are joined by spaces. This is the SVG points syntax, for
                            // example "1.5,-2 3,-2 3,-4".
                            string points = string.Join(" ", geo.Points.Select(p => FormattableString.Invariant($"{p.X},{p.Y.Negate()}")));
                            svg.Polygons.Add(new SvgPolygon
                            {
                                points = points,
                                Id = modelElement.Id,
                                Name = modelElement.Name
                            });
                        }
                    }
                    else if (geo.PbiType == PBI_TYPE_SPHERE)
                    {
                        // The first point is used as the centre, with its Y passed through Negate
                        // like the polygon vertices. The radius is half of Diameter, so a Diameter
                        // of 3 gives r "1.5".
                        svg.Circles.Add(new SvgCircle
                        {
                            cx = geo.Points.First().X.ToString(System.Globalization.CultureInfo.InvariantCulture),
                            cy = geo.Points.First().Y.Negate().ToString(System.Globalization.CultureInfo.InvariantCulture),
                            r = (geo.Diameter / 2).ToString(System.Globalization.CultureInfo.InvariantCulture),
                            Id = modelElement.Id,
                            Name = modelElement.Name
                        });
                    }
                }
            }

            // The SVG is saved beside the workbook with its extension swapped, for example
            // "out.xlsx" becomes "out.svg".
            string svgFileName = Path.ChangeExtension(fileName, ".svg");
            svg.Serialize(svgFileName);
        }

        /// <summary>
        /// Creates "&lt;folder of fileName&gt;\Mitero Toolkit for Power BI" and a subfolder for
        /// each Category value. For every checked record that has a Category, it writes
        /// "&lt;Id&gt;.md". Attributes are listed in unique order, minus skip, and names the record
        /// lacks are left out. Exceptions on single attributes are swallowed silently.
        /// </summary>
        public static void DumpToGit(List<string> unique, List<PbiExportModelBase> filteredModels, string fileName, List<string> skip)
        {
            string rootDirectory = Path.GetDirectoryName(fileName) + "\\" + PBI_DATA_SHEET_NAME;

            if (!Directory.Exists(rootDirectory))
            {
                Directory.CreateDirectory(rootDirectory);
            }

            foreach (PbiExportModelBase modelElement in filteredModels)
            {
                if (modelElement.Checked
                    && modelElement.Attributes.ContainsKey("Category"))
                {
                    string newDirectory = rootDirectory + "\\" + modelElement.Attributes["Category"].Value;

                    if (!Directory.Exists(newDirectory))
                    {
                        Directory.CreateDirectory(newDirectory);
                    }

                    // File.CreateText overwrites any existing file, so an export that is run again
                    // replaces each record's Markdown.
                    using (StreamWriter sw = File.CreateText(newDirectory + "\\" + modelElement.Id + ".md"))
                    {
                        sw.WriteLine("# Object");
                        sw.WriteLine("Id: " + modelElement.Id);
                        sw.WriteLine("Family: " + modelElement.Family);
                        sw.WriteLine("Type: " + modelElement.Type);
                        sw.WriteLine("");
                        sw.WriteLine("# Attributes");
                        sw.WriteLine("");
                        foreach (string col in unique)
                        {
                            if (!skip.Contains(col))
                            {
                                try
                                {
                                    if (modelElement.Attributes.ContainsKey(col))
                                    {
                                        string value = modelElement.Attributes[col].Value;
                                        sw.WriteLine("- " + col + ": " + value);
                                    }
                                }
                                catch (System.Exception)
                                {
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a header only when columnName is in unique, and returns the next free column. For
        /// example, col 5 returns 6 when the name is present and 5 when it is not.
        /// </summary>
        private static int AddColumnIfExists(List<string> unique, string columnName, IWorksheet ws, int row, int col)
        {
            if (unique.Contains(columnName))
            {
                SetCellHeader(ws.Cells[row, col++], columnName);
            }
            return col;
        }

        public static void DumpToCsv(string fileName)
        {
        }

        /// <summary>
        /// Header cells get the text, a yellow-green fill and bold font.
        /// </summary>
        public static void SetCellHeader(IRange r, string value)
        {
            r.Value = value;
            r.Interior.Color = SpreadsheetGear.Colors.YellowGreen;
            r.Font.Bold = true;
        }
        /// <summary>
        /// A null value leaves the cell empty and fills it plum as a visible marker; an empty
        /// string is written normally.
        /// </summary>
        public static void SetCellValue(IRange r, string value)
        {
            if (value != null)
            {
                r.Value = value;
            }
            else
            {
                r.Interior.Color = SpreadsheetGear.Colors.Plum;
            }
        }

        /// <summary>
        /// The output is Base64 of a 4-byte uncompressed length (BitConverter, machine byte order),
        /// followed by the gzip data. For "abc" the prefix encodes 3. Gunzip relies on this layout.
        /// </summary>
        public static string Gzip(string text)
        {
            byte[] array = System.Text.Encoding.UTF8.GetBytes(text);
            MemoryStream zipStream = new MemoryStream();
            // leaveOpen is true so zipStream stays usable after the GZipStream is disposed.
            // Disposal is what flushes the last compressed block, so reading must come after this
            // using block.
            using (var gZipStream = new GZipStream(zipStream, CompressionMode.Compress, true))
            {
                gZipStream.Write(array, 0, array.Length);
            }
            // The stream is rewound so the Read below copies the compressed bytes from the start.
            zipStream.Position = 0;

            MemoryStream compressedStream = new MemoryStream();
            byte[] compressedData = new byte[zipStream.Length];
            zipStream.Read(compressedData, 0, compressedData.Length);

            byte[] gZipBuffer = new byte[compressedData.Length + 4];
            Buffer.BlockCopy(compressedData, 0, gZipBuffer, 4, compressedData.Length);
            Buffer.BlockCopy(BitConverter.GetBytes(array.Length), 0, gZipBuffer, 0, 4);

            return System.Convert.ToBase64String(gZipBuffer);

        }

        /// <summary>
        /// Reverses Gzip. It reads the 4-byte length prefix, decompresses the rest into a buffer of
        /// that size, and decodes it as UTF-8.
        /// </summary>
        public static string Gunzip(string compressedText)
        {

            byte[] gZipBuffer = System.Convert.FromBase64String(compressedText);
            using (var memoryStream = new MemoryStream())
            {
                int dataLength = BitConverter.ToInt32(gZipBuffer, 0);
                // Copies only the gzip payload, skipping the length prefix, and then rewinds
                // before decompressing.
                memoryStream.Write(gZipBuffer, 4, gZipBuffer.Length - 4);

                var buffer = new byte[dataLength];

                memoryStream.Position = 0;
                using (var gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
                {
                    int totalRead = 0;
                    // Read may return fewer bytes than requested, so the loop continues until the
                    // buffer is full or the stream ends. Any unfilled tail stays zero bytes.
                    while (totalRead < buffer.Length)
                    {
                        int read = gZipStream.Read(buffer, totalRead, buffer.Length - totalRead);
                        if (read == 0)
                            break;
                        totalRead += read;
                    }
                }

                return System.Text.Encoding.UTF8.GetString(buffer);
            }
        }

        /// <summary>
        /// Builds the JSON text by concatenation: one root key holding an array with one object per
        /// record. Each object has "ID" followed by one pair per attribute, keyed by
        /// PbiAttribute.Name, with names and values quoted and escaped through
        /// JsonConvert.ToString.
        /// </summary>
        public static void DumpToJson(List<PbiExportModelBase> modelElements, string fileName)
        {
            string elements = String.Empty;
            foreach (PbiExportModelBase modelElement in modelElements)
            {
                // The first object opens with "\n{" and later ones with ",\n{", so the array
                // entries are comma-separated.
                string element = elements.Length > 0 ? ",\n{" : "\n{";
                element += String.Format("\"{0}\": \"{1}\",\n", "ID", modelElement.Id);

                int i = 1;
                foreach (KeyValuePair<string, PbiAttribute> a in modelElement.Attributes)
                {
                    element += String.Format("{0}: {1}", Newtonsoft.Json.JsonConvert.ToString(a.Value.Name), Newtonsoft.Json.JsonConvert.ToString(a.Value.Value));
                    // i counts the attributes from 1, so each pair except the last ends with a
                    // comma.
                    if (i < modelElement.Attributes.Count)
                    {
                        element += ",\n";
                    }
                    else
                    {
                        element += "\n";
                    }
                    i++;
                }
                elements += element + "}";
            }
            // The root key is the literal text shown, including the braces.
            var json = "{\"{Mitero Toolkit for Power BI}\": [" + elements + "]}";

            // Overwrites any existing file at fileName.
            System.IO.File.WriteAllText(fileName, json);
        }
    }
}
