/*
 * Manages one pane of a worksheet view. It holds the pane's cells layer, shapes layer and filler
 * elements, plus its bounds and its index among the owner's panes, and from that index and the
 * owner's split and freeze state it works out which side it is on and which rows and columns it
 * may show. Scrolling keeps a fractional pixel offset per side in the window info: ScrollAsync
 * adds deltas to it and walks the layout's columns and rows to turn whole items into scroll-bar
 * positions, and ScrollDeltaX/Y damp what is left over. RenderAsync moves the surface to the pane
 * origin from GetPaneX/GetPaneY and draws the requested layer, but only after SetBounds has set
 * the changed flag. Measuring, arranging and scrolling hold the owner's view lock and release it
 * in finally blocks. The nested PaneList picks panes by role, hit test, cell or side, and searches
 * shape views starting with the focus pane.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Windows.Shapes.Sheet
{
    // This class manages one of the worksheet view panes.  There are up to four of these, depending upon whether the worksheet
    // is split or frozen by rows and/or columns.
    internal abstract class WorksheetPane : ElementBase.Composite, IWorksheetPane
    {
        // This is the owning WorksheetPanes.
        WorksheetPanes panes;

        // The cells of this pane.
        CellsLayer cells;

        // The shapes of this pane.
        ShapesLayer shapes;

        // Fills the part of the pane that lies outside of the worksheet content.
        FillerElement.List fillers;

        // The bounds of this pane.
        PaneRect bounds;

        // This is the pane index.  0 for the top/left pane.
        int index;

        // Set to true once the bounds were set.  The pane only renders its layers while this is true.
        bool changed;

        // Factors applied to the scroll offsets by SnapScrollAsync.
        double xDelta;
        double yDelta;

        // Zooming.
        int zoomDown = 0;
        /// <summary>
        /// zoomDown is the zoom at which the current zoom gesture started, with 0 meaning no
        /// gesture is under way; zoomScaledDelta is the product of every zoom factor passed to
        /// ScrollAsync since then. EndZoom clears zoomDown, so the next zoom starts again from
        /// WindowInfo.Zoom.
        /// </summary>
        double zoomScaledDelta;

        /// <summary>
        /// Derived panes supply the shape drag and edit handlers; the IWorksheetPane explicit
        /// implementations below only forward to these two methods.
        /// </summary>
        internal abstract ShapeHandler CreateShapeDragHandler(ShapeView.Collection shapeViews, IShape shape);
        internal abstract ShapeHandler CreateShapeEditHandler(ShapeView.Collection shapeViews, IShape shape);

        #region Implementataion

        #region WindowInfoImpl

        /// <summary>
        /// Casts the owner's window info to the concrete type; the cast throws InvalidCastException
        /// if the owner holds another IWorksheetWindowInfo implementation.
        /// </summary>
        internal WindowInfoImpl WindowInfoImpl { get { return (WindowInfoImpl)WindowInfo; } }

        #endregion

        #region double xScrollIndex { get; set; }

        /// <summary>
        /// Raw horizontal pixel offset within the current scroll column, kept in the window info
        /// and keyed by IsRightPane, so both left panes pass one key and both right panes pass the
        /// other.
        /// </summary>
        private double xScrollIndex { get { return WindowInfoImpl.GetScrollOffsetX(IsRightPane); } set { WindowInfoImpl.SetScrollOffsetX(IsRightPane, value); } }

        #endregion

        #region double yScrollIndex { get; set; }

        /// <summary>
        /// Raw vertical pixel offset within the current scroll row, keyed by IsBottomPane in the
        /// same way as the horizontal offset.
        /// </summary>
        private double yScrollIndex { get { return WindowInfoImpl.GetScrollOffsetY(IsBottomPane); } set { WindowInfoImpl.SetScrollOffsetY(IsBottomPane, value); } }

        #endregion

        /// <summary>
        /// Damps a positive offset logarithmically against the pane size: the offset is capped at
        /// pixels, divided by pixels, and log base 512 of (ratio + 1) is scaled back by pixels.
        /// Example: actualPixels 250 and pixels 500 give log512(1.5) ≈ 0.065, times 500 ≈ 32.5,
        /// which Math.Round (banker's rounding by default) makes 32.
        /// </summary>
        private static int ComputeScroll(double actualPixels, int pixels)
        {
            int value = 0;
            // A zero or negative pane size yields 0, which also keeps the division below from
            // running with a zero divisor.
            if (pixels > 0)
            {
                // Capping the ratio at 1 limits the result to log512(2) = 1/9 of pixels; with
                // pixels 500 that is 55.6, rounded to 56.
                if (actualPixels > pixels)
                    actualPixels = pixels;
                value = (int)Math.Round(Math.Log((actualPixels / pixels) + 1, 512) * pixels);
            }
            return value;
        }

        internal int ScrollDeltaX
        {
            // Zero or negative raw offsets pass through rounded (−12.6 gives −13), while positive
            // ones are damped by ComputeScroll against the pane's right edge, so they shift the
            // drawing only a little.
            get { return xScrollIndex <= 0 ? (int)Math.Round(xScrollIndex) : ComputeScroll(xScrollIndex, PaneRight); }
        }

        internal int ScrollDeltaY
        {
            // Vertical counterpart of ScrollDeltaX, damped against the pane's bottom edge.
            get { return yScrollIndex <= 0 ? (int)Math.Round(yScrollIndex) : ComputeScroll(yScrollIndex, PaneBottom); }
        }

        #endregion

        /// <summary>
        /// Creates the cell and shape layers bound to this pane. Index and bounds stay at their
        /// defaults and changed stays false until SetBounds runs, so RenderAsync draws no layers
        /// before then.
        /// </summary>
        internal WorksheetPane(WorksheetPanes panes)
        {
            this.panes = panes;
            this.cells = new CellsLayer(this);
            this.shapes = new ShapesLayer(this);
            this.fillers = new FillerElement.List();
        }

        #region PUBLIC MEMBERS

        #region Bounds

        internal PaneRect Bounds { get { return bounds; } }

        internal int PaneLeft { get { return bounds.Left; } }
        internal int PaneTop { get { return bounds.Top; } }
        internal int PaneRight { get { return bounds.Right; } }
        internal int PaneBottom { get { return bounds.Bottom; } }
        internal int PaneHeight { get { return bounds.Height; } }
        internal int PaneWidth { get { return bounds.Width; } }

        #endregion

        #region Frozen panes

        internal ShapeSelection ShapeSelection { get { return Shapes.Selection; } }

        /// <summary>
        /// With frozen columns only the right pane scrolls horizontally; without frozen columns
        /// every pane can.
        /// </summary>
        internal bool CanScrollColumns { get { return !ColumnsFrozen || IsRightPane; } }
        /// <summary>
        /// With frozen rows only the bottom pane scrolls vertically; without frozen rows every pane
        /// can.
        /// </summary>
        internal bool CanScrollRows { get { return !RowsFrozen || IsBottomPane; } }

        internal bool PanesFrozen { get { return Panes.IsFrozen; } }
        internal bool ColumnsFrozen { get { return Panes.HasFrozenColumns; } }
        internal bool RowsFrozen { get { return Panes.HasFrozenRows; } }

        internal int FrozenColumn { get { return Panes.FrozenColumn; } }
        internal int FrozenRow { get { return Panes.FrozenRow; } }

        #endregion

        #region Cells

        internal CellContent CellContent { get { return Cells.Content; } }

        internal LayoutState LayoutState { get { return Cells.LayoutState; } }

        internal CellBorderInfo BorderInfo { get { return Cells.BorderInfo; } }

        #endregion

        #region Mode

        /// <summary>
        /// Mode is fixed to ViewMode.Scroll here, so derived panes can change scroll-mode behaviour
        /// only by overriding this property.
        /// </summary>
        internal virtual bool IsScrollMode { get { return Mode == ViewMode.Scroll; } }

        private ViewMode Mode { get { return ViewMode.Scroll; } }

        #endregion

        #region Side

        internal bool IsLeftPane { get { return !IsRightPane; } }
        internal bool IsTopPane { get { return !IsBottomPane; } }

        internal bool HasColumnSplit { get { return Panes.HasColumnSplit; } }
        /// <summary>
        /// Panes are indexed 0 top-left, 1 top-right, 2 bottom-left and 3 bottom-right when both
        /// splits exist. With only a column split, index 1 is the right pane; with no column split,
        /// no pane is a right pane.
        /// </summary>
        internal bool IsRightPane { get { return HasColumnSplit && (Index == 1 || Index == 3); } }

        internal bool HasRowSplit { get { return Panes.HasRowSplit; } }
        /// <summary>
        /// With only a row split, index 1 is the bottom pane; with both splits, indexes 2 and 3
        /// are; with no row split, no pane counts as bottom.
        /// </summary>
        internal bool IsBottomPane
        {
            get
            {
                if (HasRowSplit)
                {
                    if (!HasColumnSplit)
                        return Index == 1;
                    return Index > 1;
                }
                return false;
            }
        }

        /// <summary>
        /// leading selects top or left and vertical selects the row axis: (true, false) asks
        /// IsLeftPane and (false, true) asks IsBottomPane.
        /// </summary>
        internal bool IsOnSide(bool leading, bool vertical)
        {
            if (leading)
                return vertical ? IsTopPane : IsLeftPane;
            return vertical ? IsBottomPane : IsRightPane;
        }

        #endregion

        #region Visible columns and rows

        /// <summary>
        /// When columns are frozen, the left pane stops at the frozen column. Example: FrozenColumn
        /// 3 with a visible range ending at 20 gives the left pane a last column of 3 and the right
        /// pane 20.
        /// </summary>
        internal int LastColumn
        {
            get
            {
                int column = VisibleRange.LastColumn;
                if (ColumnsFrozen && IsLeftPane)
                    column = Math.Min(column, FrozenColumn);
                return column;
            }
        }

        internal int LastColumnRight { get { return Panes.GetColumnRight(LastColumn); } }

        /// <summary>
        /// Mirrors LastColumn for rows: the top pane of a frozen view ends at FrozenRow.
        /// </summary>
        internal int LastRow
        {
            get
            {
                int row = VisibleRange.LastRow;
                if (RowsFrozen && IsTopPane)
                    row = Math.Min(row, FrozenRow);
                return row;
            }
        }

        internal int LastRowBottom { get { return Panes.GetRowBottom(LastRow); } }

        /// <summary>
        /// With frozen columns, the right pane starts after the frozen column (FrozenColumn 3 gives
        /// at least 4), and the left pane starts no earlier than its window pane's scroll column.
        /// </summary>
        internal int FirstColumn
        {
            get
            {
                int column = VisibleRange.FirstColumn;
                if (ColumnsFrozen)
                {
                    if (IsRightPane)
                        column = Math.Max(column, FrozenColumn + 1);
                    else
                        column = Math.Max(column, WindowPane.ScrollColumn);
                }
                return column;
            }
        }

        internal int FirstColumnLeft { get { return Panes.GetColumnLeft(FirstColumn); } }

        /// <summary>
        /// Mirrors FirstColumn for rows, using FrozenRow + 1 for the bottom pane and the window
        /// pane's scroll row for the top pane.
        /// </summary>
        internal int FirstRow
        {
            get
            {
                int row = VisibleRange.FirstRow;
                if (RowsFrozen)
                {
                    if (IsBottomPane)
                        row = Math.Max(row, FrozenRow + 1);
                    else
                        row = Math.Max(row, WindowPane.ScrollRow);
                }
                return row;
            }
        }

        internal int FirstRowTop { get { return Panes.GetRowTop(FirstRow); } }

        #endregion

        #region Changed

        /// <summary>
        /// Set by SetBounds and by PaneList.SetChanged; RenderAsync draws the cell and shape layers
        /// only while this is true.
        /// </summary>
        internal bool Changed { get { return changed; } set { changed = value; } }

        #endregion

        #region WindowPane

        /// <summary>
        /// Per-pane window settings, such as the scroll column and row, looked up by this pane's
        /// index.
        /// </summary>
        internal WindowInfoImpl.PaneInfo WindowPane { get { return WindowInfoImpl.GetPaneInfo(index); } }

        #endregion

        #region Index

        // This is the pane's index - starting at zero for the pane on the top or left.
        internal int Index { get { return index; } }

        #endregion

        #region Cells, Layout, Shapes, ShapeViews

        internal CellsLayer Cells { get { return cells; } }

        internal PaneLayout Layout { get { return Cells.Layout; } }

        internal ShapesLayer Shapes { get { return shapes; } }

        internal ShapeView.Collection ShapeViews { get { return Cells.ShapeViews; } }

        #endregion

        #region Kind

        internal override ElementKind Kind { get { return ElementKind.WorksheetPane; } }

        #endregion

        #region Host, VisibleRange, Panes, WindowInfo

        /// <summary>
        /// Host, visible range, lock and origin all come through the owner cast to IPaneHost.
        /// </summary>
        internal IViewHost Host { get { return ((IPaneHost)Panes).View; } }

        internal CellRange VisibleRange { get { return ((IPaneHost)Panes).VisibleRange; } }

        internal WorksheetPanes Panes { get { return panes; } }

        internal IWorksheetWindowInfo WindowInfo { get { return Panes.WindowInfo; } }

        #endregion

        #endregion

        #region Invalidation

        /// <summary>
        /// Widens an invalid range when the cell's content can spill beyond it. Vertical overflow
        /// or a merge extends it to every visible row, and horizontal overflow or a merge to every
        /// visible column; the non-short-circuit | is harmless because all three flags are already
        /// computed.
        /// </summary>
        internal void AddInvalidRange(DrawContext context, ref InvalidRange range, int row, int column)
        {
            bool horizontal, vertical, merged;
            GetOverflow(context, row, column, out horizontal, out vertical, out merged);
            if (merged | vertical)
            {
                range.SetFirstRow(VisibleRange.FirstRow);
                range.SetLastRow(VisibleRange.LastRow);
            }
            if (merged | horizontal)
            {
                range.SetFirstColumn(VisibleRange.FirstColumn);
                range.SetLastColumn(VisibleRange.LastColumn);
            }
        }

        /// <summary>
        /// Asks CellOverflow, with this pane's cell content, whether the cell's text overflows
        /// sideways or downward and whether the cell is part of a merged area.
        /// </summary>
        internal void GetOverflow(DrawContext context, int row, int column, out bool horizontal, out bool vertical, out bool merged)
        {
            horizontal = CellOverflow.Horizontal(CellContent, context, row, column, false);
            vertical = CellOverflow.Vertical(CellContent, context, row, column, false);
            merged = CellOverflow.Merged(CellContent, row, column);
        }

        /// <summary>
        /// Reads the border and fill flags for one cell from the cells layer's border info.
        /// </summary>
        internal void GetCellBorders(int row, int column, out bool hasLeftBorder, out bool hasRightBorder, out bool hasTopBorder, out bool hasBottomBorder, out bool hasFill)
        {
            hasLeftBorder = BorderInfo.HasLeftBorder(row, column);
            hasRightBorder = BorderInfo.HasRightBorder(row, column);
            hasTopBorder = BorderInfo.HasTopBorder(row, column);
            hasBottomBorder = BorderInfo.HasBottomBorder(row, column);
            hasFill = BorderInfo.HasFill(row, column);
        }

        #endregion

        #region Layout

        /// <summary>
        /// Measures only when LayoutState reports it is needed; the lock is released in finally
        /// even if Measure throws, and the current Layout is returned either way.
        /// </summary>
        internal PaneLayout EnsureMeasured()
        {
            if (LayoutState.NeedsMeasure)
            {
                ViewLock viewLock = AcquireLock();
                try
                {
                    Layout.Measure(viewLock);
                }
                finally
                {
                    ReleaseLock();
                }
            }
            return Layout;
        }

        /// <summary>
        /// Same pattern as EnsureMeasured, for the arrange step.
        /// </summary>
        internal PaneLayout EnsureArranged()
        {
            if (LayoutState.NeedsArrange)
            {
                ViewLock viewLock = AcquireLock();
                try
                {
                    Layout.Arrange(viewLock);
                }
                finally
                {
                    ReleaseLock();
                }
            }
            return Layout;
        }

        /// <summary>
        /// Starts at the origin and covers the pane's right and bottom edges, growing to the
        /// layout's desired size in SizeToContent mode.
        /// </summary>
        internal PaneRect Extent
        {
            get
            {
                int right = PaneRight;
                int bottom = PaneBottom;
                if (Mode == ViewMode.SizeToContent)
                {
                    PaneLayout layout = Layout;
                    if (layout.DesiredWidth > right)
                        right = layout.DesiredWidth;
                    if (layout.DesiredHeight > bottom)
                        bottom = layout.DesiredHeight;
                }
                return new PaneRect(0, 0, right, bottom);
            }
        }

        #endregion

        #region Notification

        /// <summary>
        /// Empty notification hooks that derived panes may override; the IWorksheetPane members
        /// forward to them.
        /// </summary>
        internal virtual void KeystrokeReceived(object arguments)
        {
        }

        internal virtual void WindowInfoChanged(object arguments)
        {
        }

        #endregion

        #region Surface

        /// <summary>
        /// Attaches the pane first and then, inside a draw bracket, its cells, shapes, shape views
        /// and their overlay, so each layer is on the surface before anything is rendered into it.
        /// </summary>
        internal void AttachSurface(RenderSurface surface)
        {
            Attach(surface);
            BeginDraw(surface, false);
            Cells.Attach(surface);
            Shapes.Attach(surface);
            ((ElementBase.Composite)ShapeViews).Attach(surface);
            ((ElementBase.Composite)ShapeViews.Overlay).Attach(surface);
            EndDraw(surface, false);
        }

        internal void Reset()
        {
            Cells.Reset();
        }

        /// <summary>
        /// The base version detaches only the cells layer; PaneList.DetachAll calls it with a null
        /// surface.
        /// </summary>
        internal virtual void DetachSurface(RenderSurface surface)
        {
            Cells.Detach(surface);
        }

        /// <summary>
        /// Each AcquireLock is paired with a ReleaseLock on the owner; the callers in this class
        /// make that pairing in try/finally blocks.
        /// </summary>
        internal ViewLock AcquireLock()
        {
            return ((IPaneHost)Panes).AcquireLock();
        }

        internal void ReleaseLock()
        {
            ((IPaneHost)Panes).ReleaseLock();
        }

        /// <summary>
        /// Detaches the layers inside a draw bracket before the base class removes the pane itself.
        /// </summary>
        internal override void RemoveFromSurface(RenderSurface surface, RemoveMode mode)
        {
            BeginDraw(surface, false);
            DetachSurface(surface);
            EndDraw(surface, false);
            base.RemoveFromSurface(surface, mode);
        }

        #endregion

        #region Hit testing

        /// <summary>
        /// x and y are pane coordinates; they are converted to view coordinates for the bounds
        /// test. contentOnly narrows a hit to the laid-out content size, and shapes are tested only
        /// when the cell area missed.
        /// </summary>
        internal bool HitTest(int x, int y, bool contentOnly, bool includeShapes)
        {
            bool hit = bounds.Contains(Cells.ToViewX(x), Cells.ToViewY(y));
            if (hit && contentOnly)
                hit = x < Layout.ContentWidth && y < Layout.ContentHeight;
            if (!hit && includeShapes)
                hit = Shapes.HitTester.HitTest(x, y, Panes.DrawContext);
            return hit;
        }

        /// <summary>
        /// When only one pane is visible it holds every role. Pointer and Focus compare tracker
        /// indexes with Index, and any other role checks by reference whether the window info's
        /// active pane is this pane's window pane.
        /// </summary>
        internal bool HasRole(PaneRole role)
        {
            if (Panes.VisiblePanes.Count == 1)
                return true;
            switch (role)
            {
                case PaneRole.Pointer:
                    return Panes.PointerTracker.PaneIndex == Index;
                case PaneRole.Focus:
                    return Panes.FocusTracker.PaneIndex == Index;
                default:
                    return object.ReferenceEquals(WindowInfo.ActivePane, WindowPane);
            }
        }

        /// <summary>
        /// Used to allow comment shapes to be selected in the focus pane, or in any pane of a
        /// frozen view.
        /// </summary>
        internal bool IsFocusedOrFrozen()
        {
            return HasRole(PaneRole.Focus) || PanesFrozen;
        }

        /// <summary>
        /// With frozen rows, the top pane owns rows up to and including FrozenRow and the bottom
        /// pane owns the rest, and likewise for columns. Example: FrozenRow 2 puts row 2 in the top
        /// pane and row 3 in the bottom one. Without freezing, every pane accepts every cell.
        /// </summary>
        internal bool ContainsCell(int row, int column)
        {
            if (RowsFrozen)
            {
                if (IsBottomPane)
                {
                    if (row <= FrozenRow)
                        return false;
                }
                else if (row > FrozenRow)
                    return false;
            }
            if (ColumnsFrozen)
            {
                if (IsRightPane)
                {
                    if (column <= FrozenColumn)
                        return false;
                }
                else if (column > FrozenColumn)
                    return false;
            }
            return true;
        }

        #endregion

        #region SetBounds()

        /// <summary>
        /// Stores the index and bounds, passes the cell window to the cells layer, and sets changed
        /// so later renders draw this pane's layers.
        /// </summary>
        internal void SetBounds(int index, PaneRect bounds, int column, int row, int columnCount, int rowCount)
        {
            this.index = index;
            this.bounds = bounds;
            Cells.SetBounds(bounds, column, row, columnCount, rowCount);
            changed = true;
        }

        #endregion

        #region GetPane{X,Y}

        /// <summary>
        /// Left pane: the owner's origin, plus the first pane's damped scroll offset when
        /// includeScroll is set. Right pane without scroll: it starts after the first pane's right
        /// edge, plus the splitter width unless frozen (origin 0, right edge 300, splitter 5 gives
        /// 305). Right pane with scroll: the cells origin plus its own delta.
        /// </summary>
        internal int GetPaneX(bool includeScroll)
        {
            // Pane 0 is the top-left pane; its width and scroll offset place the panes to its
            // right.
            WorksheetPane firstPane = Panes.PaneList[0];
            if (!IsRightPane)
            {
                if (!includeScroll)
                    return ((IPaneHost)Panes).OriginX;
                return ((IPaneHost)Panes).OriginX + firstPane.ScrollDeltaX;
            }
            if (!includeScroll)
            {
                if (Mode != ViewMode.SizeToContent)
                {
                    int x = ((IPaneHost)Panes).OriginX + firstPane.PaneRight;
                    if (!PanesFrozen)
                        x += Panes.Splitter.Width;
                    return x;
                }
                return firstPane.Layout.DesiredWidth;
            }
            return Cells.OriginX + ScrollDeltaX;
        }

        /// <summary>
        /// Vertical counterpart of GetPaneX, using the first pane's bottom edge, the splitter
        /// height, and the bottom pane's own scroll offset.
        /// </summary>
        internal int GetPaneY(bool includeScroll)
        {
            WorksheetPane firstPane = Panes.PaneList[0];
            if (!IsBottomPane)
            {
                if (!includeScroll)
                    return ((IPaneHost)Panes).OriginY;
                return ((IPaneHost)Panes).OriginY + firstPane.ScrollDeltaY;
            }
            if (!includeScroll)
            {
                if (Mode != ViewMode.SizeToContent)
                {
                    int y = ((IPaneHost)Panes).OriginY + firstPane.PaneBottom;
                    if (!PanesFrozen)
                        y += Panes.Splitter.Height;
                    return y;
                }
                return firstPane.Layout.DesiredHeight;
            }
            return Cells.OriginY + ScrollDeltaY;
        }

        #endregion

        #region RenderAsync()

        /// <summary>
        /// Moves the surface to the pane origin, attaches the layers, draws only the requested
        /// layer, and then reverses the move, so the next pane in PaneList.RenderAsync starts from
        /// the same transform. Layers are drawn only once SetBounds has set changed.
        /// </summary>
        internal virtual async Task RenderAsync(RenderPass pass, RenderRequest request, bool includeScroll)
        {
            RenderSurface surface = request.Surface;
            int x = GetPaneX(includeScroll);
            int y = GetPaneY(includeScroll);
            surface.Translate(x, y);
            AttachSurface(surface);
            BeginDraw(surface, true);
            switch (request.Layer)
            {
                case RenderLayer.Full:
                    if (changed)
                        await RenderTasks.Track(pass, Cells.RenderAsync(pass, surface));
                    // Fillers are rebuilt on every full render, even when the cell layer was
                    // skipped.
                    UpdateFillers(surface);
                    break;
                case RenderLayer.Shapes:
                    if (changed)
                        await RenderTasks.Track(pass, ((ElementBase)Shapes).RenderAsync(pass, surface));
                    break;
                case RenderLayer.ShapeViews:
                    if (changed)
                        await RenderTasks.Track(pass, ((ElementBase)ShapeViews).RenderAsync(pass, surface));
                    break;
                case RenderLayer.ShapeOverlay:
                    if (changed)
                        await RenderTasks.Track(pass, ((ElementBase)ShapeViews.Overlay).RenderAsync(pass, surface));
                    break;
                case RenderLayer.ShapeState:
                    if (changed)
                        Shapes.Update(surface);
                    break;
            }
            EndDraw(surface, true);
            // Must undo the exact translation applied above; any mismatch would offset every pane
            // drawn after this one.
            surface.Translate(-x, -y);
        }

        #endregion

        #region AddScrollInfo()

        /// <summary>
        /// Records a cell range with a pixel scroll only when at least one delta is non-zero, so
        /// unscrolled ranges add nothing to the list.
        /// </summary>
        internal static void AddScrollInfo(ValueList<ScrollInfo> scrollInfoList, int startRow, int startColumn, int endRow, int endColumn, int scrollDeltaX, int scrollDeltaY)
        {
            if (scrollDeltaX != 0 || scrollDeltaY != 0)
            {
                ScrollInfo scrollInfo;
                scrollInfo = new ScrollInfo();
                scrollInfo.Start = new CellAddress(startRow, startColumn);
                scrollInfo.End = new CellAddress(endRow, endColumn);
                scrollInfo.Scroll = new CellSize(scrollDeltaX, scrollDeltaY);
                scrollInfoList.Add(scrollInfo);
            }
        }

        #endregion

        #region Scroll

        #region PrepareSnapX(), PrepareSnapY()

        /// <summary>
        /// Sets xDelta to −0.5 when the damped horizontal offset is positive and to 0 otherwise;
        /// the return value tells the caller whether snapping is needed.
        /// </summary>
        internal bool PrepareSnapX()
        {
            return GetSnapFactor(ScrollDeltaX, Layout.Columns, out xDelta);
        }

        internal bool PrepareSnapY()
        {
            return GetSnapFactor(ScrollDeltaY, Layout.Rows, out yDelta);
        }

        /// <summary>
        /// items is not read; the factor depends only on the sign of scrollDelta.
        /// </summary>
        private static bool GetSnapFactor(int scrollDelta, LayoutItem.Collection items, out double factor)
        {
            if (scrollDelta > 0)
            {
                factor = -0.5;
                return true;
            }
            factor = 0.0;
            return false;
        }

        #endregion

        #region SnapScrollAsync()

        /// <summary>
        /// Scrolls by the raw offsets times the factors stored by the last
        /// PrepareSnapX/PrepareSnapY calls, so a −0.5 factor halves a positive offset on each call
        /// (40 becomes 20).
        /// </summary>
        internal async Task SnapScrollAsync(RenderPass pass, ScrollObserver observer)
        {
            double deltaX = xScrollIndex * xDelta;
            double deltaY = yScrollIndex * yDelta;
            await RenderTasks.Track(pass, ScrollAsync(pass, deltaX, deltaY, 0.0, observer));
            // Once the damped value rounds to zero, the leftover is cleared. Example: a raw offset
            // of 2 with a pane right edge of 500 damps to about 0.32, which rounds to 0, so the
            // offset is reset.
            if (ScrollDeltaX == 0)
                xScrollIndex = 0.0;
            if (ScrollDeltaY == 0)
                yScrollIndex = 0.0;
        }

        #endregion

        #region EndZoom()

        /// <summary>
        /// Ends the zoom gesture, so the next zoom factor is applied to the zoom current at that
        /// time rather than to the gesture's starting zoom.
        /// </summary>
        internal void EndZoom()
        {
            zoomDown = 0;
        }

        #endregion

        #region ScrollAsync()

        // Scrolls the pane by the given pixel deltas and/or zooms it by the given factor.  Returns true if the scrolling
        // stopped at an item that could not be passed.
        internal async Task<bool> ScrollAsync(RenderPass pass, double deltaX, double deltaY, double zoomFactor, ScrollObserver observer)
        {
            // The damped offsets before scrolling; if they change but no scroll-bar action
            // results, the observer is notified at the end.
            int originalScrollDeltaX = ScrollDeltaX;
            int originalScrollDeltaY = ScrollDeltaY;
            bool scrollChanged = false;
            bool reachedEnd = false;
            PaneLayout layout = Layout;
            int zoom = 0;
            // Zoom factors accumulate across calls within a gesture: starting at 100 with factors
            // 1.1 and then 1.1 gives 1.21, so 121. The result is clamped to 50..400, and 0 means
            // no zoom change, including when the result equals the current zoom.
            if (zoomFactor != 0.0)
            {
                if (zoomDown == 0)
                {
                    zoomDown = WindowInfo.Zoom;
                    zoomScaledDelta = 1.0;
                }
                zoomScaledDelta *= zoomFactor;
                zoom = (int)Math.Round(zoomDown * zoomScaledDelta);
                zoom = NumberHelper.Clamp(50, zoom, 400);
                if (WindowInfo.Zoom == zoom)
                    zoom = 0;
            }
            // The column and row walks below use the view lock through the layout calls, and it is
            // held until both axes are done.
            ViewLock viewLock = AcquireLock();
            try
            {
                // Horizontal pass; skipped when the layout has no columns.
                if (layout.Columns.Count != 0)
                {
                    ScrollAction action = ScrollAction.None;
                    int position = 0;
                    int column = layout.FirstColumn;
                    // The delta is added to the raw offset first; the loops then take whole
                    // columns out of it and leave the remainder as the sub-column offset.
                    xScrollIndex = xScrollIndex + deltaX;
                    // Width left for columns after the cells layer's reserved width; it decides
                    // between Forward and Backward scroll-bar actions.
                    int room = layout.ViewWidth - Cells.ReservedWidth;
                    if (deltaX > 0.0)
                    {
                        bool blocked = false;
                        // Example with a right edge of 500 and columns 64 wide: an offset of 90
                        // loses one column (26 left, damped to 4), then another (−38 left), and
                        // the loop stops with position on the second column passed.
                        while (ScrollDeltaX > 0)
                        {
                            LayoutItem next = layout.NextColumn(viewLock, column);
                            // There is no further column, or the next one lies before FirstColumn,
                            // so scrolling cannot pass it and ScrollAsync reports reaching the
                            // end.
                            if (next == null || next.Index < FirstColumn)
                            {
                                blocked = true;
                                break;
                            }
                            position = column = next.Index;
                            action = ScrollAction.Position;
                            xScrollIndex = xScrollIndex - next.Size;
                        }
                        if (blocked)
                            reachedEnd = true;
                        else if (action == ScrollAction.None && layout.Sizes.GetColumnWidth(viewLock, layout.LastColumn) <= room)
                            action = ScrollAction.Forward;
                    }
                    else if (deltaX < 0.0)
                    {
                        // Negative deltas ask for a backward step when the room is negative and
                        // the layout ends before this pane's LastColumn.
                        if (room < 0 && layout.LastColumn < LastColumn)
                            action = ScrollAction.Backward;
                        int width = layout.Sizes.GetColumnWidth(viewLock, column);
                        // While the column width does not exceed the size of the negative offset,
                        // the offset gets that width back and the position moves to the previous
                        // column. Example: −70 with a 64-wide column leaves −6.
                        while (width <= -ScrollDeltaX)
                        {
                            LayoutItem previous = layout.PreviousColumn(viewLock, column);
                            // Stops at the first column, or when the previous column lies beyond
                            // this pane's LastColumn.
                            if (previous == null || previous.Index > LastColumn)
                                break;
                            xScrollIndex = xScrollIndex + width;
                            action = ScrollAction.Position;
                            position = column = previous.Index;
                            width = previous.Size;
                        }
                        // Landing on the pane's last column drops any leftover offset.
                        if (column == LastColumn)
                            xScrollIndex = 0.0;
                    }
                    // The final argument is true only when no zoom is pending. When the scroll bar
                    // is not moved but the damped offset changed, scrollChanged triggers the
                    // observer after the lock is released.
                    if (action != ScrollAction.None)
                        await RenderTasks.Track(pass, ((IPaneHost)Panes).ScrollBars.ScrollToAsync(pass, IsLeftPane, false, action, false, position, false, zoom == 0));
                    else if (originalScrollDeltaX != ScrollDeltaX)
                        scrollChanged = true;
                }
                // Vertical pass, mirroring the horizontal one with rows, heights, ViewHeight and
                // ReservedHeight.
                if (layout.Rows.Count != 0)
                {
                    ScrollAction action = ScrollAction.None;
                    int position = 0;
                    int row = layout.FirstRow;
                    yScrollIndex = yScrollIndex + deltaY;
                    int room = layout.ViewHeight - Cells.ReservedHeight;
                    if (deltaY > 0.0)
                    {
                        bool blocked = false;
                        while (ScrollDeltaY > 0)
                        {
                            LayoutItem next = layout.NextRow(viewLock, row);
                            if (next == null || next.Index < FirstRow)
                            {
                                blocked = true;
                                break;
                            }
                            position = row = next.Index;
                            action = ScrollAction.Position;
                            yScrollIndex = yScrollIndex - next.Size;
                        }
                        if (blocked)
                            reachedEnd = true;
                        else if (action == ScrollAction.None && layout.Sizes.GetRowHeight(viewLock, layout.LastRow) <= room)
                            action = ScrollAction.Forward;
                    }
                    else if (deltaY < 0.0)
                    {
                        if (room < 0 && layout.LastRow < LastRow)
                            action = ScrollAction.Backward;
                        int height = layout.Sizes.GetRowHeight(viewLock, row);
                        while (height <= -ScrollDeltaY)
                        {
                            LayoutItem previous = layout.PreviousRow(viewLock, row);
                            if (previous == null || previous.Index > LastRow)
                                break;
                            yScrollIndex = yScrollIndex + height;
                            action = ScrollAction.Position;
                            position = row = previous.Index;
                            height = previous.Size;
                        }
                        if (row == LastRow)
                            yScrollIndex = 0.0;
                    }
                    if (action != ScrollAction.None)
                        await RenderTasks.Track(pass, ((IPaneHost)Panes).ScrollBars.ScrollToAsync(pass, IsTopPane, true, action, false, position, false, zoom == 0));
                    else if (originalScrollDeltaY != ScrollDeltaY)
                        scrollChanged = true;
                }
            }
            finally
            {
                // Released before the zoom is applied and before the observer is awaited.
                ReleaseLock();
            }
            // A pending zoom takes precedence; the observer hears about a sub-item scroll only
            // when no zoom was applied.
            if (zoom != 0)
                WindowInfo.Zoom = zoom;
            else if (scrollChanged)
                await RenderTasks.Track(pass, observer.OnScrolledAsync(pass, this));
            return reachedEnd;
        }

        #endregion

        #endregion

        #region Low Level Rendering

        #region UpdateFillers()

        /// <summary>
        /// Rebuilds the fillers from a count of 0, adding background rectangles for the gaps to the
        /// right of and below the content, and then removes the UI elements of fillers not
        /// re-added. Example: a pane 800×600 with content 700×600 gets one filler at x 700, 100
        /// wide and 600 high.
        /// </summary>
        private void UpdateFillers(RenderSurface surface)
        {
            ((ElementBase.UIList<FillerElement>)fillers).Reset(0);
            if (IsScrollMode)
            {
                int contentWidth = Layout.ContentWidth;
                int contentHeight = Layout.ContentHeight;
                int rightGap = PaneRight - contentWidth;
                int bottomGap = PaneBottom - contentHeight;
                if (rightGap > 0 || bottomGap > 0)
                {
                    SurfaceBrush brush = surface.GetBrush(BrushKind.Background);
                    if (rightGap > 0)
                        fillers.Add(surface, brush, contentWidth, 0, rightGap, PaneBottom);
                    if (bottomGap > 0)
                        fillers.Add(surface, brush, 0, contentHeight, PaneRight, bottomGap);
                }
            }
            ((ElementBase.UIList<FillerElement>)fillers).RemoveUIElements(surface, RemoveMode.Partial);
        }

        #endregion

        #region FindShapeViewAsync()

        /// <summary>
        /// Prepares this pane's shape views and looks up the shape; with visibleOnly, a view that
        /// exists but is not visible counts as not found.
        /// </summary>
        private async Task<ShapeView> FindShapeViewAsync(RenderPass pass, RenderSurface surface, IShape shape, bool visibleOnly)
        {
            ShapeView.Collection shapeViews = await RenderTasks.Track(pass, PrepareShapeViewsAsync(pass, surface));
            ShapeView shapeView = shapeViews.Find(shape);
            if (shapeView != null && visibleOnly && !shapeViews.IsVisible(shapeView))
                shapeView = null;
            return shapeView;
        }

        #endregion

        #region PrepareShapeViewsAsync()

        /// <summary>
        /// The layout is arranged before the views are prepared, so they are positioned against
        /// current column and row sizes.
        /// </summary>
        private async Task<ShapeView.Collection> PrepareShapeViewsAsync(RenderPass pass, RenderSurface surface)
        {
            AttachSurface(surface);
            BeginDraw(surface, false);
            EnsureArranged();
            await RenderTasks.Track(pass, ShapeViews.PrepareAsync(pass, surface));
            EndDraw(surface, false);
            return ShapeViews;
        }

        #endregion

        #endregion

        #region INTERNAL INTERFACES

        #region IWorksheetPane

        bool IWorksheetPane.DisplayFormulas { get { return WindowInfo.DisplayFormulas; } }

        bool IWorksheetPane.DisplayZeros { get { return WindowInfo.DisplayZeros; } }

        /// <summary>
        /// A stored scroll column outside the visible range falls back to the pane's FirstColumn.
        /// </summary>
        int IWorksheetPane.ScrollColumn
        {
            get
            {
                int column = WindowPane.ScrollColumn;
                if (column < VisibleRange.FirstColumn || column > VisibleRange.LastColumn)
                    column = FirstColumn;
                return column;
            }
            // Ignored while the host is notifying. A scrollable pane updates its own scroll column
            // when the value is at least FirstColumn and differs; the left pane of a frozen view
            // without a column split updates the window-wide scroll column instead. Each change
            // sends Changing, Changed and Scrolled, in that order.
            set
            {
                ViewHost host = (ViewHost)Host;
                if (!host.IsNotifying)
                {
                    if (!PanesFrozen || IsRightPane)
                    {
                        if (value >= FirstColumn && WindowPane.ScrollColumn != value)
                        {
                            host.Notify(ViewChange.Changing);
                            WindowPane.ScrollColumn = value;
                            host.Notify(ViewChange.Changed);
                            host.Notify(ViewChange.Scrolled);
                        }
                    }
                    else if (!HasColumnSplit && WindowInfo.ScrollColumn != value)
                    {
                        host.Notify(ViewChange.Changing);
                        WindowInfo.ScrollColumn = value;
                        host.Notify(ViewChange.Changed);
                        host.Notify(ViewChange.Scrolled);
                    }
                }
            }
        }

        /// <summary>
        /// Row version of ScrollColumn: it falls back to FirstRow in the getter, and the setter
        /// writes the bottom pane's own scroll row or the window-wide row in the same way.
        /// </summary>
        int IWorksheetPane.ScrollRow
        {
            get
            {
                int row = WindowPane.ScrollRow;
                if (row < VisibleRange.FirstRow || row > VisibleRange.LastRow)
                    row = FirstRow;
                return row;
            }
            set
            {
                ViewHost host = (ViewHost)Host;
                if (!host.IsNotifying)
                {
                    if (!PanesFrozen || IsBottomPane)
                    {
                        if (value >= FirstRow && WindowPane.ScrollRow != value)
                        {
                            host.Notify(ViewChange.Changing);
                            WindowPane.ScrollRow = value;
                            host.Notify(ViewChange.Changed);
                            host.Notify(ViewChange.Scrolled);
                        }
                    }
                    else if (!HasRowSplit && WindowInfo.ScrollRow != value)
                    {
                        host.Notify(ViewChange.Changing);
                        WindowInfo.ScrollRow = value;
                        host.Notify(ViewChange.Changed);
                        host.Notify(ViewChange.Scrolled);
                    }
                }
            }
        }

        bool IWorksheetPane.IsTopPane { get { return IsTopPane; } }

        int IWorksheetPane.LastColumn { get { return LastColumn; } }

        int IWorksheetPane.LastRow { get { return LastRow; } }

        int IWorksheetPane.FirstColumn { get { return FirstColumn; } }

        int IWorksheetPane.FirstRow { get { return FirstRow; } }

        ViewMode IWorksheetPane.Mode { get { return Mode; } }

        ViewOptions IWorksheetPane.Options { get { return Panes.Options; } }

        PaneTracker IWorksheetPane.FocusTracker { get { return Panes.FocusTracker; } }

        int IWorksheetPane.GetPaneX(bool includeScroll)
        {
            return GetPaneX(includeScroll);
        }

        int IWorksheetPane.GetPaneY(bool includeScroll)
        {
            return GetPaneY(includeScroll);
        }

        int IWorksheetPane.ScrollDeltaX { get { return ScrollDeltaX; } }

        int IWorksheetPane.ScrollDeltaY { get { return ScrollDeltaY; } }

        void IWorksheetPane.ResetScrollX()
        {
            xScrollIndex = 0.0;
        }

        void IWorksheetPane.ResetScrollY()
        {
            yScrollIndex = 0.0;
        }

        IWorksheet IWorksheetPane.Worksheet { get { return Panes.Worksheet; } }

        IWorksheetWindowInfo IWorksheetPane.WindowInfo { get { return Panes.WindowInfo; } }

        int IWorksheetPane.Zoom { get { return WindowInfo.Zoom; } }

        void IWorksheetPane.KeystrokeReceived(object arguments)
        {
            KeystrokeReceived(arguments);
        }

        void IWorksheetPane.WindowInfoChanged(object arguments)
        {
            WindowInfoChanged(arguments);
        }

        ShapeHandler IWorksheetPane.CreateShapeDragHandler(ShapeView.Collection shapeViews, IShape shape)
        {
            return CreateShapeDragHandler(shapeViews, shape);
        }

        ShapeHandler IWorksheetPane.CreateShapeEditHandler(ShapeView.Collection shapeViews, IShape shape)
        {
            return CreateShapeEditHandler(shapeViews, shape);
        }

        /// <summary>
        /// For AllPanes, the rectangle is replaced by the union of all panes' shape content bounds,
        /// converted to this pane's coordinates. The left and top edges are then moved by 1 minus
        /// the damped scroll (left 10 with delta 4 gives 7), and the right and bottom edges each
        /// drop by 1.
        /// </summary>
        PaneRect IWorksheetPane.ToPaneRect(PaneRect rect, BoundsKind kind)
        {
            if (kind == BoundsKind.AllPanes)
            {
                rect = Panes.PaneList.GetBounds();
                rect.SetLeft(Cells.ToPaneX(rect.Left));
                rect.SetTop(Cells.ToPaneY(rect.Top));
            }
            rect.SetLeft(rect.Left + (1 - ScrollDeltaX));
            rect.SetTop(rect.Top + (1 - ScrollDeltaY));
            int right = rect.Right;
            rect.SetRight(right - 1);
            int bottom = rect.Bottom;
            rect.SetBottom(bottom - 1);
            return rect;
        }

        /// <summary>
        /// Supported controls can be selected in any pane; comments only in the focus pane or when
        /// panes are frozen; any other kind, or an unsupported shape, cannot.
        /// </summary>
        bool IWorksheetPane.CanSelectShape(IShape shape)
        {
            if (ShapeHelper.IsSupported(shape))
            {
                switch (ShapeHelper.GetKind(shape))
                {
                    case ShapeInfo.Kind.Control:
                        return true;
                    case ShapeInfo.Kind.Comment:
                        return IsFocusedOrFrozen();
                }
            }
            return false;
        }

        void IWorksheetPane.CollectInvalidRange(ref InvalidRange range, PaneLayout.Part part)
        {
            Panes.PaneList.CollectInvalidRange(ref range, part);
        }

        /// <summary>
        /// Gridlines show only when the window displays them and the zoom is at least 40.
        /// </summary>
        void IWorksheetPane.GetGridlineInfo(out SpreadsheetGear.Color gridlineColor, out int gridlineColorIndex, out bool gridLineVisible)
        {
            IWorksheetWindowInfo worksheetWindowInfo = WindowInfo;
            gridlineColor = worksheetWindowInfo.GridlineColor;
            gridlineColorIndex = worksheetWindowInfo.GridlineColorIndex;
            gridLineVisible = worksheetWindowInfo.DisplayGridlines && worksheetWindowInfo.Zoom >= 40;
        }

        ViewLock IWorksheetPane.AcquireLock()
        {
            return AcquireLock();
        }

        void IWorksheetPane.ReleaseLock()
        {
            ReleaseLock();
        }

        #endregion

        #endregion

        #region COMMON INTERNAL HELPER CLASSES

        // The list of panes of a worksheet view.
        internal class PaneList : ElementBase.UIList<WorksheetPane>.SurfaceList
        {
            /// <summary>
            /// The owning panes object; it creates new panes and reports the frozen state.
            /// </summary>
            private WorksheetPanes panes;

            internal PaneList(WorksheetPanes panes)
            {
                this.panes = panes;
            }

            /// <summary>
            /// When visibleOnly is false, the focus pane is searched first and then the others,
            /// skipping it; when true, every pane is searched in list order. Returns the shape view
            /// and the pane it was found in, both null if no pane has it.
            /// </summary>
            internal async Task<Tuple<ShapeView, WorksheetPane>> FindShapeViewAsync(RenderPass pass, RenderSurface surface, IShape shape, bool visibleOnly)
            {
                surface.Enter((ElementBase)Surface);
                surface.SetOwner(((ElementBase)Surface).GetHost());
                ShapeView shapeView;
                WorksheetPane focusPane;
                WorksheetPane foundPane;
                if (visibleOnly)
                {
                    focusPane = null;
                    shapeView = null;
                    foundPane = null;
                }
                else
                {
                    focusPane = GetPane(PaneRole.Focus);
                    shapeView = await RenderTasks.Track(pass, focusPane.FindShapeViewAsync(pass, surface, shape, visibleOnly));
                    foundPane = focusPane;
                }
                if (shapeView == null)
                {
                    for (int i = 0; i < Count; i++)
                    {
                        WorksheetPane pane = this[i];
                        if (pane == focusPane)
                            continue;
                        shapeView = await RenderTasks.Track(pass, pane.FindShapeViewAsync(pass, surface, shape, visibleOnly));
                        if (shapeView != null)
                        {
                            foundPane = pane;
                            break;
                        }
                    }
                }
                surface.Leave((ElementBase)Surface);
                return new Tuple<ShapeView, WorksheetPane>(shapeView, foundPane);
            }

            /// <summary>
            /// The owner creates each pane, so it decides which derived pane type fills the list.
            /// </summary>
            internal override ElementBase CreateUIElement()
            {
                return panes.CreatePane();
            }

            internal void ResetAll()
            {
                for (int i = 0; i < Count; i++)
                    this[i].Reset();
            }

            internal void DetachAll()
            {
                for (int i = 0; i < Count; i++)
                    this[i].DetachSurface(null);
            }

            /// <summary>
            /// Returns the first pane holding the role, or null. With one visible pane, every pane
            /// holds every role, so the first pane is returned.
            /// </summary>
            internal WorksheetPane GetPane(PaneRole role)
            {
                for (int i = 0; i < Count; i++)
                {
                    WorksheetPane pane = this[i];
                    if (pane.HasRole(role))
                        return pane;
                }
                return null;
            }

            /// <summary>
            /// x and y are view coordinates, converted into each pane's space before the test;
            /// arranging first keeps the content size used by contentOnly current. The first pane
            /// that matches wins.
            /// </summary>
            internal WorksheetPane HitTest(int x, int y, bool contentOnly, bool includeShapes, bool ensureArranged)
            {
                for (int i = 0; i < Count; i++)
                {
                    WorksheetPane pane = this[i];
                    if (ensureArranged)
                        pane.EnsureArranged();
                    CellsLayer cells = pane.Cells;
                    if (pane.HitTest(cells.ToPaneX(x), cells.ToPaneY(y), contentOnly, includeShapes))
                        return pane;
                }
                return null;
            }

            /// <summary>
            /// Starts with the pane holding the role and falls back to the first other pane
            /// containing the cell. If none contains it, the loop ends on the last pane in the
            /// list, which is what gets returned.
            /// </summary>
            internal WorksheetPane GetPaneForCell(int row, int column, PaneRole role, bool ensureArranged)
            {
                WorksheetPane preferredPane = GetPane(role);
                WorksheetPane pane = preferredPane;
                if (!pane.ContainsCell(row, column))
                {
                    for (int i = 0; i < Count; i++)
                    {
                        pane = this[i];
                        if (pane != preferredPane && pane.ContainsCell(row, column))
                            break;
                    }
                }
                if (ensureArranged)
                    pane.EnsureArranged();
                return pane;
            }

            /// <summary>
            /// Only frozen views gather ranges from every pane; each layout fills a fresh range,
            /// which is merged in when it reports one.
            /// </summary>
            internal void CollectInvalidRange(ref InvalidRange range, PaneLayout.Part part)
            {
                if (!panes.IsFrozen)
                    return;
                for (int i = 0; i < Count; i++)
                {
                    PaneLayout layout = this[i].Layout;
                    InvalidRange paneRange;
                    paneRange = default(InvalidRange);
                    if (layout.CollectInvalidRange(ref paneRange, part))
                        range.Union(paneRange);
                }
            }

            /// <summary>
            /// Each pane's extent is capped at its own width and the largest is kept. Example:
            /// extents 900 and 400 with widths 500 and 300 give 500; an empty list gives 0.
            /// </summary>
            internal int GetMaxExtentWidth()
            {
                int result = 0;
                for (int i = 0; i < Count; i++)
                {
                    WorksheetPane pane = this[i];
                    int width = Math.Min(pane.Layout.ExtentWidth, pane.PaneWidth);
                    result = Math.Max(result, width);
                }
                return result;
            }

            internal int GetMaxExtentHeight()
            {
                int result = 0;
                for (int i = 0; i < Count; i++)
                {
                    WorksheetPane pane = this[i];
                    int height = Math.Min(pane.Layout.ExtentHeight, pane.PaneHeight);
                    result = Math.Max(result, height);
                }
                return result;
            }

            /// <summary>
            /// Looks up the shape view by id in the focus pane first and then in the others; null
            /// if no pane has it.
            /// </summary>
            internal ShapeView FindShapeView(int id)
            {
                WorksheetPane focusPane = GetPane(PaneRole.Focus);
                ShapeView shapeView = focusPane.ShapeViews.Find(id);
                if (shapeView == null)
                {
                    for (int i = 0; i < Count; i++)
                    {
                        WorksheetPane pane = this[i];
                        if (pane != focusPane)
                        {
                            shapeView = pane.ShapeViews.Find(id);
                            if (shapeView != null)
                                break;
                        }
                    }
                }
                return shapeView;
            }

            /// <summary>
            /// Unions the shape content bounds of every pane in view coordinates, seeded from pane
            /// 0's rectangle; an empty list returns PaneRect.Empty.
            /// </summary>
            internal PaneRect GetBounds()
            {
                PaneRect result = PaneRect.Empty;
                for (int i = 0; i < Count; i++)
                {
                    WorksheetPane pane = this[i];
                    PaneRect rect = pane.ShapeViews.GetBounds(BoundsKind.Content);
                    CellsLayer cells = pane.Cells;
                    rect.SetLeft(cells.ToViewX(rect.Left));
                    rect.SetTop(cells.ToViewY(rect.Top));
                    if (i == 0)
                        result = rect;
                    else
                        result = PaneRect.Union(result, rect);
                }
                return result;
            }

            /// <summary>
            /// A single pane is returned whatever side is asked for; otherwise every pane on the
            /// requested side is collected.
            /// </summary>
            internal void GetPanesOnSide(List<WorksheetPane> list, bool leading, bool vertical)
            {
                list.Clear();
                if (Count == 1)
                {
                    list.Add(First);
                    return;
                }
                for (int i = 0; i < Count; i++)
                {
                    WorksheetPane pane = this[i];
                    if (pane.IsOnSide(leading, vertical))
                        list.Add(pane);
                }
            }

            /// <summary>
            /// Picks the side holding the active pane in a frozen view, or the focus pane
            /// otherwise; a single-pane list uses the leading side.
            /// </summary>
            internal void GetPanesInLine(List<WorksheetPane> list, bool vertical)
            {
                bool leading = true;
                if (Count > 1)
                {
                    bool frozen = panes.IsFrozen;
                    WorksheetPane pane = GetPane(frozen ? PaneRole.Active : PaneRole.Focus);
                    leading = vertical ? pane.IsTopPane : pane.IsLeftPane;
                }
                GetPanesOnSide(list, leading, vertical);
            }

            /// <summary>
            /// Returns the first pane on the requested side, or the first pane when none matches.
            /// </summary>
            internal WorksheetPane GetPaneOnSide(bool leading, bool vertical)
            {
                for (int i = 0; i < Count; i++)
                {
                    WorksheetPane pane = this[i];
                    if (pane.IsOnSide(leading, vertical))
                        return pane;
                }
                return First;
            }

            /// <summary>
            /// Panes render one after another, each awaited before the next. A full render then
            /// removes UI elements with RemoveMode.All before the surface is reset.
            /// </summary>
            internal async Task RenderAsync(RenderPass pass, RenderRequest request, bool includeScroll)
            {
                RenderSurface surface = request.Surface;
                SetUIElementSurface(surface, true);
                for (int i = 0; i < Count; i++)
                    await RenderTasks.Track(pass, this[i].RenderAsync(pass, request, includeScroll));
                if (request.Layer == RenderLayer.Full)
                    RemoveUIElements(surface, RemoveMode.All);
                ResetUIElementSurface(surface, true);
            }

            /// <summary>
            /// Setting false stops every pane from drawing its layers in RenderAsync until it is
            /// set true again or SetBounds runs.
            /// </summary>
            internal void SetChanged(bool value)
            {
                for (int i = 0; i < Count; i++)
                    this[i].Changed = value;
            }

            private ViewFrame Frame { get { return ((IPaneHost)panes).Frame; } }
        }

        /// <summary>
        /// One scrolled block for AddScrollInfo: the start and end cells of the range and the pixel
        /// scroll in x and y.
        /// </summary>
        internal struct ScrollInfo
        {
            internal CellAddress Start;
            internal CellAddress End;
            internal CellSize Scroll;
        }

        #endregion
    }
}
