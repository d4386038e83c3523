/*
 * Runs one ThreadStart operation through a state machine that the caller's timers drive.
 * StartUsing arms the instance and records it as the static current operation. Each OnTimer call
 * then moves the state from START to CONTINUE (thread mode) or FINISH (inline call), and then to
 * IDLE, raising OnContinueEvent along the way and OnStopEvent at the end. While the static active
 * flag is set and a stop handler is attached, OnFastTimer draws an animated picture and remembers
 * its bounds, so MouseClick can turn a tap there into OnStopEvent. The active flag, current
 * operation and cursor mode are static, so all instances share them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using LocalOpenNETCF.Drawing;
using LocalOpenNETCF.Threading;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    /*
     *	Service class implementing the new multithreading operation support (when it can't be made asynchronously)
     */
    public class AsynchronousOperationNT : IDisposable
    {
#region Variables Declaration

        /* Public parameters */
        public event OnHandlerNT OnContinueEvent;
        /// <summary>
        /// Raised at normal completion and on a tap of the drawn picture; when nothing is
        /// subscribed, OnFastTimer draws nothing and MouseClick ignores input.
        /// </summary>
        public event OnHandlerNT OnStopEvent;
        public event OnHandlerNT OnFinishEvent;

        /* Private parameters */
        private IRealApplicationNT             m_IRealApplication                 = null;
        /// <summary>
        /// Only StartUsing moves the state out of IDLE; OnTimer's FINISH step returns it there.
        /// </summary>
        private AsynchronousOperationStateNT   m_CurrentState                     = AsynchronousOperationStateNT.IDLE_OPERATION;
        private AsynchronousOperationModeNT    m_CurrentMode                      = AsynchronousOperationModeNT.ASYNCHRONOUS_MODE;
        private ThreadStart                    m_AsynchronousOperation            = null;
        /// <summary>
        /// Set only in asynchronous mode, from START until FINISH; the CONTINUE step polls IsAlive
        /// on it.
        /// </summary>
        private ThreadEx                       m_AsynchronousOperationThread      = null;
        /// <summary>
        /// The frame shown on the next fast tick; OnFastTimer advances it after loading the current
        /// one.
        /// </summary>
        private ImageResourceNT                m_CurrentImage                     = ImageResourceNT.IDR_PNG_TIM_01;
        /// <summary>
        /// Stays Empty until the first draw, so clicks before then never match.
        /// </summary>
        private Rectangle                      m_ButtonRectangle                  = Rectangle.Empty;
        private amBitmap                       m_ButtonBitmap                     = new amBitmap(ImageResourceNT.IDR_FAKE_BITMAP);
        private amBitmap                       m_ButtonPressedBitmap              = new amBitmap(ImageResourceNT.IDR_FAKE_BITMAP);

        /// <summary>
        /// Static, so it covers every instance: OnTimer sets it at START and clears it at FINISH.
        /// </summary>
        private static bool                m_IsAnyThreadActive   = false;
        private static AsynchronousOperationNT m_CurrentOperation    = null;
        private static AsynchronousOperationCursorModeNT m_CursorMode         = AsynchronousOperationCursorModeNT.KEYBOARD_DIALOG; /* Default */

#endregion

#region Operation Management Procedures

        /* Constructor-Destructor */
        public AsynchronousOperationNT(PanelBaseNT ParentPanel, ThreadStart AsynchronousOperation)
        {
            // The delegate runs later from OnTimer, either on its own thread or inline.
            m_AsynchronousOperation = AsynchronousOperation;
        }
        public virtual void Dispose()
        {
            // Clears the shared current operation even when another instance holds it.
            m_CurrentOperation = null;
        }

        /* Properties */
        public static    AsynchronousOperationNT CurrentOperation    { get{ return m_CurrentOperation; }    set{ m_CurrentOperation = value;    } }
        public static                      bool IsAnyThreadActive    { get{ return m_IsAnyThreadActive; } }
        /// <summary>
        /// The backing field is static, so a value set through any instance applies to all of them.
        /// </summary>
        public AsynchronousOperationCursorModeNT CursorMode        { get{ return m_CursorMode;        } set{ m_CursorMode = value;        } }
        public AsynchronousOperationStateNT      CurrentState      { get{ return m_CurrentState;      } }

#endregion

#region Service Procedures

        /* Operation Start-Stop procedures */
        public void StartUsing(AsynchronousOperationModeNT AsynchronousOperationMode, IRealApplicationNT IRealApplication)
        {
            /* Save the mode */
            m_IRealApplication = IRealApplication;
            m_CurrentMode      = AsynchronousOperationMode;
            // Only records the request; nothing runs until the next OnTimer call.
            m_CurrentState     = AsynchronousOperationStateNT.START_OPERATION;
            m_CurrentOperation = this;
            // Resets the shared cursor mode, so a LIST_DIALOG choice must be set after StartUsing.
            m_CursorMode       = AsynchronousOperationCursorModeNT.KEYBOARD_DIALOG;
        }

        /* Fast timer interface */
        public void OnFastTimer(GraphicsEx RealGraphics, Rectangle RealRectangle, bool IsPressed, Point Location)
        {
            /* Check if we should draw the indicator */
            if(m_CurrentState == AsynchronousOperationStateNT.IDLE_OPERATION || m_IsAnyThreadActive == false || OnStopEvent == null)
                return;

            /* Continue processing of the thread */
            amBitmap    TimerBitmap = new amBitmap(m_CurrentImage);
            // Steps the resource value by one up to 256; for example 255 becomes 256, and at 256
            // it wraps back to IDR_PNG_TIM_01.
            if(((int)m_CurrentImage) < 256)
            {
                m_CurrentImage  = (ImageResourceNT)(((int)m_CurrentImage) + 1);
            }
            else
            {
                m_CurrentImage  = ImageResourceNT.IDR_PNG_TIM_01;
            }
            
            /* Draw the picture on our main surface */
            Point LocationInWindow = new Point(0, 0);
            if(CursorMode == AsynchronousOperationCursorModeNT.LIST_DIALOG)
            {
                // List dialogs use a fixed layout position instead of centring.
                LocationInWindow = LayoutNT.GetPosition(LayoutPositionsNT.ASYNCHRONOUS_OPERATION_CURSOR_POSITION);
            }
            else
            {
                // Centres the frame; for example a 240x320 area with a 32x32 frame gives (104,
                // 144).
                LocationInWindow = new Point((RealRectangle.Width - TimerBitmap.Width) / 2, (RealRectangle.Height - TimerBitmap.Height) / 2);
            }

            /* The picture is the stop button: a tap on it reaches MouseClick */
            m_ButtonRectangle = new Rectangle(LocationInWindow.X, LocationInWindow.Y, TimerBitmap.Width, TimerBitmap.Height);

            /* Draw the picture on surface */
            AlgorithmsNT.DrawImage(RealGraphics, TimerBitmap.Bitmap, LocationInWindow, Color.FromArgb(255, 10, 255));
        }

        /* Timer interface */
        public void OnTimer()
        {
            // Each call handles one state; values outside the three cases fall to default and do
            // nothing.
            switch(m_CurrentState)
            {
                /* Underlined State */
                default: break;

                /* Continue state */
                case AsynchronousOperationStateNT.START_OPERATION:
                    // Set before the work starts so that OnFastTimer begins drawing on the next
                    // fast tick.
                    m_IsAnyThreadActive = true;
                    if(m_CurrentMode == AsynchronousOperationModeNT.ASYNCHRONOUS_MODE)
                    {
                        /* Processing this operation as thread */
                        m_AsynchronousOperationThread          = new ThreadEx(m_AsynchronousOperation);
                        m_AsynchronousOperationThread.Priority = System.Threading.ThreadPriority.Normal;
                        m_AsynchronousOperationThread.Start();
                        // From here on, later ticks poll the thread instead of starting it again.
                        m_CurrentState                         = AsynchronousOperationStateNT.CONTINUE_OPERATION;
                    }
                    else
                    {
                        /* Processing this operation as call */
                        m_AsynchronousOperation.Invoke();
                        
                        /* Check the OnContinueEvent */
                        if(OnContinueEvent != null)
                        {
                            // The inline call has already returned here, so this notification
                            // fires after the work is done.
                            OnContinueEvent(this);
                        }

                        // Completion events wait for the next tick; OnContinueEvent then fires a
                        // second time in FINISH.
                        m_CurrentState = AsynchronousOperationStateNT.FINISH_OPERATION;
                    }
                    break;

                /* Operation continue state */
                case AsynchronousOperationStateNT.CONTINUE_OPERATION:
                    if(m_AsynchronousOperationThread.IsAlive == false)
                    {
                        m_CurrentState = AsynchronousOperationStateNT.FINISH_OPERATION;
                        // The recursive call runs the FINISH step in the same tick, without
                        // waiting one more timer period.
                        OnTimer();
                    }
                    else
                    {
                        if(OnContinueEvent != null)
                        {
                            // Raised on every tick while the thread runs.
                            OnContinueEvent(this);
                        }
                    }
                    break;

                /* Finish state */
                case AsynchronousOperationStateNT.FINISH_OPERATION:
                    m_AsynchronousOperationThread = null;
                    // Clearing the flag here stops OnFastTimer from drawing from now on.
                    m_IsAnyThreadActive           = false;
                    
                    /* Check the OnContinueEvent */
                    if(OnContinueEvent != null)
                    {
                        OnContinueEvent(this);
                    }

                    /* Check the OnStopEvent */
                    if(OnStopEvent != null)
                    {
                        // Subscribers get this same event both when the work ends and when the
                        // picture is tapped.
                        OnStopEvent(this);
                    }

                    /* Processing of the thread */
                    m_CurrentState = AsynchronousOperationStateNT.IDLE_OPERATION;
                    // Back to IDLE; a new StartUsing call is needed before the operation can run
                    // again.
                    break;
            }
        }
        
        /* Input handling */
        public bool MouseClick(Point Location, bool LongClick)
        {
            /* Check if the mouse handler can be applied */
            if(OnStopEvent == null)
                return true;

            /* Check the coordinates */
            if(m_ButtonRectangle.Contains(Location.X, Location.Y))
            {
                // Only raises OnStopEvent; the state and the thread are left as they are.
                StopButton_OnClicked();
            }

            /* This function always return true value! */
            return true;
        }

        /* Delegates */
        private void StopButton_OnClicked()
        {
            /* Check the OnStopEvent */
            if(OnStopEvent != null)
            {
                // Checked again here because the handler list may have changed since MouseClick
                // tested it.
                OnStopEvent(this);
            }
        }
#endregion

    }
}
