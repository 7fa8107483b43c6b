/*
 * The dialog of FamilyParameterForm's import and group buttons, written from its callers: the
 * parameter group that the parameters go to and whether they are instance parameters. OK closes
 * with DialogResult.OK and keeps the choice in SelectedGroup and IsInstance.
 */
using Autodesk.Revit.DB;
using Mitero.Library;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Mitero.RevitXT.BELNETRO
{
    internal class SharedParameterImportForm : Form
    {
        private Label lblGroup;
        private ComboBox cmbGroup;
        private RadioButton optInstance;
        private RadioButton optType;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Stays null unless OK is clicked.
        /// </summary>
        public ForgeTypeId SelectedGroup { get; private set; }

        public bool IsInstance { get; private set; }

        public SharedParameterImportForm()
        {
            WindowHandle.FixDisplayScaling(this);

            InitializeComponent();

            WindowHandle.ScaleByDpi(this);
            ControlLocalizator.Localize(this);
            Text = Locale._T(Tag.ToString());

            cmbGroup.DisplayMember = "Value";
            // Lists every built-in parameter group as a pair of its ForgeTypeId and display label,
            // sorted by label. DisplayMember "Value" shows the label.
            cmbGroup.DataSource = Autodesk.Revit.DB.ParameterUtils.GetAllBuiltInGroups()
                .Select(g => new System.Collections.Generic.KeyValuePair<ForgeTypeId, string>(g, LabelUtils.GetLabelForGroup(g)))
                .OrderBy(g => g.Value).ToList();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The cast matches the pair items of the data source. With DropDownList style, only
            // those items can be selected.
            SelectedGroup = ((System.Collections.Generic.KeyValuePair<ForgeTypeId, string>)cmbGroup.SelectedItem).Key;
            // Type is the result whenever optInstance is unchecked. Instance is preselected.
            IsInstance = optInstance.Checked;
            Close();
        }

        private void InitializeComponent()
        {
            lblGroup = new Label { Location = new System.Drawing.Point(12, 15), Size = new System.Drawing.Size(80, 20), Name = "lblGroup", Tag = "Group", Text = "Group" };
            cmbGroup = new ComboBox { Location = new System.Drawing.Point(100, 12), Size = new System.Drawing.Size(212, 21), Name = "cmbGroup", DropDownStyle = ComboBoxStyle.DropDownList };
            optInstance = new RadioButton { Location = new System.Drawing.Point(12, 45), Size = new System.Drawing.Size(140, 20), Name = "optInstance", Tag = "Instance", Text = "Instance", Checked = true };
            optType = new RadioButton { Location = new System.Drawing.Point(160, 45), Size = new System.Drawing.Size(140, 20), Name = "optType", Tag = "Type", Text = "Type" };
            btnOK = new Button { Location = new System.Drawing.Point(156, 80), Size = new System.Drawing.Size(75, 23), Name = "btnOK", Tag = "OK", Text = "OK", DialogResult = DialogResult.OK };
            btnCancel = new Button { Location = new System.Drawing.Point(237, 80), Size = new System.Drawing.Size(75, 23), Name = "btnCancel", Tag = "Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(324, 115);
            Controls.AddRange(new Control[] { lblGroup, cmbGroup, optInstance, optType, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SharedParameterImportForm";
            StartPosition = FormStartPosition.CenterParent;
            Tag = "Import Shared Parameters";
        }
    }
}
