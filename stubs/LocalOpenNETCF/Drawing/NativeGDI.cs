// Stand-in for the coredll.dll GDI calls that LocalOpenNETCF's drawing classes make on Windows CE. The library is
// stubs/native/libcestub.so, reached through the "coredll.dll" name that App.config maps to it.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace LocalOpenNETCF.Drawing
{
    /// <summary>
    /// The native GDI calls used by GraphicsEx and BitmapEx, and the view of a native bitmap as a System.Drawing
    /// bitmap that shares its pixels.
    /// </summary>
    internal static class NativeGDI
    {
        [DllImport("coredll.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("coredll.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("coredll.dll")]
        public static extern int DeleteDC(IntPtr hDC);

        [DllImport("coredll.dll")]
        public static extern IntPtr CreateCompatibleBitmap(IntPtr hDC, int Width, int Height);

        [DllImport("coredll.dll")]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("coredll.dll")]
        public static extern int DeleteObject(IntPtr hObject);

        [DllImport("coredll.dll")]
        public static extern int BitBlt(IntPtr hDstDC, int DstX, int DstY, int Width, int Height, IntPtr hSrcDC, int SrcX, int SrcY, int Rop);

        [DllImport("coredll.dll")]
        public static extern IntPtr CE_GetBitmapBits(IntPtr hBitmap, out int Width, out int Height, out int Stride, ref int Depth);

        [DllImport("coredll.dll")]
        public static extern IntPtr CE_GetDCBitmap(IntPtr hDC);

        /// <summary>
        /// SRCCOPY raster operation.
        /// </summary>
        public const int SRCCOPY = 0x00CC0020;

        /// <summary>
        /// A new native bitmap, compatible with the screen DC.
        /// </summary>
        public static IntPtr CreateBitmap(int Width, int Height)
        {
            return CreateCompatibleBitmap(GetDC(IntPtr.Zero), Width, Height);
        }

        /// <summary>
        /// A System.Drawing view of a native bitmap (or of the bitmap selected into a DC). Drawing on it writes the
        /// native pixels directly; the caller disposes it.
        /// </summary>
        public static Bitmap Wrap(IntPtr hBitmapOrDC)
        {
            int Width, Height, Stride, Depth = 0;
            IntPtr Bits = CE_GetBitmapBits(hBitmapOrDC, out Width, out Height, out Stride, ref Depth);
            return new Bitmap(Width, Height, Stride, Depth == 24 ? PixelFormat.Format24bppRgb : PixelFormat.Format32bppRgb, Bits);
        }
    }
}
