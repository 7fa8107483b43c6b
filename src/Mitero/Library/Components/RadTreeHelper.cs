/*
 * Wraps a RadTreeView so callers can fill it with items grouped into nested folders, switch its
 * check-box and selection modes, and label each folder with the number of items added below it.
 * Call Init first, then a Show or Hide method, then AddNewNode once per item, and finally
 * SortAndUpdateCount or UpdateCount. AddNewNode sets Checked only when check boxes are already on,
 * which is why the mode comes before the items. AddOrGetParent fills _folders, _folderCount and
 * _nodes together, and the count pass reads them. A right-click toggles a node's check, and in the
 * single-check mode checking one node unchecks all others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitero;
using Mitero.Library.Extensions;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Mitero.Library.Components {
    /// <summary>Helper to make user selection from RadTreeView node that groups objects by class</summary>
    public class RadTreeHelper : IDisposable {
        private RadTreeView _tree;
        /// <summary>
        /// Set while the right-click handler flips a check, so the handler does nothing if it is
        /// entered again before it finishes.
        /// </summary>
        private bool _busy = false;
        /// <summary>
        /// The key is the folder path joined with the tree's PathSeparator, e.g. "Walls/Basic" for
        /// group {"Walls", "Basic"}. The value is that folder's child collection, so later items
        /// reuse the folder instead of creating a twin.
        /// </summary>
        private Dictionary<string, RadTreeNodeCollection> _folders = new Dictionary<string, RadTreeNodeCollection>();
        /// <summary>
        /// Number of items added at or below each folder path: it starts at 1 when the folder is
        /// created and rises by one each time another item passes through it.
        /// </summary>
        private Dictionary<string, int> _folderCount = new Dictionary<string, int>();
        private List<RadTreeNode> _nodes = new List<RadTreeNode>();
        /// <summary>
        /// Set false by ShowCheckboxesWithSelectionSingleCheck and true by the other two
        /// Show...Selection modes; while false, NodeCheckedChanged keeps one node checked and
        /// Dispose detaches that handler.
        /// </summary>
        private bool _multiCheck = true;
        public RadTreeHelper(RadTreeView tree) {
            _tree = tree;
            _tree.NodeMouseClick += _tree_NodeMouseClick;
            _tree.ShowLines = true;
            _tree.ShowRootLines = true;
            // The slash must stay consistent: _folders keys are built with PathSeparator and
            // UpdateCountInternal looks them up by the path of the folders' Tags.
            _tree.PathSeparator = "/";
            _tree.EnableKineticScrolling = true;
        }

        private void _tree_NodeMouseClick(object sender, RadTreeViewEventArgs e) {
            if (_busy) return;
            RadTreeViewMouseEventArgs me = e as RadTreeViewMouseEventArgs;
            if (me != null && me.OriginalEventArgs.Button == System.Windows.Forms.MouseButtons.Right) {
                _busy = true;
                // Repainting is held while the check changes, which with AutoCheckChildNodes can
                // spread to child nodes.
                using (_tree.DeferRefresh()) {
                    _tree.BeginUpdate();
                    e.Node.Checked = !e.Node.Checked;
                }
                _tree.EndUpdate();
                _busy = false;
            }
        }

        public void Dispose() {
            _tree.NodeMouseClick -= _tree_NodeMouseClick;
            if (_multiCheck == false) {
                _tree.NodeCheckedChanged -= _tree_NodeCheckedChanged;
            }
        }
        public void ShowCheckboxesWithoutSelection() {
            _tree.CheckBoxes = true;
            _tree.TriStateMode = true;
            _tree.AutoCheckChildNodes = true;
            _tree.MultiSelect = false;
            _tree.HotTracking = false;
            _tree.FullRowSelect = false;
            _tree.HideSelection = false;
        }
        public void ShowCheckboxesWithSelection() {
            ShowCheckboxesInternal(false, true);
        }
        public void ShowCheckboxesWithSelectionSingleCheck() {
            ShowCheckboxesInternal(false, false);
        }
        public void ShowCheckboxesWithMultiSelection() {
            ShowCheckboxesInternal(true, true);
        }
        /// <summary>
        /// Shared setup for the three selection modes; multiCheck false attaches the handler that
        /// allows at most one checked node.
        /// </summary>
        private void ShowCheckboxesInternal(bool multiSelect, bool multiCheck) {
            _tree.CheckBoxes = true;
            _tree.TriStateMode = true;
            _tree.AutoCheckChildNodes = true;
            _tree.MultiSelect = multiSelect;
            _tree.HotTracking = true;
            _tree.FullRowSelect = true;
            _tree.HideSelection = false;
            _tree.KeyboardSearchEnabled = true;
            _multiCheck = multiCheck;
            _tree.NodeCheckedChanged -= _tree_NodeCheckedChanged;
            if (_multiCheck == false) {
                _tree.NodeCheckedChanged += _tree_NodeCheckedChanged;
            }
        }

        /// <summary>
        /// Unchecking the other nodes raises this event again, but with Checked false, so the loop
        /// goes no deeper.
        /// </summary>
        private void _tree_NodeCheckedChanged(object sender, TreeNodeCheckedEventArgs e) {
            if (e.Node.Checked) {
                foreach (var n in _tree.CheckedNodes) {
                    if (n != e.Node) n.Checked = false;
                }
            }
        }

        public void HideCheckboxesWithSelection() {
            HideCheckboxesInternal(false);
        }
        public void HideCheckboxesWithMultiSelection() {
            HideCheckboxesInternal(true);
        }
        private void HideCheckboxesInternal(bool multiSelect) {
            _tree.CheckBoxes = false;
            _tree.MultiSelect = multiSelect;
            _tree.HotTracking = true;
            _tree.FullRowSelect = true;
            _tree.HideSelection = false;
            _tree.KeyboardSearchEnabled = true;
        }

        /// <summary>
        /// Needed before refilling: without the new dictionaries, items would be attached to folder
        /// collections of removed nodes and counts would keep growing.
        /// </summary>
        public void Init() {
            _tree.Nodes.Clear();
            _folders = new Dictionary<string, RadTreeNodeCollection>();
            _folderCount = new Dictionary<string, int>();
            _nodes = new List<RadTreeNode>();
        }

        public void SortAndUpdateCount(bool countLastLevelOnly = false) {
            SortNodesInternal();
            UpdateCountInternal(_nodes, countLastLevelOnly);
        }

        public void CollapseNodes() {
            _tree.CollapseAll();
        }
        public void UpdateSortNodes() {
            using (_tree.DeferRefresh()) {
                _tree.BeginUpdate();
                SortNodesInternal();
                _tree.EndUpdate();
            }
        }
        public void UpdateCount(bool countLastLevelOnly = false) {
            using (_tree.DeferRefresh()) {
                _tree.BeginUpdate();
                UpdateCountInternal(_nodes, countLastLevelOnly);
                _tree.EndUpdate();
            }
        }
        /// <summary>Uses Tag property to save object's Name</summary>
        /// <param name="group">Will be (or is) split by tree.PathSeperator, ie normally by '/'</param>
        internal void AddNewNode(string name, object value, bool expanded, bool isChecked, params string[] group) {
            var grpName = string.Join(_tree.PathSeparator, group);
            // With an empty group the folder loop does nothing and the item goes straight into the
            // tree's root nodes.
            RadTreeNodeCollection nodes = AddOrGetParent(expanded, isChecked, grpName, group);

            // Tag keeps the plain name while Value carries the caller's object; isChecked is
            // applied only if check boxes are already enabled.
            RadTreeNode newNode = new RadTreeNode(name) { Value = value, Expanded = expanded, Tag = name };
            if (_tree.CheckBoxes) {
                newNode.Checked = isChecked;
            }
            nodes.Add(newNode);
        }

        /// <summary>
        /// Walks group one level at a time over prefix paths, e.g. {"A","B","C"} gives "A", "A/B",
        /// "A/B/C". An existing prefix is reused and counted; a missing one gets a new folder whose
        /// expanded and checked state come from the current item and do not change for later items.
        /// Returns the deepest folder's child collection.
        /// </summary>
        private RadTreeNodeCollection AddOrGetParent(bool expanded, bool isChecked, string originalPath, string[] group) {
            RadTreeNodeCollection nodes = _tree.Nodes;
            for (int i = 0; i < group.Length; i++) {
                var path = string.Join(_tree.PathSeparator, group.Take(i + 1));
                if (_folders.ContainsKey(path)) {
                    nodes = _folders[path]; //continue inside parent nodes
                    _folderCount[path]++;
                } else {
                    RadTreeNode folder = new RadTreeNode(group[i]) { Expanded = expanded, Tag = group[i] };
                    if (_tree.CheckBoxes) { //build check
                        folder.Checked = isChecked;
                    }
                    _folders.Add(path, folder.Nodes);
                    _folderCount.Add(path, 1);
                    _nodes.Add(folder);
                    nodes.Add(folder);
                    nodes = folder.Nodes; //continue with search
                }
            }
            return nodes;
        }

        private void SortNodesInternal() {
            _tree.SortOrder = System.Windows.Forms.SortOrder.Ascending;
        }
        /// <summary>Used _nodes because it is easyer to handle with added number</summary>
        private void UpdateCountInternal(List<RadTreeNode> nodes, bool countLastLevelOnly) {
            // The lookup path is built from the Tags, the plain folder names, and not from the
            // texts, which already carry the counts after a first pass.
            for (int i = nodes.Count - 1; i >= 0; i--) {
                var node = nodes[i];
                var path = GetTagPath(node);
                if (_folderCount.ContainsKey(path)) {
                    // Uses Tag, the plain folder name, so e.g. "Walls" with three items becomes
                    // "Walls (3)".
                    node.Text = $"{node.Tag} ({_folderCount[path]})";
                }
            }
        }

        private string GetTagPath(RadTreeNode node) {
            var path = Convert.ToString(node.Tag);
            for (var p = node.Parent; p != null; p = p.Parent) {
                path = Convert.ToString(p.Tag) + _tree.PathSeparator + path;
            }
            return path;
        }
    }
}
