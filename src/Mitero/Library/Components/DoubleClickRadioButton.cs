/*
 * A RadioButton that raises DoubleClickHandler whenever its window receives the message id held in
 * DOUBLECLICKEVENTMSGID.
 */
using System;
using System.Windows.Forms;

namespace Mitero.Library.Components {
    public class DoubleClickRadioButton : RadioButton {
        public event EventHandler DoubleClickHandler;
        //when user double clicks on a radio button this will Invoke an event
        private const int DOUBLECLICKEVENTMSGID = 0x0203;

        public DoubleClickRadioButton() :base(){
        }

        protected override void WndProc(ref Message m) {
            if (m.Msg == DOUBLECLICKEVENTMSGID) //invoke event if msgID set above
            {
                EventArgs args = new EventArgs();
                DoubleClickHandler?.Invoke(this, args);
            }
            // Every message, including that one, still goes to the base handler, so normal
            // radio-button behaviour is kept.
            base.WndProc(ref m);
        }
    }
}
