/*
 * Request codes: None, SelectionChanged and CurrentView are 0 to 2, the element actions run from
 * 10 to 14, and ResetIsolate is 20.
 */
namespace Mitero.RevitXT.WPF.ModelessFilter
{
    public enum RequestId
    {
        None = 0,
        SelectionChanged,
        CurrentView,

        SelectElements = 10,
        IsolateElements,
        ZoomToElements,
        PaintElements,

        ResetPaint = 14,
        ResetIsolate = 20,
    }
}
