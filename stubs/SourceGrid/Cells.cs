/*
 * Stand-in for SourceGrid's cells (SourceGrid.Cells): the cell, the column header, views, value
 * models and editors that the add-in calls. A cell's value comes from its IValueModel when one is
 * added, else from the cell itself.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace SourceGrid.Cells
{
    public interface ICell
    {
        Views.Cell View { get; set; }

        int ColumnSpan { get; set; }

        Models.ModelContainer Model { get; }

        Editors.EditorBase Editor { get; set; }

        object Value { get; set; }
    }

    public class Cell : Virtual.CellVirtual
    {
        public Cell()
        {
        }

        public Cell(object value)
        {
            Value = value;
        }

        public Cell(object value, Type type) : this(value, new Editors.EditorBase(type))
        {
        }

        public Cell(object value, Editors.EditorBase editor)
        {
            Value = value;
            Editor = editor;
        }
    }

    public class ColumnHeader : Cell
    {
        public ColumnHeader(object value) : base(value)
        {
            View = new Views.Cell { BackColor = SystemColors.Control, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        }

        /// <summary>
        /// Nothing in this stub reads this flag, so clicking a header never sorts. SourceGrid sorts
        /// by the column when this flag and the grid's EnableSort are both on.
        /// </summary>
        public bool AutomaticSortEnabled { get; set; } = true;
    }
}

namespace SourceGrid.Cells.Virtual
{
    public class CellVirtual : ICell
    {
        private object _value;
        private Grid _grid;
        private Position _position;

        public Views.Cell View { get; set; }

        public int ColumnSpan { get; set; } = 1;

        public Models.ModelContainer Model { get; } = new Models.ModelContainer();

        public Editors.EditorBase Editor { get; set; }

        public object Value
        {
            get { return Model.ValueModel != null ? Model.ValueModel.GetValue(new CellContext(_grid, _position, this)) : _value; }
            set { SetValue(value); }
        }

        internal string DisplayText
        {
            get { return Convert.ToString(Value, CultureInfo.CurrentCulture); }
        }

        internal void Bind(Grid grid, Position position)
        {
            _grid = grid;
            _position = position;
        }

        internal void SetValue(object value)
        {
            if (Model.ValueModel != null)
            {
                Model.ValueModel.SetValue(new CellContext(_grid, _position, this), value);
            }
            else
            {
                _value = value;
            }
        }
    }
}

namespace SourceGrid.Cells.Views
{
    /// <summary>How a cell is drawn.</summary>
    public class Cell
    {
        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public Font Font { get; set; }
    }
}

namespace SourceGrid.Cells.Models
{
    public interface IModel
    {
    }

    public interface IValueModel : IModel
    {
        object GetValue(CellContext cellContext);

        void SetValue(CellContext cellContext, object p_Value);
    }

    public class ModelContainer
    {
        public IValueModel ValueModel { get; private set; }

        /// <summary>
        /// This stub keeps only a value model and drops any other model. SourceGrid's
        /// ModelContainer also holds the other kinds it is given, such as tool tip models.
        /// </summary>
        public void AddModel(IModel model)
        {
            if (model is IValueModel valueModel)
            {
                ValueModel = valueModel;
            }
        }
    }
}

namespace SourceGrid.Cells.Editors
{
    /// <summary>Edits a cell as text, taken when it converts to ValueType.</summary>
    public class EditorBase
    {
        public EditorBase(Type valueType)
        {
            ValueType = valueType;
        }

        public Type ValueType { get; private set; }

        /// <summary>
        /// The grid never reads this setting: every editable cell begins editing on a keystroke or
        /// F2. SourceGrid starts an edit only on the events this mode names.
        /// </summary>
        public EditableMode EditableMode { get; set; } = EditableMode.Default;

        internal virtual bool TryConvert(string text, out object value)
        {
            value = text;
            if (ValueType == null || ValueType == typeof(string) || ValueType == typeof(object))
            {
                return true;
            }
            try
            {
                value = TypeDescriptor.GetConverter(ValueType).ConvertFromString(null, CultureInfo.CurrentCulture, text);
                return true;
            }
            catch (Exception)
            {
                value = null;
                return false;
            }
        }
    }

    /// <summary>Offers its standard values; when they are exclusive, other text is refused.</summary>
    public class ComboBox : EditorBase
    {
        private readonly bool _exclusive;

        public ComboBox(Type valueType, ICollection standardValues, bool standardValuesExclusive) : base(valueType)
        {
            _exclusive = standardValuesExclusive;
            Control = new System.Windows.Forms.ComboBox();
            foreach (var value in standardValues)
            {
                Control.Items.Add(value);
            }
        }

        public System.Windows.Forms.ComboBox Control { get; private set; }

        internal override bool TryConvert(string text, out object value)
        {
            if (_exclusive && !Control.Items.Contains(text) && text.Length > 0)
            {
                value = null;
                return false;
            }
            return base.TryConvert(text, out value);
        }
    }
}
