/*
 * Log levels numbered 0 to 4 in the order declared, with Information first and Exception last.
 */
namespace Mitero.Library
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public enum LogLevel
    {
        Information,
        Warning,
        Debug,
        Error,
        Exception
    }
}
