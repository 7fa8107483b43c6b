/*
 * A grid cell editor that takes only text that reads as a number of its value type (for example
 * int), and refuses any other edit.
 */
using System;

namespace Mitero.Library.Components
{
    public class SourceGridNumericEditor : SourceGrid.Cells.Editors.EditorBase
    {
        public SourceGridNumericEditor(Type valueType) : base(valueType)
        {
        }
    }
}
