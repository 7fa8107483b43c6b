/*
 * String helpers used across the tools.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Mitero.Library.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Compares ignoring case; two nulls are equal.
        /// </summary>
        public static bool IsEqualTo(this string value, string other)
        {
            return string.Equals(value, other, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static string ConcatWith(this string value, params string[] values)
        {
            return value + string.Concat(values);
        }

        /// <summary>
        /// Replaces every match of the regular expression.
        /// </summary>
        public static string ReplaceWith(this string value, string pattern, string replacement)
        {
            return Regex.Replace(value, pattern, replacement);
        }
    
        public static bool IsNotEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        public static string Translate(this string value)
        {
            return Locale._T(value);
        }

        public static string TranslateEnums(this string value)
        {
            return Locale._T(value);
        }

        /// <summary>
        /// Spaces the words of a camel-case name: FloorPlan gives Floor Plan.
        /// </summary>
        public static string CamelCaseToString(this string value)
        {
            return Regex.Replace(value, "(?<=[a-z0-9])(?=[A-Z])", " ");
        }

        public static string EnsureEndsWithBackslash(this string value)
        {
            return value.EndsWith("\\") ? value : value + "\\";
        }

        public static Uri ToUri(this string value)
        {
            return new Uri(value, UriKind.RelativeOrAbsolute);
        }

        /// <summary>
        /// The number with the regional decimal separator in place of a point or comma.
        /// </summary>
        public static string GetRegionalNumber(this string value)
        {
            var separator = RegionalSettings.DecimalSeparator();
            return value.Replace(".", separator).Replace(",", separator);
        }

        public static string StripUnits(this string value)
        {
            return Mitero.Library.Math.StripUnits(value);
        }

        /// <summary>
        /// The number in the current culture, or 0 when the text is no number.
        /// </summary>
        /// <summary>
        /// The text before the first x; empty when x is absent.
        /// </summary>
        public static string GetBefore(this string value, string x)
        {
            var i = value.IndexOf(x, StringComparison.Ordinal);
            return i < 0 ? string.Empty : value.Substring(0, i);
        }

        /// <summary>
        /// The text between the first x and the last y, trimmed; empty when nothing lies between.
        /// </summary>
        public static string GetBetween(this string value, string x, string y)
        {
            var i = value.IndexOf(x, StringComparison.Ordinal);
            var j = value.LastIndexOf(y, StringComparison.Ordinal);
            return i < 0 || j < i + x.Length ? string.Empty : value.Substring(i + x.Length, j - i - x.Length).Trim();
        }

        /// <summary>
        /// True when the whole text matches the pattern (a name or a regular expression), ignoring case.
        /// </summary>
        public static bool IsMatchingTo(this string value, string pattern)
        {
            return Regex.IsMatch(value, "^(" + pattern.Trim() + ")$", RegexOptions.IgnoreCase);
        }

        public static string ToTitleCase(this string value)
        {
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value);
        }

        public static byte ToByte(this string value)
        {
            byte b;
            return byte.TryParse(value.Trim(), out b) ? b : (byte)0;
        }

        /// <summary>
        /// The number that the text holds, or the text itself when it holds none.
        /// </summary>
        public static object ToObject(this string value)
        {
            double d;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out d) ? (object)d : value;
        }

        /// <summary>Selects the item shown as the text, or shows the text when no item is.</summary>
        public static void SetComboText(this ComboBox combo, string text)
        {
            var index = combo.FindStringExact(text);
            if (index >= 0) combo.SelectedIndex = index;
            else combo.Text = text;
        }

        public static double ToDouble(this string value)
        {
            double d;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out d) ? d : 0.0;
        }

        public static int ToInt(this string value)
        {
            int i;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.CurrentCulture, out i) ? i : 0;
        }

        public static long ToLongEx(this string value, long defaultValue)
        {
            long l;
            return long.TryParse(value, out l) ? l : defaultValue;
        }

        public static bool ToBoolean(this string value)
        {
            bool b;
            return bool.TryParse(value, out b) && b;
        }
    
        public static string[] Split(this string value, string separator)
        {
            return value.Split(new[] { separator }, StringSplitOptions.None);
        }
    
        public static bool IsNotEqualTo(this string value, string other)
        {
            return !value.IsEqualTo(other);
        }

        /// <summary>
        /// The enum value's Description attribute, or its name when it has none.
        /// </summary>
        public static string ToDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }
    
        public static string AddSpace(this string value)
        {
            return value + " ";
        }
    }
}
