// Stand-in for LocalOpenNETCF.Win32.Win32Window (OpenNETCF's window message functions). Window handles are those of
// the coredll stand-in: 0 is the main form, other values are Windows Forms handles.
using System;
using System.Windows.Forms;
using LocalOpenNETCF.Drawing;

namespace LocalOpenNETCF.Win32
{
    /// <summary>
    /// The window messages the program sends: only WM_CLOSE has an effect (it closes the form of the window).
    /// </summary>
    public static class Win32Window
    {
        private const int WM_CLOSE = 0x0010;

        /// <summary>
        /// The window with the keyboard focus, in the handles of the coredll stand-in: the main form (0) while it is
        /// active, as GetForegroundWindow says.
        /// </summary>
        public static IntPtr GetFocus()
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// Queues the message; returns non-zero when there is a window to receive it.
        /// </summary>
        public static IntPtr PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam)
        {
            Form Window = FindForm(hWnd);
            if (Window == null)
            {
                return IntPtr.Zero;
            }
            if (Msg == WM_CLOSE)
            {
                Window.BeginInvoke(new MethodInvoker(Window.Close));
            }
            return new IntPtr(1);
        }

        /// <summary>
        /// Handles the message before returning.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam)
        {
            Form Window = FindForm(hWnd);
            if (Window != null && Msg == WM_CLOSE)
            {
                if (Window.InvokeRequired)
                {
                    Window.Invoke(new MethodInvoker(Window.Close));
                }
                else
                {
                    Window.Close();
                }
            }
            return IntPtr.Zero;
        }

        private static Form FindForm(IntPtr hWnd)
        {
            Control Window = WindowSurface.FindControl(hWnd);
            return Window == null ? null : Window.FindForm();
        }
    }
}
