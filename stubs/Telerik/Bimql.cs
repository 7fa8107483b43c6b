/*
 * Stand-in for Telerik (Telerik.WinControls.UI): the members the BIM query data-link form calls,
 * the node's check type and the data-node event arguments.
 */
using System;

namespace Telerik.WinControls.UI
{
    public enum CheckType
    {
        None,
        CheckBox,
        RadioButton
    }

    public partial class RadTreeNode
    {
        public CheckType CheckType { get; set; }
    }

    public class DataNodeEventArgs : EventArgs
    {
        public DataNodeEventArgs(RadTreeNode node, object dataItem)
        {
            Node = node;
            DataItem = dataItem;
        }

        public RadTreeNode Node { get; }

        public object DataItem { get; }
    }
}
