/*
 * String helpers used across the tools.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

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
