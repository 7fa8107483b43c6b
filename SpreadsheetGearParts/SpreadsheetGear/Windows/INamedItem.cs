/*
 * Carries a settable Name string. IControlItem has the same member but does not extend this
 * interface.
 */
namespace SpreadsheetGear.Windows
{
	internal interface INamedItem
	{
		string Name { get; set; }
	}
}
