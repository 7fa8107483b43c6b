using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Annotation
{
    /// <summary>
    /// A legend column: a type or instance parameter, or a property (Family, Type, Family and Type).
    /// </summary>
    internal class LegendParameter
    {
        public Parameter Parameter { get; set; }
        public string PropertyName { get; set; }
        public bool IsParameter { get; set; }
        public bool IsInstance { get; set; }

        public string ParameterName
        {
            get { return Parameter?.Definition?.Name; }
        }

        public string DisplayName
        {
            get { return IsParameter ? ParameterName : PropertyName; }
        }

        public string ComparisonString
        {
            get { return (IsInstance ? "I:" : "T:") + DisplayName; }
        }
    }

    /// <summary>
    /// A legend column as a list view row labelled by its name.
    /// </summary>
    internal class LegendListViewItem : System.Windows.Forms.ListViewItem
    {
        public LegendParameter Data { get; set; }

        public LegendListViewItem(LegendParameter data, bool isInstance)
        {
            Data = data;
            Data.IsInstance = isInstance;
            Text = Data.DisplayName;
        }

        public override string ToString()
        {
            return Data.DisplayName;
        }
    }

    /// <summary>
    /// A legend row: the placed row annotation and its legend component.
    /// </summary>
    internal class LegendData
    {
        public AnnotationSymbol Row { get; set; }
        public Element Component { get; set; }

        public LegendData(AnnotationSymbol row, Element component)
        {
            Row = row;
            Component = component;
        }
    }
}
