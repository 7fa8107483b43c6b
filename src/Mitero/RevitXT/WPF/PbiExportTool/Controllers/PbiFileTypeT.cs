/*
 * Output file formats for the data export: CSV, XLS or JSON.
 */
namespace Mitero.RevitXT.WPF.PbiExportTool.Controllers
{
    internal enum PbiFileTypeT
    {
        CSV,
        XLS,
        JSON
    }
}
