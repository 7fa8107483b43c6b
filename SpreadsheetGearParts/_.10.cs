/*
 * Tracks a press, drag and release gesture over cells. On press, 䩈 records an anchor cell and a
 * starting selectionRange, picks a mode and direction from the modifier state, and may apply the
 * selection through 솔(). While tracking, 䵰 and the repeated 䴋 ticks grow dragRange once the
 * pointer passes the 僽() threshold. Release (䪭) and cancel (䬒) end tracking and clear the hover
 * hyperlink. The fields are shared across these calls, so a press must come before any move or
 * release. The nested iw type overrides the virtual hooks so that a drag mode read at the pointer
 * decides the behavior.
 */
using SpreadsheetGear;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

internal abstract class 攜 : 摒
{
	private 妾 anchorCell;

	private 娣 selectionRange;

	private 娣 dragRange;

	private IHyperlink hoverHyperlink;

	private IComment hoverComment;

	/// <summary>
	/// Set by a press that passes every check and cleared on release or cancel; while it is set,
	/// moves and ticks extend the drag, and release follows the hyperlink.
	/// </summary>
	private bool tracking;

	/// <summary>
	/// Set on each tracked press. ExtendDrag ignores movement while both 씡() and 쒼() are below 僽(),
	/// then clears this flag for the rest of the gesture.
	/// </summary>
	private bool awaitingDragThreshold;

	[SpecialName]
	protected virtual bool 俎()
	{
		return true;
	}

	[SpecialName]
	protected virtual bool 倳()
	{
		return true;
	}

	[SpecialName]
	protected virtual 䃐 傘()
	{
		return 䃐.쉞;
	}

	/// <summary>
	/// Drag threshold used by ExtendDrag; the base returns 0 and iw returns 5.
	/// </summary>
	[SpecialName]
	protected virtual int 僽()
	{
		return 0;
	}

	internal 攜(朕 owner, 潞 surface)
		: base(owner, surface)
	{
	}

	internal void 섯()
	{
		hoverHyperlink = null;
		hoverComment = null;
	}

	/// <summary>
	/// Returns the first 㢇 value that matches, in this order: a non-null hover hyperlink beats
	/// every position test, and 㢇.솔 is the fallback.
	/// </summary>
	internal override 㢇 䥾(dl args)
	{
		if (hoverHyperlink != null)
		{
			return 㢇.쇹;
		}
		int x = args.쇹();
		int y = args.솔();
		if (global::僽.섯(윚(), (恠)this, x, y, false))
		{
			return 㢇.얆;
		}
		if (global::僽.샊(윚(), (恠)this, x, y, false))
		{
			return 㢇.욵;
		}
		if (global::僽.샊(윚(), x, y))
		{
			return 㢇.쟤;
		}
		if (쑗().쇹(x, y))
		{
			return 㢇.씡;
		}
		return 㢇.솔;
	}

	/// <summary>
	/// While a gesture is tracked, the result comes from 싃().짝(); otherwise it is always true.
	/// </summary>
	internal override bool __n81afde5ba8c5ca5cd0a1adf9(dl args)
	{
		if (tracking)
		{
			return ((恠)this).싃().짝();
		}
		return true;
	}

	private void 샊(ref 娣 range, ref 娣 target)
	{
		쌨().샊(ref range, ref target);
	}

	internal override bool 䱁(dl args)
	{
		return 솔().솔();
	}

	internal override async Task<bool> 䧣(쨯 context, dl args)
	{
		return true;
	}

