/*
 * Holds one color for a gallery grid cell. When drawing with a renderer, it passes that color and
 * the converted bounds to a painter run with the renderer, then always calls the inherited drawing
 * step with the selection and highlight flags.
 */
using System;
using System.Drawing;

internal class ColorGalleryCell:GridCellBase
{
internal ColorGalleryCell(ColorGalleryLayout owner, int index, 쥸 color):base(index)
{
this.color = color;
}
internal 쥸 GetColor()
{
return color;
}
internal override string 歬()
{
return String.Empty;
}
internal override void 毑(燏 renderer, Graphics graphics, 脟 metrics, Rectangle bounds, bool selected, bool highlighted)
{
if (renderer != null)
{
搀 painter = new 搀();
砟 cellBounds = __n6eddb9ac3937b22887b0f765.샊(bounds);
painter.샊(GetColor(), ref cellBounds);
((縊) painter).싃(renderer);
}
// Runs whether or not a renderer was given, so the base drawing step still happens.
샊(graphics, bounds, selected, highlighted);
}
private 쥸 color;
}
