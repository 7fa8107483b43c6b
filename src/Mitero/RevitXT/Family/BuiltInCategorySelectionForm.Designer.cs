using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mitero.Library.Components;

namespace Mitero.RevitXT.Family
{
    public partial class BuiltInCategorySelectionForm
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
            btnOK = new Button();
            treeControl = new TreeViewToolbar2();
            btnCancel = new Button();
            groupBox1 = new GroupBox();
            groupBox1.SuspendLayout();
            SuspendLayout();

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(276, 539);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 100;
            btnOK.Tag = "OK";
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;

            treeControl.Mitero_ExpandOnClick = true;
            treeControl.Mitero_ShowCheckBox = true;
            treeControl.Mitero_ShowCheckButtons = true;
            treeControl.Mitero_ShowCheckSelectedButton = false;
            treeControl.Mitero_ShowExpandSelected = true;
            treeControl.Mitero_ShowFilterButton = false;
            treeControl.Mitero_ShowFilterTextBox = true;
            treeControl.Dock = DockStyle.Fill;
            treeControl.Location = new Point(3, 16);
            treeControl.Name = "treeControl";
            treeControl.Size = new Size(414, 502);
            treeControl.TabIndex = 2;

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(357, 539);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 101;
            btnCancel.Tag = "Cancel";
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;

            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(treeControl);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(420, 521);
            groupBox1.TabIndex = 102;
            groupBox1.TabStop = false;
            groupBox1.Tag = "Select Categories and Properties";
            groupBox1.Text = "Select Categories and Properties";

            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            CancelButton = btnCancel;
            ClientSize = new Size(444, 574);
            Controls.Add(groupBox1);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = "BuiltInCategorySelectionForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Tag = "Select categories to display";
            Text = "Select categories to display";
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        private Button btnOK;
        private TreeViewToolbar2 treeControl;
        private Button btnCancel;
        private GroupBox groupBox1;
    }
}
