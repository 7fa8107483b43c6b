/*
 * Dialog of the assembly view tool (version 2), written from its caller: it lists the model's
 * assemblies and the saved sheet definitions (a default one when none is saved); OK creates, for
 * each checked assembly, a sheet with the views and tags of the chosen definition.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.RevitXT.View.Controllers;
using Mitero.RevitXT.View.Models;

namespace Mitero.RevitXT.View
{
    internal class AssemblyViewCreateForm2 : Form
    {
        internal readonly CheckedListBox lstAssemblies = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        internal readonly ComboBox cmbDefinition = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button btnOK = new Button { Text = "OK", Dock = DockStyle.Bottom };

        public AssemblyViewCreateForm2(UIApplication uiapp)
        {
            Text = Locale._T("Assembly View Create");
            Width = 400;
            Height = 450;
            Controls.Add(lstAssemblies);
            Controls.Add(cmbDefinition);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            btnOK.Click += btnOK_Click;
            Load += (s, e) => ReadControls();
        }

        public AssemblyViewCreateController2 Controller { get; set; }

        internal void ReadControls()
        {
            if (Controller.UiModel.Definitions.Count == 0) Controller.CreateDefaultDefinitions();
            foreach (AssemblyModel asm in Controller.Assemblies) lstAssemblies.Items.Add(asm);
            foreach (AssemblySheetModel2 def in Controller.UiModel.Definitions) cmbDefinition.Items.Add(def);
            cmbDefinition.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CreateViews();
            DialogResult = DialogResult.OK;
            Close();
        }

        internal void CreateViews()
        {
            AssemblySheetModel2 definition = cmbDefinition.SelectedItem as AssemblySheetModel2;
            if (definition == null || definition.TitleBlockSymbol == null) return;
            Controller.UiModel.TitleBlock = definition.TitleBlockSymbol;
            foreach (AssemblyModel asm in lstAssemblies.CheckedItems)
            {
                Controller.ExecuteCreateAssemblyView(asm, definition);
            }
            Controller.SaveSettings();
        }
    }
}
