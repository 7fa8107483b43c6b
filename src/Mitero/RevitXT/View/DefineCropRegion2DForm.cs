/*
 * Shows a fixed dialog that names the active view and its scale and is prefilled with the width
 * and height of that view's crop box. The constructor reads the view only once. Apply only closes
 * the form with an OK result. The actual edit happens in Execute, which reads the two unit text
 * boxes, keeps the box centre and Z range, and writes the new box back to the view. The
 * ProjectUnitData instance is created in the constructor and cleaned up when the form closes.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using System;
using System.Windows.Forms;

using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Components;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.View
{
    public class DefineCropRegion2DForm : Form
    {
        UIApplication _uiapp;
        Document _doc;
        Int32 _scale;

        ProjectUnitData _pud;

        private System.ComponentModel.IContainer components;
        private Button btnCancel;
        private Button btnOK;
        private Label lblView;
        private Label lblScale;
        private Label lblWidth;
        private Label lblHeight;
        private ComboBox cmbView;
        private ComboBox cmbScale;
        private UnitTextBoxX numWidth;
        private UnitTextBoxX numHeight;
        private GroupBox groupBox1;

        #region Main Methods

        /// <summary>
        /// Implementation of a constructor for the DefineCropRegion2DForm class.
        /// </summary>
        /// <param name="uiapp">The Revit Application that creates the form.</param>
        public DefineCropRegion2DForm(UIApplication uiapp)
        {
            WindowHandle.FixDisplayScaling(this);

            InitializeComponent();

            WindowHandle.ScaleByDpi(this);
            ControlLocalizator.Localize(this);

            _uiapp = uiapp;
            _doc = _uiapp.ActiveUIDocument.Document;

            // The scale is held as the ratio denominator, so a scale of 100 is shown as 1:100.
            // Both combo boxes are disabled and hold only this single entry.
            _scale = _doc.ActiveView.Scale;

            cmbView.Items.Add(_doc.ActiveView.Name);
            cmbScale.Items.Add("1:" + _scale.ToString());

            cmbView.SelectedIndex = 0;
            cmbScale.SelectedIndex = 0;

            _pud = new ProjectUnitData(_doc.MyUnits(), _uiapp);

            double w = 0;
            double h = 0;

            // Width and height come from the crop box extents in X and Y. For example, Min.X 2 and
            // Max.X 12 give a width of 10. The Z extent is not shown in the dialog.
            BoundingBoxXYZ cbox = _doc.ActiveView.CropBox;
            w = cbox.Max.X - cbox.Min.X;
            h = cbox.Max.Y - cbox.Min.Y;

            numWidth.SetText(_pud, w);
            numHeight.SetText(_pud, h);

        }

        // Cancel operation.
        private void btnCancel_Click(Object sender, EventArgs e)
        {
            Close();
        }

        // Apply changes and close the dialog.
        private void btnOK_Click(object sender, EventArgs e)
        {
            // This only records the OK result; the crop box is changed by Execute, not here.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        // Free resources.
        private void DefineCropRegion2DForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, whether by Apply, Cancel or the window frame.
            _pud.Cleanup();
        }

        /// <summary>
        /// Execution method for the DefinecropRegion2DForm class.
        /// </summary>
        public void Execute()
        {

            double w = 0;
            double h = 0;

            w = numWidth.DoubleValue;
            h = numHeight.DoubleValue;

            // Execute opens no transaction, so under the Revit API it must run inside one held by
            // the caller.
            BoundingBoxXYZ cbox = _doc.ActiveView.CropBox;
            XYZ pc = new XYZ((cbox.Max.X + cbox.Min.X) / 2.0, (cbox.Max.Y + cbox.Min.Y) / 2.0, (cbox.Min.Z + cbox.Max.Z) / 2.0);

            // Rebuilding Min and Max around the old centre keeps the region in place: a box from X
            // 0 to 10 given a new width of 4 becomes X 3 to 7. Min.Z and Max.Z are kept unchanged.
            cbox.Min = new XYZ(pc.X - w / 2.0, pc.Y - h / 2.0, cbox.Min.Z);
            cbox.Max = new XYZ(pc.X + w / 2.0, pc.Y + h / 2.0, cbox.Max.Z);

            _doc.ActiveView.CropBox = cbox;

            // Turning cropping on makes the new box take effect, and making it visible shows its
            // boundary in the view.
            _doc.ActiveView.CropBoxActive = true;
            _doc.ActiveView.CropBoxVisible = true;

            // Regenerate brings the model up to date with the changed crop before the active view
            // is redrawn.
            _doc.Regenerate();

            _uiapp.ActiveUIDocument.RefreshActiveView();
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.lblView = new Label();
            this.lblScale = new Label();
            this.lblWidth = new Label();
            this.lblHeight = new Label();
            this.cmbView = new ComboBox();
            this.cmbScale = new ComboBox();
            this.numWidth = new UnitTextBoxX();
            this.numHeight = new UnitTextBoxX();
            this.groupBox1 = new GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(303, 157);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 101;
            this.btnCancel.Tag = "Close";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(222, 157);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 100;
            this.btnOK.Tag = "Apply";
            this.btnOK.Text = "apply";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // lblView
            // 
            this.lblView.Location = new System.Drawing.Point(9, 21);
            this.lblView.Name = "lblView";
            this.lblView.Size = new System.Drawing.Size(163, 13);
            this.lblView.TabIndex = 2;
            this.lblView.Tag = "Current View:";
            this.lblView.Text = "Current View:";
            this.lblView.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblScale
            // 
            this.lblScale.Location = new System.Drawing.Point(9, 48);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(163, 13);
            this.lblScale.TabIndex = 2;
            this.lblScale.Tag = "Scale:";
            this.lblScale.Text = "Scale:";
            this.lblScale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWidth
            // 
            this.lblWidth.Location = new System.Drawing.Point(9, 75);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(163, 13);
            this.lblWidth.TabIndex = 2;
            this.lblWidth.Tag = "Crop Region Width:";
            this.lblWidth.Text = "Crop Region Width:";
            this.lblWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHeight
            // 
            this.lblHeight.Location = new System.Drawing.Point(6, 101);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(166, 13);
            this.lblHeight.TabIndex = 2;
            this.lblHeight.Tag = "Crop Region Height:";
            this.lblHeight.Text = "Crop Region Height:";
            this.lblHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbView
            // 
            this.cmbView.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbView.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbView.Enabled = false;
            this.cmbView.FormattingEnabled = true;
            this.cmbView.Location = new System.Drawing.Point(177, 18);
            this.cmbView.Name = "cmbView";
            this.cmbView.Size = new System.Drawing.Size(181, 21);
            this.cmbView.TabIndex = 2001;
            // 
            // cmbScale
            // 
            this.cmbScale.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbScale.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbScale.Enabled = false;
            this.cmbScale.FormattingEnabled = true;
            this.cmbScale.Location = new System.Drawing.Point(177, 45);
            this.cmbScale.Name = "cmbScale";
            this.cmbScale.Size = new System.Drawing.Size(181, 21);
            this.cmbScale.TabIndex = 2002;
            // 
            // numWidth
            // 
            this.numWidth.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.numWidth.Location = new System.Drawing.Point(177, 73);
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size(181, 20);
            this.numWidth.TabIndex = 2003;
            this.numWidth.TextAlign = HorizontalAlignment.Right;
            // 
            // numHeight
            // 
            this.numHeight.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.numHeight.Location = new System.Drawing.Point(177, 99);
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new System.Drawing.Size(181, 20);
            this.numHeight.TabIndex = 2004;
            this.numHeight.TextAlign = HorizontalAlignment.Right;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.lblHeight);
            this.groupBox1.Controls.Add(this.numHeight);
            this.groupBox1.Controls.Add(this.lblView);
            this.groupBox1.Controls.Add(this.numWidth);
            this.groupBox1.Controls.Add(this.lblScale);
            this.groupBox1.Controls.Add(this.cmbScale);
            this.groupBox1.Controls.Add(this.lblWidth);
            this.groupBox1.Controls.Add(this.cmbView);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(366, 139);
            this.groupBox1.TabIndex = 2005;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "Crop Region Properties";
            this.groupBox1.Text = "Crop Region Properties";
            // 
            // DefineCropRegion2DForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(390, 192);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DefineCropRegion2DForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Tag = "2D View Crop Region";
            this.Text = "2D View Crop Region";
            this.FormClosed += new FormClosedEventHandler(this.DefineCropRegion2DForm_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
