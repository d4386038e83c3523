/*
 * A TextBox that, while HardwareKeyWrapperNT is in assign mode, passes its own key events and the
 * wrapper's HardwareKeyPress events on to the wrapper's KeyDown and KeyUp. Losing focus ends
 * assign mode and raises EndKeyAssignEvent.
 */
using System;
using System.Windows.Forms;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;

namespace ZenriTix.OBTATIX.FenteNor.WindowsCE
{
    public class TextBoxAdv : TextBox
    {
        public event OnHandlerNT EndKeyAssignEvent = null;

        public TextBoxAdv()
        {
            HardwareKeyWrapperNT.Instance.HardwareKeyPress += new KeyEventHandler(FakeKeyDown);
        }

        ~TextBoxAdv()
        {
            HardwareKeyWrapperNT.Instance.HardwareKeyPress -= new KeyEventHandler(FakeKeyDown);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a new delegate works because delegates compare equal when target and
                // method match.
                HardwareKeyWrapperNT.Instance.HardwareKeyPress -= new KeyEventHandler(FakeKeyDown);
            }
            base.Dispose(disposing);
        }

        private void FakeKeyDown(Object sender, KeyEventArgs e)
        {
            if (HardwareKeyWrapperNT.Instance.AssignMode)
            {
                HardwareKeyWrapperNT.Instance.KeyDown(e);
            }
        }

        /// <summary>
        /// base.OnKeyDown is not called, so KeyDown handlers on this control are never raised.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (HardwareKeyWrapperNT.Instance.AssignMode)
            {
                HardwareKeyWrapperNT.Instance.KeyDown(e);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (HardwareKeyWrapperNT.Instance.AssignMode)
            {
                HardwareKeyWrapperNT.Instance.KeyUp(e);
            }

        }

        /// <summary>
        /// This empty override means the GotFocus event is not raised.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Assign mode is turned off before EndKeyAssignEvent fires, so its handlers already
            // see it ended.
            HardwareKeyWrapperNT.Instance.SetAssignMode(false);

            if (EndKeyAssignEvent != null)
            {
                EndKeyAssignEvent(this);
            }            
        }
     }
}
