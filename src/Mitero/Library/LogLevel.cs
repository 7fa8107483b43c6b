/*
 * Severity labels for log entries, numbered from zero in declared order, from Information through
 * Exception.
 */
using System;
using System.Reflection;

namespace Mitero.Library
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public enum LogLevel
    {
        Information,
        Warning,
        Debug,
        Error,
        Exception
    }
}
