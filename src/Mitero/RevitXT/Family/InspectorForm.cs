/*
 * The element inspector: the parameters of the selected elements in a tree, grouped by element
 * (absent from the sources, written from InspectorCommand and InspectorController).
 */
using System;
using System.Windows.Forms;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.RevitXT.Family.Controllers;

namespace Mitero.RevitXT.Family
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class InspectorForm : Form
    {
        private TreeViewToolbar tree;
        private Button btnOK;

        /// <summary>
        /// Must be set before the form is shown, because the Load handler reads its data and tree
        /// settings without a null check.
        /// </summary>
        internal InspectorController Controller { get; set; }

        public InspectorForm()
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            ControlLocalizator.Localize(this);
            Text = Locale._T(Tag.ToString());
        }

        private void InspectorForm_Load(object sender, EventArgs e)
        {
            // ReadData runs first so that FilteredElements is filled before it becomes the tree's
            // data source.
            Controller.ReadData();
            // The display and grouping members are assigned before DataSource, so they are already
            // in place when the data is bound.
            tree.TreeView.DisplayMembers = Controller.TreeViewDisplayMembers;
            tree.TreeView.GroupingMembers = Controller.TreeViewGroupingMembers;
            tree.TreeView.DataSource = Controller.FilteredElements;
            tree.TreeView.ExpandAll();
        }

        private void InitializeComponent()
        {
            tree = new TreeViewToolbar();
            btnOK = new Button();
            SuspendLayout();

            tree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tree.Location = new System.Drawing.Point(12, 12);
            tree.Name = "tree";
            tree.Size = new System.Drawing.Size(460, 400);
            tree.TabIndex = 0;

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(397, 422);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Tag = "Close";
            btnOK.Text = "Close";

            AcceptButton = btnOK;
            ClientSize = new System.Drawing.Size(484, 457);
            Controls.Add(tree);
            Controls.Add(btnOK);
            MinimizeBox = false;
            Name = "InspectorForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Tag = "Inspector";
            Text = "Inspector";
            Load += InspectorForm_Load;
            ResumeLayout(false);
        }
    }
}
