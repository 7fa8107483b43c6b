/*
 * Worksharing states: not enabled, a local copy, or the central model, plus Unknown.
 */
namespace Mitero.Library.StructuredStorage
{
    public enum WorkSharingMode
    {
        NotEnabled = 0,
        Local = 1,
        Central = 2,
        Unknown = 3
    }
}
