/*
 * Names four section box commands: none, zoom, cancel and apply, with None as the zero default.
 */
#region Others

namespace Mitero.RevitXT.View
{
    public enum SectionBoxCmdEnum
    {
        None,
        Zoom,
        Cancel,
        Apply
    }
}
#endregion
