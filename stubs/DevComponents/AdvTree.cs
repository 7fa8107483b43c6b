/*
 * Stand-in for DevComponents AdvTree (DevComponents.AdvTree), built on the Windows Forms TreeView.
 * A node's text is its first cell; more cells are shown after it. Setting a node's check, in code
 * or by a click on its box, calls OnAfterCheck. A node added to the tree first passes through
 * InvokeBeforeNodeInsert. Bound to a DataSource, the tree makes a node per item under folders for
 * the GroupingMembers properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace DevComponents.AdvTree
{
    public enum eTreeAction
    {
        Code,
        Mouse,
        Keyboard,
        Collapse,
        Expand
    }

    public enum eSelectionStyle
    {
        HighlightCells,
        FullRowSelect,
        NodeMarker
    }

    public enum eMultiSelectRule
    {
        SameParent,
        AnyNode
    }

    public class NodeConnector
    {
        public Color LineColor { get; set; }
    }

    public class ColumnHeader
    {
        public string Text { get; set; }
    }

    public class Cell
    {
        private string _text;

        public Cell()
        {
        }

        public Cell(string text)
        {
            _text = text;
        }

        public Node Parent { get; internal set; }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                Parent?.ShowText();
            }
        }
    }

    public class CellCollection : Collection<Cell>
    {
        private readonly Node _node;

        internal CellCollection(Node node)
        {
            _node = node;
        }

        protected override void InsertItem(int index, Cell item)
        {
            base.InsertItem(index, item);
            item.Parent = _node;
            _node.ShowText();
        }
    }

    public class TreeNodeMouseEventArgs : EventArgs
    {
        public TreeNodeMouseEventArgs(Node node, MouseButtons button, int x, int y)
        {
            Node = node;
            Button = button;
            X = x;
            Y = y;
        }

        public Node Node { get; private set; }

        public MouseButtons Button { get; private set; }

        public int X { get; private set; }

        public int Y { get; private set; }
    }

    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);

    public class AdvTreeCellEventArgs : EventArgs
    {
        public AdvTreeCellEventArgs(eTreeAction action, Cell cell)
        {
            Action = action;
            Cell = cell;
        }

        public eTreeAction Action { get; private set; }

        public Cell Cell { get; private set; }
    }

    public class AdvTreeNodeCancelEventArgs : CancelEventArgs
    {
        public AdvTreeNodeCancelEventArgs(eTreeAction action, Node node)
        {
            Action = action;
            Node = node;
        }

        public eTreeAction Action { get; private set; }

        public Node Node { get; private set; }
    }

    public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);

    public class Node : TreeNode
    {
        private NodeCollection _nodes;
        private CheckState _checkState;

        public Node()
        {
            Cells = new CellCollection(this);
            Cells.Add(new Cell());
        }

        public Node(string text) : this()
        {
            Text = text;
        }

        public CellCollection Cells { get; private set; }

        /// <summary>The item's index in the tree's DataSource; -1 for folders and unbound nodes.</summary>
        public int BindingIndex { get; internal set; } = -1;

        /// <summary>
        /// In this stub, a node with CheckBoxVisible only switches on the TreeView's CheckBoxes for
        /// the whole tree when the node is inserted into a tree, so every node then shows a box.
        /// DevComponents AdvTree shows the box only on the nodes that set it.
        /// </summary>
        public bool CheckBoxVisible { get; set; }

        public new string Text
        {
            get { return Cells[0].Text; }
            set { Cells[0].Text = value; }
        }

        public new NodeCollection Nodes
        {
            get { return _nodes ?? (_nodes = new NodeCollection(base.Nodes, this)); }
        }

        public new Node Parent
        {
            get { return base.Parent as Node; }
        }

        public new AdvTree TreeView
        {
            get { return base.TreeView as AdvTree; }
        }

        public bool HasChildNodes
        {
            get { return base.Nodes.Count > 0; }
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
            get { return _checkState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public CheckState CheckState
        {
            get { return _checkState; }
            set
            {
                if (_checkState == value)
                {
                    return;
                }
                _checkState = value;
                var tree = TreeView;
                if (tree != null)
                {
                    tree.ShowCheck(this);
                    tree.RaiseAfterCheck(this);
                }
                else
                {
                    ((TreeNode)this).Checked = value == CheckState.Checked;
                }
            }
        }

        public void CollapseAll()
        {
            Collapse(false);
        }

        /// <summary>
        /// The cells are joined into one label with three spaces between them, where DevComponents
        /// AdvTree lays them out as separate cells.
        /// </summary>
        internal void ShowText()
        {
            base.Text = string.Join("   ", Cells.Select(c => c.Text));
        }
    }

    /// <summary>The child nodes of a tree or node, or the tree's selected nodes.</summary>
    public class NodeCollection : IEnumerable<Node>
    {
        private readonly IList _inner;
        private readonly object _owner;

        internal NodeCollection(IList inner, object owner)
        {
            _inner = inner;
            _owner = owner;
        }

        public int Count
        {
            get { return _inner.Count; }
        }

        public Node this[int index]
        {
            get { return (Node)_inner[index]; }
        }

        public void Add(Node node)
        {
            Add(node, eTreeAction.Code);
        }

        public void Add(Node node, eTreeAction action)
        {
            var parent = _owner as Node;
            var tree = _owner as AdvTree ?? parent?.TreeView;
            if (tree != null && _owner != null)
            {
                tree.BeforeInsert(action, node, parent);
            }
            _inner.Add(node);
        }

        public void Remove(Node node)
        {
            _inner.Remove(node);
        }

        public void Clear()
        {
            _inner.Clear();
        }

        public bool Contains(Node node)
        {
            return _inner.Contains(node);
        }

        public int IndexOf(Node node)
        {
            return _inner.IndexOf(node);
        }

        public void CopyTo(Node[] array, int index)
        {
            _inner.CopyTo(array, index);
        }

        public IEnumerator<Node> GetEnumerator()
        {
            return _inner.Cast<Node>().ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class AdvTree : System.Windows.Forms.TreeView, ISupportInitialize
    {
        private readonly NodeCollection _nodes;
        private readonly List<Node> _selected = new List<Node>();
        private readonly NodeCollection _selectedNodes;
        private object _dataSource;
        private bool _syncing;

        public AdvTree()
        {
            _nodes = new NodeCollection(base.Nodes, this);
            _selectedNodes = new NodeCollection(_selected, null);
            HideSelection = false;
        }

        public event TreeNodeMouseEventHandler NodeMouseDown;

        public event TreeNodeMouseEventHandler NodeMouseUp;

        public event AdvTreeNodeCancelEventHandler BeforeNodeSelect;

        public event EventHandler SelectionChanged;

        public event DataColumnEventHandler DataColumnCreated;

        [Browsable(false)]
        public new NodeCollection Nodes
        {
            get { return _nodes; }
        }

        [Browsable(false)]
        public new Node SelectedNode
        {
            get { return base.SelectedNode as Node; }
            set
            {
                base.SelectedNode = value;
                if (value == null)
                {
                    _selected.Clear();
                }
            }
        }

        /// <summary>The selected node, and with MultiSelect the nodes added by Ctrl+click.</summary>
        [Browsable(false)]
        public NodeCollection SelectedNodes
        {
            get { return _selectedNodes; }
        }

        /// <summary>The selected node's place among all nodes, parents before children; -1 for none.</summary>
        [Browsable(false)]
        public int SelectedIndex
        {
            get { return AllNodes().IndexOf(SelectedNode); }
            set
            {
                var all = AllNodes();
                SelectedNode = value >= 0 && value < all.Count ? all[value] : null;
            }
        }

        public bool MultiSelect { get; set; }

        public eMultiSelectRule MultiSelectRule { get; set; }

        /// <summary>
        /// SelectionBox, SelectionBoxStyle, DragDropEnabled and LicenseKey are only stored here and
        /// change nothing. In DevComponents AdvTree they shape the selection drawing, let the user
        /// drag nodes and license the control.
        /// </summary>
        public bool SelectionBox { get; set; }

        public eSelectionStyle SelectionBoxStyle { get; set; }

        public bool DragDropEnabled { get; set; }

        public string LicenseKey { get; set; }

        /// <summary>
        /// NodesConnector, NodeStyle, BackgroundStyle and Styles are kept but never drawn in this
        /// stub, while DevComponents AdvTree paints its connector lines and nodes with them.
        /// </summary>
        public NodeConnector NodesConnector { get; set; }

        public ElementStyle NodeStyle { get; set; }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public Collection<ElementStyle> Styles { get; } = new Collection<ElementStyle>();

        /// <summary>A list whose items become the tree's nodes (see RefreshItems).</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                RefreshItems();
            }
        }

        /// <summary>The item property, or comma-separated properties, shown in the item's cells.</summary>
        public string DisplayMembers { get { return _displayMembers; } set { _displayMembers = value; RefreshItems(); } }

        /// <summary>Comma-separated properties whose values make the folders, outermost first.</summary>
        public string GroupingMembers { get { return _groupingMembers; } set { _groupingMembers = value; RefreshItems(); } }

        private string _displayMembers;
        private string _groupingMembers;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// The action argument is ignored here. In DevComponents AdvTree the action is passed on to
        /// the selection events, which this stub always raises with eTreeAction.Code.
        /// </summary>
        public void SelectNode(Node node, eTreeAction action)
        {
            SelectedNode = node;
        }

        /// <summary>Makes the nodes again from the DataSource.</summary>
        public void RefreshItems()
        {
            var list = _dataSource is IListSource source ? source.GetList() : _dataSource as IList;
            if (list == null)
            {
                return;
            }
            BeginUpdate();
            Nodes.Clear();
            var display = (DisplayMembers ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var grouping = (GroupingMembers ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                var properties = TypeDescriptor.GetProperties(item);
                var parent = Nodes;
                foreach (var member in grouping)
                {
                    var text = Convert.ToString(properties[member.Trim()]?.GetValue(item));
                    var folder = parent.FirstOrDefault(n => n.BindingIndex < 0 && n.Text == text);
                    if (folder == null)
                    {
                        folder = new Node(text);
                        parent.Add(folder);
                    }
                    parent = folder.Nodes;
                }
                var node = new Node { BindingIndex = i, Tag = item };
                node.Text = display.Length > 0 ? Convert.ToString(properties[display[0].Trim()]?.GetValue(item)) : Convert.ToString(item);
                foreach (var member in display.Skip(1))
                {
                    node.Cells.Add(new Cell(Convert.ToString(properties[member.Trim()]?.GetValue(item))));
                }
                parent.Add(node);
            }
            EndUpdate();
        }

        protected virtual void OnAfterCheck(AdvTreeCellEventArgs e)
        {
        }

        protected virtual void InvokeBeforeNodeInsert(eTreeAction action, Node node, Node parentNode)
        {
        }

        internal void BeforeInsert(eTreeAction action, Node node, Node parentNode)
        {
            InvokeBeforeNodeInsert(action, node, parentNode);
            if (node.CheckBoxVisible)
            {
                CheckBoxes = true;
            }
        }

        internal void RaiseAfterCheck(Node node)
        {
            // In this stub, AfterCheck is always reported with eTreeAction.Code, even for a click
            // on the box. DevComponents AdvTree reports Mouse or Keyboard for user actions.
            OnAfterCheck(new AdvTreeCellEventArgs(eTreeAction.Code, node.Cells[0]));
        }

        internal void ShowCheck(Node node)
        {
            _syncing = true;
            ((TreeNode)node).Checked = node.CheckState == CheckState.Checked;
            _syncing = false;
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (!_syncing && e.Node is Node node)
            {
                node.Checked = ((TreeNode)node).Checked;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (GetNodeAt(e.Location) is Node node)
            {
                NodeMouseDown?.Invoke(this, new TreeNodeMouseEventArgs(node, e.Button, e.X, e.Y));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (GetNodeAt(e.Location) is Node node)
            {
                NodeMouseUp?.Invoke(this, new TreeNodeMouseEventArgs(node, e.Button, e.X, e.Y));
            }
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            var args = new AdvTreeNodeCancelEventArgs(eTreeAction.Code, e.Node as Node);
            BeforeNodeSelect?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            var node = e.Node as Node;
            bool add = MultiSelect && (ModifierKeys & Keys.Control) == Keys.Control
                && (MultiSelectRule == eMultiSelectRule.AnyNode || _selected.All(n => n.Parent == node?.Parent));
            if (!add)
            {
                _selected.Clear();
            }
            if (node != null && !_selected.Contains(node))
            {
                _selected.Add(node);
            }
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private List<Node> AllNodes()
        {
            var all = new List<Node>();
            var stack = new Stack<Node>(Nodes.Reverse());
            while (stack.Count > 0)
            {
                var node = stack.Pop();
                all.Add(node);
                foreach (var child in node.Nodes.Reverse())
                {
                    stack.Push(child);
                }
            }
            return all;
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class DataColumnEventArgs : EventArgs
    {
        public DataColumnEventArgs(DevComponents.AdvTree.ColumnHeader columnHeader)
        {
            ColumnHeader = columnHeader;
        }

        public DevComponents.AdvTree.ColumnHeader ColumnHeader { get; private set; }
    }

    public delegate void DataColumnEventHandler(object sender, DataColumnEventArgs e);
}
