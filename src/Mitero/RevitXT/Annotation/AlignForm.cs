/*
 * Moves a text note so that one of nine points on its view-aligned bounding box lands on the
 * minimum, midpoint or maximum of another element's bounding box. The constructor turns the saved
 * settings back into checked radio buttons and captions the line choices by whether the two given
 * points share an X value. It then fills the offset boxes from the saved offsets. OK saves the
 * choices, and SetTextPosition shifts the note's Coord by the gap between the two anchor points,
 * passed through the active view's transform. Closing the form in any way releases the unit
 * helper.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Library.Components;
using Mitero.Library;
namespace Mitero.RevitXT.Annotation
{
    public class AlignForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Held only to build the unit helper and to reach the active view when the note is moved.
        /// </summary>
        private UIApplication _uiapp;
        private Autodesk.Revit.DB.Document _doc;
        private Element _elem;
        /// <summary>
        /// The two points define the line's direction; SetTextPosition reorders them so that _posL
        /// has the lower X, or the lower Y when the line is vertical.
        /// </summary>
        private XYZ _posL;
        private XYZ _posR;
        /// <summary>
        /// Holds the Name of the checked text-position button, such as "rbMC", and GetTextPnt uses
        /// it as its switch key.
        /// </summary>
        private string _position = "";
        private BoundingBoxXYZ _bboxtext;
        /// <summary>
        /// True when both points have the same X, so the line choices mean Bottom and Top instead
        /// of Left and Right.
        /// </summary>
        private bool _vertical;
        private double _offX;
        private double _offY;
        /// <summary>
        /// Converts offsets between stored values and displayed text; it must exist before
        /// LoadSettings and is cleaned up when the form closes.
        /// </summary>
        private ProjectUnitData _pud;

        public RadioButton rbLeft;
        public RadioButton rbCenter;
        public RadioButton rbRight;
        private Label label1;
        private Label label2;
        private Button btnOK;
        public UnitTextBoxX txtOffsetX;
        public UnitTextBoxX txtOffsetY;
        private RadioButton rbBR;
        private RadioButton rbMR;
        private RadioButton rbTR;
        private RadioButton rbBC;
        private RadioButton rbMC;
        private RadioButton rbBL;
        private RadioButton rbML;
        private RadioButton rbTC;
        private RadioButton rbTL;
        private Button btnCancel;
        private Button btnApply;
        private DevComponents.DotNetBar.SuperTooltip sToolTip;
        private GroupBox grpTextPos;
        private GroupBox grbLinePos;
        /// <summary>
        /// Must be assigned by the caller before OK or Apply, because its aligned bounding box
        /// supplies the line anchor point.
        /// </summary>
        public Element SourceElement;

        public AlignForm(
          UIApplication uiapp,
          Autodesk.Revit.DB.Document d,
          Element e,
          XYZ pL,
          XYZ pR)
        {
            // The scaling fix runs before the controls are created, and DPI scaling and
            // localization run after, so they reach every control.
            WindowHandle.FixDisplayScaling((System.Windows.Forms.Form)this);
            this.InitializeComponent();
            WindowHandle.ScaleByDpi((System.Windows.Forms.Form)this);
            ControlLocalizator.Localize(this);
            this._uiapp = uiapp;
            this._doc = d;
            // The unit helper is built before LoadSettings, which needs it to format the saved
            // offsets.
            this._pud = new ProjectUnitData(this._doc.MyUnits(), this._uiapp);
            this._elem = e;
            this._posL = pL;
            this._posR = pR;
            // The radio buttons are checked from settings first, so PrepareDialog's CheckPosition
            // reads the restored text position into _position.
            this.GetLineSelect();
            this.GetTextSelect();
            this.GetDimensions();
            this.PrepareDialog();
            this.LoadSettings();
        }

        private void GetDimensions() => this._bboxtext = this._elem.get_BoundingBox(this._doc.ActiveView);

        private void LoadSettings()
        {
            double offsetX = Mitero.RevitXT.Properties.Settings.Default.OffsetX;
            this.txtOffsetX.SetText(this._pud, offsetX);
            this.txtOffsetY.SetText(this._pud, Mitero.RevitXT.Properties.Settings.Default.OffsetY);
        }

        private void CheckPosition()
        {
            // Every child of grpTextPos is cast to RadioButton, so adding a control of another
            // type to that group would throw InvalidCastException.
            foreach (RadioButton control in this.grpTextPos.Controls)
            {
                if (control.Checked)
                {
                    // The control Name is stored as it is; renaming a button means changing its
                    // case label in GetTextPnt too.
                    this._position = control.Name;
                    break;
                }
            }
        }

        private void PrepareDialog()
        {
            this.CheckPosition();
            // Compares with Math.EQ instead of ==; for example pL (2,0) and pR (2,5) count as
            // vertical and get the Bottom and Top captions.
            if (!Mitero.Library.Math.EQ(this._posL.X, this._posR.X))
            {
                this.rbLeft.Text = Locale._T(("Left"));
                this.rbRight.Text = Locale._T(("Right"));
            }
            else
            {
                this.rbLeft.Text = Locale._T("Bottom");
                this.rbRight.Text = Locale._T("Top");
                this._vertical = true;
            }
        }

        private void GetLineSelect()
        {
            // Codes 1 to 3 map to Left, Center and Right; any other value leaves the designer
            // default, rbLeft, checked.
            if (Mitero.RevitXT.Properties.Settings.Default.LineAlignment == 1)
                this.rbLeft.Checked = true;
            else if (Mitero.RevitXT.Properties.Settings.Default.LineAlignment == 2)
                this.rbCenter.Checked = true;
            else if (Mitero.RevitXT.Properties.Settings.Default.LineAlignment == 3)
                this.rbRight.Checked = true;
        }

        private void GetTextSelect()
        {
            // Codes run down each column in turn, top to bottom: 1 to 3 left, 4 to 6 center, 7 to
            // 9 right. Any other value leaves the designer default, rbMC, checked.
            if (Mitero.RevitXT.Properties.Settings.Default.TextAlignment == 1)
                this.rbTL.Checked = true;
            else if (Mitero.RevitXT.Properties.Settings.Default.TextAlignment == 2)
                this.rbML.Checked = true;
            else if (Mitero.RevitXT.Properties.Settings.Default.TextAlignment == 3)
                this.rbBL.Checked = true;
            else if (Mitero.RevitXT.Properties.Settings.Default.TextAlignment == 4)
                this.rbTC.Checked = true;
            else if (Mitero.RevitXT.Properties.Settings.Default.TextAlignment == 5)
                this.rbMC.Checked = true;
            else if (Mitero.RevitXT.Properties.Settings.Default.TextAlignment == 6)
                this.rbBC.Checked = true;
            else if (Mitero.RevitXT.Properties.Settings.Default.TextAlignment == 7)
                this.rbTR.Checked = true;
            else if (Mitero.RevitXT.Properties.Settings.Default.TextAlignment == 8)
                this.rbMR.Checked = true;
            else if (Mitero.RevitXT.Properties.Settings.Default.TextAlignment == 9)
                this.rbBR.Checked = true;
        }

        /// <summary>
        /// Must stay the exact inverse of GetTextSelect's mapping, or a saved choice comes back as
        /// a different button.
        /// </summary>
        private void SetTextSelect()
        {
            if (this.rbTL.Checked)
                Mitero.RevitXT.Properties.Settings.Default.TextAlignment = 1;
            else if (this.rbML.Checked)
                Mitero.RevitXT.Properties.Settings.Default.TextAlignment = 2;
            else if (this.rbBL.Checked)
                Mitero.RevitXT.Properties.Settings.Default.TextAlignment = 3;
            else if (this.rbTC.Checked)
                Mitero.RevitXT.Properties.Settings.Default.TextAlignment = 4;
            else if (this.rbMC.Checked)
                Mitero.RevitXT.Properties.Settings.Default.TextAlignment = 5;
            else if (this.rbBC.Checked)
                Mitero.RevitXT.Properties.Settings.Default.TextAlignment = 6;
            else if (this.rbTR.Checked)
                Mitero.RevitXT.Properties.Settings.Default.TextAlignment = 7;
            else if (this.rbMR.Checked)
                Mitero.RevitXT.Properties.Settings.Default.TextAlignment = 8;
            else if (this.rbBR.Checked)
                Mitero.RevitXT.Properties.Settings.Default.TextAlignment = 9;
        }

        private void SetLineSelect()
        {
            if (this.rbLeft.Checked)
                Mitero.RevitXT.Properties.Settings.Default.LineAlignment = 1;
            else if (this.rbCenter.Checked)
                Mitero.RevitXT.Properties.Settings.Default.LineAlignment = 2;
            else if (this.rbRight.Checked)
                Mitero.RevitXT.Properties.Settings.Default.LineAlignment = 3;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            this.SetTextPosition();
            this.GetDimensions();
            Mitero.RevitXT.Library.Views.RefreshViews(this._uiapp);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The choices are written to settings before the move, and SetTextPosition then saves
            // settings to disk.
            this.SetLineSelect();
            this.SetTextSelect();
            this.SetTextPosition();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void SetTextPosition()
        {
            this.CheckPosition();
            if (!this._vertical)
            {
                // Orders the points by X, or by Y for a vertical line; for example pL.X=10 and
                // pR.X=4 are swapped.
                if (this._posL.X > this._posR.X)
                {
                    XYZ xyz2 = this._posL;
                    this._posL = this._posR;
                    this._posR = xyz2;
                }
            }
            else if (this._posL.Y > this._posR.Y)
            {
                XYZ xyz3 = this._posL;
                this._posL = this._posR;
                this._posR = xyz3;
            }
            // DoubleValue is read from the unit boxes and saved at once, so the next dialog starts
            // with these offsets.
            this._offX = this.txtOffsetX.DoubleValue;
            this._offY = this.txtOffsetY.DoubleValue;
            Mitero.RevitXT.Properties.Settings.Default.OffsetX = this._offX;
            Mitero.RevitXT.Properties.Settings.Default.OffsetY = this._offY;
            Mitero.RevitXT.Properties.Settings.Default.Save();
            Autodesk.Revit.DB.View activeGraphicalView = this._uiapp.ActiveUIDocument.ActiveGraphicalView;
            // Both boxes come from the active graphical view, so the anchor points are compared in
            // the same frame.
            BoundingBoxXYZ alignedBoundingBox1 = this.SourceElement.GetAlignedBoundingBox(activeGraphicalView);
            BoundingBoxXYZ alignedBoundingBox2 = this._elem.GetAlignedBoundingBox(activeGraphicalView);
            XYZ lineAlignmentPoint = this.GetLineAlignmentPoint(alignedBoundingBox1);
            XYZ textPnt = this.GetTextPnt(this._position, alignedBoundingBox2);
            // Points from the text anchor to the line anchor, shifted by the offsets; for example a
            // line anchor at (5,2,0) and a text anchor at (3,1,0) give (2,1,0) with zero offsets.
            // That vector is passed through the view transform before it translates Coord.
            XYZ vector = lineAlignmentPoint - textPnt + new XYZ(this._offX, this._offY, 0.0);
            XYZ point = Autodesk.Revit.DB.Transform.CreateTranslation(activeGraphicalView.GetViewTransform().OfVector(vector)).OfPoint(((TextNote)this._elem).Coord);
            ((TextElement)(TextNote)this._elem).Coord = point;
            Mitero.RevitXT.Library.Views.RefreshViews(this._uiapp);
        }

        private XYZ GetLineAlignmentPoint(BoundingBoxXYZ lineBbx)
        {
            // Center uses the box midpoint. Left uses Min, and any other state, including Right,
            // uses Max.
            if (this.rbCenter.Checked)
                return lineBbx.GetMidPoint();
            return this.rbLeft.Checked ? lineBbx.Min : lineBbx.Max;
        }

        private XYZ GetTextPnt(string pos, BoundingBoxXYZ box)
        {
            // Each case picks X and Y from Min, the midpoint or Max, and Z follows Y: top cases
            // take Max.Z and bottom cases take Min.Z. For example, a box from (0,0,0) to (4,2,6)
            // with "rbMC" gives (2,1,3). An unknown name returns (0,0,0).
            double x1 = box.Min.X;
            double x2 = box.Max.X;
            double y2 = box.Max.Y;
            double y1 = box.Min.Y;
            double z1 = box.Min.Z;
            double z2 = (box.Min.Z + box.Max.Z) / 2.0;
            double z3 = box.Max.Z;
            double x3 = 0.0;
            double y3 = 0.0;
            double z4 = 0.0;
            switch (pos)
            {
                case "rbTL":
                    x3 = x1;
                    y3 = y2;
                    z4 = z3;
                    break;
                case "rbML":
                    x3 = x1;
                    y3 = (y1 + y2) / 2.0;
                    z4 = z2;
                    break;
                case "rbBL":
                    x3 = x1;
                    y3 = y1;
                    z4 = z1;
                    break;
                case "rbTC":
                    x3 = (x1 + x2) / 2.0;
                    y3 = y2;
                    z4 = z3;
                    break;
                case "rbMC":
                    x3 = (x1 + x2) / 2.0;
                    y3 = (y1 + y2) / 2.0;
                    z4 = z2;
                    break;
                case "rbBC":
                    x3 = (x1 + x2) / 2.0;
                    y3 = y1;
                    z4 = z1;
                    break;
                case "rbTR":
                    x3 = x2;
                    y3 = y2;
                    z4 = z3;
                    break;
                case "rbMR":
                    x3 = x2;
                    y3 = (y1 + y2) / 2.0;
                    z4 = z2;
                    break;
                case "rbBR":
                    x3 = x2;
                    y3 = y1;
                    z4 = z1;
                    break;
            }
            return new XYZ(x3, y3, z4);
        }

        /// <summary>
        /// Builds the two radio groups, the offset boxes and the buttons. Because rbLeft and rbMC
        /// start checked, the Get*Select methods only override them when a setting holds a known
        /// code.
        /// </summary>
        private void InitializeComponent()
        {
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo1 = new DevComponents.DotNetBar.SuperTooltipInfo();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AlignForm));
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo2 = new DevComponents.DotNetBar.SuperTooltipInfo();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo3 = new DevComponents.DotNetBar.SuperTooltipInfo();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo4 = new DevComponents.DotNetBar.SuperTooltipInfo();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo5 = new DevComponents.DotNetBar.SuperTooltipInfo();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo6 = new DevComponents.DotNetBar.SuperTooltipInfo();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo7 = new DevComponents.DotNetBar.SuperTooltipInfo();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo8 = new DevComponents.DotNetBar.SuperTooltipInfo();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo9 = new DevComponents.DotNetBar.SuperTooltipInfo();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo10 = new DevComponents.DotNetBar.SuperTooltipInfo();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo11 = new DevComponents.DotNetBar.SuperTooltipInfo();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo12 = new DevComponents.DotNetBar.SuperTooltipInfo();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo13 = new DevComponents.DotNetBar.SuperTooltipInfo();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo14 = new DevComponents.DotNetBar.SuperTooltipInfo();
            this.rbLeft = new RadioButton();
            this.rbCenter = new RadioButton();
            this.rbRight = new RadioButton();
            this.txtOffsetX = new UnitTextBoxX();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtOffsetY = new UnitTextBoxX();
            this.btnOK = new Button();
            this.rbBR = new RadioButton();
            this.rbMR = new RadioButton();
            this.rbTR = new RadioButton();
            this.rbBC = new RadioButton();
            this.rbMC = new RadioButton();
            this.rbBL = new RadioButton();
            this.rbML = new RadioButton();
            this.rbTC = new RadioButton();
            this.rbTL = new RadioButton();
            this.btnCancel = new Button();
            this.btnApply = new Button();
            this.sToolTip = new DevComponents.DotNetBar.SuperTooltip();
            this.grpTextPos = new GroupBox();
            this.grbLinePos = new GroupBox();
            this.grpTextPos.SuspendLayout();
            this.grbLinePos.SuspendLayout();
            this.SuspendLayout();
            this.rbLeft.AutoSize = true;
            this.rbLeft.Checked = true;
            this.rbLeft.Location = new System.Drawing.Point(6, 19);
            this.rbLeft.Name = "rbLeft";
            this.rbLeft.Size = new System.Drawing.Size(43, 17);
            superTooltipInfo1.BodyImage = (Image)componentResourceManager.GetObject("superTooltipInfo2.BodyImage");
            this.sToolTip.SetSuperTooltip((IComponent)this.rbLeft, superTooltipInfo1);
            this.rbLeft.TabIndex = 3;
            this.rbLeft.TabStop = true;
            this.rbLeft.Tag = "Left";
            this.rbLeft.Text = "Left";
            this.rbLeft.UseVisualStyleBackColor = true;
            this.rbCenter.AutoSize = true;
            this.rbCenter.Location = new System.Drawing.Point(118, 19);
            this.rbCenter.Name = "rbCenter";
            this.rbCenter.Size = new System.Drawing.Size(56, 17);
            superTooltipInfo2.BodyImage = (Image)componentResourceManager.GetObject("superTooltipInfo3.BodyImage");
            this.sToolTip.SetSuperTooltip((IComponent)this.rbCenter, superTooltipInfo2);
            this.rbCenter.TabIndex = 4;
            this.rbCenter.Tag = "Center";
            this.rbCenter.Text = "Center";
            this.rbCenter.UseVisualStyleBackColor = true;
            this.rbRight.AutoSize = true;
            this.rbRight.Location = new System.Drawing.Point(237, 19);
            this.rbRight.Name = "rbRight";
            this.rbRight.Size = new System.Drawing.Size(50, 17);
            superTooltipInfo3.BodyImage = (Image)componentResourceManager.GetObject("superTooltipInfo4.BodyImage");
            this.sToolTip.SetSuperTooltip((IComponent)this.rbRight, superTooltipInfo3);
            this.rbRight.TabIndex = 5;
            this.rbRight.Tag = "Right";
            this.rbRight.Text = "Right";
            this.rbRight.UseVisualStyleBackColor = true;
            this.txtOffsetX.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.txtOffsetX.BackColor = System.Drawing.Color.White;
            this.txtOffsetX.ForeColor = System.Drawing.Color.Black;
            this.txtOffsetX.Location = new System.Drawing.Point(204, 173);
            this.txtOffsetX.Name = "txtOffsetX";
            this.txtOffsetX.Size = new System.Drawing.Size(102, 20);
            this.txtOffsetX.TabIndex = 6;
            this.txtOffsetX.Text = "0";
            this.txtOffsetX.TextAlign = HorizontalAlignment.Right;
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.label1.Location = new System.Drawing.Point(12, 175);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(186, 13);
            this.label1.TabIndex = 7;
            this.label1.Tag = "Horizontal offset:";
            this.label1.Text = "Horizontal offset:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.label2.Location = new System.Drawing.Point(12, 201);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(186, 13);
            this.label2.TabIndex = 9;
            this.label2.Tag = "Vertical offset:";
            this.label2.Text = "Vertical offset:";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            this.txtOffsetY.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.txtOffsetY.BackColor = System.Drawing.Color.White;
            this.txtOffsetY.ForeColor = System.Drawing.Color.Black;
            this.txtOffsetY.Location = new System.Drawing.Point(204, 199);
            this.txtOffsetY.Name = "txtOffsetY";
            this.txtOffsetY.Size = new System.Drawing.Size(102, 20);
            this.txtOffsetY.TabIndex = 8;
            this.txtOffsetY.Text = "0";
            this.txtOffsetY.TextAlign = HorizontalAlignment.Right;
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(150, 228);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 100;
            this.btnOK.Tag = "OK";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.rbBR.Appearance = Appearance.Button;
            this.rbBR.AutoSize = true;
            this.rbBR.Location = new System.Drawing.Point(267, 75);
            this.rbBR.Name = "rbBR";
            this.rbBR.Size = new System.Drawing.Size(20, 23);
            superTooltipInfo4.BodyImage = (Image)componentResourceManager.GetObject("superTooltipInfo5.BodyImage");
            this.sToolTip.SetSuperTooltip((IComponent)this.rbBR, superTooltipInfo4);
            this.rbBR.TabIndex = 21;
            this.rbBR.Text = " ";
            this.rbBR.UseVisualStyleBackColor = true;
            this.rbMR.Appearance = Appearance.Button;
            this.rbMR.AutoSize = true;
            this.rbMR.Location = new System.Drawing.Point(267, 46);
            this.rbMR.Name = "rbMR";
            this.rbMR.Size = new System.Drawing.Size(20, 23);
            superTooltipInfo5.BodyImage = (Image)componentResourceManager.GetObject("superTooltipInfo6.BodyImage");
            this.sToolTip.SetSuperTooltip((IComponent)this.rbMR, superTooltipInfo5);
            this.rbMR.TabIndex = 20;
            this.rbMR.Text = " ";
            this.rbMR.UseVisualStyleBackColor = true;
            this.rbTR.Appearance = Appearance.Button;
            this.rbTR.AutoSize = true;
            this.rbTR.Location = new System.Drawing.Point(267, 17);
            this.rbTR.Name = "rbTR";
            this.rbTR.Size = new System.Drawing.Size(20, 23);
            superTooltipInfo6.BodyImage = (Image)componentResourceManager.GetObject("superTooltipInfo7.BodyImage");
            this.sToolTip.SetSuperTooltip((IComponent)this.rbTR, superTooltipInfo6);
            this.rbTR.TabIndex = 19;
            this.rbTR.Text = " ";
            this.rbTR.UseVisualStyleBackColor = true;
            this.rbBC.Appearance = Appearance.Button;
            this.rbBC.AutoSize = true;
            this.rbBC.Location = new System.Drawing.Point(136, 75);
            this.rbBC.Name = "rbBC";
            this.rbBC.Size = new System.Drawing.Size(20, 23);
            superTooltipInfo7.BodyImage = (Image)componentResourceManager.GetObject("superTooltipInfo8.BodyImage");
            this.sToolTip.SetSuperTooltip((IComponent)this.rbBC, superTooltipInfo7);
            this.rbBC.TabIndex = 18;
            this.rbBC.Text = " ";
            this.rbBC.UseVisualStyleBackColor = true;
            this.rbMC.Appearance = Appearance.Button;
            this.rbMC.AutoSize = true;
            this.rbMC.Checked = true;
            this.rbMC.Location = new System.Drawing.Point(136, 46);
            this.rbMC.Name = "rbMC";
            this.rbMC.Size = new System.Drawing.Size(20, 23);
            superTooltipInfo8.BodyImage = (Image)componentResourceManager.GetObject("superTooltipInfo9.BodyImage");
            this.sToolTip.SetSuperTooltip((IComponent)this.rbMC, superTooltipInfo8);
            this.rbMC.TabIndex = 17;
            this.rbMC.TabStop = true;
            this.rbMC.Text = " ";
            this.rbMC.UseVisualStyleBackColor = true;
            this.rbBL.Appearance = Appearance.Button;
            this.rbBL.AutoSize = true;
            this.rbBL.Location = new System.Drawing.Point(6, 75);
            this.rbBL.Name = "rbBL";
            this.rbBL.Size = new System.Drawing.Size(20, 23);
            superTooltipInfo9.BodyImage = (Image)componentResourceManager.GetObject("superTooltipInfo10.BodyImage");
            this.sToolTip.SetSuperTooltip((IComponent)this.rbBL, superTooltipInfo9);
            this.rbBL.TabIndex = 16;
            this.rbBL.Text = " ";
            this.rbBL.UseVisualStyleBackColor = true;
            this.rbML.Appearance = Appearance.Button;
            this.rbML.AutoSize = true;
            this.rbML.Location = new System.Drawing.Point(6, 46);
            this.rbML.Name = "rbML";
            this.rbML.Size = new System.Drawing.Size(20, 23);
            superTooltipInfo10.BodyImage = (Image)componentResourceManager.GetObject("superTooltipInfo11.BodyImage");
            this.sToolTip.SetSuperTooltip((IComponent)this.rbML, superTooltipInfo10);
            this.rbML.TabIndex = 15;
            this.rbML.Text = " ";
            this.rbML.UseVisualStyleBackColor = true;
            this.rbTC.Appearance = Appearance.Button;
            this.rbTC.AutoSize = true;
            this.rbTC.Location = new System.Drawing.Point(136, 17);
            this.rbTC.Name = "rbTC";
            this.rbTC.Size = new System.Drawing.Size(20, 23);
            superTooltipInfo11.BodyImage = (Image)componentResourceManager.GetObject("superTooltipInfo12.BodyImage");
            this.sToolTip.SetSuperTooltip((IComponent)this.rbTC, superTooltipInfo11);
            this.rbTC.TabIndex = 14;
            this.rbTC.Text = " ";
            this.rbTC.UseVisualStyleBackColor = true;
            this.rbTL.Appearance = Appearance.Button;
            this.rbTL.AutoSize = true;
            this.rbTL.Location = new System.Drawing.Point(6, 17);
            this.rbTL.Name = "rbTL";
            this.rbTL.Size = new System.Drawing.Size(20, 23);
            superTooltipInfo12.BodyImage = (Image)componentResourceManager.GetObject("superTooltipInfo13.BodyImage");
            this.sToolTip.SetSuperTooltip((IComponent)this.rbTL, superTooltipInfo12);
            this.rbTL.TabIndex = 13;
            this.rbTL.Text = " ";
            this.rbTL.UseVisualStyleBackColor = true;
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(231, 228);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 101;
            this.btnCancel.Tag = "Cancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnApply.Location = new System.Drawing.Point(69, 228);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 14;
            this.btnApply.Tag = "Apply";
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Visible = false;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            this.sToolTip.DefaultTooltipSettings = superTooltipInfo14;
            this.sToolTip.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.grpTextPos.Controls.Add(this.rbBR);
            this.grpTextPos.Controls.Add(this.rbTL);
            this.grpTextPos.Controls.Add(this.rbMR);
            this.grpTextPos.Controls.Add(this.rbTC);
            this.grpTextPos.Controls.Add(this.rbTR);
            this.grpTextPos.Controls.Add(this.rbML);
            this.grpTextPos.Controls.Add(this.rbBC);
            this.grpTextPos.Controls.Add(this.rbBL);
            this.grpTextPos.Controls.Add(this.rbMC);
            this.grpTextPos.Location = new System.Drawing.Point(12, 62);
            this.grpTextPos.Name = "grpTextPos";
            this.grpTextPos.Size = new System.Drawing.Size(300, 105);
            this.grpTextPos.TabIndex = 15;
            this.grpTextPos.TabStop = false;
            this.grpTextPos.Tag = "Text position";
            this.grpTextPos.Text = "Text position";
            this.grbLinePos.Controls.Add(this.rbLeft);
            this.grbLinePos.Controls.Add(this.rbCenter);
            this.grbLinePos.Controls.Add(this.rbRight);
            this.grbLinePos.Location = new System.Drawing.Point(12, 12);
            this.grbLinePos.Name = "grbLinePos";
            this.grbLinePos.Size = new System.Drawing.Size(300, 44);
            this.grbLinePos.TabIndex = 16;
            this.grbLinePos.TabStop = false;
            this.grbLinePos.Tag = "Line position";
            this.grbLinePos.Text = "Line position";
            this.AcceptButton = (IButtonControl)this.btnOK;
            this.CancelButton = (IButtonControl)this.btnCancel;
            this.ClientSize = new System.Drawing.Size(321, 263);
            this.Controls.Add(this.grbLinePos);
            this.Controls.Add(this.grpTextPos);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtOffsetY);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtOffsetX);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlignForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Tag = "Align Text";
            this.Text = "Align Text";
            this.FormClosed += new FormClosedEventHandler(this.AlignForm_FormClosed);
            this.grpTextPos.ResumeLayout(false);
            this.grpTextPos.PerformLayout();
            this.grbLinePos.ResumeLayout(false);
            this.grbLinePos.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Runs on every close, whether by OK, Cancel or the window box, so the unit helper is
        /// always released.
        /// </summary>
        private void AlignForm_FormClosed(object sender, FormClosedEventArgs e) => this._pud.Cleanup();
    }
}
