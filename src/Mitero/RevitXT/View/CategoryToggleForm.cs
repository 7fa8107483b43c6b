/*
 * Lists the categories that the active view can hide, checked when they are shown. Apply shows
 * the checked categories and hides the others in the active view, inside the caller's
 * transaction. IsShown keeps a second copy from opening while one is on screen.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Mitero.RevitXT.View
{
    public class CategoryToggleForm : Form
    {
        UIApplication _uiapp;
        Document _doc;
        bool _fromGraphicDisplayOptions;

        /// <summary>
        /// This flag is static, so it is shared by all instances. It is set in Shown and cleared in
        /// FormClosed, so it is true only while a copy is on screen.
        /// </summary>
        public static bool IsShown { get; private set; }

        private System.ComponentModel.IContainer components;
        private Button btnCancel;
        private Button btnOK;
        internal CheckedListBox lstCategories;

        public CategoryToggleForm(UIApplication uiapp, bool fromGraphicDisplayOpions)
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            ControlLocalizator.Localize(this);
            // Tag holds "Category Toggle" from InitializeComponent, so the title is translated
            // from that text.
            Text = Locale._T(Tag.ToString());

            _uiapp = uiapp;
            _doc = _uiapp.ActiveUIDocument.Document;
            _fromGraphicDisplayOptions = fromGraphicDisplayOpions;

            Autodesk.Revit.DB.View view = _doc.ActiveView;
            // Only categories that the active view can hide are listed, sorted by name. Each item
            // is checked when the category is not hidden, so a visible category starts checked.
            foreach (Category category in _doc.Settings.Categories.Cast<Category>()
                         .Where(c => view.CanCategoryBeHidden(c.Id)).OrderBy(c => c.Name))
            {
                lstCategories.Items.Add(new CategoryItem(category), !view.GetCategoryHidden(category.Id));
            }
        }

        /// <summary>
        /// Shows the checked categories and hides the unchecked ones in the active view.
        /// </summary>
        public void Execute()
        {
            Autodesk.Revit.DB.View view = _doc.ActiveView;
            // Every item is a CategoryItem, so the cast is valid. Item i and check state i refer
            // to the same category.
            for (int i = 0; i < lstCategories.Items.Count; i++)
            {
                ElementId id = ((CategoryItem)lstCategories.Items[i]).Category.Id;
                bool hide = !lstCategories.GetItemChecked(i);
                // Only categories whose state changed are written. For example, a checked item
                // whose category is hidden gives hide = false, which differs from the view, so
                // SetCategoryHidden(id, false) shows it.
                if (view.GetCategoryHidden(id) != hide)
                {
                    view.SetCategoryHidden(id, hide);
                }
            }
            // Redraws the active view so the changes appear while the document is still open.
            _uiapp.ActiveUIDocument.RefreshActiveView();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Execute();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CategoryToggleForm_Shown(object sender, EventArgs e)
        {
            IsShown = true;
        }

        private void CategoryToggleForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            IsShown = false;
        }

        // A category shown by its name in the list.
        private class CategoryItem
        {
            /// <summary>
            /// Keeps the Category so Execute can read its Id; ToString gives the text shown in the
            /// list.
            /// </summary>
            public Category Category { get; }

            public CategoryItem(Category category)
            {
                Category = category;
            }

            public override string ToString() => Category.Name;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnCancel = new Button();
            btnOK = new Button();
            lstCategories = new CheckedListBox();
            SuspendLayout();
            // 
            // lstCategories
            // 
            lstCategories.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstCategories.CheckOnClick = true;
            lstCategories.Location = new System.Drawing.Point(12, 12);
            lstCategories.Name = "lstCategories";
            lstCategories.Size = new System.Drawing.Size(260, 364);
            lstCategories.TabIndex = 1;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(197, 386);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 101;
            btnCancel.Tag = "Close";
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new System.Drawing.Point(116, 386);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 100;
            btnOK.Tag = "Apply";
            btnOK.Text = "apply";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // CategoryToggleForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(284, 421);
            Controls.Add(lstCategories);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CategoryToggleForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Tag = "Category Toggle";
            Text = "Category Toggle";
            Shown += new EventHandler(CategoryToggleForm_Shown);
            FormClosed += new FormClosedEventHandler(CategoryToggleForm_FormClosed);
            ResumeLayout(false);
        }
    }
}
