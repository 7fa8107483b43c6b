/*
 * Compares strings naturally: each is split into text and digit runs, and digit runs compare as
 * integers, so "L2" sorts before "L10". Splits are cached per string in table for the comparer's
 * lifetime, and after Dispose the comparer must not be used.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System;

namespace Mitero.Library.Components {
    /// <summary>natural sorting of strings, numeric parts are compared as numbers</summary>
    public class NaturalSortComparer<T> : IComparer<string>, IDisposable {
        private bool isAscending;
        private Dictionary<string, string[]> table = new Dictionary<string, string[]>();

        public NaturalSortComparer(bool inAscendingOrder = true) {
            this.isAscending = inAscendingOrder;
        }

        int IComparer<string>.Compare(string x, string y) {
            if (x == y)
                return 0;

            string[] x1, y1;
            if (!this.table.TryGetValue(x, out x1)) {
                // Spaces are removed first and the capturing group keeps the digits, e.g. "Wall
                // 12b" splits into "Wall", "12", "b".
                x1 = Regex.Split(x.Replace(" ", ""), "([0-9]+)");
                this.table.Add(x, x1);
            }

            if (!this.table.TryGetValue(y, out y1)) {
                y1 = Regex.Split(y.Replace(" ", ""), "([0-9]+)");
                this.table.Add(y, y1);
            }

            int returnVal;

            for (int i = 0; i < x1.Length && i < y1.Length; i++) {
                if (x1[i] != y1[i]) {
                    returnVal = PartCompare(x1[i], y1[i]);
                    return this.isAscending ? returnVal : -returnVal;
                }
            }

            // When all shared parts match, the string with more parts comes first in ascending
            // order, e.g. "A1" (parts "A", "1", "") sorts before "A".
            if (y1.Length > x1.Length) {
                returnVal = 1;
            } else if (x1.Length > y1.Length) {
                returnVal = -1;
            } else {
                returnVal = 0;
            }
            return this.isAscending ? returnVal : -returnVal;
        }

        private static int PartCompare(string left, string right) {
            int x, y;
            // Digit runs too long for int fail TryParse and fall back to culture-aware text
            // comparison.
            if (!int.TryParse(left, out x))
                return left.CompareTo(right);

            if (!int.TryParse(right, out y))
                return left.CompareTo(right);

            return x.CompareTo(y);
        }

        public void Dispose() {
            this.table.Clear();
            this.table = null;
        }
    }
}
