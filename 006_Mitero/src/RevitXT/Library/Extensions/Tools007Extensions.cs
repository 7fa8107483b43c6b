/*
 * Helpers that the 007 tools of issue 8 call and no file holds: the product name as kept in the
 * saved form layouts (SizableForm).
 */
namespace Mitero.Library.Extensions
{
    internal static class Tools007Extensions
    {
        public static string ToDB(this string value)
        {
            return value;
        }
    }
}
