/*
 * Dialog of the assembly view tool, written from its caller: it lists the model's assemblies,
 * the title blocks and the title block alignment; OK creates, for each checked assembly, a sheet
 * with the views of the sheet definition (a default one when none is saved).
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.RevitXT.View.Controllers;
using Mitero.RevitXT.View.Models;

namespace Mitero.RevitXT.View
{
    internal class AssemblyViewCreateForm : Form
    {
        internal readonly CheckedListBox lstAssemblies = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        internal readonly ComboBox cmbTitleBlock = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        internal readonly ComboBox cmbAlignment = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button btnOK = new Button { Text = "OK", Dock = DockStyle.Bottom };

        public AssemblyViewCreateForm(UIApplication uiapp)
        {
            // The controller is built here, before the lists are filled, because every list below
            // reads from it. Assigning a new Controller later does not refill the lists.
            Controller = new AssemblyViewCreateController(uiapp);
            Text = Locale._T("Assembly View Create");
            Width = 400;
            Height = 450;
            Controls.Add(lstAssemblies);
            Controls.Add(cmbAlignment);
            Controls.Add(cmbTitleBlock);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            btnOK.Click += btnOK_Click;

            foreach (AssemblyModel asm in Controller.Assemblies) lstAssemblies.Items.Add(asm);
            foreach (FamilySymbolModel tb in Controller.Titleblocks) cmbTitleBlock.Items.Add(tb);
            // With no title blocks, nothing is selected, and CreateViews returns without creating
            // anything.
            if (cmbTitleBlock.Items.Count > 0) cmbTitleBlock.SelectedIndex = 0;
            foreach (string al in Controller.Alignments) cmbAlignment.Items.Add(al);
            // Clamps the saved alignment index to the last item: a saved 5 with three alignments
            // selects index 2. With no alignments, Count - 1 is -1, which selects nothing.
            cmbAlignment.SelectedIndex = System.Math.Min(Controller.UiModel.Alignment, cmbAlignment.Items.Count - 1);
        }

        public AssemblyViewCreateController Controller { get; set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CreateViews();
            DialogResult = DialogResult.OK;
            Close();
        }

        internal void CreateViews()
        {
            Controller.UiModel.TitleBlock = cmbTitleBlock.SelectedItem as FamilySymbolModel;
            // The choices are stored in UiModel before the null check, so they are kept even when
            // no title block is chosen.
            Controller.UiModel.Alignment = cmbAlignment.SelectedIndex;
            if (Controller.UiModel.TitleBlock == null) return;
            // Creating a definition when there are none makes sure Definitions[0] exists. Only
            // that first definition is used, and its title block is replaced by the chosen one.
            if (Controller.Definitions.Count == 0) Controller.CreateNewSheetDefinition();
            Controller.Definitions[0].TitleBlockSymbol = Controller.UiModel.TitleBlock;
            // CheckedIndices are positions in lstAssemblies, which was filled in
            // Controller.Assemblies order, so index i names Controller.Assemblies[i]. Sorting or
            // filtering the list would break this match.
            foreach (int index in lstAssemblies.CheckedIndices)
            {
                Controller.ExecuteCreateAssemblyView(index, 0);
            }
            // Settings are saved only after every checked assembly is processed; an exception
            // part-way through skips the save.
            Controller.SaveSettings();
        }
    }
}
