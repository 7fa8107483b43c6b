namespace Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.Models
{
    /// <summary>
    /// How OpenViewEventHandler shows an item: its view or sheet, zoomed to the element or not,
    /// or the element in the current view.
    /// </summary>
    public enum OpenType
    {
        OpenNewViewZoomToElement,
        OpenNewViewOnly,
        OpenNewSheetZoomToElement,
        OpenNewSheetOnly,
        ShowElementInCurrentView
    }
}
