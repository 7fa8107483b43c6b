/*
 * Extension methods that write strings into SpreadsheetGear ranges, styling header cells and
 * marking null values with a fill colour.
 */
using SpreadsheetGear;

namespace Mitero.Library.Extensions
{
    public static class UxExtensions
    {
        public static void SetCellHeader(this SpreadsheetGear.IRange r, string value)
        {
            r.Value = value;
            r.Interior.Color = Colors.YellowGreen;
            r.Font.Bold = true;
        }

        public static void SetCellValue(this SpreadsheetGear.IRange r, string value)
        {
            // A null value is never written, so the range keeps its previous value and gets only
            // the Plum fill.
            if (value != null)
                r.Value = value;
            else
                r.Interior.Color = Colors.Plum;
        }
    }
}
