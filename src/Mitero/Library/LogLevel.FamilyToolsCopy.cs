/*
 * Lists the log levels in declared order: Information, Warning, Debug, Error and Exception.
 */
using System;
using System.Reflection;

namespace Mitero.Library
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public enum LogLevel { Information, Warning, Debug, Error, Exception }
}
