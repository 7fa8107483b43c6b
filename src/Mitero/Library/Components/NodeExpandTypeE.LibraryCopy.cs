/*
 * Node expansion states; Collapsed is 0, ExpandFirst is 1, and Expanded is set to 10.
 */
namespace Mitero.Library.Components
{
    public enum NodeExpandTypeE
    {
        Collapsed,
        ExpandFirst,
        Expanded = 10
    }
}
