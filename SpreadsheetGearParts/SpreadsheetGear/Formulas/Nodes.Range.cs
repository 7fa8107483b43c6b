/*
 * Defines formula nodes whose result covers a block of cells and that record how far that block
 * reaches around the host cell. RangeNode claims the full extent in every direction.
 * DirectionalRangeNode resolves a spill direction at the host's row, column and sheet, stores it
 * in a field, and derives both its shape and its extent from it, so one of PrepareAsync,
 * TryResolveAsync or SetExtentAsync has to run before those reads are meaningful. Both kinds apply
 * their extent only after the host has refreshed or re-evaluated, and both commit when a result is
 * fetched and on reset.
 */
using System;
using System.Threading.Tasks;

namespace SpreadsheetGear.Formulas;

#pragma warning disable 1591

internal abstract class RangeNode : FormulaNode
{
	internal RangeNode(RM resolverMode, Coercion coercion) : base(resolverMode, coercion)
	{
	}

	internal override ExtentShape GetShape(FormulaCalculationContext context) => ExtentShape.None;

	/// <summary>
	/// Needs no preparation, so it completes at once with false.
	/// </summary>
	internal override Task<bool> PrepareAsync(Calculator calculator, FormulaCalculationContext context) => AsyncUtil.FromResult(false);

	internal override async Task<FormulaResult> CalculateAsync(Calculator calculator, FormulaCalculationContext context)
	{
		FormulaResult result = await AsyncUtil.Run(calculator, base.CalculateAsync(calculator, context));
		// Marks the node calculated after every base calculation, whatever the result.
		MarkCalculated();
		return result;
	}

	internal override async Task NotifyAsync(Calculator calculator, FormulaCalculationContext context, int level)
	{
		// Notification levels below 5 are ignored; only the deeper levels refresh the host and
		// re-apply the extent.
		if (level >= 5)
		{
			await AsyncUtil.Track(calculator, GetHost().RefreshAsync(calculator, context));
			ApplyFullExtent();
		}
	}

	internal override Task InvalidateAsync(Calculator calculator, FormulaCalculationContext context) =>
		AsyncUtil.Track(calculator, CalcScheduler.Get(calculator).Schedule(async () =>
		{
			await AsyncUtil.Track(calculator, GetHost().EvaluateAsync(calculator, context));
			ApplyFullExtent();
		}));

	/// <summary>
	/// True only for a dirty node, and while the workbook is calculating, only if the node is also
	/// pending.
	/// </summary>
	internal override bool ShouldCalculate(FormulaCalculationContext context) =>
		(!Workbook().IsCalculating() || Status().IsPending()) && Status().IsDirty();

	internal override Task<FormulaResult> GetResultAsync(Calculator calculator, FormulaCalculationContext context)
	{
		Task<FormulaResult> result = AsyncUtil.Run(base.GetResultAsync(calculator, context));
		context.SetChanged(true);
		// Read before the commit, so the sharing state it depends on is taken as it was on entry.
		bool detach = !IsShared();
		AsyncUtil.Run(CommitAsync(calculator));
		// When a previous result is held, it replaces the freshly computed one and the field is
		// cleared, so it is handed out once. It is detached first unless the node is shared.
		if (Previous != null)
		{
			if (detach)
			{
				(Previous as ArrayResult)?.Detach();
			}
			result = AsyncUtil.FromResult(Previous);
			Previous = null;
		}
		return result;
	}

	internal override bool ShouldRecalculate(FormulaCalculationContext context) =>
		Status().IsPending() && Status().IsDirty();

	internal override async Task ResetAsync(Calculator calculator, bool full)
	{
		// The commit runs before the previous result is reset and dropped.
		await AsyncUtil.Track(calculator, CommitAsync(calculator));
		if (Previous != null)
		{
			await AsyncUtil.Track(calculator, Previous.ResetAsync(calculator, full));
			Previous = null;
		}
	}

	private void ApplyFullExtent()
	{
		// Reaches equally in all four directions. For 3 rows and 2 columns this passes 3, 2, 3, 2,
		// in the same argument order ApplyExtent uses.
		SetExtent(RowCount(), this.ColumnCount(), RowCount(), this.ColumnCount(), SpillExtent.All);
	}
}

internal abstract class DirectionalRangeNode : FormulaNode
{
	/// <summary>
	/// Last resolved or assigned extent. Until a resolve step writes it, it keeps its default
	/// value, and Direction, GetShape and ApplyExtent all read from it.
	/// </summary>
	private SpillExtent extent;

	internal DirectionalRangeNode(RM resolverMode, Coercion coercion) : base(resolverMode, coercion)
	{
	}

	internal SpillExtent Extent => extent;

	/// <summary>
	/// Opposite directions share a shape. For example, Up and Down both give Vertical, and an
	/// unlisted direction gives None.
	/// </summary>
	internal override ExtentShape GetShape(FormulaCalculationContext context)
	{
		switch (Direction)
		{
			case SpillDirection.UpLeft:
			case SpillDirection.DownRight:
				return ExtentShape.Diagonal;
			case SpillDirection.DownLeft:
			case SpillDirection.UpRight:
				return ExtentShape.AntiDiagonal;
			case SpillDirection.Left:
			case SpillDirection.Right:
				return ExtentShape.Horizontal;
			case SpillDirection.Up:
			case SpillDirection.Down:
				return ExtentShape.Vertical;
			default:
				return ExtentShape.None;
		}
	}

