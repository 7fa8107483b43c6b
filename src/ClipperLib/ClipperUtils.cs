/*
 * Declares an empty internal ClipperUtils class in the ClipperLib namespace.
 */
namespace ClipperLib
{
    internal class ClipperUtils
    {
    }
}
