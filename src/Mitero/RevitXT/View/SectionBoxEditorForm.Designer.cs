namespace Mitero.RevitXT.View
{
    partial class SectionBoxEditorForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtStep = new Mitero.RevitXT.Library.Components.UnitTextBoxX();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnMaxZDec = new System.Windows.Forms.Button();
            this.btnMaxZInc = new System.Windows.Forms.Button();
            this.btnMaxYDec = new System.Windows.Forms.Button();
            this.btnMaxYInc = new System.Windows.Forms.Button();
            this.btnMinZDec = new System.Windows.Forms.Button();
            this.btnMinZInc = new System.Windows.Forms.Button();
            this.btnMinYDec = new System.Windows.Forms.Button();
            this.btnMinYInc = new System.Windows.Forms.Button();
            this.btnMaxXDec = new System.Windows.Forms.Button();
            this.btnMaxXInc = new System.Windows.Forms.Button();
            this.btnMinXDec = new System.Windows.Forms.Button();
            this.btnMinXInc = new System.Windows.Forms.Button();
            this.btnFromSelection = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMaxX = new Mitero.RevitXT.Library.Components.UnitTextBoxX();
            this.txtMaxY = new Mitero.RevitXT.Library.Components.UnitTextBoxX();
            this.txtMaxZ = new Mitero.RevitXT.Library.Components.UnitTextBoxX();
            this.txtMinX = new Mitero.RevitXT.Library.Components.UnitTextBoxX();
            this.txtMinY = new Mitero.RevitXT.Library.Components.UnitTextBoxX();
            this.txtMinZ = new Mitero.RevitXT.Library.Components.UnitTextBoxX();
            this.butApply = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.trackBar = new System.Windows.Forms.TrackBar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabManual = new System.Windows.Forms.TabPage();
            this.tabRoom = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.txtRoomOffset = new Mitero.RevitXT.Library.Components.UnitTextBoxX();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tree = new Mitero.Library.Components.TreeViewToolbar2();
            this.butRoom = new System.Windows.Forms.Button();
            this.tabGrid = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.txtGridOffset = new Mitero.RevitXT.Library.Components.UnitTextBoxX();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.treeGrid = new Mitero.Library.Components.TreeViewToolbar2();
            this.butGrid = new System.Windows.Forms.Button();
            this.tabView = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cmbViews = new Telerik.WinControls.UI.RadDropDownList();
            this.chkSpaces = new System.Windows.Forms.CheckBox();
            this.chkLinked = new System.Windows.Forms.CheckBox();
            this.cmbRoom = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmbFloor = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnZoom = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabManual.SuspendLayout();
            this.tabRoom.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabGrid.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabView.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbViews)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 450);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Tag = "Cancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(318, 285);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(65, 23);
            this.btnOK.TabIndex = 100;
            this.btnOK.Tag = "Close";
            this.btnOK.Text = "Close";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 5;
            this.label1.Tag = "Width:";
            this.label1.Text = "Width:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(5, 127);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 6;
            this.label2.Tag = "Height:";
            this.label2.Text = "Height:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 7;
            this.label3.Tag = "Depth:";
            this.label3.Text = "Depth:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(1, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 9;
            this.label4.Tag = "Step:";
            this.label4.Text = "Step:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtStep);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(346, 59);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "Configure step";
            this.groupBox1.Text = "Configure step";
            // 
            // txtStep
            // 
            this.txtStep.Location = new System.Drawing.Point(60, 19);
            this.txtStep.Name = "txtStep";
            this.txtStep.Size = new System.Drawing.Size(275, 20);
            this.txtStep.TabIndex = 8;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnMaxZDec);
            this.groupBox2.Controls.Add(this.btnMaxZInc);
            this.groupBox2.Controls.Add(this.btnMaxYDec);
            this.groupBox2.Controls.Add(this.btnMaxYInc);
            this.groupBox2.Controls.Add(this.btnMinZDec);
            this.groupBox2.Controls.Add(this.btnMinZInc);
            this.groupBox2.Controls.Add(this.btnMinYDec);
            this.groupBox2.Controls.Add(this.btnMinYInc);
            this.groupBox2.Controls.Add(this.btnMaxXDec);
            this.groupBox2.Controls.Add(this.btnMaxXInc);
            this.groupBox2.Controls.Add(this.btnMinXDec);
            this.groupBox2.Controls.Add(this.btnMinXInc);
            this.groupBox2.Controls.Add(this.btnFromSelection);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtMaxX);
            this.groupBox2.Controls.Add(this.txtMaxY);
            this.groupBox2.Controls.Add(this.txtMaxZ);
            this.groupBox2.Controls.Add(this.txtMinX);
            this.groupBox2.Controls.Add(this.txtMinY);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtMinZ);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(6, 71);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(346, 161);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Tag = "Section Box Size";
            this.groupBox2.Text = "Section Box Size";
            // 
            // btnMaxZDec
            // 
            this.btnMaxZDec.Location = new System.Drawing.Point(204, 127);
            this.btnMaxZDec.Name = "btnMaxZDec";
            this.btnMaxZDec.Size = new System.Drawing.Size(23, 23);
            this.btnMaxZDec.TabIndex = 25;
            this.btnMaxZDec.Text = "-";
            this.btnMaxZDec.UseVisualStyleBackColor = true;
            this.btnMaxZDec.Click += new System.EventHandler(this.btnMaxZDec_Click);
            // 
            // btnMaxZInc
            // 
            this.btnMaxZInc.Location = new System.Drawing.Point(319, 127);
            this.btnMaxZInc.Name = "btnMaxZInc";
            this.btnMaxZInc.Size = new System.Drawing.Size(23, 23);
            this.btnMaxZInc.TabIndex = 24;
            this.btnMaxZInc.Text = "+";
            this.btnMaxZInc.UseVisualStyleBackColor = true;
            this.btnMaxZInc.Click += new System.EventHandler(this.btnMaxZInc_Click);
            // 
            // btnMaxYDec
            // 
            this.btnMaxYDec.Location = new System.Drawing.Point(204, 100);
            this.btnMaxYDec.Name = "btnMaxYDec";
            this.btnMaxYDec.Size = new System.Drawing.Size(23, 23);
            this.btnMaxYDec.TabIndex = 23;
            this.btnMaxYDec.Text = "-";
            this.btnMaxYDec.UseVisualStyleBackColor = true;
            this.btnMaxYDec.Click += new System.EventHandler(this.btnMaxYDec_Click);
            // 
            // btnMaxYInc
            // 
            this.btnMaxYInc.Location = new System.Drawing.Point(319, 100);
            this.btnMaxYInc.Name = "btnMaxYInc";
            this.btnMaxYInc.Size = new System.Drawing.Size(23, 23);
            this.btnMaxYInc.TabIndex = 22;
            this.btnMaxYInc.Text = "+";
            this.btnMaxYInc.UseVisualStyleBackColor = true;
            this.btnMaxYInc.Click += new System.EventHandler(this.btnMaxYInc_Click);
            // 
            // btnMinZDec
            // 
            this.btnMinZDec.Location = new System.Drawing.Point(60, 127);
            this.btnMinZDec.Name = "btnMinZDec";
            this.btnMinZDec.Size = new System.Drawing.Size(23, 23);
            this.btnMinZDec.TabIndex = 21;
            this.btnMinZDec.Text = "-";
            this.btnMinZDec.UseVisualStyleBackColor = true;
            this.btnMinZDec.Click += new System.EventHandler(this.btnMinZDec_Click);
            // 
            // btnMinZInc
            // 
            this.btnMinZInc.Location = new System.Drawing.Point(175, 127);
            this.btnMinZInc.Name = "btnMinZInc";
            this.btnMinZInc.Size = new System.Drawing.Size(23, 23);
            this.btnMinZInc.TabIndex = 20;
            this.btnMinZInc.Text = "+";
            this.btnMinZInc.UseVisualStyleBackColor = true;
            this.btnMinZInc.Click += new System.EventHandler(this.btnMinZInc_Click);
            // 
            // btnMinYDec
            // 
            this.btnMinYDec.Location = new System.Drawing.Point(60, 101);
            this.btnMinYDec.Name = "btnMinYDec";
            this.btnMinYDec.Size = new System.Drawing.Size(23, 23);
            this.btnMinYDec.TabIndex = 19;
            this.btnMinYDec.Text = "-";
            this.btnMinYDec.UseVisualStyleBackColor = true;
            this.btnMinYDec.Click += new System.EventHandler(this.btnMinYDec_Click);
            // 
            // btnMinYInc
            // 
            this.btnMinYInc.Location = new System.Drawing.Point(175, 101);
            this.btnMinYInc.Name = "btnMinYInc";
            this.btnMinYInc.Size = new System.Drawing.Size(23, 23);
            this.btnMinYInc.TabIndex = 18;
            this.btnMinYInc.Text = "+";
            this.btnMinYInc.UseVisualStyleBackColor = true;
            this.btnMinYInc.Click += new System.EventHandler(this.btnMinYInc_Click);
            // 
            // btnMaxXDec
            // 
            this.btnMaxXDec.Location = new System.Drawing.Point(204, 75);
            this.btnMaxXDec.Name = "btnMaxXDec";
            this.btnMaxXDec.Size = new System.Drawing.Size(23, 23);
            this.btnMaxXDec.TabIndex = 17;
            this.btnMaxXDec.Text = "-";
            this.btnMaxXDec.UseVisualStyleBackColor = true;
            this.btnMaxXDec.Click += new System.EventHandler(this.btnMaxXDec_Click);
            // 
            // btnMaxXInc
            // 
            this.btnMaxXInc.Location = new System.Drawing.Point(319, 75);
            this.btnMaxXInc.Name = "btnMaxXInc";
            this.btnMaxXInc.Size = new System.Drawing.Size(23, 23);
            this.btnMaxXInc.TabIndex = 16;
            this.btnMaxXInc.Text = "+";
            this.btnMaxXInc.UseVisualStyleBackColor = true;
            this.btnMaxXInc.Click += new System.EventHandler(this.btnMaxXInc_Click);
            // 
            // btnMinXDec
            // 
            this.btnMinXDec.Location = new System.Drawing.Point(60, 75);
            this.btnMinXDec.Name = "btnMinXDec";
            this.btnMinXDec.Size = new System.Drawing.Size(23, 23);
            this.btnMinXDec.TabIndex = 15;
            this.btnMinXDec.Text = "-";
            this.btnMinXDec.UseVisualStyleBackColor = true;
            this.btnMinXDec.Click += new System.EventHandler(this.btnMinXDec_Click);
            // 
            // btnMinXInc
            // 
            this.btnMinXInc.Location = new System.Drawing.Point(175, 75);
            this.btnMinXInc.Name = "btnMinXInc";
            this.btnMinXInc.Size = new System.Drawing.Size(23, 23);
            this.btnMinXInc.TabIndex = 14;
            this.btnMinXInc.Text = "+";
            this.btnMinXInc.UseVisualStyleBackColor = true;
            this.btnMinXInc.Click += new System.EventHandler(this.btnMinXInc_Click);
            // 
            // btnFromSelection
            // 
            this.btnFromSelection.Location = new System.Drawing.Point(60, 19);
            this.btnFromSelection.Name = "btnFromSelection";
            this.btnFromSelection.Size = new System.Drawing.Size(275, 23);
            this.btnFromSelection.TabIndex = 13;
            this.btnFromSelection.Tag = "Set From Selection";
            this.btnFromSelection.Text = "Set From Selection";
            this.btnFromSelection.UseVisualStyleBackColor = true;
            this.btnFromSelection.Click += new System.EventHandler(this.btnFromSelection_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(239, 57);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 13);
            this.label6.TabIndex = 12;
            this.label6.Tag = "Max";
            this.label6.Text = "Max";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(103, 57);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 13);
            this.label5.TabIndex = 11;
            this.label5.Tag = "Min";
            this.label5.Text = "Min";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMaxX
            // 
            this.txtMaxX.Location = new System.Drawing.Point(233, 77);
            this.txtMaxX.Name = "txtMaxX";
            this.txtMaxX.Size = new System.Drawing.Size(80, 20);
            this.txtMaxX.TabIndex = 8;
            this.txtMaxX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaxX_KeyDown);
            this.txtMaxX.Validated += new System.EventHandler(this.txtMaxX_Validated);
            // 
            // txtMaxY
            // 
            this.txtMaxY.Location = new System.Drawing.Point(233, 103);
            this.txtMaxY.Name = "txtMaxY";
            this.txtMaxY.Size = new System.Drawing.Size(80, 20);
            this.txtMaxY.TabIndex = 9;
            this.txtMaxY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaxY_KeyDown);
            this.txtMaxY.Validated += new System.EventHandler(this.txtMaxY_Validated);
            // 
            // txtMaxZ
            // 
            this.txtMaxZ.Location = new System.Drawing.Point(233, 129);
            this.txtMaxZ.Name = "txtMaxZ";
            this.txtMaxZ.Size = new System.Drawing.Size(80, 20);
            this.txtMaxZ.TabIndex = 10;
            this.txtMaxZ.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaxZ_KeyDown);
            this.txtMaxZ.Validated += new System.EventHandler(this.txtMaxZ_Validated);
            // 
            // txtMinX
            // 
            this.txtMinX.Location = new System.Drawing.Point(89, 77);
            this.txtMinX.Name = "txtMinX";
            this.txtMinX.Size = new System.Drawing.Size(80, 20);
            this.txtMinX.TabIndex = 2;
            this.txtMinX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMinX_KeyDown);
            this.txtMinX.Validated += new System.EventHandler(this.txtMinX_Validated);
            // 
            // txtMinY
            // 
            this.txtMinY.Location = new System.Drawing.Point(89, 103);
            this.txtMinY.Name = "txtMinY";
            this.txtMinY.Size = new System.Drawing.Size(80, 20);
            this.txtMinY.TabIndex = 3;
            this.txtMinY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMinY_KeyDown);
            this.txtMinY.Validated += new System.EventHandler(this.txtMinY_Validated);
            // 
            // txtMinZ
            // 
            this.txtMinZ.Location = new System.Drawing.Point(89, 129);
            this.txtMinZ.Name = "txtMinZ";
            this.txtMinZ.Size = new System.Drawing.Size(80, 20);
            this.txtMinZ.TabIndex = 4;
            this.txtMinZ.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtMinZ_MouseClick);
            this.txtMinZ.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMinZ_KeyDown);
            this.txtMinZ.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtMinZ_MouseDoubleClick);
            this.txtMinZ.Validated += new System.EventHandler(this.txtMinZ_Validated);
            // 
            // butApply
            // 
            this.butApply.Location = new System.Drawing.Point(278, 450);
            this.butApply.Name = "butApply";
            this.butApply.Size = new System.Drawing.Size(75, 23);
            this.butApply.TabIndex = 12;
            this.butApply.Tag = "Apply";
            this.butApply.Text = "Apply";
            this.butApply.UseVisualStyleBackColor = true;
            this.butApply.Visible = false;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(0, 290);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 13);
            this.label7.TabIndex = 14;
            this.label7.Tag = "Transp.";
            this.label7.Text = "Transp.";
            // 
            // trackBar
            // 
            this.trackBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.trackBar.Location = new System.Drawing.Point(49, 285);
            this.trackBar.Maximum = 100;
            this.trackBar.Minimum = 10;
            this.trackBar.Name = "trackBar";
            this.trackBar.Size = new System.Drawing.Size(74, 45);
            this.trackBar.TabIndex = 13;
            this.trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar.Value = 100;
            this.trackBar.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabManual);
            this.tabControl1.Controls.Add(this.tabRoom);
            this.tabControl1.Controls.Add(this.tabGrid);
            this.tabControl1.Controls.Add(this.tabView);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(371, 267);
            this.tabControl1.TabIndex = 15;
            this.tabControl1.Tag = "";
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabManual
            // 
            this.tabManual.Controls.Add(this.groupBox1);
            this.tabManual.Controls.Add(this.groupBox2);
            this.tabManual.Location = new System.Drawing.Point(4, 22);
            this.tabManual.Name = "tabManual";
            this.tabManual.Padding = new System.Windows.Forms.Padding(3);
            this.tabManual.Size = new System.Drawing.Size(363, 241);
            this.tabManual.TabIndex = 0;
            this.tabManual.Tag = "Manual";
            this.tabManual.Text = "manual";
            this.tabManual.UseVisualStyleBackColor = true;
            // 
            // tabRoom
            // 
            this.tabRoom.Controls.Add(this.label8);
            this.tabRoom.Controls.Add(this.txtRoomOffset);
            this.tabRoom.Controls.Add(this.groupBox4);
            this.tabRoom.Controls.Add(this.butRoom);
            this.tabRoom.Location = new System.Drawing.Point(4, 22);
            this.tabRoom.Name = "tabRoom";
            this.tabRoom.Padding = new System.Windows.Forms.Padding(3);
            this.tabRoom.Size = new System.Drawing.Size(363, 241);
            this.tabRoom.TabIndex = 1;
            this.tabRoom.Tag = "Room/Space";
            this.tabRoom.Text = "Room/Space";
            this.tabRoom.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.Location = new System.Drawing.Point(3, 217);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 13);
            this.label8.TabIndex = 17;
            this.label8.Tag = "Offset:";
            this.label8.Text = "Offset:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRoomOffset
            // 
            this.txtRoomOffset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRoomOffset.Location = new System.Drawing.Point(54, 214);
            this.txtRoomOffset.Name = "txtRoomOffset";
            this.txtRoomOffset.Size = new System.Drawing.Size(151, 20);
            this.txtRoomOffset.TabIndex = 2;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.tree);
            this.groupBox4.Location = new System.Drawing.Point(6, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(351, 200);
            this.groupBox4.TabIndex = 16;
            this.groupBox4.TabStop = false;
            this.groupBox4.Tag = "Room";
            this.groupBox4.Text = "room";
            // 
            // tree
            // 
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.Mitero_ExpandOnClick = true;
            this.tree.Mitero_ShowCheckBox = true;
            this.tree.Mitero_ShowCheckButtons = false;
            this.tree.Mitero_ShowCheckSelectedButton = false;
            this.tree.Mitero_ShowFilterButton = false;
            this.tree.Mitero_ShowFilterTextBox = false;
            this.tree.Location = new System.Drawing.Point(3, 16);
            this.tree.Name = "tree";
            this.tree.Size = new System.Drawing.Size(345, 181);
            this.tree.TabIndex = 0;
            // 
            // butRoom
            // 
            this.butRoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butRoom.Location = new System.Drawing.Point(211, 213);
            this.butRoom.Name = "butRoom";
            this.butRoom.Size = new System.Drawing.Size(137, 23);
            this.butRoom.TabIndex = 14;
            this.butRoom.Tag = "Preview Section Box";
            this.butRoom.Text = "room";
            this.butRoom.UseVisualStyleBackColor = true;
            this.butRoom.Click += new System.EventHandler(this.butRoom_Click);
            // 
            // tabGrid
            // 
            this.tabGrid.Controls.Add(this.label9);
            this.tabGrid.Controls.Add(this.txtGridOffset);
            this.tabGrid.Controls.Add(this.groupBox6);
            this.tabGrid.Controls.Add(this.butGrid);
            this.tabGrid.Location = new System.Drawing.Point(4, 22);
            this.tabGrid.Name = "tabGrid";
            this.tabGrid.Padding = new System.Windows.Forms.Padding(3);
            this.tabGrid.Size = new System.Drawing.Size(363, 241);
            this.tabGrid.TabIndex = 3;
            this.tabGrid.Tag = "Grids";
            this.tabGrid.Text = "Grids";
            this.tabGrid.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.Location = new System.Drawing.Point(3, 217);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(51, 13);
            this.label9.TabIndex = 21;
            this.label9.Tag = "Offset:";
            this.label9.Text = "Offset:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtGridOffset
            // 
            this.txtGridOffset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGridOffset.Location = new System.Drawing.Point(54, 214);
            this.txtGridOffset.Name = "txtGridOffset";
            this.txtGridOffset.Size = new System.Drawing.Size(151, 20);
            this.txtGridOffset.TabIndex = 20;
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox6.Controls.Add(this.treeGrid);
            this.groupBox6.Location = new System.Drawing.Point(6, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(351, 200);
            this.groupBox6.TabIndex = 18;
            this.groupBox6.TabStop = false;
            this.groupBox6.Tag = "Grid";
            this.groupBox6.Text = "grid";
            // 
            // treeGrid
            // 
            this.treeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeGrid.Mitero_ExpandOnClick = true;
            this.treeGrid.Mitero_ShowCheckBox = true;
            this.treeGrid.Mitero_ShowCheckButtons = false;
            this.treeGrid.Mitero_ShowCheckSelectedButton = false;
            this.treeGrid.Mitero_ShowFilterButton = false;
            this.treeGrid.Mitero_ShowFilterTextBox = false;
            this.treeGrid.Location = new System.Drawing.Point(3, 16);
            this.treeGrid.Name = "treeGrid";
            this.treeGrid.Size = new System.Drawing.Size(345, 181);
            this.treeGrid.TabIndex = 0;
            // 
            // butGrid
            // 
            this.butGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.butGrid.Location = new System.Drawing.Point(211, 213);
            this.butGrid.Name = "butGrid";
            this.butGrid.Size = new System.Drawing.Size(137, 23);
            this.butGrid.TabIndex = 17;
            this.butGrid.Tag = "Preview Section Box";
            this.butGrid.Text = "room";
            this.butGrid.UseVisualStyleBackColor = true;
            this.butGrid.Click += new System.EventHandler(this.butGrid_Click);
            // 
            // tabView
            // 
            this.tabView.Controls.Add(this.groupBox5);
            this.tabView.Location = new System.Drawing.Point(4, 22);
            this.tabView.Name = "tabView";
            this.tabView.Padding = new System.Windows.Forms.Padding(3);
            this.tabView.Size = new System.Drawing.Size(363, 241);
            this.tabView.TabIndex = 2;
            this.tabView.Tag = "View";
            this.tabView.Text = "view";
            this.tabView.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cmbViews);
            this.groupBox5.Location = new System.Drawing.Point(6, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(351, 50);
            this.groupBox5.TabIndex = 16;
            this.groupBox5.TabStop = false;
            this.groupBox5.Tag = "Select View";
            this.groupBox5.Text = "Select View";
            // 
            // cmbViews
            // 
            this.cmbViews.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbViews.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cmbViews.DropDownAnimationEnabled = true;
            this.cmbViews.DropDownHeight = 200;
            this.cmbViews.DropDownMinSize = new System.Drawing.Size(0, 200);
            this.cmbViews.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
            this.cmbViews.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbViews.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbViews.Location = new System.Drawing.Point(6, 19);
            this.cmbViews.Name = "cmbViews";
            this.cmbViews.RootElement.ControlBounds = new System.Drawing.Rectangle(6, 19, 125, 20);
            this.cmbViews.RootElement.StretchVertically = true;
            this.cmbViews.Size = new System.Drawing.Size(339, 20);
            this.cmbViews.TabIndex = 17;
            // 
            // chkSpaces
            // 
            this.chkSpaces.AutoSize = true;
            this.chkSpaces.Checked = true;
            this.chkSpaces.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSpaces.Location = new System.Drawing.Point(6, 46);
            this.chkSpaces.Name = "chkSpaces";
            this.chkSpaces.Size = new System.Drawing.Size(98, 17);
            this.chkSpaces.TabIndex = 17;
            this.chkSpaces.Tag = "Include spaces";
            this.chkSpaces.Text = "Include spaces";
            this.chkSpaces.UseVisualStyleBackColor = true;
            this.chkSpaces.CheckedChanged += new System.EventHandler(this.chkSpaces_CheckedChanged);
            // 
            // chkLinked
            // 
            this.chkLinked.AutoSize = true;
            this.chkLinked.Checked = true;
            this.chkLinked.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLinked.Location = new System.Drawing.Point(107, 46);
            this.chkLinked.Name = "chkLinked";
            this.chkLinked.Size = new System.Drawing.Size(231, 17);
            this.chkLinked.TabIndex = 18;
            this.chkLinked.Tag = "Include rooms (and spaces) from linked files";
            this.chkLinked.Text = "Include rooms (and spaces) from linked files";
            this.chkLinked.UseVisualStyleBackColor = true;
            this.chkLinked.CheckedChanged += new System.EventHandler(this.chkLinked_CheckedChanged);
            // 
            // cmbRoom
            // 
            this.cmbRoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRoom.FormattingEnabled = true;
            this.cmbRoom.Location = new System.Drawing.Point(175, 19);
            this.cmbRoom.Name = "cmbRoom";
            this.cmbRoom.Size = new System.Drawing.Size(163, 21);
            this.cmbRoom.TabIndex = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkLinked);
            this.groupBox3.Controls.Add(this.chkSpaces);
            this.groupBox3.Controls.Add(this.cmbFloor);
            this.groupBox3.Controls.Add(this.cmbRoom);
            this.groupBox3.Location = new System.Drawing.Point(12, 313);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(371, 69);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            this.groupBox3.Tag = "Floor";
            this.groupBox3.Text = "Floor";
            this.groupBox3.Visible = false;
            // 
            // cmbFloor
            // 
            this.cmbFloor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFloor.FormattingEnabled = true;
            this.cmbFloor.Location = new System.Drawing.Point(6, 19);
            this.cmbFloor.Name = "cmbFloor";
            this.cmbFloor.Size = new System.Drawing.Size(163, 21);
            this.cmbFloor.TabIndex = 0;
            this.cmbFloor.SelectedIndexChanged += new System.EventHandler(this.cmbFloor_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(158, 285);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(83, 23);
            this.button1.TabIndex = 100;
            this.button1.Tag = "New 3D View";
            this.button1.Text = "New 3D View";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Create3dViewBt_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnApply.Location = new System.Drawing.Point(247, 285);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(65, 23);
            this.btnApply.TabIndex = 101;
            this.btnApply.Tag = "Apply";
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnZoom
            // 
            this.btnZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZoom.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnZoom.Image = global::Mitero.RevitXT.Properties.Resources.zoomto_16;
            this.btnZoom.Location = new System.Drawing.Point(129, 285);
            this.btnZoom.Name = "btnZoom";
            this.btnZoom.Size = new System.Drawing.Size(23, 23);
            this.btnZoom.TabIndex = 102;
            this.btnZoom.Tag = "";
            this.btnZoom.UseVisualStyleBackColor = true;
            this.btnZoom.Click += new System.EventHandler(this.btnZoom_Click);
            // 
            // SectionBoxEditorForm
            // 
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(392, 319);
            this.Controls.Add(this.btnZoom);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.butApply);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "SectionBoxEditorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "Section Box Editor";
            this.Text = "Section Box Editor";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SectionBoxEditorForm_FormClosed);
            this.Load += new System.EventHandler(this.SectionBoxEditorForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabManual.ResumeLayout(false);
            this.tabRoom.ResumeLayout(false);
            this.tabRoom.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.tabGrid.ResumeLayout(false);
            this.tabGrid.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.tabView.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbViews)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private Mitero.RevitXT.Library.Components.UnitTextBoxX txtMinX;
        private Mitero.RevitXT.Library.Components.UnitTextBoxX txtMinY;
        private Mitero.RevitXT.Library.Components.UnitTextBoxX txtMinZ;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private Mitero.RevitXT.Library.Components.UnitTextBoxX txtStep;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private Mitero.RevitXT.Library.Components.UnitTextBoxX txtMaxX;
        private Mitero.RevitXT.Library.Components.UnitTextBoxX txtMaxY;
        private Mitero.RevitXT.Library.Components.UnitTextBoxX txtMaxZ;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button butApply;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TrackBar trackBar;
        private System.Windows.Forms.Button btnFromSelection;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabManual;
        private System.Windows.Forms.TabPage tabRoom;
        private System.Windows.Forms.Button butRoom;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox cmbFloor;
        private System.Windows.Forms.ComboBox cmbRoom;
        private System.Windows.Forms.TabPage tabView;
        private System.Windows.Forms.GroupBox groupBox5;
        private Telerik.WinControls.UI.RadDropDownList cmbViews;
        private System.Windows.Forms.CheckBox chkSpaces;
        private System.Windows.Forms.CheckBox chkLinked;
        private Mitero.Library.Components.TreeViewToolbar2 tree;
        private System.Windows.Forms.TabPage tabGrid;
        private System.Windows.Forms.GroupBox groupBox6;
        private Mitero.Library.Components.TreeViewToolbar2 treeGrid;
        private System.Windows.Forms.Button butGrid;
        private System.Windows.Forms.Button btnMinXInc;
        private System.Windows.Forms.Button btnMinXDec;
        private System.Windows.Forms.Button btnMaxXDec;
        private System.Windows.Forms.Button btnMaxXInc;
        private System.Windows.Forms.Button btnMaxZDec;
        private System.Windows.Forms.Button btnMaxZInc;
        private System.Windows.Forms.Button btnMaxYDec;
        private System.Windows.Forms.Button btnMaxYInc;
        private System.Windows.Forms.Button btnMinZDec;
        private System.Windows.Forms.Button btnMinZInc;
        private System.Windows.Forms.Button btnMinYDec;
        private System.Windows.Forms.Button btnMinYInc;
        private Mitero.RevitXT.Library.Components.UnitTextBoxX txtRoomOffset;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnZoom;
        private Mitero.RevitXT.Library.Components.UnitTextBoxX txtGridOffset;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
    }
}