	/// <summary>
	/// Every path returns the base result; the steps below only change the selection and tracking
	/// state.
	/// </summary>
	internal override async Task<恠> 䩈(쨯 context, dl args)
	{
		恠 result = await 쪔.섯<恠>(context, base.䩈(context, args));
		if (!((恠)this).쌨() && !((恠)this).쇹())
		{
			return result;
		}
		// 㒨() is read before the awaited 쎍().섯 call and compared after it, so tracking drops if
		// that value changes in between.
		int version = ((恠)this).샊().㒨();
		bool wasActive = ((恠)this).쎍().왐();
		if (!await 쪔.섯<bool>(context, ((恠)this).쎍().섯(context)))
		{
			return result;
		}
		// True only when 왐() went from false to true during the await; it blocks both
		// modifier-based modes below.
		bool activated = !wasActive && ((恠)this).쎍().왐();
		if (((恠)this).쇹() && 솔().퇁())
		{
			return result;
		}
		bool canSelect = 엫().샊(args.쇹(), args.솔(), true, true);
		// A press where 쎍() is 2 never starts tracking. The extra call runs only when 쌨() holds,
		// no modifier is set and there is no hover hyperlink.
		if (args.쎍() == 2)
		{
			if (((恠)this).쌨() && !args.씡() && !args.쑗() && hoverHyperlink == null)
			{
				await 쪔.섯<bool>(context, ((恠)this).쎍().샊(context, 㨛.쇹, 㥑.솔, 㣬.샊, (string)null));
			}
			return result;
		}
		tracking = canSelect;
		if (!tracking)
		{
			return result;
		}
		兢(args);
		// If 쉞() rejects the starting range, the gesture is not tracked.
		if (!쉞().샊(selectionRange))
		{
			tracking = false;
			return result;
		}
		awaitingDragThreshold = true;
		tracking = ((恠)this).쌨() && version == ((恠)this).샊().㒨();
		if (!倳())
		{
			return result;
		}
		䃐 mode;
		䁫 direction;
		// 씡 with 俎() gives 䃐.솔/䁫.샊, 쑗 gives 䃐.쉞/䁫.쉞, and otherwise 䃐.섯. iw returns false from 俎(),
		// so the first branch never applies there.
		if (俎() && args.씡() && ((恠)this).쌨() && !activated)
		{
			ClearHoverHyperlink();
			mode = 䃐.솔;
			direction = 䁫.샊;
		}
		else if (args.쑗() && ((恠)this).쌨() && !activated)
		{
			ClearHoverHyperlink();
			mode = 䃐.쉞;
			direction = 䁫.쉞;
		}
		else
		{
			mode = 䃐.섯;
			direction = 䁫.샊;
		}
		鹤 selection = 솔().bfu();
		bool locked = 솔().핎();
		int activeIndex = 엫().철();
		// Example: if selection.쌨() is 2 and 엫().철() is 3 while unlocked, the selection is moved
		// to index 3.
		bool activeChanged = !locked && !(selection.쌨() == activeIndex);
		if (activeChanged)
		{
			selection.샊(activeIndex);
		}
		bool rangeDiffers = !selection.솔().샊(selectionRange);
		if (((恠)this).쌨() | rangeDiffers | activeChanged)
		{
			췏 flags = (췏)3;
			// The target starts at the anchor, and 쌨().샊 may adjust both ranges by ref before they
			// are sent. If that send returns false, the flags-only call runs as a fallback.
			娣 target = new 娣(anchorCell.솔(), anchorCell.쎍());
			샊(ref selectionRange, ref target);
			if (!await 쪔.섯<bool>(context, 솔().샊(context, selectionRange, target, mode, direction, flags)) && (activeChanged || 솔().퇁()))
			{
				await 쪔.솔(context, 솔().샊(context, flags));
			}
		}
		// When tracking was dropped here, the gesture ends right away with the same 솔() call that
		// release makes.
		if (!tracking)
		{
			await 쪔.솔(context, 솔().샊(context, args.쑗()));
		}
		return result;
	}

