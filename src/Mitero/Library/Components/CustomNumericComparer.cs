/*
 * Sorts strings that parse as double in the current culture numerically and before all others,
 * which follow in case-insensitive text order; e.g. "b", "10", "2" become "2", "10", "b".
 */
using System;
using System.Collections.Generic;

namespace Mitero.Library.Components
{
    class CustomNumericComparer : IComparer<string>
    {
        public int Compare(string s1, string s2)
        {
            double s1Value;
            double s2Value;

            var isNum1 = IsNumeric(s1, out s1Value);
            var isNum2 = IsNumeric(s2, out s2Value);

            if (isNum1 && isNum2) return s1Value.CompareTo(s2Value);
            // When only one side is numeric, that side sorts first.
            if (isNum1) return -1;
            if (isNum2) return 1;
            return string.Compare(s1, s2, true);
        }

        private static bool IsNumeric(string s, out double d)
        {
            d = 0;
            try
            {
                if (double.TryParse(s, out d))
                    return true;
            }
            catch
            {
                return false;
            }
            return false;
        }
    }
}
