/*
 * Sheet actions: list, display, push, pull and apply.
 */
namespace Mitero.RevitXT.WPF.R2Smart.Controllers
{
    internal enum R2SmartActionE
    {
        ListSheets,
        DisplaySheet,
        PushSheet,
        PullSheet,
        ApplySheet
    }
}
