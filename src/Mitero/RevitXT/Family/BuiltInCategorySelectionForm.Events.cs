/*
 * Handles OK in the category dialog by storing a filter string in the BuiltInCategoryFilter
 * setting, saving the settings and closing.
 */
using System;
using System.CodeDom.Compiler;
using Mitero.RevitXT.Properties;
using DevComponents.DotNetBar;
using Telerik.WinControls.UI;
namespace Mitero.RevitXT.Family
{
    public partial class BuiltInCategorySelectionForm
    {
        #region [Event Methods]
        private void btnOK_Click(object sender, EventArgs e)
        {
            string buildInCategories = "";
            foreach (RadTreeNode node in treeControl.TreeView.CheckedNodes)
            {
                if (node.Value is Mitero.RevitXT.Library.Data.CategoryData data)
                    buildInCategories += (int)data.CategoryObj + ";";
            }

            Settings.Default.BuiltInCategoryFilter = buildInCategories;
            // Save persists the change beyond the current session.
            Settings.Default.Save();

            Close();
        }
        #endregion
    }
}
