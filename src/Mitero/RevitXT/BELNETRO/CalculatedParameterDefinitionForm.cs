/*
 * Lets the user manage a list of calculated parameter definitions held by Controller.UiModels: a
 * tree on the left shows one node per model and the definition control on the right edits the
 * model of the selected node. Every editing action (duplicate, delete, move, import, reload, or a
 * value change in the editor) changes the controller's list first, then rebuilds the tree with
 * DisplayDefinitions, restores a selection with SetSelection and restores checkmarks with
 * CheckNodes, in that order. The tree node index is used as the index into UiModels, so the tree
 * must always mirror the list order. OK saves the settings and then runs Controller.Execute for
 * each checked node.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.Library.Extensions;
using Mitero.RevitXT.BELNETRO.Controllers;
using Mitero.RevitXT.BELNETRO.Forms;
using Mitero.RevitXT.BELNETRO.Models;
using Mitero.RevitXT.BELNETRO.Properties;
using Message = Mitero.Library.Messages;

#endregion

namespace Mitero.RevitXT.BELNETRO
{
    internal partial class CalculatedParameterDefinitionForm : Form
    {
        /// <summary>
        /// Helper wrapping the tree's inner view; DisplayDefinitions fills the tree through it.
        /// </summary>
        private RadTreeHelper _helper;
        private readonly ToolTip _toolTip = new ToolTip();
        /// <summary>
        /// Set while definition_ValueChanged rebuilds the tree, so the selection changes caused by
        /// that rebuild do not reload the editor that raised the change.
        /// </summary>
        private bool _updatingValue;

        /// <summary>
        /// Must be assigned before the form loads, because the Load handler and every button
        /// handler use it without a null check.
        /// </summary>
        public CalculatedParameterDefinitionController Controller { get; set; }

        public CalculatedParameterDefinitionForm()
        {
            // Display scaling is fixed before the controls are created and DPI scaling is applied
            // after, so the designer sizes get scaled.
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            ControlLocalizator.Localize(this);
            ControlLocalizator.Localize(definition);
            // The caption comes from the translated Tag, so the form's Tag must stay a string key.
            Text = Locale._T(Tag.ToString());
            GenerateTooltips();
            tree.TreeView.SetTheme();
            
            _helper = new RadTreeHelper(tree.TreeView);
            _helper.ShowCheckboxesWithoutSelection();

            tree.TreeView.SelectedNodeChanged += TreeView_SelectedNodeChanged;
            tree.TreeView.NodeCheckedChanged += TreeView_NodeCheckedChanged;
            definition.ValueChanged += definition_ValueChanged;
        }

        /// <summary>
        /// Removes the two tree handlers attached in the constructor; the definition handler is not
        /// removed here.
        /// </summary>
        private void CalculatedParameterDefinitionForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            tree.TreeView.SelectedNodeChanged -= TreeView_SelectedNodeChanged;
            tree.TreeView.NodeCheckedChanged -= TreeView_NodeCheckedChanged;
        }

        private void definition_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            _updatingValue = true;
            // The index is read before the rebuild, because DisplayDefinitions replaces the nodes
            // and SelectedNode.
            var index = tree.TreeView.SelectedNode.Index;
            DisplayDefinitions();
            SetSelection(index);
            CheckNodes();
            _updatingValue = false;
        }

        /// <summary>
        /// Copies a checkbox change into the model, so CheckNodes can restore it after the next
        /// rebuild.
        /// </summary>
        private void TreeView_NodeCheckedChanged(object sender, Telerik.WinControls.UI.TreeNodeCheckedEventArgs e)
        {
            if (e.Node.Value is UiCalculatedParameterDefinitionModel selectedDefinition)
            {
                selectedDefinition.Checked = e.Node.Checked;
            }
        }

        private void TreeView_SelectedNodeChanged(object sender, Telerik.WinControls.UI.RadTreeViewEventArgs e)
        {
            if (!_updatingValue)
            {
                DisplayProperties();
            }
        }

        private void CalculatedParameterDefinitionForm_Load(object sender, EventArgs e)
        {
            // The editor needs the controller before FillData.
            definition.Controller = Controller;
            definition.FillData();
            DisplayDefinitions();
            CheckNodes();
            chkRunCalculatedParameterOnDocumentChanged.Checked = Controller.GetRunCalculatedParameterOnDocumentChanged();
        }

        /// <summary>
        /// Steps run in order: store the flag, initialize logs, remember the selected index, save
        /// settings, then execute the checked definitions.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Controller.SetRunCalculatedParameterOnDocumentChanged(chkRunCalculatedParameterOnDocumentChanged.Checked);
            Controller.InitializeLogs();

            if (tree.TreeView.SelectedNode != null)
            {
                // Stored so that DisplayDefinitions reselects this node the next time the form
                // opens.
                Controller.UiSettingsModel.SelectedItem = tree.TreeView.SelectedNode.Index;
            }
            Controller.SaveSettings();

            // Only checked nodes run, not selected ones; nodes whose Value is not a model are
            // skipped.
            foreach (var item in tree.TreeView.CheckedNodes)
            {
                if (item.Value is UiCalculatedParameterDefinitionModel uiModel)
                {
                    Controller.Execute(uiModel);
                }
            }

            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            var index = tree.TreeView.SelectedNode.Index;
            // Refuses when the list has one rule or every rule is selected, so at least one rule
            // always remains.
            if (Controller.UiModels.Count == 1 || Controller.UiModels.Count == tree.TreeView.SelectedNodes.Count)
            {
                Message.ShowInfo(Locale._T("Last rule"), Locale._T("Can not delete last rule in the list."), null);
                return;
            }

            if (Message.ShowYesNo(Locale._T("Delete selected"), Locale._T("Do you really want to delete selected rules?")) == DialogResult.Yes)
            {
                // Removal runs from the last selected node to the first.
                for (var i = tree.TreeView.SelectedNodes.Count - 1; i >= 0; i--)
                {
                    Controller.RemoveModel(tree.TreeView.SelectedNodes[i].Value as UiCalculatedParameterDefinitionModel);
                }
                DisplayDefinitions();
                // The old index is clamped by SetSelection: with 5 rules, deleting the one at
                // index 4 leaves 4 nodes, so the last node (index 3) is selected.
                SetSelection(index);
                CheckNodes();
            }
        }

        private void btnDuplicate_Click(object sender, EventArgs e)
        {
            var index = tree.TreeView.SelectedNode.Index;
            var item = Controller.UiModels[index];
            if (item != null)
            {
                var clone = item.Clone() as UiCalculatedParameterDefinitionModel;
                // Numbering starts at 2 and rises until the name is unused: if "Wall 2" already
                // exists, the copy of "Wall" becomes "Wall 3".
                var number = 2;
                var newName = string.Format("{0} {1}", clone.Name, number.ToString());

                while (Controller.UiModels.Where(m => m.Name.IsEqualTo(newName)).Count() > 0)
                {
                    number++;
                    newName = string.Format("{0} {1}", clone.Name, number.ToString());
                }

                clone.Name = newName;
                Controller.AddOrUpdate(clone);
                DisplayDefinitions();
                // Selects the last node of the rebuilt tree.
                index = tree.TreeView.Nodes.Count - 1;
                SetSelection(index);
                CheckNodes();
            }
        }

        private void butMoveUp_Click(object sender, EventArgs e)
        {
            var index = tree.TreeView.SelectedNode.Index;
            // Moving works on one rule only; SwapItems returns the rule's new index, which is then
            // selected.
            if (tree.TreeView.SelectedNodes.Count == 1)
            {
                index = Controller.SwapItems(tree.TreeView.SelectedNode.Index, true);
                DisplayDefinitions();
                SetSelection(index);
                CheckNodes();
            }
            else
            {
                Message.ShowInfo("Info".Translate(), Locale._T("You can only move one rule at the time."), "OK", new WindowHandle(Handle));
            }
        }

        private void butMoveDown_Click(object sender, EventArgs e)
        {
            var index = tree.TreeView.SelectedNode.Index;
            if (tree.TreeView.SelectedNodes.Count == 1)
            {
                index = Controller.SwapItems(tree.TreeView.SelectedNode.Index, false);
                DisplayDefinitions();
                SetSelection(index);
                CheckNodes();
            }
            else
            {
                Message.ShowInfo("Info".Translate(), Locale._T("You can only move one rule at the time."), "OK", new WindowHandle(Handle));
            }
        }

        private void butImportDefinitions_Click(object sender, EventArgs e)
        {
            // The index of the current selection is kept so the same position is selected after
            // the imported definitions are displayed.
            var index = tree.TreeView.SelectedNode.Index;

            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = Locale._T("Import Calculated Parameter Definitions");
                dialog.DefaultExt = "json";
                dialog.Filter = Locale._T("Parameter Definition (*.json)|*.json");
                dialog.AddExtension = true;
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Controller.ImportDefinitions(dialog.FileName);
                    DisplayDefinitions();
                    SetSelection(index);
                    CheckNodes();
                }
            }
        }

        private void butReload_Click(object sender, EventArgs e)
        {
            var index = tree.TreeView.SelectedNode.Index;
            // Replaces the list with the controller's defaults; the old index is clamped by
            // SetSelection if the new list is shorter.
            Controller.LoadDefault();
            DisplayDefinitions();
            SetSelection(index);
            CheckNodes();
        }

        /// <summary>
        /// Rebuilds the tree from Controller.UiModels. Nodes are added in list order because
        /// DisplayProperties and btnDuplicate_Click read UiModels by node index.
        /// </summary>
        private void DisplayDefinitions()
        {
            // Refresh is deferred and updates are batched so the tree redraws once, after all
            // nodes are added.
            using (tree.TreeView.DeferRefresh())
            {
                tree.TreeView.BeginUpdate();
                _helper.Init();

                for (int i = 0, count = Controller.UiModels.Count; i < count; i++)
                {
                    var definition = Controller.UiModels[i];
                    _helper.AddNewNode(definition.Name, definition, false, false);
                }

                tree.TreeView.EndUpdate();
            }

            // Reselects the index saved in the settings only when it is in range; callers that
            // call SetSelection afterwards override this choice.
            if (tree.TreeView.Nodes.Count > Controller.UiSettingsModel.SelectedItem)
            {
                tree.TreeView.SelectedNode = tree.TreeView.Nodes[Controller.UiSettingsModel.SelectedItem];
            }
        }

        /// <summary>
        /// Points the editor at the model whose list index equals the selected node's index; does
        /// nothing when no node is selected.
        /// </summary>
        private void DisplayProperties()
        {
            if (tree.TreeView.SelectedNode == null)
            {
                return;
            }

            definition.Controller = Controller;
            definition.SelectedModel = Controller.UiModels[tree.TreeView.SelectedNode.Index];
            definition.DisplayProperties();
        }

        /// <summary>
        /// Only sets checkmarks for models flagged Checked; it never clears any.
        /// </summary>
        private void CheckNodes()
        {
            foreach (var item in tree.TreeView.Nodes)
            {
                if (item.Value != null && item.Value is UiCalculatedParameterDefinitionModel uiDefinition && uiDefinition.Checked)
                {
                    item.Checked = true;
                }
            }
        }

        /// <summary>
        /// An index at or past the end selects the last node, so a shrunken list still has a
        /// selection.
        /// </summary>
        private void SetSelection(int index)
        {
            if (tree.TreeView.Nodes.Count <= index)
            {
                tree.TreeView.SelectedNode = tree.TreeView.Nodes.Last();
            }
            else
            {
                tree.TreeView.SelectedNode = tree.TreeView.Nodes[index];
            }
        }

        private void GenerateTooltips()
        {
            // Delays are in milliseconds: a tip appears after 1 s, stays 5 s, and moving between
            // buttons reshows after 0.5 s.
            _toolTip.AutoPopDelay = 5000;
            _toolTip.InitialDelay = 1000;
            _toolTip.ReshowDelay = 500;
            _toolTip.ShowAlways = true;
            _toolTip.SetToolTip(btnDuplicate, Locale._T("Duplicate Rule"));
            _toolTip.SetToolTip(btnDelete, Locale._T("Delete Rules"));
            _toolTip.SetToolTip(butMoveUp, Locale._T("Move Rule Up"));
            _toolTip.SetToolTip(butMoveDown, Locale._T("Move Rule Down"));
            _toolTip.SetToolTip(butExportDefinitions, Locale._T("Export Rule Definitions"));
            _toolTip.SetToolTip(butImportDefinitions, Locale._T("Import Rule Definitions"));
            _toolTip.SetToolTip(butReload, Locale._T("Load Default Rule Definitions"));
        }

        /// <summary>
        /// Exports every definition; a cancelled dialog gives an empty name and nothing is written.
        /// </summary>
        private void ttsAll_Click(object sender, EventArgs e)
        {
            var fileName = GetFileName();
            if (!string.IsNullOrEmpty(fileName))
            {
                Controller.ExportDefinitions(fileName);
            }
        }

        /// <summary>
        /// Despite the menu text, collects the models of checked nodes, not selected ones, in tree
        /// order.
        /// </summary>
        private void ttsSelected_Click(object sender, EventArgs e)
        {
            var models = new List<UiCalculatedParameterDefinitionModel>();

            foreach (var item in tree.TreeView.Nodes)
            {
                if (item.Value is UiCalculatedParameterDefinitionModel uiDefinition && item.Checked)
                {
                    models.Add(uiDefinition);
                }
            }

            var fileName = GetFileName();
            if (!string.IsNullOrEmpty(fileName))
            {
                Controller.ExportDefinitions(fileName, models);
            }
        }

        /// <summary>
        /// Returns the chosen path, or an empty string when the dialog is cancelled; callers test
        /// for that.
        /// </summary>
        private string GetFileName()
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.Title = Locale._T("Save Calculated Parameter Definitions");
                dialog.DefaultExt = "json";
                dialog.Filter = Locale._T("Calculated Parameter Definition (*.json)|*.json");
                dialog.AddExtension = true;
                dialog.OverwritePrompt = true;
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return dialog.FileName;
                }
            }
            return string.Empty;
        }

        private void butExportDefinitions_Click(object sender, EventArgs e)
        {
            // Opens the All/Selected menu just below the button, because the point is given in the
            // button's coordinates.
            butExportDefinitions.ContextMenuStrip.Show(butExportDefinitions, new Point(0, butExportDefinitions.Height));
        }
    }
}
