/*
 * Panel of messages keyed by 䏸 values. Add takes a kind, title, text, row, column, count and
 * highlight flag, Remove takes one key, and Show and Hide toggle the panel.
 */
namespace SpreadsheetGear.Windows
{
	internal interface IMessagePanel
	{
		void Clear();
		void Remove(䏸 message);
		void Show();
		void Hide();
		void Add(䏸 message, 䎓 kind, string title, string text, int row, int column, int count, bool highlight);
	}
}
