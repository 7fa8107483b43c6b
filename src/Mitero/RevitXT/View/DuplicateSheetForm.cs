/*
 * Dialog of the duplicate sheet tool, written from its caller: whether the viewports are
 * duplicated and the new sheet is activated; OK saves the choice.
 */
using System;
using System.Windows.Forms;
using Mitero.Library;
using Mitero.RevitXT.View.Controllers;

namespace Mitero.RevitXT.View
{
    /// <summary>
    /// Modal dialog whose Load handler and OK button both read Controller.UiModel, so the caller
    /// must set Controller before showing it; with Controller null, loading throws.
    /// </summary>
    internal class DuplicateSheetForm : Form
    {
        internal readonly CheckBox chkDuplicateViewports = new CheckBox { Dock = DockStyle.Top, Text = "Duplicate viewports" };
        internal readonly CheckBox chkActivateSheet = new CheckBox { Dock = DockStyle.Top, Text = "Activate new sheet" };
        private readonly Button btnOK = new Button { Text = "OK", Dock = DockStyle.Bottom };

        public DuplicateSheetForm()
        {
            Text = Locale._T("Duplicate Sheet");
            Width = 300;
            Height = 160;
            // With top docking, the control added last docks first and sits highest, so "Duplicate
            // viewports" shows above "Activate new sheet".
            Controls.Add(chkActivateSheet);
            Controls.Add(chkDuplicateViewports);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            btnOK.Click += btnOK_Click;
            // The boxes are filled on Load rather than in the constructor because Controller is
            // only assigned after construction.
            Load += (s, e) =>
            {
                chkDuplicateViewports.Checked = Controller.UiModel.DuplicateViewports;
                chkActivateSheet.Checked = Controller.UiModel.ActivateSheet;
            };
        }

        public DuplicateSheetController Controller { get; set; }

        /// <summary>
        /// Copies both boxes into the model, saves the settings, and closes with OK; closing the
        /// window any other way leaves the model unchanged.
        /// </summary>
        internal void btnOK_Click(object sender, EventArgs e)
        {
            Controller.UiModel.DuplicateViewports = chkDuplicateViewports.Checked;
            Controller.UiModel.ActivateSheet = chkActivateSheet.Checked;
            Controller.SaveSettings();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
