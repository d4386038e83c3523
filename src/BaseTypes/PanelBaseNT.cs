/*
 * Common base for drawable, clickable panels, holding geometry, colors, background mode, border
 * and a click event. Drawing uses one background picture shared by all panels through static
 * fields. Draw loads it lazily and replaces it only when a panel asks for a picture type other
 * than the one loaded. A panel with a picture type paints that picture over the surface and stops;
 * otherwise it fills, shades or leaves its rectangle according to the background mode, then draws
 * a border. MouseClick and MouseStaying both rely on IntersectsWith, which lets only some
 * background modes catch input.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using LocalOpenNETCF.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
	public class PanelBaseNT : IDisposable, IGUIElement
	{
		private const int DEFAULT_BORDER_WIDTH = 0;
		private static readonly ColorNT DEFAULT_BORDER_COLOR = ColorNT.Empty;
		
		private bool m_Visible = false;
		private Rectangle m_Rectangle = Rectangle.Empty;
		private PanelBackgroundBitmapsNT m_BackgroundBitmapType = PanelBackgroundBitmapsNT.NONE;
		private ColorNT m_ForegroundColor = ColorNT.Empty;
		private ColorNT m_BackgroundColor = ColorNT.Empty;
		private PanelBaseBackgroundModeNT m_BackgroundMode = PanelBaseBackgroundModeNT.CompletelyOpaque;
		private int m_BorderWidth = 0;
		private ColorNT m_BorderColor = ColorNT.Empty;

		/// <summary>
		/// Static picture shared by every panel. m_CurrentBackgroundBitmapType records which type
		/// it holds, so Draw can skip reloading when the next panel wants the same one.
		/// </summary>
		private static amBitmap m_BackgroundBitmap = null;
		/// <summary>
		/// Keyboard picture loaded once in the static constructor and handed out by reference. For
		/// this reason Draw and AssignBackgroundParameters do not dispose the shared picture while
		/// it holds the keyboard type.
		/// </summary>
		private static amBitmap m_KbdBackgroundBitmap = null;
		private static PanelBackgroundBitmapsNT m_CurrentBackgroundBitmapType = PanelBackgroundBitmapsNT.NONE;

		/// <summary>
		/// The shorter overloads fill in no border (width 0, empty color) and, where not given, no
		/// picture before reaching the full constructor.
		/// </summary>
		public PanelBaseNT(bool Visible, Rectangle Rectangle, ColorNT ForegroundColor, ColorNT BackgroundColor, PanelBaseBackgroundModeNT BackgroundMode): this(Visible, Rectangle, ForegroundColor, BackgroundColor, BackgroundMode, DEFAULT_BORDER_WIDTH, DEFAULT_BORDER_COLOR) { }
		public PanelBaseNT(bool Visible, Rectangle Rectangle, ColorNT ForegroundColor, ColorNT BackgroundColor, PanelBaseBackgroundModeNT BackgroundMode, PanelBackgroundBitmapsNT BackgroundBitmap): this(Visible, Rectangle, ForegroundColor, BackgroundColor, BackgroundMode, DEFAULT_BORDER_WIDTH, DEFAULT_BORDER_COLOR, BackgroundBitmap) { }
		public PanelBaseNT(bool Visible, Rectangle Rectangle, ColorNT ForegroundColor, ColorNT BackgroundColor, PanelBaseBackgroundModeNT BackgroundMode, int BorderWidth, ColorNT BorderColor): this(Visible, Rectangle, ForegroundColor, BackgroundColor, BackgroundMode, BorderWidth, BorderColor, PanelBackgroundBitmapsNT.NONE) { }

		public PanelBaseNT(bool Visible, Rectangle Rectangle, ColorNT ForegroundColor, ColorNT BackgroundColor, PanelBaseBackgroundModeNT BackgroundMode, int BorderWidth, ColorNT BorderColor, PanelBackgroundBitmapsNT BackgroundBitmap)
		{
			m_Visible = Visible;
			m_Rectangle = Rectangle;
			m_ForegroundColor = ForegroundColor;
			m_BackgroundColor = BackgroundColor;
			m_BackgroundMode = BackgroundMode;
			m_BorderWidth = BorderWidth;
			m_BorderColor = BorderColor;
			m_BackgroundBitmapType = BackgroundBitmap;
		}
		
		static PanelBaseNT()
		{
			m_KbdBackgroundBitmap = new amBitmap(ImageResourceNT.IDR_PNG_KB_BG);
		}

		public virtual void Dispose()
		{
		}
		
		/// <summary>
		/// Disposes and clears both static pictures, so it affects every panel, not just this one.
		/// </summary>
		public void KillLastBackgroundBackground()
		{
			if(m_BackgroundBitmap != null)
			{
				m_BackgroundBitmap.Dispose();
				m_BackgroundBitmap = null;
			}
			if(m_KbdBackgroundBitmap != null)
			{
				m_KbdBackgroundBitmap.Dispose();
				m_KbdBackgroundBitmap = null;
			}
		}
		
		public virtual bool Visible
		{
			get
			{
				return m_Visible;
			}
			set
			{
				m_Visible = value;
			}
		}
		
		public Rectangle Rectangle
		{
			get
			{
				return m_Rectangle;
			}
			set
			{
				m_Rectangle = value;
			}
		}
		     
		/// <summary>
		/// Rectangle is a struct held in a field, so the X, Y, Width and Height setters change the
		/// stored rectangle in place. Location's setter goes through X and Y.
		/// </summary>
		public int X
		{
			get{ return m_Rectangle.X; }
			set{ m_Rectangle.X = value; }
		}
		     
		public int Y
		{
			get{ return m_Rectangle.Y; }
			set{ m_Rectangle.Y = value; }
		}
		     
		public int Left
		{
			get{ return m_Rectangle.Left; }
		}
		     
		public int Right
		{
			get{ return m_Rectangle.Right; }
		}
		     
		public int Top
		{
			get{ return m_Rectangle.Top; }
		}
		     
		public int Bottom
		{
			get{ return m_Rectangle.Bottom; }
		}
		     
		public int Width
		{
			get{ return m_Rectangle.Width; }
			set{ m_Rectangle.Width = value; }
		}
		     
		public int Height
		{
			get{ return m_Rectangle.Height; }
			set{ m_Rectangle.Height = value; }
		}
		     
		public Point Location
		{
			get{ return new Point(X, Y); }
			set{ X = value.X; Y = value.Y; }
		}
		     
		public Size Size
		{
			get{ return new Size(Width, Height); }
		}
		
		public ColorNT ForegroundColor
		{
			get{ return m_ForegroundColor; }
			set { m_ForegroundColor = value; }
		}
		     
		public virtual ColorNT BackgroundColor
		{
			get{ return  m_BackgroundColor; }
			set { m_BackgroundColor = value; }
		}
		     
		public virtual PanelBaseBackgroundModeNT BackgroundMode
		{
			get{ return m_BackgroundMode; }
			set { m_BackgroundMode = value; }
		}
		  
		public int BorderWidth
		{
			get{ return m_BorderWidth; }
			set { m_BorderWidth = value; }
		}
		     
		public ColorNT BorderColor
		{
			get{ return m_BorderColor; }
			set { m_BorderColor = value; }
		}
		
		public void Show()
		{
			Visible = true;
		}
		
		public void Hide()
		{
			Visible = false;
		}
		
		/// <summary>
		/// Picture-only overload: the color is cleared and the mode forced to completely opaque,
		/// which Draw uses whenever it does not paint a picture.
		/// </summary>
		public void AssignBackgroundParameters(PanelBackgroundBitmapsNT BackgroundBitmap)
		{
			AssignBackgroundParameters(ColorNT.Empty, PanelBaseBackgroundModeNT.CompletelyOpaque, BackgroundBitmap);
		}
		
		/// <summary>
		/// This overload sets the picture type to NONE, so the panel will draw by color and mode.
		/// </summary>
		public void AssignBackgroundParameters(ColorNT BackgroundColor, PanelBaseBackgroundModeNT BackgroundMode)
		{
			AssignBackgroundParameters(BackgroundColor, BackgroundMode, PanelBackgroundBitmapsNT.NONE);
		}
		
		/// <summary>
		/// Clearing the shared picture makes the next Draw of any panel with a picture type load
		/// a fresh one.
		/// </summary>
		public virtual void AssignBackgroundParameters(ColorNT BackgroundColor, PanelBaseBackgroundModeNT BackgroundMode, PanelBackgroundBitmapsNT BackgroundBitmap)
		{
			m_BackgroundColor = BackgroundColor;
			m_BackgroundMode = BackgroundMode;

			// The keyboard picture is shared with m_KbdBackgroundBitmap, so it is only dropped,
			// not disposed; any other loaded picture is disposed.
			if(m_BackgroundBitmap != null && m_CurrentBackgroundBitmapType != PanelBackgroundBitmapsNT.PNG_KB_BG) m_BackgroundBitmap.Dispose();
			m_BackgroundBitmap = null;
			m_CurrentBackgroundBitmapType = PanelBackgroundBitmapsNT.NONE;
			m_BackgroundBitmapType = BackgroundBitmap;
		}

		public virtual void CalculateChildLayout()
		{
		}

		private OnClickedHandlerNT m_OnClickedEvent;

		/// <summary>
		/// Synchronized accessors serialize adding and removing handlers on this instance.
		/// Delegate.Combine and Remove build new delegate objects instead of changing the old one.
		/// </summary>
		public event OnClickedHandlerNT OnClickedEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_OnClickedEvent = (OnClickedHandlerNT) System.Delegate.Combine(m_OnClickedEvent, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_OnClickedEvent = (OnClickedHandlerNT) System.Delegate.Remove(m_OnClickedEvent, value); }
		}

		/// <summary>
		/// Handlers run in the order they were attached, on the calling thread.
		/// </summary>
		protected void FireClickedEvent(System.Object Sender, Point Location, bool LongClick)
		{
			// Is there at least one event handler attached to this message event?
			if (m_OnClickedEvent != null) m_OnClickedEvent(Sender, Location, LongClick);
		}

		/// <summary>
		/// Only points inside the rectangle count. HalfTransparent, CompletelyTransparent and
		/// CompletelyOpaqueAndClickTransparent panels let every click pass through; of the modes
		/// used here, CompletelyOpaque catches them.
		/// </summary>
		public virtual bool IntersectsWith(Point Location)
		{
			if (!Visible) return false;
			
			bool b = true;

			if (!Rectangle.Contains(Location.X, Location.Y)) b = false;
			
			if (BackgroundMode == PanelBaseBackgroundModeNT.HalfTransparent) b = false;
			if (BackgroundMode == PanelBaseBackgroundModeNT.CompletelyTransparent) b = false;
			if (BackgroundMode == PanelBaseBackgroundModeNT.CompletelyOpaqueAndClickTransparent) b = false;
			
			return b;
		}

		public virtual void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			if (!Visible) return;

			bool drawDefaultBackground = false;

			// A picture type means the picture replaces all other background drawing.
			// drawDefaultBackground is set back to false only when the switch below meets an
			// unrecognised type.
			if (m_BackgroundBitmapType != PanelBackgroundBitmapsNT.NONE)
			{
				drawDefaultBackground = true;
				// Reload only on a type change. Example: three PNG_GEN_BG panels drawn in a row
				// load the picture once. A PNG_MM_BG panel after them disposes it and loads its
				// own, and the next PNG_GEN_BG panel loads again.
				if(m_BackgroundBitmapType != m_CurrentBackgroundBitmapType)
				{
					if(m_BackgroundBitmap != null && m_CurrentBackgroundBitmapType != PanelBackgroundBitmapsNT.PNG_KB_BG) m_BackgroundBitmap.Dispose();
					switch(m_BackgroundBitmapType)
					{
						case PanelBackgroundBitmapsNT.PNG_GEN_BG:
							m_BackgroundBitmap = new amBitmap(ImageResourceNT.IDR_PNG_GEN_BG);
						break;

						// These five types share one picture resource.
						case PanelBackgroundBitmapsNT.PNG_GND_BG:
						case PanelBackgroundBitmapsNT.PNG_MSS_BG:
						case PanelBackgroundBitmapsNT.PNG_ST_BG:
						case PanelBackgroundBitmapsNT.PNG_SYS_BG:
						case PanelBackgroundBitmapsNT.PNG_WTG_BG:
							m_BackgroundBitmap = new amBitmap(ImageResourceNT.IDR_PNG_GND_BG);
						break;

						case PanelBackgroundBitmapsNT.PNG_GPS_BG:
							m_BackgroundBitmap = new amBitmap(ImageResourceNT.IDR_PNG_GPS_BG);
						break;

						// No load here: the keyboard picture comes from the static constructor and
						// is shared.
						case PanelBackgroundBitmapsNT.PNG_KB_BG:
							m_BackgroundBitmap = m_KbdBackgroundBitmap;
						break;

						case PanelBackgroundBitmapsNT.PNG_MM_BG:
							m_BackgroundBitmap = new amBitmap(ImageResourceNT.IDR_PNG_MM_BG);
						break;

						case PanelBackgroundBitmapsNT.PNG_SETT_BG:
							m_BackgroundBitmap = new amBitmap(ImageResourceNT.IDR_PNG_SETT_BG);
						break;

						case PanelBackgroundBitmapsNT.PNG_WN_BG:
							m_BackgroundBitmap = new amBitmap(ImageResourceNT.IDR_PNG_WN_BG);
						break;

						case PanelBackgroundBitmapsNT.NONE:
						default:
							drawDefaultBackground = false;
						break;
					}
					if(drawDefaultBackground) m_CurrentBackgroundBitmapType = m_BackgroundBitmapType;
				}
			}

			if(drawDefaultBackground && m_BackgroundBitmap != null)
			{
				GraphicsEx g = SurfaceBitmap.CreateGraphics();
				// The picture is drawn at the surface origin, not at the panel's rectangle. The
				// method returns right after, so no fill, shade or border is drawn for a picture
				// panel.
				AlgorithmsNT.DrawImage(g, m_BackgroundBitmap.Bitmap, new Point(0, 0), Color.Empty);
				SurfaceBitmap.ReleaseGraphics(g);
				return;
			}

			if (BackgroundMode == PanelBaseBackgroundModeNT.CompletelyOpaque || BackgroundMode == PanelBaseBackgroundModeNT.CompletelyOpaqueAndClickTransparent)
			{
				GraphicsEx g = SurfaceBitmap.CreateGraphics();
				g.FillRectangle(BackgroundColor.Color, Rectangle);
				SurfaceBitmap.ReleaseGraphics(g);
			}
			else if (BackgroundMode == PanelBaseBackgroundModeNT.HalfTransparent)
			{
				// HalfTransparent shades the area with the background color through the surface
				// instead of filling it.
				SurfaceBitmap.DrawShadow(Rectangle, BackgroundColor.Color);
			}
			else if (BackgroundMode == PanelBaseBackgroundModeNT.CompletelyTransparent)
			{
			}
			// For any non-picture panel with a width above 0, the border is drawn over the fill.
			// The pen is disposed right after use.
			if (BorderWidth > 0)
			{
				GraphicsEx g = SurfaceBitmap.CreateGraphics();
				PenEx p = new PenEx(BorderColor.Color, BorderWidth);
				g.DrawRectangle(p, Rectangle);
				p.Dispose(); p = null;
				SurfaceBitmap.ReleaseGraphics(g);
			}

		}
		  
		public virtual void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
		{
			if (!Visible) return;
		}
		
		/// <summary>
		/// Fires only when IntersectsWith accepts the point. Returning true tells the caller the
		/// click was taken.
		/// </summary>
		public virtual bool MouseClick(Point Location, bool LongClick)
		{
			if (!IntersectsWith(Location)) return false;
			
			FireClickedEvent(this, Location, LongClick);
			
			return true;
		}

		/// <summary>
		/// Inside a panel that catches input the hold is reported as DontTerminate; elsewhere the
		/// result is None.
		/// </summary>
		public virtual MouseStayingActionResultNT MouseStaying(Point Location)
		{
			if (!IntersectsWith(Location)) return MouseStayingActionResultNT.None;
			
			return MouseStayingActionResultNT.DontTerminate;
		}

	}
}
