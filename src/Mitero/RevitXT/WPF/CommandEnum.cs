/*
 * Command codes, with None as zero, for document import and a modeless filter.
 */
namespace Mitero.RevitXT.WPF
{
    internal enum CommandEnum
    {
        None,
        ImportDocument,
        ModelessFilter
    }
}