	internal override async Task 䴋(쨯 context, dl args, int count)
	{
		// Ticks extend the drag from the 5th on; from the 12th on they also clear the hover
		// hyperlink. Nothing happens when 쌨() covers the range on both axes.
		if (tracking && count >= 5)
		{
			if (count >= 12)
			{
				ClearHoverHyperlink();
			}
			bool extendRows = !쌨().섯(selectionRange);
			bool extendColumns = !쌨().솔(selectionRange);
			if (extendRows || extendColumns)
			{
				await 쪔.솔(context, 솔().샊(context, args, extendRows, extendColumns));
				await 쪔.솔(context, ExtendDrag(context, ((摒)this).샊(args)));
			}
		}
	}

	internal override Task 䵰(쨯 context, dl args)
	{
		if (tracking)
		{
			// The extension runs through 溔 and is skipped when 쌨().샊 accepts selectionRange.
			return 溔.샊(context).샊(() =>
			{
				솔().섯(args);
				if (!쌨().샊(selectionRange))
				{
					return 쪔.솔(context, ExtendDrag(context, ((摒)this).샊(args)));
				}
				return 쪔.샊;
			});
		}
		return 쪔.샊;
	}

	internal override async Task 佩(쨯 context, dl args)
	{
		await 쪔.솔(context, base.佩(context, args));
		// When 쎍().욵() holds, the comment and screen tip are left as they are.
		if (((恠)this).쎍().욵())
		{
			return;
		}
		await 쪔.솔(context, ShowHoverCommentAsync(context, true));
		UpdateScreenTip(args);
	}

	internal override async Task<恠> 䪭(쨯 context, dl args)
	{
		恠 result = await 쪔.섯<恠>(context, base.䪭(context, args));
		// Only a tracked gesture marks args and follows the hyperlink. Resetting the threshold and
		// the hyperlink happens on every release.
		if (tracking)
		{
			tracking = false;
			args.샊(true);
			await 쪔.솔(context, 솔().샊(context, args.쑗()));
			await 쪔.솔(context, FollowHyperlinkAsync(context, args));
		}
		awaitingDragThreshold = false;
		SetHoverHyperlink(null);
		솔().욵();
		return result;
	}

	/// <summary>
	/// Unlike release, cancel also hides the comment and forgets hoverComment.
	/// </summary>
	internal override async Task 䬒(쨯 context, bool cancel)
	{
		await 쪔.솔(context, 솔().섯(context));
		await 쪔.솔(context, ShowHoverCommentAsync(context, false));
		솔().욵();
		SetHoverHyperlink(null);
		tracking = false;
		awaitingDragThreshold = false;
		hoverComment = null;
	}

	private async Task ShowHoverCommentAsync(쨯 context, bool show)
	{
		// Acts only on a hidden comment that 考.샊 accepts. The try/finally pairs 喹 with 嘞 even if
		// the inner call throws.
		if (hoverComment != null && !hoverComment.Visible && 考.샊(hoverComment))
		{
			await 쪔.솔(context, context.喹((쨯.섯)2));
			try
			{
				if (!쏲().철().섯())
				{
					考.샊(hoverComment, show ? ((쭞.ShapeImpl.엫)1) : ((쭞.ShapeImpl.엫)0));
				}
			}
			finally
			{
				await 쪔.솔(context, context.嘞());
			}
		}
	}

	/// <summary>
	/// Seeds anchorCell and a one-cell selectionRange at the pointer, then lets 엫().샊 adjust the
	/// range by ref.
	/// </summary>
	protected virtual void 兢(dl args)
	{
		anchorCell = 쑗().샊(args.쇹(), args.솔());
		selectionRange.샊 = anchorCell;
		selectionRange.섯 = anchorCell;
		엫().샊((恠)this, ref selectionRange, args.쇹(), args.솔());
	}

