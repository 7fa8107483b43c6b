/*
 * Stand-in for Telerik WinControls (not Telerik code): the members the 007 family import tool calls.
 */
using System.Drawing;

namespace Telerik.WinControls.UI
{
    /// <summary>The visual element of a tree node: the images shown when it is collapsed or expanded.</summary>
    public class TreeNodeElement
    {
        public Image CollapseImage { get; set; }
        public Image ExpandImage { get; set; }
    }

    public partial class RadTreeNode
    {
        public TreeNodeElement TreeViewElement { get; } = new TreeNodeElement();
    }
}
