/*
 * String helpers used across the tools.
 */
using System;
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
    }
}
