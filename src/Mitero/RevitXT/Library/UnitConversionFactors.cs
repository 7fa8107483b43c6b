/*
 * Declares an empty public class in the library namespace with no members.
 */
namespace Mitero.RevitXT.Library
{
    public class UnitConversionFactors
    {
    }
}
