/*
 * Runs outline button clicks. On press, it records the level button or group button found at the
 * event's position. On release, it first commits any pending edit, then runs a show-levels command
 * or an expand/collapse command for the recorded button. After it expands a collapsed group, it
 * scrolls the pane so the shown rows or columns come into view. The recorded buttons are shared
 * between the press and release handlers and are cleared on release and by 䬒; the nested jp only
 * forwards events whose 싃() equals 22.
 */
using System;
using System.Threading.Tasks;

namespace SpreadsheetGear.Windows.Cmdlets;

internal abstract class 暰 : 摒
{
  /// <summary>
  /// At most one of these two fields is set by a press; on release, a level button takes priority
  /// over a group button.
  /// </summary>
  private 髗.샊? pressedLevelButton;
  private 髗.샊.샊? pressedGroupButton;
  
  internal 暰(朕 A_0, 潞 A_1)
    : base(A_0, A_1)
  {
  }

  /// <summary>
  /// Always returns 㢇.솔, whatever the input.
  /// </summary>
  internal override 㢇 䥾(dl A_0) => 㢇.솔;

  internal override Task<bool> 䧣(쨯 A_0, dl A_1) => 쪔.샊(얆().쑗(A_1.쇹(), A_1.솔()));

  internal override async Task<恠> 䩈(쨯 A_0, dl A_1)
  {
    恠 result = await 쪔.섯(A_0, base.䩈(A_0, A_1));
    // Buttons are recorded only when base handling succeeded with 툀.atK; otherwise the fields keep
    // their earlier values.
    if (!result.쌨() || result.쎍() != 툀.atK)
      return result;
    this.pressedLevelButton = null;
    this.pressedGroupButton = null;
    // The level button is looked up first, and the group lookup runs only when none was found, so
    // at most one button is tracked.
    this.pressedLevelButton = this.얆().쉞(A_1.쇹(), A_1.솔());
    if (this.pressedLevelButton == null)
      this.pressedGroupButton = this.얆().싃(A_1.쇹(), A_1.솔());
    return result;
  }

  internal override async Task<恠> 䪭(쨯 A_0, dl A_1)
  {
    恠 result = await 쪔.섯(A_0, base.䪭(A_0, A_1));
    if (this.pressedLevelButton != null)
    {
      // If the commit returns false or throws, the command is skipped, but the button is still
      // cleared and 샊(true) is still called on A_1.
      if (await this.TryCommitEditAsync(A_0, this.pressedLevelButton.쑗()))
      {
        SpreadsheetGear.Commands.Command levelCommand = 暰.샊(this.싃(), this.pressedLevelButton);
        await 쪔.섯(A_0, this.샊(A_0, levelCommand, true));
      }
      this.pressedLevelButton = null;
      A_1.샊(true);
    }
    else if (this.pressedGroupButton != null)
    {
      if (await this.TryCommitEditAsync(A_0, this.pressedGroupButton.욵()))
      {
        // This is read before the command runs because the command toggles it; scrolling follows
        // only when the group was collapsed.
        bool wasExpanded = this.pressedGroupButton.읿();
        SpreadsheetGear.Commands.Command groupCommand = 暰.샊(this.싃(), this.pressedGroupButton);
        await 쪔.섯(A_0, this.샊(A_0, groupCommand, false));
        if (!wasExpanded)
        {
          int position = this.pressedGroupButton.솔();
          // The view and layout are read after this call, and are read again whenever the scroll
          // changes below.
          this.솔().왐();
          柟 view = this.엫();
          鱫 layout = view.윚();
          SpreadsheetGear.IPane pane = view.촅();
          if (this.pressedGroupButton.욵())
          {
            int firstRow = layout.쯖();
            // For example, a summary at row 3 with first visible row 10 scrolls straight to row 3.
            if (position < firstRow)
            {
              pane.ScrollRow = position;
            }
            else
            {
              // When 윚() is false, a far edge above the view is scrolled to first, and the layout
              // is re-read so lastRow reflects that scroll.
              if (!this.pressedGroupButton.윚())
              {
                int edgeRow = this.pressedGroupButton.싃();
                if (edgeRow < firstRow)
                {
                  pane.ScrollRow = edgeRow;
                  this.솔().왐();
                  柟 refreshedView = this.엫();
                  layout = refreshedView.윚();
                  pane = refreshedView.촅();
                }
              }
              int lastRow = layout.욵();
              if (position > lastRow)
              {
                炠 token = this.섯();
                try
                {
                  // The token from 섯() is released by 샊() in finally, even if computing the scroll
                  // row throws.
                  pane.ScrollRow = layout.샊(token, position);
                }
                finally
                {
                  this.샊();
                }
              }
            }
          }
          else
          {
            // The column branch mirrors the row branch, using the column accessors of the layout.
            int firstColumn = layout.짝();
            if (position < firstColumn)
            {
              pane.ScrollColumn = position;
            }
            else
            {
              if (!this.pressedGroupButton.윚())
              {
                int edgeColumn = this.pressedGroupButton.싃();
                if (edgeColumn < firstColumn)
                {
                  pane.ScrollColumn = edgeColumn;
                  this.솔().왐();
                  柟 refreshedView = this.엫();
                  layout = refreshedView.윚();
                  pane = refreshedView.촅();
                }
              }
              int lastColumn = layout.쑗();
              if (position > lastColumn)
              {
                炠 token = this.섯();
                try
                {
                  pane.ScrollColumn = layout.섯(token, position);
                }
                finally
                {
                  this.샊();
                }
              }
            }
          }
        }
      }
      this.pressedGroupButton = null;
      A_1.샊(true);
    }
    return result;
  }

