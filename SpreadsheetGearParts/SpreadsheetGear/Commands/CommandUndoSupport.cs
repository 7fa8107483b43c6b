/*
 * Three exclusive values, 0 to 2. They have no Flags attribute and are not meant to be combined.
 */
namespace SpreadsheetGear.Commands
{
	public enum CommandUndoSupport : int
	{
		None = 0,
		Full = 1,
		Ignore = 2,
	}
}
