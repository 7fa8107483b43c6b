/*
 * Shows model elements in a checkable tree grouped by the key chosen in the combo box, and turns
 * button clicks into requests held in a shared Request object. FilterModelElements rebuilds the
 * tree from Controller.GetData through RadTreeHelper, and CheckSelected then checks each leaf that
 * shares an element with Controller.SelectedElements. Checking nodes or pressing a button changes
 * Controller.SelectedElements, and MakeRequest copies that list and the paint color onto the
 * Request before recording the RequestId. After that the form's controls stay disabled until
 * WakeUp is called. The _check and _select flags keep the user's check handling and the
 * programmatic re-checking from triggering each other.
 */
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.RevitXT.Family;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Mitero.RevitXT.WPF.ModelessFilter
{
    public class ModelessForm : Form
    {
        #region Private Members
        /// <summary>
        /// Wraps tree.TreeView; created in the constructor and used by FilterModelElements to
        /// rebuild, sort and collapse the nodes.
        /// </summary>
        RadTreeHelper _helper;

        /// <summary>
        /// Backing field of Request; MakeRequest sets its SelectedElements and PaintColor before
        /// calling Make through the property.
        /// </summary>
        Request m_request;

        /// <summary>
        /// True while TreeView_NotCheckedChanged runs, so CheckSelected does not overwrite the
        /// check the user just made.
        /// </summary>
        bool _check = false;
        /// <summary>
        /// True while CheckSelected sets node.Checked, so TreeView_NotCheckedChanged ignores those
        /// changes and sends no SelectElements request for them.
        /// </summary>
        bool _select = false;
        bool _beforeCheck = false;
        bool _wasChecked = false;

        private IContainer components = null;
        private Button btnExit;
        private Button btnPaint;
        private GroupBox groupBox1;
        private TreeViewToolbar2 tree;
        private ComboBox cmbGrouping;
        private Label label1;
        private Button btnIsolate;
        private Button btnZoomTo;
        private Button btnRefresh;
        private Button btnResetPaint;
        private RadColorBox clrBox;
        private Button btnReset;
        #endregion
        /// <summary>
        /// Readable from outside so the request can be taken later; the setter is private and used
        /// once in the constructor.
        /// </summary>
        public Request Request
        {
            get { return m_request; }
            private set { m_request = value; }
        }

        /// <summary>
        /// Display scaling is fixed before the controls are built and DPI scaling is applied after.
        /// Controller is created before anything reads UiModel or GroupingElements.
        /// </summary>
        public ModelessForm(UIApplication uiapp)
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            // Use ScaleByDpi for controls that need to be scaled by the screen's current DPI:
            WindowHandle.ScaleByDpi(this);
            Controller = new ModelessFilterController(uiapp);
            Request = new Request();
            ControlLocalizator.Localize(this);
            // The form's Tag ("Filter", set in InitializeComponent) is the text that gets
            // localized into the window title.
            Text = Locale._T((this.Tag.ToString()));
            LocalizeTree(tree);

            TelerikUtilities.SetTheme(clrBox);
            ((RadForm)clrBox.ColorDialog.ColorDialogForm).BackColor = this.BackColor;
            ((RadForm)clrBox.ColorDialog.ColorDialogForm).TopMost = true;

            SizableForm.Instance.PlaceForm(this); 
            var clr = this.Controller.UiModel.PaintColor;
            // Replaces the Lime default from InitializeComponent with the color stored in the
            // controller's UI model.
            clrBox.Value = Controller.UiModel.PaintColor;

            TelerikUtilities.SetTheme(tree.TreeView);
            // _helper is created before the combo box gets its DataSource, because that assignment
            // can raise SelectedIndexChanged, which calls FilterModelElements and uses _helper.
            _helper = new RadTreeHelper(tree.TreeView);

            _helper.ShowCheckboxesWithoutSelection();

            cmbGrouping.BeginUpdate();
            cmbGrouping.DataSource = Controller.GroupingElements;
            cmbGrouping.DisplayMember = @"DisplayName";
            cmbGrouping.EndUpdate();

            // These subscriptions are removed again in ModelessForm_FormClosing.
            tree.TextBoxFilter.TextChanged += TextBoxFilter_TextChanged;
            // Check checked-changed event for helper
            tree.TreeView.NodeCheckedChanging += TreeView_NodeCheckedChanging;
            tree.TreeView.NodeCheckedChanged += TreeView_NotCheckedChanged;

        }

        /// <summary>
        /// _tt is a field initializer, so it already exists when the constructor body calls this
        /// method.
        /// </summary>
        private void LocalizeTree(TreeViewToolbar2 tree)
        {
            tree.ButtonExpandSelected.Visible = false;
            tree.ButtonCollapseSelected.Visible = false;
            tree.ButtonExpandFirst.Visible= true;
            tree.ToolStripSeparator2.Visible = false;
            tree.ToolStripLabel.Visible = false;
            tree.Mitero_ShowFilterButton = false;
            _tt.SetToolTip(this.btnRefresh, Locale._T("Refresh treeview."));
            _tt.SetToolTip(this.btnZoomTo, Locale._T("Zoom to checked instances."));
            _tt.SetToolTip(this.btnIsolate, Locale._T("Isolate checked instances."));
            _tt.SetToolTip(this.btnPaint, Locale._T("Paint checked instances."));
            _tt.SetToolTip(this.btnResetPaint, Locale._T("Revert graphics overrides."));
        }

        // Handler of select change
        void _selWatcher_SelectionChanged(object sender, EventArgs e)
        {
            return;
        }

        /// <summary>
        /// Only the form's direct children are toggled; the tree is disabled through its parent
        /// groupBox1. When disabling, btnExit is turned back on so the window can still be closed
        /// while a request is pending.
        /// </summary>
        private void EnableCommands(bool status)
        {
            foreach (Control c in Controls)
            {
                c.Enabled = status;
            }

            if (!status)
            {
                btnExit.Enabled = true;
            }
        }

        internal ModelessFilterController Controller
        { get; set; }

        /// <summary>
        /// The SelectedElements list and the color are assigned first, then the id is recorded, and
        /// the UI is disabled last.
        /// </summary>
        void MakeRequest(RequestId request)
        {
            m_request.SelectedElements = Controller.SelectedElements;
            m_request.PaintColor = Controller.PaintColor;
            Request.Make(request);

            this.DozeOff();
        }

        /// <summary>
        /// Disables the UI while a request is pending.
        /// </summary>
        private void DozeOff()
        {
            EnableCommands(false);
        }

        /// <summary>
        /// Makes a benign request to the UI in order to wake it up. Must be called in the end of ExternalEvent.handler
        /// </summary>
        public void WakeUp()
        {
            // MakeRequest(None) clears the pending id and disables the controls, so
            // EnableCommands(true) has to come after it; in the other order the form would stay
            // disabled.
            MakeRequest(RequestId.None);
            EnableCommands(true);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnPaint_Click(object sender, EventArgs e)
        {
            // Adds the elements of the checked nodes to the selection before the request is made.
            AnalyzeSelection();
            // Converts the System.Drawing color channel by channel, e.g. Lime gives a Revit color
            // of (0, 255, 0).
            Controller.PaintColor = new Autodesk.Revit.DB.Color(
                this.clrBox.Value.R, this.clrBox.Value.G, this.clrBox.Value.B);
            MakeRequest(RequestId.PaintElements);
        }

        private void btnResetPaint_Click(object sender, EventArgs e)
        {
            AnalyzeSelection();
            // The invalid color value is sent with a ResetPaint request in place of a real color.
            Controller.PaintColor = Autodesk.Revit.DB.Color.InvalidColorValue;
            MakeRequest(RequestId.ResetPaint);
        }

        private void btnIsolate_Click(object sender, EventArgs e)
        {
            AnalyzeSelection();
            MakeRequest(RequestId.IsolateElements);
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // No AnalyzeSelection here; the request carries Controller.SelectedElements as it
            // already is.
            MakeRequest(RequestId.ResetIsolate);
        }

        private void btnZoomTo_Click(object sender, EventArgs e)
        {
            AnalyzeSelection();
            MakeRequest(RequestId.ZoomToElements);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Setting the flag lets HasViewChanged report a change, so the tree is rebuilt even
            // though filtering is false.
            Controller.ModelHasChanged = true;
            FilterModelElements();
        }

        /// <summary>
        /// Merges the elements of every checked node into Controller.SelectedElements, skipping Ids
        /// already there; it never removes anything. Example: the selection holds Id 5 and a
        /// checked node has 5 and 7, so only 7 is added.
        /// </summary>
        private void AnalyzeSelection()
        {
            foreach (RadTreeNode node in tree.TreeView.CheckedNodes)
            {
                if (node.Value != null)
                {
                    var data = node.Value as SelectionFilterData;
                    if (data != null)
                    {
                        Controller.SelectedElements.AddRange(data.Elements.Where(el => !Controller.SelectedElements.Any(s => s.Id == el.Id)).ToList());
                    }
                }
            }
        }

        private void ModelessForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handlers are detached first, then the controller and the form placement settings are
        /// saved, and Controller.Cleanup runs last.
        /// </summary>
        private void ModelessForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            tree.TextBoxFilter.TextChanged -= TextBoxFilter_TextChanged;
            tree.TreeView.NodeCheckedChanging -= TreeView_NodeCheckedChanging;
            tree.TreeView.NodeCheckedChanged -= TreeView_NotCheckedChanged;
            Controller.SaveSettings();
            SizableForm.Instance.AddForm(this);
            SizableForm.Instance.SaveSettings();
            Controller.Cleanup();
        }

        private void clrBox_ValueChanged(object sender, EventArgs e)
        {
            // Only stores the choice in the UI model; btnPaint_Click reads clrBox.Value directly.
            Controller.UiModel.PaintColor = clrBox.Value;      
}

        private void cmbGrouping_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new grouping forces a rebuild and then shows only the top level.
            FilterModelElements(true);
            tree.TreeView.CollapseAll();
        }

        private void TextBoxFilter_TextChanged(object sender, EventArgs e)
        {
            // Any change of the filter text forces a rebuild using that text.
            this.FilterModelElements(true);
        }

        System.Windows.Forms.ToolTip _tt = new System.Windows.Forms.ToolTip();

        internal void FilterModelElements(bool filtering = false)
        {
            // The non-short-circuit | makes HasViewChanged run even when filtering is true.
            if (Controller.HasViewChanged(Controller.ModelHasChanged) | filtering)
            {
                // FilterName of this item chooses the node hierarchy in the switch below.
                var groupingType = cmbGrouping.SelectedItem as SelectionFilterComboData;

                using (tree.TreeView.DeferRefresh())
                {
                    tree.TreeView.BeginUpdate();
                    _helper.Init();
                    var categoryList = Controller.GetData(groupingType, tree.TextBoxFilter.Text);
                    var count = categoryList.Count;
                    for (int icat = 0; icat < count; icat++)
                    {
                        var item = categoryList[icat];
                        // The properties after true, false give the levels from top to bottom. For
                        // example, WorksetFilterGroup nests workset, then category, then family.
                        // An unmatched FilterName adds no node for the item.
                        switch (groupingType.FilterName)
                        {
                            case "CategoryFilterGroup":
                                _helper.AddNewNode(item.DescriptionProperty, item, true, false, item.CategoryProperty, item.FamilyProperty, item.TypeProperty);
                                break;
                            case "WorksetFilterGroup":
                                _helper.AddNewNode(item.DescriptionProperty, item, true, false, item.WorksetProperty, item.CategoryProperty, item.FamilyProperty);
                                break;
                            case "CategoryAndLevelFilterGroup":
                                _helper.AddNewNode(item.DescriptionProperty, item, true, false, item.CategoryProperty, item.LevelProperty, item.FamilyProperty);
                                break;
                            case "LevelFilterGroup":
                                _helper.AddNewNode(item.DescriptionProperty, item, true, false, item.LevelProperty, item.CategoryProperty, item.FamilyProperty);
                                break;
                            case "RoomFilterGroup":
                                _helper.AddNewNode(item.DescriptionProperty, item, true, false, item.RoomProperty, item.LevelProperty, item.CategoryProperty, item.FamilyProperty);
                                break;
                            case "SpaceFilterGroup":
                                _helper.AddNewNode(item.DescriptionProperty, item, true, false, item.SpaceProperty, item.LevelProperty, item.CategoryProperty, item.FamilyProperty);
                                break;
                            case "FamilyFilterGroup":
                                _helper.AddNewNode(item.DescriptionProperty, item, true, false, item.FamilyProperty);
                                break;
                            case "PhaseFilterGroup":
                                _helper.AddNewNode(item.DescriptionProperty, item, true, false, item.PhaseProperty, item.CategoryProperty, item.FamilyProperty);
                                break;
                            case "CategoryPropertyGroup":
                                _helper.AddNewNode(item.DescriptionProperty, item, true, false, item.CategoryProperty, item.FamilyProperty, item.CategoryProperty);
                                break;
                        }
                    }

                    // Counts and ordering are updated only after every item is added. Then nodes
                    // are collapsed and re-checked from the current selection, with _select set,
                    // so no requests are sent.
                    _helper.SortAndUpdateCount(false);
                    _helper.CollapseNodes();
                    CheckSelected(tree.TreeView.Nodes);
                    tree.TreeView.EndUpdate();
                }
                // Cleared after the rebuild, so the next call rebuilds only if the view changes or
                // filtering is asked for.
                Controller.ModelHasChanged = false;
            }

            // Runs even when no rebuild happened, so the checkboxes follow a selection that
            // changed elsewhere.
            if (Controller.HasSelectionChanged())
            {
                CheckSelected(tree.TreeView.Nodes);
            }
        }

        /// <summary>
        /// For a node holding SelectionFilterData: on check, each element whose Id is not yet
        /// selected is added; on uncheck, the matching entries are removed. A SelectElements
        /// request is sent if anything changed. Example: a node has Ids 3 and 4 and 3 is already
        /// selected; checking it adds 4 and sends the request.
        /// </summary>
        private void TreeView_NotCheckedChanged(object sender, TreeNodeCheckedEventArgs e)
        {
            if (!_select)
            {
                _check = true;
                try
                {
                    var hasChanged = false;
                    if (e.Node != null)
                    {
                        RadTreeNode selectedNode = e.Node;
                        if (selectedNode.Value is SelectionFilterData data)
                        {
                            foreach (var element in data.Elements)
                            {
                                var search = Controller.SelectedElements.Where(s => s.Id == element.Id).FirstOrDefault();
                                if (search == null && selectedNode.Checked)
                                {
                                    Controller.SelectedElements.Add(element);
                                    hasChanged = true;
                                }
                                else if (!selectedNode.Checked)
                                {
                                    Controller.SelectedElements.Remove(search);
                                    hasChanged = true;
                                }
                            }

                            if (hasChanged)
                            {
                                MakeRequest(RequestId.SelectElements);
                            }
                        }
                    }
                }
                finally
                {
                    // Reset in finally so the flags are cleared even if MakeRequest throws.
                    _check = false;
                    _wasChecked = false;
                    _beforeCheck = false;
                }
            }
        }

        private void TreeView_NodeCheckedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
        }

        /// <summary>
        /// Recurses down to the leaves and sets only the leaves. A leaf is checked if any of its
        /// element Ids is in SelectedElements, otherwise unchecked. An empty selection unchecks
        /// every leaf, and a leaf with no elements keeps its state while the selection is
        /// non-empty.
        /// </summary>
        private void CheckSelected(RadTreeNodeCollection nodeCollection)
        {
            // Skipped while the user's check is being handled, so that check is not reverted.
            if (!_check)
            {
                _select = true;
                try
                {
                    foreach (RadTreeNode node in nodeCollection)
                    {
                        if (node.Nodes.Count > 0)
                        {
                            CheckSelected(node.Nodes);
                        }
                        else if (node.Value != null)
                        {
                            var item = node.Value as SelectionFilterData;
                            if (item != null)
                            {
                                if (Controller.SelectedElements.Count == 0)
                                {
                                    node.Checked = false;
                                }
                                else
                                {
                                    foreach (var element in item.Elements)
                                    {
                                        var search = Controller.SelectedElements.Where(s => s.Id == element.Id).FirstOrDefault();
                                        if (search != null)
                                        {
                                            node.Checked = true;
                                            break;
                                        }
                                        else
                                        {
                                            node.Checked = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    _select = false;
                }
            }
        }

        /// <summary>
        /// base.Dispose also disposes the form's child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and layout. The Tag values are the texts the constructor localizes,
        /// and the clrBox value set here is replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnExit = new System.Windows.Forms.Button();
            this.btnPaint = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbGrouping = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tree = new Mitero.Library.Components.TreeViewToolbar2();
            this.btnIsolate = new System.Windows.Forms.Button();
            this.btnZoomTo = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnResetPaint = new System.Windows.Forms.Button();
            this.clrBox = new Telerik.WinControls.UI.RadColorBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clrBox)).BeginInit();
            this.SuspendLayout();
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.Image = Mitero.RevitXT.Properties.Resources.close_16;
            this.btnExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExit.Location = new System.Drawing.Point(371, 511);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 0;
            this.btnExit.Tag = "Close";
            this.btnExit.Text = "Close";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnPaint
            // 
            this.btnPaint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPaint.Image = Mitero.RevitXT.Properties.Resources.paint_16;
            this.btnPaint.Location = new System.Drawing.Point(270, 513);
            this.btnPaint.Name = "btnPaint";
            this.btnPaint.Size = new System.Drawing.Size(27, 23);
            this.btnPaint.TabIndex = 3;
            this.btnPaint.Tag = "";
            this.btnPaint.UseVisualStyleBackColor = true;
            this.btnPaint.Click += new System.EventHandler(this.btnPaint_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cmbGrouping);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tree);
            this.groupBox1.Location = new System.Drawing.Point(4, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(445, 508);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select Instances";
            // 
            // cmbGrouping
            // 
            this.cmbGrouping.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbGrouping.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGrouping.FormattingEnabled = true;
            this.cmbGrouping.Location = new System.Drawing.Point(92, 19);
            this.cmbGrouping.Name = "cmbGrouping";
            this.cmbGrouping.Size = new System.Drawing.Size(347, 21);
            this.cmbGrouping.TabIndex = 2;
            this.cmbGrouping.SelectedIndexChanged += new System.EventHandler(this.cmbGrouping_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 1;
            this.label1.Tag = "Group by:";
            this.label1.Text = "Grouping";
            // 
            // tree
            // 
            this.tree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tree.Mitero_ExpandOnClick = true;
            this.tree.Mitero_ShowCheckBox = true;
            this.tree.Mitero_ShowCheckButtons = true;
            this.tree.Mitero_ShowCheckSelectedButton = false;
            this.tree.Mitero_ShowExpandSelected = true;
            this.tree.Mitero_ShowFilterButton = false;
            this.tree.Mitero_ShowFilterTextBox = true;
            this.tree.Location = new System.Drawing.Point(3, 51);
            this.tree.Name = "tree";
            this.tree.Size = new System.Drawing.Size(439, 453);
            this.tree.TabIndex = 0;
            // 
            // btnIsolate
            // 
            this.btnIsolate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnIsolate.Image = Mitero.RevitXT.Properties.Resources.isolate_16;
            this.btnIsolate.Location = new System.Drawing.Point(73, 511);
            this.btnIsolate.Name = "btnIsolate";
            this.btnIsolate.Size = new System.Drawing.Size(27, 23);
            this.btnIsolate.TabIndex = 6;
            this.btnIsolate.Tag = "";
            this.btnIsolate.UseVisualStyleBackColor = true;
            this.btnIsolate.Click += new System.EventHandler(this.btnIsolate_Click);
            // 
            // btnZoomTo
            // 
            this.btnZoomTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnZoomTo.Image = Mitero.RevitXT.Properties.Resources.zoomto_16;
            this.btnZoomTo.Location = new System.Drawing.Point(40, 511);
            this.btnZoomTo.Name = "btnZoomTo";
            this.btnZoomTo.Size = new System.Drawing.Size(27, 23);
            this.btnZoomTo.TabIndex = 7;
            this.btnZoomTo.Tag = "";
            this.btnZoomTo.UseVisualStyleBackColor = true;
            this.btnZoomTo.Click += new System.EventHandler(this.btnZoomTo_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefresh.Image = Mitero.RevitXT.Properties.Resources.refresh_16;
            this.btnRefresh.Location = new System.Drawing.Point(7, 511);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(27, 23);
            this.btnRefresh.TabIndex = 8;
            this.btnRefresh.Tag = "";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnResetPaint
            // 
            this.btnResetPaint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnResetPaint.Image = Mitero.RevitXT.Properties.Resources.paint_revert_16;
            this.btnResetPaint.Location = new System.Drawing.Point(300, 513);
            this.btnResetPaint.Name = "btnResetPaint";
            this.btnResetPaint.Size = new System.Drawing.Size(27, 23);
            this.btnResetPaint.TabIndex = 9;
            this.btnResetPaint.UseVisualStyleBackColor = true;
            this.btnResetPaint.Click += new System.EventHandler(this.btnResetPaint_Click);
            // 
            // clrBox
            // 
            this.clrBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.clrBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.clrBox.ForeColor = System.Drawing.Color.Black;
            this.clrBox.Location = new System.Drawing.Point(139, 514);
            this.clrBox.Name = "clrBox";
            this.clrBox.RootElement.AccessibleDescription = null;
            this.clrBox.RootElement.AccessibleName = null;
            this.clrBox.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 100, 20);
            this.clrBox.RootElement.StretchVertically = true;
            this.clrBox.Size = new System.Drawing.Size(125, 20);
            this.clrBox.TabIndex = 10;
            this.clrBox.Text = "radColorBox1";
            this.clrBox.Value = System.Drawing.Color.Lime;
            this.clrBox.ValueChanged += new System.EventHandler(this.clrBox_ValueChanged);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReset.Image = Mitero.RevitXT.Properties.Resources.isolate_revert_16;
            this.btnReset.Location = new System.Drawing.Point(106, 511);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(27, 23);
            this.btnReset.TabIndex = 11;
            this.btnReset.Tag = "";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // ModelessForm
            // 
            this.AcceptButton = this.btnExit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(452, 537);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.clrBox);
            this.Controls.Add(this.btnResetPaint);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnZoomTo);
            this.Controls.Add(this.btnIsolate);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnPaint);
            this.Controls.Add(this.btnExit);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModelessForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Filter";
            this.Text = "Filter Tool";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ModelessForm_FormClosing);
            this.Load += new System.EventHandler(this.ModelessForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clrBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
