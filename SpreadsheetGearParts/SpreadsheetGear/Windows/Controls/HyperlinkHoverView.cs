/*
 * Keeps the hyperlink tip and cached hover comment in step with the cell under the pointer,
 * entering, moving within or leaving a hyperlink area. Changes to this hover state run between a
 * write lock and its unlock on the update context, with the unlock in finally so it runs even if a
 * refresh throws.
 */
using System.Threading.Tasks;
using SpreadsheetGear;

namespace SpreadsheetGear.Windows.Controls;

internal abstract partial class HyperlinkHoverView : ViewBase
{
	internal async Task<bool> UpdateHyperlinkHoverAsync(UpdateContext context, CellPosition cell)
	{
		int row = cell.Row();
		int column = cell.Column();

		if (GetHyperlinkIndex().Contains(row, column))
		{
			var worksheet = (WorksheetImpl)GetActiveSheet();
			var area = GetHyperlinkIndex().Find(row, column);
			int linkRow = area.FirstRow();
			int linkColumn = area.FirstColumn();
			// The link and comment are read from the merged block's top-left cell, so any cell of
			// a merged link shows the same tip.
			GetSheetState().GetMergedCells().ToTopLeft(ref linkRow, ref linkColumn);

			// No lock is taken when nothing is shown and no link sits at that cell.
			if (hoveredHyperlink != null || hoverComment != null || worksheet.HasHyperlinkAt(linkRow, linkColumn))
			{
				await UiTask.Run(context, context.LockAsync(LockKind.Write));
				try
				{
					// Hover state may have been disposed while waiting for the lock.
					if (!((IHoverHost)this).GetHoverState().IsDisposed())
					{
						IRange range = worksheet.Cells[linkRow, linkColumn];
						var comment = range.Comment;

						// A refresh runs only when the comment differs from the cached one, which
						// is then replaced.
						if (hoverComment != comment)
						{
							await UiTask.Run(context, RefreshAsync(context, false));
							hoverComment = comment;
						}

						if (!((IHoverHost)this).GetHoverState().IsPreviewHidden())
						{
							IHyperlink hyperlink = HyperlinkFinder.Find(worksheet, linkRow, linkColumn);
							ShowHyperlinkTip(hyperlink);
						}
					}
				}
				finally
				{
					await UiTask.Run(context, context.UnlockAsync());
				}
			}
		}
		else if (hoveredHyperlink != null || hoverComment != null)
		{
			// The pointer is outside every hyperlink area, so a shown tip or comment is cleared.
			await UiTask.Run(context, context.LockAsync(LockKind.Write));
			try
			{
				await UiTask.Run(context, RefreshAsync(context, false));
				hoverComment = null;
				ShowHyperlinkTip(null);
			}
			finally
			{
				await UiTask.Run(context, context.UnlockAsync());
			}
		}

		// Every path returns true.
		return true;
	}
}
