/*
 * Base class for commands whose Execute and Undo steps run inside asynchronous UI jobs.
 * ExecuteAsync runs BeforeExecuteAsync and then DoWorkAsync, which passes Execute to the workbook
 * set; UndoAsync follows the same path with BeforeUndoAsync and Undo. A first run records the
 * active workbook view and tab, and redo and undo reactivate them before doing any work. An
 * exception is stored, shown through the UI manager if DisplayException is set, and turned into a
 * false result.
 */
namespace SpreadsheetGear.Commands
{
    public abstract class Command : System.IDisposable
    {
        private 滹 _uiManager;
        private ㆀ _workbook;
        private System.Exception _exception;
        private 쯖 _activeWorkbookView;
        private 티 _activeTab;
        private bool _displayException;
        internal bool UseIntegration;
        public Command(IWorkbook workbook) { Init(workbook); }
        internal Command(IWorkbookSet workbookSet) { Init(workbookSet as 扬); }
        internal Command() { }
        public abstract string DisplayText { get; }
        public abstract SpreadsheetGear.Commands.CommandUndoSupport UndoSupport { get; }
        internal 滹 UIManager { get { return _uiManager; } }
        internal SpreadsheetGear.Commands.CommandManager CommandManager { get { return UIManager.툦(); } }
        internal 劑 CommandManagerDelegate { get { return UIManager.찻(); } }
        internal IWorkbook Workbook { get { return _workbook; } }
        internal ㆀ WorkbookImpl { get { return _workbook; } }
        internal 扬 WorkbookSet { get { return ((툦)UIManager).샊; } }
        internal 쯖 WorkbookView { get { return _activeWorkbookView; } }
        internal bool DisplayException { get { return _displayException; } set { _displayException = value; } }
        internal System.Exception Exception { get { return _exception; } }
        internal bool HasException { get { return Exception != null; } }
        internal virtual bool HasValidUndoState { get { return true; } }
        public virtual void Dispose() { _uiManager = null; _workbook = null;  _activeTab = null; _activeWorkbookView = null; }
        /// <summary>
        /// By default Execute reports false and Undo reports true; subclasses override them to do
        /// the actual work.
        /// </summary>
        protected virtual bool Execute() { return false; }
        protected virtual bool Undo() { return true; }
        internal async System.Threading.Tasks.Task<bool> ExecuteAsync(쨯 uiJob, bool redo)
        {
            try
            {
                // Both steps are awaited through 쪔 with the job, and an exception from either ends
                // in the catch, so callers get false instead of a throw.
                await 쪔.솔(uiJob, BeforeExecuteAsync(uiJob, redo));
                return await 쪔.섯(uiJob, DoWorkAsync(uiJob, redo));
            }
            catch (System.Exception e)
            {
                await 쪔.솔(uiJob, HandleExceptionAsync(uiJob, e));
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<bool> UndoAsync(쨯 uiJob)
        {
            try
            {
                await 쪔.솔(uiJob, BeforeUndoAsync(uiJob));
                return await 쪔.섯(uiJob, WorkbookSet.샊(uiJob, (System.Func<bool>)(() => { return Undo(); })));
            }
            catch (System.Exception e)
            {
                await 쪔.솔(uiJob, HandleExceptionAsync(uiJob, e));
                return false;
            }
        }
        internal System.Threading.Tasks.Task<철> ShowConfirmationWithEventAsync(쨯 uiJob, string message, 쵪 button)
        {
            return 쪔.섯<철>(uiJob, UIManager.揭(uiJob, message, button));
        }
        internal virtual System.Threading.Tasks.Task BeforeExecuteAsync(쨯 uiJob, bool redo)
        {
            // On redo, the view and tab saved on the first run are reactivated instead of captured
            // again.
            if (redo) return ActivateAsync(uiJob);
            _activeWorkbookView = ((툦)UIManager).샊();
            if (null != _activeWorkbookView) _activeTab = _activeWorkbookView.__n20d5ab49f41ef3992a612e0b();
            return 쪔.샊;
        }
        internal virtual System.Threading.Tasks.Task BeforeUndoAsync(쨯 uiJob)
        {
            return ActivateAsync(uiJob);
        }
        internal virtual System.Threading.Tasks.Task<bool> DoWorkAsync(쨯 uiJob, bool redo) { return WorkbookSet.샊(uiJob, (System.Func<bool>)(() => { return Execute(); })); }
        /// <summary>
        /// Init(impl.쇹) sets _workbook to null, so the workbook has to be assigned after that call.
        /// </summary>
        internal void Init(IWorkbook workbook) { ㆀ impl = (ㆀ)workbook; Init(impl.쇹); _workbook = impl; }
        /// <summary>
        /// Also clears any stored exception and turns DisplayException back on, so each
        /// initialization starts with no recorded exception.
        /// </summary>
        internal void Init(扬 workbookSet) { _uiManager = 滹.샊(workbookSet, true); _workbook = null; _exception = null; _displayException = true; }
        /// <summary>
        /// The manager is captured before Dispose clears _uiManager, and the finally block makes 授
        /// run even if Dispose throws.
        /// </summary>
        internal void DisposeInternal() { var uiManager = UIManager; uiManager.挣(); try { Dispose(); } finally { uiManager.授(); } }

        private async System.Threading.Tasks.Task ActivateAsync(쨯 uiJob)
        {
            if (null != _activeWorkbookView)
            {
                await 쪔.솔(uiJob, _activeWorkbookView.퐟(uiJob, true));
                // The tab is reactivated only if it is still found in the collection returned by
                // its 싃().쌨().
                if (null != _activeTab && _activeTab.싃().쌨().Contains(_activeTab))
                    await 쪔.솔(uiJob, _activeTab.샊(uiJob, false));
            }
        }
        private System.Threading.Tasks.Task HandleExceptionAsync(쨯 uiJob, System.Exception exc)
        {
            // The exception is recorded even when it is not displayed, so HasException reports it
            // either way.
            _exception = exc;
            if (DisplayException) return 쪔.솔(uiJob, UIManager.摒(uiJob, exc));
            return 쪔.샊;
        }
    }
}
