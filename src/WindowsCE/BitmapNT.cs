/*
 * Wraps a native GDI bitmap so the navigator can draw on it through device contexts. The sized
 * constructors either create a screen-compatible bitmap or take a given handle, and write it into
 * BitmapEx's private hBitmap field by reflection. Pixel reads and transparent blits each select
 * the bitmap into a temporary memory DC and restore that DC's previous object before deleting it.
 * DrawShadow keeps a same-sized scratch copy and its pixel layout between calls. CreateGraphics
 * and ReleaseGraphics share the saved DC fields, so they must be called in pairs.
 */
using System;
using System.Drawing;
using System.Reflection;
using LocalOpenNETCF.Drawing;
using LocalOpenNETCF.Drawing.Imaging;

namespace ZenriTix.OBTATIX.FenteNor.WindowsCE
{
	public class BitmapNT : BitmapEx
	{
		private const string INTERNAL_HBITMAP_FIELD = "hBitmap";

		/// <summary>
		/// Memory DC and the object it held before this bitmap was selected, kept from
		/// CreateGraphics until ReleaseGraphics; a second CreateGraphics before the release
		/// overwrites both.
		/// </summary>
		private nint m_SavedHDC = IntPtr.Zero;
		private nint m_SavedHBITMAP = IntPtr.Zero;
		/// <summary>
		/// Scratch copy for DrawShadow, reused while its size matches this bitmap and replaced
		/// otherwise; Dispose releases it.
		/// </summary>
		private BitmapNT m_BitmapCopy = null;
		/// <summary>
		/// Layout of m_BitmapCopy taken once when the copy is made; its Scan0 and Stride are read
		/// on every later DrawShadow call, after UnlockBits.
		/// </summary>
		private BitmapData m_BitmapData = null;
		private bool m_IsTransparencyByColorBitmap = false;
		private bool m_SkipClickOverTransparentColor = true;

		//required for icon alpha channel
		public byte[] AlphaArray = null;

		// This stuff creates bitmaps since for the bitmap variable there is no public methods for create
		public BitmapNT(int BitmapWidth, int BitmapHeight) : base(BitmapWidth, BitmapHeight)
		{
			// Only the screen DC's format is needed, so the DC is released as soon as the
			// compatible bitmap exists.
			nint Canvas_HDC = OSWrapperNT.GetDC(IntPtr.Zero);
			nint SemiCompatibleBitmapHandle = OSWrapperNT.CreateCompatibleBitmap(Canvas_HDC, BitmapWidth, BitmapHeight);
			OSWrapperNT.ReleaseDC(IntPtr.Zero, Canvas_HDC);
			
			AssignHBitmap(SemiCompatibleBitmapHandle);
		}


		public BitmapNT(int BitmapWidth, int BitmapHeight, nint hBitmap) : base(BitmapWidth, BitmapHeight)
		{
			AssignHBitmap(hBitmap);
		}


		/// <summary>
		/// The base constructor only receives a size, so the handle is written into the private
		/// field named by INTERNAL_HBITMAP_FIELD, looked up on the base type of the runtime type.
		/// </summary>
		private void AssignHBitmap(nint hBitmap)
		{
			Type t = this.GetType ();
			Type bitmapT = t.BaseType;
			FieldInfo bitmapHBitmapInfo = bitmapT.GetField(INTERNAL_HBITMAP_FIELD, BindingFlags.NonPublic | BindingFlags.Instance);
			bitmapHBitmapInfo.SetValue(this, hBitmap);
		}


		public BitmapNT(string ImageFileName) : base (ImageFileName)
		{
		}


		/// <summary>
		/// Disposes the DrawShadow scratch copy before the base bitmap.
		/// </summary>
		public void Dispose()
		{
			if (m_BitmapCopy != null)
			{
				m_BitmapCopy.Dispose();
				m_BitmapCopy = null;
			}
			base.Dispose();
		}

		public void CreateAlphaChannel(int AlphaChannelSize)
		{
			AlphaArray = new byte[AlphaChannelSize];
		}

