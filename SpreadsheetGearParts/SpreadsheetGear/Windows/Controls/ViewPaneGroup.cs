/*
 * Updates every pane of the group in list order, awaiting each before starting the next, so they
 * write to the shared buffer and dirty region one at a time.
 */
using System.Threading.Tasks;

namespace SpreadsheetGear.Windows.Controls;

internal abstract partial class ViewPaneGroup : PaneGroupBase, Panes.IPaneOwner, IPaneGroup, IUpdatable
{
	internal async Task UpdatePanesAsync(UpdateContext context, UpdateReason reason, CellBuffer buffer, DirtyRegion dirty)
	{
		Ui.UIList<ViewPane> panes = GetPanes();
		for (int i = 0; i < panes.Count; i++)
			await UiTask.Run(context, panes[i].UpdateAsync(context, reason, buffer, dirty));
	}
}
