/*
 * Drives the cleanup dialog. Loading and every filter text change rebuild the tree from the active
 * controller's filtered elements, and checking or unchecking a node toggles the Purge button.
 * Purge asks for confirmation before handing each checked room or line model to its controller.
 * Because btnOK carries DialogResult.OK, the _cancelClose flag is what keeps the form open when
 * the user answers No.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Mitero.RevitXT.Analysis;
using Mitero.Library;
using Mitero.Library.Extensions;
using Telerik.WinControls.UI;

namespace Mitero.RevitXT.Family
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public partial class CleanupForm
    {
        #region [Event Methods]
        private void LinkedSelectionForm_Load(object sender, EventArgs e)
        {
            FillData();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Set before the prompt so that a No answer leaves it true and FormClosing blocks the
            // close that the button's DialogResult would start.
            _cancelClose = true;

            if (Messages.ShowYesNo(Locale._T("Confirm Delete"), Locale._T("Do you really want to delete selected instances?")) == DialogResult.Yes)
            {
                foreach (var node in tree.TreeView.CheckedNodes)
                {
                    // Nodes without a Value are skipped, so only nodes backed by a model reach a
                    // controller.
                    if (node.Value != null)
                    {
                        if (Controller != null)
                        {
                            // The as cast yields null for values of another type, which are then
                            // skipped instead of throwing.
                            var r = node.Value as RoomData;
                            if (r != null) Controller.CheckedToSelected(r);
                        }
                        else
                        {
                            var l = node.Value as Models.LineCleanupModel;
                            if (l != null) LineController.CheckedToSelected(l);

                        }
                    }
                }
                // Cleared only after every checked item has been handed over, so the Close below
                // is allowed through.
                _cancelClose = false;
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Resets the flag so the close started by Cancel's DialogResult goes through, even
            // after a declined Purge left it true.
            _cancelClose = false;
        }

        private void CleanupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = _cancelClose;
        }

        private void TextBoxFilter_TextChanged(object sender, EventArgs e)
        {
            FilterData();
        }

        private void TreeView_NodeCheckedChanged(object sender, TreeNodeCheckedEventArgs e)
        {
            // Purge is enabled only while at least one node is checked; the designer starts it
            // disabled.
            btnOK.Enabled = tree.TreeView.CheckedNodes.Count > 0;
        }

        private void FillData()
        {
            FilterData();
        }
        #endregion

        private void FilterData()
        {
            // The same text feeds whichever controller is active; that controller recomputes
            // FilteredElements and the tree is rebuilt from scratch.
            var filter = tree.TextBoxFilter.Text;
            // One of Controller or LineController must be set before loading; when Controller is set,
            // it is always the one used.
            if (Controller != null)
            {


                Controller.FilterData(filter);

                using (tree.TreeView.DeferRefresh())
                {
                    tree.TreeView.BeginUpdate();

                    _helper.Init();
                    // For area objects, AreaType is passed as one more argument after Reference
                    // and Level.
                    var hasLevel = Controller.IsAreaObject();
                    int countUpperBound = Controller.FilteredElements.Count;
                    for (int i = 0; i < countUpperBound; i++)
                    {
                        var model = Controller.FilteredElements[i];
                        if (hasLevel)
                        {
                            _helper.AddNewNode(model.Description, model, true, false, model.Reference, model.Level, model.AreaType);
                        }
                        else
                        {
                            _helper.AddNewNode(model.Description, model, true, false, model.Reference, model.Level);
                        }
                    }
                    _helper.SortAndUpdateCount();
                    tree.TreeView.EndUpdate();
                }
            }
            else
            {

                LineController.FilterData(filter);

                using (tree.TreeView.DeferRefresh())
                {
                    tree.TreeView.BeginUpdate();

                    _helper.Init();
                    int countUpperBound = LineController.FilteredElements.Count;
                    for (int i = 0; i < countUpperBound; i++)
                    {
                        var model = LineController.FilteredElements[i];
                        // Lines with a non-empty Group pass it as an extra argument; the rest are
                        // added with the name and model only.
                        if (model.Group.IsNotEmpty())
                        {
                            _helper.AddNewNode(model.Name, model, true, false, model.Group);
                        }
                        else
                        {
                            _helper.AddNewNode(model.Name, model, true, false);
                        }
                    }
                    _helper.SortAndUpdateCount();
                    tree.TreeView.EndUpdate();
                }
            }
        }

        private void CleanupForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaches the handlers wired in the constructor so the tree toolbar no longer calls
            // into this closed form.
            tree.TextBoxFilter.TextChanged -= TextBoxFilter_TextChanged;
            tree.TreeView.NodeCheckedChanged -= TreeView_NodeCheckedChanged;
        }
    }
}
