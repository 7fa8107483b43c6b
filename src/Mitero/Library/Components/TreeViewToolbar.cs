/*
 * Hosts a three-state tree under a toolbar whose buttons check, uncheck or invert nodes and expand
 * or collapse the whole tree or the selected branch. Every handler works directly on the TreeView
 * field and wraps its changes in BeginUpdate/EndUpdate, so the tree repaints once. The last
 * whole-tree expand mode chosen by a button is kept in _nodeExpandType, so ExpandNodes can apply
 * it again later. The public Mitero_ properties show or hide groups of buttons or pass settings
 * through to the tree. Mitero_NodeCounter appends a child-count cell to every branch node, and
 * tooltips, the filter label and data column headers are translated through Locale._T.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Mitero.Library.Components
{
    public partial class TreeViewToolbar : UserControl
    {
        /// <summary>
        /// Expand mode remembered from the last Collapse all, Expand all or Expand first click. It
        /// starts as Collapsed, so ExpandNodes collapses the tree until a button changes the mode.
        /// </summary>
        private NodeExpandTypeE _nodeExpandType = NodeExpandTypeE.Collapsed;

        public TreeViewToolbar()
        {
            // Must run first, because the buttons, the label and the TreeView used below are
            // created there.
            InitializeComponent();
            // Replaces the default toolstrip gradient with the near-white colors of
            // CustomProfessionalColors.
            ToolStrip.Renderer = new ToolStripProfessionalRenderer(new CustomProfessionalColors());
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
            // The label's Tag holds the localization key. The designer sets it, and a null Tag
            // would throw here.
            ToolStripLabel.Text = Locale._T(ToolStripLabel.Tag.ToString());
        }

        /// <summary>
        /// Passed through to the tree, so the checkbox setting lives only on TreeView and this
        /// control keeps no copy of it.
        /// </summary>
        [System.ComponentModel.Category("Mitero")]
        [System.ComponentModel.Description("Ali naj prikaže checkboxe pred vsemi node-i.")]
        [System.ComponentModel.Browsable(true)]
        public bool Mitero_ShowCheckBox
        {
            get
            {
                return TreeView.Mitero_ShowCheckBox;
            }
            set
            {
                TreeView.Mitero_ShowCheckBox = value;
            }
        }

        [System.ComponentModel.Category("Mitero")]
        [System.ComponentModel.Description("Ali prikaze gumb, za filtriranje elementov.")]
        [System.ComponentModel.Browsable(true)]
        public bool Mitero_ShowFilterButton
        {
            get
            {
                return ButtonFilter.Visible;
            }
            set
            {
                ButtonFilter.Visible = value;
            }
        }

        [System.ComponentModel.Category("Mitero")]
        [System.ComponentModel.Description("Ali prikaze gumb za oznacevanje izbranega node-a.")]
        [System.ComponentModel.Browsable(true)]
        public bool Mitero_ShowCheckSelectedButton
        {
            get
            {
                return ButtonCheckSelected.Visible;
            }
            set
            {
                ButtonCheckSelected.Visible = value;
            }
        }

        /// <summary>
        /// Setting the property shows or hides check all, check none, check selected, invert and
        /// the separator after them together. The getter reads only ButtonCheckAll.
        /// </summary>
        [System.ComponentModel.Category("Mitero")]
        [System.ComponentModel.Description("Ali prikaze gumbe za oznacevanje node-ov.")]
        [System.ComponentModel.Browsable(true)]
        public bool Mitero_ShowCheckButtons
        {
            get
            {
                return ButtonCheckAll.Visible;
            }
            set
            {
                ButtonCheckAll.Visible = value;
                ButtonCheckNone.Visible = value;
                ButtonCheckSelected.Visible = value;
                ButtonInvert.Visible = value;
                ToolStripSeparator1.Visible = value;
            }
        }

        /// <summary>
        /// The label is toggled together with the text box, so the filter icon is never shown
        /// without its text box.
        /// </summary>
        [System.ComponentModel.Category("Mitero")]
        [System.ComponentModel.Description("Ali prikaze textbox, za vpis filtra.")]
        [System.ComponentModel.Browsable(true)]
        public bool Mitero_ShowFilterTextBox
        {
            get
            {
                return TextBoxFilter.Visible;
            }
            set
            {
                TextBoxFilter.Visible = value;
                ToolStripLabel.Visible = value;
            }
        }

        [System.ComponentModel.Category("Mitero")]
        [System.ComponentModel.Description("Expand on click.")]
        [System.ComponentModel.Browsable(true)]
        public bool Mitero_ExpandOnClick
        {
            get
            {
                return TreeView.Mitero_ExpandOnClick;
            }
            set
            {
                TreeView.Mitero_ExpandOnClick = value;
            }
        }

        /// <summary>
        /// Passed through to TreeView.MultiSelect; the designer also sets the tree to true, which
        /// matches the declared default.
        /// </summary>
        [System.ComponentModel.Category("Mitero")]
        [System.ComponentModel.Description("Multi select.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(true)]
        public bool Mitero_MultiSelect
        {
            get
            {
                return TreeView.MultiSelect;
            }
            set
            {
                TreeView.MultiSelect = value;
            }
        }

        /// <summary>
        /// Both selected-branch buttons are shown or hidden as a pair, and the getter reports only
        /// the expand button.
        /// </summary>
        [System.ComponentModel.Category("Mitero")]
        [System.ComponentModel.Description("Visibility for expand/collapse selected buttons.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(false)]
        public bool Mitero_ShowExpandSelected
        {
            get
            {
                return ButtonExpandSelected.Visible;
            }
            set
            {
                ButtonCollapseSelected.Visible = value;
                ButtonExpandSelected.Visible = value;
            }
        }

        /// <summary>
        /// Recursion used for inverting select only from top node
        /// </summary>
        private void Invert(Node node)
        {
            TreeView.BeginUpdate();

            // Only leaves are toggled; a parent's own Checked value is never assigned here.
            // Example: a parent with checked leaf A and unchecked leaf B ends with A unchecked and
            // B checked.
            if (node.Nodes.Count > 0)
            {
                foreach (Node nd in node.Nodes)
                {
                    Invert(nd);
                }
            }
            else
            {
                node.Checked = !node.Checked;
            }
            TreeView.EndUpdate();
        }

        /// <summary>
        /// Check all nodes
        /// </summary>
        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            // Only the root nodes are assigned, and nothing here visits their children. An empty
            // tree skips the update block entirely.
            if (TreeView.Nodes.Count > 0)
            {
                TreeView.BeginUpdate();
                for (int i = 0; i < TreeView.Nodes.Count; i++)
                {
                    TreeView.Nodes[i].Checked = true;
                }
                TreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Uncheck all nodes
        /// </summary>
        private void btnCheckNone_Click(object sender, EventArgs e)
        {
            if (TreeView.Nodes.Count > 0)
            {
                TreeView.BeginUpdate();
                for (int i = 0; i < TreeView.Nodes.Count; i++)
                {
                    // An indeterminate root is first set to checked, so every root passes through
                    // checked before the final false assignment.
                    if (TreeView.Nodes[i].CheckState == System.Windows.Forms.CheckState.Indeterminate)
                    {
                        TreeView.Nodes[i].Checked = true;
                    }
                    TreeView.Nodes[i].Checked = false;
                }
                TreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Invert all nodes.
        /// </summary>
        private void btnInvert_Click(object sender, EventArgs e)
        {
            if (TreeView.Nodes.Count > 0)
            {
                TreeView.BeginUpdate();
                // Each root is handed to Invert, which walks down and toggles only the leaves.
                foreach (Node node in TreeView.Nodes)
                {
                    Invert(node);
                }
                TreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Expand sub nodes
        /// </summary>
        private void ExpandSubNodes(Node node)
        {
            TreeView.BeginUpdate();
            // ExpandAll opens the descendants, and Expand then makes sure the node itself is open
            // as well.
            node.ExpandAll();
            node.Expand();
            TreeView.EndUpdate();
        }

        /// <summary>
        /// Collapse sub nodes
        /// </summary>
        private void CollapseSubNodes(Node node)
        {
            TreeView.BeginUpdate();
            node.CollapseAll();
            TreeView.EndUpdate();
        }

        private void btnCollapseAll_Click(object sender, EventArgs e)
        {
            // The mode is stored before collapsing, so a later ExpandNodes call collapses the tree
            // again.
            _nodeExpandType = NodeExpandTypeE.Collapsed;
            CollapseAll();
        }

        private void btnExpandAll_Click(object sender, EventArgs e)
        {
            _nodeExpandType = NodeExpandTypeE.Expanded;
            ExpandAll();
        }

        /// <summary>
        /// Applies the remembered mode again to the current nodes. ExpandFirst collapses everything
        /// first and then opens only the root level. Any value other than ExpandFirst or Expanded
        /// falls back to collapsing.
        /// </summary>
        internal void ExpandNodes()
        {
            if (_nodeExpandType == NodeExpandTypeE.ExpandFirst)
            {
                CollapseAll();
                ExpandFirst();
            }
            else if (_nodeExpandType == NodeExpandTypeE.Expanded)
            {
                ExpandAll();
            }
            else
            {
                CollapseAll();
            }
        }

        private void ExpandFirst()
        {
            TreeView.BeginUpdate();
            // Each root is opened one level, and deeper nodes keep whatever expanded state they
            // already had, because the button path does not collapse first.
            foreach (Node item in TreeView.Nodes)
            {
                item.Expand();
            }
            TreeView.EndUpdate();
        }

        private void CollapseAll()
        {
            TreeView.BeginUpdate();
            // The selection is cleared before collapsing, so no node stays selected after the tree
            // closes.
            TreeView.SelectedNode = null;
            TreeView.CollapseAll();
            TreeView.EndUpdate();
        }

        private void ExpandAll()
        {
            TreeView.BeginUpdate();
            TreeView.ExpandAll();
            TreeView.EndUpdate();
        }

        private void ButtonExpandFirst_Click(object sender, EventArgs e)
        {
            _nodeExpandType = NodeExpandTypeE.ExpandFirst;
            ExpandFirst();
        }

        private void btnCollapseSelected_Click(object sender, EventArgs e)
        {
            // An empty tree does nothing. With no selected node the whole tree collapses, and the
            // remembered mode becomes Collapsed.
            if (TreeView.Nodes.Count > 0)
            {
                if (TreeView.SelectedNode != null)
                {
                    CollapseSubNodes(TreeView.SelectedNode);
                }
                else
                {
                    btnCollapseAll_Click(sender, e);
                }
            }
        }

        private void btnExpandSelected_Click(object sender, EventArgs e)
        {
            // Selection is checked before emptiness here. With no selected node the whole tree
            // expands and the mode becomes Expanded, even when the tree has no nodes.
            if (TreeView.SelectedNode != null)
            {
                if (TreeView.Nodes.Count > 0)
                {
                    ExpandSubNodes(TreeView.SelectedNode);
                }
            }
            else
            {
                btnExpandAll_Click(sender, e);
            }
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {

        }

        private void ButtonCheckSelected_Click(object sender, EventArgs e)
        {
            // Works on every selected node, so with MultiSelect on, several branches can be
            // checked in one click; no update block wraps this loop.
            foreach (Node node in TreeView.SelectedNodes)
            {
                node.Checked = true;
            }
        }

        private void ButtonUncheckSelected_Click(object sender, EventArgs e)
        {
            foreach (Node node in TreeView.SelectedNodes)
            {
                // Uses the same indeterminate-to-checked step as btnCheckNone_Click before
                // unchecking.
                if (node.CheckState == System.Windows.Forms.CheckState.Indeterminate)
                {
                    node.Checked = true;
                }
                node.Checked = false;
            }
        }


        public void Mitero_CheckAllNodes()
        {
            // The null sender and args are passed on because the handler never reads them.
            btnCheckAll_Click(null, null);
        }

        public void Mitero_UncheckNodes()
        {
            btnCheckNone_Click(null, null);
        }

        /// <summary>
        /// Filter nodes
        /// </summary>
        private void ButtonFilter_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes each branch's count into a new cell appended to that node and returns the total
        /// through childCount. If the first child has more than one cell, the children are taken as
        /// item rows and counted directly; otherwise the method recurses and the branch gets the
        /// sum from below. Example: root R holds group G1 with three two-cell rows and group G2
        /// with two; G1 gets "3", G2 gets "2", R gets "5" and childCount is 5. Childless nodes add
        /// 0, and each call appends another cell.
        /// </summary>
        public void Mitero_NodeCounter(NodeCollection nodes, out int childCount)
        {
            childCount = 0;
            foreach (Node item in nodes)
            {
                if (item.HasChildNodes)
                {
                    // Only the first child's cell count decides how the whole branch is counted.
                    if (item.Nodes[0].Cells.Count > 1)
                    {
                        item.Cells.Add(new Cell(item.Nodes.Count.ToString()));
                        childCount += item.Nodes.Count;
                    }
                    else
                    {
                        int c = 0;
                        Mitero_NodeCounter(item.Nodes, out c);
                        item.Cells.Add(new Cell(c.ToString()));
                        childCount += c;
                    }
                }
            }
        }

        /// <summary>
        /// The header text the column arrives with is used as the localization key.
        /// </summary>
        private void TreeView_DataColumnCreated(object sender, DataColumnEventArgs e)
        {
            e.ColumnHeader.Text = Locale._T(e.ColumnHeader.Text);
        }

        /// <summary>
        /// Supplies a flat, near-white toolstrip background: the gradient runs white, white smoke,
        /// white. Menu strips use only the two white ends.
        /// </summary>
        private class CustomProfessionalColors : ProfessionalColorTable
        {
            private Color END = Color.White;
            private Color BEGIN = Color.White;
            private Color MIDDLE = Color.WhiteSmoke;

            public override Color ToolStripGradientBegin
            {
                get
                {
                    return BEGIN;
                }
            }

            public override Color ToolStripGradientMiddle
            {
                get
                {
                    return MIDDLE;
                }
            }

            public override Color ToolStripGradientEnd
            {
                get
                {
                    return END;
                }
            }

            public override Color MenuStripGradientBegin
            {
                get
                {
                    return BEGIN;
                }
            }

            public override Color MenuStripGradientEnd
            {
                get
                {
                    return END;
                }
            }
        }
    }
}

namespace Mitero.Library.Components
{
    /// <summary>
    /// Collapsed is 0 and ExpandFirst is 1 by default, while Expanded is set to 10. ExpandNodes
    /// compares the named values, so only the names matter there.
    /// </summary>
    public enum NodeExpandTypeE
    {
        Collapsed,
        ExpandFirst,
        // flag for expanded nodes
        Expanded = 10
    }
}
