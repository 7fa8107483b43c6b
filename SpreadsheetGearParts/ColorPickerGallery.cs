/*
 * Builds, lays out and paints a color-picker grid of theme colors, their lighter and darker
 * variations, a row of standard colors and up to three special cells, and handles keyboard
 * movement and display names for it. InitializeColorsBoxCells creates the cells in index order.
 * BestLayout then gives them and the two header rectangles their bounds, and it must run before
 * UpdateLinePosition and Paint use those rectangles. SetColors attaches a color list and rewrites
 * the variation cells from the theme's real brightness. The static helpers name a cell after its
 * nearest known color and turn luminance modifiers into a single tint value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ColorSchemeIndex = SpreadsheetGear.Themes.ColorSchemeIndex;

internal class ColorPickerGallery : GridLayoutBase<GalleryItem>
{
	const int N = 10; // Number of theme columns.
	const int M = 5;  // Number of theme variation rows below the base theme colors.
	const int StandardColorsIndex = N * (M + 1); // The index of the first standard color cell.
	/// <summary>
	/// With N=10 and M=5 the theme cells are 0–59 and the standard colors 60–69. Automatic, No
	/// Color and More Colors are 70, 71 and 72, and the cell accessors and the Is...Cell tests
	/// depend on this numbering.
	/// </summary>
	const int AutomaticIndex = StandardColorsIndex + N;
	const int NoColorIndex = AutomaticIndex + 1;
	const int MoreColorsIndex = AutomaticIndex + 2;
	const int ColorRows = M + 2; // Theme color rows plus the standard colors row.

	Rectangle themeColorsRectangle;
	Rectangle standardColorsRectangle;
	IColorList colorList;
	bool sheetTabColor;

	internal ColorPickerGallery(GalleryContext context_) : base(context_)
	{
	}

	#region Overrides

	internal override List<GalleryItem> InitializeColorsBoxCells()
	{
		List<GalleryItem> cells = new List<GalleryItem>(N * (M + 1) + 3); // Theme colors and the three special cells.
		
		for (int j = -1; j < M; j++) // Base theme colors, then their variations.
			for (int i = 0; i < N; i++)
			{					
				// Row j+1 of the grid: the base colors get 0–9 and variation row j gets (j+1)*10
				// to (j+1)*10+9. At this point every cell in a column holds the plain scheme
				// color; UpdateThemeColors adds the modifiers later.
				int index = (j + 1) * N + i;
				Colors colors = new Colors(themeColumnSchemeIndexes[i]);
				cells.Add(new GalleryItem(index, this, colors));
			}
		for (int i = 0; i < N; i++) // Standard
		{
			int index = StandardColorsIndex + i;
			Colors colors = new Colors((SpreadsheetGear.Color)standardColors[i]);
			cells.Add(new GalleryItem(index, this, colors));
		}		
		
		cells.Add(new GalleryItem(AutomaticIndex, this, Resources.ColorAutomatic));
		cells.Add(new GalleryItem(NoColorIndex, this, Resources.No));
		// The More Colors cell is created with no label, unlike the other two special cells.
		cells.Add(new GalleryItem(MoreColorsIndex, this));
		
		return cells;
	}

	internal override Size BestLayout(Context context)
	{
		int separator = context.Scale(4);
		int cellSize = context.GetCellSize();
		int stride = cellSize + 1;
		// The cells sit one pixel apart, so a header spans ten cells and nine gaps without a
		// trailing gap.
		int headerWidth = stride * N - 1;

		themeColorsRectangle = new Rectangle(separator, separator, headerWidth, cellSize);
		// The standard header sits below the header row, six theme rows and the extra separator:
		// 2*separator + 7*stride.
		standardColorsRectangle = new Rectangle(separator, separator*2 + stride*7, headerWidth, cellSize);

		// Lay out the theme colors - N columns, the base colors followed by M rows of variations.
		int left = separator;
		int top = separator + stride;
		int i = 0;
		int xx;
		for (int j = -1; j < M; j++) // Base, variation rows
		{
			xx = left;
			// The extra gap is added once, before the first variation row, which visually
			// separates the base colors from their variations.
			if (j == 0)
				top += separator; // Add extra separator space below the base colors.
			for (int col = 0; col < N; col++)
			{
				cells[i++].SetBounds(new Rectangle(xx, top, cellSize, cellSize));
				xx += stride;
			}
			
			top += stride;
		}
		
		// Lay out the standard colors - N standard colors in a single row.
		top += stride;
		// Before this, top has advanced past the standard header, so this row lands one stride
		// below standardColorsRectangle.
		xx = left;
		for (int k = 0; k < N; k++) // Standard colors row
		{
			cells[i++].SetBounds(new Rectangle(xx, top, cellSize, cellSize));
			xx += stride;
		}
		
		// Lay out the special cells in the header row.
		xx = left;
		// All three special cells start at the left of the header row; only their Top and size
		// come from here, and UpdateLinePosition then moves each Left.
		top = separator;
		cells[i++].SetBounds(new Rectangle(xx, top, cellSize, cellSize));
		cells[i++].SetBounds(new Rectangle(xx, top, cellSize, cellSize));
		cells[i++].SetBounds(new Rectangle(xx, top, cellSize, cellSize));
		// Position the special cells now that the theme colors rectangle is known.
		UpdateLinePosition();
		// Nine strides tall (header, six theme rows, header, standard row) plus three separators.
		// For example, cellSize 13 and separator 4 give 147 by 137.
		return new Size(stride*N + separator*2 - 1, stride*9 + separator*3 - 1);
	}

	void UpdateThemeColors()
	{
		if (ThemeColors != null)
		{
			for (int i = 0; i < N; i++)
			{
				float[] variations;
				// Only the unmodified base theme color is measured. Its HSL brightness chooses
				// which variation table fills the five cells below it.
				Color baseColor = SpreadsheetGear.Drawing.Color.GetDrawingColor(ThemeColors.GetThemeColor(themeColumnSchemeIndexes[i]).RGB);
				float brightness = baseColor.GetBrightness();
				if (brightness == 0)
					variations = blackVariations;
				else if (brightness < 0.2)
					variations = darkVariations;
				else if (brightness < 0.8)
					variations = lightVariations;
				else if (brightness < 1)
					variations = almostWhiteVariations;
				else
					variations = whiteVariations;
				for (int j = 0; j < M; j++)
				{
					GalleryItem cell = cells[N * (1 + j) + i];
					Colors.Builder colors = new Colors.Builder(themeColumnSchemeIndexes[i]);
					float variation = variations[j];
					// A negative variation darkens: -0.25 becomes a luminance modulation of 0.75.
					// A positive one lightens: 0.40 becomes a modulation of 0.60 plus an offset of
					// 0.40. A zero would leave the cell with no modifiers.
					if (variation < 0)
						colors.Add(new Colors.Modifier(Colors.Modifier.Kind.LuminanceModulation, 1 + variation));
					else if (variation > 0)
					{
						colors.Add(new Colors.Modifier(Colors.Modifier.Kind.LuminanceModulation, 1 - variation));
						colors.Add(new Colors.Modifier(Colors.Modifier.Kind.LuminanceOffset, variation));
					}
					cell.Colors = colors.ToColors();
				}
			}
		}
	}

	/// <summary>
	/// Reverses the encoding in UpdateThemeColors. A lone modulation of 0.75 gives -0.25, and a
	/// modulation plus offset gives the offset, such as 0.40. Any other shape gives 0.
	/// </summary>
	static double GetL(Colors colors)
	{
		if (colors.ModifierCount == 1)
		{
			if (colors.GetModifierKind(0) == Colors.Modifier.Kind.LuminanceModulation)
				return colors.GetModifierValue(0) - 1;
		}
		else if (colors.ModifierCount == 2)
		{
			if (colors.GetModifierKind(0) == Colors.Modifier.Kind.LuminanceModulation && colors.GetModifierKind(1) == Colors.Modifier.Kind.LuminanceOffset)
				return colors.GetModifierValue(1);
		}
		return 0;
	}

	internal override int GetNextColorCellIndex(int index, bool down, bool cycle)
	{
		// Special cells that are hidden are left out of keyboard navigation altogether.
		bool automatic = AutomaticCell.CanDisplay;
		bool noColor = NoneCell.CanDisplay;
		bool moreColors = MoreColorsCell.CanDisplay;
		if (automatic || noColor || moreColors)
		{
			List<GridCellBase> specialCells = new List<GridCellBase>();
			if (automatic)
				specialCells.Add(AutomaticCell);
			if (noColor)
				specialCells.Add(NoneCell);
			if (moreColors)
				specialCells.Add(MoreColorsCell);
			// The visible special cells are packed into the right end of a virtual top row. With
			// all three shown they take columns 7, 8 and 9.
			int specialStartIndex = N - specialCells.Count;
			// Shift the color cells down one row so that the special cells occupy the top row.
			index += N;
			for (int i = 0; i < specialCells.Count; i++)
			{
				// A current index on a special cell (70–72, shifted to 80–82) is translated to its
				// column in the virtual row. For example, Automatic becomes 7 when all three are
				// visible.
				if (index == specialCells[i].Index + N)
					index = specialStartIndex + i;
			}

			// Helpers.Cycle gets one extra row so that the virtual special-cell row is part of the
			// grid.
			index = Helpers.Cycle(index, ColorRows + 1, N, down, cycle);

			// A result in the virtual row is either a special cell, returned by its real index, or
			// an empty column of that row. An empty column is handled according to the direction
			// and the cycle flag.
			if (index < N)
			{
				if (index >= specialStartIndex)
					return specialCells[index - specialStartIndex].Index;
				if (down)
				{
					if (cycle)
						return index;
				}
				else if (cycle)
					return specialCells[0].Index;
				else
					index = 0;
			}
			else
				// Since we shifted at the start, we need to shift this back to the lower index.
				return index - N;
		}
		// With no special cells visible, navigation covers only the seven color rows.
		return Helpers.Cycle(index, ColorRows, N, down, cycle);
	}

	#region Paint

	internal override void Paint(Graphics graphics, Context context, bool drawFocusRectangle)
	{
		int leftThemes = themeColorsRectangle.X;
		int rightThemes = themeColorsRectangle.Right;
		// Automatic and None share the header row with the theme header, so its divider line is
		// shortened to end before whichever of them is visible.
		if (CanShowAutomatic)
			rightThemes = Math.Min(rightThemes, AutomaticCell.Left - leftThemes - 1);
		if (CanShowNoColor)
			rightThemes = Math.Min(rightThemes, NoneCell.Left - leftThemes - 1);
		PaintColorsBoxCellHeader(graphics, context, themeColorsRectangle, "Theme colors", rightThemes, drawFocusRectangle);
		PaintColorsBoxCellHeader(graphics, context, standardColorsRectangle, "Standard colors", standardColorsRectangle.Right, drawFocusRectangle);
		base.Paint(graphics, context, drawFocusRectangle);
	}

	/// <summary>
	/// Draws the header text four pixels in, then a horizontal divider through the rectangle's
	/// vertical middle on both sides of the text: from just left of the rectangle up to the text,
	/// and from the text's end to right.
	/// </summary>
	void PaintColorsBoxCellHeader(Graphics graphics, Context context, Rectangle rectangle, string header, int right, bool drawFocusRectangle)
	{
		int leftRight = rectangle.X + 4;
		Size textSize = Helpers.PaintText(graphics, context, FontStyle.Regular, rectangle, header, drawFocusRectangle, leftRight);
		int arrowRight = leftRight;
		leftRight = rectangle.X - 1;
		int linePosition = rectangle.Y + rectangle.Height/2;
		graphics.DrawLine(SystemPens.ControlDark, leftRight, linePosition, arrowRight, linePosition);
		leftRight = arrowRight + textSize.Width - 1;
		arrowRight = right;
		graphics.DrawLine(SystemPens.ControlDark, leftRight, linePosition, arrowRight, linePosition);
	}

	#endregion

	#endregion

	#region Public Properties

	internal IColorList ColorList
	{
		get { return colorList; }
	}

	internal Theme ThemeColors
	{
		get
		{
			if (ColorList == null)
				return null;
			return ColorList.Theme;
		}
	}

	internal bool IsSheetTabColor
	{
		get { return sheetTabColor; }
	}

	internal void SetColors(IColorList colorList_, bool sheetTabColor_)
	{
		colorList = colorList_;
		sheetTabColor = sheetTabColor_;
		// This rebuilds the variation cells, so the cells must already exist. With a null list or
		// a list with no theme, the cells keep their previous colors.
		UpdateThemeColors();
	}

	internal bool CanShowAutomatic
	{
		get { return AutomaticCell.CanDisplay; }
		set
		{
			AutomaticCell.CanDisplay = value;
			UpdateLinePosition();
		}
	}

	internal bool CanShowNoColor
	{
		get { return NoneCell.CanDisplay; }
		set
		{
			NoneCell.CanDisplay = value;
			UpdateLinePosition();
		}
	}

	internal bool CanShowSheetTabColor
	{
		get { return MoreColorsCell.CanDisplay; }
		set
		{
			MoreColorsCell.CanDisplay = value;
			UpdateLinePosition();
		}
	}

	/// <summary>
	/// Places the special cells from right to left, starting at the last column. More Colors is
	/// always in column 9. None sits one stride to its left only if More Colors is shown, otherwise
	/// on the same spot, and Automatic steps left again only if None is shown. With cellSize 13 and
	/// X 4 they sit at 102, 116 and 130.
	/// </summary>
	void UpdateLinePosition()
	{
		int belowCells = MoreColorsCell.Width + 1;
		MoreColorsCell.Left = themeColorsRectangle.X + belowCells*(N-1);
		NoneCell.Left = MoreColorsCell.Left - (CanShowSheetTabColor ? belowCells : 0);
		AutomaticCell.Left = NoneCell.Left - (CanShowNoColor ? belowCells : 0);
	}

	GalleryItem AutomaticCell
	{
		get { return cells[AutomaticIndex]; }
	}

	GalleryItem NoneCell
	{
		get { return cells[NoColorIndex]; }
	}

	GalleryItem MoreColorsCell
	{
		get { return cells[MoreColorsIndex]; }
	}

	#endregion

	#region Public Sets

	public static bool IsAutomaticCell(GalleryItem cell) { return cell.Index == AutomaticIndex; }
	public static bool IsNoneCell(GalleryItem cell) { return cell.Index == NoColorIndex; }
	public static bool IsMoreColorsCell(GalleryItem cell) { return cell.Index == MoreColorsIndex; }

	#endregion

	#region Internal Sets

	/// <summary>
	/// A weighted RGB distance that counts red and blue by the mean red level. No square root is
	/// taken, so the result is only meaningful for comparing. Pure red against black gives 162308.
	/// Alpha is ignored.
	/// </summary>
	static internal int GetDistance(Color x, Color y)
	{
		int rmean = (x.R + y.R) >> 1;
		int r = x.R - y.R;
		int g = x.G - y.G;
		int b = x.B - y.B;
		return ((((512+rmean)*r*r)>>8) + 4*g*g + (((767-rmean)*b*b)>>8));
	}

	static internal KnownColor Find(Color color)
	{
		// A named non-system color is returned as is, without any search.
		if (color.IsKnownColor && !color.IsSystemColor)
			return color.ToKnownColor();
					
		// Black is the starting candidate, so an exact black skips the scan. Ties keep the earlier
		// enum member, since only a strictly smaller distance replaces the current best.
		KnownColor knownColor = KnownColor.Black;
		int distance = GetDistance(color, Color.FromKnownColor(knownColor));
		if (distance != 0)
		{
			foreach (KnownColor kc in Enum.GetValues(typeof(KnownColor)))
			{
				Color c = Color.FromKnownColor(kc);
				// System colors, empty colors and fully transparent entries are skipped, so the
				// result is always a named color with a visible value.
				if (c.IsSystemColor || c.IsEmpty || (c.A == 0))
					continue;
				int nd = GetDistance(color, c);
				if (nd < distance)
				{
					knownColor = kc;
					distance = nd;
					if (distance == 0)
						break;
				}
			}
		}

		return knownColor;
	}

	/// <summary>
	/// Walks backwards, so inserting a space does not shift the characters still to be visited. It
	/// adds a space before each capital that follows a non-capital: DarkSlateBlue becomes Dark
	/// Slate Blue.
	/// </summary>
	private static string AddSpacesToSentence(string text)
	{
		for (int i = text.Length;i-->1;)
		{ // Do not start at first character.
			if (Char.IsUpper(text[i]) && !Char.IsUpper(text[i-1]))
				text = text.Insert(i, " ");
		}
		return text;
	}

	internal static string ToString(GalleryItem cell, IColorList colorList)
	{
		Theme theme = colorList.Theme;
		// Without a theme, every cell, including the standard and special ones, gets an empty
		// name.
		if (theme == null)
			return string.Empty;

		if (IsAutomaticCell(cell))
			return "Automatic";
		else if (IsNoneCell(cell))
			return "None";
		else if (IsMoreColorsCell(cell))
			return "More Colors...";

		Colors color = cell.Colors;
		if (cell.Index < StandardColorsIndex)
		{
			// Theme cells are named after the nearest known color to the unmodified base theme
			// color, then the name of the theme slot for that column.
			string s = AddSpacesToSentence(Find(SpreadsheetGear.Drawing.Color.GetDrawingColor(theme.GetThemeColor(color.SchemeIndex).RGB)).ToString());
			s += ", " + Helpers.ThemeColorNames[cell.Index%N];

			if (cell.Index >= N)
			{
				double value = GetL(color);
				// Rounds half away from zero. A modulation of 0.75 gives -25, so the name gains
				// Darker 25%. An offset of 0.4 gives 40, so it gains Lighter 40%.
				int l = (int)(value * 100.0 + 0.5 * Math.Sign(value));
				if (l < 0)
					s += ", " + string.Format("Darker {0}%", -l);
				else if (l > 0)
					s += ", " + string.Format("Lighter {0}%", l);
			}
			return s;
		}
		else
			return AddSpacesToSentence(Find(SpreadsheetGear.Drawing.Color.GetDrawingColor(color.GetRGB(colorList))).ToString());
	}

	/// <summary>
	/// Turns a scheme color's luminance modifiers into one tint, negative for darker and positive
	/// for lighter, and fails for non-scheme colors or any other modifier shape. A scheme color
	/// with no modifiers succeeds with tint 0.
	/// </summary>
	static internal bool TryGetThemeTint(Colors color, out float tint)
	{
		tint = 0.0F;
		if (color.Type != Colors.ColorType.Scheme)
			return false;
		if (color.HasModifiers)
		{
			switch (color.ModifierCount)
			{
				case 1: // Darker shade.
				{
					if (color.GetModifierKind(0) != Colors.Modifier.Kind.LuminanceModulation)
						return false;
					float s = color.GetModifierValue(0);
					if (s < 0 || s > 1)
						return false; // Not tinted.
					// Subtracting 0.5 before truncating toward zero rounds away from zero to five
					// decimals. For example, 0.75 gives -25000.5, then -25000, then -0.25.
					tint = ((int)((s - 1) * 100000 - 0.5))/100000F;
					break;
				}
				case 2: // Lighter tint.
				{
					if (color.GetModifierKind(0) != Colors.Modifier.Kind.LuminanceModulation || color.GetModifierKind(1) != Colors.Modifier.Kind.LuminanceOffset)
						return false;

					float mix = color.GetModifierValue(0);
					if (mix < 0 || mix > 1)
						return false; // Not tinted.

					float tintShift = color.GetModifierValue(1);
					// The offset must equal 1 minus the modulation at five decimals. Rounding both
					// absorbs float error, as when 1-0.6f is 0.39999998 and the stored offset is
					// 0.4; both round to 40000.
					if ((int)((1 - mix) * 100000 + 0.5) != (int)(tintShift * 100000 + 0.5))
						return false;

					tint = tintShift;
					break;
				}
				default:
					return false;
			}
		}
		return true;
	}
	#endregion

	#region Private ReadOnly Fields

	/// <summary>
	/// The theme slot shown in each of the ten columns, in left-to-right order.
	/// </summary>
	static readonly ColorSchemeIndex[] themeColumnSchemeIndexes = new ColorSchemeIndex[N] 
	{ 
		ColorSchemeIndex.Light1, 
		ColorSchemeIndex.Dark1, 
		ColorSchemeIndex.Light2, 
		ColorSchemeIndex.Dark2, 
		ColorSchemeIndex.Accent1, 
		ColorSchemeIndex.Accent2, 
		ColorSchemeIndex.Accent3, 
		ColorSchemeIndex.Accent4, 
		ColorSchemeIndex.Accent5, 
		ColorSchemeIndex.Accent6 
	};
	/// <summary>
	/// One value per variation row, top to bottom; negative values darken and positive values
	/// lighten. UpdateThemeColors picks a table from the base color's brightness: 0 uses black,
	/// below 0.2 dark, below 0.8 light, below 1 almost white, and 1 white.
	/// </summary>
	static readonly float[] blackVariations  = { 0.50F, 0.35F, 0.25F, 0.15F,  0.05F};
	static readonly float[] darkVariations   = { 0.90F, 0.75F, 0.50F, 0.25F,  0.10F};
	static readonly float[] lightVariations  = { 0.80F, 0.60F, 0.40F, -0.25F, -0.50F };
	static readonly float[] almostWhiteVariations  = { -0.10F, -0.25F, -0.50F, -0.75F, -0.90F };
	static readonly float[] whiteVariations  = { -0.05F, -0.15F, -0.25F, -0.35F, -0.50F };
	/// <summary>
	/// The fixed colors of the standard row, in column order; their indexes are 60–69.
	/// </summary>
	static readonly SpreadsheetGear.Drawing.Color[] standardColors = new SpreadsheetGear.Drawing.Color[N] 
	{ 
		SpreadsheetGear.Drawing.Color.FromArgb(255,192,0,0),
		SpreadsheetGear.Drawing.Color.FromArgb(255,255,0,0),
		SpreadsheetGear.Drawing.Color.FromArgb(255,255,192,0),
		SpreadsheetGear.Drawing.Color.FromArgb(255,255,255,0),
		SpreadsheetGear.Drawing.Color.FromArgb(255,146,208,80),
		SpreadsheetGear.Drawing.Color.FromArgb(255,0,176,80),
		SpreadsheetGear.Drawing.Color.FromArgb(255,0,176,240),
		SpreadsheetGear.Drawing.Color.FromArgb(255,0,112,192),
		SpreadsheetGear.Drawing.Color.FromArgb(255,0,32,96),
		SpreadsheetGear.Drawing.Color.FromArgb(255,112,48,160)
	};

	#endregion
}
