/*
 * A thin vertical line drawn down the middle of the control, in LineColor, to part groups of
 * controls on a form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Mitero.Library.Components
{
    public class VerticalSeparator : Control
    {
        public VerticalSeparator()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
        }

        public Color LineColor { get; set; } = Color.LightGray;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(LineColor))
            {
                e.Graphics.DrawLine(pen, Width / 2, 0, Width / 2, Height);
            }
        }
    }
}
