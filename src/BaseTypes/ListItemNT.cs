/*
 * One row of a list view, drawn from shared state pictures with its value's text on top. A static
 * constructor loads eight pictures once for all rows: a normal and a wide set, each in four
 * states. Draw picks the picture from the attached ListItemValueNT and the selection state, then
 * writes the text into TextRectangle. Clicks are taken only when the row is both visible and
 * enabled.
 */
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor;
using LocalOpenNETCF.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
	// Base class for Text-Items in a ListView
	public class ListItemNT : PanelBaseNT
	{
		
		// Private Constants
		private const string MEASURE_STRING = "Wy";
		
		// Constants
		protected const PanelBaseBackgroundModeNT BACKGROUND_MODE = PanelBaseBackgroundModeNT.CompletelyOpaque;
		
		/// <summary>
		/// Static and shared by every list item: loaded once by the static constructor, not per
		/// row.
		/// </summary>
		protected static readonly amBitmap m_ReleasedBitmap = null;
		protected static readonly amBitmap m_SelectedBitmap = null;
		protected static readonly amBitmap m_PressedBitmap = null;
		protected static readonly amBitmap m_DisabledBitmap = null;
		protected static readonly amBitmap m_ReleasedWideBitmap = null;
		protected static readonly amBitmap m_SelectedWideBitmap = null;
		protected static readonly amBitmap m_PressedWideBitmap = null;
		protected static readonly amBitmap m_DisabledWideBitmap = null;
		
		static ListItemNT()
		{
			m_ReleasedBitmap = new amBitmap(ImageResourceNT.IDR_PNG_LS_BX_1);
			m_SelectedBitmap = new amBitmap(ImageResourceNT.IDR_PNG_LS_BX_2);
			m_PressedBitmap = new amBitmap(ImageResourceNT.IDR_PNG_LS_BX_3);
			m_DisabledBitmap = new amBitmap(ImageResourceNT.IDR_PNG_LS_BX_4);

			m_ReleasedWideBitmap = new amBitmap(ImageResourceNT.IDR_PNG_LSE_BX_1);
			m_SelectedWideBitmap = new amBitmap(ImageResourceNT.IDR_PNG_LSE_BX_2);
			m_PressedWideBitmap = new amBitmap(ImageResourceNT.IDR_PNG_LSE_BX_3);
			m_DisabledWideBitmap = new amBitmap(ImageResourceNT.IDR_PNG_LSE_BX_4);
		}

		// Element variables
		private bool m_Enabled = false;
		private bool m_Selected = false;
		private FontNT m_Font = null;
		private ListItemValueNT m_Value = null;

		public ListItemNT(bool Visible, Rectangle Rectangle, FontNT Font, ColorNT ForegroundColor, ColorNT BackgroundColor): base(Visible, Rectangle, ForegroundColor, BackgroundColor, PanelBaseBackgroundModeNT.CompletelyOpaque)
		{
			m_Font = Font;
			m_Value = null;
		}

		#region Property-Accessors
		/// <summary>
		/// Starts false, so a new row ignores clicks until a caller enables it.
		/// </summary>
		public virtual bool Enabled
		{
			get{ return m_Enabled; }
			set{ m_Enabled = value; }
		}
		
		public virtual bool Selected
		{
			get
			{
				// A row counts as selected when either its value is marked selected or its own
				// flag is set. Setting the flag to false does not unselect a selected value.
				if(m_Value != null && m_Value.Selected) return true;
				return m_Selected;

			}
			set{ m_Selected = value; }
		}
		     
		public FontNT Font
		{
			get{ return m_Font; }
			set{ m_Font = value; }
		}
		     
		public virtual ListItemValueNT Value
		{
			get{ return m_Value;}
			set{ m_Value = value;}
		}

		/// <summary>
		/// Equal to the height of the normal-state picture, so a row of this height fits that
		/// picture.
		/// </summary>
		public virtual int MinimalHeight
		{
			get{ return m_ReleasedBitmap.Height; }
		}
		#endregion
		
		#region Exported Routines
		public virtual Rectangle TextRectangle
		{
			get
			{
				// Example: a row at (10, 20) sized 200 by 40, with x offset 4, y offset 2 and icon
				// box width 30, gives a text area at (44, 22) sized 162 by 36.
				int xoffset = LayoutNT.GetSize(LayoutSizesNT.LIST_VIEW_ITEM_TEXT_X_OFFSET_SIZE);
				int yoffset = LayoutNT.GetSize(LayoutSizesNT.LIST_VIEW_ITEM_TEXT_Y_OFFSET_SIZE);
				// Text starts after the icon box plus the left offset; width is narrowed by both
				// offsets and by the icon box width.
				return new Rectangle(this.X + xoffset + ListViewNT.IconBoxWidth, this.Y + yoffset, this.Width - 2 * xoffset - ListViewNT.IconBoxWidth, this.Height - 2 * yoffset);
			}
		}
		  
		public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			if (!Visible) return;
			
			GraphicsEx g = SurfaceBitmap.CreateGraphics();
			   
			// A row without a value shows only the disabled picture and no text. The graphics
			// object is released before the early return so it is not left open.
			if(Value == null)
			{
				AlgorithmsNT.DrawImage(g, m_DisabledBitmap.Bitmap, this.Rectangle.Location, Color.Empty);
				SurfaceBitmap.ReleaseGraphics(g);
				return;
			}
			   
			// Pictures are drawn at the row's own location rather than relative to the screen
			// rectangle, so the row's Rectangle must be in surface coordinates.
			if (Selected)
			{
				AlgorithmsNT.DrawImage(g, m_SelectedBitmap.Bitmap, this.Rectangle.Location, Color.Empty);
			}
			else
			{
				AlgorithmsNT.DrawImage(g, m_ReleasedBitmap.Bitmap, this.Rectangle.Location, Color.Empty);
			}
			
			// Marked text uses the fixed marked color and also passes the row's background color.
			// Unmarked text uses the row's foreground color, which ListLineNT switches on
			// selection.
			if(!Value.Marked)
			{
				AlgorithmsNT.DrawTextIntoRectangle(g, Font, Value.Text, TextRectangle, ForegroundColor, TextPositionNT.StandardLeft);
			}
			else
			{
				AlgorithmsNT.DrawTextIntoRectangle(g, Font, Value.Text, TextRectangle, ColorNT.MarkedTextColor, this.BackgroundColor, TextPositionNT.StandardLeft);
			}

			SurfaceBitmap.ReleaseGraphics(g);
		}
		  
		public override bool MouseClick(Point Location, bool LongClick)
		{
			   // Visibility and the enabled state are checked first. The base then fires the click
			   // only if the point lies inside the row, which works because rows are built
			   // completely opaque.
			   if (!Visible || !Enabled) return false;
			
			   return base.MouseClick(Location, LongClick);
		}
		#endregion
	}
}
