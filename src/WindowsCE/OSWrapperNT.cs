using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Drawing;
using LocalOpenNETCF.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.WindowsCE
{
    public class OSWrapperNT
    {
        //=========================================================================
        //STRUTTURE
        //=========================================================================
        public struct POINT
        {
            public int X;
            public int Y;
        }
        //=========================================================================
        //ENUMERATORI
        public enum RasterOperation
        {
            SRCCOPY = 0x00CC0020
        }

        //=========================================================================
        public enum PenStyle
        {
            PS_SOLID = 0,
            PS_DASH = 1,
            PS_NULL = 5
        }

        public enum ShowWindowFlag
        {
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWNA = 8,
            SW_SHOWMAXIMIZED = 11,
            SW_MAXIMIZE = 12,
            SW_RESTORE = 13,
        }

        public enum StockObject
        {
            WHITE_BRUSH = 0,
            LTGRAY_BRUSH = 1,
            GRAY_BRUSH = 2,
            DKGRAY_BRUSH = 3,
            BLACK_BRUSH = 4,
            NULL_BRUSH = 5,
            HOLLOW_BRUSH = NULL_BRUSH,
            WHITE_PEN = 6,
            BLACK_PEN = 7,
            NULL_PEN = 8,
            SYSTEM_FONT = 13,
            DEFAULT_PALETTE = 15
        }
        //=========================================================================
        //WRAPPERS
        //=========================================================================

        /*
        GetDC
        Retrieves a handle to a device context (DC) for the client area of a specified window or for the entire screen. You can use the returned handle in subsequent GDI functions to draw in the DC. 
        */
        [DllImport("coredll.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        /*
        CreateCompatibleDC
        Creates a memory device context (DC) compatible with the specified device. 
        */
        [DllImport("coredll.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        /*
        DeleteDC
        Deletes the specified device context (DC). 
        */
        [DllImport("coredll.dll")]
        public static extern int DeleteDC(IntPtr hDC);

        /*
        ReleaseDC
        Releases a device context (DC), freeing it for use by other applications. The effect of ReleaseDC depends on the type of DC. It frees only common and window DCs. It has no effect on class or private DCs. 
        */
        [DllImport("coredll.dll")]
        public static extern void ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /*
        TransparentImage
        The TransparentImage function draws a bitmap with transparency support. Colors in the source bitmap that match the specified transparent color are not drawn.
        */
        [DllImport("coredll.dll")]
        public static extern int TransparentImage(IntPtr hDstDC, int DstX, int DstY, int DstWidth, int DstHeight, IntPtr hSrcBitmap, int SrcX, int SrcY, int SrcWidth, int SrcHeight, int TransparentColor); 

        /*
        SelectObject
        Selects an object into the specified device context (DC). The new object replaces the previous object of the same type. 
        */
        [DllImport("coredll.dll")]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        /*
        GetStockObject
        Retrieves a handle to one of the stock pens, brushes, fonts, or palettes. 
        */
        [DllImport("coredll.dll")]
        public static extern IntPtr GetStockObject(StockObject ObjectType);

        /*
        CreatePen
        Creates a logical pen that has the specified style, width, and color. The pen can subsequently be selected into a device context (DC) and used to draw lines and curves. 
        */
        [DllImport("coredll.dll")]
        public static extern IntPtr CreatePen(PenStyle PenStyle, int PenWidth, int PenColor);

        /*
        CreateSolidBrush
        Creates a logical brush that has the specified solid color. The brush can subsequently be selected into a device context (DC) and used to paint a surface. 
        */
        [DllImport("coredll.dll")]
        public static extern IntPtr CreateSolidBrush(int BrushColor);

        /*
        DeleteObject
        Deletes a logical pen, brush, font, bitmap, region, or palette, freeing all system resources associated with the object. After the object is deleted, the specified handle is no longer valid. 
        */
        [DllImport("coredll.dll")]
        public static extern int DeleteObject(IntPtr hObject);

        /*
        Ellipse
        Draws an ellipse. The center of the ellipse is the center of the specified bounding rectangle. The ellipse is outlined by using the current pen and is filled by using the current brush.
        */
        [DllImport("coredll.dll")]
        public static extern int Ellipse(IntPtr hDC, int LeftRect, int TopRect, int RightRect, int BottomRect);

        /*
        Polygon
        Draws a polygon consisting of two or more vertices connected by straight lines.
        */
        [DllImport("coredll.dll")]
        public static extern unsafe int Polygon(IntPtr hDC, POINT* lpPoints, int Count);

        /*
        Polyline
        Draws a series of line segments by connecting the points in the specified array.
        */
        [DllImport("coredll.dll")]
        public static extern unsafe int Polyline(IntPtr hDC, POINT* lpPoints, int Count);

        /*
        Rectangle
        Draws a rectangle. The rectangle is outlined by using the current pen and filled by using the current brush. 
        */
        [DllImport("coredll.dll")]
        public static extern int Rectangle(IntPtr hDC, int Left, int Top, int Right, int Bottom);

        /*
        GetTickCount
        Retrieves the number of milliseconds that have elapsed since the system was started, up to 49.7 days.
        */
        [DllImport("coredll.dll")]
        public static extern int GetTickCount();

        /*
        GetCapture
        Retrieves a handle to the window (if any) that has captured the mouse. 
        */
        [DllImport("coredll.dll")]
        public static extern IntPtr GetCapture();

        /*
        SetCapture
        Sets the mouse capture to the specified window belonging to the current thread. SetCapture captures mouse input either when the mouse is over the capturing window, or when the mouse button was pressed while the mouse was over the capturing window and the button is still down. Only one window at a time can capture the mouse. 
        */
        [DllImport("coredll.dll")]
        public static extern IntPtr SetCapture(IntPtr hWnd);

        /*
        ShowWindow
        Sets the specified window's show state. 
        */
        [DllImport("coredll.dll")]
        public static extern int ShowWindow(IntPtr hWnd, ShowWindowFlag Flag);

        /*
        CreateCompatibleBitmap
        Creates a bitmap compatible with the device that is associated with the specified device context.
        */
        [DllImport("coredll.dll")]
        public static extern IntPtr CreateCompatibleBitmap(IntPtr hDC, int BitmapWidth, int BitmapHeight);

        /*
        GetPixel
        Retrieves the red, green, blue (RGB) color value of the pixel at the specified coordinates. 
        */
        [DllImport("coredll.dll")]
        public static extern int GetPixel(IntPtr hDC, int nXPos, int nYPos);

        /*
        SetPixel
        Sets the pixel at the specified coordinates to the specified color. 
        */
        [DllImport("coredll.dll")]
        public static extern int SetPixel(IntPtr hDC, int nXPos, int nYPos, int iColor);

        /*
        CreateMutex
        Creates or opens a named or unnamed mutex object. 
        */
        [DllImport("coredll.dll")]
        public static extern IntPtr CreateMutex(IntPtr MutexAttributes, int InitialOwner, string MutexName);

        /*
        GetLastError
        Returns the last-error code value for the calling thread. The last-error code is maintained on a per-thread basis. Multiple threads do not overwrite each other's last-error code. 
        */
        [DllImport("coredll.dll")]
        public static extern int GetLastError();

        /*
        GetForegroundWindow
        Retrieves the handle to the foreground window. 
        */
        [DllImport("coredll.dll")]
        public static extern IntPtr GetForegroundWindow();

        /*
        LoadLibrary
        Loads the specified module into the address space of the calling process. The specified module may cause other modules to be loaded.
        */
        [DllImport("coredll.dll")]
        public static extern IntPtr LoadLibrary(string DLLName);

        /*
        GetProcAddress
        Retrieves the address of an exported function or variable from the specified DLL. 
        */
        [DllImport("coredll.dll")]
        public static extern IntPtr GetProcAddress(IntPtr DLLHandle, string DLLFunction);

        /*
        BitBlt
        The BitBlt function performs a bit block transfer of the color data corresponding to a rectangle of pixels from the specified source device context into a destination device context.
        */
        [DllImport("coredll.dll")]
        public static extern int BitBlt(IntPtr hDstDC, int DstX, int DstY, int DstWidth, int DstHeight, IntPtr hSrcBitmap, int SrcX, int SrcY, int Type);

        /*
        TouchCalibrate
        Starts the registered touch screen calibration utility.
        */
        [DllImport("coredll.dll")]
        public static extern void TouchCalibrate();

        //=========================================================================
        //FUNZIONI GENERICHE
        //=========================================================================

        public static void DrawEllipse(GraphicsEx Graphics, int EllipsePenWidth, Color EllipseColor, Rectangle EllipseRectangle)
        { 
            // The HDC is taken from the graphics object and never released here, so the caller
            // keeps ownership of the GraphicsEx and its device context.
            IntPtr pGraphics = Graphics.GetHdc();

            // GDI takes colors as 0x00BBGGRR, so the channels are passed to FromArgb in reverse
            // order; FromArgb(B, G, R) puts B in the low byte. For example, pure red (255, 0, 0)
            // becomes 0x000000FF, which GDI reads as red.
            Color EllipseRGBColor = System.Drawing.Color.FromArgb(EllipseColor.B, EllipseColor.G, EllipseColor.R);
            IntPtr PenHandle = CreatePen(PenStyle.PS_SOLID, EllipsePenWidth, EllipseRGBColor.ToArgb());
            // The stock null brush leaves the interior unpainted, so only the outline is drawn.
            // Stock objects must not be passed to DeleteObject, which is why only the pen is
            // deleted below.
            IntPtr StockHandle = GetStockObject(StockObject.NULL_BRUSH);

            // SelectObject returns the object it replaced. That pen and brush are put back before
            // deleting ours, because a pen or brush still selected into a DC cannot be freed.
            IntPtr PrevPen = SelectObject(pGraphics, PenHandle);
            IntPtr Brush = SelectObject(pGraphics, StockHandle);

            // Ellipse takes right and bottom coordinates, not a width and height, so they are
            // computed as X + Width and Y + Height.
            Ellipse(pGraphics, EllipseRectangle.X, EllipseRectangle.Y, EllipseRectangle.X + EllipseRectangle.Width, EllipseRectangle.Y + EllipseRectangle.Height);

            SelectObject(pGraphics, PrevPen);
            SelectObject(pGraphics, Brush);

            // Only the pen created here is freed; the null brush is a stock object.
            DeleteObject(PenHandle);
        }

        /// <summary>
        /// This method fills with a solid brush and outlines with a pen of the given width. Both
        /// are created on every call and deleted before returning.
        /// </summary>
        public static void FillEllipse(GraphicsEx Graphics, Color EllipseColor, int BorderPenWidth, Color BorderColor, Rectangle EllipseRectangle)
        {
            IntPtr pGraphics = Graphics.GetHdc();

            // The channels are swapped to the GDI 0x00BBGGRR order, as in DrawEllipse.
            Color BorderRGBColor = System.Drawing.Color.FromArgb(BorderColor.B, BorderColor.G, BorderColor.R);
            IntPtr PenHandle = CreatePen(PenStyle.PS_SOLID, BorderPenWidth, BorderRGBColor.ToArgb());

            Color EllipseRGBColor = System.Drawing.Color.FromArgb(EllipseColor.B, EllipseColor.G, EllipseColor.R);
            IntPtr BrushHandle = CreateSolidBrush(EllipseRGBColor.ToArgb());

            IntPtr PrevPen = SelectObject(pGraphics, PenHandle);
            IntPtr Brush = SelectObject(pGraphics, BrushHandle);

            Ellipse(pGraphics, EllipseRectangle.X, EllipseRectangle.Y, EllipseRectangle.X + EllipseRectangle.Width, EllipseRectangle.Y + EllipseRectangle.Height);

            // The previous pen and brush are restored first, so that DeleteObject can free ours.
            SelectObject(pGraphics, PrevPen);
            SelectObject(pGraphics, Brush);

            DeleteObject(PenHandle);
            DeleteObject(BrushHandle);
        }

        /// <summary>
        /// The polygon is outlined with a 1 pixel pen and filled with FillColor. Points must hold
        /// at least one element, because the fixed statement indexes element 0.
        /// </summary>
        public static unsafe void DrawPolygon(GraphicsEx Graphics, Point[] Points, Color OutlineColor, Color FillColor)
        {
            IntPtr pGraphics = Graphics.GetHdc();

            Color OutlineRGBColor = System.Drawing.Color.FromArgb(OutlineColor.B, OutlineColor.G, OutlineColor.R);
            Color FillRGBColor = System.Drawing.Color.FromArgb(FillColor.B, FillColor.G, FillColor.R);
            IntPtr PenHandle = CreatePen(PenStyle.PS_SOLID, 1, OutlineRGBColor.ToArgb());
            IntPtr BrushHandle = CreateSolidBrush(FillRGBColor.ToArgb());

            IntPtr PrevPen = SelectObject(pGraphics, PenHandle);
            IntPtr Brush = SelectObject(pGraphics, BrushHandle);

            // System.Drawing.Point is copied into the blittable POINT struct so that the array can
            // be pinned and passed to the native code as a pointer.
            OSWrapperNT.POINT[] PolygonPoints = new OSWrapperNT.POINT[Points.Length];
            for (int i = 0; i < Points.Length; i++)
            {
                PolygonPoints[i] = new OSWrapperNT.POINT();
                PolygonPoints[i].X = Points[i].X;
                PolygonPoints[i].Y = Points[i].Y;
            }

            // The array is pinned only for the duration of the call, so the garbage collector
            // cannot move it while native code reads it.
            fixed (POINT* pOptionPoints = &PolygonPoints[0])
                Polygon(pGraphics, pOptionPoints, PolygonPoints.Length);

            SelectObject(pGraphics, PrevPen);
            SelectObject(pGraphics, Brush);

            DeleteObject(PenHandle);
            DeleteObject(BrushHandle);
        }

        /// <summary>
        /// PointNumber is the count passed to the native code and must not exceed Points.Length.
        /// Points must not be empty. No brush is selected, because a polyline is never filled.
        /// </summary>
        public static unsafe void DrawPolyline(GraphicsEx Graphics, OSWrapperNT.POINT[] Points, int PointNumber, int LineWidth, Color LineColor)
        {
            IntPtr pGraphics = Graphics.GetHdc();

            Color LineRGBColor = System.Drawing.Color.FromArgb(LineColor.B, LineColor.G, LineColor.R);
            IntPtr PenHandle = CreatePen(PenStyle.PS_SOLID, LineWidth, LineRGBColor.ToArgb());

            IntPtr PrevPen = SelectObject(pGraphics, PenHandle);

            // The caller's POINT array is pinned and passed directly, without copying.
            fixed (POINT* pOptionPoints = &Points[0])
                Polyline(pGraphics, pOptionPoints, PointNumber);

            SelectObject(pGraphics, PrevPen);

            DeleteObject(PenHandle);
        }
    }
}
