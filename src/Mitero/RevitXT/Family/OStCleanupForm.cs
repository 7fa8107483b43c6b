/*
 * The object styles cleanup dialog: the user-added object styles in a checked tree grouped by
 * category. Purge asks for confirmation, hands the checked styles to the controller and runs its
 * Execute, which deletes them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.RevitXT.Family.Controllers;
using Mitero.RevitXT.Family.Models;
using Telerik.WinControls.UI;

namespace Mitero.RevitXT.Family
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public partial class OStCleanupForm : Form
    {
        /// <summary>
        /// Builds the checkable nodes of the tree. It is created after the theme is set, and each
        /// FilterData call rebuilds it from scratch through Init.
        /// </summary>
        private RadTreeHelper _helper;
        private Button btnCancel;
        private Button btnOK;
        private TreeViewToolbar2 tree;

        /// <summary>
        /// Must be set before the form is shown, because Load calls ReadData on it.
        /// </summary>
        internal OStCleanupController Controller { get; set; }

        public OStCleanupForm()
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            ControlLocalizator.Localize(this);
            Text = Locale._T(Tag.ToString());
            TelerikUtilities.SetTheme(tree.TreeView);
            _helper = new RadTreeHelper(tree.TreeView);
            _helper.ShowCheckboxesWithMultiSelection();
            // Every change to the filter text rebuilds the whole tree. This handler is removed
            // again in FormClosed.
            tree.TextBoxFilter.TextChanged += TextBoxFilter_TextChanged;
        }

        private void InitializeComponent()
        {
            btnCancel = new Button();
            btnOK = new Button();
            tree = new TreeViewToolbar2();
            SuspendLayout();

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Name = "btnCancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(305, 607);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Tag = "Cancel";
            btnCancel.Text = "Cancel";

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Name = "btnOK";
            btnOK.Location = new Point(224, 607);
            btnOK.Size = new Size(75, 23);
            btnOK.Tag = "Purge";
            btnOK.Text = "Purge";
            btnOK.Click += btnOK_Click;

            tree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tree.Mitero_ShowCheckBox = true;
            tree.Mitero_ShowCheckButtons = true;
            tree.Mitero_ShowFilterTextBox = true;
            tree.Name = "tree";
            tree.Location = new Point(12, 12);
            tree.Size = new Size(368, 589);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(392, 642);
            Controls.Add(tree);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(400, 400);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Tag = "Object Styles Cleanup";
            Text = "Object Styles Cleanup";
            Load += OStCleanupForm_Load;
            FormClosed += OStCleanupForm_FormClosed;
            ResumeLayout(false);
        }

        private void OStCleanupForm_Load(object sender, EventArgs e)
        {
            Controller.ReadData();
            // Builds the first tree from the freshly read data, using whatever text the filter box
            // holds.
            FilterData();
        }

        private void TextBoxFilter_TextChanged(object sender, EventArgs e)
        {
            FilterData();
        }

        private void FilterData()
        {
            Controller.FilterData(tree.TextBoxFilter.Text);
            // DeferRefresh and the BeginUpdate/EndUpdate pair hold back redraws while every node
            // is removed and re-added.
            using (tree.TreeView.DeferRefresh())
            {
                tree.TreeView.BeginUpdate();
                _helper.Init();
                foreach (OStCleanupModel model in Controller.FilteredElements)
                {
                    // Each style becomes a node under its category name, and the model is stored
                    // as the node value so Purge can read it back from the checked nodes.
                    _helper.AddNewNode(model.SubCategoryName, model, true, false, model.CategoryName);
                }
                _helper.SortAndUpdateCount();
                tree.TreeView.EndUpdate();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Messages.ShowYesNo(Locale._T("Confirm Delete"), Locale._T("Do you really want to delete selected object styles?")) == DialogResult.Yes)
            {
                Purge();
                // The Purge button has no DialogResult of its own, so it is set here to close the
                // dialog with OK. If the user answers No, the dialog stays open.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Hands the checked styles to the controller and deletes them.
        /// </summary>
        internal void Purge()
        {
            foreach (var node in tree.TreeView.CheckedNodes)
            {
                // Only checked nodes whose value is an OStCleanupModel are handed to the
                // controller, and nodes with any other value are skipped.
                if (node.Value is OStCleanupModel model)
                {
                    Controller.CheckedToSelected(model);
                }
            }
            // Execute runs once, after every checked style has been passed in through
            // CheckedToSelected.
            Controller.Execute();
        }

        private void OStCleanupForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaches the handler added in the constructor.
            tree.TextBoxFilter.TextChanged -= TextBoxFilter_TextChanged;
        }
    }
}