	/// <summary>
	/// Shows the tip only for a non-empty ScreenTip when there is no hover comment; otherwise it
	/// hides it. Example: with 쏲() 10 and 쇹() 30, x is 20, and y is 섯()+5 before the 샊 hook adjusts
	/// both.
	/// </summary>
	private void UpdateScreenTip(dl args)
	{
		if (args != null && hoverHyperlink != null && hoverComment == null)
		{
			string text = hoverHyperlink.ScreenTip;
			if (text != null && text.Length > 0)
			{
				砟 bounds = default;
				쑗().샊(args.섯(), args.샊(), ref bounds);
				int num = (bounds.쏲() + bounds.쇹()) / 2;
				int num2 = bounds.섯() + 5;
				샊(ref num, ref num2);
				((恠)this).샊().㪓().섯(䏸.쇹, 䎓.샊, (string)null, text, num, num2, 1000000, false);
			}
		}
		else
		{
			((恠)this).샊().㪓().섯(䏸.쇹);
		}
	}

	/// <summary>
	/// Hook to adjust the tip position; the base leaves it as it is.
	/// </summary>
	internal virtual void 샊(ref int x, ref int y)
	{
	}

	/// <summary>
	/// Calls base.샊(㢇.씡) only when a hyperlink was actually cleared.
	/// </summary>
	private void ClearHoverHyperlink()
	{
		if (hoverHyperlink != null)
		{
			hoverHyperlink = null;
			base.샊(㢇.씡);
		}
	}

	private async Task FollowHyperlinkAsync(쨯 context, dl args)
	{
		if (hoverHyperlink != null)
		{
			IHyperlink hyperlink = hoverHyperlink;
			// Follows the link only when 쉞() is false, and drops it afterwards so it is not
			// followed twice.
			if (!((䟽)hyperlink).쉞())
			{
				await 쪔.솔(context, ((恠)this).섯().왐()
					.샊(context, hyperlink, ((恠)this).샊()));
				hoverHyperlink = null;
			}
		}
	}

	private void SetHoverHyperlink(IHyperlink hyperlink)
	{
		if (hoverHyperlink != hyperlink)
		{
			hoverHyperlink = hyperlink;
			UpdateScreenTip(null);
		}
	}

	private Task ExtendDrag(쨯 context, dl args)
	{
		// Until the threshold is passed, nothing happens. A 傘() of 0 turns dragging off, and the
		// same cell or one that 쉞() rejects is ignored.
		if (awaitingDragThreshold && ((恠)this).씡() < this.僽() && ((恠)this).쒼() < this.僽())
		{
			return 쪔.샊;
		}
		awaitingDragThreshold = false;
		if (this.傘() == 0)
		{
			return 쪔.샊;
		}
		妾 cell = 왐().쯖().샊(args.쇹(), args.솔());
		if (anchorCell.Equals((object)cell) || !쉞().샊(new 娣(cell.솔(), cell.쎍())))
		{
			return 쪔.샊;
		}
		ClearHoverHyperlink();
		anchorCell = cell;
		dragRange.샊 = anchorCell;
		dragRange.섯 = anchorCell;
		// dragRange starts as the new cell and is widened to selectionRange's span on each axis
		// that 쌨() reports.
		if (쌨().솔(selectionRange))
		{
			dragRange.쇹(selectionRange.얆());
			dragRange.솔(selectionRange.씡());
		}
		if (쌨().섯(selectionRange))
		{
			dragRange.싃(selectionRange.좮());
			dragRange.쉞(selectionRange.졉());
		}
		// Modes 쌨 and 쎍 first send dragRange with corners from the visible range 읿().솔().
		if (!솔().툦())
		{
			switch (this.傘())
			{
			case 䃐.쌨:
			{
				娣 visible = 읿().솔();
				쪔.섯<bool>(context, 솔().샊(context, dragRange, new 娣(visible.씡(), visible.졉()), 䃐.쇹, 䁫.샊, (췏)0));
				break;
			}
			case 䃐.쎍:
			{
				娣 visible = 읿().솔();
				쪔.섯<bool>(context, 솔().샊(context, dragRange, new 娣(visible.얆(), visible.좮()), 䃐.쇹, 䁫.샊, (췏)0));
				break;
			}
			}
		}
		return 솔().샊(context, dragRange, 䃐.쉞, 䁫.쉞, (췏)3);
	}

