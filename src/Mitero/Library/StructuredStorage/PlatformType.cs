/*
 * Processor architecture values x86 and x64, plus Unknown, numbered from zero.
 */
namespace Mitero.Library.StructuredStorage
{
    public enum PlatformType
    {
        x86 = 0,
        x64 = 1,
        Unknown = 2
    }
}
