/*
 * Fills the preset tree from Controller.UiModel.Presets when the form loads, so Controller must be
 * set before the form is shown. On OK, it appends the text of every checked node to Selected and
 * then closes.
 */
using System;
using Mitero.RevitXT.Family.Models;
using Telerik.WinControls.UI;

namespace Mitero.RevitXT.Family
{
    internal partial class BIMQLPresetsForm
    {
        #region Event handlers
        private void Form_Load(object sender, EventArgs e)
        {
            // Deferring the refresh and batching the updates redraws the tree once, after all
            // nodes are added, rather than once per node.
            using (tree.TreeView.DeferRefresh())
            {
                tree.TreeView.BeginUpdate();

                _helper.Init();
                int countUpperBound = Controller.UiModel.Presets.Count;
                for (int i = 0; i < countUpperBound; i++)
                {
                    PresetModel preset = Controller.UiModel.Presets[i];
                    _helper.AddNewNode(preset.Name, preset, true, false);
                }
                _helper.SortAndUpdateCount();
                tree.TreeView.EndUpdate();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (RadTreeNode node in tree.TreeView.CheckedNodes)
            {
                Selected.Add(node.Text);
            }
            Close();
        }
        #endregion
    }
}
