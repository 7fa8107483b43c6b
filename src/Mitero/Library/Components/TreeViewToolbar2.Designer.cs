using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

namespace Mitero.Library.Components
{
    public partial class TreeViewToolbar2 : UserControl
    {
        // UserControl overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private IContainer components;
        public ToolStripSeparator ToolStripSeparator1;
        public ToolStripButton ButtonExpandAll;
        public ToolStripButton ButtonCollapseAll;
        public ToolStripSeparator ToolStripSeparator2;
        public ToolStripTextBox TextBoxFilter;
        public Telerik.WinControls.UI.RadTreeView TreeView;

        public System.Windows.Forms.ToolStrip ToolStrip;
        public System.Windows.Forms.ToolStripButton ButtonCollapseSelected;
        public System.Windows.Forms.ToolStripButton ButtonExpandSelected;
        public System.Windows.Forms.ToolStripButton ButtonCheckNone;
        public System.Windows.Forms.ToolStripButton ButtonInvert;
        public System.Windows.Forms.ToolStripButton ButtonCheckAll;
        public System.Windows.Forms.ToolStripButton ButtonCheckSelected;
        public System.Windows.Forms.ToolStripButton ButtonUncheckSelected;
        public System.Windows.Forms.ToolStripButton ButtonFilter;
        public System.Windows.Forms.ToolStripLabel ToolStripLabel;
        public ToolStripButton ButtonExpandFirst;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TreeViewToolbar2));
            ToolStrip = new ToolStrip();
            ButtonCheckAll = new ToolStripButton();
            ButtonCheckNone = new ToolStripButton();
            ButtonInvert = new ToolStripButton();
            ButtonCheckSelected = new ToolStripButton();
            ButtonUncheckSelected = new ToolStripButton();
            ToolStripSeparator1 = new ToolStripSeparator();
            ButtonCollapseSelected = new ToolStripButton();
            ButtonExpandSelected = new ToolStripButton();
            ButtonCollapseAll = new ToolStripButton();
            ButtonExpandAll = new ToolStripButton();
            ButtonExpandFirst = new ToolStripButton();
            ToolStripSeparator2 = new ToolStripSeparator();
            TextBoxFilter = new ToolStripTextBox();
            ButtonFilter = new ToolStripButton();
            ToolStripLabel = new ToolStripLabel();
            TreeView = new Telerik.WinControls.UI.RadTreeView();
            ToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)TreeView).BeginInit();
            SuspendLayout();
            //
            //ToolStrip
            //
            ToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            ToolStrip.Items.AddRange(new ToolStripItem[] { ButtonCheckAll, ButtonCheckNone, ButtonInvert, ButtonCheckSelected, ButtonUncheckSelected, ToolStripSeparator1, ButtonCollapseSelected, ButtonExpandSelected, ButtonCollapseAll, ButtonExpandAll, ButtonExpandFirst, ToolStripSeparator2, TextBoxFilter, ButtonFilter, ToolStripLabel });
            ToolStrip.Location = new System.Drawing.Point(0, 0);
            ToolStrip.Name = "ToolStrip";
            ToolStrip.Size = new System.Drawing.Size(537, 25);
            ToolStrip.TabIndex = 0;
            ToolStrip.Text = "toolStrip";
            //
            //ButtonCheckAll
            //
            ButtonCheckAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ButtonCheckAll.Image = (System.Drawing.Image)resources.GetObject("ButtonCheckAll.Image");
            ButtonCheckAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            ButtonCheckAll.Name = "ButtonCheckAll";
            ButtonCheckAll.Size = new System.Drawing.Size(23, 22);
            ButtonCheckAll.Tag = "CheckAll";
            ButtonCheckAll.Text = "CheckAll";
            ButtonCheckAll.Click += new EventHandler(btnCheckAll_Click);
            //
            //ButtonCheckNone
            //
            ButtonCheckNone.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ButtonCheckNone.Image = (System.Drawing.Image)resources.GetObject("ButtonCheckNone.Image");
            ButtonCheckNone.ImageTransparentColor = System.Drawing.Color.Magenta;
            ButtonCheckNone.Name = "ButtonCheckNone";
            ButtonCheckNone.Size = new System.Drawing.Size(23, 22);
            ButtonCheckNone.Tag = "CheckNone";
            ButtonCheckNone.Text = "CheckNone";
            ButtonCheckNone.Click += new EventHandler(btnCheckNone_Click);
            //
            //ButtonInvert
            //
            ButtonInvert.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ButtonInvert.Image = (System.Drawing.Image)resources.GetObject("ButtonInvert.Image");
            ButtonInvert.ImageTransparentColor = System.Drawing.Color.Magenta;
            ButtonInvert.Name = "ButtonInvert";
            ButtonInvert.Size = new System.Drawing.Size(23, 22);
            ButtonInvert.Tag = "InvertSelection";
            ButtonInvert.Text = "InvertSelection";
            ButtonInvert.Click += new EventHandler(btnInvert_Click);
            //
            //ButtonCheckSelected
            //
            ButtonCheckSelected.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ButtonCheckSelected.Image = (System.Drawing.Image)resources.GetObject("ButtonCheckSelected.Image");
            ButtonCheckSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            ButtonCheckSelected.Name = "ButtonCheckSelected";
            ButtonCheckSelected.Size = new System.Drawing.Size(23, 22);
            ButtonCheckSelected.Tag = "CheckSelected";
            ButtonCheckSelected.Text = "CheckSelected";
            ButtonCheckSelected.Visible = false;
            ButtonCheckSelected.Click += new EventHandler(ButtonCheckSelected_Click);
            //
            //ButtonUncheckSelected
            //
            ButtonUncheckSelected.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ButtonUncheckSelected.Image = (System.Drawing.Image)resources.GetObject("ButtonUncheckSelected.Image");
            ButtonUncheckSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            ButtonUncheckSelected.Name = "ButtonUncheckSelected";
            ButtonUncheckSelected.Size = new System.Drawing.Size(23, 22);
            ButtonUncheckSelected.Tag = "UncheckSelected";
            ButtonUncheckSelected.Text = "UncheckSelected";
            ButtonUncheckSelected.Visible = false;
            ButtonUncheckSelected.Click += new EventHandler(ButtonUncheckSelected_Click);
            //
            //ToolStripSeparator1
            //
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            //
            //ButtonCollapseSelected
            //
            ButtonCollapseSelected.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ButtonCollapseSelected.Image = (System.Drawing.Image)resources.GetObject("ButtonCollapseSelected.Image");
            ButtonCollapseSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            ButtonCollapseSelected.Name = "ButtonCollapseSelected";
            ButtonCollapseSelected.Size = new System.Drawing.Size(23, 22);
            ButtonCollapseSelected.Tag = "CollapseSelected";
            ButtonCollapseSelected.Text = "CollapseSelected";
            ButtonCollapseSelected.ToolTipText = "CollapseSelected";
            ButtonCollapseSelected.Visible = false;
            ButtonCollapseSelected.Click += new EventHandler(btnCollapseSelected_Click);
            //
            //ButtonExpandSelected
            //
            ButtonExpandSelected.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ButtonExpandSelected.Image = (System.Drawing.Image)resources.GetObject("ButtonExpandSelected.Image");
            ButtonExpandSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            ButtonExpandSelected.Name = "ButtonExpandSelected";
            ButtonExpandSelected.Size = new System.Drawing.Size(23, 22);
            ButtonExpandSelected.Tag = "ExpandSelected";
            ButtonExpandSelected.Text = "ExpandSelected";
            ButtonExpandSelected.ToolTipText = "ExpandSelected";
            ButtonExpandSelected.Visible = false;
            ButtonExpandSelected.Click += new EventHandler(btnExpandSelected_Click);
            //
            //ButtonCollapseAll
            //
            ButtonCollapseAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ButtonCollapseAll.Image = (System.Drawing.Image)resources.GetObject("ButtonCollapseAll.Image");
            ButtonCollapseAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            ButtonCollapseAll.Name = "ButtonCollapseAll";
            ButtonCollapseAll.Size = new System.Drawing.Size(23, 22);
            ButtonCollapseAll.Tag = "CollapseAll";
            ButtonCollapseAll.Text = "CollapseAll";
            ButtonCollapseAll.Click += new EventHandler(btnCollapseAll_Click);
            //
            //ButtonExpandAll
            //
            ButtonExpandAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ButtonExpandAll.Image = (System.Drawing.Image)resources.GetObject("ButtonExpandAll.Image");
            ButtonExpandAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            ButtonExpandAll.Name = "ButtonExpandAll";
            ButtonExpandAll.Size = new System.Drawing.Size(23, 22);
            ButtonExpandAll.Tag = "ExpandAll";
            ButtonExpandAll.Text = "ExpandAll";
            ButtonExpandAll.Click += new EventHandler(btnExpandAll_Click);
            //
            //ButtonExpandFirst
            //
            ButtonExpandFirst.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ButtonExpandFirst.Image = (System.Drawing.Image)resources.GetObject("ButtonExpandFirst.Image");
            ButtonExpandFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            ButtonExpandFirst.Name = "ButtonExpandFirst";
            ButtonExpandFirst.Size = new System.Drawing.Size(23, 22);
            ButtonExpandFirst.Tag = "ExpandFirst";
            ButtonExpandFirst.Text = "ExpandFirst";
            ButtonExpandFirst.Visible = false;
            ButtonExpandFirst.Click += new EventHandler(ButtonExpandFirst_Click);
            //
            //ToolStripSeparator2
            //
            ToolStripSeparator2.Name = "ToolStripSeparator2";
            ToolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            //
            //TextBoxFilter
            //
            TextBoxFilter.Alignment = ToolStripItemAlignment.Right;
            TextBoxFilter.BorderStyle = BorderStyle.FixedSingle;
            TextBoxFilter.Name = "TextBoxFilter";
            TextBoxFilter.Size = new System.Drawing.Size(100, 25);
            TextBoxFilter.TextChanged += new EventHandler(txtFilter_TextChanged);
            //
            //ButtonFilter
            //
            ButtonFilter.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ButtonFilter.Image = (System.Drawing.Image)resources.GetObject("ButtonFilter.Image");
            ButtonFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            ButtonFilter.Name = "ButtonFilter";
            ButtonFilter.Size = new System.Drawing.Size(23, 22);
            ButtonFilter.Tag = "Filter nodes";
            ButtonFilter.Text = "Filter nodes";
            ButtonFilter.Visible = false;
            ButtonFilter.Click += new EventHandler(ButtonFilter_Click);
            //
            //ToolStripLabel
            //
            ToolStripLabel.Alignment = ToolStripItemAlignment.Right;
            ToolStripLabel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStripLabel.Image = (System.Drawing.Image)resources.GetObject("ToolStripLabel.Image");
            ToolStripLabel.Name = "ToolStripLabel";
            ToolStripLabel.Size = new System.Drawing.Size(16, 22);
            ToolStripLabel.Tag = "FilterValues";
            ToolStripLabel.Text = "Filter";
            //
            //TreeView
            //
            TreeView.AccessibleRole = AccessibleRole.Outline;
            TreeView.AllowDrop = true;
            TreeView.BackColor = System.Drawing.SystemColors.Window;
            TreeView.CheckBoxes = true;
            TreeView.HideSelection = true;
            TreeView.FullRowSelect = false;
            TreeView.HotTracking = false;
            TreeView.MultiSelect = false;
            TreeView.KeyboardSearchEnabled = false;
            TreeView.ShowLines = true;
            TreeView.ShowRootLines = true;
            TreeView.PathSeparator = ",";
            TreeView.Dock = DockStyle.Fill; 
            TreeView.FullRowSelect = false;
            TreeView.Location = new System.Drawing.Point(0, 25);
            TreeView.MultiSelect = true;
            TreeView.Name = "TreeView";
            TreeView.PathSeparator = ";";
            TreeView.Size = new System.Drawing.Size(537, 462);
            TreeView.TabIndex = 1;
            TreeView.Text = "TreeView";
            //
            //TreeViewToolbar
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            Controls.Add(TreeView);
            Controls.Add(ToolStrip);
            Name = "TreeViewToolbar";
            Size = new System.Drawing.Size(537, 487);
            ToolStrip.ResumeLayout(false);
            ToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)TreeView).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        [Category("Mitero"), Description("Ali naj prikaže checkboxe pred vsemi node-i."), Browsable(true)]
        public bool Mitero_ShowCheckBox
        {
            get
            {
                return TreeView.CheckBoxes;
            }

            set
            {
                TreeView.CheckBoxes = value;
            }
        }

        [Category("Mitero"), Description("Ali prikaze gumb, za filtriranje elementov."), Browsable(true)]
        public bool Mitero_ShowFilterButton
        {
            get
            {
                return ButtonFilter.Visible;
            }

            set
            {
                ButtonFilter.Visible = value;
            }
        }

        [Category("Mitero"), Description("Ali prikaze gumb za oznacevanje izbranega node-a."), Browsable(true)]
        public bool Mitero_ShowCheckSelectedButton
        {
            get
            {
                return ButtonCheckSelected.Visible;
            }

            set
            {
                ButtonCheckSelected.Visible = value;
            }
        }

        [Category("Mitero"), Description("Ali prikaze gumbe za oznacevanje node-ov."), Browsable(true)]
        public bool Mitero_ShowCheckButtons
        {
            get
            {
                return ButtonCheckAll.Visible;
            }

            set
            {
                ButtonCheckAll.Visible = value;
                ButtonCheckNone.Visible = value;
                ButtonCheckSelected.Visible = value;
                ButtonInvert.Visible = value;
                ToolStripSeparator1.Visible = value;
            }
        }

        [Category("Mitero"), Description("Ali prikaze textbox, za vpis filtra."), Browsable(true)]
        public bool Mitero_ShowFilterTextBox
        {
            get
            {
                return TextBoxFilter.Visible;
            }

            set
            {
                TextBoxFilter.Visible = value;
                ToolStripLabel.Visible = value;
            }
        }

        [Category("Mitero"), Description("Expand on click."), Browsable(true)]
        public bool Mitero_ExpandOnClick
        {
            get
            {
                return TreeView.ToggleMode == Telerik.WinControls.UI.ToggleMode.SingleClick;
            }

            set
            {
                TreeView.ToggleMode = value ? Telerik.WinControls.UI.ToggleMode.SingleClick : Telerik.WinControls.UI.ToggleMode.DoubleClick;
            }
        }

        [Category("Mitero"), Description("Multi select."), Browsable(true), DefaultValue(true)]
        public bool Mitero_MultiSelect
        {
            get
            {
                return TreeView.MultiSelect;
            }

            set
            {
                TreeView.MultiSelect = value;
            }
        }

        [Category("Mitero"), Description("Visibility for expand/collapse selected buttons."), Browsable(true), DefaultValue(false)]
        public bool Mitero_ShowExpandSelected
        {
            get
            {
                return ButtonExpandSelected.Visible;
            }

            set
            {
                ButtonCollapseSelected.Visible = value;
                ButtonExpandSelected.Visible = value;
            }
        }
    }
}
