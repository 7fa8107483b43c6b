/*
 * The dialog of RemoveParametersCommand, written from its callers: it shows the options that the
 * controller keeps in its UiModel (remove the vendor's parameters from the project's door
 * families, translate those of their nested hardware, and the door solution whose data the doors
 * get). OK writes the options back to the controller's UiModel and closes with DialogResult.OK;
 * Cancel closes without writing.
 */
using Mitero.Library;
using Mitero.RevitXT.BELNETRO.RemoveParameters.Controllers;
using System;
using System.Windows.Forms;

namespace Mitero.RevitXT.BELNETRO
{
    internal class RemoveParametersForm : Form
    {
        private CheckBox chkRemoveParameters;
        private CheckBox chkTranslateParameters;
        private CheckBox chkExportNestedEquipment;
        private Label lblSolution;
        private TextBox txtSolution;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Must be set before the form is shown, because Form_Load and btnOK_Click both read
        /// Controller.UiModel.
        /// </summary>
        public RemoveParametersController Controller { get; set; }

        /// <summary>
        /// The caption is the Tag set by InitializeComponent, translated by Locale._T, so
        /// InitializeComponent must run first.
        /// </summary>
        public RemoveParametersForm()
        {
            WindowHandle.FixDisplayScaling(this);

            InitializeComponent();

            WindowHandle.ScaleByDpi(this);
            ControlLocalizator.Localize(this);
            Text = Locale._T(Tag.ToString());
        }

        /// <summary>
        /// Copies the saved options into the controls each time the form loads.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            chkRemoveParameters.Checked = Controller.UiModel.RemoveParameters;
            chkTranslateParameters.Checked = Controller.UiModel.TranslateParameters;
            chkExportNestedEquipment.Checked = Controller.UiModel.ExportNestedEquipment;
            txtSolution.Text = Controller.UiModel.SolutionTag;
        }

        /// <summary>
        /// Writes all four options back and trims the solution text. The button's DialogResult OK
        /// is what the caller receives. Cancel has no handler, so the UiModel stays as loaded.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Controller.UiModel.RemoveParameters = chkRemoveParameters.Checked;
            Controller.UiModel.TranslateParameters = chkTranslateParameters.Checked;
            Controller.UiModel.ExportNestedEquipment = chkExportNestedEquipment.Checked;
            Controller.UiModel.SolutionTag = txtSolution.Text.Trim();
            Close();
        }

        /// <summary>
        /// AcceptButton and CancelButton let Enter and Escape act as OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            chkRemoveParameters = new CheckBox { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(300, 20), Name = "chkRemoveParameters", Tag = "Remove parameters from the door families", Text = "Remove parameters from the door families" };
            chkTranslateParameters = new CheckBox { Location = new System.Drawing.Point(12, 38), Size = new System.Drawing.Size(300, 20), Name = "chkTranslateParameters", Tag = "Translate the hardware parameters", Text = "Translate the hardware parameters" };
            chkExportNestedEquipment = new CheckBox { Location = new System.Drawing.Point(12, 64), Size = new System.Drawing.Size(300, 20), Name = "chkExportNestedEquipment", Tag = "Update the nested hardware families", Text = "Update the nested hardware families" };
            lblSolution = new Label { Location = new System.Drawing.Point(12, 95), Size = new System.Drawing.Size(80, 20), Name = "lblSolution", Tag = "Solution", Text = "Solution" };
            txtSolution = new TextBox { Location = new System.Drawing.Point(100, 92), Size = new System.Drawing.Size(212, 20), Name = "txtSolution" };
            btnOK = new Button { Location = new System.Drawing.Point(156, 130), Size = new System.Drawing.Size(75, 23), Name = "btnOK", Tag = "OK", Text = "OK", DialogResult = DialogResult.OK };
            btnCancel = new Button { Location = new System.Drawing.Point(237, 130), Size = new System.Drawing.Size(75, 23), Name = "btnCancel", Tag = "Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(324, 165);
            Controls.AddRange(new Control[] { chkRemoveParameters, chkTranslateParameters, chkExportNestedEquipment, lblSolution, txtSolution, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RemoveParametersForm";
            StartPosition = FormStartPosition.CenterParent;
            Tag = "Remove Parameters";
            Load += Form_Load;
        }
    }
}
