/*
 * Builds a folder hierarchy of nodes in a Telerik RadTreeView and keeps it in step with counts and
 * checks. Each added item has a group path, and the missing folder nodes along that path are
 * created and remembered by their joined path, with a count that grows by one for every item
 * placed at or below that folder. Calling Init clears the tree and these maps, and it has to come
 * before a rebuild. After items are added, SortAndUpdateCount or UpdateCount writes each folder's
 * count into its text. Separate Show/Hide methods set the tree's check box and selection modes. In
 * single-check mode a handler unchecks every other node, and a right click toggles a node's check
 * in all modes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Mitero.Library.Components
{
    public class RadTreeHelper : IDisposable
    {
        /// <summary>
        /// The tree whose events this object subscribes to. Dispose removes those subscriptions
        /// again.
        /// </summary>
        private RadTreeView _tree;
        /// <summary>
        /// Set while a right click is toggling a node's check, so that any click raised during that
        /// change is ignored instead of toggling again.
        /// </summary>
        private bool _busy;
        /// <summary>
        /// Maps each joined folder path, such as "A/B", to the child collection of its folder node.
        /// This lets later items with the same group path reuse the folder instead of creating a
        /// second one.
        /// </summary>
        private Dictionary<string, RadTreeNodeCollection> _folders = new Dictionary<string, RadTreeNodeCollection>();
        /// <summary>
        /// Counts, for each folder path, how many AddNewNode calls passed through that folder.
        /// Every added item below a folder counts, including items in deeper subfolders.
        /// </summary>
        private Dictionary<string, int> _folderCount = new Dictionary<string, int>();
        /// <summary>
        /// Holds only folder nodes, in the order they were created. Leaf items are not stored here,
        /// so they never get a count in their text.
        /// </summary>
        private List<RadTreeNode> _nodes = new List<RadTreeNode>();
        private bool _multiCheck = true;

        public RadTreeHelper(RadTreeView tree2)
        {
            _tree = tree2;
            // A right click on a node toggles its check box, whichever check mode has been set.
            _tree.NodeMouseClick += new RadTreeView.TreeViewEventHandler(_tree_NodeMouseClick);
            _tree.ShowLines = true;
            _tree.ShowRootLines = true;
            // The separator is used both for the tree's own paths and for building the keys of
            // _folders, and GetTagPath rebuilds those keys with it. It therefore has to stay the
            // same once nodes have been added.
            _tree.PathSeparator = "/";
            _tree.EnableKineticScrolling = true;
        }

        private void _tree_NodeMouseClick(object sender, RadTreeViewEventArgs e)
        {
            if (_busy)
                return;
            if (e is RadTreeViewMouseEventArgs)
            {
                var ee = e as RadTreeViewMouseEventArgs;
                if (ee.OriginalEventArgs.Button == MouseButtons.Right)
                {
                    _busy = true;
                    using (_tree.DeferRefresh())
                    {
                        _tree.BeginUpdate();
                        e.Node.Checked = !e.Node.Checked;
                    }
                    _tree.EndUpdate();
                    _busy = false;
                }
            }
        }

        public void Dispose()
        {
            _tree.NodeMouseClick -= _tree_NodeMouseClick;
            // Removes both handlers, including the single-check handler that is only attached in
            // single-check mode.
            _tree.NodeCheckedChanged -= _tree_NodeCheckedChanged;
        }

        /// <summary>
        /// Unlike the other Show methods, this one leaves _multiCheck and the single-check handler
        /// as they are. A single-check mode set earlier therefore stays in force.
        /// </summary>
        public void ShowCheckboxesWithoutSelection()
        {
            _tree.CheckBoxes = true;
            _tree.TriStateMode = true;
            _tree.AutoCheckChildNodes = true;
            _tree.MultiSelect = false;
            _tree.HotTracking = false;
            _tree.FullRowSelect = false;
            _tree.HideSelection = false;
        }

        public void ShowCheckboxesWithSelection()
        {
            ShowCheckboxesInternal(false, true);
        }

        public void ShowCheckboxesWithSelectionSingleCheck()
        {
            ShowCheckboxesInternal(false, false);
        }

        public void ShowCheckboxesWithMultiSelection()
        {
            ShowCheckboxesInternal(true, true);
        }

        private void ShowCheckboxesInternal(bool multiSelect, bool multiCheck)
        {
            _tree.CheckBoxes = true;
            _tree.TriStateMode = true;
            _tree.AutoCheckChildNodes = true;
            _tree.MultiSelect = multiSelect;
            _tree.HotTracking = true;
            _tree.FullRowSelect = true;
            _tree.HideSelection = false;
            _tree.KeyboardSearchEnabled = true;
            _multiCheck = multiCheck;
            // The handler is always detached first, so calling this method repeatedly never
            // attaches it twice. It is then attached again only when one checked node at a time is
            // wanted.
            _tree.NodeCheckedChanged -= _tree_NodeCheckedChanged;
            if (!_multiCheck)
            {
                _tree.NodeCheckedChanged += new TreeNodeCheckedEventHandler(_tree_NodeCheckedChanged);
            }
        }

        /// <summary>
        /// Runs only in single-check mode. Each node it unchecks raises this event again, but with
        /// Checked false, so those nested calls do nothing.
        /// </summary>
        private void _tree_NodeCheckedChanged(object sender, Telerik.WinControls.UI.TreeNodeCheckedEventArgs e)
        {
            if (e.Node.Checked == true)
            {
                foreach (RadTreeNode nd in _tree.CheckedNodes)
                {
                    if (nd != e.Node)
                    {
                        nd.Checked = false;
                    }
                }
            }
        }

        public void HideCheckboxesWithSelection()
        {
            HideCheckboxesInternal(false);
        }

        public void HideCheckboxesWithMultiSelection()
        {
            HideCheckboxesInternal(true);
        }

        private void HideCheckboxesInternal(bool multiSelect)
        {
            _tree.CheckBoxes = false;
            _tree.MultiSelect = multiSelect;
            _tree.HotTracking = true;
            _tree.FullRowSelect = true;
            _tree.HideSelection = false;
            _tree.KeyboardSearchEnabled = true;
        }

        public void Init()
        {
            // Replaces the maps instead of clearing them. This drops every reference to folder
            // collections that were removed together with the old nodes.
            _tree.Nodes.Clear();
            _folders = new Dictionary<string, RadTreeNodeCollection>();
            _folderCount = new Dictionary<string, int>();
            _nodes = new List<RadTreeNode>();
        }

        public void SortAndUpdateCount(bool countLastLevelOnly = false)
        {
            SortNodesInternal();
            UpdateCountInternal(_nodes, countLastLevelOnly);
        }

        public void CollapseNodes()
        {
            _tree.CollapseAll();
        }

        public void UpdateSortNodes()
        {
            using (_tree.DeferRefresh())
            {
                _tree.BeginUpdate();
                SortNodesInternal();
                _tree.EndUpdate();
            }
        }

        public void UpdateCount(bool countLastLevelOnly = false)
        {
            using (_tree.DeferRefresh())
            {
                _tree.BeginUpdate();
                UpdateCountInternal(_nodes, countLastLevelOnly);
                _tree.EndUpdate();
            }
        }

        internal void AddNewNode(string name, object value, bool expanded, bool isChecked, params string[] group)
        {
            // For example, with group "A","B" the key is "A/B". If no group is given, the item
            // goes directly into the tree's root nodes.
            var path = string.Join(_tree.PathSeparator, group);
            var parent = AddOrGetParent(expanded, isChecked, path, group);
            var node = new RadTreeNode(name)
            {
                Value = value,
                Expanded = expanded,
                Tag = name
            };
            // The check state is only applied when check boxes are already on, so a Show method
            // has to be called before items are added for isChecked to take effect.
            if (_tree.CheckBoxes)
            {
                node.Checked = isChecked;
            }
            parent.Add(node);
        }

        private RadTreeNodeCollection AddOrGetParent(bool expanded, bool isChecked, string originalPath, string[] group)
        {
            var parent = _tree.Nodes;
            // Walks each prefix of the group path. With "A","B" it looks up "A" and then "A/B",
            // raising the count of folders that already exist and creating those that do not. The
            // expanded and checked state of a folder comes from the item that first creates it.
            for (int i = 0; i < group.Length; i++)
            {
                string path = string.Join(_tree.PathSeparator, group.Take(i + 1));
                if (_folders.ContainsKey(path))
                {
                    parent = _folders[path];
                    _folderCount[path]++;
                }
                else
                {
                    var newNode = new RadTreeNode(group[i])
                    {
                        Expanded = expanded,
                        Tag = group[i]
                    };
                    if (_tree.CheckBoxes)
                    {
                        newNode.Checked = isChecked;
                    }
                    _folders.Add(path, newNode.Nodes);
                    _folderCount.Add(path, 1);
                    _nodes.Add(newNode);
                    parent.Add(newNode);
                    parent = newNode.Nodes;
                }
            }
            return parent;
        }

        private void SortNodesInternal()
        {
            _tree.SortOrder = SortOrder.Ascending;
        }

        private void UpdateCountInternal(List<RadTreeNode> nodes, bool countLastLevelOnly)
        {
            for (int i = nodes.Count - 1; i >= 0; i--)
            {
                var node = nodes[i];
                var path = GetTagPath(node);
                if (_folderCount.ContainsKey(path))
                {
                    // The count is written into Text, while Tag keeps the bare folder name. This
                    // means both the path lookup and any repeated call still work, and give "A
                    // (3)" instead of "A (3) (3)".
                    node.Text = $"{node.Tag} ({_folderCount[path]})";
                }
            }
        }

        /// <summary>
        /// Rebuilds a folder's _folders key from the Tag of the node and each of its parents. For a
        /// folder B under A this gives "A/B".
        /// </summary>
        private string GetTagPath(RadTreeNode node)
        {
            var path = Convert.ToString(node.Tag);
            for (var p = node.Parent; p != null; p = p.Parent)
            {
                path = Convert.ToString(p.Tag) + _tree.PathSeparator + path;
            }
            return path;
        }
    }
}
