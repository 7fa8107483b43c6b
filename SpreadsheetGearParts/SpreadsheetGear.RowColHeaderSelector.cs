/*
 * Shared base for header-boundary resizing. 䧣 finds and stores resizeTarget, and the press handler
 * 䩈 either autofits at once or starts a drag and draws the line. While dragging, 䵰 recomputes the
 * line and redraws it, and the release handler 䪭 hides it and applies the resize. IsDragging links
 * these steps, and CanResize is checked at press and release so that protected sheets follow their
 * row or column formatting permissions.
 */
using System.Threading.Tasks;

internal abstract class RowColHeaderSelector : 摒
{
  // Fields
  protected 鳐 resizeTarget;
  protected 皋 dragLineStart;
  protected 皋 dragLineEnd;
  private readonly bool isColumn;
  private bool useAlternateCursor;
  private int boundaryPosition;
  private bool isDragging;
  internal int IndicatorStyle;
  internal int IndicatorSize;

  // Methods
  internal RowColHeaderSelector(朕 A_0, 潞 A_1, bool A_2)
    : base(A_0, A_1)
  {
    this.isColumn = A_2;
  }

  internal bool IsDragging
  {
    get { return this.isDragging; }
    set { this.isDragging = value; }
  }

  internal bool UseAlternateCursor
  {
    get { return this.useAlternateCursor; }
    set { this.useAlternateCursor = value; }
  }

  internal int BoundaryPosition
  {
    get { return this.boundaryPosition; }
    set { this.boundaryPosition = value; }
  }

  internal abstract void CalculateDragLine();

  internal abstract Task<bool> ApplyResizeAsync(쨯 A_0, bool A_1);

  internal abstract Task<鳐> FindTargetAsync(쨯 A_0, dl A_1);

  internal override async Task<bool> 䧣(쨯 A_0, dl A_1)
  {
    鳐 target = null;
    if (this.CanResize)
      target = await 쪔.섯<鳐>(A_0, this.FindTargetAsync(A_0, A_1));
    this.resizeTarget = target;
    // Returns false when no target was found or when resizing is blocked.
    return !(this.resizeTarget is null);
  }

  internal override async Task<恠> 䩈(쨯 A_0, dl A_1)
  {
    恠 result = await 쪔.섯<恠>(A_0, base.䩈(A_0, A_1));
    this.IsDragging = false;
    if (((恠) this).쌨() && this.CanResize)
    {
      // When A_1.쎍() equals 2, the boundary is autofitted immediately and no drag starts.
      if (A_1.쎍() == 2)
      {
        await 쪔.섯<bool>(A_0, this.ApplyResizeAsync(A_0, true));
        return result;
      }
      this.IsDragging = true;
      this.CalculateDragLine();
      this.RenderDragLine();
    }
    // With no drag under way, the base result is replaced by 솔().캙().
    if (!this.IsDragging)
      result = this.솔().캙();
    return result;
  }

  internal override Task 䵰(쨯 A_0, dl A_1)
  {
    if (this.IsDragging)
    {
      皋 fromCell = this.dragLineStart;
      皋 toCell = this.dragLineEnd;
      this.CalculateDragLine();
      // When 皋.샊 reports a change for either endpoint, the line is redrawn at the old endpoints
      // and then at the new ones.
      if (皋.샊(fromCell, this.dragLineStart) || 皋.샊(toCell, this.dragLineEnd))
      {
        this.RenderDragLine(fromCell, toCell);
        this.RenderDragLine();
      }
    }
    return 쪔.샊;
  }

  internal override bool __n81afde5ba8c5ca5cd0a1adf9(dl A_0)
  {
    return !this.IsDragging || ((恠) this).싃().짝();
  }

  internal override async Task<恠> 䪭(쨯 A_0, dl A_1)
  {
    恠 result = await 쪔.섯<恠>(A_0, base.䪭(A_0, A_1));
    if (this.IsDragging)
    {
      // The flag is cleared first so that RenderDragLine takes its hide branch before the resize
      // is applied.
      this.IsDragging = false;
      this.RenderDragLine();
      A_1.샊(true);
      if (this.CanResize)
        await 쪔.섯<bool>(A_0, this.ApplyResizeAsync(A_0, false));
    }
    return result;
  }

  internal override Task 䬒(쨯 A_0, bool A_1)
  {
    // A false A_1 ends the drag, and the line is hidden in both cases.
    if (!A_1)
      this.IsDragging = false;
    this.HideDragLine();
    return 쪔.샊;
  }

  private bool CanResize
  {
    get
    {
      // Resizing is blocked whenever 쎍().__nc347d5e7af7da5d87bd1a287() is true. On a sheet with
      // protected contents, it follows AllowFormattingColumns for columns and AllowFormattingRows
      // for rows.
      if (!((恠) this).쎍().__nc347d5e7af7da5d87bd1a287())
      {
        if (this.쇹().ProtectContents)
          return !this.isColumn ? this.쇹().Protection.AllowFormattingRows : this.쇹().Protection.AllowFormattingColumns;
        return true;
      }
      return false;
    }
  }

  private void RenderDragLine(皋 A_0, 皋 A_1)
  {
    if (this.IsDragging)
      this.DrawDragLine(A_0, A_1);
    else
      this.HideDragLine();
  }

  private void RenderDragLine()
  {
    this.RenderDragLine(this.dragLineStart, this.dragLineEnd);
  }

  private void HideDragLine()
  {
    this.DrawDragLine(皋.솔, 皋.솔);
  }

  private void DrawDragLine(皋 A_0, 皋 A_1)
  {
    // 샊 is called with 췏.Grids and 컾.ResizeLine only when 혘().샊 accepts the endpoints and
    // indicator settings.
    if (!this.솔().혘().샊(A_0, A_1, this.IndicatorStyle, this.IndicatorSize))
      return;
    ((恠) this).샊(췏.Grids, 컾.ResizeLine);
  }
}
