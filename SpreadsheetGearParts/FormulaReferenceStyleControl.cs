/*
 * Two gradient-fill galleries built on the same grid base: one of shading styles for a given
 * gradient (linear angles or radial origins), and one of 24 preset gradients. Each has a control
 * that creates its layout and maps properties to the selected cell, a cell that renders its
 * preview bitmap lazily, a wrapper around the control, and a layout that creates the cells, places
 * them in a grid and answers keyboard navigation. Previews are drawn by adding a rectangle shape
 * to a temporary workbook, applying the fill under the target workbook's theme, and turning the
 * shape into a bitmap. Cached bitmaps are disposed when a cell's index or the gradient data
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SpreadsheetGear;
using SpreadsheetGear.Shapes;

#region ShadingStyleControl
class ShadingStyleControl : GridControlBase<ShadingStyleCell>
{
	#region Methods

	internal override GridLayoutBase<ShadingStyleCell> CreateLayout()
	{
		return this.m_layout = new ShadingStyleLayout(this);
	}

	/// <summary>
	/// Pushes the workbook and gradient into the layout. The control is resized to its default size
	/// and its hover state redone only when UpdateData reports a change.
	/// </summary>
	internal void SetData(IWorkbookCore a_workbook, GradientKind a_kind, FillTypes.GradientColorType a_colorType, List<FillTypes.GradientStop> a_stops)
	{
		if (GridLayout.UpdateData(a_workbook, a_kind, a_colorType, a_stops))
		{
			this.Size = DefaultSize;
			DoHovering();
		}
	}

	#endregion // Methods

	#region Properties

	internal GradientKind Kind {get {return GridLayout.Kind;}}

	internal ShadingStyleLayout GridLayout {get {return m_layout;}}

	/// <summary>
	/// Returns the angle of the selected cell, or 0 when none is selected. The setter passes
	/// DoPropertyClick a predicate that matches a cell's angle to the value.
	/// </summary>
	internal double Angle
	{
		get
		{
			ShadingStyleCell cell = SelectedCell;
			if (cell == null)
				return 0d;
			return cell.Angle;
		}
		set {DoPropertyClick(data => data.Angle == value);}
	}

	internal FillTypes.PatternType PatternType
	{
		get
		{
			ShadingStyleCell cell = SelectedCell;
			if (cell == null)
				return default(FillTypes.PatternType);
			return cell.PatternType;
		}
		set {DoPropertyClick(data => data.PatternType == value);}
	}

	internal ShadingStyleCell SelectedCell {get {return Data;}}

	#endregion // Properties

	ShadingStyleLayout m_layout;
}
#endregion // ShadingStyleControl

#region ShadingStyleCell
class ShadingStyleCell : GridCellBase
{
	internal ShadingStyleCell(ShadingStyleLayout a_layout, int a_index) : base(a_index)
	{
		m_layout = a_layout;
	}

	#region Properties

	/// <summary>
	/// Angle and PatternType are derived from the cell index through the layout's static tables, so
	/// changing Index changes both.
	/// </summary>
	internal double Angle {get {return ShadingStyleLayout.GetAngle(Index);}}
	internal FillTypes.PatternType PatternType {get {return ShadingStyleLayout.GetPatternType(Index);}}
	internal GradientKind Kind {get {return m_layout.Kind;}}

	internal override string ToolTipText
	{
		get
		{
			// Radial cells differ by origin, so their tooltip shows the pattern type; every other
			// kind shows the angle.
			if (Kind == GradientKind.Radial)
				return NativeWrapperHelpers.GetDisplayText(PatternType);
			return NativeWrapperHelpers.GetAngleText(Angle);
		}
	}

	internal WorkbookTheme Theme {get {return Workbook.Theme;}}
	internal IWorkbookCore Workbook {get {return m_layout.Workbook;}}

	#endregion // Properties

	#region Methods

	internal override void Release()
	{
		DisposeImage();
		base.Release();
	}

	internal void DisposeImage()
	{
		if (m_image != null)
		{
			m_image.Dispose();
			m_image = null;
		}
	}

	/// <summary>
	/// A new index drops the cached bitmap so the next paint renders the new style. The same index
	/// keeps the cache.
	/// </summary>
	internal void SetIndex(int a_index)
	{
		if (Index != a_index)
		{
			Index = a_index;
			DisposeImage();
		}
	}

	internal override void Paint(GridPainter a_painter, Graphics a_graphics, GridPaintInfo a_info, Rectangle a_bounds, bool a_selected, bool a_hot)
	{
		Image image = GetImage(a_graphics, a_bounds);
		if (image != null)
			a_graphics.DrawImage(image, a_bounds);
		PaintHighlight(a_graphics, a_bounds, a_selected, a_hot);
	}

	private Image GetImage(Graphics a_graphics, Rectangle a_bounds)
	{
		// Renders only when no bitmap is cached and there are at least two stops. Otherwise it
		// returns the cached image or null, and Paint then draws only the highlight.
		if (m_image == null && m_layout.Stops.Count > 1)
		{
			// A fresh workbook hosts a temporary shape. Its theme is set to the target workbook's
			// theme for the duration of the render, so the preview uses that theme.
			IWorkbook workbook = Factory.GetWorkbook();
			IWorkbookCore workbookCore = workbook as IWorkbookCore;
			WorkbookTheme savedTheme = workbookCore.Theme;
			if (Theme != null)
				workbookCore.Theme = Theme;
			IWorksheet worksheet = workbook.Worksheets[0];
			// Bounds are in pixels and shapes are sized in points, converted at 72/96; for
			// example, a 32-pixel cell becomes a 24-point shape.
			double width = a_bounds.Width * 72d / 96d;
			double height = a_bounds.Height * 72d / 96d;
			IShape shape = worksheet.Shapes.AddShape(AutoShapeType.Rectangle, 0d, 0d, width, height);
			shape.Line.Visible = false;
			IFillCore fill = (IFillCore)shape.Fill;
			FillTypes.PatternType patternType;
			double angle;
			// Non-radial cells use the default pattern type with their own angle. Radial cells use
			// their own pattern type with a fixed 90-degree angle.
			if (Kind != GradientKind.Radial)
			{
				patternType = default(FillTypes.PatternType);
				angle = Angle;
			}
			else
			{
				patternType = PatternType;
				angle = 90d;
			}
			fill.ApplyGradient(m_layout.ColorType, patternType, angle, m_layout.Stops);
			SpreadsheetGear.Drawing.Image drawingImage = new SpreadsheetGear.Drawing.Image(shape);
			drawingImage.IsShowTrialWatermark = false;
			m_image = drawingImage.GetBitmap();
			// The saved theme is put back before the temporary workbook set is disposed.
			workbookCore.Theme = savedTheme;
			((IDisposable)workbook.WorkbookSet).Dispose();
		}
		return m_image;
	}

	#endregion // Methods

	ShadingStyleLayout m_layout;
	Image m_image;
}
#endregion // ShadingStyleCell

#region ShadingStyleWrapper
class ShadingStyleWrapper : GridWrapperBase<ShadingStyleCell>
{
	internal override GridControlBase<ShadingStyleCell> CreateGridControl()
	{
		return m_control = new ShadingStyleControl();
	}

	internal void SetData(IWorkbookCore a_workbook, GradientKind a_kind, FillTypes.GradientColorType a_colorType, List<FillTypes.GradientStop> a_stops)
	{
		GridControl.SetData(a_workbook, a_kind, a_colorType, a_stops);
	}

	internal ShadingStyleControl GridControl {get {return m_control;}}

	internal GradientKind Kind {get {return GridControl.Kind;}}

	internal override ShadingStyleCell SelectedCell
	{
		get
		{
			// Returns the layout's separate CurrentCell, re-indexed to match the selection, rather
			// than the grid cell itself; that cell caches its own bitmap. Returns null when
			// nothing is selected.
			ShadingStyleCell selected = GridControl.SelectedCell;
			if (selected != null)
			{
				ShadingStyleCell cell = GridControl.GridLayout.CurrentCell;
				cell.SetIndex(selected.Index);
				return cell;
			}
			return null;
		}
	}

	internal double Angle
	{
		get {return GridControl.Angle;}
		set {GridControl.Angle = value;}
	}

	internal FillTypes.PatternType PatternType
	{
		get {return GridControl.PatternType;}
		set {GridControl.PatternType = value;}
	}

	ShadingStyleControl m_control;
}
#endregion // ShadingStyleWrapper

#region ShadingStyleLayout
class ShadingStyleLayout : GridLayoutBase<ShadingStyleCell>
{
	#region Constructor

	internal ShadingStyleLayout(GridLayoutBase<ShadingStyleCell>.GalleryContext a_context) : base(a_context)
	{
		m_kind = GradientKind.Linear;
		m_colorType = default(FillTypes.GradientColorType);
	}

	#endregion // Constructor

	#region Properties

	/// <summary>
	/// A linear gallery is 4 columns holding 8 cells; a radial one is 5 cells in 5 columns. Other
	/// kinds give 0 here and in CellCount.
	/// </summary>
	internal int ColumnCount
	{
		get
		{
			switch (Kind)
			{
				case GradientKind.Linear: return 4;
				case GradientKind.Radial: return 5;
				default: return 0;
			}
		}
	}

	internal ShadingStyleCell CurrentCell {get {return m_currentCell;}}
	internal GradientKind Kind {get {return m_kind;}}
	internal List<FillTypes.GradientStop> Stops {get {return m_stops;}}
	internal FillTypes.GradientColorType ColorType {get {return m_colorType;}}

	internal int CellCount
	{
		get
		{
			switch (Kind)
			{
				case GradientKind.Linear: return 8;
				case GradientKind.Radial: return 5;
				default: return 0;
			}
		}
	}

	/// <summary>
	/// Rounds cells divided by columns upward: 8 cells in 4 columns gives 2 rows, and 5 cells in 5
	/// columns gives 1 row.
	/// </summary>
	internal int RowCount
	{
		get
		{
			int cellCount = CellCount;
			int columnCount = ColumnCount;
			int rowCount = cellCount / columnCount;
			if (cellCount % columnCount > 0)
				rowCount++;
			return rowCount;
		}
	}

	internal IWorkbookCore Workbook
	{
		get {return m_workbook;}
		set {m_workbook = value;}
	}

	#endregion // Properties

	#region Methods

	/// <summary>
	/// Releases the previous CurrentCell before replacing it, then builds CellCount cells indexed
	/// from 0, so the set follows the current Kind.
	/// </summary>
	internal override List<ShadingStyleCell> CreateCells()
	{
		if (m_currentCell != null)
			m_currentCell.Release();
		m_currentCell = new ShadingStyleCell(this, 0);
		List<ShadingStyleCell> cells = new List<ShadingStyleCell>(CellCount);
		for (int i = 0; i < CellCount; i++)
			cells.Add(new ShadingStyleCell(this, i));
		return cells;
	}

	/// <summary>
	/// Lays cells left to right and wraps after ColumnCount. Each cell is a square of cellSize
	/// offset by the margin, and the result is the whole grid plus a margin on each side. With
	/// cellSize 24, margin 2 and the linear kind, the width is 24*4+4=100 and the height is
	/// 24*2+4=52.
	/// </summary>
	internal override Size GetPreferredSize(GridPaintInfo a_info)
	{
		int margin = a_info.BorderMargin;
		int cellSize = a_info.CellSize;
		int x = margin;
		int y = margin;
		int column = 0;
		int columnCount = ColumnCount;
		for (int i = 0; i < CellCount; i++)
		{
			Cells[i].SetBounds(new Rectangle(x, y, cellSize, cellSize));
			x += cellSize;
			column++;
			if (column >= columnCount)
			{
				column = 0;
				x = margin;
				y += cellSize;
			}
		}
		return new Size(cellSize * ColumnCount + margin * 2, cellSize * RowCount + margin * 2);
	}

	/// <summary>
	/// CurrentCell is held outside the cell list and is released here.
	/// </summary>
	protected override void OnDispose()
	{
		if (m_currentCell != null)
			m_currentCell.Release();
		base.OnDispose();
	}

	internal override int GetNextIndex(int a_index, bool a_vertical, bool a_forward)
	{
		return NativeWrapperHelpers.GetNeighborIndex(a_index, RowCount, ColumnCount, a_vertical, a_forward);
	}

	/// <summary>
	/// Maps a linear cell index to its gradient angle in degrees. Indices outside 0 to 7 fall back
	/// to 90, the same as index 0.
	/// </summary>
	static internal double GetAngle(int a_buttonId)
	{
		switch (a_buttonId)
		{
			case 0:	return 90;
			case 1:	return 270;
			case 2:	return 0;
			case 3:	return 180;
			case 4:	return 45;
			case 5:	return 135;
			case 6:	return 315;
			case 7:	return 225;
			default: return 90;
		}
	}

	/// <summary>
	/// Maps a radial cell index to its gradient origin. Indices outside 0 to 4 fall back to the
	/// index-0 value.
	/// </summary>
	static internal FillTypes.PatternType GetPatternType(int a_buttonId)
	{
		switch (a_buttonId)
		{
			case 0: return FillTypes.PatternType.FromBottomRight;
			case 1: return FillTypes.PatternType.FromBottomLeft;
			case 2: return FillTypes.PatternType.FromCenter;
			case 3: return FillTypes.PatternType.FromTopRight;
			case 4: return FillTypes.PatternType.FromTopLeft;
			default: return FillTypes.PatternType.FromBottomRight;
		}
	}

	/// <summary>
	/// Always stores the workbook, but changes other state only when the kind, color type or stops
	/// differ. A kind change rebuilds the cells, because their count and layout depend on it; any
	/// other change only drops cached bitmaps. Returns whether anything changed.
	/// </summary>
	internal bool UpdateData(IWorkbookCore a_workbook, GradientKind a_kind, FillTypes.GradientColorType a_colorType, List<FillTypes.GradientStop> a_stops)
	{
		this.Workbook = a_workbook;
		bool resetCells = (m_kind != a_kind);
		if (resetCells || m_colorType != a_colorType || !NativeWrapperHelpers.ListsEqual(m_stops, a_stops))
		{
			m_kind = a_kind;
			m_colorType = a_colorType;
			int stopCount = a_stops.Count;
			if (m_stops == null)
				m_stops = new List<FillTypes.GradientStop>();
			// The caller's list is copied element by element into the layout's own list. Adding or
			// removing stops in the caller's list later does not affect the layout.
			m_stops.Clear();
			m_stops.Capacity = stopCount;
			for (int i = 0; i < stopCount; i++)
				m_stops.Add(a_stops[i]);

			if (resetCells)
				DoUpdateCells();
			else
				DisposeImages();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Drops every cached bitmap, including CurrentCell's, so each one is rendered again from the
	/// new gradient at the next paint.
	/// </summary>
	void DisposeImages()
	{
		if (m_currentCell != null)
			m_currentCell.DisposeImage();

		if (this.Cells != null)
		{
			foreach (ShadingStyleCell cell in this.Cells)
				cell.DisposeImage();
		}
	}

	#endregion // Methods

	#region Private Data Members
	ShadingStyleCell m_currentCell;
	GradientKind m_kind;
	FillTypes.GradientColorType m_colorType;
	List<FillTypes.GradientStop> m_stops;
	IWorkbookCore m_workbook;
	#endregion // Private Data Members
}
#endregion // ShadingStyleLayout

#region PresetGradientControl
class PresetGradientControl : GridControlBase<PresetGradientCell>
{
	internal override GridLayoutBase<PresetGradientCell> CreateLayout()
	{
		return this.m_layout = new PresetGradientLayout(this);
	}

	internal void SetData(IWorkbookCore a_workbook)
	{
		GridLayout.UpdateData(a_workbook);
	}

	internal PresetGradientLayout GridLayout {get {return m_layout;}}

	internal PresetGradientCell SelectedCell {get {return Data;}}

	internal PresetGradientType PresetGradient
	{
		get
		{
			PresetGradientCell cell = SelectedCell;
			if (cell == null)
				return default(PresetGradientType);
			return cell.PresetGradient;
		}
		set {DoPropertyClick(data => data.PresetGradient == value);}
	}

	PresetGradientLayout m_layout;
}
#endregion // PresetGradientControl

#region PresetGradientCell
class PresetGradientCell : GridCellBase
{
	internal PresetGradientCell(PresetGradientLayout a_layout, int a_index) : base(a_index)
	{
		m_layout = a_layout;
	}

	/// <summary>
	/// The preset comes from the layout's fixed table by index, so an index outside 0 to 23 throws.
	/// </summary>
	internal PresetGradientType PresetGradient {get {return PresetGradientLayout.GetPresetGradient(Index);}}

	internal override string ToolTipText {get {return NativeWrapperHelpers.GetDisplayText(PresetGradient);}}

	internal WorkbookTheme Theme {get {return Workbook.Theme;}}
	internal IWorkbookCore Workbook {get {return m_layout.Workbook;}}

	internal override void Release()
	{
		DisposeImage();
		base.Release();
	}

	internal void DisposeImage()
	{
		if (m_image != null)
		{
			m_image.Dispose();
			m_image = null;
		}
	}

	internal void SetIndex(int a_index)
	{
		if (Index != a_index)
		{
			Index = a_index;
			DisposeImage();
		}
	}

	internal override void Paint(GridPainter a_painter, Graphics a_graphics, GridPaintInfo a_info, Rectangle a_bounds, bool a_selected, bool a_hot)
	{
		Image image = GetImage(a_graphics, a_bounds);
		if (image != null)
			a_graphics.DrawImage(image, a_bounds);
		PaintHighlight(a_graphics, a_bounds, a_selected, a_hot);
	}

	private Image GetImage(Graphics a_graphics, Rectangle a_bounds)
	{
		// Unlike shading cells, presets need no stops. A bitmap is rendered whenever none is
		// cached, using the same temporary-workbook steps.
		if (m_image == null)
		{
			IWorkbook workbook = Factory.GetWorkbook();
			IWorkbookCore workbookCore = workbook as IWorkbookCore;
			WorkbookTheme savedTheme = workbookCore.Theme;
			if (Theme != null)
				workbookCore.Theme = Theme;
			IWorksheet worksheet = workbook.Worksheets[0];
			double width = a_bounds.Width * 72d / 96d;
			double height = a_bounds.Height * 72d / 96d;
			IShape shape = worksheet.Shapes.AddShape(AutoShapeType.Rectangle, 0d, 0d, width, height);
			shape.Line.Visible = false;
			((IFillCore)shape.Fill).ApplyPresetGradient(PresetGradient);
			SpreadsheetGear.Drawing.Image drawingImage = new SpreadsheetGear.Drawing.Image(shape);
			drawingImage.IsShowTrialWatermark = false;
			m_image = drawingImage.GetBitmap();
			workbookCore.Theme = savedTheme;
			((IDisposable)workbook.WorkbookSet).Dispose();
		}
		return m_image;
	}

	PresetGradientLayout m_layout;
	Image m_image;
}
#endregion // PresetGradientCell

#region PresetGradientWrapper
class PresetGradientWrapper : GridWrapperBase<PresetGradientCell>
{
	internal override GridControlBase<PresetGradientCell> CreateGridControl()
	{
		return m_control = new PresetGradientControl();
	}

	internal void SetData(IWorkbookCore a_workbook)
	{
		GridControl.SetData(a_workbook);
	}

	internal PresetGradientControl GridControl {get {return m_control;}}

	/// <summary>
	/// Like the shading wrapper, this returns the re-indexed CurrentCell rather than the grid cell,
	/// or null when nothing is selected.
	/// </summary>
	internal override PresetGradientCell SelectedCell
	{
		get
		{
			PresetGradientCell selected = GridControl.SelectedCell;
			if (selected != null)
			{
				PresetGradientCell cell = GridControl.GridLayout.CurrentCell;
				cell.SetIndex(selected.Index);
				return cell;
			}
			return null;
		}
	}

	internal PresetGradientType PresetGradient
	{
		get {return GridControl.PresetGradient;}
		set {GridControl.PresetGradient = value;}
	}

	PresetGradientControl m_control;
}
#endregion // PresetGradientWrapper

#region PresetGradientLayout
class PresetGradientLayout : GridLayoutBase<PresetGradientCell>
{
	/// <summary>
	/// Six rows of 4 columns hold the 24 presets in s_presetGradients.
	/// </summary>
	const int c_rowCount = 6;
	const int c_columnCount = 4;

	internal PresetGradientLayout(GridLayoutBase<PresetGradientCell>.GalleryContext a_context) : base(a_context)
	{
	}

	internal PresetGradientCell CurrentCell {get {return m_currentCell;}}

	internal IWorkbookCore Workbook
	{
		get {return m_workbook;}
		set {m_workbook = value;}
	}

	internal override List<PresetGradientCell> CreateCells()
	{
		// 24 matches the number of entries in s_presetGradients, and also c_rowCount times
		// c_columnCount.
		int count = 24;
		m_currentCell = new PresetGradientCell(this, 0);
		List<PresetGradientCell> cells = new List<PresetGradientCell>(count);
		for (int i = 0; i < count; i++)
			cells.Add(new PresetGradientCell(this, i));
		return cells;
	}

	/// <summary>
	/// Uses the same row-by-row placement as the shading layout, with a fixed 4 columns and 6 rows.
	/// A cellSize of 24 and a margin of 2 give 100 by 148.
	/// </summary>
	internal override Size GetPreferredSize(GridPaintInfo a_info)
	{
		int margin = a_info.BorderMargin;
		int cellSize = a_info.CellSize;
		int x = margin;
		int y = margin;
		int column = 0;
		for (int i = 0; i < Count; i++)
		{
			Cells[i].SetBounds(new Rectangle(x, y, cellSize, cellSize));
			x += cellSize;
			column++;
			if (column >= c_columnCount)
			{
				column = 0;
				x = margin;
				y += cellSize;
			}
		}
		return new Size(cellSize * c_columnCount + margin * 2, cellSize * c_rowCount + margin * 2);
	}

	protected override void OnDispose()
	{
		if (m_currentCell != null)
			m_currentCell.Release();
		base.OnDispose();
	}

	/// <summary>
	/// Only the workbook changes, and with it the theme used for later renders; bitmaps already
	/// cached are kept.
	/// </summary>
	internal void UpdateData(IWorkbookCore a_workbook)
	{
		Workbook = a_workbook;
	}

	internal override int GetNextIndex(int a_index, bool a_vertical, bool a_forward)
	{
		return NativeWrapperHelpers.GetNeighborIndex(a_index, c_rowCount, c_columnCount, a_vertical, a_forward);
	}

	static internal PresetGradientType GetPresetGradient(int a_index)
	{
		return s_presetGradients[a_index];
	}

	/// <summary>
	/// The order sets each preset's cell index, and so its place in the grid, read row by row.
	/// </summary>
	static readonly PresetGradientType[] s_presetGradients = new PresetGradientType[]
	{
		PresetGradientType.EarlySunset,
		PresetGradientType.LateSunset,
		PresetGradientType.Nightfall,
		PresetGradientType.Daybreak,
		PresetGradientType.Horizon,
		PresetGradientType.Desert,
		PresetGradientType.Ocean,
		PresetGradientType.CalmWater,
		PresetGradientType.Fire,
		PresetGradientType.Fog,
		PresetGradientType.Moss,
		PresetGradientType.Peacock,
		PresetGradientType.Wheat,
		PresetGradientType.Parchment,
		PresetGradientType.Mahogany,
		PresetGradientType.Brass,
		PresetGradientType.Rainbow,
		PresetGradientType.RainbowII,
		PresetGradientType.Gold,
		PresetGradientType.GoldII,
		PresetGradientType.Chrome,
		PresetGradientType.ChromeII,
		PresetGradientType.Silver,
		PresetGradientType.Sapphire
	};

	PresetGradientCell m_currentCell;
	IWorkbookCore m_workbook;
}
#endregion // PresetGradientLayout