		public bool IsTransparencyByColorBitmap
		{
			get
			{
				return m_IsTransparencyByColorBitmap;
			}

			set
			{
				m_IsTransparencyByColorBitmap = value;
			}

		}


		public bool SkipClickOverTransparentColor
		{
			get
			{
				return m_SkipClickOverTransparentColor;
			}
			
			set
			{
				m_SkipClickOverTransparentColor = value;
			}
		}


		public unsafe void DrawShadow(Rectangle ShadowRect, Color DitheringColor)
		{
			unsafe
			{
				// Clipping keeps the pixel walk inside the buffer; a rectangle wholly outside
				// becomes empty and the loops do nothing.
				ShadowRect.Intersect(new Rectangle(0, 0, base.Width, base.Height));

				// The copy is rebuilt only when it is missing or this bitmap's size has changed.
				if (m_BitmapCopy == null || m_BitmapData == null || base.Width != m_BitmapCopy.Width || base.Height != m_BitmapCopy.Height)
				{
					if (m_BitmapCopy != null)
					{
						m_BitmapCopy.Dispose();
					}
					m_BitmapCopy = new BitmapNT (base.Width , base.Height);
					// Locks as 24-bit RGB, so each pixel is three bytes in B, G, R order, as the
					// loop expects.
					m_BitmapData = m_BitmapCopy.LockBits(new Rectangle(0, 0, 0, 0), BitmapData.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					m_BitmapCopy.UnlockBits(m_BitmapData);
				}

				GraphicsEx g1 = m_BitmapCopy.CreateGraphics();
				// Copies the current pixels of the shadow area into the scratch bitmap, whose
				// buffer the loop then edits.
				g1.DrawImage(this, ShadowRect, ShadowRect);
				m_BitmapCopy.ReleaseGraphics(g1);

				byte* Scan0 = (byte*) m_BitmapData.Scan0;
				// Rows are stored bottom-up, so the rectangle's lowest row comes first: for a
				// 240-high bitmap and a rectangle at Y 200 of height 40, the start row is 240 -
				// 200 - 40 = 0.
				Scan0 += (base.Height - ShadowRect.Y - ShadowRect.Height) * m_BitmapData.Stride;
				Scan0 += ShadowRect.X * 3;

				byte DitheringColorB = DitheringColor.B;
				byte DitheringColorG = DitheringColor.G;
				byte DitheringColorR = DitheringColor.R;

				// Transparent Shadow mode...
				for (int Y = 0; Y < ShadowRect.Height; Y++)
				{
					// Both pointers start on the same byte: one reads the old value and the other
					// writes the blend back in place.
					byte* LineScan0 = Scan0;
					byte* LineScan0_2 = Scan0;

					// Each channel becomes the average of the dithering colour and the old value,
					// e.g. blue 0 over 200 gives (0 + 200) >> 1 = 100.
					for (int X = 0; X < ShadowRect.Width; X++)
					{
						*(LineScan0++) = (byte) ((DitheringColorB + *LineScan0_2++) >> 1);
						*(LineScan0++) = (byte) ((DitheringColorG + *LineScan0_2++) >> 1);
						*(LineScan0++) = (byte) ((DitheringColorR + *LineScan0_2++) >> 1);
					}
					
					// Adding Stride moves one row up in the image because of the bottom-up layout.
					Scan0 += m_BitmapData.Stride;
				}

				GraphicsEx g2 = this.CreateGraphics();
				g2.DrawImage (m_BitmapCopy, ShadowRect, ShadowRect);
				this.ReleaseGraphics (g2);
			}
		}


		public void DrawImage(BitmapNT Bitmap, Point Location)
		{
			// The source's top-left pixel is taken as its transparent colour.
			Color TransparentColor = Bitmap.GetPixel(new Point(0, 0));
			DrawImage(Bitmap, Location, TransparentColor);
		}


		public void DrawImage(BitmapNT Bitmap, Point Location, Color TransparentColor)
		{
			nint Canvas_HDC = OSWrapperNT.GetDC(IntPtr.Zero);
			nint THIS_HDC = OSWrapperNT.CreateCompatibleDC(Canvas_HDC);
			nint SOURCE_HDC = OSWrapperNT.CreateCompatibleDC(Canvas_HDC);

			// The previous objects are kept so the bitmaps can be deselected before the DCs are
			// deleted.
			nint THIS_SavedBitmapHandle = OSWrapperNT.SelectObject(THIS_HDC, this.GetHbitmap());
			nint SOURCE_SavedBitmapHandle = OSWrapperNT.SelectObject(SOURCE_HDC, Bitmap.GetHbitmap());

			// Swapping red and blue makes ToArgb put red in the lowest byte and blue in bits
			// 16-23, the native colour order: red (255,0,0) becomes 0xFF0000FF.
			Color TransparentColorInverse = Color.FromArgb(TransparentColor.B, TransparentColor.G, TransparentColor.R);

			// Copies the whole source to Location without scaling, leaving pixels of the
			// transparent colour out.
			OSWrapperNT.TransparentImage(THIS_HDC, 
										Location.X, Location.Y, 
										Bitmap.Width, Bitmap.Height,
										SOURCE_HDC, 
										0, 0, 
										Bitmap.Width, Bitmap.Height, TransparentColorInverse.ToArgb());

			OSWrapperNT.SelectObject(THIS_HDC, THIS_SavedBitmapHandle);
			OSWrapperNT.SelectObject(SOURCE_HDC, SOURCE_SavedBitmapHandle);

			OSWrapperNT.DeleteDC(THIS_HDC);
			OSWrapperNT.DeleteDC(SOURCE_HDC);

			OSWrapperNT.ReleaseDC (IntPtr.Zero, Canvas_HDC);
		}


		public Color TransparentColor
		{
			get
			{
				return GetPixel(new Point(0, 0));
			}
		}


		public Color GetPixel(int X, int Y)
		{
			return GetPixel(new Point(X, Y));
		}


		public Color GetPixel(Point Location)
		{
			nint Canvas_HDC = OSWrapperNT.GetDC(IntPtr.Zero);
			nint THIS_HDC = OSWrapperNT.CreateCompatibleDC(Canvas_HDC);
			nint THIS_SavedBitmapHandle = OSWrapperNT.SelectObject(THIS_HDC, this.GetHbitmap());

			int PixelRGB = OSWrapperNT.GetPixel(THIS_HDC, Location.X, Location.Y);

			OSWrapperNT.SelectObject(THIS_HDC, THIS_SavedBitmapHandle);
			OSWrapperNT.DeleteDC(THIS_HDC);
			OSWrapperNT.ReleaseDC (IntPtr.Zero, Canvas_HDC);

			// The native value has red in the lowest byte, so FromArgb(int) reads red and blue
			// exchanged and the next line swaps them back: 0x000000FF gives R 0, B 255, then pure
			// red. The result is opaque because FromArgb(r, g, b) sets alpha to 255.
			Color PixelColor = Color.FromArgb(PixelRGB);
			
			return Color.FromArgb(PixelColor.B, PixelColor.G, PixelColor.R);
		}


		/// <summary>
		/// The memory DC stays alive in m_SavedHDC until ReleaseGraphics is called with the
		/// returned object.
		/// </summary>
		public GraphicsEx CreateGraphics()
		{
			nint hDC = OSWrapperNT.GetDC(IntPtr.Zero);
			m_SavedHDC = OSWrapperNT.CreateCompatibleDC (hDC);
			OSWrapperNT.ReleaseDC(IntPtr.Zero, hDC);
			m_SavedHBITMAP = OSWrapperNT.SelectObject (m_SavedHDC, GetHbitmap());

			return GraphicsEx.FromHdc(m_SavedHDC);
		}


		public void ReleaseGraphics(GraphicsEx Graphics)
		{
			// Putting the DC's original object back before DeleteDC leaves this bitmap deselected,
			// so it can still be drawn and freed.
			OSWrapperNT.SelectObject(m_SavedHDC, m_SavedHBITMAP);
			m_SavedHBITMAP = IntPtr.Zero;
			OSWrapperNT.DeleteDC(m_SavedHDC);
			m_SavedHDC = IntPtr.Zero;
			Graphics.Dispose();
		}
	}
}
