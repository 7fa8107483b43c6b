/*
 * Adapts a WinForms TreeNode to ISideNode, so code written against that interface can check,
 * expand, walk and fill a standard TreeView.
 */
using System.Windows.Forms;

/// <summary>
/// This derived from TreeNode to implement ISideNode.
/// </summary>
class CheckableTreeNode : TreeNode, ISideNode
{
    #region "ISideNode.Checked" Property Members
    bool ISideNode.Checked
    {
        get { return this.Checked; }
        // Checked is only assigned when it actually changes.
        set { if (this.Checked != value) this.Checked = value; }
    }
    #endregion

    #region ISideNode.Expanded Properties
    bool ISideNode.Expanded
    {
        get { return this.IsExpanded; }
        set
        {
            // Expanded has no setter on TreeNode, so a change is applied through Expand or
            // Collapse, and only when the requested state differs.
            if (this.IsExpanded != value)
                if (value)
                    this.Expand();
                else
                    this.Collapse();
        }
    }
    #endregion

    int ISideNode.NodeCount
    {
        get { return this.Nodes.Count; }
    }

    /// <summary>
    /// Yields null for a root node or for a parent that does not implement ISideNode.
    /// </summary>
    ISideNode ISideNode.Parent
    {
        get { return Parent as ISideNode; }
    }

    object ISideNode.Tag
    {
        get { return this.Tag; }
        set { this.Tag = value; }
    }

    string ISideNode.Text
    {
        get { return this.Text; }
        set { this.Text = value; }
    }

    void ISideNode.Add(ISideNode item)
    {
        // The as cast turns any ISideNode that is not a CheckableTreeNode into null before it
        // reaches Nodes.Add.
        this.Nodes.Add(item as CheckableTreeNode);
    }

    ISideNode ISideNode.GetNode(int index)
    {
        // A child node that does not implement ISideNode comes back as null.
        return this.Nodes[index] as ISideNode;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CheckableTreeNode"/> class.
    /// </summary>
    public CheckableTreeNode()
    {
    }
}
