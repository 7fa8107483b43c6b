/*
 * Request codes grouped in blocks of ten: clash marker creation and deletion, isolation, temporary
 * state reset, painting, full reset and link check. None is zero.
 */
namespace Mitero.RevitXT.WPF.Clash.Controllers
{
    //<summary>
    //A request id represents the request made to Revit. Based upon the request id,
    //the appropriate operation is carried out in a valid API context.
    //</summary>
    public enum RequestId
    {
        None,
        CreateClashMarker = 10,
        CreateClashMarkers,
        DeleteClashMarkers,
        IsolateInstances = 20,
        ResetTemporaryState = 30,
        PaintElements = 40,
        ResetPaint,
        ResetAll = 50,
        /// <summary>
        /// CheckLink follows ResetAll, so its value is 51.
        /// </summary>
        CheckLink
    }
}
