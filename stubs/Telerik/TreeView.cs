/*
 * Stand-in for Telerik's RadTreeView (Telerik.WinControls.UI), built on the Windows Forms TreeView.
 * Nodes carry a value and a three-state check: with AutoCheckChildNodes a check spreads to the
 * children, and with TriStateMode each parent shows On, Off or Indeterminate from its children.
 * NodeCheckedChanging (cancellable) and NodeCheckedChanged are raised for the node whose check is
 * set, not for the nodes that follow it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    public enum SelectionMode
    {
        None,
        One,
        MultiSimple,
        MultiExtended
    }

    public enum ToggleMode
    {
        None,
        SingleClick,
        DoubleClick
    }

    public class RadTreeViewEventArgs : EventArgs
    {
        public RadTreeViewEventArgs(RadTreeNode node)
        {
            Node = node;
        }

        public RadTreeNode Node { get; private set; }
    }

    public class RadTreeViewMouseEventArgs : RadTreeViewEventArgs
    {
        public RadTreeViewMouseEventArgs(RadTreeNode node, MouseEventArgs original) : base(node)
        {
            OriginalEventArgs = original;
        }

        public MouseEventArgs OriginalEventArgs { get; private set; }
    }

    public class RadTreeViewCancelEventArgs : CancelEventArgs
    {
        public RadTreeViewCancelEventArgs(RadTreeNode node)
        {
            Node = node;
        }

        public RadTreeNode Node { get; private set; }
    }

    public class TreeNodeCheckedEventArgs : RadTreeViewEventArgs
    {
        public TreeNodeCheckedEventArgs(RadTreeNode node) : base(node)
        {
        }
    }

    public delegate void TreeNodeCheckedEventHandler(object sender, TreeNodeCheckedEventArgs e);

    public delegate void RadTreeViewCancelEventHandler(object sender, RadTreeViewCancelEventArgs e);

    public class RadTreeView : System.Windows.Forms.TreeView, ISupportInitialize
    {
        public delegate void TreeViewEventHandler(object sender, RadTreeViewEventArgs e);

        public delegate void RadTreeViewEventHandler(object sender, RadTreeViewEventArgs e);

        private readonly RadTreeNodeCollection _nodes;
        private readonly List<RadTreeNode> _selectedNodes = new List<RadTreeNode>();
        private readonly List<Tuple<TreeNodeCollection, int, TreeNode>> _filtered = new List<Tuple<TreeNodeCollection, int, TreeNode>>();
        private SortOrder _sortOrder = SortOrder.None;
        private string _filter;
        private bool _syncing;

        public RadTreeView()
        {
            _nodes = new RadTreeNodeCollection(base.Nodes);
        }

        public new event TreeViewEventHandler NodeMouseClick;

        public event RadTreeViewEventHandler SelectedNodeChanged;

        public event RadTreeViewCancelEventHandler NodeCheckedChanging;

        public event TreeNodeCheckedEventHandler NodeCheckedChanged;

        /// <summary>
        /// Only stored in this stub; Telerik applies the named theme to the control.
        /// </summary>
        public string ThemeName { get; set; }

        public bool TriStateMode { get; set; }

        public bool AutoCheckChildNodes { get; set; }

        public bool MultiSelect { get; set; }

        /// <summary>
        /// Only stored in this stub; Telerik lets typing jump to a matching node when this is on.
        /// </summary>
        public bool KeyboardSearchEnabled { get; set; }

        /// <summary>
        /// Only stored in this stub; Telerik scrolls kinetically by drag when this is on.
        /// </summary>
        public bool EnableKineticScrolling { get; set; }

        public ToggleMode ToggleMode { get; set; } = ToggleMode.DoubleClick;

        [Browsable(false)]
        public new RadTreeNodeCollection Nodes
        {
            get { return _nodes; }
        }

        [Browsable(false)]
        public new RadTreeNode SelectedNode
        {
            get { return base.SelectedNode as RadTreeNode; }
            set
            {
                base.SelectedNode = value;
                if (value == null)
                {
                    _selectedNodes.Clear();
                }
            }
        }

        /// <summary>The selected node, and with MultiSelect the nodes added by Ctrl+click.</summary>
        [Browsable(false)]
        public IList<RadTreeNode> SelectedNodes
        {
            get { return _selectedNodes; }
        }

        /// <summary>The nodes checked On, in tree order, taken when read.</summary>
        [Browsable(false)]
        public CheckedTreeNodeCollection CheckedNodes
        {
            get
            {
                var list = new List<RadTreeNode>();
                CollectChecked(Nodes, list);
                return new CheckedTreeNodeCollection(list);
            }
        }

        /// <summary>Ascending or Descending sorts the nodes of every level by text; None keeps them as added.</summary>
        public SortOrder SortOrder
        {
            get { return _sortOrder; }
            set
            {
                _sortOrder = value;
                if (value != SortOrder.None)
                {
                    TreeViewNodeSorter = new TextComparer(value == SortOrder.Descending ? -1 : 1);
                    Sort();
                }
            }
        }

        /// <summary>
        /// Shows only the nodes whose text contains the filter (ignoring case), with their parents
        /// and their children; an empty filter shows every node again.
        /// </summary>
        public string Filter
        {
            get { return _filter; }
            set
            {
                _filter = value;
                BeginUpdate();
                foreach (var hidden in _filtered)
                {
                    hidden.Item1.Insert(hidden.Item2, hidden.Item3);
                }
                _filtered.Clear();
                if (!string.IsNullOrEmpty(value))
                {
                    Hide(base.Nodes, value);
                }
                EndUpdate();
            }
        }

        /// <summary>Takes out the nodes that neither match nor hold a match; returns whether any stays.</summary>
        private bool Hide(TreeNodeCollection nodes, string filter)
        {
            var hidden = new List<TreeNode>();
            for (int i = 0; i < nodes.Count; i++)
            {
                var node = nodes[i];
                if (node.Text.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) < 0 && !Hide(node.Nodes, filter))
                {
                    _filtered.Add(Tuple.Create(nodes, i, node));
                    hidden.Add(node);
                }
            }
            hidden.ForEach(nodes.Remove);
            return nodes.Count > 0;
        }

        /// <summary>Holds the drawing until the returned object is disposed.</summary>
        public IDisposable DeferRefresh()
        {
            BeginUpdate();
            return new Deferral(this);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal bool RaiseNodeCheckedChanging(RadTreeNode node)
        {
            var args = new RadTreeViewCancelEventArgs(node);
            NodeCheckedChanging?.Invoke(this, args);
            return !args.Cancel;
        }

        internal void RaiseNodeCheckedChanged(RadTreeNode node)
        {
            NodeCheckedChanged?.Invoke(this, new TreeNodeCheckedEventArgs(node));
        }

        /// <summary>Shows a node's check box ticked only when its check is On.</summary>
        internal void ShowCheck(RadTreeNode node, bool on)
        {
            _syncing = true;
            try
            {
                ((TreeNode)node).Checked = on;
            }
            finally
            {
                _syncing = false;
            }
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            var node = e.Node as RadTreeNode;
            // A tick by mouse or keyboard becomes the node's check, with all that follows from it.
            if (!_syncing && node != null)
            {
                node.Checked = ((TreeNode)node).Checked;
            }
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            var node = e.Node as RadTreeNode;
            if (node == null)
            {
                return;
            }
            // Only SingleClick is acted on here; with None, a double click still expands or
            // collapses the node through the Windows Forms tree, while Telerik's None stops clicks
            // from toggling.
            if (ToggleMode == ToggleMode.SingleClick && e.Button == MouseButtons.Left)
            {
                node.Toggle();
            }
            NodeMouseClick?.Invoke(this, new RadTreeViewMouseEventArgs(node, e));
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            var node = e.Node as RadTreeNode;
            // Only Ctrl+click adds to the selection in this stub; Telerik's MultiSelect also takes
            // Shift+click ranges.
            if (!(MultiSelect && (ModifierKeys & Keys.Control) == Keys.Control))
            {
                _selectedNodes.Clear();
            }
            if (node != null && !_selectedNodes.Contains(node))
            {
                _selectedNodes.Add(node);
            }
            SelectedNodeChanged?.Invoke(this, new RadTreeViewEventArgs(node));
        }

        private static void CollectChecked(RadTreeNodeCollection nodes, List<RadTreeNode> list)
        {
            foreach (RadTreeNode node in nodes)
            {
                if (node.CheckState == ToggleState.On)
                {
                    list.Add(node);
                }
                CollectChecked(node.Nodes, list);
            }
        }

        private class Deferral : IDisposable
        {
            private RadTreeView _tree;

            public Deferral(RadTreeView tree)
            {
                _tree = tree;
            }

            public void Dispose()
            {
                _tree?.EndUpdate();
                _tree = null;
            }
        }

        private class TextComparer : IComparer
        {
            private readonly int _sign;

            public TextComparer(int sign)
            {
                _sign = sign;
            }

            public int Compare(object x, object y)
            {
                return _sign * string.Compare(((TreeNode)x).Text, ((TreeNode)y).Text, StringComparison.CurrentCultureIgnoreCase);
            }
        }
    }

    public partial class RadTreeNode : TreeNode
    {
        private RadTreeNodeCollection _nodes;
        private ToggleState _checkState;
        private Font _font;

        public RadTreeNode()
        {
        }

        public RadTreeNode(string text) : base(text)
        {
        }

        public object Value { get; set; }

        /// <summary>
        /// Only stored in this stub, so no image is drawn; Telerik shows it beside the node's text.
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// Only stored in this stub, so a disabled node still takes clicks and checks; Telerik
        /// greys it out and keeps it from being used.
        /// </summary>
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Only stored in this stub, so a node set invisible is still shown; Telerik hides it.
        /// </summary>
        public bool Visible { get; set; } = true;

        public new RadTreeNodeCollection Nodes
        {
            get { return _nodes ?? (_nodes = new RadTreeNodeCollection(base.Nodes)); }
        }

        public new RadTreeNode Parent
        {
            get { return base.Parent as RadTreeNode; }
        }

        public new RadTreeView TreeView
        {
            get { return base.TreeView as RadTreeView; }
        }

        public Font Font
        {
            get { return _font ?? base.TreeView?.Font ?? Control.DefaultFont; }
            set
            {
                _font = value;
                NodeFont = value;
            }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value)
                {
                    Expand();
                }
                else
                {
                    Collapse();
                }
            }
        }

        public new bool Checked
        {
            get { return _checkState == ToggleState.On; }
            set { CheckState = value ? ToggleState.On : ToggleState.Off; }
        }

        public ToggleState CheckState
        {
            get { return _checkState; }
            set
            {
                if (_checkState == value)
                {
                    return;
                }
                var tree = TreeView;
                if (tree != null && !tree.RaiseNodeCheckedChanging(this))
                {
                    tree.ShowCheck(this, _checkState == ToggleState.On);
                    return;
                }
                SetState(value);
                if (tree != null)
                {
                    if (tree.AutoCheckChildNodes && value != ToggleState.Indeterminate)
                    {
                        SetChildren(this, value);
                    }
                    if (tree.TriStateMode)
                    {
                        UpdateParents(Parent);
                    }
                    tree.RaiseNodeCheckedChanged(this);
                }
            }
        }

        private void SetState(ToggleState value)
        {
            _checkState = value;
            var tree = TreeView;
            if (tree != null)
            {
                tree.ShowCheck(this, value == ToggleState.On);
            }
            else
            {
                ((TreeNode)this).Checked = value == ToggleState.On;
            }
        }

        private static void SetChildren(RadTreeNode node, ToggleState value)
        {
            foreach (RadTreeNode child in node.Nodes)
            {
                child.SetState(value);
                SetChildren(child, value);
            }
        }

        private static void UpdateParents(RadTreeNode parent)
        {
            for (; parent != null; parent = parent.Parent)
            {
                bool all = true, none = true;
                foreach (RadTreeNode child in parent.Nodes)
                {
                    all &= child._checkState == ToggleState.On;
                    none &= child._checkState == ToggleState.Off;
                }
                parent.SetState(all ? ToggleState.On : none ? ToggleState.Off : ToggleState.Indeterminate);
            }
        }
    }

    /// <summary>The child nodes of a tree or node, seen as RadTreeNodes.</summary>
    public class RadTreeNodeCollection : IList<RadTreeNode>
    {
        private readonly TreeNodeCollection _inner;

        internal RadTreeNodeCollection(TreeNodeCollection inner)
        {
            _inner = inner;
        }

        public int Count
        {
            get { return _inner.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public RadTreeNode this[int index]
        {
            get { return (RadTreeNode)_inner[index]; }
            set { _inner[index] = value; }
        }

        public void Add(RadTreeNode item)
        {
            _inner.Add(item);
        }

        public RadTreeNode Add(string text)
        {
            var node = new RadTreeNode(text);
            _inner.Add(node);
            return node;
        }

        public void Insert(int index, RadTreeNode item)
        {
            _inner.Insert(index, item);
        }

        public bool Remove(RadTreeNode item)
        {
            if (!_inner.Contains(item))
            {
                return false;
            }
            _inner.Remove(item);
            return true;
        }

        public void RemoveAt(int index)
        {
            _inner.RemoveAt(index);
        }

        public void Clear()
        {
            _inner.Clear();
        }

        public bool Contains(RadTreeNode item)
        {
            return _inner.Contains(item);
        }

        public int IndexOf(RadTreeNode item)
        {
            return _inner.IndexOf(item);
        }

        public void CopyTo(RadTreeNode[] array, int arrayIndex)
        {
            _inner.CopyTo(array, arrayIndex);
        }

        public IEnumerator<RadTreeNode> GetEnumerator()
        {
            for (int i = 0; i < _inner.Count; i++)
            {
                yield return (RadTreeNode)_inner[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class CheckedTreeNodeCollection : ReadOnlyCollection<RadTreeNode>
    {
        internal CheckedTreeNodeCollection(IList<RadTreeNode> list) : base(list)
        {
        }
    }
}
