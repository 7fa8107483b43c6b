/*
 * Dialog of the copy-legend tool, written from its caller: the command sets Controller and shows it
 * modally. It lists the other sheets to check; OK places the legend on the checked ones.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.WPF.CopyLegend.Controllers;

namespace Mitero.RevitXT.WPF.CopyLegend
{
    internal class CopyLegendForm : Form
    {
        private CheckedListBox lstSheets;
        private Button btnOK;
        private Button btnCancel;

        public CopyLegendForm()
        {
            // FixDisplayScaling runs before InitializeComponent builds the controls, and
            // ScaleByDpi runs after, so the scaling applies to the finished layout.
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            Text = "Copy Legend".Translate();
        }

        public CopyLegendController Controller { get; set; }

        /// <summary>
        /// Controller must be set before the form loads. Each sheet is wrapped so the list shows
        /// its number and name.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            foreach (var sheet in Controller.Sheets)
                lstSheets.Items.Add(new SheetItem(sheet));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only checked sheets are passed on; with none checked, Execute places nothing and the
            // dialog still closes with OK.
            Controller.SelectedSheets = lstSheets.CheckedItems.Cast<SheetItem>().Select(i => i.Sheet).ToList();
            Controller.Execute();
            DialogResult = DialogResult.OK;
        }

        private class SheetItem
        {
            public SheetItem(ViewSheet sheet) { Sheet = sheet; }
            public ViewSheet Sheet { get; }
            /// <summary>
            /// E.g. sheet number "A101" with name "Plan" is listed as "A101 - Plan".
            /// </summary>
            public override string ToString() { return Sheet.SheetNumber + " - " + Sheet.Name; }
        }

        /// <summary>
        /// btnOK has no DialogResult of its own, so its click handler runs Execute before it closes
        /// the dialog. Cancel closes the dialog without using Controller.
        /// </summary>
        private void InitializeComponent()
        {
            lstSheets = new CheckedListBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lstSheets.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstSheets.CheckOnClick = true;
            lstSheets.Location = new System.Drawing.Point(12, 12);
            lstSheets.Name = "lstSheets";
            lstSheets.Size = new System.Drawing.Size(260, 199);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new System.Drawing.Point(116, 226);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(197, 226);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.Text = "Cancel";
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(284, 261);
            Controls.Add(lstSheets);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CopyLegendForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += Form_Load;
            ResumeLayout(false);
        }
    }
}
