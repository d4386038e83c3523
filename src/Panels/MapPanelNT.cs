using System;
using System.Drawing;
using LocalOpenNETCF.Drawing;

using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.Panels
{
	/// <summary>
	/// The area of the screen the map is drawn in, shared by every part that converts between
	/// screen and map coordinates. The engine renders the map into a bitmap of the panel's size,
	/// which Draw then copies to the panel's place on the surface.
	/// </summary>
	public class MapPanelNT : IDisposable
	{
		private static MapPanelNT m_Instance = null;

		private Rectangle m_Rectangle = Rectangle.Empty;
		private MapInfoNT m_Info = null;
		private BitmapNT m_MapBitmap = null;

		private MapPanelNT()
		{
			m_Info = new MapInfoNT(m_Rectangle);
		}

		public static MapPanelNT Instance
		{
			get
			{
				if (m_Instance == null)
				{
					m_Instance = new MapPanelNT();
				}
				return m_Instance;
			}
		}

		/// <summary>
		/// Screen rectangle of the map. Setting a new size resizes the engine's map window and
		/// the map bitmap; the map info keeps the same rectangle.
		/// </summary>
		public Rectangle Rectangle
		{
			get { return m_Rectangle; }
			set
			{
				bool IsSizeChanged = (m_Rectangle.Size != value.Size);
				m_Rectangle = value;
				m_Info.Rectangle = value;

				if (IsSizeChanged && value.Width > 0 && value.Height > 0)
				{
					if (m_MapBitmap != null)
					{
						m_MapBitmap.Dispose();
					}
					m_MapBitmap = new BitmapNT(value.Width, value.Height);
					NTWrapper.NT_ResizeMap(value.Width, value.Height);
				}
			}
		}

		public int Width
		{
			get { return m_Rectangle.Width; }
		}

		public int Height
		{
			get { return m_Rectangle.Height; }
		}

		/// <summary>
		/// Level, position, angle and palette of the map view.
		/// </summary>
		public MapInfoNT Info
		{
			get { return m_Info; }
		}

		/// <summary>
		/// Has the engine render the map and copies it to the panel's place on the surface. Does
		/// nothing before the rectangle has a size.
		/// </summary>
		public void Draw(BitmapNT SurfaceBitmap)
		{
			if (m_MapBitmap == null)
			{
				return;
			}

			NTWrapper.NT_DrawMapNew(m_MapBitmap.GetHbitmap());
			GraphicsEx g = SurfaceBitmap.CreateGraphics();
			AlgorithmsNT.DrawImage(g, m_MapBitmap, m_Rectangle.Location, Color.Empty);
			SurfaceBitmap.ReleaseGraphics(g);
		}

		public void Dispose()
		{
			if (m_MapBitmap != null)
			{
				m_MapBitmap.Dispose();
				m_MapBitmap = null;
			}
		}
	}
}
