/*
 * Returns two services of different types, 䬒 and 䱁, each from its own method.
 */
namespace SpreadsheetGear.Windows
{
	internal interface IServiceFactory
	{
		䬒 GetPrimaryService();
		䱁 GetSecondaryService();
	}
}
