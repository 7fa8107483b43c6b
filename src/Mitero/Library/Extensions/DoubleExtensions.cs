/*
 * Comparisons of doubles within Math.EPS, and rounding to an integer.
 */
namespace Mitero.Library.Extensions
{
    public static class DoubleExtensions
    {
        public static bool EQ(this double value, double other)
        {
            return Mitero.Library.Math.EQ(value, other);
        }

        public static bool LT(this double value, double other)
        {
            // True only when value lies below other by more than EPS, so a value just under other,
            // within EPS of it, does not count as less.
            return value < other - Mitero.Library.Math.EPS;
        }

        public static bool GT(this double value, double other)
        {
            return value > other + Mitero.Library.Math.EPS;
        }

        public static int ToInt(this double value)
        {
            // Math.Round defaults to rounding halves to the even neighbour: 2.5 gives 2 and 3.5
            // gives 4.
            return (int)System.Math.Round(value);
        }
    }
}
