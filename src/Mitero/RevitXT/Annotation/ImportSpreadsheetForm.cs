/*
 * Shows a resizable dialog whose grid is bound to the controller's Models when the form first
 * loads. OK and Cancel close it with the matching DialogResult, and Enter and Escape press them.
 * Controller must be assigned before the form is shown, because the binding reads it only once, at
 * load time.
 */
using System;
using System.Windows.Forms;
using Mitero.Library;

namespace Mitero.RevitXT.Annotation
{
    /// <summary>
    /// Edits the spreadsheet import definitions of the controller.
    /// </summary>
    internal class ImportSpreadsheetForm : Form
    {
        private readonly DataGridView grid;
        private readonly Button btnOK;
        private readonly Button btnCancel;

        public ImportSpreadsheetController Controller { get; set; }

        public ImportSpreadsheetForm()
        {
            Text = Locale._T("Import Spreadsheet");
            Width = 600;
            Height = 400;
            StartPosition = FormStartPosition.CenterParent;
            grid = new DataGridView { Dock = DockStyle.Fill };
            btnOK = new Button { Text = Locale._T("OK"), DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            btnCancel = new Button { Text = Locale._T("Cancel"), DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(btnOK);
            buttons.Controls.Add(btnCancel);
            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Load += ImportSpreadsheetForm_Load;
        }

        private void ImportSpreadsheetForm_Load(object sender, EventArgs e)
        {
            // Binding waits for Load so that a Controller set after construction is still used;
            // with no controller the grid stays empty.
            if (Controller != null)
                grid.DataSource = Controller.Models;
        }
    }
}
