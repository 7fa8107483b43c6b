/*
 * String helpers used to build output paths and to cut family names out of file paths.
 */
using System;
using System.Linq;

namespace Mitero.RevitXT.UpgradeFamilies
{
	internal static class Extensions
	{
		/// <summary>
		/// Appends the suffix only when it is missing, so D:\Out and D:\Out\ both become D:\Out\.
		/// </summary>
		public static String EnsureEndsWith(this String value, String suffix)
		{
			if(value.EndsWith(suffix) == false)
				return value + suffix;
			return value;
		}

		public static String ConcatWith(this String value, params String[] values)
		{
			return value + string.Concat(values);
		}

		public static String GetBetween(this String value, String x, String y)
		{
			// Takes the text between the first x and the last y, trimmed; returns empty when
			// nothing lies between them.
			int num = value.IndexOf(x);
			int num2 = value.LastIndexOf(y);
			if (num == -1 || num == -1)
			{
				return string.Empty;
			}
			int num3 = num + x.Length;
			if (num3 < num2)
			{
				return value.Substring(num3, num2 - num3).Trim();
			}
			return string.Empty;
		}

		public static String GetAfter(this String value, String x)
		{
			// Uses the last match and trims, so on a path split at a backslash it yields the file
			// name.
			int num = value.LastIndexOf(x);
			if (num == -1)
			{
				return string.Empty;
			}
			int num2 = num + x.Length;
			if (num2 < value.Length)
			{
				return value.Substring(num2).Trim();
			}
			return string.Empty;
		}

		public static String GetBefore(this String value, String x)
		{
			// Uses the first match without trimming, and returns empty rather than the whole
			// string when x is absent.
			int num = value.IndexOf(x);
			if (num != -1)
			{
				return value.Substring(0, num);
			}
			return string.Empty;
		}

	}
}
