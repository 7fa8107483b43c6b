/*
 * Picks either a full conversion run or an import-only run.
 */
namespace Mitero.RevitXT.WPF.DwgToFamiliesTool.Controllers
{
    internal enum DwgToFamiliesAction
    {
        Full,
        ImportOnly
    }
}
