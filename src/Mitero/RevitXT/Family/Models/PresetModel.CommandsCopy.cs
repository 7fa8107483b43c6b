/*
 * Holds a preset as a name and a command string; the constants give both property names as
 * strings.
 */
using System.Reflection;

namespace Mitero.RevitXT.Family.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class PresetModel
    {
        public const string NAME_PROPERTY = nameof(Name);
        public const string COMMAND_PROPERTY = nameof(Command);

        public string Name { get; set; }
        public string Command { get; set; }
    }
}
