/*
 * Builds a dialog that lists the project's views in a checkable tree and deletes the checked ones
 * when the user confirms. The constructor loads every project-browser view once into _views, and
 * BindViews rebuilds the tree from a filtered, sorted copy whenever the filter text changes. Named
 * configurations store lists of view full names through _pcm: saving collects the checked nodes,
 * and selecting one re-checks the matching nodes. A placeholder entry always sits at combo index 0
 * and stands for "no configuration", so any manual check or filter change jumps back to it. The
 * _busy flag stops programmatic checking from causing that jump.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.Library.Forms;
using Mitero.RevitXT.Family.Business;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using static Telerik.WinControls.RadThemeManager;
using SelectionMode = Telerik.WinControls.UI.SelectionMode;
using Form = System.Windows.Forms.Form;
using Messages = Mitero.Library.Messages;

namespace Mitero.RevitXT.Family;

using View = Autodesk.Revit.DB.View;

public partial class ProjectCleanupForm : Form
{
    /// <summary>
    /// Every view that appears in the project browser, gathered once in FillData and never changed
    /// afterwards.
    /// </summary>
    List<ViewData> _views = [];

    /// <summary>
    /// The sorted, filtered subset currently shown in the tree; BindViews replaces it on each call.
    /// </summary>
    List<ViewData> _views2 = [];

    /// <summary>
    /// While true, checking a node does not reset the configuration combo to index 0.
    /// </summary>
    private bool _busy;

    private bool _updating;

    private Mitero.Library.Components.RadTreeHelper _helper;

    private ProjectCleanupModel _pcm = new(Library.Application.SettingsFile());

    private UIApplication _uiapp;

    private UIDocument _uidoc;

    public ProjectCleanupForm(UIApplication uiapp)
    {
        WindowHandle.FixDisplayScaling(this);
        InitializeComponent();
        WindowHandle.ScaleByDpi(this);
        ControlLocalizator.Localize(this);
        // Tag holds the untranslated caption, so the title is translated from it.
        Text = Locale._T(Tag.ToString());
        TelerikUtilities.SetTheme(treeView.TreeView);
        _helper = new RadTreeHelper(treeView.TreeView);
        _helper.ShowCheckboxesWithoutSelection();
        _uiapp = uiapp;
        _uidoc = _uiapp.ActiveUIDocument;
        // The handlers are attached only after FillData, so the first binding cannot trigger them.
        FillData();
        treeView.TextBoxFilter.TextChanged += TextBoxFilter_TextChanged;
        treeView.TreeView.NodeCheckedChanged += TreeView_NodeCheckedChanged;
    }

    /// <summary>
    /// A check made by the user means the tree no longer matches the stored configuration, so the
    /// combo falls back to the placeholder entry.
    /// </summary>
    private void TreeView_NodeCheckedChanged(object sender, TreeNodeCheckedEventArgs e)
    {
        if (_busy)
        {
            return;
        }

        if (cmbConfigurations.Items.Count > 0)
        {
            cmbConfigurations.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// The tree is rebuilt for the new filter, and the combo is reset because the shown nodes no
    /// longer match any saved configuration.
    /// </summary>
    private void TextBoxFilter_TextChanged(object sender, EventArgs e)
    {
        BindViews(treeView.TextBoxFilter.Text);
        if (cmbConfigurations.Items.Count > 0)
        {
            cmbConfigurations.SelectedIndex = 0;
        }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        if (Messages.ShowYesNo(Locale._T("Delete Views"), Locale._T("This will delete all selected views from current project. Continue?")) == DialogResult.Yes)
        {
            ProcessViews(treeView.TreeView.Nodes);
            Close();
        }
    }

    /// <summary>
    /// Walks the tree depth first, visiting children before their parent. Each checked node whose
    /// value is a ViewData has its view deleted, and nodes without such a value are skipped. If a
    /// deletion throws, the exception is swallowed and the walk goes on with the next node.
    /// </summary>
    private void ProcessViews(RadTreeNodeCollection nodes)
    {
        foreach (RadTreeNode node in nodes)
        {
            if (node.Nodes.Count > 0)
            {
                ProcessViews(node.Nodes);
            }

            if (node.Value != null)
            {
                if (node.Checked)
                {
                    if (node.Value is ViewData vd)
                    {
                        try
                        {
                            _uidoc.Document.DeleteElement(vd.ViewObj);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }
    }

    private void FillData()
    {
        List<Element> selectables = Selection.GetFromModel(_uidoc.Document, new[] { BuiltInCategory.OST_Viewers, BuiltInCategory.OST_ScheduleGraphics });
        Dictionary<string, View> schedulesNames = Views.GetSchedules(_uidoc.Document);
        selectables.Clear();
        schedulesNames.Clear();

        foreach (View view in Views.GetAllViews(_uidoc.Document))
        {
            // The ViewData is built with the two emptied collections, and only views flagged as
            // project-browser views are kept.
            ViewData viewData = new(view, _uidoc.Document, true, selectables, schedulesNames);
            if (viewData.IsProjectBrowserView)
                _views.Add(viewData);
        }

        // Both bindings run with _busy set, so setting the combo index or checking nodes while
        // filling the form does not reset the configuration.
        _busy = true;
        BindViews(string.Empty);
        BindConfigurations();
        _busy = false;
    }

    /// <summary>
    /// When the store is empty, an entry with an empty name and a null view list is added. The
    /// combo therefore always has a placeholder at index 0, which the other handlers treat as "no
    /// configuration" by testing SelectedIndex &gt; 0.
    /// </summary>
    private void BindConfigurations()
    {
        var configurations = _pcm.GetAll();
        if (configurations == null || configurations.Count == 0)
        {
            _pcm.Add(new ViewConfigurationData(string.Empty, null));
            configurations = _pcm.GetAll();
        }

        if (configurations != null && configurations.Count > 0)
        {
            cmbConfigurations.DisplayMember = "ConfigurationNameProperty";
            cmbConfigurations.DataSource = configurations;
        }

        if (cmbConfigurations.Items.Count > 0)
        {
            cmbConfigurations.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// The comparison is exact and case-sensitive. If several items match, the last one ends up
    /// selected.
    /// </summary>
    private void SelectConfiguration(string inputValue)
    {
        foreach (var item in cmbConfigurations.Items)
        {
            if (item is ViewConfigurationData vcd)
            {
                if (vcd.ConfigurationNameProperty == inputValue)
                {
                    cmbConfigurations.SelectedItem = item;
                }
            }
        }
    }

    /// <summary>
    /// The filter is matched case-insensitively against view name, view type and, when present,
    /// family name. For example, "plan" matches a view named "Level 1" whose type contains "Plan".
    /// The active view and its primary view are always left out, whether or not a filter is given.
    /// </summary>
    private void BindViews(string filter)
    {
        if (filter.Length > 0)
        {
            _views2 = _views.OrderBy(v => v.ViewNameProperty).
                Where(v => (
                v.ViewNameProperty.Contains(filter, StringComparison.OrdinalIgnoreCase) ||
                v.ViewTypeProperty.Contains(filter, StringComparison.OrdinalIgnoreCase) ||
                (v.ViewFamilyNameProperty != null && v.ViewFamilyNameProperty.Contains(filter, StringComparison.OrdinalIgnoreCase)))
                && v.ViewObj.Id.IntegerValueEx() != _uidoc.ActiveView.Id.IntegerValueEx()
                && v.ViewObj.Id.IntegerValueEx() != _uidoc.ActiveView.GetPrimaryViewId().IntegerValueEx()).ToList();
        }
        else
        {
            _views2 = _views.OrderBy(v => v.ViewNameProperty).
                Where(v => v.ViewObj.Id.IntegerValueEx() != _uidoc.ActiveView.Id.IntegerValueEx()
                && v.ViewObj.Id.IntegerValueEx() != _uidoc.ActiveView.GetPrimaryViewId().IntegerValueEx()).ToList();
        }

        // Deferring the refresh and wrapping the adds in BeginUpdate/EndUpdate keeps the tree from
        // redrawing once per added node.
        using (treeView.TreeView.DeferRefresh())
        {
            treeView.TreeView.BeginUpdate();
            _helper.Init();
            int vcount = _views2.Count;
            for (int i = 0; i < vcount; i++)
            {
                ViewData viewData = _views2[i];
                // Each node stores its ViewData as its value, which ProcessViews, CheckedViews,
                // CheckViews and CheckNotOnSheet later read back.
                _helper.AddNewNode(viewData.ViewNameProperty, viewData, true, false, viewData.ViewTypeProperty);
            }

            _helper.SortAndUpdateCount(false);
            treeView.TreeView.EndUpdate();
        }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void butSaveConfiguration_Click(object sender, EventArgs e)
    {
        string value = string.Empty;
        DialogResult dr = BetterInputBox.ShowDialog(Locale._T("Save Configuration"),
            Locale._T("Save Configuration"),
            Locale._T("Specify configuration name for selected views."),
            Locale._T("OK"),
            Locale._T("Cancel"),
            SystemIcons.Question.ToBitmap(),
            ref value);
        if (dr == DialogResult.OK)
        {
            List<string> viewNames = [];
            // Configurations store full view names, not element ids, so they can be matched
            // against the tree again later.
            CheckedViews(treeView.TreeView.Nodes, ref viewNames);
            ViewConfigurationData? found = null;
            // Rebinding and reselecting the combo below must not reset the selection, so _busy
            // covers the whole save.
            _busy = true;
            // The name is matched ignoring case, so "Level" and "level" count as the same existing
            // configuration.
            if (ConfigurationContains(value, out found))
            {
                if (Messages.ShowYesNo(Locale._T("Overwrite"), Locale._T("Configuration already exists, overwrite?")) == DialogResult.Yes)
                {
                    _pcm.Update(value, viewNames);
                    BindConfigurations();
                    SelectConfiguration(value);
                }
            }
            else
            {
                _pcm.Add(new ViewConfigurationData(value, viewNames));
                BindConfigurations();
                SelectConfiguration(value);
            }
            _busy = false;
        }
    }

    private bool ConfigurationContains(string name, out ViewConfigurationData? found)
    {
        foreach (ViewConfigurationData cverh in cmbConfigurations.Items)
        {
            if (string.Compare(cverh.ConfigurationNameProperty, name, true) == 0)
            {
                found = cverh;
                return true;
            }
        }

        found = null;
        return false;
    }

    /// <summary>
    /// Recursively appends the full name of every checked ViewData node, at any depth, to vn.
    /// </summary>
    private void CheckedViews(RadTreeNodeCollection nodes, ref List<string> vn)
    {
        foreach (RadTreeNode node in nodes)
        {
            if (node.Nodes.Count > 0)
            {
                CheckedViews(node.Nodes, ref vn);
            }

            if (node.Value != null && node.Checked)
            {
                if (node.Value is ViewData vd)
                {
                    vn.Add(vd.GetFullName());
                }
            }
        }
    }

    /// <summary>
    /// This only ever sets nodes to checked and never clears them, so the caller unchecks the whole
    /// tree first.
    /// </summary>
    private void CheckViews(RadTreeNodeCollection nodes, ViewConfigurationData vcd)
    {
        foreach (RadTreeNode node in nodes)
        {
            if (node.Nodes.Count > 0)
            {
                CheckViews(node.Nodes, vcd);
            }

            if (node.Value != null)
            {
                if (node.Value is ViewData vd)
                {
                    if (vcd.ViewNamesProperty.Contains(vd.GetFullName()))
                    {
                        node.Checked = true;
                    }
                }
            }
        }
    }

    private void cmbConfigurations_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (_updating)
            return;

        // Index 0 is the placeholder, so choosing it leaves the current checks untouched.
        if (cmbConfigurations.SelectedIndex > 0)
        {
            var item = cmbConfigurations.SelectedItem as ViewConfigurationData;
            // The previous _busy value is restored rather than cleared, so a caller that already
            // set _busy, such as the save handler, stays busy after this returns.
            bool wasBusy = _busy;
            _busy = true;
            try
            {
                treeView.Mitero_UncheckNodes();
                CheckViews(treeView.TreeView.Nodes, item);
            }
            finally
            {
                _busy = wasBusy;
            }
        }
    }

    private void butDeleteConfiguration_Click(object sender, EventArgs e)
    {
        // The placeholder at index 0 cannot be deleted. If the last real entry is removed,
        // BindConfigurations recreates a placeholder.
        if (cmbConfigurations.SelectedIndex > 0)
        {
            if (MessageBox.Show("Do you really want to delete the configuration?", "Delete Configuration", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _busy = true;
                var item = cmbConfigurations.SelectedItem as ViewConfigurationData;
                _pcm.Delete(item);
                BindConfigurations();
                _busy = false;
            }
        }
    }

    private void chkNotOnSheet_CheckedChanged(object sender, EventArgs e)
    {
        if (chkNotOnSheet.Checked)
            CheckUnplaced();
    }

    /// <summary>
    /// Collects ids of views placed on sheets: each view listed on a sheet, its dependent views,
    /// and its primary view. Only sheet views that are themselves in _views are expanded. For
    /// instance, a sheet holding view 10, with dependents 11 and 12, adds ids 10, 11 and 12.
    /// Contains checks keep the list free of duplicates.
    /// </summary>
    private void CheckUnplaced()
    {
        List<long> onSheets = new List<long>();
        foreach (ViewData item in _views)
        {
            if (item.IsSheet)
            {
                foreach (ElementId id in item.ViewsOnSheet)
                {
                    var rooftop = _views.Where(v2 => v2.ViewObj.Id == id).FirstOrDefault();

                    if (rooftop != null)
                    {
                        var childs = rooftop.ViewObj.GetDependentViewIds();
                        if (childs != null && childs.Count > 0)
                        {
                            foreach (var childid in childs)
                            {
                                if (!onSheets.Contains(childid.IntegerValueEx()))
                                    onSheets.Add(childid.IntegerValueEx());
                            }
                        }

                        ElementId primaryid = rooftop.ViewObj.GetPrimaryViewId();
                        if (primaryid != null && !onSheets.Contains(primaryid.IntegerValueEx()))
                            onSheets.Add(primaryid.IntegerValueEx());

                        var lid = id.IntegerValueEx();
                        if (!onSheets.Contains(lid))
                            onSheets.Add(lid);
                    }
                }
            }
        }

        // Because _busy is not set here, each node this checks also resets the configuration combo
        // to the placeholder.
        CheckNotOnSheet(treeView.TreeView.Nodes, onSheets);
    }

    /// <summary>
    /// Checks every non-sheet view whose id was not collected, at any depth. Nodes that are already
    /// checked stay checked.
    /// </summary>
    private void CheckNotOnSheet(RadTreeNodeCollection nodes, List<long> onSheets)
    {
        foreach (RadTreeNode node in nodes)
        {
            if (node.Nodes.Count > 0)
            {
                CheckNotOnSheet(node.Nodes, onSheets);
            }

            if (node.Value != null)
            {
                if (node.Value is ViewData vd)
                {
                    if (!vd.IsSheet && !onSheets.Contains(vd.ViewObj.Id.IntegerValueEx()))
                        node.Checked = true;
                }
            }
        }
    }

    /// <summary>
    /// Detaches the two handlers that the constructor attached at run time; the designer-wired
    /// events are left as they are.
    /// </summary>
    private void ProjectCleanupForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        treeView.TextBoxFilter.TextChanged -= TextBoxFilter_TextChanged;
        treeView.TreeView.NodeCheckedChanged -= TreeView_NodeCheckedChanged;
    }

    private void btnUnplaced_Click(object sender, EventArgs e)
    {
        CheckUnplaced();
    }
}