	internal override Task<bool> PrepareAsync(Calculator calculator, FormulaCalculationContext context)
	{
		SpillExtent resolved = default;
		BlockingCell blocker = default;
		GetResolver().Resolve(context.Row(), context.Column(), context.Sheet(), ref resolved, ref blocker);
		extent = resolved;
		// Completes with true when the resolved extent is not blocked, so the caller can proceed.
		return AsyncUtil.FromResult(!extent.IsBlocked());
	}

	internal Task<bool> SetExtentAsync(Calculator calculator, SpillExtent value)
	{
		extent = value;
		return AsyncUtil.FromResult(!extent.IsBlocked());
	}

	internal Task<Tuple<bool, BlockingCell>> TryResolveAsync(Calculator calculator, FormulaCalculationContext context)
	{
		SpillExtent resolved = default;
		BlockingCell blocker = default;
		GetResolver().Resolve(context.Row(), context.Column(), context.Sheet(), ref resolved, ref blocker);
		extent = resolved;
		// The flag is true when the resolver reported a blocking cell, and that cell is returned
		// with it.
		return AsyncUtil.FromResult(new Tuple<bool, BlockingCell>(blocker is not null, blocker));
	}

	internal override async Task<FormulaResult> CalculateAsync(Calculator calculator, FormulaCalculationContext context)
	{
		FormulaResult result = await AsyncUtil.Run(calculator, base.CalculateAsync(calculator, context));
		// Only a validated spill marks the node calculated; otherwise it stays unmarked and the
		// result is still returned.
		if (await AsyncUtil.Run(calculator, GetSpill().ValidateAsync(calculator)))
		{
			MarkCalculated();
		}
		return result;
	}

	internal override async Task NotifyAsync(Calculator calculator, FormulaCalculationContext context, int level)
	{
		if (level >= 5)
		{
			// Unlike InvalidateAsync, this path awaits the refresh directly, without tracking it
			// on the calculator.
			await GetHost().RefreshAsync(calculator, context);
			ApplyExtent();
		}
	}

	internal override Task InvalidateAsync(Calculator calculator, FormulaCalculationContext context) =>
		AsyncUtil.Track(calculator, CalcScheduler.Get(calculator).Schedule(async () =>
		{
			await AsyncUtil.Track(calculator, GetHost().EvaluateAsync(calculator, context));
			ApplyExtent();
		}));

	internal override bool ShouldCalculate(FormulaCalculationContext context) =>
		(!Workbook().IsCalculating() || Status().IsPending()) && Status().IsDirty();

	internal override Task<FormulaResult> GetResultAsync(Calculator calculator, FormulaCalculationContext context)
	{
		Task<FormulaResult> result = AsyncUtil.Run(base.GetResultAsync(calculator, context));
		context.SetChanged(true);
		AsyncUtil.Run(CommitAsync(calculator));
		return result;
	}

	internal override bool ShouldRecalculate(FormulaCalculationContext context) =>
		Status().IsPending() && Status().IsDirty();

	internal override Task ResetAsync(Calculator calculator, bool full)
	{
		// The commit is run to completion before an already finished task is returned.
		AsyncUtil.Run(CommitAsync(calculator));
		return AsyncUtil.Completed;
	}

	private SpillDirection Direction => extent.GetDirection();

	private void ApplyExtent()
	{
		// Only the sides the direction points to receive counts; the others stay 0. For DownLeft
		// with 4 rows and 3 columns this passes 0, 3, 4, 0, and a direction matching no case
		// passes all zeros.
		int rowsAbove = 0;
		int columnsLeft = 0;
		int rowsBelow = 0;
		int columnsRight = 0;
		switch (Direction)
		{
			case SpillDirection.UpLeft:
				rowsAbove = RowCount();
				columnsLeft = this.ColumnCount();
				break;
			case SpillDirection.DownRight:
				rowsBelow = RowCount();
				columnsRight = this.ColumnCount();
				break;
			case SpillDirection.DownLeft:
				rowsBelow = RowCount();
				columnsLeft = this.ColumnCount();
				break;
			case SpillDirection.UpRight:
				rowsAbove = RowCount();
				columnsRight = this.ColumnCount();
				break;
			case SpillDirection.Left:
				columnsLeft = this.ColumnCount();
				break;
			case SpillDirection.Right:
				columnsRight = this.ColumnCount();
				break;
			case SpillDirection.Up:
				rowsAbove = RowCount();
				break;
			case SpillDirection.Down:
				rowsBelow = RowCount();
				break;
		}
		SetExtent(rowsAbove, columnsLeft, rowsBelow, columnsRight, extent);
	}

	internal abstract class FinalStageNode : DirectionalRangeNode
	{
		internal FinalStageNode(RM resolverMode, Coercion coercion) : base(resolverMode, coercion)
		{
		}

		/// <summary>
		/// Overrides the directional behaviour to a single cell that never spills.
		/// </summary>
		internal override bool CanSpill => false;

		internal override ExtentShape GetShape(FormulaCalculationContext context) => ExtentShape.Single;

		internal override Task<FormulaResult> CalculateAsync(Calculator calculator, FormulaCalculationContext context)
		{
			// Only the Final stage calculates. Preview and any other stage return the empty result
			// task without calling the base calculation, so MarkCalculated is not reached.
			bool calculate = context.CurrentStage() switch
			{
				Calculator.Stage.Preview => false,
				Calculator.Stage.Final => true,
				_ => false
			};
			if (calculate)
			{
				return base.CalculateAsync(calculator, context);
			}
			return FormulaResult.EmptyTask;
		}
	}
}
