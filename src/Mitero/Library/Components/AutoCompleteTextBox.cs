/*
 * A text box that offers the Values starting with the word being typed, a word being the text
 * after the last WordDelimeter before the caret; Enter or a click on an offer puts it in place of
 * the word. Its RootElement is there for the forms' designer code.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;

namespace Mitero.Library.Components
{
    public class AutoCompleteTextBox : TextBox, ISupportInitialize
    {
        /// <summary>
        /// The offer list is added to the text box's parent, not to the text box, so it can show
        /// below it over sibling controls; IntegralHeight keeps only whole rows within the 100
        /// pixels.
        /// </summary>
        private readonly ListBox _offers = new ListBox { Visible = false, IntegralHeight = true, Height = 100 };

        public AutoCompleteTextBox()
        {
            // A click first selects the clicked item, so Accept takes that item.
            _offers.Click += (s, e) => Accept();
        }

        public string[] Values { get; set; }

        public char WordDelimeter { get; set; } = ' ';

        [Browsable(false)]
        public RootRadElement RootElement { get; } = new RootRadElement();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The word before the caret, where it starts, and its length.</summary>
        private string CurrentWord(out int start)
        {
            int caret = SelectionStart;
            // The search starts one character before the caret, so with "ab cd" and the caret at 5
            // the last space is at 2, start is 3 and the word is "cd".
            start = Text.LastIndexOf(WordDelimeter, System.Math.Max(caret - 1, 0)) + 1;
            // With the caret at 0 and a delimiter at 0, the search gives 0 and start would be 1,
            // past the caret; the clamp gives an empty word instead.
            if (start > caret)
            {
                start = caret;
            }
            return Text.Substring(start, caret - start);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            int start;
            string word = CurrentWord(out start);
            // Only values longer than the word are offered, so a word already typed in full brings
            // no list; case is ignored.
            var offers = word.Length == 0 || Values == null ? new string[0]
                : Values.Where(v => v.StartsWith(word, StringComparison.CurrentCultureIgnoreCase) && v.Length > word.Length).ToArray();
            // Without a parent there is no control to show the list in.
            if (offers.Length == 0 || Parent == null)
            {
                _offers.Visible = false;
                return;
            }
            _offers.Items.Clear();
            _offers.Items.AddRange(offers);
            _offers.SelectedIndex = 0;
            if (_offers.Parent != Parent)
            {
                Parent.Controls.Add(_offers);
            }
            // The list is placed just under the text box, at most 300 pixels wide.
            _offers.SetBounds(Left, Bottom, System.Math.Min(Width, 300), _offers.Height);
            _offers.Visible = true;
            _offers.BringToFront();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (_offers.Visible && (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up))
            {
                // Up and Down move the selection and stop at the first and last item.
                _offers.SelectedIndex = System.Math.Max(0, System.Math.Min(_offers.Items.Count - 1, _offers.SelectedIndex + (e.KeyCode == Keys.Down ? 1 : -1)));
                e.Handled = true;
            }
            else if (_offers.Visible && e.KeyCode == Keys.Enter)
            {
                Accept();
                // SuppressKeyPress keeps Enter from also reaching the text box as a key press.
                e.Handled = e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                _offers.Visible = false;
            }
            base.OnKeyDown(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // A click on the list moves focus to it, so the list stays visible until that click
            // accepts.
            if (!_offers.Focused)
            {
                _offers.Visible = false;
            }
        }

        private void Accept()
        {
            if (_offers.SelectedItem == null)
            {
                return;
            }
            int start;
            string word = CurrentWord(out start);
            string offer = (string)_offers.SelectedItem;
            _offers.Visible = false;
            // Only the word before the caret is replaced, and the text after the caret is kept.
            Text = Text.Substring(0, start) + offer + Text.Substring(start + word.Length);
            SelectionStart = start + offer.Length;
            Focus();
        }
    }
}
