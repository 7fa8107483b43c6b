/*
 * ICellEditor exposes the edit text, status flags and an ITextEditor, with methods to begin, end,
 * commit or cancel an edit in both blocking and awaitable forms. ITextEditor covers read-only
 * state, font, selection, caret scrolling and changes bracketed by BeginChange and EndChange.
 */
using System.Threading.Tasks;

namespace SpreadsheetGear.Windows
{
	internal interface ICellEditor : 쩂
	{
		string Caption { get; }
		ITextEditor TextEditor { get; }
		object Owner { get; }
		string EditText { get; set; }
		bool IsEditing { get; }
		滹 State { get; }
		bool IsModified { get; }
		/// <summary>
		/// The state value, selectAll and replace are passed together when the edit begins.
		/// </summary>
		Task BeginEditAsync(쨯 context, 滹 state, bool selectAll, bool replace);
		/// <summary>
		/// EndEdit takes commit as a flag, while CommitAsync and CancelAsync split the same choice
		/// into two awaitable calls.
		/// </summary>
		void EndEdit(bool commit);
		Task CommitAsync(쨯 context);
		void Cancel();
		void OnInput(object sender, 킒 e);
		Task CancelAsync(쨯 context);
		void Apply(䯜 change);
	}

	internal interface ITextEditor : 짝
	{
		bool IsReadOnly { get; }
		IFont Font { get; }
		int SelectionLength { get; }
		int SelectionStart { get; }
		void SelectAll();
		void Select(int start, int length);
		void ClearSelection();
		void ScrollToCaret();
		void BeginChange();
		void EndChange();
		void ExtendSelection(int start, int end);
		void Apply(䯜 change);
	}
}
