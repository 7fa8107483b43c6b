/*
 * Shows the assembly-creation settings held in the controller's UiModel and writes the edited
 * values back when OK is pressed. On load the category checklist is filled from
 * Controller.CategoriesToInclude, with each item checked if its CategoryObj hash code is in
 * UiModel.IncludedCategories. On OK, that set is rebuilt by matching the checked names back to
 * categories, and then the settings are saved. Controller must be assigned before the form loads.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.View.Controllers;

namespace Mitero.RevitXT.View
{
    internal partial class AssemblyCreateForm2 : Form
    {
        public AssemblyCreateForm2()
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);

            ControlLocalizator.Localize(this);

            // The designer puts the untranslated title in Tag, so the window text is replaced with
            // the localized Tag value.
            Text = Locale._T(this.Tag.ToString());
        }
        public AssemblyCreateController2 Controller { get; set; }

        private void AssemblyCreateForm_Load(object sender, EventArgs e)
        {
            lstIncludeCategories.BeginUpdate();
            foreach (CategoryData2 category in Controller.CategoriesToInclude)
            {
                int index = lstIncludeCategories.Items.Add(category.CategoryNameProperty);
                // Stored categories are matched by the hash code of CategoryObj, not by name.
                if (Controller.UiModel.IncludedCategories.Contains(category.CategoryObj.GetHashCode()))
                {
                    this.lstIncludeCategories.SetItemChecked(index, true);
                }
            }
            lstIncludeCategories.EndUpdate();
            chkIncludeHosted.Checked = Controller.UiModel.IncludeHosted;
            chkIncludeBoundingBox.Checked = Controller.UiModel.IncludeBoundingBox;
            chkSelect.Checked = Controller.UiModel.SelectOnly;
            // Offset is kept in API length units and converted to display units for the spinner.
            numOffset.Value = (decimal)Controller.Pud.ConvertLengthFromAPI((double)Controller.UiModel.Offset);
            txtFromParameter.Text = Controller.UiModel.FromParameter;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Controller.UiModel.SelectOnly = chkSelect.Checked;
            Controller.UiModel.Offset = (decimal)Controller.Pud.ConvertLengthToAPI((double)numOffset.Value);
            Controller.UiModel.IncludeHosted = chkIncludeHosted.Checked;
            Controller.UiModel.IncludeBoundingBox = chkIncludeBoundingBox.Checked;
            // The set is cleared first so that unchecked categories drop out. A checked name with
            // no matching category is skipped.
            Controller.UiModel.IncludedCategories.Clear();
            foreach (string catName in lstIncludeCategories.CheckedItems)
            {
                CategoryData2 catData = Controller.CategoriesToInclude.Where((c) => c.CategoryNameProperty.IsEqualTo(catName)).FirstOrDefault();
                if (catData != null) { Controller.UiModel.IncludedCategories.Add(catData.CategoryObj.GetHashCode()); }
            }
            Controller.UiModel.FromParameter = this.txtFromParameter.Text;
            Controller.SaveSettings();
            this.Close();
        }
        private void chkIncludeBoundingBox_CheckedChanged(object sender, EventArgs e)
        {
            // The list starts disabled in the designer. Setting Checked on load fires this handler
            // and enables the list.
            lstIncludeCategories.Enabled = chkIncludeBoundingBox.Checked;
        }

        private void chkAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstIncludeCategories.Items.Count; i++)
            {

                this.lstIncludeCategories.SetItemChecked(i, true);
            }
        }
    }
}
