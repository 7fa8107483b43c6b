/*
 * Chooses whether sorting compares values as strings or as doubles.
 */
namespace Mitero.RevitXT.Library.Data
{
    public enum SortType
    {
        SortByString,
        SortByDouble,
    }
}
