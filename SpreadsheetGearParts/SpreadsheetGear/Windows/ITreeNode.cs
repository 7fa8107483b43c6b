/*
 * Tree node with a parent link, child count and indexed child access. Add takes another ITreeNode.
 */
namespace SpreadsheetGear.Windows
{
	internal interface ITreeNode
	{
		bool IsExpanded { get; set; }
		bool IsSelected { get; set; }
		int Count { get; }
		ITreeNode Parent { get; }
		object Tag { get; set; }
		string Text { get; set; }
		void Add(ITreeNode node);
		ITreeNode GetChild(int index);
	}
}
