/*
 * Handles dragging a row-header boundary to resize rows. CalculateDragLine places a horizontal
 * line at the dragged height. ApplyResizeAsync turns the drag distance, or an autofit request,
 * into a row-height command on ResizeRange. GridBoundary lets only boundary hits through its press
 * and release handlers, and it finds targets through 쎍() with the row flag set to true.
 */
using System;
using System.Threading.Tasks;

internal abstract class RowHeaderSelector : RowColHeaderSelector
{
  // Methods
  internal RowHeaderSelector(朕 A_0, 潞 A_1)
    : base(A_0, A_1, false)
  {
  }

  internal override void CalculateDragLine()
  {
    int num1 = this.BoundaryPosition + ((恠) this).쏲();
    // The line can go no higher than BoundaryPosition minus resizeTarget.샊(). For example,
    // boundary 100, size 20 and a pointer offset of -30 give 70, which is clamped to 80.
    int num2 = Math.Max(num1, this.BoundaryPosition - this.resizeTarget.샊());
    int num3 = ((歬) this.솔()).샊(num2);
    this.dragLineStart = new 皋(((歬) this.솔()).철(), num3);
    this.dragLineEnd = new 皋(((歬) this.솔()).쪧(), num3);
  }

  internal override Task<bool> ApplyResizeAsync(쨯 A_0, bool A_1)
  {
    if (A_1)
    {
      ba.탷 autoFitCommand = new ba.탷(this.ResizeRange.EntireRow, 0.0, true);
      autoFitCommand.ReselectOnUndoRedo = this.ResizeRange.IsEntireRows;
      return this.샊(A_0, (SpreadsheetGear.Commands.Command) autoFitCommand, true);
    }
    // The vertical distance moved since the press, where a zero distance issues no command. For
    // example, boundary 100, line at 112 and size 20 pass 32 to metrics.섯.
    int num1 = this.dragLineStart.섯() - this.BoundaryPosition;
    if (num1 == 0)
      return 쪔.샊(false);
    炠 metrics = this.섯();
    try
    {
      int num2 = this.resizeTarget.샊() + num1;
      double height = metrics.섯(num2);
      ba.탷 resizeCommand = new ba.탷(this.ResizeRange, height, false);
      resizeCommand.ReselectOnUndoRedo = this.ResizeRange.IsEntireRows;
      return this.샊(A_0, (SpreadsheetGear.Commands.Command) resizeCommand, true);
    }
    finally
    {
      // Runs even if the conversion or command creation throws, pairing with the 섯() call that
      // produced metrics.
      this.샊();
    }
  }

  internal override 㢇 䥾(dl A_0)
  {
    return !this.UseAlternateCursor ? 㢇.왐 : 㢇.좮;
  }

  internal override Task<鳐> FindTargetAsync(쨯 A_0, dl A_1)
  {
    return 僽.샊(this.윚(), A_0, this.쇹(), A_1.쇹(), A_1.솔(), (RowColHeaderSelector) this);
  }

  private SpreadsheetGear.IRange ResizeRange
  {
    get
    {
      // The whole selection is used when it is entire rows and 읿() accepts the target row.
      // Otherwise only the target row is resized, through its column-0 cell.
      if (this.씡().IsEntireRows && this.읿().섯(this.resizeTarget.섯()))
        return this.씡();
      return this.싃().Cells[this.resizeTarget.섯(), 0];
    }
  }

  internal abstract class GridBoundary : RowHeaderSelector
  {
    // Methods
    internal GridBoundary(朕 A_0, 潞 A_1)
      : base(A_0, A_1)
    {
    }

    internal override 㢇 䥾(dl A_0)
    {
      return 㢇.솔;
    }

    internal override Task<鳐> FindTargetAsync(쨯 A_0, dl A_1)
    {
      return this.쎍().샊(A_0, A_1.쇹(), A_1.솔(), true, (RowColHeaderSelector) this);
    }

    internal override Task<恠> 䩈(쨯 A_0, dl A_1)
    {
      // Only HeaderBoundary and HeaderBoundaryPressed reach the base handler, and every other kind
      // yields 恠.atb.
      switch (A_1.싃())
      {
        case 쨯.샊.HeaderBoundary:
        case 쨯.샊.HeaderBoundaryPressed:
          return base.䩈(A_0, A_1);
        default:
          return 恠.atb;
      }
    }

    internal override Task<恠> 䪭(쨯 A_0, dl A_1)
    {
      switch (A_1.싃())
      {
        case 쨯.샊.HeaderBoundary:
        case 쨯.샊.HeaderBoundaryReleased:
          return base.䪭(A_0, A_1);
        default:
          return 恠.atb;
      }
    }
  }
}
