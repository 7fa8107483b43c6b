/*
 * Shape contract for refreshing, adding and removing by location, creating, selecting, handles,
 * bounds and moving. GetStates returns a List<苆>, which is the type Move takes back together with
 * new bounds.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Windows
{
	internal interface IShapeManager : 쬌
	{
		Task RefreshAsync(쨯 context);
		Task AddAsync(쨯 context, dl location);
		Task RemoveAsync(쨯 context, dl location);
		/// <summary>
		/// Takes bounds, a shape and a select flag, and resolves to a pair of a 茫 item and a 柟
		/// value.
		/// </summary>
		Task<Tuple<茫, 柟>> CreateAsync(쨯 context, 燏 bounds, IShape shape, bool select);
		void Clear();
		炠 GetHandles();
		/// <summary>
		/// Returns the bounds as a 砟 and reports a handle number through the out parameter.
		/// </summary>
		砟 GetBounds(IShape shape, int index, bool includeBorder, out int handle);
		/// <summary>
		/// x and y are passed by ref, so the caller's coordinates are changed in place.
		/// </summary>
		void Adjust(茫 item, int index, ref int x, ref int y);
		List<苆> GetStates(IShapeRange shapes);
		IShapes GetShapes();
		IShapeRange GetSelection();
		茫 GetItem(쨯 context, int index);
		void ClearSelection();
		void SetSelection(IShapeRange shapes);
		Task SelectAsync(쨯 context, IShape shape);
		dl Normalize(dl location);
		Task ApplyAsync(쨯 context, 췏 change);
		/// <summary>
		/// Takes the shapes, a List&lt;苆&gt;, the new left, top, width and height, and a 穽 options
		/// value, and returns a bool.
		/// </summary>
		bool Move(IShapeRange shapes, List<苆> states, int left, int top, int width, int height, 穽 options);
		bool Contains(dl location);
	}
}
