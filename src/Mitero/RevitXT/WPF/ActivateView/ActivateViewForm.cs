/*
 * Dialog that lists the controller's filtered views in a tree grouped by view type, selects the
 * active view on load and previews whichever view is selected in a hosted preview control. Typing
 * in the filter box filters the list in the controller and rebuilds the whole tree. Open View
 * stores the chosen view on the controller and saves its description to settings before closing
 * with OK, and the command then activates it. Controller must be assigned before the form loads,
 * because Load reads its lists straight away.
 */
using Mitero.Library;
using Mitero.Library.Components;
using Telerik.WinControls.UI;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Mitero.RevitXT.WPF.ActivateView.Controllers;
using Mitero.RevitXT.WPF.ActivateView.Models;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Form = System.Windows.Forms.Form;
using GroupBox = System.Windows.Forms.GroupBox;

// ReSharper disable once CheckNamespace
namespace Mitero.RevitXT.WPF.ActivateView
{
    internal partial class ActivateViewForm : Form
    {
        public ActivateViewController Controller { get; set; }
        
        private RadTreeHelper _helper;
        
        /// <summary>
        /// True while the tree is first filled, so selection changes made by code do not each
        /// rebuild the preview; Load clears it and shows a single preview at the end.
        /// </summary>
        private bool _initializing = true;

        public ActivateViewForm()
        {
            WindowHandle.FixDisplayScaling(this);

            InitializeComponent();

            WindowHandle.ScaleByDpi(this);
            
            ControlLocalizator.Localize(this);
            // The window title is translated from the Tag, which holds the English caption.
            Text = Locale._T(Tag.ToString());
            
            TelerikUtilities.SetTheme(tree.TreeView);
            _helper = new RadTreeHelper(tree.TreeView);
            // The tree is used for single selection only, so checkboxes and the check buttons
            // below are hidden.
            _helper.HideCheckboxesWithSelection();
            
            tree.ButtonCheckAll.Visible = false;
            tree.ButtonCheckNone.Visible = false;
            tree.ButtonCheckSelected.Visible = false;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // Handlers are attached before the first fill, so SelectedNodeChanged does fire during
            // it but is ignored while _initializing is set.
            tree.TextBoxFilter.TextChanged += TextBoxFilter_TextChanged;
            tree.TreeView.SelectedNodeChanged += TreeView_SelectedNodeChanged;

            // fill data and select the active view
            FillData();
            _initializing = false;
            ShowPreview();
        }

        private void TextBoxFilter_TextChanged(object sender, EventArgs e)
        {           
            Controller.FilterData(tree.TextBoxFilter.Text);
            // The tree is rebuilt from the new subset and the active view is selected again if it
            // survived the filter, which also refreshes the preview.
            FillData();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ActivateView();
        }
        private void ActivateView()
        {
           
            // With no view node selected the dialog still closes with OK and SelectedView keeps
            // the value the last preview set, which Execute then uses.
            if (tree.TreeView.SelectedNode != null && tree.TreeView.SelectedNode.Value != null)
            {
                var md = tree.TreeView.SelectedNode.Value as ActivateViewModel;
                if (md != null)
                {
                    Controller.SelectedView = md.ViewObj;
                    // The description has the form "ViewType: Name", for example "Floor Plan:
                    // Level 1".
                    Controller.UiModel.LastViewName = md.Description;
                    Controller.SaveSettings();
                }
            }

           
            DialogResult = DialogResult.OK;
            Close();
        }

        private void TreeView_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            if (_initializing) return;
            ShowPreview();
        }
      
        private void FillData()
        {
            // DeferRefresh and BeginUpdate hold back repainting until every node is added and
            // sorted.
            using (tree.TreeView.DeferRefresh())
            {
                tree.TreeView.BeginUpdate();
                _helper.Init();
                var total = Controller.FilteredElements.Count;
                for (var i = 0; i < total; i++)
                {
                    var el = Controller.FilteredElements[i];
                    // The single-item array holds the view type label, so each view is placed
                    // under a group node for its type.
                    _helper.AddNewNode(el.Name, el, true, false, new[] {el.ViewType});
                }

                _helper.SortAndUpdateCount(false);
                tree.TreeView.EndUpdate();
            }
            // After each fill the active view is looked up again; if it is filtered out, nothing
            // is selected by this call.
            var viewId = Controller.ActiveView.Id;
            CheckNodes(viewId,tree.TreeView.Nodes);
        }

        /// <summary>
        /// Depth-first search over group and view nodes, matching ElementIds by hash code; return
        /// ends only the current level, so callers keep scanning their remaining siblings.
        /// </summary>
        private void CheckNodes(ElementId id, RadTreeNodeCollection nodes)
        {
            foreach (var node in nodes)
            {
                if (node.Value != null)
                {
                    var am = node.Value as ActivateViewModel;
                    if (am != null && id.GetHashCode() == am.Id.GetHashCode())
                    {
                        tree.TreeView.SelectedNode = node;
                        return;
                    }
                    
                }
                if (node.Nodes.Count > 0)
                {
                    CheckNodes(id,node.Nodes);
                }
            }
        }

        /// <summary>
        /// Also sets SelectedView, so the view being previewed is the one Execute falls back to.
        /// </summary>
        private void ShowPreview()
        {
            if (tree.TreeView.SelectedNode != null && tree.TreeView.SelectedNode.Value != null)
            {
                var md = tree.TreeView.SelectedNode.Value as ActivateViewModel;
                if (md != null)
                {
                    Controller.SelectedView = md.ViewObj;

                    // The old preview control is disposed before a new one replaces it, so only
                    // one preview control exists at a time.
                    if (host.Child is PreviewControl oldControl)
                    {
                        oldControl.Dispose();
                    }
                    
                    host.Child = new PreviewControl(Controller.Doc, Controller.SelectedView.Id);
                        
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel has DialogResult Cancel, so ShowDialog returns Cancel and the command does
            // not switch views.
            Close();
        }

        private void ActivateViewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Handlers are removed so the closed form no longer reacts to events from the tree
        /// control.
        /// </summary>
        private void ActivateViewForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            //remove event handling
            tree.TextBoxFilter.TextChanged -= TextBoxFilter_TextChanged;
            tree.TreeView.SelectedNodeChanged -= TreeView_SelectedNodeChanged;
        }
    }
}
