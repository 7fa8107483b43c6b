/*
 * Stand-in for Telerik's RadDropDownList and its list editor (Telerik.WinControls.UI), drawn by a
 * Windows Forms ComboBox. Items are RadListDataItems (text, value, tag, font, enabled); a disabled
 * item is drawn grey and cannot be chosen. SelectedIndexChanging can refuse a choice before
 * SelectedIndexChanged reports it.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI
{
    [Flags]
    public enum SizingMode
    {
        None = 0,
        RightBottom = 1,
        UpDown = 2,
        UpDownAndRightBottom = RightBottom | UpDown
    }

    public partial class RadListDataItem
    {
        public RadListDataItem()
        {
        }

        public RadListDataItem(string text)
        {
            Text = text;
        }

        public RadListDataItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }

        public object Value { get; set; }

        public object DataBoundItem { get; internal set; }

        public object Tag { get; set; }

        public bool Enabled { get; set; } = true;

        public Image Image { get; set; }

        public Font Font { get; set; } = Control.DefaultFont;

        public override string ToString()
        {
            return Text;
        }
    }

    public class RadListDataItemCollection : Collection<RadListDataItem>
    {
        internal event EventHandler Changed;

        public RadListDataItem Add(string text)
        {
            var item = new RadListDataItem(text, text);
            Add(item);
            return item;
        }

        /// <summary>The index of the first item with this text, or -1.</summary>
        public int IndexOf(string text)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Text == text)
                {
                    return i;
                }
            }
            return -1;
        }

        protected override void InsertItem(int index, RadListDataItem item)
        {
            base.InsertItem(index, item);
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

    public class RadDropDownList : RadControl
    {
        private readonly ComboBox _combo = new ComboBox();
        private readonly RadListDataItemCollection _items = new RadListDataItemCollection();
        private object _dataSource;
        private string _displayMember;
        private int _index = -1;
        private int _updates;
        private bool _syncing;

        public RadDropDownList()
        {
            _combo.Dock = DockStyle.Fill;
            _combo.DropDownStyle = ComboBoxStyle.DropDownList;
            _combo.DrawMode = DrawMode.OwnerDrawFixed;
            _combo.DrawItem += Combo_DrawItem;
            _combo.SelectedIndexChanged += Combo_SelectedIndexChanged;
            _combo.TextChanged += (s, e) => OnTextChanged(e);
            Controls.Add(_combo);
            Height = _combo.Height;
            _items.Changed += (s, e) => ShowItems();
        }

        public event PositionChangingEventHandler SelectedIndexChanging;

        public event PositionChangedEventHandler SelectedIndexChanged;

        [Browsable(false)]
        public RadListDataItemCollection Items
        {
            get { return _items; }
        }

        /// <summary>
        /// DropDownSizingMode, DropDownAnimationEnabled and DropDownMinSize are only stored. The
        /// ComboBox's list does not animate, has no resize grip and takes no minimum size from
        /// them, as Telerik's pop-up does.
        /// </summary>
        public SizingMode DropDownSizingMode { get; set; }

        public bool DropDownAnimationEnabled { get; set; }

        public Size DropDownMinSize { get; set; }

        public int DropDownHeight
        {
            get { return _combo.DropDownHeight; }
            set { _combo.DropDownHeight = value; }
        }

        public RadDropDownStyle DropDownStyle
        {
            get { return _combo.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown; }
            set { _combo.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        /// <summary>A list whose elements become the items: each item's Value is the element itself.</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                FillFromSource();
            }
        }

        /// <summary>The property of the DataSource's elements that the items show.</summary>
        public string DisplayMember
        {
            get { return _displayMember; }
            set
            {
                _displayMember = value;
                FillFromSource();
            }
        }

        public int SelectedIndex
        {
            get { return _index; }
            set { Select(value); }
        }

        [Browsable(false)]
        public RadListDataItem SelectedItem
        {
            get { return _index >= 0 && _index < _items.Count ? _items[_index] : null; }
            set { Select(_items.IndexOf(value)); }
        }

        [Browsable(false)]
        public object SelectedValue
        {
            get { return SelectedItem?.Value; }
        }

        public override string Text
        {
            get { return _combo.Text; }
            set { _combo.Text = value; }
        }

        public void BeginUpdate()
        {
            _updates++;
        }

        public void EndUpdate()
        {
            if (_updates > 0 && --_updates == 0)
            {
                ShowItems();
            }
        }

        private void FillFromSource()
        {
            _syncing = true;
            _items.Clear();
            _syncing = false;
            var list = _dataSource is IListSource source ? source.GetList() : _dataSource as IEnumerable;
            if (list == null)
            {
                ShowItems();
                return;
            }
            BeginUpdate();
            foreach (var element in list)
            {
                var property = string.IsNullOrEmpty(_displayMember) || element == null ? null : TypeDescriptor.GetProperties(element)[_displayMember];
                var text = property != null ? Convert.ToString(property.GetValue(element)) : Convert.ToString(element);
                _items.Add(new RadListDataItem(text, element) { DataBoundItem = element });
            }
            EndUpdate();
            Select(_items.Count > 0 ? 0 : -1);
        }

        private void ShowItems()
        {
            if (_updates > 0 || _syncing)
            {
                return;
            }
            _syncing = true;
            _combo.BeginUpdate();
            _combo.Items.Clear();
            _combo.Items.AddRange(_items.Cast<object>().ToArray());
            _combo.EndUpdate();
            if (_index >= _items.Count)
            {
                _index = -1;
            }
            _combo.SelectedIndex = _index;
            _syncing = false;
        }

        private void Select(int index)
        {
            if (index < -1 || index >= _items.Count)
            {
                index = -1;
            }
            if (index == _index)
            {
                return;
            }
            var changing = new PositionChangingCancelEventArgs(index);
            SelectedIndexChanging?.Invoke(this, changing);
            if (!changing.Cancel && (index < 0 || _items[index].Enabled))
            {
                _index = index;
                SelectedIndexChanged?.Invoke(this, new PositionChangedEventArgs(index));
            }
            _syncing = true;
            if (_combo.Items.Count == _items.Count)
            {
                _combo.SelectedIndex = _index;
            }
            _syncing = false;
        }

        private void Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_syncing)
            {
                Select(_combo.SelectedIndex);
            }
        }

        private void Combo_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < _combo.Items.Count)
            {
                var item = (RadListDataItem)_combo.Items[e.Index];
                int x = e.Bounds.X;
                if (item.Image != null)
                {
                    e.Graphics.DrawImage(item.Image, x, e.Bounds.Y, e.Bounds.Height, e.Bounds.Height);
                    x += e.Bounds.Height + 2;
                }
                var color = !item.Enabled ? SystemColors.GrayText : item.ForeColor.IsEmpty || (e.State & DrawItemState.Selected) != 0 ? e.ForeColor : item.ForeColor;
                TextRenderer.DrawText(e.Graphics, item.Text, item.Font ?? e.Font, new Point(x, e.Bounds.Y), color);
            }
            e.DrawFocusRectangle();
        }
    }

    public class CreatingVisualListItemEventArgs : EventArgs
    {
    }

    public delegate void CreatingVisualListItemEventHandler(object sender, CreatingVisualListItemEventArgs args);

    public class ListItemDataBindingEventArgs : EventArgs
    {
    }

    public delegate void ListItemDataBindingEventHandler(object sender, ListItemDataBindingEventArgs args);

    public class RadListElement : RadElement
    {
        /// <summary>
        /// Neither event is ever raised here, so their handlers never run, whereas Telerik raises
        /// CreatingVisualItem when the list creates an item's visual element and ItemDataBinding
        /// while it binds items.
        /// </summary>
        public event CreatingVisualListItemEventHandler CreatingVisualItem;

        public event ListItemDataBindingEventHandler ItemDataBinding;
    }

    /// <summary>The element of a drop-down list cell editor; OnLoaded runs when the editor first asks for it.</summary>
    public class RadDropDownListEditorElement : RadElement
    {
        public RadListElement ListElement { get; } = new RadListElement();

        protected virtual void OnLoaded()
        {
        }

        internal void Load()
        {
            OnLoaded();
        }
    }

    public class RadDropDownListEditor
    {
        private RadElement _element;

        public RadElement EditorElement
        {
            get
            {
                if (_element == null)
                {
                    _element = CreateEditorElement();
                    (_element as RadDropDownListEditorElement)?.Load();
                }
                return _element;
            }
        }

        protected virtual RadElement CreateEditorElement()
        {
            return new RadDropDownListEditorElement();
        }
    }
}

namespace Telerik.WinControls.UI.Data
{
    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; private set; }
    }

    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);

    public class PositionChangingCancelEventArgs : CancelEventArgs
    {
        public PositionChangingCancelEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; private set; }
    }

    public delegate void PositionChangingEventHandler(object sender, PositionChangingCancelEventArgs e);
}
