/*
 * Stand-in for Telerik's RadGridView (Telerik.WinControls.UI), drawn by a Windows Forms
 * DataGridView. It shows the items of its DataSource, one column per public property (or the
 * columns it is given), in groups by its GroupDescriptors; a click on a column header sorts by it,
 * the filtering row keeps the rows that contain its text, and edits are written back into the
 * items. Its texts come from the current RadGridLocalizationProvider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.Localization;
using Telerik.WinControls.UI.Localization;

namespace Telerik.WinControls.UI
{
    public enum GridViewAutoSizeColumnsMode
    {
        None,
        Fill
    }

    public enum ScrollState
    {
        AutoHide,
        AlwaysShow,
        AlwaysHide
    }

    public enum RadGridViewEnterKeyMode
    {
        None,
        EnterMovesToNextCell,
        EnterMovesToNextRow
    }

    public enum GridViewSelectionMode
    {
        FullRowSelect,
        CellSelect
    }

    public class TableViewDefinition
    {
    }

    public class GridViewDataColumn
    {
        private int _width = 100;

        public GridViewDataColumn()
        {
        }

        public GridViewDataColumn(string fieldName)
        {
            Name = fieldName;
            FieldName = fieldName;
            HeaderText = fieldName;
        }

        public string Name { get; set; }

        public string FieldName { get; set; }

        public string HeaderText { get; set; }

        public Type DataType { get; set; }

        public bool ReadOnly { get; set; }

        public bool IsVisible { get; set; } = true;

        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;

        public int Width
        {
            get { return View != null ? View.Width : _width; }
            set
            {
                _width = value;
                if (View != null)
                {
                    View.Width = value;
                }
            }
        }

        internal DataGridViewColumn View { get; set; }
    }

    public class GridViewColumnCollection : Collection<GridViewDataColumn>
    {
        public GridViewDataColumn this[string name]
        {
            get { return this.FirstOrDefault(c => c.Name == name); }
        }
    }

    public class GridViewCellInfo
    {
        internal GridViewCellInfo(GridViewRowInfo row, GridViewDataColumn column)
        {
            RowInfo = row;
            ColumnInfo = column;
        }

        public GridViewRowInfo RowInfo { get; private set; }

        public GridViewDataColumn ColumnInfo { get; private set; }

        /// <summary>Reads and writes the item's property that the column shows.</summary>
        public object Value
        {
            get
            {
                var property = RowInfo.Property(ColumnInfo);
                return property != null ? property.GetValue(RowInfo.DataBoundItem) : null;
            }
            set
            {
                var property = RowInfo.Property(ColumnInfo);
                if (property == null || property.IsReadOnly)
                {
                    return;
                }
                if (value != null && !property.PropertyType.IsInstanceOfType(value))
                {
                    var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    value = value is string text && text.Length == 0 && type != typeof(string) ? null : TypeDescriptor.GetConverter(type).ConvertFrom(value);
                }
                property.SetValue(RowInfo.DataBoundItem, value);
            }
        }
    }

    public class GridViewCellInfoCollection
    {
        private readonly GridViewRowInfo _row;

        internal GridViewCellInfoCollection(GridViewRowInfo row)
        {
            _row = row;
        }

        public GridViewCellInfo this[int index]
        {
            get { return new GridViewCellInfo(_row, _row.Grid.Columns[index]); }
        }

        public GridViewCellInfo this[string name]
        {
            get { return new GridViewCellInfo(_row, _row.Grid.Columns[name]); }
        }
    }

    public partial class GridViewRowInfo
    {
        internal GridViewRowInfo(RadGridView grid, object item, int index)
        {
            Grid = grid;
            DataBoundItem = item;
            Index = index;
            Cells = new GridViewCellInfoCollection(this);
        }

        public object DataBoundItem { get; private set; }

        public int Index { get; private set; }

        public GridViewCellInfoCollection Cells { get; private set; }

        /// <summary>False while the filtering row hides the row.</summary>
        public bool IsVisible { get; internal set; } = true;

        internal RadGridView Grid { get; private set; }

        internal DataGridViewRow View { get; set; }

        internal PropertyDescriptor Property(GridViewDataColumn column)
        {
            return column == null || DataBoundItem == null ? null : TypeDescriptor.GetProperties(DataBoundItem)[column.FieldName];
        }
    }

    public class GridViewInfo
    {
        private readonly RadGridView _grid;

        internal GridViewInfo(RadGridView grid)
        {
            _grid = grid;
        }

        public IList<GridViewRowInfo> Rows
        {
            get { return _grid.Rows; }
        }
    }

    public class CurrentCellChangedEventArgs : EventArgs
    {
        public CurrentCellChangedEventArgs(GridViewCellInfo cell)
        {
            CurrentCell = cell;
        }

        public GridViewCellInfo CurrentCell { get; private set; }
    }

    public delegate void CurrentCellChangedEventHandler(object sender, CurrentCellChangedEventArgs e);

    public class GridViewAutoGeneratingColumnEventArgs : CancelEventArgs
    {
        public GridViewAutoGeneratingColumnEventArgs(GridViewDataColumn column)
        {
            Column = column;
        }

        public GridViewDataColumn Column { get; private set; }
    }

    public delegate void GridViewAutoGeneratingColumnEventHandler(object sender, GridViewAutoGeneratingColumnEventArgs e);

    /// <summary>The grid's settings; a change shows when the grid is next filled or updated.</summary>
    public class MasterGridViewTemplate : ISupportInitialize
    {
        private readonly RadGridView _grid;

        internal MasterGridViewTemplate(RadGridView grid)
        {
            _grid = grid;
        }

        /// <summary>
        /// Of the template's settings, Fill reads only AllowEditRow, AllowDeleteRow,
        /// AllowColumnResize, AllowColumnReorder, ShowRowHeaderColumn, ShowFilteringRow,
        /// ShowGroupedColumns and AutoSizeColumnsMode. The others are only stored, so this stub
        /// never shows a new row, cell or header context menus or a column chooser, where Telerik
        /// does when they are allowed.
        /// </summary>
        public bool AllowAddNewRow { get; set; } = true;

        public bool AllowEditRow { get; set; } = true;

        public bool AllowDeleteRow { get; set; } = true;

        public bool AllowColumnResize { get; set; } = true;

        public bool AllowColumnReorder { get; set; } = true;

        public bool AllowCellContextMenu { get; set; } = true;

        public bool AllowColumnChooser { get; set; } = true;

        public bool AllowColumnHeaderContextMenu { get; set; } = true;

        public bool AllowRowHeaderContextMenu { get; set; } = true;

        public bool AllowDragToGroup { get; set; } = true;

        /// <summary>
        /// Only stored: group rows here are plain rows and every data row is always shown, while
        /// Telerik shows groups collapsed unless this is true.
        /// </summary>
        public bool AutoExpandGroups { get; set; }

        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode { get; set; }

        public string Caption { get; set; }

        public bool ShowFilteringRow { get; set; }

        public bool ShowGroupedColumns { get; set; }

        public bool ShowRowHeaderColumn { get; set; } = true;

        public TableViewDefinition ViewDefinition { get; set; }

        public GridViewColumnCollection Columns
        {
            get { return _grid.Columns; }
        }

        public void BestFitColumns()
        {
            _grid.BestFitColumns();
        }

        /// <summary>
        /// Does nothing in this stub, whereas Telerik defers layout and data updates until EndInit;
        /// here EndInit simply fills the grid.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            _grid.Fill();
        }
    }

    public class RadGridView : RadControl
    {
        private readonly DataGridView _view = new DataGridView();
        private readonly TextBox _filter = new TextBox();
        private readonly Label _noData = new Label();
        private readonly GridViewColumnCollection _columns = new GridViewColumnCollection();
        private readonly List<GridViewRowInfo> _rows = new List<GridViewRowInfo>();
        private readonly GroupDescriptorCollection _groups = new GroupDescriptorCollection();
        private object _dataSource;
        private int _updates;
        private bool _filling;
        private GridViewDataColumn _sortColumn;
        private ListSortDirection _sortDirection;

        public RadGridView()
        {
            MasterTemplate = new MasterGridViewTemplate(this);
            MasterView = new GridViewInfo(this);
            _view.Dock = DockStyle.Fill;
            _view.AllowUserToAddRows = false;
            _view.BorderStyle = BorderStyle.None;
            _view.ColumnHeaderMouseClick += View_ColumnHeaderMouseClick;
            _view.CellValueChanged += View_CellValueChanged;
            _view.CurrentCellChanged += View_CurrentCellChanged;
            _view.CurrentCellDirtyStateChanged += (s, e) => { if (_view.IsCurrentCellDirty && _view.CurrentCell is DataGridViewCheckBoxCell) _view.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            _filter.Dock = DockStyle.Top;
            _filter.Visible = false;
            _filter.TextChanged += (s, e) => Fill();
            _noData.Dock = DockStyle.Fill;
            _noData.TextAlign = ContentAlignment.MiddleCenter;
            _noData.Visible = false;
            Controls.Add(_noData);
            Controls.Add(_view);
            Controls.Add(_filter);
            _groups.Changed += (s, e) => Fill();
        }

        public event CurrentCellChangedEventHandler CurrentCellChanged;

        public event GridViewAutoGeneratingColumnEventHandler AutoGeneratingColumn;

        [Browsable(false)]
        public MasterGridViewTemplate MasterTemplate { get; private set; }

        [Browsable(false)]
        public GridViewInfo MasterView { get; private set; }

        [Browsable(false)]
        public GridViewColumnCollection Columns
        {
            get { return _columns; }
        }

        [Browsable(false)]
        public IList<GridViewRowInfo> Rows
        {
            get { return _rows; }
        }

        [Browsable(false)]
        public GroupDescriptorCollection GroupDescriptors
        {
            get { return _groups; }
        }

        [Browsable(false)]
        public GridViewRowInfo CurrentRow
        {
            get { return _view.CurrentRow?.Tag as GridViewRowInfo; }
        }

        public bool AutoGenerateColumns { get; set; } = true;

        /// <summary>
        /// Only stored, so no group panel is ever shown; in Telerik it shows the panel where column
        /// headers can be dragged to group by them.
        /// </summary>
        public bool ShowGroupPanel { get; set; }

        public bool ShowGroupedColumns { get; set; }

        public bool ShowGroupPanelScrollbars { get; set; }

        public bool MultiSelect { get; set; }

        public GridViewSelectionMode SelectionMode { get; set; }

        /// <summary>
        /// Only stored in this stub: Fill never reads it, so Enter keeps the DataGridView's own
        /// behaviour, whereas Telerik moves to the next cell or row as the mode says.
        /// </summary>
        public RadGridViewEnterKeyMode EnterKeyMode { get; set; }

        public ScrollState VerticalScrollState { get; set; }

        /// <summary>A list of items; setting it makes the rows, and with AutoGenerateColumns the columns.</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                // The items are read only when this is set or Fill runs again. Unlike Telerik,
                // which follows an IBindingList's ListChanged events, the stub does not see items
                // that are later added, removed or changed.
                _dataSource = value;
                if (AutoGenerateColumns)
                {
                    GenerateColumns();
                }
                Fill();
            }
        }

        public void BeginUpdate()
        {
            _updates++;
        }

        public void EndUpdate()
        {
            if (_updates > 0 && --_updates == 0)
            {
                Fill();
            }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            _view.BackgroundColor = BackColor;
        }

        internal void BestFitColumns()
        {
            if (MasterTemplate.AutoSizeColumnsMode != GridViewAutoSizeColumnsMode.Fill)
            {
                _view.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            }
        }

        private IEnumerable<object> Items()
        {
            var list = _dataSource is IListSource source ? source.GetList() : _dataSource as IEnumerable;
            return list == null ? Enumerable.Empty<object>() : list.Cast<object>();
        }

        private void GenerateColumns()
        {
            _columns.Clear();
            if (_dataSource == null)
            {
                return;
            }
            var list = _dataSource is IListSource source ? source.GetList() : _dataSource as IEnumerable;
            foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(list))
            {
                var column = new GridViewDataColumn(property.Name) { DataType = property.PropertyType, ReadOnly = property.IsReadOnly };
                var args = new GridViewAutoGeneratingColumnEventArgs(column);
                AutoGeneratingColumn?.Invoke(this, args);
                if (!args.Cancel)
                {
                    _columns.Add(column);
                }
            }
        }

        /// <summary>Makes the shown columns and rows again from the columns, items, groups, sort and filter.</summary>
        internal void Fill()
        {
            if (_updates > 0 || _filling)
            {
                return;
            }
            _filling = true;
            try
            {
                var template = MasterTemplate;
                _view.Rows.Clear();
                _view.Columns.Clear();
                _view.ReadOnly = !template.AllowEditRow;
                _view.AllowUserToDeleteRows = template.AllowDeleteRow;
                _view.AllowUserToResizeColumns = template.AllowColumnResize;
                _view.AllowUserToOrderColumns = template.AllowColumnReorder;
                _view.RowHeadersVisible = template.ShowRowHeaderColumn;
                _view.MultiSelect = MultiSelect;
                _view.SelectionMode = SelectionMode == GridViewSelectionMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
                _view.ScrollBars = VerticalScrollState == ScrollState.AlwaysHide ? ScrollBars.Horizontal : ScrollBars.Both;
                _view.AutoSizeColumnsMode = template.AutoSizeColumnsMode == GridViewAutoSizeColumnsMode.Fill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                // One text box over the whole grid stands in for the filtering row, unlike
                // Telerik's row with a filter cell for each column; a row stays when any column's
                // value contains the text, ignoring case.
                _filter.Visible = template.ShowFilteringRow;

                var grouped = _groups.SelectMany(g => g.GroupNames).ToList();
                foreach (var column in _columns)
                {
                    DataGridViewColumn view = column.DataType == typeof(bool) ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    view.Name = column.Name;
                    view.HeaderText = column.HeaderText;
                    view.ReadOnly = column.ReadOnly;
                    view.Visible = column.IsVisible && (ShowGroupedColumns || template.ShowGroupedColumns || grouped.All(g => g.PropertyName != column.FieldName));
                    view.SortMode = DataGridViewColumnSortMode.Programmatic;
                    view.DefaultCellStyle.Alignment = Alignment(column.TextAlignment);
                    view.Width = Math.Max(column.Width, 5);
                    column.View = view;
                    _view.Columns.Add(view);
                }
                if (_sortColumn != null && _sortColumn.View != null)
                {
                    _sortColumn.View.HeaderCell.SortGlyphDirection = _sortDirection == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                }

                _rows.Clear();
                foreach (var item in Items())
                {
                    _rows.Add(new GridViewRowInfo(this, item, _rows.Count));
                }
                var filter = _filter.Text;
                foreach (var row in _rows)
                {
                    row.IsVisible = filter.Length == 0 || _columns.Any(c => Convert.ToString(row.Cells[c.Name].Value)?.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0);
                }

                IEnumerable<GridViewRowInfo> shown = _rows.Where(r => r.IsVisible);
                IOrderedEnumerable<GridViewRowInfo> ordered = null;
                foreach (var sort in grouped)
                {
                    Func<GridViewRowInfo, object> key = r => Key(r, sort.PropertyName);
                    bool down = sort.Direction == ListSortDirection.Descending;
                    ordered = ordered == null ? (down ? shown.OrderByDescending(key, Comparer<object>.Default) : shown.OrderBy(key, Comparer<object>.Default))
                                              : (down ? ordered.ThenByDescending(key, Comparer<object>.Default) : ordered.ThenBy(key, Comparer<object>.Default));
                }
                if (_sortColumn != null && _columns.Contains(_sortColumn))
                {
                    Func<GridViewRowInfo, object> key = r => Key(r, _sortColumn.FieldName);
                    bool down = _sortDirection == ListSortDirection.Descending;
                    ordered = ordered == null ? (down ? shown.OrderByDescending(key, Comparer<object>.Default) : shown.OrderBy(key, Comparer<object>.Default))
                                              : (down ? ordered.ThenByDescending(key, Comparer<object>.Default) : ordered.ThenBy(key, Comparer<object>.Default));
                }

                string lastGroup = null;
                foreach (var row in (IEnumerable<GridViewRowInfo>)ordered ?? shown)
                {
                    if (grouped.Count > 0 && _columns.Count > 0)
                    {
                        var group = string.Join(" / ", grouped.Select(g => (_columns.FirstOrDefault(c => c.FieldName == g.PropertyName)?.HeaderText ?? g.PropertyName) + ": " + Key(row, g.PropertyName)));
                        if (group != lastGroup)
                        {
                            AddGroupRow(group);
                            lastGroup = group;
                        }
                    }
                    var view = new DataGridViewRow();
                    view.CreateCells(_view);
                    for (int i = 0; i < _columns.Count; i++)
                    {
                        view.Cells[i].Value = row.Cells[i].Value;
                    }
                    view.Tag = row;
                    row.View = view;
                    _view.Rows.Add(view);
                }

                _noData.Text = LocalizationProvider<RadGridLocalizationProvider>.CurrentProvider.GetLocalizedString(RadGridStringId.NoDataText);
                _noData.Visible = _rows.Count == 0;
                _noData.BringToFront();
            }
            finally
            {
                _filling = false;
            }
        }

        /// <summary>
        /// Group headers are read-only bold rows that carry the group text in the first visible
        /// column; unlike Telerik's group rows, they cannot be collapsed or expanded and hold no
        /// child rows.
        /// </summary>
        private void AddGroupRow(string text)
        {
            var view = new DataGridViewRow();
            for (int i = 0; i < _view.Columns.Count; i++)
            {
                view.Cells.Add(new DataGridViewTextBoxCell());
            }
            if (view.Cells.Count > 0)
            {
                int first = _columns.IndexOf(_columns.FirstOrDefault(c => c.View.Visible));
                view.Cells[Math.Max(first, 0)].Value = text;
            }
            view.ReadOnly = true;
            view.DefaultCellStyle.BackColor = SystemColors.ControlLight;
            view.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
            _view.Rows.Add(view);
        }

        private static object Key(GridViewRowInfo row, string property)
        {
            var descriptor = row.DataBoundItem == null ? null : TypeDescriptor.GetProperties(row.DataBoundItem)[property];
            var value = descriptor?.GetValue(row.DataBoundItem);
            return value is IComparable ? value : value?.ToString();
        }

        private static DataGridViewContentAlignment Alignment(ContentAlignment alignment)
        {
            return (DataGridViewContentAlignment)(int)alignment;
        }

        private void View_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var column = _columns.FirstOrDefault(c => c.View == _view.Columns[e.ColumnIndex]);
            _sortDirection = column == _sortColumn && _sortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            _sortColumn = column;
            Fill();
        }

        private void View_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_filling || e.RowIndex < 0 || !(_view.Rows[e.RowIndex].Tag is GridViewRowInfo row))
            {
                return;
            }
            var cell = row.Cells[e.ColumnIndex];
            cell.Value = _view.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
        }

        private void View_CurrentCellChanged(object sender, EventArgs e)
        {
            var current = _view.CurrentCell;
            if (_filling || current == null || !(_view.Rows[current.RowIndex].Tag is GridViewRowInfo row))
            {
                return;
            }
            CurrentCellChanged?.Invoke(this, new CurrentCellChangedEventArgs(row.Cells[current.ColumnIndex]));
        }
    }
}

namespace Telerik.WinControls.Data
{
    public class SortDescriptor
    {
        public SortDescriptor(string propertyName, ListSortDirection direction)
        {
            PropertyName = propertyName;
            Direction = direction;
        }

        public string PropertyName { get; private set; }

        public ListSortDirection Direction { get; private set; }
    }

    public class SortDescriptorCollection : Collection<SortDescriptor>
    {
        internal event EventHandler Changed;

        public void Add(string propertyName, ListSortDirection direction)
        {
            Add(new SortDescriptor(propertyName, direction));
        }

        /// <summary>
        /// Only adding and clearing raise Changed here, so removing or replacing a group name does
        /// not make the grid group its rows again, as Telerik does.
        /// </summary>
        protected override void InsertItem(int index, SortDescriptor item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Groups a grid's rows by one or more properties.</summary>
    public class GroupDescriptor
    {
        public GroupDescriptor()
        {
            GroupNames = new SortDescriptorCollection();
        }

        public GroupDescriptor(string propertyName) : this()
        {
            GroupNames.Add(propertyName, ListSortDirection.Ascending);
        }

        public SortDescriptorCollection GroupNames { get; private set; }
    }

    public class GroupDescriptorCollection : Collection<GroupDescriptor>
    {
        internal event EventHandler Changed;

        public void Add(string propertyName, ListSortDirection direction)
        {
            var descriptor = new GroupDescriptor();
            descriptor.GroupNames.Add(propertyName, direction);
            Add(descriptor);
        }

        /// <summary>
        /// Replacing a descriptor raises no Changed in this stub, so the grid keeps its old groups
        /// until it is filled again, unlike Telerik, which regroups.
        /// </summary>
        protected override void InsertItem(int index, GroupDescriptor item)
        {
            base.InsertItem(index, item);
            item.GroupNames.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Telerik.WinControls.UI.Localization
{
    /// <summary>The ids of the grid's texts that the add-in translates.</summary>
    public static class RadGridStringId
    {
        public const string NoDataText = "NoDataText";
    }

    /// <summary>Gives the grid its texts; the default gives English ones.</summary>
    public class RadGridLocalizationProvider : LocalizationProvider<RadGridLocalizationProvider>
    {
        public override string GetLocalizedString(string id)
        {
            return id == RadGridStringId.NoDataText ? "No data to display" : id;
        }
    }
}
