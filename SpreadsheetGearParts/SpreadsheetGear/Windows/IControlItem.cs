/*
 * UI item contract with a tag, name, text, content, checked state and visibility. IsEnabled only
 * reads enablement and Enabled only writes it, so reading and setting go through different
 * members.
 */
namespace SpreadsheetGear.Windows
{
	internal interface IControlItem
	{
		object Tag { get; set; }
		bool IsChecked { get; set; }
		bool IsEnabled { get; }
		bool Enabled { set; }
		bool IsVisible { get; set; }
		string Name { get; set; }
		object Content { get; set; }
		string Text { get; set; }
		void SetItems(IControlItem[] items);
		void Dispose();
	}
}
