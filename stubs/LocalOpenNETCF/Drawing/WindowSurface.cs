// Part of the stand-in for LocalOpenNETCF.Drawing.GraphicsEx: what a window DC is on Windows CE. Here it is a native
// memory DC with a back buffer that is shown on the window (a control or, for handle 0, the main form).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LocalOpenNETCF.Drawing
{
    /// <summary>
    /// The back buffer of one window. It follows the window's client size and is shown when the window paints and,
    /// after drawing outside Paint, by a 30 ms timer.
    /// </summary>
    internal class WindowSurface
    {
        private static readonly Dictionary<IntPtr, WindowSurface> m_Surfaces = new Dictionary<IntPtr, WindowSurface>();

        private IntPtr m_Handle;
        private IntPtr m_Hdc;
        private IntPtr m_Bitmap;
        private Size m_Size = new Size(1, 1);
        private Control m_PaintedControl = null;
        private Timer m_Timer;
        private bool m_IsDirty = false;

        private WindowSurface(IntPtr Handle)
        {
            m_Handle = Handle;
            m_Hdc = NativeGDI.CreateCompatibleDC(NativeGDI.GetDC(IntPtr.Zero));
            m_Bitmap = NativeGDI.CreateBitmap(1, 1);
            NativeGDI.SelectObject(m_Hdc, m_Bitmap);
            m_Timer = new Timer();
            m_Timer.Interval = 30;
            m_Timer.Tick += Timer_Tick;
            m_Timer.Enabled = true;
        }

        /// <summary>
        /// One surface per window handle, shared by every GraphicsEx made for it.
        /// </summary>
        public static WindowSurface Get(IntPtr Handle)
        {
            lock (m_Surfaces)
            {
                WindowSurface Surface;
                if (!m_Surfaces.TryGetValue(Handle, out Surface))
                {
                    Surface = new WindowSurface(Handle);
                    m_Surfaces.Add(Handle, Surface);
                }
                return Surface;
            }
        }

        /// <summary>
        /// The window for a handle: the control with that handle, or the main form (the last open form) for 0.
        /// </summary>
        public static Control FindControl(IntPtr Handle)
        {
            if (Handle != IntPtr.Zero)
            {
                return Control.FromHandle(Handle);
            }
            FormCollection Forms = Application.OpenForms;
            return Forms.Count > 0 ? Forms[Forms.Count - 1] : null;
        }

        /// <summary>
        /// The memory DC; its handle stays the same when the back buffer is resized.
        /// </summary>
        public IntPtr Hdc
        {
            get
            {
                return m_Hdc;
            }
        }

        /// <summary>
        /// Called before drawing: fits the back buffer to the window (keeping the old pixels) and marks it to be shown.
        /// </summary>
        public void Touch()
        {
            Control Window = FindControl(m_Handle);
            if (Window != null && !Window.IsDisposed)
            {
                Size ClientSize = Window.ClientSize;
                if (ClientSize.Width > 0 && ClientSize.Height > 0 && ClientSize != m_Size)
                {
                    IntPtr NewBitmap = NativeGDI.CreateBitmap(ClientSize.Width, ClientSize.Height);
                    IntPtr OldBitmap = NativeGDI.SelectObject(m_Hdc, NewBitmap);
                    IntPtr OldDC = NativeGDI.CreateCompatibleDC(m_Hdc);
                    NativeGDI.SelectObject(OldDC, OldBitmap);
                    NativeGDI.BitBlt(m_Hdc, 0, 0, m_Size.Width, m_Size.Height, OldDC, 0, 0, NativeGDI.SRCCOPY);
                    NativeGDI.DeleteDC(OldDC);
                    NativeGDI.DeleteObject(OldBitmap);
                    m_Bitmap = NewBitmap;
                    m_Size = ClientSize;
                }
                if (Window != m_PaintedControl)
                {
                    if (m_PaintedControl != null)
                    {
                        m_PaintedControl.Paint -= Window_Paint;
                    }
                    Window.Paint += Window_Paint;
                    m_PaintedControl = Window;
                }
            }
            m_IsDirty = true;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (m_IsDirty)
            {
                Control Window = FindControl(m_Handle);
                if (Window != null && Window.IsHandleCreated && !Window.IsDisposed)
                {
                    using (Graphics Graphics = Window.CreateGraphics())
                    {
                        Present(Graphics);
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the window's own Paint handlers, which draw into the back buffer.
        /// </summary>
        private void Window_Paint(object sender, PaintEventArgs e)
        {
            Present(e.Graphics);
        }

        private void Present(Graphics Graphics)
        {
            m_IsDirty = false;
            using (Bitmap BackBuffer = NativeGDI.Wrap(m_Bitmap))
            {
                Graphics.CompositingMode = CompositingMode.SourceCopy;
                Graphics.DrawImageUnscaled(BackBuffer, 0, 0);
            }
        }
    }
}
