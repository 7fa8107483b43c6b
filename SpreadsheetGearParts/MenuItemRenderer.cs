/*
 * A tool strip renderer that draws check marks inside a square at the left of each menu item. When
 * an item's background is drawn, the square is worked out from its content area and kept in a
 * field. Both background and check painting then draw into that same square, so the check uses the
 * square last computed.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Draws the check over a color in a menu item.
/// </summary>
class MenuItemRenderer : ToolStripProfessionalRenderer
{
	#region Member Variables
	Rectangle colorsCheckedColorRectangle = new Rectangle();
	readonly Control control;
	Context context;
	#endregion

	#region Constructor

	internal MenuItemRenderer(Control control)
	{
		this.control = control;
	}
	#endregion

	#region Properties
	internal Rectangle ColorsCheckedColorRectangle { get { return colorsCheckedColorRectangle; } }
	#endregion

	#region Overrides
	protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
	{
		ToolStripMenuItem toolStripMenuItem = e.Item as ToolStripMenuItem;
		if (toolStripMenuItem != null)
		{
			Context currentContext = GetCurrentContext();

			// Negative inflation shrinks the square on every side. A 20-pixel-high content area at
			// scale 2 becomes a 16 by 16 square inset by 2.
			int border = -currentContext.Scale(2);

			Rectangle contentRectangle = toolStripMenuItem.ContentRectangle;
			colorsCheckedColorRectangle.X = contentRectangle.X;
			colorsCheckedColorRectangle.Y = contentRectangle.Y;
			colorsCheckedColorRectangle.Width = colorsCheckedColorRectangle.Height = contentRectangle.Height;
			colorsCheckedColorRectangle.Inflate(border, border);

			base.OnRenderMenuItemBackground(e);

			ColorsDropDownMenuItem colorsDropDownMenuItem = toolStripMenuItem as ColorsDropDownMenuItem;
			// Web colors get their check mark drawn over the background here, whether or not the
			// item is Checked.
			if ((colorsDropDownMenuItem != null) && colorsDropDownMenuItem.IsWebColor)
				Helpers.PaintCheckmark(e.Graphics, currentContext, colorsCheckedColorRectangle);
		}
	}

	Context GetCurrentContext()
	{
		// The cached context field is passed by reference together with the control.
		return Context.GetCurrentContext(control, ref context);
	}

	protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
	{
		if (e.Item is ToolStripMenuItem menuItem && menuItem.Checked)
			Helpers.PaintCheckmark(e.Graphics, colorsCheckedColorRectangle);
		else
			base.OnRenderItemCheck(e);
	}
	#endregion
}
