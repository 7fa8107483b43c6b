/*
 * The looks of the property grid's rows: a title row for each parameter group, bold on a light
 * grey, and a caption cell for each parameter name on the grid's own background.
 */
using System.Drawing;

namespace Mitero.Library.Components
{
    public static class SourceGridLayout
    {
        public static SourceGrid.Cells.Views.Cell TitleModel()
        {
            return new SourceGrid.Cells.Views.Cell { BackColor = Color.Gainsboro, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        }

        public static SourceGrid.Cells.Views.Cell CaptionModel(Color backColor)
        {
            return new SourceGrid.Cells.Views.Cell { BackColor = backColor };
        }
    }
}
