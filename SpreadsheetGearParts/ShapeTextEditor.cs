/*
 * Provides in-place text editing for a shape through a panel that holds a borderless multiline
 * text box; one override adds the panel to the host view's controls and another removes it.
 * Showing the editor loads colors, font and text from the shape state, then schedules a layout
 * command that sizes the panel and text box and sets text alignment. Text edits are written back
 * as text content to the editing context and reported to the host view as a TextChanged shape
 * action, while key presses go through the context's command routing before default TextBox
 * handling. Hiding clears the bounds, the text and the cloned font.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

internal class ShapeTextEditor:䱁
{
internal class EditorPanel:Control
{
internal class EditorTextBox:TextBox,坍,짝
{
public EditorTextBox(ShapeTextEditor.EditorPanel owner)
{
panel = owner;
}
bool 짝.퐟()
{
return ContainsFocus;
}
bool 짝.풄()
{
return Focused;
}
private bool IsRichText()
{
return false;
}
簑 짝.퓩()
{
return 簑.솔;
}
void 짝.퐟(簑 mode)
{
}
void 짝.핎()
{
Focus();
}
private IFont GetRichFont()
{
return (IFont) null;
}
internal void Reset()
{
// Change notifications are turned off first so that clearing the text is not reported as an edit
// to the shape.
textChangedEnabled = false;
Text = "";
ClearBounds();
if (shapeFont != null)
{
// The default font is assigned before the shape font is disposed, so the text box never holds a
// disposed font.
Font = SystemFonts.DefaultFont;
shapeFont.Dispose();
shapeFont = (Font) null;
}
}
int 坍.SelectionLength
{
get
{
return SelectionLength;
}
}
private int GetSelectionStart()
{
return SelectionStart;
}
private void ClearUndo()
{
}
void 坍.퐟(int start, int length)
{
}
private void CutText()
{
Cut();
}
private void CopyText()
{
Copy();
}
private void PasteText()
{
Paste();
}
private void SelectEnd()
{
Select(Text.Length, 0);
}
void 坍.풄(int start, int length)
{
Select(start, length);
}
void 坍.퐟(䯜 content)
{
Text = ((絀) content).윚();
}
protected override bool IsInputKey(Keys keyData)
{
// Treating Tab as an input key lets the key reach this control's key handlers instead of being
// used for focus navigation.
if (keyData == Keys.Tab)
{
return true;
}
return base.IsInputKey(keyData);
}
protected override void OnGotFocus(EventArgs e)
{
base.OnGotFocus(e);
((䪭) panel.GetEditor()).샊(㭊.ShapeEditor);
}
protected override void OnKeyDown(KeyEventArgs e)
{
// The key state keeps the text box, key event state and editing context so the command callback
// can use them when it runs.
ShapeTextEditor.EditorPanel.EditorTextBox.KeyState state = new ShapeTextEditor.EditorPanel.EditorTextBox.KeyState();
state.textBox = this;
state.keyEventState = 膄.샊(e);
state.context = ((䪭) panel.GetEditor()).쪧();
state.context.샊(쨯.샊.ShapeEditorKeyDown, new Action<쨯>(state.Run));
膄.샊(e, state.keyEventState);
// Default TextBox key handling runs only when the routed handling left the event unhandled.
if (!e.Handled)
{
base.OnKeyDown(e);
}
}
protected override void OnKeyUp(KeyEventArgs e)
{
KeyEventState keyState = 膄.샊(e);
((䪭) panel.GetEditor()).쪧().샊((object) this, keyState);
膄.샊(e, keyState);
if (!e.Handled)
{
base.OnKeyUp(e);
}
}
protected override void OnMouseWheel(MouseEventArgs e)
{
panel.GetEditor().HandleMouseWheel(e);
}
protected override void OnTextChanged(EventArgs e)
{
base.OnTextChanged(e);
// This is false while text is loaded or reset, so programmatic changes are not written back to the
// shape.
if (textChangedEnabled)
{
	ShapeTextEditor editor = panel.GetEditor();
	if (((䪭) editor).왐())
	{
		((䪭) editor).섯();
		// The finally makes sure the call paired with the one before the try runs even if writing
		// the content or firing the action throws.
		try
		{
			((䪭) editor).쪧().샊((object) this, CreateTextContent());
			䱁.샊 state = panel.GetShapeState();
							editor.GetHostView().FireShapeAction(state.쉞(), ShapeActionType.TextChanged, (object) this);
		}
		finally
		{
			((䪭) editor).샊();
		}
	}
}
}
internal void LoadFromShape()
{
ClearBounds();
	䱁.샊 state = panel.GetShapeState();
this.BackColor = SpreadsheetGear.Drawing.Color.GetDrawingColor(((䪭.샊) state).__nee541f2b0e581284d33920b3());
	panel.BackColor = this.BackColor;
this.ForeColor = SpreadsheetGear.Drawing.Color.GetDrawingColor(((䪭.샊) state).__n08402d37a0bab73e7558605c());
				炠 fontSource = state.섯();
				string text;
				try
				{
					Font font = __n6eddb9ac3937b22887b0f765.샊(fontSource, ((䪭.샊) state).__n520a527eb11ef8e75871687a());
		// A clone is kept so the text box owns a font that Reset can dispose.
		shapeFont = (Font) font.Clone();
		Font = shapeFont;
				}
				finally
				{
					// This paired call on the state runs even if building the font throws.
					state.샊();
				}
text = ((䪭.샊) state).엫();
Text = text;
// The caret goes to the end of the text; notifications are enabled only after loading so the load
// is not reported as an edit.
Select(text.Length, 0);
textChangedEnabled = true;
}
private 䯜 CreateTextContent()
{
return ((䪭.샊) panel.GetShapeState()).왐().샊(Text, false);
}
private void ClearBounds()
{
// Only non-empty bounds are zeroed, which skips a redundant SetBounds call.
if (!Bounds.IsEmpty)
{
SetBounds(0, 0, 0, 0);
}
}
private EditorPanel panel;
private Font shapeFont;
private bool textChangedEnabled;
private sealed class KeyState
{
public 䭷 context;
public ShapeTextEditor.EditorPanel.EditorTextBox textBox;
public KeyEventState keyEventState;
public KeyState()
{
}
internal void Run(쨯 command)
{
CommandRunner.샊(command, context.샊(command, (object) textBox, keyEventState));
}
}
}
internal EditorPanel(ShapeTextEditor owner)
{
editor = owner;
// Owner painting, double buffering and redraw on resize are enabled for the panel.
SetStyle(ControlStyles.AllPaintingInWmPaint, true);
SetStyle(ControlStyles.UserPaint, true);
SetStyle(ControlStyles.ResizeRedraw, true);
SuspendLayout();
Cursor = Cursors.IBeam;
DoubleBuffered = true;
Margin = new Padding(0, 0, 0, 0);
Padding = new Padding(0, 0, 0, 0);
textBox = new ShapeTextEditor.EditorPanel.EditorTextBox(this);
textBox.BorderStyle = BorderStyle.None;
((Control) textBox).Margin = new Padding(0, 0, 0, 0);
textBox.Padding = new Padding(0, 0, 0, 0);
textBox.Multiline = true;
base.Controls.Add((Control) textBox);
ResumeLayout(false);
// The panel starts hidden with zero bounds and empty text until ShowEditor runs.
HideEditor();
}
internal ShapeTextEditor.EditorPanel.EditorTextBox GetTextBox()
{
return textBox;
}
protected override void Dispose(bool disposing)
{
// The text box is cleared after disposal so a second Dispose call skips it.
if (disposing && textBox != null)
{
((Component) textBox).Dispose();
textBox = (ShapeTextEditor.EditorPanel.EditorTextBox) null;
}
base.Dispose(disposing);
}
internal void HideEditor()
{
Visible = false;
ClearBounds();
textBox.Reset();
}
internal void ScheduleLayout()
{
// Scheduling is skipped when the editor check returns false; otherwise the scheduled command calls
// ApplyBounds.
if (!((䪭) GetEditor()).왐())
{
return;
}
((䪭.샊) GetShapeState()).쌨().샊(쨯.샊.ShapeEditorLayout, new Action<쨯>(ApplyBounds));
}
protected override void OnGotFocus(EventArgs e)
{
base.OnGotFocus(e);
((Control) textBox).Focus();
}
protected override void OnMouseDown(MouseEventArgs e)
{
base.OnMouseDown(e);
Focus();
}
protected override void OnMouseWheel(MouseEventArgs e)
{
GetEditor().HandleMouseWheel(e);
}
internal void ShowEditor()
{
textBox.LoadFromShape();
// Bounds are zeroed before showing so the panel does not appear at old bounds before the scheduled
// layout applies new ones.
ClearBounds();
Visible = true;
ScheduleLayout();
((Control) textBox).Focus();
}
private ShapeTextEditor GetEditor()
{
return editor;
}
private 䱁.샊 GetShapeState()
{
return ((䱁) GetEditor()).샊();
}
private void ClearBounds()
{
if (!Bounds.IsEmpty)
{
SetBounds(0, 0, 0, 0);
}
}
private void ApplyBounds(쨯 command)
{
			䯜 content = CommandRunner.샊<䯜>(command, GetShapeState().샊(command, Visible, true));
			砟 outerBounds = ((祎) content).씡();
			砟 textBounds = content.샊();
			HAlign alignment = ((絀) content).튋();
			((絀) content).쇹();
// The panel takes the outer bounds and the text box takes the text bounds, which are relative to
// the panel because the text box is its child control.
SetBounds(outerBounds.쏲(), outerBounds.쎍(), outerBounds.쌨(), outerBounds.싃());
((Control) textBox).SetBounds(textBounds.쏲(), textBounds.쎍(), textBounds.쌨(), textBounds.싃());
// Alignment is applied only while visible, and alignment values not listed leave TextAlign
// unchanged.
if (Visible)
{
switch (alignment)
{
case HAlign.Left:
textBox.TextAlign = HorizontalAlignment.Left;
break;
case HAlign.Center:
textBox.TextAlign = HorizontalAlignment.Center;
break;
case HAlign.Right:
textBox.TextAlign = HorizontalAlignment.Right;
break;
}
}
}
private ShapeTextEditor editor;
private EditorTextBox textBox;
}
internal ShapeTextEditor(䭷 context):base(context)
{
panel = new EditorPanel(this);
}
internal WorkbookView GetView()
{
return (WorkbookView) base.철();
}
internal override 坍 疮()
{
return panel.GetTextBox();
}
internal WorkbookView GetHostView()
{
return (WorkbookView) base.졉();
}
internal override 㦶 瘓()
{
return 㦶.Shape;
}
internal override void 癸(bool relayout)
{
// Panel visibility follows the base flag and is written only when it differs.
if (panel.Visible != base.쏲())
{
panel.Visible = base.쏲();
}
if (relayout)
{
panel.ScheduleLayout();
}
}
internal override void 盝(䪭.샊 state)
{
base.盝(state);
// As a child of the host view, the panel's bounds are in the host view's coordinates.
GetHostView().Controls.Add(panel);
}
internal override void 睂()
{
GetHostView().Controls.Remove(panel);
base.睂();
}
internal override void 瞧()
{
base.瞧();
// The null check and reset keep repeated calls from disposing the panel twice.
if (panel != null)
{
panel.Dispose();
panel = (EditorPanel) null;
}
}
internal override Task RefreshAsync(쨯 command)
{
// Hiding the editor clears its text, bounds and cloned font.
panel.HideEditor();
return 쪔.샊;
}
internal void HandleMouseWheel(MouseEventArgs e)
{
GetView().HandleMouseWheel(e);
}
internal override Task 硱(쨯 command)
{
CommandRunner.샊(base.硱(command));
panel.ShowEditor();
return 쪔.샊;
}
internal override void 砌(object sender, 䯜 content)
{
if (base.샊(sender))
{
return;
}
if (!((䪭.샊) base.샊()).왐().샊(content))
{
((䪭.샊) base.샊()).ⱌ(content);
}
}
private EditorPanel panel;
}
