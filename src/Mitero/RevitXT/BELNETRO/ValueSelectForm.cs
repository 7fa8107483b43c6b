/*
 * The dialog of FamilyParameterForm's formula button, written from its callers: it offers the
 * given values (the formula is typed or picked among them), starting from DefaultValue. OK closes
 * with DialogResult.OK and keeps the text in SelectedValue.
 */
using Mitero.Library;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Mitero.RevitXT.BELNETRO
{
    internal class ValueSelectForm : Form
    {
        private GroupBox grpValue;
        private ComboBox cmbValue;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Must be set before the form loads, where Form_Load copies it into the combo box.
        /// </summary>
        public List<string> Values { get; set; }

        public string DefaultValue { get; set; }

        public string Title { get; set; }

        public string GroupText { get; set; }

        public string SelectedValue { get; private set; }

        public ValueSelectForm()
        {
            WindowHandle.FixDisplayScaling(this);

            InitializeComponent();

            WindowHandle.ScaleByDpi(this);
        }

        /// <summary>
        /// Title, GroupText, Values and DefaultValue are read only here, so setting them after the
        /// form is shown has no effect. DefaultValue goes into the editable text and need not be
        /// one of Values.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            Text = Title;
            grpValue.Text = GroupText;
            cmbValue.Items.AddRange(Values.ToArray());
            cmbValue.Text = DefaultValue;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Keeps the text as typed or picked. It remains null after Cancel.
            SelectedValue = cmbValue.Text;
            Close();
        }

        private void InitializeComponent()
        {
            grpValue = new GroupBox { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(300, 55), Name = "grpValue" };
            cmbValue = new ComboBox { Location = new System.Drawing.Point(10, 22), Size = new System.Drawing.Size(280, 21), Name = "cmbValue" };
            grpValue.Controls.Add(cmbValue);
            btnOK = new Button { Location = new System.Drawing.Point(156, 80), Size = new System.Drawing.Size(75, 23), Name = "btnOK", Text = Locale._T("OK"), DialogResult = DialogResult.OK };
            btnCancel = new Button { Location = new System.Drawing.Point(237, 80), Size = new System.Drawing.Size(75, 23), Name = "btnCancel", Text = Locale._T("Cancel"), DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(324, 115);
            Controls.AddRange(new Control[] { grpValue, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ValueSelectForm";
            StartPosition = FormStartPosition.CenterParent;
            Load += Form_Load;
        }
    }
}
