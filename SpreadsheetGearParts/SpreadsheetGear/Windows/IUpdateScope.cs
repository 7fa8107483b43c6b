/*
 * A Begin and End pair with no arguments and no results.
 */
namespace SpreadsheetGear.Windows
{
	internal interface IUpdateScope
	{
		void Begin();
		void End();
	}
}
