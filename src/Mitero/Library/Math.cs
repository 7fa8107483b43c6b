/*
 * Number helpers for values typed or shown with units: a tolerant comparison, the number part of
 * a value string, and a test for a numeric text.
 */
using System.Globalization;
using System.Text.RegularExpressions;

namespace Mitero.Library
{
    public static class Math
    {
        public const double EPS = 1e-9;
        public const double Eps = EPS;

        public static bool EQ(double a, double b)
        {
            return System.Math.Abs(a - b) < EPS;
        }

        /// <summary>
        /// The leading number of a value string without its units, e.g. "12.5 mm" gives "12.5";
        /// a string with no number gives an empty string.
        /// </summary>
        public static string StripUnits(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            var m = Regex.Match(value, @"^\s*[-+]?(\d[\d\s]*)?([.,]\d+)?");
            return m.Value.Replace(" ", string.Empty).Trim();
        }

        public static bool IsNumeric(string value)
        {
            double d;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out d);
        }
    }

    public static class RegionalSettings
    {
        public static string DecimalSeparator()
        {
            return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }
    }
}
