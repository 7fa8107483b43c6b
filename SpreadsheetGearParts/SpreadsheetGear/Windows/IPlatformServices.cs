/*
 * Platform capabilities: printing checks, print commands built either for one sheet with a
 * PrintWhat or for a collection of IPrintable items, page setup and printer dialogs, and data
 * exchange keyed by a format string.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SpreadsheetGear.Commands;
using SpreadsheetGear.Printing;

namespace SpreadsheetGear.Windows
{
	internal interface IPlatformServices
	{
		bool CanPrint { get; }
		bool CanPrintPreview { get; }
		bool HasPrinters { get; }
		Command CreatePrintCommand(ISheet sheet, PrintWhat printWhat, bool showPrintDialog, bool preview);
		/// <summary>
		/// Unlike the sheet overload, this one takes no PrintWhat and works on any set of
		/// IPrintable items.
		/// </summary>
		Command CreatePrintCommand(ICollection<IPrintable> printables, bool showPrintDialog, bool preview);
		void ShowPageSetup();
		void ShowPrinterSettings();
		Task<object> GetDataAsync(string format);
		object GetData(string format);
		Task<string> GetTextAsync();
		/// <summary>
		/// SetData stores the object, its format and a text form together. GetTextAsync reads text
		/// without a format argument.
		/// </summary>
		void SetData(object data, string format, string text);
	}
}
