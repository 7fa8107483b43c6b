/*
 * Grid control that shows colors as selectable cells and hands color-list and worksheet storage to
 * the layout it builds. The layout field is set only when the base class calls the layout factory
 * override, so the color and worksheet accessors depend on that having run first. Selecting a
 * color searches cells with a predicate that compares each cell's color to the target.
 */
using System;
using System.Collections.Generic;
using SpreadsheetGear;

internal class ColorGalleryControl:GridControlBase<ColorGalleryCell>,哯
{
internal override GridLayoutBase<ColorGalleryCell> 椎()
{
return layout = new ColorGalleryLayout(this);
}
internal List<쥸> GetColors()
{
return layout.GetColors();
}
internal void SetColors(List<쥸> colors)
{
layout.SetColors(colors);
// The size is reset after the color list changes, and the control is repainted.
Size = DefaultSize;
Invalidate();
}
internal 쥸 GetSelectedColor()
{
ColorGalleryCell cell = GetSelectedCell();
if (cell == null)
{
// With no selected cell, null is returned instead of a color.
return (쥸) null;
}
return cell.GetColor();
}
internal void SelectColor(쥸 color)
{
ColorGalleryControl.ColorMatcher matcher = new ColorGalleryControl.ColorMatcher();
matcher.color = color;
base.샊(new Predicate<ColorGalleryCell>(matcher.Matches));
}
internal IWorksheet GetWorksheet()
{
return layout.GetWorksheet();
}
internal void SetWorksheet(IWorksheet worksheet)
{
layout.SetWorksheet(worksheet);
}
private ColorGalleryCell GetSelectedCell()
{
return 윚();
}
List<쥸> 哯.솔()
{
return GetColors();
}
void 哯.솔(List<쥸> colors)
{
SetColors(colors);
}
string 哯.쇹()
{
return Name;
}
void 哯.솔(string name)
{
Name = name;
}
쥸 哯.쎍()
{
return GetSelectedColor();
}
void 哯.솔(쥸 color)
{
SelectColor(color);
}
private ColorGalleryLayout layout;
private sealed class ColorMatcher
{
public ColorMatcher()
{
}
internal bool Matches(ColorGalleryCell cell)
{
			return cell.GetColor().샊(color);
		}
public 쥸 color;
}
}
