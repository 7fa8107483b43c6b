/*
 * Tests the shared tree helper, tree filter, grid localization, tree toolbar and log form, with no
 * Revit model. Most tree tests build the same four-item tree in folders through Fill, then walk it
 * with Find by tag or flatten it with All. Items are tagged with the names given to AddNewNode and
 * folders with their folder names, so Find reaches folders as well as items. The log and toolbar
 * tests show their control on a form and pump messages before reading it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Mitero.Library;
using Mitero.Library.Components;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    public class ComponentsTests
    {
        /// <summary>A tree whose node clicks the test can make, as a mouse click does.</summary>
        private class ClickableTree : RadTreeView
        {
            /// <summary>
            /// OnNodeMouseClick is protected on RadTreeView, so this subclass exposes it. The
            /// arguments describe one click at 0,0 with the chosen button.
            /// </summary>
            public void ClickNode(RadTreeNode node, MouseButtons button)
            {
                OnNodeMouseClick(new TreeNodeMouseClickEventArgs(node, button, 1, 0, 0));
            }
        }

        /// <summary>
        /// Depth-first search by tag, where each node is tested before its children and its later
        /// siblings. The first match in tree order wins, and null means no node has that tag. The
        /// cast throws if a tag is not a string.
        /// </summary>
        private static RadTreeNode Find(RadTreeNodeCollection nodes, string tag)
        {
            foreach (var node in nodes)
            {
                if ((string)node.Tag == tag)
                {
                    return node;
                }
                var found = Find(node.Nodes, tag);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static RadTreeHelper Fill(RadTreeView tree)
        {
            var helper = new RadTreeHelper(tree);
            helper.Init();
            helper.ShowCheckboxesWithoutSelection();
            // Wall 2 is added before Wall 1, so the order checked later comes from the sort.
            // Curtain sits straight in Walls and Door in Doors. SortAndUpdateCount orders each
            // level and labels each folder with its item count: Walls 3 (Wall 1, Wall 2, Curtain),
            // Basic 2, Doors 1.
            helper.AddNewNode("Wall 2", "w2", false, false, "Walls", "Basic");
            helper.AddNewNode("Wall 1", "w1", false, false, "Walls", "Basic");
            helper.AddNewNode("Curtain", "c", false, false, "Walls");
            helper.AddNewNode("Door", "d", false, false, "Doors");
            helper.SortAndUpdateCount();
            return helper;
        }

        [Fact]
        public void TreeHelperGroupsItemsInFoldersLabelledWithTheirCountAndSortsThem()
        {
            var tree = new RadTreeView();
            Fill(tree);

            Assert.Equal(new[] { "Doors (1)", "Walls (3)" }, tree.Nodes.Select(n => n.Text));
            var walls = tree.Nodes[1];
            Assert.Equal(new[] { "Basic (2)", "Curtain" }, walls.Nodes.Select(n => n.Text));
            Assert.Equal(new[] { "Wall 1", "Wall 2" }, walls.Nodes[0].Nodes.Select(n => n.Text));
            Assert.Equal("w1", walls.Nodes[0].Nodes[0].Value);
        }

        [Fact]
        public void TreeHelperChecksANewItemOnlyWhenCheckBoxesAreShown()
        {
            var tree = new RadTreeView();
            var helper = new RadTreeHelper(tree);
            helper.HideCheckboxesWithSelection();
            // Both nodes are added with the same arguments, but under different checkbox modes.
            // Only the one added while checkboxes show is checked.
            helper.AddNewNode("Hidden", 1, false, true, "A");
            helper.ShowCheckboxesWithSelection();
            helper.AddNewNode("Shown", 2, false, true, "B");

            Assert.False(Find(tree.Nodes, "Hidden").Checked);
            Assert.True(Find(tree.Nodes, "Shown").Checked);
        }

        [Fact]
        public void TreeHelperCheckSpreadsToTheItemsAndMarksThePartlyCheckedFolder()
        {
            var tree = new RadTreeView();
            Fill(tree);
            var walls = Find(tree.Nodes, "Walls");

            // Checking Walls checks every item below it. Unchecking Wall 2 leaves Basic with one
            // of two items and Walls with two of three, so both folders turn Indeterminate.
            // CheckedNodes then lists only Wall 1 and Curtain, in tree order.
            walls.Checked = true;
            Assert.True(Find(tree.Nodes, "Wall 1").Checked && Find(tree.Nodes, "Curtain").Checked);

            Find(tree.Nodes, "Wall 2").Checked = false;
            Assert.Equal(ToggleState.Indeterminate, Find(tree.Nodes, "Basic").CheckState);
            Assert.Equal(ToggleState.Indeterminate, walls.CheckState);
            Assert.Equal(new[] { "Wall 1", "Curtain" }, tree.CheckedNodes.Select(n => (string)n.Tag));
        }

        [Fact]
        public void TreeHelperSingleCheckModeKeepsOneItemChecked()
        {
            var tree = new RadTreeView();
            var helper = new RadTreeHelper(tree);
            helper.ShowCheckboxesWithSelectionSingleCheck();
            helper.AddNewNode("A", 1, false, false);
            helper.AddNewNode("B", 2, false, false);
            helper.AddNewNode("C", 3, false, false);

            // Checking B clears A, so only one item stays checked.
            Find(tree.Nodes, "A").Checked = true;
            Find(tree.Nodes, "B").Checked = true;

            Assert.Equal(new[] { "B" }, tree.CheckedNodes.Select(n => (string)n.Tag));
        }

        [Fact]
        public void TreeHelperRightClickTogglesTheCheckAndLeftClickDoesNot()
        {
            var tree = new ClickableTree();
            var helper = new RadTreeHelper(tree);
            helper.ShowCheckboxesWithSelection();
            helper.AddNewNode("A", 1, false, false);
            var node = tree.Nodes[0];

            // A left click leaves the check alone, and each right click flips it, off to on and
            // back.
            tree.ClickNode(node, MouseButtons.Left);
            Assert.False(node.Checked);
            tree.ClickNode(node, MouseButtons.Right);
            Assert.True(node.Checked);
            tree.ClickNode(node, MouseButtons.Right);
            Assert.False(node.Checked);
        }

        [Fact]
        public void TreeFilterKeepsTheMatchingItemsWithTheirFoldersAndBringsTheRestBack()
        {
            var tree = new RadTreeView();
            Fill(tree);

            // Matching ignores case, since wall 1 finds Wall 1. Folders holding a match stay with
            // their counts unchanged, while Doors and Wall 2 drop out. An empty filter brings
            // every node back in its sorted place.
            tree.Filter = "wall 1";
            Assert.Equal(new[] { "Walls (3)" }, tree.Nodes.Select(n => n.Text));
            Assert.Equal(new[] { "Wall 1" }, Find(tree.Nodes, "Basic").Nodes.Select(n => n.Text));

            tree.Filter = "";
            Assert.Equal(new[] { "Doors (1)", "Walls (3)" }, tree.Nodes.Select(n => n.Text));
            Assert.Equal(new[] { "Wall 1", "Wall 2" }, Find(tree.Nodes, "Basic").Nodes.Select(n => n.Text));
        }

        [Fact]
        public void GridLocalizationGivesTheEnglishTextOfEachKnownIdAndTheDefaultTextForOthers()
        {
            var localization = new RadGridLocalization();

            // Each known id maps to a fixed English text. The id with a trailing colon is known,
            // but the same words without the colon are not, so they fall back to Telerik's default
            // provider.
            Assert.Equal("Equals", localization.GetLocalizedString("FilterFunctionEqualTo"));
            Assert.Equal("Equal", localization.GetLocalizedString("FilterOperatorEqualTo"));
            Assert.Equal("Selected dates", localization.GetLocalizedString("Filter by specific dates:"));
            Assert.Equal("Formatting condition", localization.GetLocalizedString("Condition"));
            Assert.Equal("No data to display", localization.GetLocalizedString("NoDataText"));
            Assert.Equal(new Telerik.WinControls.UI.Localization.RadGridLocalizationProvider().GetLocalizedString("Filter by specific dates"), localization.GetLocalizedString("Filter by specific dates"));
        }

        private static TreeViewToolbar2 Toolbar()
        {
            var toolbar = new TreeViewToolbar2();
            Fill(toolbar.TreeView);
            return toolbar;
        }

        private static IEnumerable<RadTreeNode> All(RadTreeNodeCollection nodes)
        {
            // Flattens the tree in pre-order, putting each node before its descendants.
            return nodes.SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        [Fact]
        public void ToolbarChecksAndUnchecksAllNodes()
        {
            var toolbar = Toolbar();

            toolbar.Mitero_CheckAllNodes();
            Assert.All(All(toolbar.TreeView.Nodes), n => Assert.True(n.Checked));
            toolbar.Mitero_UncheckNodes();
            // Off is checked rather than Checked being false, so an Indeterminate folder would
            // also fail.
            Assert.All(All(toolbar.TreeView.Nodes), n => Assert.Equal(ToggleState.Off, n.CheckState));
        }

        [Fact]
        public void ToolbarInvertFlipsEveryItem()
        {
            var toolbar = Toolbar();
            Find(toolbar.TreeView.Nodes, "Wall 1").Checked = true;

            // From Wall 1 alone, inverting unchecks it and checks Wall 2, Curtain and Door. Doors
            // then has its only item checked and is listed. Basic and Walls are only partly
            // checked and are not.
            toolbar.ButtonInvert.PerformClick();

            Assert.Equal(new[] { "Doors", "Door", "Wall 2", "Curtain" }, toolbar.TreeView.CheckedNodes.Select(n => (string)n.Tag));
        }

        [Fact]
        public void ToolbarExpandsAndCollapsesAllAndReplaysTheLastChoice()
        {
            var toolbar = Toolbar();
            // Only nodes with children can expand, so the checks run over the three folders.
            var nodes = All(toolbar.TreeView.Nodes).Where(n => n.Nodes.Count > 0).ToList();

            toolbar.ButtonExpandAll.PerformClick();
            Assert.All(nodes, n => Assert.True(n.Expanded));
            toolbar.TreeView.CollapseAll();
            // ExpandNodes repeats the last button choice, not the tree's current state. After
            // Expand All it re-expands a tree collapsed directly, and after Collapse All it
            // collapses a tree expanded with ExpandAll.
            toolbar.ExpandNodes();
            Assert.All(nodes, n => Assert.True(n.Expanded));

            toolbar.ButtonCollapseAll.PerformClick();
            Assert.All(nodes, n => Assert.False(n.Expanded));
            toolbar.ExpandAll();
            toolbar.ExpandNodes();
            Assert.All(nodes, n => Assert.False(n.Expanded));
        }

        [Fact]
        public void LogFormOpensWithItsGridShowingTheLogs()
        {
            var logs = new List<LogModel> { new LogModel("a", LogLevel.Information), new LogModel("b", LogLevel.Error), new LogModel("c", LogLevel.Warning) };
            var form = new LogForm();
            form.SetLogs(logs);
            form.Show();
            // DoEvents runs the pending window messages so the form has finished showing before
            // its grid is read.
            Application.DoEvents();

            var grid = form.Controls.OfType<RadGridView>().Single();
            Assert.Equal(logs, grid.Rows.Select(r => r.DataBoundItem));
            Assert.Equal(new[] { "Message", "MessageLevel", "FileName", "FailingElementId" }, grid.Columns.Select(c => c.FieldName));
            Assert.Equal(2, form.Controls.OfType<Button>().Count());
            form.Close();
        }

        [Fact]
        public void ToolbarOpensWithItsButtonsImagesAndTree()
        {
            var form = new Form();
            var toolbar = Toolbar();
            toolbar.Dock = DockStyle.Fill;
            form.Controls.Add(toolbar);
            form.Show();
            Application.DoEvents();

            // Fifteen strip items are expected once the toolbar has been shown.
            Assert.Equal(15, toolbar.ToolStrip.Items.Count);
            Assert.NotNull(toolbar.ButtonCheckAll.Image);
            Assert.True(toolbar.TreeView.Visible);
            form.Close();
        }
    }
}
