using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Mitero.Library.Components
{
    /// <summary>
    /// A Button with a ContextMenuStrip and a Microsoft Expression Blend SketchFlow-like right half.
    /// </summary>
    public class SplitButton : Button
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SplitButton"/> class.
        /// </summary>
        public SplitButton()
            : base()
        {
            this.SplitWidth = 20;
        }

        /// <summary>
        /// The Menu to draw and show when the right half is clicked.
        /// </summary>
        [DefaultValue(null)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ContextMenuStrip Menu { get;set;}

        /// <summary>
        /// The width of the right half.
        /// </summary>
        [DefaultValue(20)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int SplitWidth { get; set; }

        /// <summary>
        /// Handles the MouseDown event.
        /// </summary>
        /// <param name="mevent">A MouseEventArgs that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs mevent) 
        {
            Rectangle splitArea = new Rectangle(Width - SplitWidth, 0, SplitWidth, Height);
            if (Menu != null
                && mevent.Button == MouseButtons.Left
                && splitArea.Contains(mevent.Location))
            {
                Menu.Show(this, 0, Height);
                return;
            }

            base.OnMouseDown(mevent);
        }

        /// <summary>
        /// Handles the Paint event.
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            React_To_Split(pevent);
        }

        /// <summary>
        /// Draws the arrow and the separator for the right half of the button.
        /// </summary>
        void React_To_Split(PaintEventArgs pevent)
        {        
            // Should how the split?
            if (Menu != null && this.SplitWidth > 0)
            {
                int arrowX = this.ClientRectangle.Width - 14, arrowY = this.ClientRectangle.Height / 2 - 1;

                // And the arrow
                Brush brush = this.Enabled ? SystemBrushes.ControlText : SystemBrushes.ButtonShadow;
                Point[] arrows = new Point[] { new Point(arrowX, arrowY), 
                                               new Point(arrowX + 7, arrowY), 
                                               new Point(arrowX + 3, arrowY + 4) };

                pevent.Graphics.FillPolygon(brush, arrows);

                int sepX = this.ClientRectangle.Width - this.SplitWidth, 
                    y1 = arrowY - 4, y2 = arrowY + 8;
                using (Pen pen = new Pen(Brushes.DarkGray))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    pevent.Graphics.DrawLine(pen, sepX, y1, sepX, y2);
                }
            }
        }
    }
}
