/*
 * Describes one named query preset; the two constants match the property names, so code can refer
 * to those properties by name.
 */
using System.Reflection;

namespace Mitero.RevitXT.Family.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class PresetModel
    {
        public const string NAME_PROPERTY = "Name"; // Имя
        public const string COMMAND_PROPERTY = "Command"; // Команда

        public string Name { get; set; }

        public string Command { get; set; }
    }
}
