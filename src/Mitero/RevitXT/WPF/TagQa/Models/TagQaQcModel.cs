/*
 * One element of the tag check; the controller keeps a list of them.
 */
namespace Mitero.RevitXT.WPF.TagQa.Models
{
    internal class TagQaQcModel
    {
    }
}