	/// <summary>
	/// Drag mode is read with 쎍().샊 at the pointer on 䧣 and on press; 샊() is true when that mode is
	/// nonzero.
	/// </summary>
	internal abstract class iw : 攜
	{
		private 䃐 dragMode;

		internal iw(朕 owner, 潞 surface)
			: base(owner, surface)
		{
		}

		[SpecialName]
		internal bool 샊()
		{
			return dragMode != 0;
		}

		[SpecialName]
		internal override bool 䲦()
		{
			return !샊();
		}

		internal override 㢇 䥾(dl args)
		{
			return 㢇.솔;
		}

		internal override async Task<bool> 䧣(쨯 context, dl args)
		{
			dragMode = this.쎍().샊(args.쇹(), args.솔());
			return await base.䧣(context, args);
		}

		internal override Task<恠> 䩈(쨯 context, dl args)
		{
			dragMode = this.쎍().샊(args.쇹(), args.솔());
			bool proceed;
			// Code 22 proceeds only without a drag mode and 24 only with one; a rejected press
			// returns 恠.atb without calling the base.
			switch (args.싃())
			{
			case (쨯.샊)22:
				proceed = !샊();
				break;
			case (쨯.샊)24:
				proceed = 샊();
				break;
			default:
				proceed = true;
				break;
			}
			if (proceed)
			{
				return base.䩈(context, args);
			}
			return 恠.atb;
		}

		internal override async Task<恠> 䪭(쨯 context, dl args)
		{
			// The unsigned check holds only for modes 6 and 7; for 5, 5-6 wraps to a huge value
			// and fails.
			if (tracking && 솔().툦() && (uint)(傘() - 6) <= 1u)
			{
				娣 visible = 읿().솔();
				await 쪔.섯<bool>(context, 솔().샊(context, dragRange, new 娣(visible.얆(), visible.좮()), 䃐.쇹, 䁫.샊, (췏)1));
			}
			await 쪔.솔(context, ShowHoverCommentAsync(context, false));
			return await 쪔.섯<恠>(context, base.䪭(context, args));
		}

		internal override async Task 䴋(쨯 context, dl args, int count)
		{
			await 쪔.솔(context, base.䴋(context, args, count));
			// From the 8th tick, with no drag mode, the hover comment is shown.
			if (!샊() && count >= 8)
			{
				await 쪔.솔(context, ShowHoverCommentAsync(context, true));
			}
		}

		internal override async Task 䬒(쨯 context, bool cancel)
		{
			await 쪔.솔(context, base.䬒(context, cancel));
			dragMode = 䃐.샊;
		}

		[SpecialName]
		protected override bool 俎()
		{
			return false;
		}

		[SpecialName]
		protected override bool 倳()
		{
			return !샊();
		}

		[SpecialName]
		protected override 䃐 傘()
		{
			return dragMode;
		}

		[SpecialName]
		protected override int 僽()
		{
			return 5;
		}

		protected override void 兢(dl args)
		{
			// In drag mode, the anchor coordinates go through 좮().섯 by ref, and the one-cell range
			// is widened on the axes that 줓() and 쥸() allow.
			if (샊())
			{
				anchorCell = 쑗().샊(args.쇹(), args.솔());
				int num = anchorCell.솔();
				int num2 = anchorCell.쎍();
				this.쎍().좮().섯(ref num, ref num2);
				anchorCell.샊(num);
				anchorCell.섯(num2);
				selectionRange.샊 = anchorCell;
				selectionRange.섯 = anchorCell;
				if (this.쎍().줓())
				{
					selectionRange.쇹(쌨().쟤());
					selectionRange.솔(쌨().좮());
				}
				if (this.쎍().쥸())
				{
					selectionRange.싃(쌨().졉());
					selectionRange.쉞(쌨().줓());
				}
			}
			else
			{
				base.兢(args);
			}
		}
	}
}
