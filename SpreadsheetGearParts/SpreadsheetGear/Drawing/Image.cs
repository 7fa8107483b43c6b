/*
 * Renders a worksheet range, a shape or a chart's shape into System.Drawing output, either onto a
 * caller's Graphics via Draw or into a new Bitmap via GetBitmap. Each public operation brackets
 * its work with Start and Finish, which build and then release the shared _graphicsCore and
 * _graphicsUI (and a 1x1 measuring bitmap when no Graphics is given). GetSizeImpl measures in
 * pixels. Draw requires the destination rectangle to be exactly that size and then hands it to
 * Paint. Paint picks a shape or range painter, may draw a centered watermark, and passes the
 * painter to AfterPaintAction. The IPaintBase members feed the range painter fixed or
 * window-derived settings.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using SpreadsheetGear.Charts;
using SpreadsheetGear.Printing;
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Drawing
{
	public sealed partial class Image : IPaintBase
	{
		private Bitmap _bitmap;
		/// <summary>
		/// Resolution given to the bitmaps created here. Shape sizes scale with the GraphicsUI DPI,
		/// so changing this changes a shape's pixel size.
		/// </summary>
		private float _dpi = 96;
		private ShapesImpl.ShapeImpl _shape;
		private GraphicsCoreImpl _graphicsCore;
		private GraphicsUI _graphicsUI;
		/// <summary>
		/// Called with the ShapePainter or RangePainter after painting and before the painter is
		/// released.
		/// </summary>
		internal Action<object> AfterPaintAction;

		public Brush BackgroundBrush { get; set; }

		public float Dpi
		{
			get
			{
				return _dpi;
			}
			set
			{
				_dpi = value;
			}
		}

		/// <summary>
		/// Every public constructor chains here: Init sets printing and watermark defaults and
		/// checks the license, then the background defaults to white.
		/// </summary>
		private Image()
		{
			this.Init();
			this.BackgroundBrush = Brushes.White;
		}

		/// <summary>
		/// Runs InitImageMetrics once, before the type is first used.
		/// </summary>
		static Image()
		{
			Image.InitImageMetrics();
		}

		public Bitmap GetBitmap()
		{
			return GetBitmap(PixelFormat.Format32bppArgb);
		}

		/// <summary>
		/// GetSize measures on a temporary bitmap at the same Dpi, so the rectangle passed to Draw
		/// matches what CheckSize expects. On any failure the half-built bitmap is disposed and the
		/// exception is rethrown.
		/// </summary>
		public Bitmap GetBitmap(PixelFormat pixelFormat)
		{
			var size = GetSize();
			int _size_width = size.Width;
			int _size_height = size.Height;
			Bitmap bitmap = null;
			try
			{
				bitmap = new Bitmap(_size_width, _size_height, pixelFormat);
				bitmap.SetResolution(Dpi, Dpi);
				using var systemGraphics = Graphics.FromImage(bitmap);
				Draw(systemGraphics, new Rectangle(0, 0, _size_width, _size_height));
				return bitmap;
			}
			catch
			{
				bitmap?.Dispose();
				throw;
			}
		}

		public Size GetSize()
		{
			return GetSize(null);
		}

		/// <summary>
		/// With a null graphics, Start measures on an internal 1x1 bitmap. Finish always runs, so
		/// the shared graphics state is cleared even if measuring throws.
		/// </summary>
		public Size GetSize(Graphics graphics)
		{
			this.Start(graphics);
			try
			{
				return DrawingConversions.ToSystem(this.GetSizeImpl());
			}
			finally
			{
				this.Finish();
			}
		}

		/// <summary>
		/// Must be paired with Finish, because it overwrites _graphicsCore and _graphicsUI without
		/// releasing earlier values. Zoom and DisplayFormulas come from the window info of the
		/// range's or shape's worksheet.
		/// </summary>
		private void Start(Graphics systemGraphics)
		{
			var worksheet = this.Worksheet;
			var info = this.WindowInfo;
			int zoom = info.Zoom;
			bool displayFormulas = info.DisplayFormulas;
			if (systemGraphics == null)
			{
				_bitmap = new Bitmap(1, 1);
				_bitmap.SetResolution(Dpi, Dpi);
				systemGraphics = Graphics.FromImage(_bitmap);
				var coreGraphics = DrawingConversions.ToGraphicsCore(systemGraphics, worksheet, displayFormulas, zoom);
				// Only a core built around the internal bitmap's graphics is owned and later
				// disposed; a caller's Graphics stays usable after Draw.
				this.IsDisposeCoreGraphics = true;
				_graphicsCore = coreGraphics;
			}
			else
			{
				var coreGraphics = DrawingConversions.ToGraphicsCore(systemGraphics, worksheet, displayFormulas, zoom);
				this.IsDisposeCoreGraphics = false;
				_graphicsCore = coreGraphics;
			}
			var graphicsUI = new DrawingGraphicsUI();
			graphicsUI.Init(systemGraphics, _graphicsCore, this.IsPrinting, false, false);
			_graphicsUI = graphicsUI;
		}

		/// <summary>
		/// FinishShared releases the UI and core graphics first, then the measuring bitmap they may
		/// draw on.
		/// </summary>
		private void Finish()
		{
			this.FinishShared();
			if (_bitmap != null)
			{
				_bitmap.Dispose();
				_bitmap = null;
			}
		}

		/// <summary>
		/// Returns null when the picture has no image data or decoding fails, because the catch
		/// swallows every exception.
		/// </summary>
		public static System.Drawing.Image GetImage(IPictureFormat pictureFormat)
		{
			var pictureFormatImpl = pictureFormat as ShapesImpl.ShapeImpl.PictureFormatImpl;
			pictureFormatImpl.QuickTransition();
			try
			{
				var stream = StreamHelper.ToNonClosingStream(pictureFormatImpl.GetImageData());
				if (stream != null)
				{
					return System.Drawing.Image.FromStream(stream);
				}
			}
			catch
			{
			}
			return null;
		}

		internal static System.Drawing.Image GetImage(IGraphic graphic)
		{
			var graphicImpl = graphic as ShapesImpl.ShapeImpl.GraphicImpl;
			graphicImpl.QuickTransition();
			try
			{
				var stream = StreamHelper.ToNonClosingStream(graphicImpl.GetImageData());
				if (stream != null)
				{
					return System.Drawing.Image.FromStream(stream);
				}
			}
			catch
			{
			}
			return null;
		}

		public static void InitImageMetrics()
		{
			ImageMetrics.InitImageMetrics();
		}

		/// <summary>
		/// The range must lie on a single worksheet, since Worksheet, sizing and painting all read
		/// one sheet.
		/// </summary>
		public Image(IRange range) : this()
		{
			_range = ArgumentChecks.CheckNotNull(range, "range");
			_range.CheckSingleWorksheet();
		}

		public Image(IShape shape) : this()
		{
			this._shape = ArgumentChecks.CheckNotNull(shape, "shape");
		}

		/// <summary>
		/// A chart is drawn through the shape that contains it, so it takes the shape path
		/// everywhere.
		/// </summary>
		public Image(IChart chart) : this()
		{
			var chartImpl = ArgumentChecks.CheckNotNull(chart, "chart");
			this._shape = chartImpl.GetShape();
		}

		internal bool IsPrinting { get; set; }

		internal bool IsShowTrialWatermark { get; set; }

		private bool IsDisposeCoreGraphics { get; set; }

		private bool HasBackGroundBrush
		{ 
			get
			{
				return this.BackgroundBrush != null;
			}
		}

		private GraphicsCoreImpl GraphicsCore 
		{ 
			get
			{
				return this._graphicsCore;
			}
		}

		private GraphicsUI GraphicsUI
		{
			get
			{
				return this._graphicsUI;
			}
		}

		private WorksheetImpl.RangeImpl Range
		{ 
			get
			{
				return this._range;
			}
		}

		private ShapesImpl.ShapeImpl Shape
		{ 
			get
			{
				return this._shape;
			}
		}

		private WorksheetImpl.WindowInfo WindowInfo
		{ 
			get
			{
				return this.Worksheet.GetWindowInfo();
			}
		}

		private WorkbookImpl Workbook
		{ 
			get
			{
				return this.Worksheet.GetWorkbook();
			}
		}
		
		private WorkbookSetImpl WorkbookSet
		{ 
			get
			{
				return this.Worksheet.GetWorkbookSet();
			}
		}

		/// <summary>
		/// Range takes precedence; otherwise the shape supplies the sheet. Each constructor sets
		/// one of the two.
		/// </summary>
		private WorksheetImpl Worksheet
		{
			get
			{
				if (this.Range == null)
				{
					return this.Shape.GetWorksheet();
				}
				else
				{
					return this.Range.GetWorksheet();
				}
			}
		}

		private void CheckLock()
		{
			this.WorkbookSet.CheckLock();
		}

		/// <summary>
		/// Compares against a fresh measurement; a rectangle even one pixel off throws.
		/// </summary>
		private void CheckSize(RectangleCore destRect)
		{
			var sizeCore = this.GetSizeImpl();
			if (sizeCore.Width != destRect.Width || sizeCore.Height != destRect.Height)
			{
				throw new ArgumentOutOfRangeException("Width and Height of destRect must match size returned by Image.GetSize()");
			}
		}

		/// <summary>
		/// Order matters: lock and readiness checks come before Start, so a failure there leaves no
		/// graphics state to release.
		/// </summary>
		public void Draw(Graphics graphics, Rectangle destRect)
		{
			this.CheckLock();
			this.WorkbookSet.EnsureReady();
			this.Start(graphics);
			try
			{
				var destRectCore = DrawingConversions.ToGeometryStructsRectangle(destRect);
				CheckSize(destRectCore);
				if (this.HasBackGroundBrush)
				{
					graphics.FillRectangle(this.BackgroundBrush, destRect);
				}
				this.Paint(destRectCore);
			}
			finally
			{
				this.Finish();
			}
		}

		private void FinishShared()
		{
			if (_graphicsUI != null)
			{
				this.GraphicsUI.Dispose();
				_graphicsUI = null;
			}
			if (_graphicsCore != null)
			{
				if (this.IsDisposeCoreGraphics)
				{
					this.GraphicsCore.Dispose();
				}
				_graphicsCore = null;
			}
		}

		/// <summary>
		/// Always reads this instance's Shape, using the chart area's line for charts. An invisible
		/// line still yields 1. For example, a visible 0.75 pt line at 96 DPI converts to 1 pixel,
		/// and any result below 1 is raised to 1.
		/// </summary>
		private int GetLineWidth(IShape shape)
		{
			int lineWidth = 1;
			ILineFormat line;
			if (Shape.HasChart)
			{
				line = Shape.Chart.ChartArea.Format.Line;
			}
			else
			{
				line = Shape.Line;
			}
			if (line.Visible)
			{
				double weight = line.Weight;
				lineWidth = this.GraphicsCore.PointsToPixels(weight);
				lineWidth = Math.Max(lineWidth, 1);
			}
			return lineWidth;
		}

		/// <summary>
		/// For shapes, the points are converted to pixels and scaled by zoom, and the outline width
		/// is added. A 144 pt wide shape at 96 DPI and 100% zoom gives 144*96/72=192, plus 1 for a
		/// 1-pixel line, which is 193. For ranges, the worksheet sums the column widths and row
		/// heights from first to last index, plus one pixel.
		/// </summary>
		private SizeCore GetSizeImpl()
		{
			int widthImpl;
			int heightImpl;
			if (Shape != null)
			{
				double zoomPct = WindowInfo.Zoom / 100.0;
				widthImpl = (int)Math.Round(Shape.GetDisplayWidth() * (this.GraphicsUI.GetDpiX() / 72.0) * zoomPct);
				heightImpl = (int)Math.Round(Shape.GetDisplayHeight() * (this.GraphicsUI.GetDpiY() / 72.0) * zoomPct);
				int lineWidth = GetLineWidth(Shape);
				widthImpl += lineWidth;
				heightImpl += lineWidth;
			}
			else
			{
				widthImpl = Worksheet.GetWidthImpl(GraphicsCore, Range.Column, Range.Column + Range.ColumnCount - 1) + 1;
				heightImpl = Worksheet.GetHeightImpl(GraphicsCore, Range.Row, Range.Row + Range.RowCount - 1) + 1;
			}
			return new SizeCore(widthImpl, heightImpl);
		}

		private void Init()
		{
			// IsPrinting starts true, so the selection is not painted unless internal code clears
			// it.
			this.IsPrinting = true;
			this.IsShowTrialWatermark = true;
			WorkbookSetImpl.CheckLicense(typeof(Image), LicensedComponent.Drawing);
		}

		/// <summary>
		/// The out parameter lets the finally block release whichever painter was created, even if
		/// painting throws after creation.
		/// </summary>
		private void Paint(RectangleCore destRect)
		{
			Action disposeAction = null;
			try
			{
				Paint(destRect, out disposeAction);
			}
			finally
			{
				disposeAction?.Invoke();
			}
		}

		private void Paint(RectangleCore destRect, out Action disposeAction)
		{
			if (this.Shape != null)
			{
				var shapePainter = new ShapePainter(this.Shape);
				disposeAction = () => shapePainter.Release();
				// The outline width added in GetSizeImpl is taken back out. With a 2-pixel line,
				// oddPixel is 0 and the shape bounds shift by -1,-1 at the full size. With a
				// 1-pixel line, oddPixel is 1 and halfLineWidth is 0, so the bounds shrink by one
				// pixel with no shift.
				var bounds = new RectangleCore(0, 0, destRect.Width, destRect.Height);
				var shapeBounds = bounds;
				int lineWidth = GetLineWidth(this.Shape);
				int oddPixel = lineWidth % 2;
				int halfLineWidth = lineWidth / 2;
				shapeBounds.Width = shapeBounds.Width - oddPixel;
				shapeBounds.Height = shapeBounds.Height - oddPixel;
				shapeBounds.Offset(-halfLineWidth, -halfLineWidth);
				// The painters work from origin 0,0. The translation is undone afterward so later
				// drawing on the same GraphicsUI is not offset.
				this.GraphicsUI.TranslateTransform(destRect.X, destRect.Y);
				shapePainter.Paint(this.GraphicsUI, bounds, shapeBounds);
				this.GraphicsUI.TranslateTransform(-destRect.X, -destRect.Y);
				AfterPaintAction?.Invoke(shapePainter);
			}
			else
			{
				var rangePainter = new RangePainter(this);
				disposeAction = () => rangePainter.Release(this.GraphicsUI);
				// The layout must be calculated before cells are painted.
				rangePainter.Initialize(destRect, 0, 0, 0, 0);
				rangePainter.GetLayout().Calculate();
				rangePainter.GetPaintOptions().SetLayers(CellLayers.All, GridLayers.All, ContentLayers.All);
				this.GraphicsUI.TranslateTransform(destRect.X, destRect.Y);
				// PaintTasks.Wait blocks until painting finishes, so the transform is not reset
				// while drawing is still in progress.
				PaintTasks.Wait(rangePainter.PaintCells(null, this.GraphicsUI));
				if (!this.IsPrinting)
				{
					PaintTasks.Wait(rangePainter.PaintSelection(null, this.GraphicsUI));
				}
				this.GraphicsUI.TranslateTransform(-destRect.X, -destRect.Y);
				AfterPaintAction?.Invoke(rangePainter);
			}
			if (this.IsShowTrialWatermark && this.WorkbookSet.IsTrial)
			{
				var watermark = new TextElement.Label();
				var measureContext = new TextMeasureContext();
				ITextFormat watermarkFormat = watermark;
				ITextBounds watermarkBounds = watermark;
				watermarkFormat.SetColor(SpreadsheetGear.Color.FromArgb(0x7F7F7F7F));
				watermarkFormat.SetFontName("Arial");
				watermarkFormat.SetFontSize(10.0);
				watermarkFormat.SetBold(true);
				watermarkFormat.SetText("SpreadsheetGear\r\nEvaluation");
				// Searches font sizes one point at a time, starting at 10. Each step enlarges the
				// text while it is under 87.5% of the width and height, and shrinks it when it
				// exceeds that. The search stops on the first overflow that follows a growth step,
				// or when the size reaches 72 or 4. For example, if 10 through 19 fit and 20
				// overflows, the loop ends at 20.
				double previousFontSize = watermarkFormat.GetFontSize();
				while (true)
				{
					double currentFontSize = watermarkFormat.GetFontSize();
					watermarkBounds.SetBounds(destRect);
					watermark.Measure(this.GraphicsUI, measureContext);
					int textWidth = watermarkBounds.GetWidth();
					int textHeight = watermarkBounds.GetHeight();
					if (textWidth >= destRect.Width * 0.875 || textHeight > destRect.Height * 0.875)
					{
						if (watermarkFormat.GetFontSize() > previousFontSize)
						{
							break;
						}
						watermarkFormat.SetFontSize(watermarkFormat.GetFontSize() - 1.0);
					}
					else
					{
						watermarkFormat.SetFontSize(watermarkFormat.GetFontSize() + 1.0);
					}
					if (watermarkFormat.GetFontSize() >= 72.0 || watermarkFormat.GetFontSize() <= 4.0)
					{
						break;
					}
					previousFontSize = currentFontSize;
				}
				// The text is measured again at the chosen size, then centered using integer
				// halves of the leftover space.
				watermarkBounds.SetBounds(destRect);
				watermark.Measure(this.GraphicsUI, measureContext);
				watermarkBounds.SetLeft((destRect.Width - watermarkBounds.GetWidth()) / 2);
				watermarkBounds.SetTop((destRect.Height - watermarkBounds.GetHeight()) / 2);
				watermark.Draw(this.GraphicsUI, measureContext);
			}
		}

		RectangleCore IPaintBase.Finish(RectangleCore rect, ClipType clipType)
		{
			return rect;
		}

		GraphicsCoreImpl IPaintBase.GetGraphicsCore()
		{
			return GraphicsCore;
		}

		void IPaintBase.Init()
		{
		}

		bool IPaintBase.DisplayFormulas
		{
			get
			{
				return this.WindowInfo.DisplayFormulas;
			}
		}

		bool IPaintBase.DisplayZeros
		{
			get
			{
				return this.WindowInfo.DisplayZeros;
			}
		}

		/// <summary>
		/// The setter is ignored; the range's first column is always reported.
		/// </summary>
		int IPaintBase.Col
		{
			get
			{
				return this.Range.Column;
			}
			set
			{
			}
		}

		int IPaintBase.Row
		{
			get
			{
				return this.Range.Row;
			}
			set
			{
			}
		}

		/// <summary>
		/// Always reports printing to the painter, whatever the IsPrinting property holds.
		/// </summary>
		bool IPaintBase.IsPrinting
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The last column is inclusive. A range starting at column 2 with 3 columns gives 4.
		/// </summary>
		int IPaintBase.Col2
		{
			get
			{
				return this.Range.Column + this.Range.ColumnCount - 1;
			}
		}

		int IPaintBase.Row2
		{
			get
			{
				return this.Range.Row + this.Range.RowCount - 1;
			}
		}

		/// <summary>
		/// The active cell is reported as the range's top-left cell.
		/// </summary>
		int IPaintBase.ActiveCell_ColumnIndex
		{
			get
			{
				return this.Range.Column;
			}
		}

		int IPaintBase.ActiveCell_RowIndex
		{
			get
			{
				return this.Range.Row;
			}
		}

		ColorizeObject IPaintBase.CalcStatusRectColorization
		{
			get
			{
				return ColorizeObject.Formula;
			}
		}

		IncompleteCopyInfo IPaintBase.IncompleteCopyInfo
		{
			get
			{
				return null;
			}
		}

		WorkbookImpl.EvalInfo IPaintBase.EvalInfo
		{
			get
			{
				return null;
			}
		}

		int IPaintBase.GetHeightImpl(bool useViewTransform)
		{
			return 0;
		}

		int IPaintBase.GetWidthImpl(bool useViewTransform)
		{
			return 0;
		}

		int IPaintBase.FirstOutlineLevelOffset
		{
			get
			{
				return 0;
			}
		}

		int IPaintBase.MinPrintOutlineLevelOffset
		{
			get
			{
				return 0;
			}
		}

		void IPaintBase.ReinitPrintCoordinates()
		{
		}

		void IPaintBase.UseNewPrintLayout_ZoomPct()
		{
		}

		IWorksheet IPaintBase.Worksheet => this.Worksheet;

		IWorksheetWindowInfo IPaintBase.WindowInfo => this.WindowInfo;

		int IPaintBase.WindowInfoZoom
		{
			get
			{
				return this.WindowInfo.Zoom;
			}
		}

		void IPaintBase.SetCalcStatusValueBrush(object ctrl)
		{
		}

		void IPaintBase.SetCalcStatusActionBrush(object ctrl)
		{
		}

		ShapeHandle IPaintBase.GetChartSeriesHandleShape(ShapeLayer.ShapesPainter shapesPainter, IShape shape)
		{
			return null;
		}

		ShapeHandle IPaintBase.GetSDDShapeHandle(ShapeLayer.ShapesPainter shapesPainter, IShape shape)
		{
			return null;
		}

		bool IPaintBase.IsFormulaShape(IShape shape)
		{
			return false;
		}

		void IPaintBase.Calculate_GetRectCore(ref RectangleDoubleCore rcrc, PaintCalculator.RectangleCalcType rectType)
		{
		}

		/// <summary>
		/// Gridline color, color index and visibility all come from the worksheet's window info.
		/// </summary>
		void IPaintBase.Calculate_WindowInfo(out SpreadsheetGear.Color color, out int colorIndex, out bool display)
		{
			IWorksheetWindowInfo windowInfo = this.WindowInfo;
			color = windowInfo.GridlineColor;
			colorIndex = windowInfo.GridlineColorIndex;
			display = windowInfo.DisplayGridlines;
		}
	}
}
