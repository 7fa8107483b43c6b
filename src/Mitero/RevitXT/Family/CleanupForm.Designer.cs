using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mitero.Library.Components;

namespace Mitero.RevitXT.Family
{
    public partial class CleanupForm
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            btnCancel = new Button();
            btnOK = new Button();
            grpSelection = new GroupBox();
            tree = new TreeViewToolbar2();
            grpSelection.SuspendLayout();
            SuspendLayout();

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(305, 607);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 101;
            btnCancel.Tag = "Cancel";
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Enabled = false;
            btnOK.Location = new Point(224, 607);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 100;
            btnOK.Tag = "Purge";
            btnOK.Text = "Purge";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;

            grpSelection.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grpSelection.Controls.Add(tree);
            grpSelection.Location = new Point(12, 12);
            grpSelection.Name = "grpSelection";
            grpSelection.Size = new Size(368, 589);
            grpSelection.TabIndex = 2;
            grpSelection.TabStop = false;
            grpSelection.Tag = "Select elements to cleanup";
            grpSelection.Text = "Select elements to cleanup";

            tree.Dock = DockStyle.Fill;
            tree.Mitero_ExpandOnClick = true;
            tree.Mitero_ShowCheckBox = true;
            tree.Mitero_ShowCheckButtons = true;
            tree.Mitero_ShowCheckSelectedButton = false;
            tree.Mitero_ShowExpandSelected = true;
            tree.Mitero_ShowFilterButton = false;
            tree.Mitero_ShowFilterTextBox = true;
            tree.Location = new Point(3, 16);
            tree.Name = "tree";
            tree.Size = new Size(362, 570);
            tree.TabIndex = 0;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(392, 642);
            Controls.Add(grpSelection);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(400, 400);
            Name = "CleanupForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Tag = "Selection";
            Text = "selection";
            FormClosing += CleanupForm_FormClosing;
            FormClosed += CleanupForm_FormClosed;
            Load += LinkedSelectionForm_Load;
            grpSelection.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        private Button btnCancel;
        private Button btnOK;
        private GroupBox grpSelection;
        private TreeViewToolbar2 tree;
    }
}
