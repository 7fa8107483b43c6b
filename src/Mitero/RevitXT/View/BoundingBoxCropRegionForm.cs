/*
 * Crops the active graphical view to the combined view-specific bounding boxes of the current
 * selection, widened on every side by an offset. The constructor shows the saved offset in project
 * units and builds the ProjectUnitData that both the OK handler and the close handler use. The OK
 * handler converts the typed offset into internal units and grows the box. For sections and
 * elevations it aligns the model-space box with the view's directions and projects it onto the
 * view plane before cropping. Every other view type gets the box assigned straight to CropBox.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Mitero.RevitXT.Library.Components;

namespace Mitero.RevitXT.View
{
    using Settings = Mitero.RevitXT.Properties.Settings;
    public class BoundingBoxCropRegionForm : Form
    {
        UIApplication _uiapp;
        Document _document;
        UIDocument _uidoc;
        ProjectUnitData _pud;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        public UnitTextBoxX txtOffset;
        private System.Windows.Forms.GroupBox groupBox1;

        public BoundingBoxCropRegionForm(UIApplication uiapp)
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);

            _uiapp = uiapp;
            ControlLocalizator.Localize(this);
            // Tag is set in InitializeComponent, so the title can only be read from it after that
            // call.
            Text = Locale._T(Tag.ToString());

            _document = _uiapp.ActiveUIDocument.Document;
            _uidoc = _uiapp.ActiveUIDocument;

            var value = Settings.Default.BoundingBoxOffset;
            // The offset setting is kept in internal units, and this unit data formats it for
            // display and converts typed text back.
            _pud = new ProjectUnitData(_document.MyUnits(), _uiapp);

            txtOffset.SetText(_pud, value);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Autodesk.Revit.DB.View _view = _uidoc.ActiveGraphicalView;
            List<Element> elements = _uidoc.Selection.GetElements(_document);

            var pts = new List<XYZ>();
            foreach (var element in elements)
            {
                // Boxes are taken relative to the view, and elements without a box in this view
                // are skipped.
                var bb = element.get_BoundingBox(_view);
                if (bb == null) continue;
                pts.Add(bb.Min);
                pts.Add(bb.Max);
            }

            var newbb = pts.GetBounds();

            //get offset and convert to internal units
            double offset = 0;
            // TryParse sets the value to 0 when parsing fails, so unreadable text gives no
            // widening.
            double.TryParse(txtOffset.Text, out offset);
            offset = _pud.ConvertLengthToAPI(offset);
              
            // For example, a box from (0,0,0) to (10,5,3) with an offset of 2 becomes (-2,-2,-2)
            // to (12,7,5).
            newbb.Max = newbb.Max.Add(new XYZ(offset, offset, offset));
            newbb.Min = newbb.Min.Subtract(new XYZ(offset, offset, offset));

            if (_view.ViewType == ViewType.Section || _view.ViewType == ViewType.Elevation)
            {
                // The element boxes and the view's directions are both in model coordinates: the
                // box is aligned with the view and its corners are projected onto the view plane.
                newbb = newbb.GetAlignedBBX(_view);
                var pt0 = newbb.Min.Project(_view);
                var pt1 = newbb.Max.Project(_view);
                newbb = new BoundingBoxXYZ { Min = pt0, Max = pt1 };
                newbb.CropViewToBoundingBox(_view);
            }
            else
            {

                // The crop must be active to clip the view, and visible so the region shows.
                _view.CropBox = newbb;
                _view.CropBoxActive = true;
                _view.CropBoxVisible = true;
            }

            // Regeneration comes before the refresh so the redrawn view reflects the new crop.
            _uidoc.Document.Regenerate();
            _uidoc.RefreshActiveView();

            // Setting DialogResult makes a modal caller receive OK once the form closes.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnOK_Click_old(object sender, EventArgs e)
        {
            // Starting from the extreme doubles means the first box read always replaces these
            // values.
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;

            Autodesk.Revit.DB.View view = _document.ActiveView;

            // This value is used without unit conversion and is saved back as the new default.
            double offset = txtOffset.DoubleValue;
            Settings.Default.BoundingBoxOffset = offset;
            Settings.Default.Save();

            List<Element> elements = _uidoc.Selection.GetElements(_document);

            foreach (Element element in elements)
            {
                BoundingBoxXYZ bb = element.get_BoundingBox(view);
                // - X 
                if (bb.Min.X < minX)
                {
                    minX = bb.Min.X;
                }
                // - Y
                if (bb.Min.Y < minY)
                {
                    minY = bb.Min.Y;
                }
                // + X
                if (bb.Max.X > maxX)
                {
                    maxX = bb.Max.X;
                }
                // + Y
                if (bb.Max.Y > maxY)
                {
                    maxY = bb.Max.Y;
                }
            }

            minX -= offset;
            minY -= offset;
            maxX += offset;
            maxY += offset;

            // Only X and Y are gathered here, so both corners sit at Z = 0.
            XYZ maxCorner = new XYZ(maxX, maxY, 0);
            XYZ minCorner = new XYZ(minX, minY, 0);

            BoundingBoxXYZ orientBB = new BoundingBoxXYZ();

            if (view.ViewType == ViewType.Section || view.ViewType == ViewType.Elevation)
            {
                // Section and elevation views get the inverse of the new box's default transform.
                orientBB.Transform = orientBB.Transform.Inverse;
            }
            orientBB.Max = maxCorner;
            orientBB.Min = minCorner;

            view.CropBox = orientBB;
            view.CropBoxActive = true;
            view.CropBoxVisible = true;

            _uidoc.Document.Regenerate();
            _uidoc.RefreshActiveView();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void BoundingBoxCropRegionForm_FormClosed(object sender, FormClosedEventArgs e)
        {
                // This runs on every close, including Cancel, so the unit data is released exactly
                // once per form.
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

        /// <summary>
        /// The Tag strings act as keys for ControlLocalizator and Locale. AcceptButton lets Enter
        /// trigger the OK handler.
        /// </summary>
        private void InitializeComponent()
        {
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            txtOffset = new UnitTextBoxX();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(177, 78);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 101;
            btnCancel.Tag = "Close";
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(96, 78);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 100;
            btnOK.Tag = "Apply";
            btnOK.Text = "apply";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 25);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(38, 13);
            label1.TabIndex = 3;
            label1.Tag = "Offset:";
            label1.Text = "Offset:";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(txtOffset);
            groupBox1.Location = new System.Drawing.Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(240, 57);
            groupBox1.TabIndex = 2008;
            groupBox1.TabStop = false;
            groupBox1.Tag = "Crop Region Properties";
            groupBox1.Text = "Crop Region Properties";
            // 
            // txtOffset
            // 
            txtOffset.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtOffset.Location = new System.Drawing.Point(77, 23);
            txtOffset.Name = "txtOffset";
            txtOffset.Size = new System.Drawing.Size(157, 20);
            txtOffset.TabIndex = 2007;
            txtOffset.Text = "0";
            txtOffset.TextAlign = HorizontalAlignment.Right;
            // 
            // BoundingBoxCropRegionForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(264, 113);
            Controls.Add(groupBox1);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BoundingBoxCropRegionForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Tag = "Crop Region from Selection";
            Text = "Crop Region from Selection";
            FormClosed += new FormClosedEventHandler(BoundingBoxCropRegionForm_FormClosed);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
