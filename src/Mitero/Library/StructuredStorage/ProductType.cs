/*
 * Revit discipline variants, Architecture, Structure or MEP, plus Unknown as value 3.
 */
namespace Mitero.Library.StructuredStorage
{
    public enum ProductType
    {
        Architecture = 0,
        Structure = 1,
        MEP = 2,
        Unknown = 3
    }
}
