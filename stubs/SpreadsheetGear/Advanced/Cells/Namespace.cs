/*
 * Stand-in for the SpreadsheetGear component: the add-in names the namespace SpreadsheetGear.Advanced.Cells
 * in a using line but uses none of its types; this empty class only makes the namespace exist.
 */
namespace SpreadsheetGear.Advanced.Cells
{
    internal static class NamespaceHolder
    {
    }
}
