using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace Mitero.Library.Components
{
    public class TreeViewToolbar2 : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        public ToolStripSeparator ToolStripSeparator1;
        public ToolStripButton ButtonExpandAll;
        public ToolStripButton ButtonCollapseAll;
        public ToolStripSeparator ToolStripSeparator2;
        public ToolStripTextBox TextBoxFilter;
        public Telerik.WinControls.UI.RadTreeView TreeView;
        public ToolStrip ToolStrip;
        public ToolStripButton ButtonCollapseSelected;
        public ToolStripButton ButtonExpandSelected;
        public ToolStripButton ButtonCheckNone;
        public ToolStripButton ButtonInvert;
        public ToolStripButton ButtonCheckAll;
        public ToolStripButton ButtonCheckSelected;
        public ToolStripButton ButtonUncheckSelected;
        public ToolStripButton ButtonFilter;
        public ToolStripLabel ToolStripLabel;
        public ToolStripButton ButtonExpandFirst;

        #region Code created by the designer

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mitero.Library.Components.TreeViewToolbar2));
            this.ToolStrip = new ToolStrip();
            this.ButtonCheckAll = new ToolStripButton();
            this.ButtonCheckNone = new ToolStripButton();
            this.ButtonInvert = new ToolStripButton();
            this.ButtonCheckSelected = new ToolStripButton();
            this.ButtonUncheckSelected = new ToolStripButton();
            this.ToolStripSeparator1 = new ToolStripSeparator();
            this.ButtonCollapseSelected = new ToolStripButton();
            this.ButtonExpandSelected = new ToolStripButton();
            this.ButtonCollapseAll = new ToolStripButton();
            this.ButtonExpandAll = new ToolStripButton();
            this.ButtonExpandFirst = new ToolStripButton();
            this.ToolStripSeparator2 = new ToolStripSeparator();
            this.TextBoxFilter = new ToolStripTextBox();
            this.ButtonFilter = new ToolStripButton();
            this.ToolStripLabel = new ToolStripLabel();
            this.TreeView = new Telerik.WinControls.UI.RadTreeView();
            this.ToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.TreeView).BeginInit();
            this.SuspendLayout();
            // 
            // ToolStrip
            // 
            this.ToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.ToolStrip.Items.AddRange(new ToolStripItem[] {
            this.ButtonCheckAll,
            this.ButtonCheckNone,
            this.ButtonInvert,
            this.ButtonCheckSelected,
            this.ButtonUncheckSelected,
            this.ToolStripSeparator1,
            this.ButtonCollapseSelected,
            this.ButtonExpandSelected,
            this.ButtonCollapseAll,
            this.ButtonExpandAll,
            this.ButtonExpandFirst,
            this.ToolStripSeparator2,
            this.TextBoxFilter,
            this.ButtonFilter,
            this.ToolStripLabel});
            this.ToolStrip.Location = new Point(0, 0);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new Size(537, 25);
            this.ToolStrip.TabIndex = 0;
            this.ToolStrip.Text = "toolStrip";
            // 
            // ButtonCheckAll
            // 
            this.ButtonCheckAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ButtonCheckAll.Image = (Image)resources.GetObject("ButtonCheckAll.Image");
            this.ButtonCheckAll.ImageTransparentColor = Color.Magenta;
            this.ButtonCheckAll.Name = "ButtonCheckAll";
            this.ButtonCheckAll.Size = new Size(23, 22);
            this.ButtonCheckAll.Tag = "CheckAll";
            this.ButtonCheckAll.Text = "CheckAll";
            this.ButtonCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
            // 
            // ButtonCheckNone
            // 
            this.ButtonCheckNone.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ButtonCheckNone.Image = (Image)resources.GetObject("ButtonCheckNone.Image");
            this.ButtonCheckNone.ImageTransparentColor = Color.Magenta;
            this.ButtonCheckNone.Name = "ButtonCheckNone";
            this.ButtonCheckNone.Size = new Size(23, 22);
            this.ButtonCheckNone.Tag = "CheckNone";
            this.ButtonCheckNone.Text = "CheckNone";
            this.ButtonCheckNone.Click += new System.EventHandler(this.btnCheckNone_Click);
            // 
            // ButtonInvert
            // 
            this.ButtonInvert.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ButtonInvert.Image = (Image)resources.GetObject("ButtonInvert.Image");
            this.ButtonInvert.ImageTransparentColor = Color.Magenta;
            this.ButtonInvert.Name = "ButtonInvert";
            this.ButtonInvert.Size = new Size(23, 22);
            this.ButtonInvert.Tag = "InvertSelection";
            this.ButtonInvert.Text = "InvertSelection";
            this.ButtonInvert.Click += new System.EventHandler(this.btnInvert_Click);
            // 
            // ButtonCheckSelected
            // 
            this.ButtonCheckSelected.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ButtonCheckSelected.Image = (Image)resources.GetObject("ButtonCheckSelected.Image");
            this.ButtonCheckSelected.ImageTransparentColor = Color.Magenta;
            this.ButtonCheckSelected.Name = "ButtonCheckSelected";
            this.ButtonCheckSelected.Size = new Size(23, 22);
            this.ButtonCheckSelected.Tag = "CheckSelected";
            this.ButtonCheckSelected.Text = "CheckSelected";
            this.ButtonCheckSelected.Visible = false;
            this.ButtonCheckSelected.Click += new System.EventHandler(this.ButtonCheckSelected_Click);
            // 
            // ButtonUncheckSelected
            // 
            this.ButtonUncheckSelected.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ButtonUncheckSelected.Image = (Image)resources.GetObject("ButtonUncheckSelected.Image");
            this.ButtonUncheckSelected.ImageTransparentColor = Color.Magenta;
            this.ButtonUncheckSelected.Name = "ButtonUncheckSelected";
            this.ButtonUncheckSelected.Size = new Size(23, 22);
            this.ButtonUncheckSelected.Tag = "UncheckSelected";
            this.ButtonUncheckSelected.Text = "UncheckSelected";
            this.ButtonUncheckSelected.Visible = false;
            this.ButtonUncheckSelected.Click += new System.EventHandler(this.ButtonUncheckSelected_Click);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new Size(6, 25);
            // 
            // ButtonCollapseSelected
            // 
            this.ButtonCollapseSelected.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ButtonCollapseSelected.Image = (Image)resources.GetObject("ButtonCollapseSelected.Image");
            this.ButtonCollapseSelected.ImageTransparentColor = Color.Magenta;
            this.ButtonCollapseSelected.Name = "ButtonCollapseSelected";
            this.ButtonCollapseSelected.Size = new Size(23, 22);
            this.ButtonCollapseSelected.Tag = "CollapseSelected";
            this.ButtonCollapseSelected.Text = "CollapseSelected";
            this.ButtonCollapseSelected.ToolTipText = "CollapseSelected";
            this.ButtonCollapseSelected.Visible = false;
            this.ButtonCollapseSelected.Click += new System.EventHandler(this.btnCollapseSelected_Click);
            // 
            // ButtonExpandSelected
            // 
            this.ButtonExpandSelected.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ButtonExpandSelected.Image = (Image)resources.GetObject("ButtonExpandSelected.Image");
            this.ButtonExpandSelected.ImageTransparentColor = Color.Magenta;
            this.ButtonExpandSelected.Name = "ButtonExpandSelected";
            this.ButtonExpandSelected.Size = new Size(23, 22);
            this.ButtonExpandSelected.Tag = "ExpandSelected";
            this.ButtonExpandSelected.Text = "ExpandSelected";
            this.ButtonExpandSelected.ToolTipText = "ExpandSelected";
            this.ButtonExpandSelected.Visible = false;
            this.ButtonExpandSelected.Click += new System.EventHandler(this.btnExpandSelected_Click);
            // 
            // ButtonCollapseAll
            // 
            this.ButtonCollapseAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ButtonCollapseAll.Image = (Image)resources.GetObject("ButtonCollapseAll.Image");
            this.ButtonCollapseAll.ImageTransparentColor = Color.Magenta;
            this.ButtonCollapseAll.Name = "ButtonCollapseAll";
            this.ButtonCollapseAll.Size = new Size(23, 22);
            this.ButtonCollapseAll.Tag = "CollapseAll";
            this.ButtonCollapseAll.Text = "CollapseAll";
            this.ButtonCollapseAll.Click += new System.EventHandler(this.btnCollapseAll_Click);
            // 
            // ButtonExpandAll
            // 
            this.ButtonExpandAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ButtonExpandAll.Image = (Image)resources.GetObject("ButtonExpandAll.Image");
            this.ButtonExpandAll.ImageTransparentColor = Color.Magenta;
            this.ButtonExpandAll.Name = "ButtonExpandAll";
            this.ButtonExpandAll.Size = new Size(23, 22);
            this.ButtonExpandAll.Tag = "ExpandAll";
            this.ButtonExpandAll.Text = "ExpandAll";
            this.ButtonExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
            // 
            // ButtonExpandFirst
            // 
            this.ButtonExpandFirst.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ButtonExpandFirst.Image = (Image)resources.GetObject("ButtonExpandFirst.Image");
            this.ButtonExpandFirst.ImageTransparentColor = Color.Magenta;
            this.ButtonExpandFirst.Name = "ButtonExpandFirst";
            this.ButtonExpandFirst.Size = new Size(23, 22);
            this.ButtonExpandFirst.Tag = "ExpandFirst";
            this.ButtonExpandFirst.Text = "ExpandFirst";
            this.ButtonExpandFirst.Visible = false;
            this.ButtonExpandFirst.Click += new System.EventHandler(this.ButtonExpandFirst_Click);
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new Size(6, 25);
            // 
            // TextBoxFilter
            // 
            this.TextBoxFilter.Alignment = ToolStripItemAlignment.Right;
            this.TextBoxFilter.BorderStyle = BorderStyle.FixedSingle;
            this.TextBoxFilter.Name = "TextBoxFilter";
            this.TextBoxFilter.Size = new Size(100, 25);
            this.TextBoxFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            // 
            // ButtonFilter
            // 
            this.ButtonFilter.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ButtonFilter.Image = (Image)resources.GetObject("ButtonFilter.Image");
            this.ButtonFilter.ImageTransparentColor = Color.Magenta;
            this.ButtonFilter.Name = "ButtonFilter";
            this.ButtonFilter.Size = new Size(23, 22);
            this.ButtonFilter.Tag = "Filter nodes";
            this.ButtonFilter.Text = "Filter nodes";
            this.ButtonFilter.Visible = false;
            this.ButtonFilter.Click += new System.EventHandler(this.ButtonFilter_Click);
            // 
            // ToolStripLabel
            // 
            this.ToolStripLabel.Alignment = ToolStripItemAlignment.Right;
            this.ToolStripLabel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ToolStripLabel.Image = (Image)resources.GetObject("ToolStripLabel.Image");
            this.ToolStripLabel.Name = "ToolStripLabel";
            this.ToolStripLabel.Size = new Size(16, 22);
            this.ToolStripLabel.Tag = "FilterValues";
            this.ToolStripLabel.Text = "Filter";
            // 
            // TreeView
            // 
            this.TreeView.AccessibleRole = AccessibleRole.Outline;
            this.TreeView.AllowDrop = true;
            this.TreeView.BackColor = SystemColors.Window;
            this.TreeView.CheckBoxes = true;
            this.TreeView.HideSelection = true;
            this.TreeView.FullRowSelect = false;
            this.TreeView.HotTracking = false;
            this.TreeView.MultiSelect = false;
            this.TreeView.KeyboardSearchEnabled = false;
            this.TreeView.ShowLines = true;
            this.TreeView.ShowRootLines = true;
            this.TreeView.PathSeparator = ",";
            this.TreeView.Dock = DockStyle.Fill;
            this.TreeView.FullRowSelect = false;
            this.TreeView.Location = new Point(0, 25);
            this.TreeView.MultiSelect = true;
            this.TreeView.Name = "TreeView";
            this.TreeView.PathSeparator = ";";
            this.TreeView.Size = new Size(537, 462);
            this.TreeView.TabIndex = 1;
            this.TreeView.Text = "TreeView";
            // 
            // TreeViewToolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.TreeView);
            this.Controls.Add(this.ToolStrip);
            this.Name = "TreeViewToolbar";
            this.Size = new Size(537, 487);
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.TreeView).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private NodeExpandTypeE _nodeExpandType;

        [Category("Mitero"), Description("Ali naj prikaže checkboxe pred vsemi node-i."),
         Browsable(true)]
        public Boolean Mitero_ShowCheckBox
        {
            get { return TreeView.CheckBoxes; }
            set { TreeView.CheckBoxes = value; }
        }

        [Category("Mitero"), Description("Ali prikaze gumb, za filtriranje elementov."),
         Browsable(true)]
        public Boolean Mitero_ShowFilterButton
        {
            get { return ButtonFilter.Visible; }
            set { ButtonFilter.Visible = value; }
        }

        [Category("Mitero"), Description("Ali prikaze gumb za oznacevanje izbranega node-a."),
         Browsable(true)]
        public Boolean Mitero_ShowCheckSelectedButton
        {
            get { return ButtonCheckSelected.Visible; }
            set { ButtonCheckSelected.Visible = value; }
        }

        [Category("Mitero"), Description("Ali prikaze gumbe za oznacevanje node-ov."),
         Browsable(true)]
        public Boolean Mitero_ShowCheckButtons
        {
            get { return ButtonCheckAll.Visible; }
            set
            {
                ButtonCheckAll.Visible = value;
                ButtonCheckNone.Visible = value;
                ButtonCheckSelected.Visible = value;
                ButtonInvert.Visible = value;
                ToolStripSeparator1.Visible = value;
            }
        }

        [Category("Mitero"), Description("Ali prikaze textbox, za vpis filtra."),
         Browsable(true)]
        public Boolean Mitero_ShowFilterTextBox
        {
            get { return TextBoxFilter.Visible; }
            set
            {
                TextBoxFilter.Visible = value;
                ToolStripLabel.Visible = value;
            }
        }

        [Category("Mitero"), Description("Expand on click."),
         Browsable(true)]
        public Boolean Mitero_ExpandOnClick
        {
            get { return TreeView.ToggleMode == Telerik.WinControls.UI.ToggleMode.SingleClick; }
            set
            {
                if (value)
                {
                    TreeView.ToggleMode = Telerik.WinControls.UI.ToggleMode.SingleClick;
                }
                else
                {
                    TreeView.ToggleMode = Telerik.WinControls.UI.ToggleMode.DoubleClick;
                }
            }
        }

        [Category("Mitero"), Description("Multi select."),
         Browsable(true), DefaultValue(true)]
        public Boolean Mitero_MultiSelect
        {
            get { return TreeView.MultiSelect; }
            set { TreeView.MultiSelect = value; }
        }

        [Category("Mitero"), Description("Visibility for expand/collapse selected buttons."),
         Browsable(true), DefaultValue(false)]
        public Boolean Mitero_ShowExpandSelected
        {
            get { return ButtonExpandSelected.Visible; }
            set
            {
                ButtonCollapseSelected.Visible = value;
                ButtonExpandSelected.Visible = value;
            }
        }

        public TreeViewToolbar2()
        {
            InitializeComponent();
            ToolStrip.Renderer = new ToolStripProfessionalRenderer(new CustomProfessionalColors());

            ControlLocalizator.LocalizeTooltip(ButtonCheckAll);
            ControlLocalizator.LocalizeTooltip(ButtonCheckNone);
            ControlLocalizator.LocalizeTooltip(ButtonCheckSelected);
            ControlLocalizator.LocalizeTooltip(ButtonCollapseAll);
            ControlLocalizator.LocalizeTooltip(ButtonCollapseSelected);
            ControlLocalizator.LocalizeTooltip(ButtonExpandAll);
            ControlLocalizator.LocalizeTooltip(ButtonExpandSelected);
            ControlLocalizator.LocalizeTooltip(ButtonInvert);
            ControlLocalizator.LocalizeTooltip(ButtonUncheckSelected);
            ControlLocalizator.LocalizeTooltip(ButtonExpandFirst);
            ControlLocalizator.LocalizeTooltip(ButtonFilter);

            #region Localization

            ToolStripLabel.Text = Mitero.Library.Database.Locale._T(ToolStripLabel.Tag.ToString());

            #endregion
        }

        private void Invert(Telerik.WinControls.UI.RadTreeNode node)
        {
            using (TreeView.DeferRefresh())
            {
                TreeView.BeginUpdate();
                if (node.Nodes.Count > 0)
                {
                    foreach (Telerik.WinControls.UI.RadTreeNode node1 in node.Nodes)
                    {
                        this.Invert(node1);
                    }
                }
                else
                {
                    node.Checked = !node.Checked;
                }
                TreeView.EndUpdate();
            }
        }

        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            if (TreeView.Nodes.Count > 0)
            {
                using (TreeView.DeferRefresh())
                {
                    TreeView.BeginUpdate();
                    int num = TreeView.Nodes.Count;
                    for (int i = 0; i < num; i++)
                    {
                        TreeView.Nodes[i].Checked = true;
                    }
                    TreeView.EndUpdate();
                }
            }
        }

        private void btnCheckNone_Click(object sender, EventArgs e)
        {
            if (TreeView.Nodes.Count > 0)
            {
                using (TreeView.DeferRefresh())
                {
                    TreeView.BeginUpdate();
                    UncheckAllNodes(TreeView.Nodes);
                    TreeView.EndUpdate();
                }
            }
        }

        void UncheckAllNodes(Telerik.WinControls.UI.RadTreeNodeCollection nodes)
        {
            int num = TreeView.Nodes.Count;
            for (int i = 0; i < num; i++)
            {
                TreeView.Nodes[i].CheckState = Telerik.WinControls.Enumerations.ToggleState.Off;
            }
        }

        private void btnInvert_Click(object sender, EventArgs e)
        {
            using (TreeView.DeferRefresh())
            {
                if (TreeView.Nodes.Count > 0)
                {
                    TreeView.BeginUpdate();
                    foreach (Telerik.WinControls.UI.RadTreeNode node in TreeView.Nodes)
                    {
                        this.Invert(node);
                    }
                    TreeView.EndUpdate();
                }
            }
        }

        private void ExpandSubNodes(Telerik.WinControls.UI.RadTreeNode node)
        {
            using (TreeView.DeferRefresh())
            {
                TreeView.BeginUpdate();
                node.ExpandAll();
                TreeView.EndUpdate();
            }
        }

        private void CollapseSubNodes(Telerik.WinControls.UI.RadTreeNode node)
        {
            using (TreeView.DeferRefresh())
            {
                TreeView.BeginUpdate();
                node.Collapse();
                TreeView.EndUpdate();
            }
        }

        private void btnCollapseAll_Click(object sender, EventArgs e)
        {
            _nodeExpandType = NodeExpandTypeE.Collapsed;
            this.CollapseAll();
        }

        private void btnExpandAll_Click(object sender, EventArgs e)
        {
            _nodeExpandType = NodeExpandTypeE.Expanded;
            this.ExpandAll();
        }

        private void ButtonExpandFirst_Click(object sender, EventArgs e)
        {
            _nodeExpandType = NodeExpandTypeE.ExpandFirst;
            this.ExpandFirst();
        }

        private void btnCollapseSelected_Click(object sender, EventArgs e)
        {
            if (TreeView.Nodes.Count > 0)
            {
                if (TreeView.SelectedNode != null)
                {
                    this.CollapseSubNodes(TreeView.SelectedNode);
                    return;
                }
                this.btnCollapseAll_Click(sender, e);
            }
        }

        private void btnExpandSelected_Click(object sender, EventArgs e)
        {
            if (TreeView.SelectedNode != null)
            {
                if (TreeView.Nodes.Count > 0)
                {
                    this.ExpandSubNodes(TreeView.SelectedNode);
                    return;
                }
            }
            else
            {
                this.btnExpandAll_Click(sender, e);
            }
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
        }

        private void ButtonCheckSelected_Click(object sender, EventArgs e)
        {
            foreach (Telerik.WinControls.UI.RadTreeNode node in TreeView.SelectedNodes)
            {
                node.Checked = true;
            }
        }

        private void ButtonUncheckSelected_Click(object sender, EventArgs e)
        {
            foreach (Telerik.WinControls.UI.RadTreeNode node in TreeView.SelectedNodes)
            {
                node.Checked = false;
            }
        }

        /// <summary>
        /// For mitero set nodes checked.
        /// </summary>
        public void Mitero_CheckAllNodes()
        {
            btnCheckAll_Click(null, null);
        }

        /// <summary>
        /// For mitero set nodes unchecked.
        /// </summary>
        public void Mitero_UncheckNodes()
        {
            btnCheckNone_Click(null, null);
        }

        private void ButtonFilter_Click(object sender, EventArgs e)
        {
        }

        internal void ExpandNodes()
        {
            if (_nodeExpandType == NodeExpandTypeE.ExpandFirst)
            {
                CollapseAll();
                ExpandFirst();
            }
            else if (_nodeExpandType == NodeExpandTypeE.Expanded)
            {
                this.ExpandAll();
            }
            else
            {
                this.CollapseAll();
            }
        }

        internal void ExpandFirst()
        {
            using (TreeView.DeferRefresh())
            {
                TreeView.BeginUpdate();
                foreach (Telerik.WinControls.UI.RadTreeNode node in TreeView.Nodes)
                {
                    node.Expand();
                }
                TreeView.EndUpdate();
            }
        }

        internal void CollapseAll()
        {
            using (TreeView.DeferRefresh())
            {
                TreeView.BeginUpdate();
                TreeView.SelectedNode = null;
                TreeView.CollapseAll();
                TreeView.EndUpdate();
            }
        }

        internal void ExpandAll()
        {
            using (TreeView.DeferRefresh())
            {
                TreeView.BeginUpdate();
                TreeView.ExpandAll();
                TreeView.EndUpdate();
            }
        }

        private class CustomProfessionalColors : System.Windows.Forms.ProfessionalColorTable
        {
            private System.Drawing.Color END = System.Drawing.Color.White;
            private System.Drawing.Color BEGIN = System.Drawing.Color.White;
            private System.Drawing.Color MIDDLE = System.Drawing.Color.WhiteSmoke;

            public override System.Drawing.Color ToolStripGradientBegin
            {
                get
                {
                    return BEGIN;
                }
            }

            public override System.Drawing.Color ToolStripGradientMiddle
            {
                get
                {
                    return MIDDLE;
                }
            }

            public override System.Drawing.Color ToolStripGradientEnd
            {
                get
                {
                    return END;
                }
            }

            public override System.Drawing.Color MenuStripGradientBegin
            {
                get
                {
                    return BEGIN;
                }
            }

            public override System.Drawing.Color MenuStripGradientEnd
            {
                get
                {
                    return END;
                }
            }
        }
    }
}
