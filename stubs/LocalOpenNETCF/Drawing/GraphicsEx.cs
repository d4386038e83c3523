// Stand-in for LocalOpenNETCF.Drawing.GraphicsEx (OpenNETCF's GDI graphics): draws with System.Drawing on the native
// bitmap selected into a libcestub.so DC, or on the back buffer of a window (WindowSurface).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace LocalOpenNETCF.Drawing
{
    /// <summary>
    /// Graphics over an HDC. Every operation draws on the bitmap selected into the DC at that moment, so native GDI
    /// calls on GetHdc() and managed calls mix freely. Colours are opaque, as in GDI.
    /// </summary>
    public class GraphicsEx : IDisposable
    {
        /// <summary>
        /// Text is laid out from the top-left corner of its rectangle, on one line, with no extra padding, and
        /// measured the same way. As in GDI, a line taller than its rectangle is still drawn.
        /// </summary>
        private static readonly StringFormat m_TextFormat = CreateTextFormat();

        /// <summary>
        /// Used by MeasureString, which needs no target bitmap.
        /// </summary>
        private static readonly Graphics m_MeasureGraphics = Graphics.FromImage(new Bitmap(1, 1));

        private IntPtr m_Hdc;
        private WindowSurface m_Surface;

        private GraphicsEx(IntPtr Hdc, WindowSurface Surface)
        {
            m_Hdc = Hdc;
            m_Surface = Surface;
        }

        private static StringFormat CreateTextFormat()
        {
            StringFormat Format = (StringFormat)StringFormat.GenericTypographic.Clone();
            Format.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.MeasureTrailingSpaces;
            Format.FormatFlags &= ~StringFormatFlags.LineLimit;
            return Format;
        }

        /// <summary>
        /// Graphics on a memory DC; the DC stays owned by the caller.
        /// </summary>
        public static GraphicsEx FromHdc(IntPtr hdc)
        {
            return new GraphicsEx(hdc, null);
        }

        /// <summary>
        /// Graphics on a window: its back buffer is shown on the control with that handle, or on the main form (the
        /// last open form) for handle 0.
        /// </summary>
        public static GraphicsEx FromHwnd(IntPtr hwnd)
        {
            WindowSurface Surface = WindowSurface.Get(hwnd);
            return new GraphicsEx(Surface.Hdc, Surface);
        }

        /// <summary>
        /// The DC itself; no lock is taken, so nothing has to be released. For a window the back buffer is marked
        /// to be shown, because the caller is about to draw on it.
        /// </summary>
        public IntPtr GetHdc()
        {
            if (m_Surface != null)
            {
                m_Surface.Touch();
            }
            return m_Hdc;
        }

        public void FillRectangle(Color Color, Rectangle Rect)
        {
            using (Canvas Canvas = Open())
            using (SolidBrush Brush = new SolidBrush(Color.FromArgb(255, Color)))
            {
                Canvas.Graphics.FillRectangle(Brush, Rect);
            }
        }

        /// <summary>
        /// The outline covers Rect.Width by Rect.Height pixels, as GDI's Rectangle does.
        /// </summary>
        public void DrawRectangle(PenEx Pen, Rectangle Rect)
        {
            using (Canvas Canvas = Open())
            {
                Canvas.Graphics.DrawRectangle(Pen.Pen, Rect.X, Rect.Y, Rect.Width - 1, Rect.Height - 1);
            }
        }

        public void DrawLine(PenEx Pen, int x1, int y1, int x2, int y2)
        {
            using (Canvas Canvas = Open())
            {
                Canvas.Graphics.DrawLine(Pen.Pen, x1, y1, x2, y2);
            }
        }

        public void DrawString(string Text, FontEx Font, Color Color, Rectangle Rect)
        {
            using (Canvas Canvas = Open())
            using (SolidBrush Brush = new SolidBrush(Color.FromArgb(255, Color)))
            {
                Canvas.Graphics.CompositingMode = CompositingMode.SourceOver;
                Canvas.Graphics.DrawString(Text, Font.Font, Brush, Rect, m_TextFormat);
            }
        }

        /// <summary>
        /// The width of the text and, as GDI's text extent gives, the height of a line of the font.
        /// </summary>
        public SizeF MeasureString(string Text, FontEx Font)
        {
            lock (m_MeasureGraphics)
            {
                m_MeasureGraphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
                SizeF Size = m_MeasureGraphics.MeasureString(Text, Font.Font, int.MaxValue, m_TextFormat);
                return new SizeF(Size.Width, Font.Font.GetHeight(m_MeasureGraphics));
            }
        }

        /// <summary>
        /// Copies (stretching when the sizes differ) a part of Image; the pixels are replaced, not blended. An
        /// unstretched copy is a native BitBlt, which also takes 24-bit bitmaps.
        /// </summary>
        public void DrawImage(BitmapEx Image, Rectangle DestRect, Rectangle SrcRect)
        {
            if (DestRect.Size == SrcRect.Size)
            {
                NativeGDI.BitBlt(GetHdc(), DestRect.X, DestRect.Y, DestRect.Width, DestRect.Height, Image.GetHbitmap(), SrcRect.X, SrcRect.Y, NativeGDI.SRCCOPY);
                return;
            }
            using (Canvas Canvas = Open())
            using (Bitmap Source = NativeGDI.Wrap(Image.GetHbitmap()))
            {
                Canvas.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                Canvas.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
                Canvas.Graphics.DrawImage(Source, DestRect, SrcRect, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// The DC belongs to whoever created it (BitmapNT, or the window surface, which lives as long as the window).
        /// </summary>
        public void Dispose()
        {
            m_Hdc = IntPtr.Zero;
            m_Surface = null;
        }

        /// <summary>
        /// A System.Drawing graphics on the bitmap now selected into the DC, set up like GDI: no anti-aliasing,
        /// opaque copies, one-bit text.
        /// </summary>
        private Canvas Open()
        {
            return new Canvas(NativeGDI.CE_GetDCBitmap(GetHdc()));
        }

        /// <summary>
        /// A view of a native bitmap and the System.Drawing graphics on it, freed together.
        /// </summary>
        private sealed class Canvas : IDisposable
        {
            private Bitmap m_Bitmap;

            public readonly Graphics Graphics;

            public Canvas(IntPtr hBitmap)
            {
                m_Bitmap = NativeGDI.Wrap(hBitmap);
                Graphics = Graphics.FromImage(m_Bitmap);
                Graphics.SmoothingMode = SmoothingMode.None;
                Graphics.CompositingMode = CompositingMode.SourceCopy;
                Graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
            }

            public void Dispose()
            {
                Graphics.Dispose();
                m_Bitmap.Dispose();
            }
        }
    }
}
