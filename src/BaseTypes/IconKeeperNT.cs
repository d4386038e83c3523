/*
 * A panel that draws its base panel and then an optional bitmap centred in its bounds. The
 * defaults are a transparent background and the icon keeper foreground and background colours.
 * Bitmap and BoundingRectangle are plain stored values; Draw reads both on each call, so setting
 * them takes effect on the next draw.
 */
using System;
using System.Drawing;
using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
	public class IconKeeperNT : PanelBaseNT
	{
		private const PanelBaseBackgroundModeNT ICON_KEEPER_BACKGROUND_MODE = PanelBaseBackgroundModeNT.CompletelyTransparent;

		private static readonly ColorNT ICON_KEEPER_FOREGROUND_COLOR = new ColorNT(InterfaceColorNT.IconKeeperForegroundColor);
		private static readonly ColorNT ICON_KEEPER_BACKGROUND_COLOR = new ColorNT(InterfaceColorNT.IconKeeperBackgroundColor);
		private static readonly ColorNT TRANSPARENCY_COLOR = new ColorNT(InterfaceColorNT.TransparentColor);

		// Create An Object.
		public IconKeeperNT(Rectangle Rectangle)
			: this(true, Rectangle)
		{
		}


		private amBitmap m_Bitmap = null;

		private Rectangle m_BoundingRectangle = Rectangle.Empty;
		


		public IconKeeperNT(bool Visible, Rectangle Rectangle)
			: base(Visible, Rectangle, ICON_KEEPER_FOREGROUND_COLOR, ICON_KEEPER_BACKGROUND_COLOR, PanelBaseBackgroundModeNT.CompletelyTransparent) 
		{
		}

		// Icon (getter)
		public amBitmap Bitmap 
		{
			get 
			{ 
				return m_Bitmap; 
			}
			set { m_Bitmap = value; }
		}

		public Rectangle BoundingRectangle 
		{
			get 
			{ 
				return m_BoundingRectangle; 
			}
			set 
			{ 
				m_BoundingRectangle = value; 
			}
		}

		// Draw.
		public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{

			if (!Visible)
				return;
        	    
			base.Draw(SurfaceBitmap, ScreenRectangle);

			// With no bitmap set, only the base panel is drawn.
			if (null == Bitmap)
				return;

			// Draw The Icon In The Center.
			GraphicsEx Graphics = SurfaceBitmap.CreateGraphics();
			// Centres the bitmap and shifts it left by BoundingRectangle.X, with no vertical
			// shift. Example: X 10, Width 50, bitmap width 20 and BoundingRectangle.X 0 give 10 +
			// 15 = 25. Integer division puts an odd leftover pixel on the right or bottom. The
			// bitmap's transparent colour is passed along with the image.
			AlgorithmsNT.DrawImage(Graphics, Bitmap.Bitmap, new Point(X + ((Width - m_Bitmap.Width) / 2) - BoundingRectangle.X, Y + ((Height - m_Bitmap.Height) / 2)), Bitmap.TransparentColor);


			// Pairs with CreateGraphics above and is called only after the image is drawn.
			SurfaceBitmap.ReleaseGraphics(Graphics);
		}
	}
}
