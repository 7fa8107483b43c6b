/*
 * Names the commands that can be requested, with None as the zero default.
 */
using Newtonsoft.Json;

namespace Mitero.RevitXT.WPF
{
    internal enum CommandEnum
    {
        None,
        ImportDocument,
        ModelessFilter
    }
}
