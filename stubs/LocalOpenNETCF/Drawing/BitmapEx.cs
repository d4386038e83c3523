// Stand-in for LocalOpenNETCF.Drawing.BitmapEx (OpenNETCF's GDI bitmap) over a native bitmap of libcestub.so.
using System;
using System.Drawing;
using ImageLockMode = System.Drawing.Imaging.ImageLockMode;
using PixelFormat = System.Drawing.Imaging.PixelFormat;
using LocalOpenNETCF.Drawing.Imaging;

namespace LocalOpenNETCF.Drawing
{
    /// <summary>
    /// A bitmap whose pixels live in a native HBITMAP (32 bpp, top-down, alpha byte 0xFF, or 24 bpp after LockBits asks
    /// for it), so that native GDI and GraphicsEx draw on the same memory.
    /// </summary>
    public class BitmapEx
    {
        /// <summary>
        /// The native bitmap. BitmapNT writes this field by reflection, so its name and type must stay as they are.
        /// It is created on first use when nobody assigned one.
        /// </summary>
        private IntPtr hBitmap = IntPtr.Zero;

        private int m_Width;
        private int m_Height;

        public BitmapEx(int Width, int Height)
        {
            m_Width = Width;
            m_Height = Height;
        }

        /// <summary>
        /// Loads an image file and copies it into a new native bitmap.
        /// </summary>
        public BitmapEx(string FileName)
        {
            using (Bitmap Image = new Bitmap(FileName))
            {
                m_Width = Image.Width;
                m_Height = Image.Height;
                using (Bitmap Pixels = NativeGDI.Wrap(GetHbitmap()))
                using (Graphics Graphics = Graphics.FromImage(Pixels))
                {
                    Graphics.DrawImage(Image, new Rectangle(0, 0, m_Width, m_Height));
                }
            }
        }

        public int Width
        {
            get
            {
                return m_Width;
            }
        }

        public int Height
        {
            get
            {
                return m_Height;
            }
        }

        public IntPtr GetHbitmap()
        {
            if (hBitmap == IntPtr.Zero)
            {
                hBitmap = NativeGDI.CreateBitmap(m_Width, m_Height);
            }
            return hBitmap;
        }

        /// <summary>
        /// Gives the pixels as a DIB section does: Scan0 is the bottom row and Stride is negative, so row arithmetic
        /// that counts from the bottom works. The bitmap's pixels become the format asked for (24 bpp: B, G, R; otherwise
        /// 32 bpp: B, G, R, A), and the pointer stays valid until the bitmap is disposed. The whole bitmap is given; Rect
        /// is not used.
        /// </summary>
        public BitmapData LockBits(Rectangle Rect, ImageLockMode Flags, PixelFormat Format)
        {
            int Width, Height, Stride, Depth = Format == PixelFormat.Format24bppRgb ? 24 : 32;
            IntPtr Bits = NativeGDI.CE_GetBitmapBits(GetHbitmap(), out Width, out Height, out Stride, ref Depth);
            BitmapData Data = new BitmapData();
            Data.Width = Width;
            Data.Height = Height;
            Data.PixelFormat = Depth == 24 ? PixelFormat.Format24bppRgb : PixelFormat.Format32bppRgb;
            Data.Stride = -Stride;
            Data.Scan0 = new IntPtr(Bits.ToInt64() + (long)(Height - 1) * Stride);
            return Data;
        }

        /// <summary>
        /// The pixels were written in place, so there is nothing to copy back.
        /// </summary>
        public void UnlockBits(BitmapData Data)
        {
        }

        public void Dispose()
        {
            if (hBitmap != IntPtr.Zero)
            {
                NativeGDI.DeleteObject(hBitmap);
                hBitmap = IntPtr.Zero;
            }
        }
    }
}
