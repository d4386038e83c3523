/*
 * Base panel that draws a list of child GUI elements on top of its own background and passes
 * clicks to them. Draw and DrawPressed paint the panel first through PanelBaseNT and then each
 * child in array order, so later children appear above earlier ones. MouseClick asks the children
 * first, and the panel itself only handles the click when none of them took it. Changing
 * LayoutMode calls the CalculateChildLayout hook so subclasses can reposition their children.
 */
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using LocalOpenNETCF.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
	  // Base Class for Content Panels
	  public class ContentPanelNT: PanelBaseNT
	  {
		
		// Constants
		public const PanelBaseBackgroundModeNT DEFAULT_BACKGROUND_MODE = PanelBaseBackgroundModeNT.HalfTransparent;
		public const PanelBaseBackgroundColorIndexNT DEFAULT_PANEL_BACKGROUND_COLOR_INDEX = PanelBaseBackgroundColorIndexNT.Standard;
		
		// Element Variables
		private IGUIElement[] m_ChildElements = null;
		private ContentPanelLayoutModeNT m_LayoutMode = ContentPanelLayoutModeNT.Standard;

		// Constructor
		public ContentPanelNT(bool Visible, Rectangle Rectangle) : this(Visible, Rectangle, PanelBaseBackgroundModeNT.HalfTransparent) {}
		/// <summary>
		/// With a background picture the panel is always completely opaque and uses the standard
		/// layout, with the interface background color as its fill color.
		/// </summary>
		public ContentPanelNT(bool Visible, Rectangle Rectangle, PanelBackgroundBitmapsNT BackgroundBitmap) : this(Visible, Rectangle, ContentPanelLayoutModeNT.Standard, new ColorNT(InterfaceColorNT.ContentPanelBackgroundColor), PanelBaseBackgroundModeNT.CompletelyOpaque, BackgroundBitmap) {}
		public ContentPanelNT(bool Visible, Rectangle Rectangle, PanelBaseBackgroundModeNT BackgroundMode) : this(Visible, Rectangle, new ColorNT(InterfaceColorNT.ContentPanelForegroundColor), new ColorNT(InterfaceColorNT.ContentPanelBackgroundColor), BackgroundMode, PanelBackgroundBitmapsNT.NONE) {}
		public ContentPanelNT(bool Visible, Rectangle Rectangle, ColorNT ForegroundColor, ColorNT BackgroundColor, PanelBaseBackgroundModeNT BackgroundMode) : this(Visible, Rectangle, ForegroundColor, BackgroundColor, BackgroundMode, PanelBackgroundBitmapsNT.NONE) {}
		public ContentPanelNT(bool Visible, Rectangle Rectangle, ColorNT ForegroundColor, ColorNT BackgroundColor, PanelBaseBackgroundModeNT BackgroundMode, PanelBackgroundBitmapsNT BackgroundBitmap): base(Visible, Rectangle, ForegroundColor, BackgroundColor, BackgroundMode, BackgroundBitmap) {}
		#region Layout1
		public ContentPanelNT(bool Visible, Rectangle Rectangle, ContentPanelLayoutModeNT LayoutMode, ColorNT BackgroundColor, PanelBaseBackgroundModeNT BackgroundMode): this(Visible, Rectangle, new ColorNT(InterfaceColorNT.ContentPanelForegroundColor), BackgroundColor, BackgroundMode, PanelBackgroundBitmapsNT.NONE) {}
		/// <summary>
		/// In this overload the foreground always comes from the interface content-panel foreground
		/// color, whatever the caller passes elsewhere.
		/// </summary>
		public ContentPanelNT(bool Visible, Rectangle Rectangle, ContentPanelLayoutModeNT LayoutMode, ColorNT BackgroundColor, PanelBaseBackgroundModeNT BackgroundMode, PanelBackgroundBitmapsNT BackgroundBitmaps): base(Visible, Rectangle, new ColorNT(InterfaceColorNT.ContentPanelForegroundColor), BackgroundColor, BackgroundMode, BackgroundBitmaps)
		{
			m_LayoutMode = LayoutMode;
		}
		#endregion

		#region geometrie
		private Rectangle m_ParentRectangle = Rectangle.Empty;

		public Rectangle ParentRectangle
		{
			get{ return m_ParentRectangle; }
			set { m_ParentRectangle = value; }
		}
		#endregion

		  public ContentPanelLayoutModeNT LayoutMode
		  {
			get{ return m_LayoutMode; }
			set
			{ 
				m_LayoutMode = value;
				// Child positions are recomputed on every assignment, even when the mode is
				// unchanged. PanelBaseNT's hook does nothing, so only overriding subclasses react.
				CalculateChildLayout();
			}
		}

		/// <summary>
		/// The array is used as given, with no copy. Entries must be non-null, because Draw,
		/// DrawPressed and MouseClick call into each one without checking.
		/// </summary>
		public IGUIElement[] ChildElements
		{
			get{ return m_ChildElements;  }
			set{ m_ChildElements = value;  }
		}
		
		  /// <summary>
		  /// Only drops the reference to the child array; the children themselves are not disposed
		  /// here.
		  /// </summary>
		  public override void Dispose()
		  {
			m_ChildElements = null;
		  }

		/// <summary>
		/// Empty hook for subclasses that must react to changed settings.
		/// </summary>
		public virtual void OnSettingsChanged()
		{
		}

		
		  public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		  {
			if (!Visible) return;
			base.Draw(SurfaceBitmap, ScreenRectangle);
			
			if (m_ChildElements != null)
			{
				for (int i=0; i<m_ChildElements.Length; i++)
					m_ChildElements[i].Draw(SurfaceBitmap, ScreenRectangle);      
			}
		  }
		  
		  public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
		  {
			if (!Visible) return;
			base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			
			if (m_ChildElements != null)
			{
				for (int i=0; i<m_ChildElements.Length; i++)
					m_ChildElements[i].DrawPressed(SurfaceBitmap, ScreenRectangle, Location);      
			}
		  }
		  
		public override bool MouseClick(Point Location, bool LongClick)
		{
			if (!Visible) return false;

			if (m_ChildElements != null)
			{
				for (int i=0; i<m_ChildElements.Length; i++)
				{
					// The first child that reports the click stops the search, so with overlapping
					// children the one earlier in the array wins.
					if (m_ChildElements[i].MouseClick(Location, LongClick)) return true;
				}
			}
			
			// Reached only when no child took the click. For the default HalfTransparent mode,
			// PanelBaseNT.IntersectsWith returns false, so such a panel never takes a click itself
			// and returns false here.
			return base.MouseClick(Location, LongClick);
		}
		  
		/// <summary>
		/// Hook for subclasses to draw over a map. Here it does nothing beyond the visibility
		/// check.
		/// </summary>
		public virtual void DrawOverMap(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			if (!Visible) return;
		}
	  }
}
