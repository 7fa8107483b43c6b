/*
 * Messages, dialogs and text input come in blocking and awaitable forms that return a 철 result.
 * CreateView builds an IWorkbookViewHost for an owner.
 */
using System;
using System.Threading.Tasks;
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Windows
{
	internal interface IDialogService
	{
		/// <summary>
		/// The default size comes back through two out parameters, not a return value.
		/// </summary>
		void GetDefaultSize(FormControlType type, out double width, out double height);
		void ShowError(object error);
		Task ShowMessageAsync(쨯 context, string message);
		/// <summary>
		/// Only this overload, which takes buttons, yields a 철. The overload without buttons
		/// returns a bare Task.
		/// </summary>
		Task<철> ShowMessageAsync(쨯 context, string message, 쵪 buttons);
		Task<철> ShowDialogAsync(쨯 context, 퀭 dialog);
		Task<철> ShowDialogAsync(ay dialog);
		철 ShowMessage(string message, 쵪 buttons);
		void ShowMessage(string message);
		철 ShowDialog(ay dialog);
		/// <summary>
		/// The result pairs the 철 with a string. The text and multiline arguments go in alongside
		/// the options.
		/// </summary>
		Task<Tuple<철, string>> ShowInputAsync(쨯 context, object owner, dp options, string text, bool multiline);
		IWorkbookViewHost CreateView(쨯 context, object owner);
		/// <summary>
		/// Same as the two-argument form, plus an options object typed only as object.
		/// </summary>
		IWorkbookViewHost CreateView(쨯 context, object owner, object options);
	}
}
