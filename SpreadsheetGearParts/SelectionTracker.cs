/// <summary>
/// Tracks the owner's current and previous selection to draw a square button near the selection and
/// an outline of the changed area. Draw calls Update first, which acts only when edit commands are
/// allowed and the 奆 setting's ㄛ() value is zero. Update takes the selection from the view target
/// when its 섯() is 1 and places the button around a corner of the selection's bounds or a layout
/// edge. SetSelection stores a range into the previous selection and flags a change only when the
/// range differs, while Reset copies the current selection back and clears that flag. HitTest
/// accepts points inside the button bounds grown by half their 쌨() value.
/// </summary>
internal class SelectionTracker {
    private 檢 _owner;
    private 砟 _buttonBounds;
    private 砟 _selectionBounds;
    private 砟 _changedBounds;
    private 娣 _selection;
    private 娣 _previousSelection;
    private bool _selectionChanged;

    internal SelectionTracker(檢 owner) { _owner = owner; }

    internal 娣 PreviousSelection { get { return _previousSelection; } }
    internal 娣 Selection { get { return _selection; } }
    internal 砟 SelectionBounds { get { return _selectionBounds; } }

    internal bool HitTest(int x, int y) {
        if (HasButton && SheetView.샊(x, y, true, false)) {
            砟 bounds = _buttonBounds;
            int inflate = bounds.쌨() * 50 / 100;
            bounds.섯(inflate, inflate);
            return bounds.솔(x, y);
        }
        return false;
    }

    internal bool IsSelectionExtended() {
        return _selectionChanged && _previousSelection.쉞(_selection) && !_selection.쉞(_previousSelection);
    }

    internal void Draw(燏 painter) {
        Update(painter.쒼());
        View.싃();
        if (HasButton) {
            擊 fill = painter.틝((欚)0);
            瘦 outline = painter.퍂((檵)9);
            painter.縊(fill, _buttonBounds);
            painter.羞(outline, _buttonBounds);
        }
        if (SelectionChanged && !_changedBounds.샊()) painter.샊(_changedBounds, painter.틝((欚)1), painter.틝((欚)2));
    }
    internal void Reset() {
        _previousSelection = _selection;
        _changedBounds = 砟.쉞;
        _selectionChanged = false;
    }
    internal void ClearButton() { _buttonBounds = 砟.쉞; }
    internal bool SetSelection(娣 range) { return SetSelection(range.얆(), range.좮(), range.씡(), range.졉()); }
    internal bool SetSelection(int row, int column, int rowCount, int columnCount) {
        if (!_previousSelection.쇹(row, column, rowCount, columnCount)) {
            _selectionChanged = true;
            _previousSelection.솔(row, column, rowCount, columnCount);
            return true;
        }
        return false;
    }

    private bool SelectionChanged { get { return _selectionChanged; } }
    private bool HasButton { get { return !_buttonBounds.샊(); } }
    private 柟 SheetView { get { return Owner.쇹(); } }
    private 鱫 Layout { get { return Owner.솔(); } }
    private 檢 Owner { get { return _owner; } }
    private 奆 Settings { get { return Owner.섯(); } }
    private 티 ActiveTab { get { return ((歬)View).싃(); } }
    private 潞 View { get { return Owner.샊(); } }
    private 砟 GetBounds(娣 range) { return Owner.샊(range, true); }

    private void Update(炠 context) {
        if (!Settings.AllowEditCommands || (int)Settings.ㄛ() != 0) return;
        鴵 target = View.싃().솔();
        if (target.섯() == 1) {
            _selection = target.쇹();
            if (!ActiveTab.샊(_selection)) {
                _selectionBounds = GetBounds(_selection);
                if (!_selectionBounds.샊()) {
                    int half = context.쌨(90) / 2;
                    int left = ActiveTab.섯(_selection) ? Layout.홽() + half + 1 : _selectionBounds.쇹();
                    int top = ActiveTab.솔(_selection) ? Layout.혘() + half + 1 : _selectionBounds.섯();
                    _buttonBounds = 砟.샊(left - half, top - half, left + half, top + half);
                }
            }
        }
        if (SelectionChanged) _changedBounds = GetBounds(_previousSelection);
    }
}
