/*
 * Maps an IShape to an element that is typed only as object.
 */
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Windows
{
	internal interface IShapeElementFactory
	{
		object CreateElement(IShape shape);
	}
}
