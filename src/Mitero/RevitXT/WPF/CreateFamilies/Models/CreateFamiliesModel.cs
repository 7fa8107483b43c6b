/*
 * A family made from a DWG file; the controller only lists them.
 */
namespace Mitero.RevitXT.WPF.CreateFamilies.Models
{
    internal class CreateFamiliesModel
    {
    }
}
