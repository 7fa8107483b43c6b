/*
 * An AdvTree whose check boxes cascade. Changing a node's check sets every descendant to the same
 * state and recomputes each ancestor as checked, unchecked or indeterminate from its children.
 * With multi-select on, the indices and parent of the selected nodes are recorded on mouse down,
 * and a check change on one of them is copied to its selected siblings. A right-button release
 * toggles a node's check, and any other button release right of the check-box area expands or
 * collapses it. _updating stops the changes made during a cascade from starting another cascade
 * through OnAfterCheck.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace Mitero.Library.Components
{
    public class ThreeStateTreeView : AdvTree
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// True while OnAfterCheck is propagating a change; further check events during that time
        /// are ignored.
        /// </summary>
        private bool _updating;
        private bool _showCheckBox;
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #region Public Properties
        /// <summary>
        /// Read when nodes are inserted and when deciding where a click counts as an expand or
        /// collapse. Changing it does not update nodes already in the tree.
        /// </summary>
        [Category("Mitero")]
        [Description("Show CheckBox in front of node.")]
        [Browsable(true)]
        public bool Mitero_ShowCheckBox
        {
            get
            {
                return _showCheckBox;
            }
            set
            {
                _showCheckBox = value;
            }
        }
        [Category("Mitero")]
        [Description("Expand on click.")]
        [Browsable(true)]
        public bool Mitero_ExpandOnClick
        {
            get { return _expandOnClick; }
            set { _expandOnClick = value; }
        }
        #endregion

        #region Initialisation
        public ThreeStateTreeView()
        {
            InitializeComponent();
            this.NodeMouseUp += new TreeNodeMouseEventHandler(ThreeStateTreeView_NodeMouseUp);
            this.NodeMouseDown += new TreeNodeMouseEventHandler(ThreeStateTreeView_NodeMouseDown);

            // Selection highlights cells instead of the whole row.
            this.FullRowSelect = false;
            this.SelectionBox = true;
            this.SelectionBoxStyle = eSelectionStyle.HighlightCells;
         }

         public ThreeStateTreeView(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            this.NodeMouseUp += new TreeNodeMouseEventHandler(ThreeStateTreeView_NodeMouseUp);
            this.NodeMouseDown += new TreeNodeMouseEventHandler(ThreeStateTreeView_NodeMouseDown);

            this.FullRowSelect = false;
            this.SelectionBox = true;
            this.SelectionBoxStyle = eSelectionStyle.HighlightCells;
        }

        #endregion

        /// <summary>
        /// Holds sibling indices rather than node references. They are matched against Index under
        /// _selectedParent in OnAfterCheck.
        /// </summary>
        List<int> _selected;
        private Node _selectedParent;
        private bool _expandOnClick=true;
        public void Mitero_MultiSelectSameParent()
        {
            this.MultiSelect = true;
            this.MultiSelectRule = eMultiSelectRule.SameParent;
        }

        private void ThreeStateTreeView_NodeMouseDown(object sender, TreeNodeMouseEventArgs e)
        {

            if (this.MultiSelect && this.SelectedNodes.Count>0)
            {
                _selected = new List<int>();
                foreach (Node n in this.SelectedNodes)
                {
                    _selected.Add(n.Index);
                    // Keeps the parent of the last selected node. It is only compared against the
                    // checked node's parent, so every recorded index refers to that parent's
                    // children.
                    _selectedParent = n.Parent;
                }
            }
        }

        void ThreeStateTreeView_NodeMouseUp(object sender, TreeNodeMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Toggling Checked raises OnAfterCheck, which runs the cascade.
                e.Node.Checked = !e.Node.Checked;
            }
            else
                if(Mitero_ExpandOnClick && e.Node.HasChildNodes)
                {
                   if( e.Node.Expanded)
                   {
                       // When check boxes are shown, clicks in the first 16 pixels of the node
                       // bounds neither expand nor collapse, leaving the check box to handle them.
                       if (e.X > e.Node.Bounds.X + ((Mitero_ShowCheckBox) ? 16 : 0))
                       {
                           e.Node.Collapse();
                       }
                   }
                   else
                   {
                       if (e.X > e.Node.Bounds.X + ((Mitero_ShowCheckBox) ? 16 : 0))
                       {
                           e.Node.Expand();
                       }
                   }
                    
                }
        }
        protected override void OnAfterCheck(AdvTreeCellEventArgs e)
        {
            base.OnAfterCheck(e);
            if (!_updating)
            {
                Node n = e.Cell.Parent;
                _updating = true;

                // The change is copied only if more than one node was recorded, the node shares
                // the recorded parent, and its own index was recorded.
                if(this.MultiSelect && _selected != null && _selected.Count>1 && n.Parent == _selectedParent && _selected.Contains(n.Index))
                {
                    NodeCollection nc;
                    // Root-level nodes have no parent, so their siblings come from the tree's own
                    // Nodes.
                    if(n.Parent == null)
                    {
                        nc = this.Nodes;
                    }
                    else
                    {
                        nc = n.Parent.Nodes;
                    }
                    foreach (Node nn in nc)
                    {
                        if (nn.Index == n.Index)
                            continue;
                        if (_selected.Contains(nn.Index))
                        {
                            nn.Checked = n.Checked;
                        }
                    }
                    // Clearing the list means the sibling copy runs at most once per mouse-down
                    // recording.
                    _selected = null;
                }
                // Descendants are set first, then ancestors are recomputed up to the root.
                CheckChildren(n);
                CheckParent(n);
                _updating = false;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
        }
        protected override void InvokeBeforeNodeInsert(eTreeAction action, Node node, Node parentNode)
        {
            base.InvokeBeforeNodeInsert(action, node, parentNode);

            // Every inserted node takes check-box visibility from the property's value at insert
            // time.
            node.CheckBoxVisible = Mitero_ShowCheckBox;
        }

        private void CheckChildren(Node n)
        {
            if (n.HasChildNodes)
            {
                foreach (Node child in n.Nodes)
                {
                    // The whole CheckState is copied, so an indeterminate node makes its subtree
                    // indeterminate too.
                    child.CheckState = n.CheckState;
                    CheckChildren(child);
                }
            }
        }

        private void CheckParent(Node n)
        {
            if (n != null)
            {
                Node parent = n.Parent;
                if (parent != null)
                {
                    parent.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                    bool all = true;
                    bool atLeastOne = false;
                    foreach (Node child in parent.Nodes)
                    {
                        all = all && child.Checked;
                        // For example, with three children and only one checked, all is false and
                        // atLeastOne is true, so the parent becomes Indeterminate. If all three
                        // are checked, it becomes Checked.
                        atLeastOne = atLeastOne || child.Checked || child.CheckState == System.Windows.Forms.CheckState.Indeterminate;
                    }
                    if (all) parent.CheckState = System.Windows.Forms.CheckState.Checked;
                    else if (atLeastOne) parent.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                    else parent.CheckState = System.Windows.Forms.CheckState.Unchecked;
                    // Recurses upward so each ancestor is recomputed from its just-updated child.
                    CheckParent(parent);
                }
            }
        }
    }
}
