/*
 * Single-method contract for anything that can be asked to invalidate itself.
 */
namespace SpreadsheetGear.Windows
{
	internal interface IInvalidatable
	{
		void Invalidate();
	}
}
