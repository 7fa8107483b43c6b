/*
 * Export scope: the whole model, the active view, or the current selection.
 */
namespace Mitero.RevitXT.WPF.PbiExportTool.Models
{
    internal enum PbiExportType
    {
        Model,
        ActiveView,
        Selection
    }
}
