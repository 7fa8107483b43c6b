/*
 * Builds a Revit dialog for editing element types side by side. GetModelElements reads the types
 * from the categories in the BuiltInCategoryFilter setting, and FillTreeView binds them to a tree
 * grouped by category and family. When the selection changes, the types under the selected nodes
 * go into _filtered, and ExtractProperties rebuilds a grid with one column per type and one row
 * per parameter name. A context menu renames or duplicates the single selected type and then
 * rebuilds the tree. Tree node BindingIndex values index into _elements, so every handler that
 * reads them depends on FillTreeView having bound the current list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.Library.Extensions;
using Mitero.Library.Forms;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Library.Properties;
using Mitero.RevitXT;
using SourceGrid;
using SourceGrid.Cells;
using SourceGrid.Cells.Editors;
using Grid = SourceGrid.Grid;
using MaterialTypeValueModel = Mitero.RevitXT.Library.Properties.MaterialTypeValueModel;
using ElementTypeValueModel = Mitero.RevitXT.Library.Properties.ElementTypeValueModel;
using ProjectUnitData = Mitero.RevitXT.Library.ProjectUnitData;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Family
{
    using Cell = SourceGrid.Cells.Cell;

    public class ManageFamilyForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every type, material and unit setting shown in the form comes from this document, and
        /// every rename and duplicate is applied to it.
        /// </summary>
        private Document _document;

        /// <summary>
        /// Sorted and filtered list the tree is bound to. A node's BindingIndex is a position in
        /// this list, so the list is replaced only inside FillTreeView, together with the
        /// rebinding.
        /// </summary>
        private List<ElementTypeData> _elements =
            new List<ElementTypeData>();
        /// <summary>
        /// Unfiltered types of the chosen categories. GetModelElements clears and rebuilds it on
        /// every FillTreeView call.
        /// </summary>
        private List<ElementTypeData> _elements2 =
            new List<ElementTypeData>();

        /// <summary>
        /// Types under the currently selected nodes. The selection handler clears and refills it on
        /// each change.
        /// </summary>
        private List<ElementTypeData> _filtered =
            new List<ElementTypeData>();

        /// <summary>
        /// A new binding source is created on each FillTreeView call.
        /// </summary>
        private BindingSource _bs;
        /// <summary>
        /// Materials from the document plus one added "None" entry. The whole list goes to each
        /// material value model.
        /// </summary>
        private List<MaterialLegendData> _materials;
        /// <summary>
        /// Deferred LINQ query over _materials, sorted by name. It is evaluated again each time
        /// ExtractProperties calls ToArray for a combo editor.
        /// </summary>
        private IEnumerable<string> _materialNames;
        /// <summary>
        /// Text of the parent of the last selected node that produced a grid. The selection handler
        /// writes it.
        /// </summary>
        private string _lastSelectedParentNode = "";
        /// <summary>
        /// Project unit settings. They decide how length values are shown and are passed to each
        /// ElementTypeData.
        /// </summary>
        private ProjectUnitData _projectUnitData;
        /// <summary>
        /// Views for the group title rows and the parameter-name cells. SetUI creates them, so they
        /// exist before the first ExtractProperties call made from the Load handler.
        /// </summary>
        private SourceGrid.Cells.Views.Cell _titleModel;
        private SourceGrid.Cells.Views.Cell _captionModel;

        private IContainer components;
        private Button btnOK;
        private TreeViewToolbar treeObj;
        private Grid grid;
        private ContextMenuStrip context;
        private ToolStripMenuItem mnuRename;
        private ToolStripMenuItem mnuDuplicate;
        private ToolStripMenuItem mnuDelete;

        /// <summary>
        /// InitializeComponent must run first because localization uses the Tag values it assigns.
        /// Materials and units are read only once, here.
        /// </summary>
        public ManageFamilyForm(Document doc)
        {
            InitializeComponent();

            ControlLocalizator.Localize(this);
            Text = Locale._T(Tag.ToString());
            WindowHandle.FixDisplayScaling(this);

            mnuRename.Text = Locale._T(mnuRename.Tag.ToString());
            mnuDuplicate.Text = Locale._T(mnuDuplicate.Tag.ToString());

            _document = doc;
            _materials = Mitero.RevitXT.Library.Material.GetMaterials(_document);
            // Appended after the document's materials, with an invalid element id and a localized
            // "None" label, so the material list always offers a no-material choice.
            _materials.Add(new MaterialLegendData(string.Empty, Locale._T("None"), ElementId.InvalidElementId));

            // Materials are ordered by name, so the combo editor lists them alphabetically.
            _materialNames = _materials.OrderBy(m => m.MaterialNameProperty).Select(m => m.MaterialNameProperty);
            _projectUnitData = new ProjectUnitData( _document.MyUnits(), null);

            LocalizeTree(treeObj);
            // Each change to the filter text re-reads the document and rebuilds the tree.
            treeObj.TextBoxFilter.TextChanged += TextBoxFilter_TextChanged;
        }

        private void TextBoxFilter_TextChanged(object sender, EventArgs e)
        {

            FillTreeView(treeObj.TextBoxFilter.Text);
        }

        /// <summary>
        /// Order matters here. The tree is filled first, then SetUI subscribes to selection changes
        /// and creates the grid views. The handler is then called directly so the grid shows the
        /// first node's data.
        /// </summary>
        private void ManageFamilyForm_Load(object sender, EventArgs e)
        {
            FillTreeView(string.Empty);
            treeObj.ButtonFilter.Click += ButtonFilter_Click;

            SetUI();
            treeObj.TreeView.SelectedIndex = 0;
            TreeView_SelectionChanged(null, null);
        }

        /// <summary>
        /// Configures the tree toolbar. Multi-select is limited to nodes with the same parent, so a
        /// selection never mixes category, family and type levels.
        /// </summary>
        private void SetUI()
        {
            treeObj.TreeView.SelectionChanged += TreeView_SelectionChanged;
            DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Black);
            DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(treeObj.ToolStrip, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Black);
            treeObj.TreeView.Mitero_ShowCheckBox = false;
            treeObj.TreeView.Mitero_MultiSelectSameParent();
            treeObj.TreeView.MultiSelectRule = eMultiSelectRule.SameParent;

            treeObj.Mitero_ShowFilterButton = true;
            treeObj.ButtonFilter.Enabled = true;

            treeObj.ButtonCheckSelected.Visible = false;
            treeObj.ButtonCheckAll.Visible = false;
            treeObj.ButtonCheckNone.Visible = false;
            treeObj.ButtonInvert.Visible = false;
            treeObj.ButtonCollapseAll.Visible = true;
            treeObj.ButtonCollapseSelected.Visible = false;
            treeObj.ButtonExpandAll.Visible = true;
            treeObj.ButtonExpandSelected.Visible = false;
            treeObj.ButtonUncheckSelected.Visible = false;

            treeObj.ToolStripSeparator1.Visible = false;
            treeObj.ToolStripSeparator2.Visible = false;
            treeObj.ToolStripLabel.Visible = false;
            treeObj.ButtonExpandFirst.Visible = true;
            treeObj.Mitero_ShowFilterTextBox = true;

            // Right-clicking the tree opens the rename and duplicate menu. context_Opening vets
            // each opening.
            treeObj.TreeView.ContextMenuStrip = context;
            _titleModel = SourceGridLayout.TitleModel();
            _captionModel = SourceGridLayout.CaptionModel(grid.BackColor);
        }

        private void LocalizeTree(TreeViewToolbar tree)
        {
            tree.ToolStripLabel.Text = Locale._T(tree.ButtonUncheckSelected.Tag.ToString());
            tree.ButtonFilter.ToolTipText = Locale._T("Select Categories");
        }

        /// <summary>
        /// After the category dialog closes, the tree is rebuilt. GetModelElements reads the
        /// BuiltInCategoryFilter setting again at that point. The SuspendLayout here is balanced by
        /// the ResumeLayout in FillTreeView.
        /// </summary>
        private void ButtonFilter_Click(object sender, EventArgs e)
        {
            using (BuiltInCategorySelectionForm f = new BuiltInCategorySelectionForm(_document))
                f.ShowDialog(this);

            treeObj.TreeView.SuspendLayout();
            _bs.Dispose();
            FillTreeView(treeObj.TextBoxFilter.Text);
        }

        /// <summary>
        /// Reloads the types from the document and orders them by category name, then type name. If
        /// a filter is given, a type is kept when its category, family or type name contains the
        /// text, ignoring case. For example, the filter "door" keeps a type whose category is
        /// "Doors". The tree groups the types by category, then family, shows type names as leaves,
        /// collapses everything and selects the first row.
        /// </summary>
        private void FillTreeView(string filter)
        {
            GetModelElements();
            _bs = new BindingSource();
            // An empty filter keeps all types.
            if (filter.Length == 0)
                _elements =
                    _elements2.OrderBy(e => e.CategoryNameProperty).
                    ThenBy(e =>e.TypeNameProperty).
                    ToList();
            else
                _elements =
                _elements2.OrderBy(e => e.CategoryNameProperty).
                    ThenBy(e => e.TypeNameProperty).
                    Where(e =>
                        e.CategoryNameProperty.Contains(filter, StringComparison.OrdinalIgnoreCase) ||
                        e.FamilyNameProperty.Contains(filter, StringComparison.OrdinalIgnoreCase) ||
                        e.TypeNameProperty.Contains(filter, StringComparison.OrdinalIgnoreCase)).
                    ToList();


            _bs.DataSource = _elements;

            treeObj.TreeView.DataSource = _bs;
            treeObj.TreeView.DisplayMembers = "TypeNameProperty";
            // The comma-separated list gives two grouping levels, so type leaves sit under family
            // nodes, which sit under category nodes.
            treeObj.TreeView.GroupingMembers = "CategoryNameProperty" + "," + "FamilyNameProperty";

            treeObj.TreeView.ResumeLayout();

            treeObj.TreeView.CollapseAll();
            treeObj.TreeView.SelectedIndex = 0;
        }

        private void TreeView_BeforeNodeSelect(object sender, AdvTreeNodeCancelEventArgs e)
        {
        }

        /// <summary>
        /// Refreshes the tree items so edited values show, then restores the earlier selection. The
        /// selection handler is detached meanwhile, so reselecting does not rebuild the grid. The
        /// first node replaces the selection; the others are added to it.
        /// </summary>
        private void CellEditor_Validated(object sender, EventArgs e)
        {
            treeObj.TreeView.SelectionChanged -= TreeView_SelectionChanged;
            Node[] selected = new Node[treeObj.TreeView.SelectedNodes.Count];
            treeObj.TreeView.SelectedNodes.CopyTo(selected, 0);
            treeObj.TreeView.RefreshItems();

            int i = 0;
            foreach (Node n in selected)
            {
                if (i == 0) treeObj.TreeView.SelectNode(n, eTreeAction.Collapse); else treeObj.TreeView.SelectedNodes.Add(n, eTreeAction.Keyboard);
                i++;
            }
            treeObj.TreeView.SelectionChanged += TreeView_SelectionChanged;
        }

        private void SetObjects(List<ElementTypeData> _filtered)
        {
        }

        /// <summary>
        /// Gathers the types under every selected node, including the children of group nodes, and
        /// sorts them by type name so the grid columns are alphabetical. The grid is rebuilt only
        /// when the primary selected node has a parent, so selecting a top-level category node
        /// leaves the grid unchanged.
        /// </summary>
        private void TreeView_SelectionChanged(object sender, EventArgs e)
        {
            _filtered.Clear();

            AddNodes(treeObj.TreeView.SelectedNodes);
            if (_filtered.Count > 0)
            {
                _filtered = _filtered.OrderBy(f => f.TypeNameProperty).ToList();
                SetObjects(_filtered);

                if (treeObj.TreeView.SelectedNode.Parent != null)
                {
                    string parentNode = treeObj.TreeView.SelectedNode.Parent.Text;


                    ExtractProperties(_filtered);
                    _lastSelectedParentNode = parentNode;
                }
            }

            return;
        }

        /// <summary>
        /// Builds the comparison grid. Row 0 holds the type names, and column 0 holds the group
        /// titles and parameter names. Parameters are deduplicated by name across all the selected
        /// types. The first parameter seen with each name is kept, and its Id is then looked up in
        /// each type's PropValue. A type lacking that Id, or holding it read-only, gets no cell in
        /// that row.
        /// </summary>
        private void ExtractProperties(List<ElementTypeData> elems)
        {
            int gRow = 1;
            int lastParameterGroupId = int.MinValue;
            grid.FixedRows = 1;
            grid.FixedColumns = 1;

            List<int> propertyGroups = new List<int>();
            List<string> paramNames = new List<string>();
            List<EntityParameters> entityParameters = new List<EntityParameters>();

            foreach (ElementTypeData elem in elems)
                foreach (ElementId id in elem.PropValue.Keys)
                {
                    Parameter par = elem.PropValue[id];
                    // The group is keyed by the hash code of its value, the same key as
                    // EntityParameters.ParameterGroupId. Counting the distinct keys reserves one
                    // title row per group.
                    int pg = par.Definition.ParameterGroupEx().GetHashCode();
                    if (!propertyGroups.Contains(pg)) propertyGroups.Add(pg);
                    if (!paramNames.Contains(par.Definition.Name))
                    {
                        paramNames.Add(par.Definition.Name);
                        entityParameters.Add(new EntityParameters(elem.Element.Id, par));
                    }
                }

            // Shrinking to zero first discards the cells of the previous selection before
            // resizing.
            grid.Redim(0, 0);
            // For example, 2 types with 10 distinct parameter names in 3 groups give 10 + 3 + 1 =
            // 14 rows and 3 columns.
            grid.Redim(paramNames.Count + propertyGroups.Count + 1, elems.Count + 1);

            grid[0, 0] = new SourceGrid.Cells.ColumnHeader(Locale._T("Parameters"))
            {AutomaticSortEnabled = false};
            int gCol = 1;
            foreach (ElementTypeData item in elems)
                grid[0, gCol++] = new SourceGrid.Cells.ColumnHeader(item.TypeNameProperty)
                {AutomaticSortEnabled = false};

            // Sorting by group label, then name, keeps each group's rows together. A title row is
            // inserted whenever the group id differs from the previous row's.
            foreach (EntityParameters parame in entityParameters.OrderBy(p => p.ParameterGroup)
                .ThenBy(p => p.ParameterName)
                .ToList())
            {
                if (parame.ParameterGroupId != lastParameterGroupId)
                {
                    grid[gRow, 0] = new Cell(parame.ParameterGroup);
                    grid[gRow, 0].View = _titleModel;
                    // The title cell spans the name column plus every type column.
                    grid[gRow, 0].ColumnSpan = elems.Count + 1;
                    gRow += 1;

                    lastParameterGroupId = parame.ParameterGroupId;
                }

                grid[gRow, 0] = new Cell(parame.ParameterName);
                grid[gRow, 0].View = _captionModel;
                gCol = 1;
                bool isRO = false;
                bool hasValue = true;
                bool isMaterial = false;
                foreach (ElementTypeData item in elems)
                {
                    isRO = false;
                    hasValue = true;
                    isMaterial = false;
                    // Cells are filled only where this type has the parameter and it is writable.
                    if (item.PropValue.ContainsKey(parame.Parameter.Id))
                    {
                        Parameter p = item.PropValue[parame.Parameter.Id];
                        if (p != null && !p.IsReadOnly)
                        {
                            switch (parame.Parameter.StorageType)
                            {
                                // If the project length format is feet-fractional-inches or
                                // fractional-inches, the formatted string is shown. Otherwise the
                                // cell holds AsDouble, which is in Revit internal units.
                                case StorageType.Double:
                                    Cell c = null;
                                    if (_projectUnitData.ProjectUnitObj.GetFormatOptions(SpecTypeId.Length).
                                        GetUnitTypeId() == UnitTypeId.FeetFractionalInches ||
                                        _projectUnitData.ProjectUnitObj.GetFormatOptions(SpecTypeId.Length).
                                            GetUnitTypeId() == UnitTypeId.FractionalInches) 
                                        c = new Cell(p.AsValueString(), typeof (string));
                                    else
                                    c = new Cell(p.AsDouble(), typeof(double));
                                    grid[gRow, gCol] = c;
                                    isRO = parame.Parameter.IsReadOnly;
                                    break;
                                // Integer parameters get a numeric editor restricted to int.
                                case StorageType.Integer:
                                    Cell c1 = new Cell("IntCustom");
                                    SourceGridNumericEditor N = new SourceGridNumericEditor(typeof(int));
                                    c1 = new Cell(p.AsInteger());
                                    ((SourceGrid.Cells.Virtual.CellVirtual)c1).Editor = N;
                                    grid[gRow, gCol] = c1;
                                    isRO = parame.Parameter.IsReadOnly;
                                    break;
                                case StorageType.String:
                                    // A null string is shown as empty text.
                                    string cValue = p.AsString();
                                    grid[gRow, gCol] = new Cell(cValue ?? string.Empty, typeof(string));
                                    isRO = parame.Parameter.IsReadOnly;
                                    break;
                                // Parameters with no storage get a read-only cell and no value
                                // model.
                                case StorageType.None:
                                    grid[gRow, gCol] = new Cell(p.AsString(), typeof(string));
                                    hasValue = false;
                                    isRO = true;
                                    break;
                                // Only material parameters become editable, through a combo box of
                                // material names. Any other element id parameter stays an empty
                                // read-only cell without a value model.
                                case StorageType.ElementId:
                                    Cell cMat = new Cell(string.Empty, typeof(string));
                                    isRO = true;
                                    hasValue = false;
                                    if (parame.Parameter.Definition.IsMaterial() && parame.Parameter != null)
                                    {
                                        cMat = null;
                                        SourceGrid.Cells.Editors.ComboBox editorComboBox = new SourceGrid.Cells.Editors.ComboBox(typeof(string), _materialNames.ToArray(), true);
                                        editorComboBox.Control.AutoCompleteSource = AutoCompleteSource.ListItems;
                                        editorComboBox.Control.AutoCompleteMode = AutoCompleteMode.Append;
                                        editorComboBox.EditableMode = EditableMode.DoubleClick | EditableMode.SingleClick | EditableMode.AnyKey;
                                        if (p.AsElementId() != null)
                                        {
                                            // An invalid id shows empty text. Any other id becomes
                                            // the cell value, with the combo box as its editor.
                                            if (p.AsElementId() == ElementId.InvalidElementId)
                                                cMat = new Cell(string.Empty, editorComboBox);
                                            else
                                                cMat = new Cell(p.AsElementId(),
                                                    editorComboBox);
                                            isRO = false;
                                            isMaterial = true;
                                        }
                                        if (cMat == null) cMat = new Cell(string.Empty, editorComboBox);
                                        hasValue = true;
                                    }
                                    grid[gRow, gCol] = cMat;
                                    break;

                            }

                            // Each cell with a value gets a model that carries the parameter id,
                            // the type item and the read-only flag. Material cells also receive
                            // the material list.
                            if (hasValue)
                                if (isMaterial)
                                    grid[gRow, gCol].Model.AddModel(new MaterialTypeValueModel()
                                        {ParameterID = parame.Parameter.Id, Symbol = item, ReadOnly = isRO, Materials = _materials});
                                else
                            grid[gRow, gCol].Model.AddModel(new ElementTypeValueModel(){ ParameterID = parame.Parameter.Id, Symbol = item, ReadOnly = isRO });

                        }
                    }
                    // Each type column is kept at least 120 pixels wide.
                    grid.Columns[gCol].MinimalWidth = 120;
                    gCol++;



                }

                gRow++;
            }

            // Cells are sized to their content before the scroll bars are recalculated for the new
            // grid size.
            grid.AutoSizeCells();
            grid.RecalcCustomScrollBars();
        }

        /// <summary>
        /// Recurses through the selected nodes. Only nodes with a non-negative BindingIndex map to
        /// an entry in _elements, so selecting a family node adds all of its types.
        /// </summary>
        private void AddNodes(NodeCollection nodes)
        {
            foreach (Node n in nodes)
            {
                if (n.BindingIndex >= 0) _filtered.Add(_elements[n.BindingIndex]);
                if (n.HasChildNodes) AddNodes(n.Nodes);
            }
        }

        /// <summary>
        /// Rebuilds _elements2 from the document. The decimal flag is true when the project decimal
        /// symbol equals the regional separator, ignoring case.
        /// </summary>
        private void GetModelElements()
        {
            bool useDotAsDecimalSep =
                string.Compare(_projectUnitData.DecimalSymbol, RegionalSettings.DecimalSeparator(), true) == 0;

 
            FilteredElementCollector categories = new FilteredElementCollector(_document).WhereElementIsElementType();
            List<ElementFilter> filamilyGroups = new List<ElementFilter>();
            // The setting is a semicolon-separated list of BuiltInCategory integers. Entries that
            // do not parse are skipped.
            foreach (string id in Mitero.RevitXT.Properties.Settings.Default.BuiltInCategoryFilter.Split(';'))
            {
                int catid ;
                if (int.TryParse(id, out catid))
                    filamilyGroups.Add(new ElementCategoryFilter((BuiltInCategory)catid));
            }

            _elements2.Clear();
            // With no valid category, _elements2 stays empty and the tree shows nothing.
            if (filamilyGroups.Count > 0)
            {
                // An element type is kept if it belongs to any listed category.
                LogicalOrFilter lof = new LogicalOrFilter(filamilyGroups);
                categories = categories.WherePasses(lof);
                foreach (ElementType f in categories)
                    _elements2.Add(new ElementTypeData(f, useDotAsDecimalSep, _projectUnitData));
            }
        }


        #region Panel

        private void btnOK_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Works only with exactly one selected node. context_Opening makes sure that node is bound
        /// to a type. The input box starts with the current name. The rename goes ahead only if no
        /// sibling type in the same family has that name, ignoring case; the tree is then rebuilt
        /// and the previous selected index restored.
        /// </summary>
        private void mnuRename_Click(object sender, EventArgs e)
        {
            if (treeObj.TreeView.SelectedNodes.Count == 1)
            {
                Node n = treeObj.TreeView.SelectedNode;
                int ind = treeObj.TreeView.SelectedIndex;
                ElementTypeData item = _elements[n.BindingIndex];
                string newValue = item.Element.Name;

                if (BetterInputBox.ShowDialog(Locale._T("Rename"), Locale._T("Rename Type"),
                        Locale._T("New Type Name"), Locale._T("OK"), Locale._T("Cancel"),
                        SystemIcons.Question.ToBitmap(), ref newValue) == DialogResult.OK)
                {
                    if (!NodeExists(n, newValue))
                    {
                        item.Element.Name = newValue;

                        FillTreeView(treeObj.TextBoxFilter.Text);
                        treeObj.TreeView.SelectedIndex = ind;
                    }
                    else
                        Messages.ShowInfo(Locale._T("Rename Type"), Locale._T("Can not rename: type already exists!"));
                }
            }
        }

        /// <summary>
        /// Scans the siblings of n under its family node, skipping n itself, and compares their
        /// type names to typeName, ignoring case. n must have a parent.
        /// </summary>
        private bool NodeExists(Node n, string typeName)
        {
            bool r = false;
            foreach (Node node in n.Parent.Nodes)
            {
                if (node != n && String.Compare(_elements[node.BindingIndex].TypeNameProperty, typeName, true) == 0)
                {
                    r = true;
                    break;
                }
            }
            return r;
        }

        /// <summary>
        /// Picks the first free numeric suffix, starting at 2. For example, if "Type A 2" already
        /// exists among the siblings of "Type A", the new type is "Type A 3". The tree is then
        /// rebuilt and the previous selected index restored.
        /// </summary>
        private void mnuDuplicate_Click(object sender, EventArgs e)
        {
            if (treeObj.TreeView.SelectedNodes.Count == 1)
            {
                Node n = treeObj.TreeView.SelectedNode;
                int ind = treeObj.TreeView.SelectedIndex;
                ElementTypeData item = _elements[n.BindingIndex];
                int i = 2;
                for (; NodeExists(n, item.TypeNameProperty + " " + i.ToString());)
                    i++;


                item.Element.Duplicate(item.Element.Name + " " + i.ToString());

                FillTreeView(treeObj.TextBoxFilter.Text);
                treeObj.TreeView.SelectedIndex = ind;
            }
        }

        /// <summary>
        /// Deletes the selected type from the document and rebuilds the tree. The menu item for
        /// this is hidden in InitializeComponent.
        /// </summary>
        private void mnuDelete_Click(object sender, EventArgs e)
        {
            if (treeObj.TreeView.SelectedNodes.Count == 1)
            {
                Node n = treeObj.TreeView.SelectedNode;
                ElementTypeData item = _elements[n.BindingIndex];
                _document.DeleteElement(item.Element);

                FillTreeView(treeObj.TextBoxFilter.Text);
                return;
            }
        }

        /// <summary>
        /// Cancels the menu unless exactly one node bound to a type is selected, so the menu
        /// handlers can index _elements.
        /// </summary>
        private void context_Opening(object sender, CancelEventArgs e)
        {
            if (treeObj.TreeView.SelectedNodes.Count != 1 || treeObj.TreeView.SelectedNode.BindingIndex < 0)
                e.Cancel = true;
        }

        /// <summary>
        /// On Ctrl+V, if the selection has more than one region, or any region larger than one
        /// cell, the clipboard is pasted into each cell position in turn. The loop runs column by
        /// column through each region. Once per-cell mode is on, it stays on for the remaining
        /// regions. A single one-cell selection is left to the grid's clipboard handling.
        /// </summary>
        private void grid_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                bool perfomPerCell = grid.Selection.GetSelectionRegion().Count > 1;

                foreach (Range region in grid.Selection.GetSelectionRegion())
                {
                    perfomPerCell = perfomPerCell || region.ColumnsCount > 1 || region.RowsCount > 1;
                    if (perfomPerCell)
                    {
                        for (int col = 0; col < region.ColumnsCount; col++)
                            for (int row = 0; row < region.RowsCount; row++)
                            {
                                RangeRegion singleCellRegion =
                                    new RangeRegion(new Position(region.Start.Row + row, region.Start.Column + col));
                                grid.PerformPaste(singleCellRegion);
                            }
                    }
                }

            }

        }

        #endregion

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Tag values set here serve as the localization keys read in the
        /// constructor. The filter controls are switched off here and switched on in SetUI.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            btnOK = new Button();
            grid = new Grid();
            context = new ContextMenuStrip(components);
            mnuRename = new ToolStripMenuItem();
            mnuDuplicate = new ToolStripMenuItem();
            mnuDelete = new ToolStripMenuItem();
            treeObj = new TreeViewToolbar();
            context.SuspendLayout();
            SuspendLayout();

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(796, 622);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 100;
            btnOK.Tag = "Close";
            btnOK.Text = "Close";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;

            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.AutoSize = true;
            grid.BorderStyle = BorderStyle.FixedSingle;
            grid.ClipboardMode = ClipboardMode.All;
            grid.EnableSort = true;
            grid.Location = new System.Drawing.Point(288, 39);
            grid.Name = "grid";
            grid.OptimizeMode = CellOptimizeMode.ForRows;
            grid.SelectionMode = GridSelectionMode.Row;
            grid.Size = new Size(583, 572);
            grid.TabIndex = 0;
            grid.TabStop = true;
            grid.ToolTipText = "";
            grid.PreviewKeyDown += grid_PreviewKeyDown;

            context.Items.AddRange(new ToolStripItem[] { mnuRename, mnuDuplicate, mnuDelete });
            context.Name = "context";
            context.Size = new Size(154, 70);
            context.Opening += context_Opening;

            mnuRename.Name = "mnuRename";
            mnuRename.Size = new Size(153, 22);
            mnuRename.Tag = "Rename Type";
            mnuRename.Text = "Rename Type";
            mnuRename.Click += mnuRename_Click;

            mnuDuplicate.Name = "mnuDuplicate";
            mnuDuplicate.Size = new Size(153, 22);
            mnuDuplicate.Tag = "Duplicate Type";
            mnuDuplicate.Text = "Duplicate Type";
            mnuDuplicate.Click += mnuDuplicate_Click;

            mnuDelete.Name = "mnuDelete";
            mnuDelete.Size = new Size(153, 22);
            mnuDelete.Tag = "Delete Type";
            mnuDelete.Text = "Delete Type";
            mnuDelete.Visible = false;
            mnuDelete.Click += mnuDelete_Click;

            treeObj.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            treeObj.Mitero_ExpandOnClick = true;
            treeObj.Mitero_ShowCheckBox = false;
            treeObj.Mitero_ShowCheckButtons = true;
            treeObj.Mitero_ShowCheckSelectedButton = false;
            treeObj.Mitero_ShowExpandSelected = true;
            treeObj.Mitero_ShowFilterButton = false;
            treeObj.Mitero_ShowFilterTextBox = false;
            treeObj.Location = new System.Drawing.Point(12, 12);
            treeObj.Name = "treeObj";
            treeObj.Size = new Size(270, 599);
            treeObj.TabIndex = 2;

            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(883, 657);
            Controls.Add(grid);
            Controls.Add(treeObj);
            Controls.Add(btnOK);
            MinimizeBox = false;
            MinimumSize = new Size(600, 500);
            Name = "ManageFamilyForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Tag = "BIM Manager - Multi Type Editor";
            Text = "Family Type Editor";
            Load += ManageFamilyForm_Load;
            context.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Pairs a parameter with the id of the type it was first found on. Its group label and
        /// name drive the row order in ExtractProperties, and the group id, the hash code of the
        /// definition's group, marks where a new title row starts.
        /// </summary>
        internal class EntityParameters
        {
            public ElementId ElementId { get; set; }
            public Parameter Parameter { get; set; }

            public string ParameterGroup
            {
                get
                {
                    return Parameter.Definition.ParameterGroupEx().GetLabelForEx();
                }
            }

            public int ParameterGroupId
            {
                get
                {
                    return Parameter.Definition.ParameterGroupEx().GetHashCode();
                }
            }

            public string ParameterName
            {
                get
                {
                    return Parameter.Definition.Name;
                }
            }

            public EntityParameters(ElementId id, Parameter p)
            {
                ElementId = id;
                Parameter = p;
            }
        }
    }
}
