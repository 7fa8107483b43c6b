/*
 * Dialog of the duplicate sheet tool (version 2), written from its caller: the sheets to
 * duplicate (the active one checked), the number of copies, sheet number, sheet name and view
 * name prefixes and suffixes, what is duplicated and how; OK saves the choice.
 */
using System;
using System.Windows.Forms;
using Mitero.Library;
using Mitero.RevitXT.View.Controllers;
using Mitero.RevitXT.View.Models;

namespace Mitero.RevitXT.View
{
    /// <summary>
    /// Modal dialog that reads Controller.Sheets, Controller.Doc and Controller.UiModel when it
    /// loads and writes them back on OK, so Controller must be set before it is shown.
    /// </summary>
    internal class DuplicateSheetForm2 : Form
    {
        /// <summary>
        /// Filled on Load with one item per SheetModel2; the item text comes from
        /// SheetModel2.ToString.
        /// </summary>
        internal readonly CheckedListBox lstSheets = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        internal readonly TextBox txtNumberOfCopies = new TextBox { Dock = DockStyle.Top };
        internal readonly TextBox txtSheetNumberPrefix = new TextBox { Dock = DockStyle.Top };
        internal readonly TextBox txtSheetNumberSuffix = new TextBox { Dock = DockStyle.Top };
        internal readonly TextBox txtSheetNamePrefix = new TextBox { Dock = DockStyle.Top };
        internal readonly TextBox txtSheetNameSuffix = new TextBox { Dock = DockStyle.Top };
        internal readonly TextBox txtViewNamePrefix = new TextBox { Dock = DockStyle.Top };
        internal readonly TextBox txtViewNameSuffix = new TextBox { Dock = DockStyle.Top };
        internal readonly CheckBox chkDuplicateViewports = new CheckBox { Dock = DockStyle.Top, Text = "Duplicate viewports" };
        internal readonly CheckBox chkDuplicateLegends = new CheckBox { Dock = DockStyle.Top, Text = "Place legends" };
        internal readonly CheckBox chkDuplicateSchedules = new CheckBox { Dock = DockStyle.Top, Text = "Duplicate schedules" };
        internal readonly ComboBox cmbDuplicateOptions = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        internal readonly CheckBox chkActivateSheet = new CheckBox { Dock = DockStyle.Top, Text = "Activate new sheet" };
        private readonly Button btnOK = new Button { Text = "OK", Dock = DockStyle.Bottom };

        public DuplicateSheetForm2()
        {
            Text = Locale._T("Duplicate Sheet");
            Width = 400;
            Height = 600;
            // Added first, the list docks last and fills the space the top and bottom controls
            // leave.
            Controls.Add(lstSheets);
            // Rows are added bottom to top because the control added last docks highest, so
            // "Number of copies" ends up at the top.
            AddRow("View name suffix", txtViewNameSuffix);
            AddRow("View name prefix", txtViewNamePrefix);
            AddRow("Sheet name suffix", txtSheetNameSuffix);
            AddRow("Sheet name prefix", txtSheetNamePrefix);
            AddRow("Sheet number suffix", txtSheetNumberSuffix);
            AddRow("Sheet number prefix", txtSheetNumberPrefix);
            AddRow("Number of copies", txtNumberOfCopies);
            Controls.Add(chkActivateSheet);
            Controls.Add(cmbDuplicateOptions);
            Controls.Add(chkDuplicateSchedules);
            Controls.Add(chkDuplicateLegends);
            Controls.Add(chkDuplicateViewports);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            btnOK.Click += btnOK_Click;
            // The order of these three entries defines the index range 0 to 2 that
            // DuplicateOptions stores.
            cmbDuplicateOptions.Items.AddRange(new object[] { Locale._T("Duplicate"), Locale._T("Duplicate with detailing"), Locale._T("Duplicate as dependent") });
            Load += (s, e) => ReadControls();
        }

        public DuplicateSheetController2 Controller { get; set; }

        /// <summary>
        /// The label is added after its control, so it docks above it.
        /// </summary>
        private void AddRow(string label, Control control)
        {
            Controls.Add(control);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = Locale._T(label) });
        }

        /// <summary>
        /// Runs on each Load. It adds the sheets and copies every saved setting into its control.
        /// </summary>
        internal void ReadControls()
        {
            UiDuplicateSheetModel2 ui = Controller.UiModel;
            foreach (SheetModel2 sheet in Controller.Sheets)
            {
                // Only the sheet whose Id equals the active view's Id starts checked, so a sheet
                // is preselected only when a sheet is the active view.
                lstSheets.Items.Add(sheet, sheet.RvtSheet.Id == Controller.Doc.ActiveView.Id);
            }
            txtNumberOfCopies.Text = ui.NumberOfCopies;
            txtSheetNumberPrefix.Text = ui.SheetNumberPrefix;
            txtSheetNumberSuffix.Text = ui.SheetNumberSuffix;
            txtSheetNamePrefix.Text = ui.SheetNamePrefix;
            txtSheetNameSuffix.Text = ui.SheetNameSuffix;
            txtViewNamePrefix.Text = ui.ViewNamePrefix;
            txtViewNameSuffix.Text = ui.ViewNameSuffix;
            chkDuplicateViewports.Checked = ui.DuplicateViewports;
            chkDuplicateLegends.Checked = ui.DuplicateLegends;
            chkDuplicateSchedules.Checked = ui.DuplicateSchedules;
            // The stored index is clamped to the three entries. For example, 5 becomes 2 and -1
            // becomes 0, so setting SelectedIndex cannot throw for an out-of-range value.
            cmbDuplicateOptions.SelectedIndex = System.Math.Max(0, System.Math.Min(ui.DuplicateOptions, 2));
            chkActivateSheet.Checked = ui.ActivateSheet;
        }

        /// <summary>
        /// Writes every control back into the model, saves the settings and closes with OK.
        /// Cancelling leaves the model and each sheet's Selected flag unchanged.
        /// </summary>
        internal void btnOK_Click(object sender, EventArgs e)
        {
            UiDuplicateSheetModel2 ui = Controller.UiModel;
            // Every item is written, so unchecked sheets get Selected = false instead of keeping
            // an earlier true.
            for (int i = 0; i < lstSheets.Items.Count; i++)
            {
                ((SheetModel2)lstSheets.Items[i]).Selected = lstSheets.GetItemChecked(i);
            }
            // The count is kept as the typed text; this form does not parse or check it.
            ui.NumberOfCopies = txtNumberOfCopies.Text;
            ui.SheetNumberPrefix = txtSheetNumberPrefix.Text;
            ui.SheetNumberSuffix = txtSheetNumberSuffix.Text;
            ui.SheetNamePrefix = txtSheetNamePrefix.Text;
            ui.SheetNameSuffix = txtSheetNameSuffix.Text;
            ui.ViewNamePrefix = txtViewNamePrefix.Text;
            ui.ViewNameSuffix = txtViewNameSuffix.Text;
            ui.DuplicateViewports = chkDuplicateViewports.Checked;
            ui.DuplicateLegends = chkDuplicateLegends.Checked;
            ui.DuplicateSchedules = chkDuplicateSchedules.Checked;
            // The index is always 0 to 2 here, since the list is a DropDownList whose selection
            // was set on Load.
            ui.DuplicateOptions = cmbDuplicateOptions.SelectedIndex;
            ui.ActivateSheet = chkActivateSheet.Checked;
            Controller.SaveSettings();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
