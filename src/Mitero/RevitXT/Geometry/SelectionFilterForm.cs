/*
 * Builds a Revit element-selection dialog that lists elements in a grouped, checkable tree and, on
 * OK, replaces the document's current selection with the checked elements. The elements come from
 * the current selection, the whole model or the active view; each source refills the shared
 * _elements dictionary, which FillElementTreeView sorts and turns into tree nodes in the layout
 * that the chosen grouping entry describes. When the last grouping entry is chosen, a properties
 * panel appears: UpdateProps lists the parameters of the checked elements,
 * cmbName1_SelectedIndexChanged lists that parameter's values, and SelectElements keeps only
 * elements that pass the chosen comparison. PrepareDialog must run once from the constructor,
 * while _initializing is true, because it fills the grouping list, restores saved settings and
 * loads the first element set.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ApplicationServices = Autodesk.Revit.ApplicationServices;


namespace Mitero.RevitXT.Geometry
{
    using Family = Autodesk.Revit.DB.Family;
    public partial class SelectionFilterForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Elements found in the selection when the dialog opened; GetSelectedElements makes this
        /// the same dictionary object as _elements, so rbFromSelection_Click can show it again
        /// without querying Revit.
        /// </summary>
        private Dictionary<string, SelectionFilterData> _selectionElements = new Dictionary<string, SelectionFilterData>();
        private RadTreeHelper _helper;
        /// <summary>
        /// Sorted copy of _elements.Values that FillElementTreeView walks to build nodes, in the
        /// order of the active grouping's sort column.
        /// </summary>
        private List<SelectionFilterData> _items = new List<SelectionFilterData>();
        private Document _doc;
        private UIApplication _uiApplication;
        private ApplicationServices.Application _app;
        private Autodesk.Revit.UI.Selection.Selection _selection;
        private ProjectUnitData _pud;
        /// <summary>
        /// Current element source, keyed by SelectionFilterData.GetComparisonKey; elements that
        /// share a key are stored in one entry's Elements list. Each source switch gives this field
        /// a new dictionary so that sources do not mix.
        /// </summary>
        private Dictionary<string, SelectionFilterData> _elements = null;

        /// <summary>
        /// Grouping entry used by the last tree rebuild; its FilterName picks the node path and its
        /// sort fields pick the order.
        /// </summary>
        private SelectionFilterComboData _groupingData = null;
        private List<ValueCompareData> _valueComparer = new List<ValueCompareData>();
        /// <summary>
        /// When true, FillElementTreeView checks every node after a rebuild; it is true for the
        /// selection source and false for model and active-view sources.
        /// </summary>
        private bool _treeChecked;
        /// <summary>
        /// True while the constructor runs, so that restoring the annotation checkbox from settings
        /// does not trigger a model reload.
        /// </summary>
        private bool _initializing;
        /// <summary>
        /// True while PrepareDialog binds and sets the grouping list, so that
        /// cmbSelection_SelectedIndexChanged does not rebuild the tree before any elements are
        /// loaded.
        /// </summary>
        private bool _updating;
        Autodesk.Revit.UI.Selection.Selection _ss;
        List<ElementId> _ids;
        private List<Element> _checkedElements = new List<Element>();
        /// <summary>
        /// Grouping entries bound to cmbGrouping; the last entry must stay the property-filter
        /// mode, because several methods test for SelectedIndex == Items.Count - 1.
        /// </summary>
        private List<SelectionFilterComboData> _grpData = new List<SelectionFilterComboData>();

        /// <summary>
        /// FixDisplayScaling runs before InitializeComponent and ScaleByDpi after it, so that the
        /// designer sizes are scaled once the controls exist. The Revit document, selection and
        /// unit data are stored before PrepareDialog, which needs all of them to load elements.
        /// </summary>
        public SelectionFilterForm(UIApplication app)
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);

            _initializing = true;
            ControlLocalizator.Localize(this);
            Text = Mitero.Library.Locale._T(Tag.ToString());
            LocalizeTree(treeElements);

            cmbGrouping.SetTheme();
            cmbName1.SetTheme();
            cmbOperator1.SetTheme();
            cmbValue1.SetTheme();
            treeElements.TreeView.SetTheme();
            cmbName1.DropDownMinSize = new System.Drawing.Size(0, 300);

            _helper = new RadTreeHelper(treeElements.TreeView);
            _helper.ShowCheckboxesWithoutSelection();

            _uiApplication = app;
            _doc = app.ActiveUIDocument.Document;
            var uiDocument = app.ActiveUIDocument;
            _pud = new ProjectUnitData(_doc.MyUnits(), app);



            _app = _doc.Application;
            _selection = uiDocument.Selection;
            _elements = new Dictionary<string, SelectionFilterData>();

            treeElements.TextBoxFilter.TextChanged += TextBoxFilter_TextChanged;

            // Adds the active view's name to the radio label, for example "From Active View [Level
            // 1]".
            rbFromActiveView.Text = string.Format("{0} [{1}]", rbFromActiveView.Text, _doc.ActiveView.Name);

            treeElements.TreeView.SelectedNodeChanged += TreeView_SelectionChanged;
            PrepareDialog();
            _initializing = false;

            // Subscribed after setup; the handler removes this subscription and the tree
            // subscriptions added above.
            FormClosing += SelectionFilterForm_FormClosing;
        }



        /// <summary>
        /// Detaches the handlers added in the constructor, so that the tree toolbar no longer
        /// refers to this form after it closes.
        /// </summary>
        private void SelectionFilterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormClosing -= SelectionFilterForm_FormClosing;
            treeElements.TextBoxFilter.TextChanged -= TextBoxFilter_TextChanged;
            treeElements.TreeView.SelectedNodeChanged -= TreeView_SelectionChanged;
        }

        /// <summary>
        /// Reapplies the toolbar filter text to the whole tree; BeginUpdate and EndUpdate wrap the
        /// walk so that the tree redraws once rather than once per node. It is also called with
        /// null arguments after every rebuild, so that a new tree follows the current filter.
        /// </summary>
        private void TextBoxFilter_TextChanged(object sender, EventArgs e)
        {
            treeElements.TreeView.BeginUpdate();
            foreach (var node in treeElements.TreeView.Nodes)
                UpdateVisibility(node);
            treeElements.TreeView.EndUpdate();
        }

        /// <summary>
        /// Works bottom-up: children are updated first, so a parent's visibility can depend on
        /// theirs. A leaf is shown when the filter is empty or its Tag contains the text, ignoring
        /// case; a parent is shown when any child is shown. Example: with filter "door", a leaf
        /// tagged "Single Door" is shown, and a group holding only "Window" leaves is hidden. Each
        /// leaf needs a non-null Tag.
        /// </summary>
        private void UpdateVisibility(Telerik.WinControls.UI.RadTreeNode node)
        {
            if (node.Nodes.Count() > 0)
            {
                foreach (var n in node.Nodes)
                    UpdateVisibility(n);
            }
            if (!node.Nodes.Any())
                node.Visible = treeElements.TextBoxFilter.Text.Length == 0 || node.Tag.ToString().ToLower().Contains(treeElements.TextBoxFilter.Text.ToLower());
            else
                node.Visible = node.Nodes.Any(x => x.Visible);
        }


        /// <summary>
        /// Shows a preview of the family behind the selected node. The old image is disposed before
        /// it is replaced, and the box is cleared even when no entry matches.
        /// </summary>
        private void TreeView_SelectionChanged(object sender, EventArgs e)
        {
            var node = treeElements.TreeView.SelectedNode;
            if (node != null)
            {
                var objectName = node.Text;

                var oldImage = picPreview.Image;
                picPreview.Image = null;
                if (oldImage != null)
                    oldImage.Dispose();

                // Matches the node text against DescriptionProperty, ignoring case, and stops at
                // the first match. Only a FamilyInstance as the entry's first element gives a
                // preview; any other match leaves the box empty.
                foreach (var c in _elements.Values)
                {
                    if (string.Compare(c.DescriptionProperty, objectName, true) == 0)
                    {
                        if (c.Elements[0] is FamilyInstance fi)
                        {
                            var family = fi.Symbol.Family;
                            if (family != null)
                            {
                                GetSelectedPreview(family);
                                return;
                            }
                        }
                        return;
                    }
                }
            }
        }


        #region Event handling

        /// <summary>
        /// Applies the checked elements to the Revit selection, then saves the grouping name and
        /// annotation flag that PrepareDialog restores next time. The button's DialogResult closes
        /// the dialog after this handler runs.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SetSelectionFromTreeView();
            // Stored as display text; PrepareDialog looks it up again by DisplayName.
            Properties.Settings.Default.SelectionString = cmbGrouping.Text;
            Properties.Settings.Default.SelectAnnotationCategories = chkSelectAnnotationCategories.Checked;
            Properties.Settings.Default.Save();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
        #region RadioButtonMethods

        /// <summary>
        /// Rebuilds the tree for the newly chosen grouping. Layout is suspended while
        /// SelectionMethod shows or hides the properties panel and resizes the elements group, so
        /// that the form lays out once.
        /// </summary>
        private void cmbSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_updating) return;

            SuspendLayout();
            grpProperties.SuspendLayout();
            grpElements.SuspendLayout();
            SelectionMethod();
            grpElements.ResumeLayout();
            grpProperties.ResumeLayout();
            ResumeLayout();
            FillElementTreeView();
        }

        /// <summary>
        /// Shows the properties panel only for the last grouping entry and narrows the elements
        /// group to leave room for it. Example: form width 750 and panel width 201 give an elements
        /// group 750 - 40 - 201 = 509 wide; otherwise it is 710.
        /// </summary>
        void SelectionMethod()
        {
            if (cmbGrouping.SelectedIndex == cmbGrouping.Items.Count - 1)
            {
                grpProperties.Visible = true;
                grpElements.Width = this.Width - 40 - grpProperties.Width;
            }
            else
            {
                grpProperties.Visible = false;
                grpElements.Width = this.Width - 40;
            }
            TextBoxFilter_TextChanged(null, null);
        }

        #endregion
        #region RadioButton events
        /// <summary>
        /// Restores the elements captured at load time instead of querying Revit again, clears the
        /// filter and checks every node again through _treeChecked. Annotation categories apply
        /// only to the model source, so the checkbox is disabled here.
        /// </summary>
        private void rbFromSelection_Click(object sender, EventArgs e)
        {
            treeElements.TextBoxFilter.Text = string.Empty;
            _elements = _selectionElements;
            treeElements.TreeView.Nodes.Clear();

            _treeChecked = true;
            chkSelectAnnotationCategories.Enabled = false;
            FillElementTreeView();
            UpdateProps();
            TextBoxFilter_TextChanged(null, null);
        }

        /// <summary>
        /// Starts a new dictionary so that model elements do not merge with the previous source,
        /// then rebuilds the tree and the parameter list for the new nodes.
        /// </summary>
        private void rbFromModel_Click(object sender, EventArgs e)
        {
            chkSelectAnnotationCategories.Enabled = true;
            treeElements.TextBoxFilter.Text = string.Empty;
            _elements = new Dictionary<string, SelectionFilterData>();
            GetModelElements();
            treeElements.ExpandNodes();
            UpdateProps();
            TextBoxFilter_TextChanged(null, null);
        }

        /// <summary>
        /// Same order as the model source, but it loads only the active view's elements and leaves
        /// the annotation checkbox disabled.
        /// </summary>
        private void rbFromActiveView_Click(object sender, EventArgs e)
        {
            chkSelectAnnotationCategories.Enabled = false;
            treeElements.TextBoxFilter.Text = string.Empty;
            _elements = new Dictionary<string, SelectionFilterData>();
            GetActiveViewElements();
            treeElements.ExpandNodes();
            UpdateProps();
            TextBoxFilter_TextChanged(null, null);
        }

        /// <summary>
        /// Reloads model elements with the new annotation setting; it is skipped during
        /// construction, when PrepareDialog sets the box from saved settings.
        /// </summary>
        private void chkSelectAnnotationCategories_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initializing)
            {
                _elements = new Dictionary<string, SelectionFilterData>();
                GetModelElements();
                TextBoxFilter_TextChanged(null, null);
            }

        }

        private void TreeView_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateProps();
        }

        /// <summary>
        /// Fills the value list with every distinct formatted value that the chosen parameter has
        /// on the checked elements; it runs only in property-filter mode. Instance parameters are
        /// read from the element and type parameters from its type. Values are sorted numerically
        /// if any matching parameter stores a double or integer, for example "9", "10", "100"
        /// instead of the string order "10", "100", "9".
        /// </summary>
        private void cmbName1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbGrouping.SelectedIndex == cmbGrouping.Items.Count - 1)
            {
                cmbValue1.Items.Clear();

                bool isNumeric = false;

                List<string> items = new List<string>();
                // Only checked nodes that carry a value are read; nodes whose value is not
                // SelectionFilterData are skipped below.
                List<Telerik.WinControls.UI.RadTreeNode> nodes = treeElements.TreeView.CheckedNodes.Where(x => x.Value != null && x.Checked).ToList();
                foreach (var node in nodes)
                {
                    var data = node.Value as SelectionFilterData;
                    if (data != null)
                    {
                        cmbValue1.Text = string.Empty;
                        foreach (var element in data.Elements)
                        {
                            if (element.GetObjectType() != null && cmbName1.SelectedItem != null && cmbName1.SelectedItem.Value != null)
                            {
                                CheckedParameterData cp = cmbName1.SelectedItem.Value as CheckedParameterData;
                                if (cp != null)
                                {
                                    string pn = cp.ParameterName;
                                    Parameter p = null;

                                    if (cp.InstanceParamter)
                                        p = element.GetParameterByName(pn);
                                    else
                                        p = element.GetObjectType().GetParameterByName(pn);

                                    if (p != null)
                                    {
                                        if (!isNumeric)
                                        {
                                            if (p.StorageType == StorageType.Double || p.StorageType == StorageType.Integer)
                                            {
                                                isNumeric = true;
                                            }
                                        }
                                        var c = p.ParseParameter(element);
                                        if (c != null && !items.Contains(c))
                                        {
                                            items.Add(c);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (isNumeric)
                {
                    items = items.Distinct().OrderBy(v => v.ToDouble()).ToList();
                }
                else
                {
                    items = items.Distinct().OrderBy(v => v).ToList();
                }

                foreach (string item in items)
                {
                    cmbValue1.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// The checkbox switches between all parameters and only those on every checked element, so
        /// the name list is rebuilt.
        /// </summary>
        private void chkShowDistinct_CheckedChanged(object sender, EventArgs e)
        {
            UpdateProps();
        }

        /// <summary>
        /// Checking changes which elements count, so the parameter list is rebuilt.
        /// </summary>
        private void ButtonInvert_Click(object sender, EventArgs e)
        {
            UpdateProps();
        }

        private void ButtonCheckNone_Click(object sender, EventArgs e)
        {
            UpdateProps();
        }

        private void ButtonCheckAll_Click(object sender, EventArgs e)
        {
            UpdateProps();
        }
        #endregion

        #region Init Methods

        /// <summary>
        /// Sets which tree toolbar buttons are shown; the filter text box stays visible because
        /// TextBoxFilter_TextChanged depends on it.
        /// </summary>
        void LocalizeTree(TreeViewToolbar2 tree)
        {
            tree.ButtonExpandSelected.Visible = false;
            tree.ButtonCollapseSelected.Visible = false;
            tree.ButtonExpandFirst.Visible = true;
            tree.ToolStripSeparator2.Visible = false;
            tree.TextBoxFilter.Visible = true;
            tree.ToolStripLabel.Visible = true;
            tree.Mitero_ShowFilterButton = false;
        }

        /// <summary>
        /// Builds the grouping entries, restores the saved grouping and annotation setting, loads
        /// the first element set and fills the comparison operators. Each entry holds a name, the
        /// display columns, the comma-separated node path, the sort column, the sort type and the
        /// direction. Each path must match the property order that FillElementTreeView passes to
        /// AddNewNode for the same FilterName.
        /// </summary>
        void PrepareDialog()
        {
            _updating = true;
            _grpData.Clear();
            _grpData.Add(new SelectionFilterComboData(
                "CategoryFilterGroup",
                string.Format("{0},{1}", "DescriptionProperty", "CountProperty"),
                string.Format("{0},{1},{2}", "CategoryProperty", "FamilyProperty", "TypeProperty"),
                "CategoryProperty",
                SortType.SortByString,
                "asc"));
            _grpData.Add(new SelectionFilterComboData(
                "WorksetFilterGroup",
                string.Format("{0},{1}", "DescriptionProperty", "CountProperty"),
                string.Format("{0},{1},{2}", "WorksetProperty", "CategoryProperty", "FamilyProperty"),
                "WorksetProperty",
                SortType.SortByString,
                "asc"));
            _grpData.Add(new SelectionFilterComboData(
                "CategoryAndLevelFilterGroup",
                string.Format("{0},{1}", "DescriptionProperty", "CountProperty"),
                string.Format("{0},{1},{2}", "CategoryProperty", "LevelProperty", "FamilyProperty"),
                "CategoryProperty",
                SortType.SortByString,
                "asc"));
            // Levels are grouped by name but sorted by ElevationProperty as doubles, so they
            // appear in height order rather than alphabetical order.
            _grpData.Add(new SelectionFilterComboData(
                "LevelFilterGroup",
                string.Format("{0},{1}", "DescriptionProperty", "CountProperty"),
                string.Format("{0},{1},{2}", "LevelProperty", "CategoryProperty", "FamilyProperty"),
                "ElevationProperty",
                SortType.SortByDouble,
                "asc"));
            _grpData.Add(new SelectionFilterComboData(
                "RoomFilterGroup",
                string.Format("{0},{1}", "DescriptionProperty", "CountProperty"),
                string.Format("{0},{1},{2},{3}", "RoomProperty", "LevelProperty", "CategoryProperty", "FamilyProperty"),
                "RoomProperty",
                SortType.SortByString,
                "asc"));
            _grpData.Add(new SelectionFilterComboData(
                "SpaceFilterGroup",
                string.Format("{0},{1}", "DescriptionProperty", "CountProperty"),
                string.Format("{0},{1},{2},{3}", "SpaceProperty", "LevelProperty", "CategoryProperty", "FamilyProperty"),
                "SpaceProperty",
                SortType.SortByString,
                "asc"));
            _grpData.Add(new SelectionFilterComboData(
                "FamilyFilterGroup",
                string.Format("{0},{1}", "DescriptionProperty", "CountProperty"),
                "FamilyProperty",
                "FamilyProperty",
                SortType.SortByString,
                "asc"));
            _grpData.Add(new SelectionFilterComboData(
                "PhaseFilterGroup",
                string.Format("{0},{1}", "DescriptionProperty", "CountProperty"),
                string.Format("{0},{1},{2}", "PhaseProperty", "CategoryProperty", "FamilyProperty"),
                "PhaseProperty",
                SortType.SortByString,
                "asc"));
            // Must stay last: SelectionMethod, UpdateProps, cmbName1_SelectedIndexChanged and
            // SelectElements treat the last index as the property-filter mode.
            _grpData.Add(new SelectionFilterComboData(
                "CategoryPropertyGroup",
                string.Format("{0},{1}", "DescriptionProperty", "CountProperty"),
                string.Format("{0},{1}", "CategoryProperty", "FamilyProperty"),
                "CategoryProperty",
                SortType.SortByString,
                "asc"));


            cmbGrouping.BeginUpdate();
            cmbGrouping.DataSource = _grpData;
            cmbGrouping.DisplayMember = "DisplayName";
            cmbGrouping.EndUpdate();

            string comboString = Properties.Settings.Default.SelectionString;
            SelectionFilterComboData combo = _grpData.Where(d => d.DisplayName.CompareTo(comboString) == 0).FirstOrDefault();
            // An empty or unknown saved name, or a name found at index 0, leads to the first
            // entry.
            if (comboString.Length > 0 && combo != null && cmbGrouping.Items.IndexOf(combo.DisplayName) > 0)
            {
                cmbGrouping.SelectedIndex = cmbGrouping.Items.IndexOf(combo.DisplayName);
            }
            else
            {
                cmbGrouping.SelectedIndex = 0;
            }
            _updating = false;


            chkSelectAnnotationCategories.Checked = Properties.Settings.Default.SelectAnnotationCategories;


            // With nothing selected, the selection source is disabled and the active view is
            // loaded instead; otherwise the selection is loaded and checked, and its parameters
            // are listed.
            if (_selection.GetCount() == 0)
            {
                rbFromActiveView.Checked = true;
                rbFromSelection.Enabled = false;
                GetActiveViewElements();
            }
            else
            {
                GetSelectedElements();
                UpdateProps();
            }

            treeElements.ExpandNodes();
            treeElements.TreeView.SelectedNode = null;
            // Any mouse release on the tree can change checked nodes, so the parameter list is
            // refreshed on each one.
            treeElements.TreeView.MouseUp += TreeView_MouseUp;

            // Each label is paired with a code that ValueCompareData.CheckProperties reads when
            // SelectElements tests an element.
            _valueComparer.Add(new ValueCompareData(Mitero.Library.Locale._T("value equals"), 1));
            _valueComparer.Add(new ValueCompareData(Mitero.Library.Locale._T("value does not equal"), 2));
            _valueComparer.Add(new ValueCompareData(Mitero.Library.Locale._T("value is greater than"), 3));
            _valueComparer.Add(new ValueCompareData(Mitero.Library.Locale._T("value is lower than"), 5));
            _valueComparer.Add(new ValueCompareData(Mitero.Library.Locale._T("contains"), 7));
            cmbOperator1.DataSource = _valueComparer;
            cmbOperator1.DisplayMember = "CompareName";

            // Called last, so that the panel visibility and filter match the restored grouping
            // once the tree is filled.
            SelectionMethod();
        }

        /// <summary>
        /// In property-filter mode, collects the visible instance and type parameters of every
        /// checked element that has a type, groups each set by parameter name and binds the result
        /// to cmbName1. When chkShowCommon is checked, a name is kept only if its group count
        /// equals the number of elements. Example: three elements with "Mark" on all three and
        /// "Comments" on two keep only "Mark".
        /// </summary>
        private void UpdateProps()
        {
            if (cmbGrouping.SelectedIndex == cmbGrouping.Items.Count - 1)
            {
                int objectCnt = 0;
                List<CheckedParameterData> cpList = new List<CheckedParameterData>();
                List<Parameter> instanceParameters = new List<Parameter>();
                List<Parameter> typeParameters = new List<Parameter>();
                if (cmbGrouping.SelectedIndex == cmbGrouping.Items.Count - 1)
                {
                    var checkedNodes = treeElements.TreeView.CheckedNodes.Where(x => x.Value != null && x.Checked).ToList();
                    foreach (var node in checkedNodes)
                    {
                        var data = node.Value as SelectionFilterData;
                        if (data != null)
                        {
                            foreach (var element in data.Elements)
                            {
                                if (element.GetObjectType() != null)
                                {
                                    objectCnt++;
                                    foreach (var i in element.GetVisibleParameters())
                                    {
                                        instanceParameters.Add(i);
                                    }
                                    foreach (var t in element.GetObjectType().GetVisibleParameters())
                                    {
                                        typeParameters.Add(t);
                                    }
                                }
                            }
                        }
                    }

                    var groupedInstanceParameter = from p in instanceParameters group p by p.Definition.Name;
                    var groupedTypeParameter = from p in typeParameters group p by p.Definition.Name;

                    foreach (var group in groupedInstanceParameter)
                    {
                        if (group.Count() == objectCnt || chkShowCommon.Checked == false)
                        {
                            // The first parameter in a group stands for all of them;
                            // SelectElements later passes it to CheckProperties with each element.
                            CheckedParameterData newCp = new CheckedParameterData(group.ToList()[0], true);
                            cpList.Add(newCp);
                        }
                    }

                    foreach (var group in groupedTypeParameter)
                    {
                        if (group.Count() == objectCnt || chkShowCommon.Checked == false)
                        {
                            CheckedParameterData newCp = new CheckedParameterData(group.ToList()[0], false);
                            cpList.Add(newCp);
                        }
                    }

                    // Instance parameters come first (true sorts before false when descending),
                    // then names in alphabetical order; the list is grouped under the localized
                    // "Instance" or "Type" captions.
                    cpList = cpList.OrderByDescending(c => c.InstanceParamter).ThenBy(c => c.ParameterName).ToList();
                    cmbName1.SetGroupingDataSource(cpList.GroupBy(c => c.ParameterGroup), CheckedParameterData.PARAMETER_NAME, typeof(CheckedParameterData));
                    cmbName1.DisplayMember = "ParameterDescription";
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree from _elements with the selected grouping. The items are sorted first
        /// by the grouping's sort column, as doubles or strings, and are then added as leaves under
        /// a node path built from their properties. The helper then sorts the nodes, updates counts
        /// and collapses them. A FilterName with no case adds no nodes.
        /// </summary>
        private void FillElementTreeView()
        {
            _groupingData = cmbGrouping.SelectedItem.Value as SelectionFilterComboData;
            // A selected item that is not a grouping entry leaves the tree unchanged.
            if (_groupingData == null) return;

            if (_groupingData.SortType == SortType.SortByDouble)
                _items = _elements.Values.CustomSort<SelectionFilterData, double>(_groupingData.SortColumn, _groupingData.SortDirection);
            else
                _items = _elements.Values.CustomSort<SelectionFilterData, string>(_groupingData.SortColumn, _groupingData.SortDirection);

            // DeferRefresh and BeginUpdate hold back redraws until all nodes are added, which
            // matters for models with many elements.
            using (treeElements.TreeView.DeferRefresh())
            {
                treeElements.TreeView.BeginUpdate();
                _helper.Init();

                int itemsCnt = _items.Count;
                for (int i = 0; i < itemsCnt; i++)
                {
                    SelectionFilterData data = _items[i];
                    switch (_groupingData.FilterName)
                    {
                        case "CategoryFilterGroup":
                            _helper.AddNewNode(data.DescriptionProperty, data, true, false, data.CategoryProperty, data.FamilyProperty, data.TypeProperty);
                            break;
                        case "WorksetFilterGroup":
                            _helper.AddNewNode(data.DescriptionProperty, data, true, false, data.WorksetProperty, data.CategoryProperty, data.FamilyProperty);
                            break;
                        case "CategoryAndLevelFilterGroup":
                            _helper.AddNewNode(data.DescriptionProperty, data, true, false, data.CategoryProperty, data.LevelProperty, data.FamilyProperty);
                            break;
                        case "LevelFilterGroup":
                            _helper.AddNewNode(data.DescriptionProperty, data, true, false, data.LevelProperty, data.CategoryProperty, data.FamilyProperty);
                            break;
                        case "RoomFilterGroup":
                            _helper.AddNewNode(data.DescriptionProperty, data, true, false, data.RoomProperty, data.LevelProperty, data.CategoryProperty, data.FamilyProperty);
                            break;
                        case "SpaceFilterGroup":
                            _helper.AddNewNode(data.DescriptionProperty, data, true, false, data.SpaceProperty, data.LevelProperty, data.CategoryProperty, data.FamilyProperty);
                            break;
                        case "FamilyFilterGroup":
                            _helper.AddNewNode(data.DescriptionProperty, data, true, false, data.FamilyProperty);
                            break;
                        case "PhaseFilterGroup":
                            _helper.AddNewNode(data.DescriptionProperty, data, true, false, data.PhaseProperty, data.CategoryProperty, data.FamilyProperty);
                            break;
                        case "CategoryPropertyGroup":
                            _helper.AddNewNode(data.DescriptionProperty, data, true, false, data.CategoryProperty, data.FamilyProperty);
                            break;
                        default: break;
                    }
                }
                _helper.SortAndUpdateCount(false);
                _helper.CollapseNodes();
                treeElements.TreeView.EndUpdate();
            }

            // Runs after EndUpdate so that checking applies to the finished node set.
            if (_treeChecked)
                treeElements.Mitero_CheckAllNodes();

            treeElements.TreeView.SelectedNodes.Clear();
            treeElements.ExpandNodes();
        }

        #endregion

        #region SelectElements

        /// <summary>
        /// Replaces the Revit selection with the checked elements: it clears the selection,
        /// collects the ids in _ids through SelectElements, adds them in one call and refreshes the
        /// views so that the change shows.
        /// </summary>
        private void SetSelectionFromTreeView()
        {
            _ss = _selection;
            _ss.ClearSelection();
            _ids = new List<ElementId>();

            SelectElements(treeElements.TreeView.CheckedNodes);

            _selection.Add(_ids, _doc);
            Mitero.RevitXT.Library.Views.RefreshViews(_uiApplication);
        }

        /// <summary>
        /// Collects ids from every checked node that carries SelectionFilterData. In
        /// property-filter mode an element is added only when the chosen operator, parameter and
        /// typed value pass CheckProperties; when no operator or parameter is chosen, none is
        /// added. In other modes every element of the node is added.
        /// </summary>
        private void SelectElements(Telerik.WinControls.UI.CheckedTreeNodeCollection nc)
        {
            foreach (Telerik.WinControls.UI.RadTreeNode node in nc)
            {
                var data = node.Value as SelectionFilterData;
                if (data != null)
                {
                    foreach (var e in data.Elements)
                    {
                        if (cmbGrouping.SelectedIndex == cmbGrouping.Items.Count - 1)
                        {
                            ValueCompareData vcd = cmbOperator1.SelectedItem.Value as ValueCompareData;
                            if (vcd != null && cmbName1.SelectedItem != null)
                            {
                                CheckedParameterData c = cmbName1.SelectedItem.Value as CheckedParameterData;
                                if (c != null && vcd.CheckProperties(c.ParameterObj, e, cmbValue1.Text, _pud, c.InstanceParamter))
                                {
                                    _ids.Add(e.Id);
                                }
                            }
                        }
                        else
                        {
                            _ids.Add(e.Id);
                        }
                    }
                }
            }
        }
        #endregion

        #region Element Methods
        /// <summary>
        /// Wraps an element in SelectionFilterData and stores it under its comparison key; elements
        /// with a key already present are appended to that entry. Elements that SelectionFilterData
        /// marks as not selectable are dropped.
        /// </summary>
        private void AddTreeDataItem(Autodesk.Revit.DB.Element element, bool fromSelection)
        {
            if (fromSelection || HasReferencePlane(element))
            {
                SelectionFilterData data = new SelectionFilterData(_doc, element);
                if (data.IsSelectable)
                {
                    // Elements whose properties give the same key become one tree leaf, so the key
                    // decides how finely elements are split.
                    string comparionKey = data.GetComparisonKey();

                    if (!_elements.ContainsKey(comparionKey))
                        _elements.Add(comparionKey, data);
                    else
                        _elements[comparionKey].Elements.Add(element);
                }
            }
        }

        /// <summary>
        /// Uses only the first symbol of the family, at 128 by 128 to match the preview box. A
        /// family with no symbols leaves the box empty.
        /// </summary>
        private void GetSelectedPreview(Family family)
        {
            System.Drawing.Bitmap image = null;

            foreach (FamilySymbol s in family.GetFamilySymbols())
            {
                System.Drawing.Size size = new System.Drawing.Size(128, 128);
                image = s.GetPreviewImage(size);
                break;
            }
            picPreview.Image = image;
            picPreview.Refresh();
        }

        /// <summary>
        /// Returns true for every element, so the check in AddTreeDataItem lets all elements
        /// through whatever the source.
        /// </summary>
        public bool HasReferencePlane(Element element)
        {
            return true;
        }
        #endregion

        #region Get Elements from Document

        /// <summary>
        /// Loads the current Revit selection, skipping ids that resolve to no element. It keeps the
        /// result as _selectionElements for later switches back to this source, and checks every
        /// node.
        /// </summary>
        private void GetSelectedElements()
        {
            foreach (ElementId id in _selection.GetElementIds())
            {
                Element element = _doc.GetElementFromDocument(id);
                if (element != null)
                    AddTreeDataItem(element, true);
            }

            _selectionElements = _elements;
            _treeChecked = true;
            FillElementTreeView();
            treeElements.Mitero_CheckAllNodes();
        }

        /// <summary>
        /// The library call takes the model radio state and the annotation setting; the old nodes
        /// are cleared before the rebuild, and the new tree starts unchecked.
        /// </summary>
        private void GetModelElements()
        {
            var elements = Mitero.RevitXT.Library.Selection.FilterModelElements(_doc, rbFromModel.Checked, chkSelectAnnotationCategories.Checked);
            foreach (var ele in elements)
            {
                AddTreeDataItem(ele, false);
            }
            treeElements.TreeView.Nodes.Clear();
            _treeChecked = false;
            FillElementTreeView();
        }

        /// <summary>
        /// Adds every element of one built-in category in the whole document to the given list.
        /// </summary>
        private void AddElementsToList(List<Element> l, BuiltInCategory bc)
        {
            FilteredElementCollector col = new FilteredElementCollector(_doc);
            ICollection<Element> c = col.OfCategory(bc).ToElements(); 
            l.AddRange(c);
        }

        /// <summary>
        /// Loads every element from the active view's Elements() collection; the new tree starts
        /// unchecked.
        /// </summary>
        private void GetActiveViewElements()
        {
            foreach (Autodesk.Revit.DB.Element element in _doc.ActiveView.Elements())
            {
                AddTreeDataItem(element, false);
            }
            treeElements.TreeView.Nodes.Clear();
            _treeChecked = false;
            FillElementTreeView();
        }
        #endregion

        /// <summary>
        /// One parameter entry for the cmbName1 grouped list: its name, its caption group
        /// ("Instance" or "Type") and the sample Parameter passed to CheckProperties. The binding
        /// code refers to these property names as strings, through the constants and the
        /// "ParameterDescription" display member, so renaming a property breaks the list.
        /// </summary>
        [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
        private class CheckedParameterData
        {
            public const string PARAMETER_NAME = "ParameterName";
            public const string PARAMETER_GROUP = "ParameterGroup";
            public const string PARAMETER_DESCRIPTION = "ParameterDescription";

            #region Properties

            public Parameter ParameterObj { get; set; }
            public string ParameterName { get; set; }
            public string ParameterGroup { get; set; }
            public bool InstanceParamter { get; set; }
            public int Count { get; set; }
            /// <summary>
            /// Display text is the name followed by GetTypeString in brackets; since that returns
            /// an empty string, it reads, for example, "Mark []".
            /// </summary>
            public string ParameterDescription { get { return String.Format("{0} [{1}]", ParameterName, GetTypeString()); } }
            #endregion
            #region Init
            /// <summary>
            /// The caption group is chosen from the flag and localized, so grouping in cmbName1
            /// follows the user's language.
            /// </summary>
            public CheckedParameterData(Parameter p, bool instanceParameter)
            {
                ParameterName = p.Definition.Name;
                ParameterObj = p;
                InstanceParamter = instanceParameter;
                if (InstanceParamter)
                    ParameterGroup = Mitero.Library.Locale._T("Instance");
                else
                    ParameterGroup = Mitero.Library.Locale._T("Type");
            }

            private string GetTypeString()
            {
                return string.Empty;
            }


            #endregion
        }
    }
}
