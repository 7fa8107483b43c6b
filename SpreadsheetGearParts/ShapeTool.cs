/*
 * Handles mouse input over shapes in a workbook view. Hit testing records the shape under the
 * pointer in shared state, and the mouse handlers then act on that shape. On mouse down the tool
 * may climb from a grouped child to its parent group, then either starts caret text editing, runs
 * the shape explorer on a double click, changes the selection, or hands off to a drag tool. A
 * Replace selection chosen while climbing is held back until mouse up. The nested ControlShapeTool
 * only lets certain input kinds reach that logic.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Diagnostics.Tracing;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Forms;
using SpreadsheetGear;
using System.Windows.Forms.VisualStyles;
using SpreadsheetGear.Shapes;

/// <summary>
/// Subclasses supply how a shape is shown as pressed; everything else here works on the shape id
/// stored by the last hit test or by SetCurrentShapeAsync.
/// </summary>
internal abstract class ShapeTool : WorkbookTool
{
    /// <summary>
    /// Id of the shape that the mouse handlers act on, or -1 after a hit test that found nothing;
    /// GetCurrentShape looks it up on each call.
    /// </summary>
    private int shapeId;
    /// <summary>
    /// True only when the first, plain hit test found the shape; GetCursor shows Move for it and
    /// MouseDownAsync skips text editing for it.
    /// </summary>
    private bool isSelectionHit;
    /// <summary>
    /// Set by UpdateShapeState; cleared on any hit, but set true only on mouse down.
    /// </summary>
    private bool canEditText;
    private bool canDrag;
    /// <summary>
    /// Selection state of the chosen shape before this mouse down changed it, reread after a
    /// design-mode flush.
    /// </summary>
    private bool wasSelected;
    /// <summary>
    /// Selection action held from mouse down until MouseUpAsync applies it; None means nothing is
    /// pending.
    /// </summary>
    private SelectionAction pendingSelection;

    internal ShapeTool(ToolManager manager, ToolOptions options)
        : base(manager, options)
    {
    }

    internal abstract Task SetShapePressedAsync(ViewContext context, IShape shape, bool pressed);

    internal override bool WasShapeSelected
    {
        get { return wasSelected; }
    }

    internal bool IsSelectionHit
    {
        get { return isSelectionHit; }
    }

    private SelectionAction PendingSelection
    {
        get { return pendingSelection; }
        set { pendingSelection = value; }
    }

    internal void ClearPendingSelection()
    {
        PendingSelection = SelectionAction.None;
    }

    /// <summary>
    /// A selection hit takes priority, so a text-editable shape hit by the plain test still shows
    /// Move rather than IBeam.
    /// </summary>
    internal override ToolCursor GetCursor(ToolMouseArgs args)
    {
        if (isSelectionHit)
        {
            return ToolCursor.Move;
        }
        if (canEditText)
        {
            return ToolCursor.IBeam;
        }
        return ToolCursor.Arrow;
    }

    /// <summary>
    /// Tries a plain hit test first and falls back to a second test that also passes Scale(75).
    /// isSelectionHit is reset on every call, so it reflects only the latest pointer position.
    /// </summary>
    private ShapeInfo FindShape(ViewContext context, ToolMouseArgs args)
    {
        isSelectionHit = false;
        int x = args.GetX();
        int y = args.GetY();
        ShapeInfo shape = GetHitTester().HitTest(x, y);
        if (shape != null)
        {
            isSelectionHit = true;
        }
        else
        {
            shape = GetHitTester().HitTest(Scale(75), x, y);
        }
        if (shape != null)
        {
            shapeId = shape.GetId();
            // Passing false leaves canDrag as it was and can only clear canEditText.
            UpdateShapeState(shape, false);
        }
        else
        {
            shapeId = -1;
        }
        return shape;
    }

    internal ShapeInfo GetCurrentShape(ViewContext context)
    {
        return GetShapeManager().GetShape(context, shapeId);
    }

    internal override Task<bool> HitTestAsync(ViewContext context, ToolMouseArgs args)
    {
        return TaskHelper.FromResult(FindShape(context, args) != null);
    }

    internal Task<Tuple<bool, ShapeInfo>> HitTestShapeAsync(ViewContext context, ToolMouseArgs args)
    {
        ShapeInfo shape = FindShape(context, args);
        return TaskHelper.FromResult(new Tuple<bool, ShapeInfo>(shape != null, shape));
    }

    /// <summary>
    /// Sets the current shape without hit testing; the result simply echoes selectionHit.
    /// </summary>
    internal Task<bool> SetCurrentShapeAsync(ViewContext context, int id, bool selectionHit)
    {
        shapeId = id;
        isSelectionHit = selectionHit;
        return TaskHelper.FromResult(selectionHit);
    }

    /// <summary>
    /// Shows the press only on shapes that are not selected; PreviewMouseUpAsync releases it under
    /// the same check.
    /// </summary>
    internal override async Task PreviewMouseDownAsync(ViewContext context, ToolMouseArgs args)
    {
        await TaskHelper.Track(context, base.PreviewMouseDownAsync(context, args));
        ShapeInfo shape = GetCurrentShape(context);
        if (shape != null && !((SelectableShapeInfo)shape).IsSelected())
        {
            await TaskHelper.Track(context, SetShapePressedAsync(context, shape.GetShape(), true));
        }
    }

    internal override async Task PreviewMouseUpAsync(ViewContext context, ToolMouseArgs args)
    {
        await TaskHelper.Track(context, base.PreviewMouseUpAsync(context, args));
        ShapeInfo shape = GetCurrentShape(context);
        if (shape != null && !((SelectableShapeInfo)shape).IsSelected())
        {
            await TaskHelper.Track(context, SetShapePressedAsync(context, shape.GetShape(), false));
        }
    }

    internal override async Task<MouseTool> MouseDownAsync(ViewContext context, ToolMouseArgs args)
    {
        MouseTool result = await TaskHelper.TrackResult(context, base.MouseDownAsync(context, args));
        ShapeInfo shape = GetCurrentShape(context);
        // Without a shape, or when neither shape editing nor design mode is on, the base result is
        // returned untouched.
        if (shape == null || !AllowShapeEditing() && !IsDesignMode())
        {
            return result;
        }
        ClearPendingSelection();
        ShapeSelection selection = GetSelectionController().GetSelection();
        // Climbs from a grouped child towards its parent group. It stops when the parent is
        // already in the selection, or when the parent is selected and the click should reach the
        // child. Otherwise shapeId and shape move to the parent and the loop repeats.
        while (shape.GetSourceShape().IsChild)
        {
            IShape parent = shape.GetSourceShape().ParentGroup;
            if (selection.Contains(parent, false))
            {
                break;
            }
            int parentId = parent.ID;
            ShapeInfo parentShape = GetShapeManager().GetShape(context, parentId);
            if (((SelectableShapeInfo)parentShape).IsSelected())
            {
                // The stop rules apply only to a plain click or when the parent is the selection
                // anchor; a modified click on a non-anchor parent keeps climbing.
                if (!args.IsControlDown() && !args.IsShiftDown() || selection.IsAnchor(parent))
                {
                    // A type 7 shape stays on the child only in design mode. Any other type stays
                    // on the child only outside design mode, and a single click with editing
                    // allowed defers a Replace to mouse up.
                    if (shape.GetShapeType() == (ShapeType)7)
                    {
                        if (IsDesignMode())
                        {
                            break;
                        }
                    }
                    else if (!IsDesignMode())
                    {
                        if (AllowShapeEditing() && args.GetClickCount() == 1)
                        {
                            PendingSelection = SelectionAction.Replace;
                        }
                        break;
                    }
                }
            }
            shapeId = parentId;
            shape = parentShape;
        }
        // Repainted here and again in the finally block, so the shape redraws both before and
        // after the selection changes.
        shape.Invalidate();
        wasSelected = ((SelectableShapeInfo)shape).IsSelected();
        // On mouse down canDrag follows the lock state, and canEditText follows the text lock for
        // types 4 and 20.
        UpdateShapeState(shape, true);
        try
        {
            // A plain click that hit only through the second test, on a text-editable shape, ends
            // any current edit. It then commits, selects this shape alone, flushes and starts
            // caret editing, without dragging.
            if (!isSelectionHit && !args.IsControlDown() && !args.IsShiftDown() && AllowShapeEditing() && canEditText)
            {
                // A false result from TryEndEditAsync aborts the whole mouse down and returns the
                // base result.
                if (!await TaskHelper.TrackResult(context, GetTextEditor().TryEndEditAsync(context)))
                {
                    return result;
                }
                await TaskHelper.Track(context, GetShapeManager().CommitEditsAsync(context));
                await TaskHelper.TrackResult(context, GetSelectionController().SelectAsync(context, shape.GetShape(), SelectionAction.Replace, SelectionOption.Default, SelectionRefresh.All));
                await TaskHelper.TrackResult(context, GetSelectionController().FlushAsync(context));
                await TaskHelper.TrackResult(context, GetTextEditor().BeginEditAsync(context, TextEditMode.Caret));
                return result;
            }
            if (shape.IsDeleted())
            {
                return result;
            }
            if (!await TaskHelper.TrackResult(context, GetTextEditor().TryEndEditAsync(context)))
            {
                return result;
            }
            await TaskHelper.Track(context, GetShapeManager().CommitEditsAsync(context));
            // A double click runs the ShapeExplorer command when allowed and never changes the
            // selection or starts a drag.
            if (args.GetClickCount() == 2)
            {
                if (AllowShapeEditing() && GetViewSettings().AllowShapeExplorer)
                {
                    RunCommand("ShapeExplorer");
                }
                return result;
            }
            // Skipped when the group walk already deferred a Replace, so the selection is not
            // changed twice.
            if (PendingSelection == SelectionAction.None)
            {
                SelectionAction action = SelectionAction.None;
                SelectionOption option = SelectionOption.Default;
                bool selected = ((SelectableShapeInfo)shape).IsSelected();
                // With editing allowed, Ctrl or Shift toggles the shape. A plain click replaces
                // the selection only if the shape is unselected, so a click on a selected shape
                // keeps a multi-selection for dragging. Without editing, toggling works only for
                // type 7 in design mode.
                if (AllowShapeEditing())
                {
                    if (args.IsControlDown() || args.IsShiftDown())
                    {
                        if (selected)
                        {
                            // Removal is deferred so the selection holds until it is flushed.
                            action = SelectionAction.Remove;
                            option = SelectionOption.Deferred;
                        }
                        else
                        {
                            action = SelectionAction.Add;
                        }
                    }
                    else if (!selected)
                    {
                        action = SelectionAction.Replace;
                    }
                }
                else if ((args.IsControlDown() || args.IsShiftDown()) && IsDesignMode() && shape.GetShapeType() == (ShapeType)7)
                {
                    if (selected)
                    {
                        action = SelectionAction.Remove;
                        option = SelectionOption.Deferred;
                    }
                    else
                    {
                        action = SelectionAction.Add;
                    }
                }
                else if (!selected)
                {
                    action = SelectionAction.Replace;
                }
                if (action != SelectionAction.None)
                {
                    await TaskHelper.TrackResult(context, GetSelectionController().SelectAsync(context, shape.GetShape(), action, option, SelectionRefresh.All));
                }
                // Design mode flushes at once so wasSelected reflects the change just made.
                if (IsDesignMode())
                {
                    await GetSelectionController().FlushAsync(context);
                    wasSelected = ((SelectableShapeInfo)shape).IsSelected();
                }
            }
            // Dragging needs editing allowed, no modifier keys and an unlocked shape; the drag
            // tool returns control to this tool when it finishes.
            if (AllowShapeEditing() && !args.IsControlDown() && !args.IsShiftDown() && canDrag)
            {
                MouseTool dragTool = GetSelectionController().CreateDragTool();
                dragTool.SetReturnTool(this);
                result = dragTool;
            }
            return result;
        }
        finally
        {
            shape.Invalidate();
        }
    }

    /// <summary>
    /// Applies any Replace deferred by MouseDownAsync, then flushes; if the flush reports true the
    /// event is marked handled.
    /// </summary>
    internal override async Task<MouseTool> MouseUpAsync(ViewContext context, ToolMouseArgs args)
    {
        MouseTool result = await TaskHelper.TrackResult(context, base.MouseUpAsync(context, args));
        if (PendingSelection != SelectionAction.None)
        {
            ShapeInfo shape = GetCurrentShape(context);
            await TaskHelper.TrackResult(context, GetSelectionController().SelectAsync(context, shape.GetShape(), PendingSelection, SelectionOption.Deferred, SelectionRefresh.None));
            ClearPendingSelection();
        }
        if (await TaskHelper.TrackResult(context, GetSelectionController().FlushAsync(context)))
        {
            args.SetHandled(true);
        }
        return result;
    }

    /// <summary>
    /// Can activate whenever the selection controller is not tracking, or when its tracking can be
    /// interrupted.
    /// </summary>
    internal override bool CanActivate(ToolMouseArgs args)
    {
        return !GetSelectionController().IsTracking() || GetSelectionController().CanInterrupt();
    }

    /// <summary>
    /// Only an uncancelled deactivation completes the selection and drops a pending action; a
    /// cancelled one leaves both as they are.
    /// </summary>
    internal override async Task DeactivateAsync(ViewContext context, bool cancelled)
    {
        if (!cancelled)
        {
            await TaskHelper.Track(context, GetSelectionController().CompleteAsync(context));
            ClearPendingSelection();
        }
    }

    /// <summary>
    /// Types other than 4 and 20 always lose text editing, even on a hover hit test.
    /// </summary>
    private void UpdateShapeState(ShapeInfo shape, bool fromMouseDown)
    {
        if (fromMouseDown)
        {
            canDrag = !shape.IsLocked();
        }
        ShapeType type = shape.GetShapeType();
        if (type == (ShapeType)4 || type == (ShapeType)20)
        {
            if (fromMouseDown)
            {
                canEditText = !shape.IsTextLocked();
            }
        }
        else
        {
            canEditText = false;
        }
    }

    /// <summary>
    /// Always shows the hand cursor and filters mouse down by input kind before the shared shape
    /// handling.
    /// </summary>
    internal abstract class ControlShapeTool : ShapeTool
    {
        private bool suppressClick;

        internal ControlShapeTool(ToolManager manager, ToolOptions options)
            : base(manager, options)
        {
        }

        internal override bool SuppressClick
        {
            get { return suppressClick; }
        }

        internal override ToolCursor GetCursor(ToolMouseArgs args)
        {
            return ToolCursor.Hand;
        }

        /// <summary>
        /// Activate input always reaches the shared handling. Select input reaches it only for an
        /// already selected shape, and on an unselected shape it sets suppressClick instead. Other
        /// input kinds, or no current shape, give MouseTool.NullToolTask.
        /// </summary>
        internal override Task<MouseTool> MouseDownAsync(ViewContext context, ToolMouseArgs args)
        {
            suppressClick = false;
            ShapeInfo shape = GetCurrentShape(context);
            if (shape != null)
            {
                bool handle;
                switch (args.GetInputKind())
                {
                    case ViewContext.InputKind.Activate:
                        handle = true;
                        break;
                    case ViewContext.InputKind.Select:
                        handle = ((SelectableShapeInfo)shape).IsSelected();
                        suppressClick = !((SelectableShapeInfo)shape).IsSelected();
                        break;
                    default:
                        handle = false;
                        break;
                }
                if (handle)
                {
                    return base.MouseDownAsync(context, args);
                }
            }
            return MouseTool.NullToolTask;
        }
    }
}