  private async Task<bool> TryCommitEditAsync(쨯 A_0, bool A_1)
  {
    bool committed = false;
    try
    {
      // The orientation flag and its negation are passed together; an exception is reported
      // through 쪔.솔 and counts as not committed.
      committed = this.쉞().샊(A_1, !A_1, true, true);
    }
    catch (Exception ex)
    {
      await 쪔.솔(A_0, this.섯().摒(A_0, ex));
    }
    return committed;
  }

  /// <summary>
  /// Clearing both fields makes a later release run no command.
  /// </summary>
  internal override Task 䬒(쨯 A_0, bool A_1)
  {
    this.pressedLevelButton = null;
    this.pressedGroupButton = null;
    return 쪔.샊;
  }

  internal static SpreadsheetGear.Commands.Command 샊(
    SpreadsheetGear.IWorksheet A_0,
    髗.샊.샊 A_1)
  {
    bool isRows = A_1.욵();
    // The command expands when 읿() is currently false and collapses otherwise.
    bool expand = !A_1.읿();
    int summaryPosition = A_1.솔();
    int first = A_1.쇹();
    int last = A_1.싃();
    // The bounds may arrive reversed; for example, 9 and 4 become 4 and 9, so the detail covers
    // rows or columns 4 through 9.
    if (first > last)
    {
      int temp = first;
      first = last;
      last = temp;
    }
    SpreadsheetGear.IRange summaryCell;
    SpreadsheetGear.IRange detailRange;
    if (isRows)
    {
      summaryCell = A_0.Cells[summaryPosition, 0];
      detailRange = A_0.Cells[first, 0, last, 0].EntireRow;
    }
    else
    {
      summaryCell = A_0.Cells[0, summaryPosition];
      detailRange = A_0.Cells[0, first, 0, last].EntireColumn;
    }
    return new ba.풄(summaryCell, detailRange, isRows, expand)
    {
      ReselectOnUndoRedo = false
    };
  }

  internal static SpreadsheetGear.Commands.Command 샊(
    SpreadsheetGear.IWorksheet A_0,
    髗.샊 A_1)
  {
    int rowLevel;
    int columnLevel;
    // The chosen level goes to rows or columns, and the other axis gets level 0.
    if (A_1.쑗())
    {
      rowLevel = A_1.쎍();
      columnLevel = 0;
    }
    else
    {
      rowLevel = 0;
      columnLevel = A_1.쎍();
    }
    return new ィ.싃(A_0, rowLevel, columnLevel);
  }

  internal abstract class jp : 暰
  {
    internal jp(朕 A_0, 潞 A_1)
      : base(A_0, A_1)
    {
    }

    /// <summary>
    /// Other event kinds return 恠.atb without base handling.
    /// </summary>
    internal override Task<恠> 䩈(쨯 A_0, dl A_1) => A_1.싃() == (쨯.샊) 22 ? base.䩈(A_0, A_1) : 恠.atb;

    internal override Task<恠> 䪭(쨯 A_0, dl A_1) => A_1.싃() == (쨯.샊) 22 ? base.䪭(A_0, A_1) : 恠.atb;
  }
}
