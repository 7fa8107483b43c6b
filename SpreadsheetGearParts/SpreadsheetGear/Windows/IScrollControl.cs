/*
 * Scroll bar contract covering value, range, step sizes and viewport. BeginUpdate and EndUpdate
 * bracket batches of changes, GetState reads every setting in one call, and IExtendedScrollControl
 * adds tabs with a title and description.
 */
namespace SpreadsheetGear.Windows
{
	internal interface IScrollControl
	{
		䥾 Kind { get; set; }
		/// <summary>
		/// MaxValue has only a getter; the maximum is set through SetRange together with the
		/// minimum.
		/// </summary>
		int MaxValue { get; }
		int Value { get; set; }
		int Minimum { get; set; }
		int ViewportSize { get; }
		int SmallChange { get; set; }
		int LargeChange { get; set; }
		string Caption { get; }
		void Reset();
		/// <summary>
		/// Returns seven values through out parameters, including an enabled state that has no
		/// property of its own.
		/// </summary>
		void GetState(out int minimum, out int maximum, out int value, out int smallChange, out int largeChange, out int viewportSize, out bool enabled);
		void BeginUpdate();
		void EndUpdate();
		void Refresh();
		void SetRange(int minimum, int maximum);
		void Invalidate();
		void SetOwner(object owner);
		/// <summary>
		/// The second SetOwner overload adds a 浥 options value.
		/// </summary>
		void SetOwner(object owner, 浥 options);
		void Execute(쨯 context, object sender, 킒 e);
	}

	internal interface IExtendedScrollControl : IScrollControl
	{
		/// <summary>
		/// TabCount reports how many tabs there are, and SelectTab takes a tab index.
		/// </summary>
		int TabCount { get; }
		string Title { get; }
		string Description { get; }
		void SelectTab(int index);
	}
}
