/*
 * Wraps a checkbox tree with toolbar actions that check, uncheck or invert nodes and expand or
 * collapse the whole tree, the selected node or the top-level branches. Each action batches its
 * changes inside a DeferRefresh scope plus BeginUpdate/EndUpdate so the tree redraws once. The
 * three whole-tree expand buttons record their mode in _nodeExpandType, and ExpandNodes replays
 * that mode later; expanding or collapsing only the selected node leaves the recorded mode
 * unchanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls.UI;
using Telerik.WinControls.Layouts;

namespace Mitero.Library.Components
{
    public partial class TreeViewToolbar2 : UserControl
    {
        /// <summary>
        /// Last whole-tree expand mode picked by a button; only the three expand/collapse-all
        /// handlers write it, and only ExpandNodes reads it.
        /// </summary>
        private NodeExpandTypeE _nodeExpandType;

        public TreeViewToolbar2()
        {
            InitializeComponent();
            // The renderer can only be set after InitializeComponent has created the ToolStrip.
            ToolStrip.Renderer = new ToolStripProfessionalRenderer(new CustomProfessionalColors());

            //перевод
            ControlLocalizator.LocalizeTooltip(ButtonCheckAll);
            ControlLocalizator.LocalizeTooltip(ButtonCheckNone);
            ControlLocalizator.LocalizeTooltip(ButtonCheckSelected);
            ControlLocalizator.LocalizeTooltip(ButtonCollapseAll);
            ControlLocalizator.LocalizeTooltip(ButtonCollapseSelected);
            ControlLocalizator.LocalizeTooltip(ButtonExpandAll);
            ControlLocalizator.LocalizeTooltip(ButtonExpandSelected);
            ControlLocalizator.LocalizeTooltip(ButtonInvert);
            ControlLocalizator.LocalizeTooltip(ButtonUncheckSelected);
            ControlLocalizator.LocalizeTooltip(ButtonExpandFirst);
            ControlLocalizator.LocalizeTooltip(ButtonFilter);

            // The label's Tag is set to "FilterValues" by the designer and serves as the lookup
            // key, so the Tag must stay non-null or ToString throws here.
            this.ToolStripLabel.Text = Locale._T(this.ToolStripLabel.Tag.ToString());
        }

        #region GUI ACTIONS

        /// <summary>
        /// Recurses down to the leaves and flips only those; parent nodes are never toggled
        /// directly. For example, a parent with leaves checked true and false ends with them false
        /// and true. Each recursion level opens its own nested update scope.
        /// </summary>
        private void Invert(RadTreeNode node)
        {
            using (TreeView.DeferRefresh())
            {
                TreeView.BeginUpdate();
                if (node.Nodes.Count > 0)
                {
                    foreach (RadTreeNode n in node.Nodes)
                    {
                        Invert(n);
                    }
                }
                else
                {
                    node.Checked = !node.Checked;
                }
                TreeView.EndUpdate();
            }
        }

        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            if (TreeView.Nodes.Count > 0)
            {
                using (TreeView.DeferRefresh())
                {
                    TreeView.BeginUpdate();
                    // Only top-level nodes are set here.
                    int numTopLvlNodes = TreeView.Nodes.Count;
                    for (int i = 0; i < numTopLvlNodes; i++)
                    {
                        TreeView.Nodes[i].Checked = true;
                    }
                    TreeView.EndUpdate();
                }
            }
        }

        private void btnCheckNone_Click(object sender, EventArgs e)
        {
            if (TreeView.Nodes.Count > 0)
            {
                using (TreeView.DeferRefresh())
                {
                    TreeView.BeginUpdate();
                    UncheckAllNodes(TreeView.Nodes);
                    TreeView.EndUpdate();
                }
            }
        }

        private void UncheckAllNodes(RadTreeNodeCollection nodes)
        {
            int numTopLvlNodes = TreeView.Nodes.Count;
            for (int i = 0; i < numTopLvlNodes; i++)
            {
                TreeView.Nodes[i].CheckState = Telerik.WinControls.Enumerations.ToggleState.Off;
            }
        }

        private void btnInvert_Click(object sender, EventArgs e)
        {
            using (TreeView.DeferRefresh())
            {
                // An empty tree skips the update calls but still opens and closes the refresh
                // scope.
                if (TreeView.Nodes.Count > 0)
                {
                    TreeView.BeginUpdate();
                    foreach (RadTreeNode node in TreeView.Nodes)
                    {
                        Invert(node);
                    }
                    TreeView.EndUpdate();
                }
            }
        }

        private void ExpandSubNodes(RadTreeNode node)
        {
            using (TreeView.DeferRefresh())
            {
                TreeView.BeginUpdate();
                // Expands the whole subtree under the node, whereas CollapseSubNodes collapses
                // only the node itself.
                node.ExpandAll();
                TreeView.EndUpdate();
            }
        }

        private void CollapseSubNodes(RadTreeNode node)
        {
            using (TreeView.DeferRefresh())
            {
                TreeView.BeginUpdate();
                node.Collapse();
                TreeView.EndUpdate();
            }
        }

        private void btnCollapseAll_Click(object sender, EventArgs e)
        {
            _nodeExpandType = NodeExpandTypeE.Collapsed;
            CollapseAll();
        }

        private void btnExpandAll_Click(object sender, EventArgs e)
        {
            _nodeExpandType = NodeExpandTypeE.Expanded;
            ExpandAll();
        }

        private void ButtonExpandFirst_Click(object sender, EventArgs e)
        {
            _nodeExpandType = NodeExpandTypeE.ExpandFirst;
            ExpandFirst();
        }

        private void btnCollapseSelected_Click(object sender, EventArgs e)
        {
            if (TreeView.Nodes.Count > 0)
            {
                if (TreeView.SelectedNode != null)
                {
                    this.CollapseSubNodes(TreeView.SelectedNode);
                }
                else
                {
                    // With no selection this falls back to collapsing the whole tree, which also
                    // records Collapsed as the mode to replay.
                    this.btnCollapseAll_Click(sender, e);
                }
            }
        }

        private void btnExpandSelected_Click(object sender, EventArgs e)
        {
            // The checks run in the opposite order to btnCollapseSelected, so with no selection
            // the whole tree is expanded and Expanded recorded, even when the tree is empty.
            if (TreeView.SelectedNode != null)
            {
                if (TreeView.Nodes.Count > 0)
                {
                    ExpandSubNodes(TreeView.SelectedNode);
                }
            }
            else
            {
                this.btnExpandAll_Click(sender, e);
            }
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
        }

        private void ButtonCheckSelected_Click(object sender, EventArgs e)
        {
            // Acts on every node in SelectedNodes, not just SelectedNode, and runs without an
            // update scope.
            foreach (RadTreeNode selectedNode in TreeView.SelectedNodes)
            {
                selectedNode.Checked = true;
            }
        }

        private void ButtonUncheckSelected_Click(object sender, EventArgs e)
        {
            foreach (RadTreeNode selectedNode in TreeView.SelectedNodes)
            {
                selectedNode.Checked = false;
            }
        }

        public void Mitero_CheckAllNodes()
        {
            // The click handlers never read sender or e, so passing nulls is enough to reuse them.
            btnCheckAll_Click(null, null);
        }

        public void Mitero_UncheckNodes()
        {
            btnCheckNone_Click(null, null);
        }

        #endregion GUI ACTIONS

        private void ButtonFilter_Click(object sender, EventArgs e)
        {
        }

        internal void ExpandNodes()
        {
            // Collapsing first matters because ExpandFirst only opens top-level nodes and leaves
            // deeper nodes in whatever state they had. Expanded opens everything, and every other
            // value falls through to a full collapse.
            if (_nodeExpandType == NodeExpandTypeE.ExpandFirst)
            {
                this.CollapseAll();
                this.ExpandFirst();
            }
            else if (_nodeExpandType == NodeExpandTypeE.Expanded)
            {
                this.ExpandAll();
            }
            else
            {
                this.CollapseAll();
            }
        }

        internal void ExpandFirst()
        {
            using (TreeView.DeferRefresh())
            {
                TreeView.BeginUpdate();
                // Expands each top-level node one level; children keep their own expand state.
                foreach (RadTreeNode node in TreeView.Nodes)
                {
                    node.Expand();
                }
                TreeView.EndUpdate();
            }
        }

        internal void CollapseAll()
        {
            using (TreeView.DeferRefresh())
            {
                TreeView.BeginUpdate();
                // Clearing the selection means the next expand- or collapse-selected click takes
                // its whole-tree fall-back path.
                TreeView.SelectedNode = null;
                TreeView.CollapseAll();
                TreeView.EndUpdate();
            }
        }

        internal void ExpandAll()
        {
            using (TreeView.DeferRefresh())
            {
                TreeView.BeginUpdate();
                TreeView.ExpandAll();
                TreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Gives the toolbar a white-to-WhiteSmoke-to-white background gradient; the menu strip
        /// overrides use white at both ends.
        /// </summary>
        private class CustomProfessionalColors : ProfessionalColorTable
        {
            private Color END = System.Drawing.Color.White;
            private Color BEGIN = System.Drawing.Color.White;
            private Color MIDDLE = System.Drawing.Color.WhiteSmoke;

            public override Color ToolStripGradientBegin { get { return BEGIN; } }
            public override Color ToolStripGradientMiddle { get { return MIDDLE; } }
            public override Color ToolStripGradientEnd { get { return END; } }
            public override Color MenuStripGradientBegin { get { return BEGIN; } }
            public override Color MenuStripGradientEnd { get { return END; } }
        }
    }
}
