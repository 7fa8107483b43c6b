namespace Mitero.Library.Components
{
    partial class TreeViewToolbar
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeViewToolbar));
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.ButtonCheckAll = new System.Windows.Forms.ToolStripButton();
            this.ButtonCheckNone = new System.Windows.Forms.ToolStripButton();
            this.ButtonInvert = new System.Windows.Forms.ToolStripButton();
            this.ButtonCheckSelected = new System.Windows.Forms.ToolStripButton();
            this.ButtonUncheckSelected = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ButtonCollapseSelected = new System.Windows.Forms.ToolStripButton();
            this.ButtonExpandSelected = new System.Windows.Forms.ToolStripButton();
            this.ButtonCollapseAll = new System.Windows.Forms.ToolStripButton();
            this.ButtonExpandAll = new System.Windows.Forms.ToolStripButton();
            this.ButtonExpandFirst = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TextBoxFilter = new System.Windows.Forms.ToolStripTextBox();
            this.ButtonFilter = new System.Windows.Forms.ToolStripButton();
            this.ToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.TreeView = new ThreeStateTreeView(this.components);
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.ToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TreeView)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolStrip
            // 
            this.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new System.Drawing.Size(537, 25);
            this.ToolStrip.TabIndex = 0;
            this.ToolStrip.Text = "toolStrip";
            // 
            // ButtonCheckAll
            // 
            this.ButtonCheckAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonCheckAll.Image = ((System.Drawing.Image)(resources.GetObject("ButtonCheckAll.Image")));
            this.ButtonCheckAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonCheckAll.Name = "ButtonCheckAll";
            this.ButtonCheckAll.Size = new System.Drawing.Size(23, 22);
            this.ButtonCheckAll.Tag = "CheckAll";
            this.ButtonCheckAll.Text = "CheckAll";
            this.ButtonCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
            // 
            // ButtonCheckNone
            // 
            this.ButtonCheckNone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonCheckNone.Image = ((System.Drawing.Image)(resources.GetObject("ButtonCheckNone.Image")));
            this.ButtonCheckNone.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonCheckNone.Name = "ButtonCheckNone";
            this.ButtonCheckNone.Size = new System.Drawing.Size(23, 22);
            this.ButtonCheckNone.Tag = "CheckNone";
            this.ButtonCheckNone.Text = "CheckNone";
            this.ButtonCheckNone.Click += new System.EventHandler(this.btnCheckNone_Click);
            // 
            // ButtonInvert
            // 
            this.ButtonInvert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonInvert.Image = ((System.Drawing.Image)(resources.GetObject("ButtonInvert.Image")));
            this.ButtonInvert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonInvert.Name = "ButtonInvert";
            this.ButtonInvert.Size = new System.Drawing.Size(23, 22);
            this.ButtonInvert.Tag = "InvertSelection";
            this.ButtonInvert.Text = "InvertSelection";
            this.ButtonInvert.Click += new System.EventHandler(this.btnInvert_Click);
            // 
            // ButtonCheckSelected
            // 
            this.ButtonCheckSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonCheckSelected.Image = ((System.Drawing.Image)(resources.GetObject("ButtonCheckSelected.Image")));
            this.ButtonCheckSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonCheckSelected.Name = "ButtonCheckSelected";
            this.ButtonCheckSelected.Size = new System.Drawing.Size(23, 22);
            this.ButtonCheckSelected.Tag = "CheckSelected";
            this.ButtonCheckSelected.Text = "CheckSelected";
            this.ButtonCheckSelected.Visible = false;
            this.ButtonCheckSelected.Click += new System.EventHandler(this.ButtonCheckSelected_Click);
            // 
            // ButtonUncheckSelected
            // 
            this.ButtonUncheckSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonUncheckSelected.Image = ((System.Drawing.Image)(resources.GetObject("ButtonUncheckSelected.Image")));
            this.ButtonUncheckSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonUncheckSelected.Name = "ButtonUncheckSelected";
            this.ButtonUncheckSelected.Size = new System.Drawing.Size(23, 22);
            this.ButtonUncheckSelected.Tag = "UncheckSelected";
            this.ButtonUncheckSelected.Text = "UncheckSelected";
            this.ButtonUncheckSelected.Visible = false;
            this.ButtonUncheckSelected.Click += new System.EventHandler(this.ButtonUncheckSelected_Click);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // ButtonCollapseSelected
            // 
            this.ButtonCollapseSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonCollapseSelected.Image = ((System.Drawing.Image)(resources.GetObject("ButtonCollapseSelected.Image")));
            this.ButtonCollapseSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonCollapseSelected.Name = "ButtonCollapseSelected";
            this.ButtonCollapseSelected.Size = new System.Drawing.Size(23, 22);
            this.ButtonCollapseSelected.Tag = "CollapseSelected";
            this.ButtonCollapseSelected.Text = "CollapseSelected";
            this.ButtonCollapseSelected.ToolTipText = "CollapseSelected";
            this.ButtonCollapseSelected.Visible = false;
            this.ButtonCollapseSelected.Click += new System.EventHandler(this.btnCollapseSelected_Click);
            // 
            // ButtonExpandSelected
            // 
            this.ButtonExpandSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonExpandSelected.Image = ((System.Drawing.Image)(resources.GetObject("ButtonExpandSelected.Image")));
            this.ButtonExpandSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonExpandSelected.Name = "ButtonExpandSelected";
            this.ButtonExpandSelected.Size = new System.Drawing.Size(23, 22);
            this.ButtonExpandSelected.Tag = "ExpandSelected";
            this.ButtonExpandSelected.Text = "ExpandSelected";
            this.ButtonExpandSelected.ToolTipText = "ExpandSelected";
            this.ButtonExpandSelected.Visible = false;
            this.ButtonExpandSelected.Click += new System.EventHandler(this.btnExpandSelected_Click);
            // 
            // ButtonCollapseAll
            // 
            this.ButtonCollapseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("ButtonCollapseAll.Image")));
            this.ButtonCollapseAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonCollapseAll.Name = "ButtonCollapseAll";
            this.ButtonCollapseAll.Size = new System.Drawing.Size(23, 22);
            this.ButtonCollapseAll.Tag = "CollapseAll";
            this.ButtonCollapseAll.Text = "CollapseAll";
            this.ButtonCollapseAll.Click += new System.EventHandler(this.btnCollapseAll_Click);
            // 
            // ButtonExpandAll
            // 
            this.ButtonExpandAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("ButtonExpandAll.Image")));
            this.ButtonExpandAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonExpandAll.Name = "ButtonExpandAll";
            this.ButtonExpandAll.Size = new System.Drawing.Size(23, 22);
            this.ButtonExpandAll.Tag = "ExpandAll";
            this.ButtonExpandAll.Text = "ExpandAll";
            this.ButtonExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
            // 
            // ButtonExpandFirst
            // 
            this.ButtonExpandFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonExpandFirst.Image = ((System.Drawing.Image)(resources.GetObject("ButtonExpandFirst.Image")));
            this.ButtonExpandFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonExpandFirst.Name = "ButtonExpandFirst";
            this.ButtonExpandFirst.Size = new System.Drawing.Size(23, 22);
            this.ButtonExpandFirst.Tag = "ExpandFirst";
            this.ButtonExpandFirst.Text = "ExpandFirst";
            this.ButtonExpandFirst.Visible = false;
            this.ButtonExpandFirst.Click += new System.EventHandler(this.ButtonExpandFirst_Click);
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // TextBoxFilter
            // 
            this.TextBoxFilter.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.TextBoxFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TextBoxFilter.Name = "TextBoxFilter";
            this.TextBoxFilter.Size = new System.Drawing.Size(100, 25);
            this.TextBoxFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            // 
            // ButtonFilter
            // 
            this.ButtonFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonFilter.Image = ((System.Drawing.Image)(resources.GetObject("ButtonFilter.Image")));
            this.ButtonFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonFilter.Name = "ButtonFilter";
            this.ButtonFilter.Size = new System.Drawing.Size(23, 22);
            this.ButtonFilter.Tag = "Filter nodes";
            this.ButtonFilter.Text = "Filter nodes";
            this.ButtonFilter.Visible = false;
            this.ButtonFilter.Click += new System.EventHandler(this.ButtonFilter_Click);
            // 
            // ToolStripLabel
            // 
            this.ToolStripLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ToolStripLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripLabel.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripLabel.Image")));
            this.ToolStripLabel.Name = "ToolStripLabel";
            this.ToolStripLabel.Size = new System.Drawing.Size(16, 22);
            this.ToolStripLabel.Tag = "FilterValues";
            this.ToolStripLabel.Text = "Filter";
            // 
            // TreeView
            // 
            this.TreeView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.TreeView.AllowDrop = true;
            this.TreeView.BackColor = System.Drawing.SystemColors.Window;
            this.TreeView.BackgroundStyle.Class = "TreeBorderKey";
            this.TreeView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TreeView.Mitero_ExpandOnClick = true;
            this.TreeView.Mitero_ShowCheckBox = true;
            this.TreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeView.DragDropEnabled = false;
            this.TreeView.FullRowSelect = false;
            this.TreeView.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.TreeView.Location = new System.Drawing.Point(0, 25);
            this.TreeView.MultiSelect = true;
            this.TreeView.Name = "TreeView";
            this.TreeView.NodesConnector = this.nodeConnector1;
            this.TreeView.NodeStyle = this.elementStyle1;
            this.TreeView.PathSeparator = ";";
            this.TreeView.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
            this.TreeView.Size = new System.Drawing.Size(537, 462);
            this.TreeView.Styles.Add(this.elementStyle1);
            this.TreeView.TabIndex = 1;
            this.TreeView.Text = "TreeView";
            this.TreeView.DataColumnCreated += new DevComponents.DotNetBar.Controls.DataColumnEventHandler(this.TreeView_DataColumnCreated);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // TreeViewToolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.TreeView);
            this.Controls.Add(this.ToolStrip);
            this.Name = "TreeViewToolbar";
            this.Size = new System.Drawing.Size(537, 487);
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TreeView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        public System.Windows.Forms.ToolStripButton ButtonExpandAll;
        public System.Windows.Forms.ToolStripButton ButtonCollapseAll;
        public System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
        public System.Windows.Forms.ToolStripTextBox TextBoxFilter;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        public ThreeStateTreeView TreeView;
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
        public System.Windows.Forms.ToolStripButton ButtonExpandFirst;
    }
}
