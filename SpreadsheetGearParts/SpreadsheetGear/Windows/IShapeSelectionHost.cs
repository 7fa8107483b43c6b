/*
 * Shape selection contract parallel to IShapeManager but working with 薉 items, plus activation.
 * TryActivateAsync reports success as a bool, while ActivateAsync returns a bare Task.
 */
using System;
using System.Threading.Tasks;
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Windows
{
	internal interface IShapeSelectionHost
	{
		Task RefreshAsync(쨯 context);
		Task<bool> TryActivateAsync(쨯 context);
		Task ActivateAsync(쨯 context);
		Task DeactivateAsync(쨯 context);
		炠 GetHandles();
		/// <summary>
		/// Receives a 恠 state and returns a bool together with a 恠 value of the same type. The
		/// extend flag comes in alongside the item and location.
		/// </summary>
		Task<Tuple<bool, 恠>> DragAsync(쨯 context, 薉 item, dl location, 恠 state, bool extend);
		薉 GetItem(쨯 context, int index);
		IShapeRange GetSelection();
		void SetSelection(IShapeRange shapes);
		void ClearSelection();
		dl Normalize(dl location);
		/// <summary>
		/// Unlike the IShapeManager form, this one reports a bool result.
		/// </summary>
		Task<bool> SelectAsync(쨯 context, 薉 item);
		Task ApplyAsync(쨯 context, 췏 change);
		bool Contains(dl location);
	}
}
