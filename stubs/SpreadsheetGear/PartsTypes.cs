/*
 * Stand-in for the SpreadsheetGear component: public types that only the component's own UI pieces
 * built in SpreadsheetGearParts (005 interfaces) name. None of their members is called, so they have none.
 */
namespace SpreadsheetGear
{
    public enum Icon
    {
    }
}

namespace SpreadsheetGear.Shapes
{
    public interface IShape
    {
    }

    public interface IShapeRange
    {
    }
}
