using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mitero.Library.Components;

namespace Mitero.RevitXT.Family
{
    internal partial class BIMQLPresetsForm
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
            components = new Container();
            btnCancel = new Button();
            btnOK = new Button();
            groupBox1 = new GroupBox();
            tree = new TreeViewToolbar2();
            groupBox1.SuspendLayout();
            tree.SuspendLayout();
            SuspendLayout();

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(355, 538);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 101;
            btnCancel.Tag = "Cancel";
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(274, 538);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 100;
            btnOK.Tag = "OK";
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;

            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(tree);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(418, 520);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Tag = "Select Presets";
            groupBox1.Text = "Select Presets";

            tree.Mitero_ExpandOnClick = true;
            tree.Mitero_ShowCheckBox = true;
            tree.Mitero_ShowCheckButtons = true;
            tree.Mitero_ShowCheckSelectedButton = false;
            tree.Mitero_ShowExpandSelected = true;
            tree.Mitero_ShowFilterButton = false;
            tree.Mitero_ShowFilterTextBox = true;
            tree.Dock = DockStyle.Fill;
            tree.Location = new Point(3, 16);
            tree.Name = "tree";
            tree.Size = new Size(412, 501);
            tree.TabIndex = 3;

            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            CancelButton = btnCancel;
            ClientSize = new Size(442, 573);
            Controls.Add(btnOK);
            Controls.Add(groupBox1);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(400, 400);
            Name = "BIMQLPresetsForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Tag = "BIM Query Presets";
            Text = "BIM Query Presets";
            Load += Form_Load;
            groupBox1.ResumeLayout(false);
            tree.ResumeLayout(false);
            tree.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        private Button btnCancel;
        private Button btnOK;
        private GroupBox groupBox1;
        private TreeViewToolbar2 tree;
    }
}
