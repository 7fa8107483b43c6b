/// <summary>
/// Paints a text message in place of sheet content, chosen from the SheetType of 윚(). The
/// constructor fetches the solution and sheet once from the two abstract methods, and the
/// task-returning members hand back those cached objects. Painting builds the message painter and
/// its state only when absent, then resets text and bounds before drawing. ᵎ and Ợ clear the
/// painter so the next paint rebuilds it.
/// </summary>
internal abstract class 毑 : 歬 {
	private ꄧ messagePainter;
	private ꊻ paintState;
	private 婵 solution;
	private 恠 solutionSheet;

	internal abstract 婵 ꗐ();

	internal abstract 恠 __ncc872f5792daa3c0e795eed1();

	internal 毑(氶 parameter)
		: base(parameter)
	{
		// Both abstract methods run inside this constructor, before any subclass constructor body,
		// so overrides cannot rely on fields a subclass constructor sets.
		solution = ꗐ();
		solutionSheet = __ncc872f5792daa3c0e795eed1();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal override SpreadsheetGear.IWorksheetWindowInfo __n71d37aafa4419f09021103af()
	{
		return null;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal override bool ᮺ()
	{
		return false;
	}

	internal override void ᳩ(杺 paintArgs)
	{
		RefreshView();
	}

	internal override void ᵎ()
	{
		base.ᵎ();
		messagePainter = null;
	}

	internal override System.Threading.Tasks.Task<婵> ᶳ(쨯 context)
	{
		return 쪔.샊(solution);
	}

	internal async override System.Threading.Tasks.Task<恠> Ḙ(쨯 context, dl request)
	{
		// Yields the cached sheet only when the awaited check returns true; otherwise null.
		return await 쪔.섯(context, solutionSheet.䧣(context, request)) ? solutionSheet : null;
	}

	internal override void Ợ(티 owner, 砟 options)
	{
		base.Ợ(owner, options);
		messagePainter = null;
	}

	internal override void ṽ(컾 flags)
	{
		this.좮().샊(flags);
		RefreshView();
	}

	internal override void ᾬ()
	{
		ṽ((컾)64);
	}

	internal override System.Threading.Tasks.Task __nb2ea515ad1ee8e79b7daf24a(쨯 context)
	{
		return this.쩂().솔(context);
	}

	internal override void __n0d57881404cf97644502ab37()
	{
	}

	internal override System.Threading.Tasks.Task __n0af98bb57c0df64de00b6092(쨯 context, 杺 paintArgs, bool redraw)
	{
		if (paintArgs.섯() == 䋉.섯)
		{
			燏 graphics = paintArgs.솔();
			擊 background = ((윚() == null) ? graphics.틝((欚)6) : graphics.틝((欚)15));
			if (messagePainter == null)
			{
				graphics.胍();
				messagePainter = new ꄧ.쉞();
				((絀)messagePainter).샊("Tahoma", 10.0, (木)0, SpreadsheetGear.SystemColors.WindowText);
				paintState = new ꊻ();
			}
			((絀)messagePainter).샊(GetMessage());
			((祎)messagePainter).섯(this.철(), this.찻(), this.쯖(), this.쭱());
			messagePainter.섯(graphics, paintState);
			messagePainter.偆(graphics, paintState, background, (瘦)null);
		}
		return 쪔.샊;
	}

	private string GetMessage()
	{
		if (윚() != null)
		{
			SpreadsheetGear.SheetType type = 윚().Type;
			// Other sheet types, and a null 윚(), fall through to the generic message.
			switch ((int)type)
			{
			case 1:
				return "Macro Sheet Not Supported";
			case 6:
				return "Visual Basic Module Sheet Not Supported";
			case 0:
				return "Dialog Sheet Not Supported";
			}
		}
		return "Invalid Workbook or Display Reference";
	}

	private void RefreshView()
	{
		this.좮().섯((컾)50);
	}
}
