/*
 * Lists the project's perspective 3D views and sets the width and height of the chosen view's
 * crop region around its centre, as DefineCropRegion2DForm does for plans. Apply writes the new
 * box inside the caller's transaction and closes the form.
 */
using Autodesk.Revit.DB;
using Mitero.Library;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Components;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.View
{
    public class DefineCropRegion3DForm : Form
    {
        Document _doc;
        /// <summary>
        /// The order of this list matches the cmbView items, so a combo box index selects the view
        /// with the same index here.
        /// </summary>
        internal List<View3D> _views;

        ProjectUnitData _pud;

        private System.ComponentModel.IContainer components;
        private Button btnCancel;
        private Button btnOK;
        private Label lblView;
        private Label lblWidth;
        private Label lblHeight;
        internal ComboBox cmbView;
        internal UnitTextBoxX numWidth;
        internal UnitTextBoxX numHeight;

        public DefineCropRegion3DForm(Document doc)
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            ControlLocalizator.Localize(this);
            Text = Locale._T(Tag.ToString());

            _doc = doc;
            // One unit converter is shared by loading, display and Execute. It is released in
            // FormClosed.
            _pud = new ProjectUnitData(_doc.MyUnits(), null);

            // Only non-template perspective 3D views are listed, sorted by name, the same order as
            // the combo box.
            _views = new FilteredElementCollector(_doc).OfClass(typeof(View3D)).Cast<View3D>()
                .Where(v => !v.IsTemplate && v.IsPerspective).OrderBy(v => v.Name).ToList();
            foreach (View3D v in _views)
            {
                cmbView.Items.Add(v.Name);
            }
            if (_views.Count > 0)
            {
                // The active view comes first when it is one of them.
                int i = _views.FindIndex(v => v.Id == _doc.ActiveView?.Id);
                // FindIndex returns -1 when the active view is not in the list, so the first view
                // is chosen. Setting SelectedIndex raises SelectedIndexChanged, which fills the
                // width and height boxes. With no views, nothing is selected, and Execute needs a
                // selection.
                cmbView.SelectedIndex = i < 0 ? 0 : i;
            }
        }

        private void cmbView_SelectedIndexChanged(object sender, EventArgs e)
        {
            BoundingBoxXYZ cbox = _views[cmbView.SelectedIndex].CropBox;
            // Width and height are the X and Y extents of the crop box; a view with no crop box
            // shows 0 for both.
            numWidth.SetText(_pud, cbox == null ? 0 : cbox.Max.X - cbox.Min.X);
            numHeight.SetText(_pud, cbox == null ? 0 : cbox.Max.Y - cbox.Min.Y);
        }

        /// <summary>
        /// Sets the chosen view's crop width and height, keeping its centre and Z range.
        /// </summary>
        public void Execute()
        {
            View3D view = _views[cmbView.SelectedIndex];
            // Without a UIApplication the boxes give project units: convert them to feet.
            double w = _pud.ConvertLengthToAPI(numWidth.DoubleValue);
            double h = _pud.ConvertLengthToAPI(numHeight.DoubleValue);

            BoundingBoxXYZ cbox = view.CropBox;
            // Keeps the centre and resizes around it. For example, Min (0,0,-5) and Max (10,6,5)
            // give centre (5,3,0); with w = 4 and h = 2, the new Min is (3,2,-5) and the new Max
            // is (7,4,5), and the Z range stays the same.
            XYZ pc = (cbox.Min + cbox.Max) / 2.0;
            cbox.Min = new XYZ(pc.X - w / 2.0, pc.Y - h / 2.0, cbox.Min.Z);
            cbox.Max = new XYZ(pc.X + w / 2.0, pc.Y + h / 2.0, cbox.Max.Z);

            view.CropBox = cbox;
            // Turns the crop on and makes it visible, so the new region takes effect and can be
            // seen.
            view.CropBoxActive = true;
            view.CropBoxVisible = true;
            // Regenerates the document so the view reflects the new box within the caller's
            // transaction.
            _doc.Regenerate();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Execute();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void DefineCropRegion3DForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the converter when the form closes, whether it was applied or cancelled.
            _pud.Cleanup();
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
            lblView = new Label();
            lblWidth = new Label();
            lblHeight = new Label();
            cmbView = new ComboBox();
            numWidth = new UnitTextBoxX();
            numHeight = new UnitTextBoxX();
            SuspendLayout();
            // 
            // lblView
            // 
            lblView.Location = new System.Drawing.Point(9, 15);
            lblView.Name = "lblView";
            lblView.Size = new System.Drawing.Size(130, 13);
            lblView.Tag = "View:";
            lblView.Text = "View:";
            lblView.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbView
            // 
            cmbView.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbView.Location = new System.Drawing.Point(145, 12);
            cmbView.Name = "cmbView";
            cmbView.Size = new System.Drawing.Size(200, 21);
            cmbView.TabIndex = 1;
            cmbView.SelectedIndexChanged += new EventHandler(cmbView_SelectedIndexChanged);
            // 
            // lblWidth
            // 
            lblWidth.Location = new System.Drawing.Point(9, 42);
            lblWidth.Name = "lblWidth";
            lblWidth.Size = new System.Drawing.Size(130, 13);
            lblWidth.Tag = "Crop Region Width:";
            lblWidth.Text = "Crop Region Width:";
            lblWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numWidth
            // 
            numWidth.Location = new System.Drawing.Point(145, 39);
            numWidth.Name = "numWidth";
            numWidth.Size = new System.Drawing.Size(200, 20);
            numWidth.TabIndex = 2;
            numWidth.TextAlign = HorizontalAlignment.Right;
            // 
            // lblHeight
            // 
            lblHeight.Location = new System.Drawing.Point(9, 68);
            lblHeight.Name = "lblHeight";
            lblHeight.Size = new System.Drawing.Size(130, 13);
            lblHeight.Tag = "Crop Region Height:";
            lblHeight.Text = "Crop Region Height:";
            lblHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numHeight
            // 
            numHeight.Location = new System.Drawing.Point(145, 65);
            numHeight.Name = "numHeight";
            numHeight.Size = new System.Drawing.Size(200, 20);
            numHeight.TabIndex = 3;
            numHeight.TextAlign = HorizontalAlignment.Right;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(270, 100);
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
            btnOK.Location = new System.Drawing.Point(189, 100);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 100;
            btnOK.Tag = "Apply";
            btnOK.Text = "apply";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // DefineCropRegion3DForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(357, 135);
            Controls.Add(lblView);
            Controls.Add(cmbView);
            Controls.Add(lblWidth);
            Controls.Add(numWidth);
            Controls.Add(lblHeight);
            Controls.Add(numHeight);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DefineCropRegion3DForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Tag = "Define Crop Region 3D";
            Text = "Define Crop Region 3D";
            FormClosed += new FormClosedEventHandler(DefineCropRegion3DForm_FormClosed);
            ResumeLayout(false);
        }
    }
}
