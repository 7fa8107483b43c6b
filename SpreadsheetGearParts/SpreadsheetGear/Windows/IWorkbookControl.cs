/*
 * Central contract of the workbook control: the current workbook, sheet and cell, render surfaces
 * and layout, settings, editing and selection state, commands, copy, cut and paste, printing,
 * scrolling and coordinate conversion. Many operations come both as a blocking call and as an
 * awaitable one taking a 쨯 context. Work is handed to Invoke, BeginInvoke, InvokeAsync and
 * RunAsync overloads, each with a 쨯.샊 priority. Services are reached through PlatformServices,
 * Dialogs, ServiceFactory, MessagePanel and GetEditor.
 */
using System;
using System.Threading.Tasks;
using SpreadsheetGear.Commands;
using SpreadsheetGear.Printing;
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Windows
{
	internal interface IWorkbookControl : 쯖, 쪧, 짝
	{
		IRange CurrentCell { get; }
		IChartSheet ActiveChartSheet { get; set; }
		CommandManager CommandManager { get; }
		/// <summary>
		/// Two CommandManager instances are exposed, CommandManager and SecondaryCommandManager.
		/// </summary>
		CommandManager SecondaryCommandManager { get; }
		ISheet CurrentSheet { get; set; }
		int ActiveSheetIndex { get; set; }
		/// <summary>
		/// The awaitable counterpart of the ActiveSheetIndex setter, taking a context.
		/// </summary>
		Task SetActiveSheetIndexAsync(쨯 context, int index);
		IWorkbook CurrentWorkbook { get; set; }
		扬 TabOrder { get; set; }
		IWorkbookWindowInfo WorkbookWindowInfo { get; }
		IWorksheet CurrentWorksheet { get; set; }
		IWorksheetWindowInfo WorksheetWindowInfo { get; }
		bool AllowChartExplorer { get; set; }
		bool AllowEditCommands { get; set; }
		bool AllowRangeExplorer { get; set; }
		bool AllowShapeExplorer { get; set; }
		bool AllowWorkbookDesigner { get; set; }
		bool AllowWorkbookExplorer { get; set; }
		bool BackgroundCalculation { get; set; }
		歬 Renderer { get; }
		歬 HeaderRenderer { get; }
		屮 HorizontalScroller { get; }
		朕 Layout { get; }
		/// <summary>
		/// Layout is available as a property, as a blocking call and as an awaitable call; the two
		/// calls take a context.
		/// </summary>
		朕 GetLayout(쨯 context);
		Task<朕> GetLayoutAsync(쨯 context);
		티 Metrics { get; }
		IWorkbookWindowInfo DefaultWorkbookWindowInfo { get; }
		bool CanActivate(ISheet sheet);
		潞 Surface { get; }
		w Host { get; }
		潞 HeaderSurface { get; }
		潞 OverlaySurface { get; }
		IPlatformServices PlatformServices { get; }
		촅 Settings { get; }
		bool IsReady { get; }
		dr Theme { get; }
		IDialogService Dialogs { get; }
		bool IsEditing { get; }
		bool IsDragging { get; }
		bool IsSelecting { get; }
		string StatusText { get; set; }
		string FormulaText { get; set; }
		bool IsDirty { get; set; }
		IServiceFactory ServiceFactory { get; }
		int Zoom { get; }
		bool HasFocus { get; }
		bool ShowHeaders { get; set; }
		bool ShowTabs { get; set; }
		/// <summary>
		/// IsMouseCaptured only reads capture and MouseCaptured only writes it, the same split as
		/// IsEnabled and Enabled on IControlItem.
		/// </summary>
		bool IsMouseCaptured { get; }
		bool MouseCaptured { set; }
		bool IsProtected { get; }
		bool IsReadOnly { get; }
		bool EnableShapes { get; set; }
		屮 VerticalScroller { get; }
		朕 FrozenLayout { get; }
		object Owner { get; }
		IRange EditRange { get; set; }
		様 SelectionState { get; }
		IShapeRange SelectedShapes { get; set; }
		氶 ClipboardData { get; }
		淊 CommandContext { get; }
		IMessagePanel MessagePanel { get; }
		bool IsDisposed { get; }
		/// <summary>
		/// Pending changes are read and set through methods, apart from the IsDirty property.
		/// </summary>
		bool HasPendingChanges();
		void SetPendingChanges(bool value);
		滹 State { get; }
		string Title { get; set; }
		void Initialize();
		void Activate(쨯 context);
		void Copy();
		Task CopyAsync(쨯 context);
		void Cut();
		Task CutAsync(쨯 context);
		void Dispose();
		void ClearSelection();
		/// <summary>
		/// Execute returns a bool, and ExecuteAsync yields the same as a Task&lt;bool&gt;.
		/// </summary>
		bool Execute(Command command);
		Task<bool> ExecuteAsync(쨯 context, Command command);
		ICellEditor GetEditor();
		/// <summary>
		/// Each validator yields a bool with a string. This one checks text for a 㨛 item, and the
		/// next two check text against a range and a source range.
		/// </summary>
		Task<Tuple<bool, string>> ValidateAsync(쨯 context, 㨛 item, string text);
		Task<Tuple<bool, string>> ValidateRangeAsync(쨯 context, IRange range, IRange source, string text);
		Task<Tuple<bool, string>> ValidateFormulaAsync(쨯 context, IRange range, IRange source, string text);
		Task<bool> SelectAsync(쨯 context, IRange range);
		Task<bool> SelectAsync(쨯 context, IShapeRange shapes);
		void SetMode(溔 mode);
		/// <summary>
		/// InvokeAsync accepts an Action&lt;쨯&gt;, a Func&lt;쨯, Task&gt; or a Func&lt;쨯,
		/// Task&lt;T&gt;&gt;. Invoke accepts an Action&lt;쨯&gt; or a plain Action, and BeginInvoke
		/// accepts only an Action&lt;쨯&gt;.
		/// </summary>
		Task InvokeAsync(쨯.샊 priority, Action<쨯> action);
		Task InvokeAsync(쨯.샊 priority, Func<쨯, Task> action);
		Task<T> InvokeAsync<T>(쨯.샊 priority, Func<쨯, Task<T>> action);
		void Invoke(쨯.샊 priority, Action<쨯> action);
		void Invoke(쨯.샊 priority, Action action);
		void BeginInvoke(쨯.샊 priority, Action<쨯> action);
		/// <summary>
		/// RunAsync covers the InvokeAsync callback shapes and also accepts a plain Action.
		/// </summary>
		Task RunAsync(쨯.샊 priority, Action action);
		Task RunAsync(쨯.샊 priority, Action<쨯> action);
		Task RunAsync(쨯.샊 priority, Func<쨯, Task> action);
		Task<T> RunAsync<T>(쨯.샊 priority, Func<쨯, Task<T>> action);
		/// <summary>
		/// SuspendLayout and ResumeLayout form a pair with no arguments.
		/// </summary>
		void SuspendLayout();
		void ResumeLayout();
		void Render(砟 bounds, 㶨 target, 췏 change);
		bool CanEdit(bool checkProtection, bool checkShapes);
		Task<IRange> GetCellAsync(쨯 context, int row, int column);
		void Paste();
		Task PasteAsync(쨯 context);
		/// <summary>
		/// Takes the paste type, the operation, skipBlanks and transpose; PasteSpecialAsync takes
		/// the same arguments after a context.
		/// </summary>
		void PasteSpecial(PasteType pasteType, PasteOperation pasteOperation, bool skipBlanks, bool transpose);
		Task PasteSpecialAsync(쨯 context, PasteType pasteType, PasteOperation pasteOperation, bool skipBlanks, bool transpose);
		/// <summary>
		/// Print and PrintPreview each have a form with a PrintWhat and a form without one.
		/// </summary>
		void Print(bool showPrintDialog);
		void Print(PrintWhat printWhat, bool showPrintDialog);
		void PrintPreview();
		void PrintPreview(PrintWhat printWhat);
		/// <summary>
		/// Transform and InverseTransform each map a 砟 to a 砟, and GetTransform returns a 砟 without
		/// taking one.
		/// </summary>
		砟 Transform(砟 bounds);
		砟 InverseTransform(砟 bounds);
		砟 GetTransform();
		Task UpdateAsync();
		Task RefreshAsync();
		void Reset();
		/// <summary>
		/// RewindLock takes an int count, and UnwindLock returns an int.
		/// </summary>
		void RewindLock(int rewindCount);
		int UnwindLock();
		/// <summary>
		/// Scrolls to a cell range with a 䃐 position and select and activate flags. The overload
		/// below scrolls to a shape range with a 䉤 position instead.
		/// </summary>
		Task ScrollToAsync(쨯 context, IRange range, 䃐 position, bool select, bool activate);
		Task ScrollToAsync(쨯 context, IShapeRange shapes, 䉤 position);
		dn GetScrollInfo(bool horizontal, bool vertical);
		/// <summary>
		/// Three forms: both bars at once, each with visibility, enablement, value, maximum and
		/// viewport; one bar chosen by horizontal, with visibility, range and step sizes; and one
		/// bar with only value, range and viewport.
		/// </summary>
		void UpdateScrollBars(bool horizontalVisible, bool verticalVisible, bool horizontalEnabled, bool verticalEnabled, int horizontalValue, int horizontalMaximum, int horizontalViewport, int verticalValue, int verticalMaximum, int verticalViewport);
		void UpdateScrollBars(bool horizontal, bool visible, int value, int minimum, int maximum, int smallChange, int largeChange);
		void UpdateScrollBars(bool horizontal, int value, int minimum, int maximum, int viewport);
		void Navigate(NavigationKind kind);
		void SetBusy(bool busy);
		void Apply(템 change);
		溔 Mode { get; set; }
		/// <summary>
		/// Converts x, y into a fractional row and column as doubles. The async forms return a
		/// tuple, the sync forms below use out parameters, and each direction has an overload that
		/// adds RangeLocationFlags.
		/// </summary>
		Task<Tuple<double, double>> LocationToRangeAsync(쨯 context, double x, double y);
		Task<Tuple<double, double>> LocationToRangeAsync(쨯 context, double x, double y, SpreadsheetGear.Controls.RangeLocationFlags flags);
		/// <summary>
		/// The reverse direction: a row and column in, x and y out.
		/// </summary>
		Task<Tuple<double, double>> RangeToLocationAsync(쨯 context, double row, double col);
		Task<Tuple<double, double>> RangeToLocationAsync(쨯 context, double row, double col, SpreadsheetGear.Controls.RangeLocationFlags flags);
		IRange GetCell(int row, int column);
		void LocationToRange(double x, double y, out double row, out double col);
		void LocationToRange(double x, double y, out double row, out double col, SpreadsheetGear.Controls.RangeLocationFlags flags);
		void RangeToLocation(double row, double col, out double x, out double y);
		void RangeToLocation(double row, double col, out double x, out double y, SpreadsheetGear.Controls.RangeLocationFlags flags);
	}
}
