/*
 * A paged list: the Values array is split into pages of m_Lines.Length entries.
 * CalculateChildLayout rebuilds the line items from the view's height, Draw maps the current
 * page's values onto those lines, the arrow buttons step CurrentPage, and a click on a line sets
 * SelectedIndex and raises OnItemSelectedEvent. Until CalculateChildLayout has run there are no
 * lines, so NumberOfPages is 0 and CurrentPage is 0. The static layout values are shared by all
 * list views and stay empty or zero until OnResize loads them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
	public class ListViewNT : ContentPanelNT
	{
		private static readonly PanelBaseBackgroundModeNT BACKGROUND_MODE = PanelBaseBackgroundModeNT.CompletelyTransparent;

		// Layout Values
		protected ZenriTix.OBTATIX.FenteNor.WindowsCE.FontNT m_Font = null;

		private SubtitleLabelNT m_SubtitleLabel = null;

		private ButtonNT m_ScrollUpButton = null;

		private ButtonNT m_ScrollDownButton = null;

		private TextButtonNT m_PageNum = null;

		/// <summary>
		/// The line items on one page. Their count comes from CalculateChildLayout and sets how
		/// many values fit on a page.
		/// </summary>
		private ListItemNT[] m_Lines = null;

		private string m_Caption = string.Empty;

		private ListItemValueNT[] m_Values = null;

		/// <summary>
		/// -1 means nothing is selected. -2 is also accepted by the setter, which keeps the current
		/// page in that case.
		/// </summary>
		private int m_SelectedIndex = -1;

		/// <summary>
		/// One-based page number, or 0 while there are no pages.
		/// </summary>
		private int m_CurrentPage = 0;


		// Create An Object.
		public ListViewNT(System.Drawing.Rectangle Rectangle, FontNT Font)
		    : this(true, Rectangle, Font)
		{
		}


		public ListViewNT(bool Visible, System.Drawing.Rectangle Rectangle, FontNT Font)
		    : base(Visible, Rectangle, BACKGROUND_MODE)
		{
			m_Font = Font;
			// Create Child Objects.
			m_SubtitleLabel = new SubtitleLabelNT(SubtitleTypeNT.ListSubtitle, string.Empty);
			// Each arrow button uses the view as its parent and takes the released, pressed and
			// disabled arrow bitmaps.
			m_ScrollUpButton = new ButtonNT(this, m_ReleasedUpArrBitmap, m_PressedUpArrBitmap, m_DisabledUpArrBitmap, true);
			m_ScrollUpButton.Visible = true;
			m_ScrollUpButton.OnClickedEvent += this.UpButton_OnClicked;
			m_ScrollDownButton = new ButtonNT(this, m_ReleasedDwArrBitmap, m_PressedDwArrBitmap, m_DisabledDwArrBitmap, true);
			m_ScrollDownButton.Visible = true;
			m_ScrollDownButton.OnClickedEvent += this.DownButton_OnClicked;
			m_PageNum = new TextButtonNT(this, ImageResourceNT.IDR_PNG_PG_BG, ImageResourceNT.IDR_PNG_PG_BG, ImageResourceNT.IDR_PNG_PG_BG, string.Empty, Font, ColorNT.ListCounterColor);
			m_PageNum.SetColorForKeyStates(ColorNT.ListCounterColor, ColorNT.ListCounterColor, ColorNT.ListCounterColor);
			m_PageNum.Visible = true;
			// The page counter is disabled and has empty text. Draw paints the page numbers into
			// its rectangle itself.
			m_PageNum.Enable = false;

			// The lines are not in this array, so this class draws, clicks, hit-tests and disposes
			// them itself.
			ChildElements = new IGUIElement[]
			    {
			        m_SubtitleLabel,
			        m_ScrollUpButton,
			        m_ScrollDownButton,
			        m_PageNum
			    };

			// Empty arrays let NumberOfPages, Draw and the setters work before layout and before
			// Values is assigned.
			m_Lines = new ListLineNT[0];
			m_Values = new ListItemValueNT[0];
		}


		// For Implementation Within Derived Classes: Create And Return
		// A List With x Empty List Lines.
		protected virtual ListItemNT[] CreateLinesNT(int NumberOfItem, Rectangle Rectangle, FontNT Font)
		{
			// Every line gets the whole view rectangle here. CalculateChildLayout replaces it
			// right after with the line's own slot.
			ListItemNT[] Lines = new ListItemNT[NumberOfItem];
			for (int Index = 0; Index < Lines.Length; Index++)
				Lines[Index] = new ListLineNT(Rectangle, Font);
			return Lines;
		}


		// Dispose Level 1
		public override void Dispose()
		{
			// Handlers are removed before each disposal so that the disposed buttons and lines
			// keep no reference to this view.
			if (null != m_ScrollUpButton)
			{
				m_ScrollUpButton.OnClickedEvent -= this.UpButton_OnClicked;
				m_ScrollUpButton.Dispose();
				m_ScrollUpButton = null;
			}
			if (null != m_ScrollDownButton)
			{
				m_ScrollDownButton.OnClickedEvent -= this.DownButton_OnClicked;
				m_ScrollDownButton.Dispose();
				m_ScrollDownButton = null;
			}
			if (null != m_PageNum)
				m_PageNum.Dispose();
			m_PageNum = null;
			if (null != m_Lines)
			{
				for (int Index = 0; Index < m_Lines.Length; Index++)
				{
					if (null != m_Lines[Index])
					{
						m_Lines[Index].OnClickedEvent -= this.Line_OnClicked;
						m_Lines[Index].Dispose();
						m_Lines[Index] = null;
					}
				}
			}
			base.Dispose();
		}

		/// <summary>
		/// These bitmaps are static, so they are loaded once and shared by every list view.
		/// </summary>
		protected static readonly amBitmap m_ReleasedUpArrBitmap    = new amBitmap(ImageResourceNT.IDR_PNG_ARB_UP_1);
		protected static readonly amBitmap m_PressedUpArrBitmap     = new amBitmap(ImageResourceNT.IDR_PNG_ARB_UP_3);
		protected static readonly amBitmap m_DisabledUpArrBitmap    = new amBitmap(ImageResourceNT.IDR_PNG_ARB_UP_4);
		protected static readonly amBitmap m_ReleasedDwArrBitmap    = new amBitmap(ImageResourceNT.IDR_PNG_ARB_DW_1);
		protected static readonly amBitmap m_PressedDwArrBitmap     = new amBitmap(ImageResourceNT.IDR_PNG_ARB_DW_3);
		protected static readonly amBitmap m_DisabledDwArrBitmap    = new amBitmap(ImageResourceNT.IDR_PNG_ARB_DW_4);

		private ImageResourceNT m_MetalBar = ImageResourceNT.IDR_PNG_MTL_BAR;

		/// <summary>
		/// These fields are static and shared by all instances. They hold empty or zero values
		/// until OnResize fills them.
		/// </summary>
		static private Point		m_AdditionalButtonLocation1 = Point.Empty;
		static private Point		m_AdditionalButtonLocation2 = Point.Empty;
		static private Point		m_AdditionalButtonLocation3 = Point.Empty;
		static private Point		m_AdditionalButtonLocation4 = Point.Empty;
		static private Point		m_AdditionalButtonLocation5 = Point.Empty;

		static private Rectangle	m_StandardRectangle = Rectangle.Empty;
		static private Rectangle	m_WideRectangle		= Rectangle.Empty;
		static private Rectangle	m_HighRectangle		= Rectangle.Empty;

		static private int			m_IconBoxWidth      = 0;
		static private int			m_DistanceBoxWidth  = 0;
		static private int			m_MetalBarOffsetY	= 0;

		/////////////////////////////////////////////////////////////
		public static void OnResize() {
			// Reloads every shared layout value from LayoutNT. It must run before views read the
			// static properties or the metal bar offset, and again after the layout changes.
			m_AdditionalButtonLocation1	= LayoutNT.GetPosition(LayoutPositionsNT.LIST_VIEW_ADDITIONAL_BUTTON1_POSITION);
			m_AdditionalButtonLocation2	= LayoutNT.GetPosition(LayoutPositionsNT.LIST_VIEW_ADDITIONAL_BUTTON2_POSITION);
			m_AdditionalButtonLocation3 = LayoutNT.GetPosition(LayoutPositionsNT.LIST_VIEW_ADDITIONAL_BUTTON3_POSITION);
			m_AdditionalButtonLocation4	= LayoutNT.GetPosition(LayoutPositionsNT.LIST_VIEW_ADDITIONAL_BUTTON4_POSITION);
			m_AdditionalButtonLocation5 = LayoutNT.GetPosition(LayoutPositionsNT.LIST_VIEW_ADDITIONAL_BUTTON5_POSITION);

			m_StandardRectangle			= LayoutNT.GetRectangle(LayoutRectanglesNT.LIST_VIEW_STANDARD_RECTANGLE);
			m_WideRectangle				= LayoutNT.GetRectangle(LayoutRectanglesNT.LIST_VIEW_WIDE_RECTANGLE);
			m_HighRectangle				= LayoutNT.GetRectangle(LayoutRectanglesNT.LIST_VIEW_HIGH_RECTANGLE);

			m_IconBoxWidth				= LayoutNT.GetSize(LayoutSizesNT.LIST_VIEW_ICON_BOX_WIDTH_SIZE);
			m_DistanceBoxWidth			= LayoutNT.GetSize(LayoutSizesNT.LIST_VIEW_DISTANCE_BOX_WIDTH_SIZE);
			m_MetalBarOffsetY				= LayoutNT.GetSize(LayoutSizesNT.LIST_VIEW_METAL_BAR_Y_OFFSET_SIZE);
		}

		/////////////////////////////////////////////////////////////
		public static Point AdditionalButtonLocation1 { get { return m_AdditionalButtonLocation1; } }
        public static Point AdditionalButtonLocation2 { get { return m_AdditionalButtonLocation2; } }
        public static Point AdditionalButtonLocation3 { get { return m_AdditionalButtonLocation3; } }
        public static Point AdditionalButtonLocation4 { get { return m_AdditionalButtonLocation4; } }
        public static Point AdditionalButtonLocation5 { get { return m_AdditionalButtonLocation5; } }

		public static Rectangle StandardRectangle { get { return m_StandardRectangle; } }
        public static Rectangle WideRectangle { get { return m_WideRectangle; } }
        public static Rectangle HighRectangle { get { return m_HighRectangle; } }

		public static int IconBoxWidth { get { return m_IconBoxWidth; } }
		public static int DistanceBoxWidth { get { return m_DistanceBoxWidth; } }

		public ImageResourceNT MetalBar
		{
			get
			{
				// This check applies only when the high rectangle is more than 20 taller than the
				// standard one; in that case the bar follows this view's own height. Example:
				// standard 200 and high 260 give a threshold of 220, so a view of height 230 gets
				// IDR_PNG_MTLE_BR and one of 210 gets IDR_PNG_MTL_BAR. Otherwise the stored value
				// is returned.
				if (m_MetalBar == ImageResourceNT.IDR_PNG_MTLE_BR&&m_HighRectangle.Height>m_StandardRectangle.Height+20)
				{
					if (Rectangle.Height < m_StandardRectangle.Height+20)
					{
						return ImageResourceNT.IDR_PNG_MTL_BAR;
					}
				}
				if (m_MetalBar == ImageResourceNT.IDR_PNG_MTL_BAR && m_HighRectangle.Height > m_StandardRectangle.Height + 20)
				{
					if (Rectangle.Height >= m_StandardRectangle.Height + 20)
					{
						return ImageResourceNT.IDR_PNG_MTLE_BR;
					}
				}
				return m_MetalBar;
			}
			set
			{
				// Only the two metal bar images are accepted; any other value leaves the stored
				// one unchanged.
				if (value == ImageResourceNT.IDR_PNG_MTLE_BR)
				{
					m_MetalBar = ImageResourceNT.IDR_PNG_MTLE_BR;
				}
				else if (value == ImageResourceNT.IDR_PNG_MTL_BAR)
				{
					m_MetalBar = ImageResourceNT.IDR_PNG_MTL_BAR;
				}
			}
		}

		// Caption.(setter/getter)
		public string Caption
		{
			get
			{
				return m_Caption;
			}
			set
			{
				m_Caption = value;
				// The caption is pushed to the subtitle label at once. The label is created in the
				// constructor, so it is there.
				m_SubtitleLabel.Text = m_Caption;
			}
		}


		// Element To Display.
		public ListItemValueNT[] Values
		{
			get
			{
				return m_Values;
			}
			set
			{
				m_Values = value;
				// Assigning both properties to themselves runs their clamping again against the
				// new array length. Example: selection 7 with a new array of 5 values becomes -1,
				// and the view returns to page 1.
				SelectedIndex = SelectedIndex;
				CurrentPage = CurrentPage;
			}
		}


		// Selection.(setter/getter)
		public virtual int SelectedIndex
		{
			get
			{
				return m_SelectedIndex;
			}
			set
			{
				// An out-of-range index clears the selection and jumps to page 1. A value of -1 is
				// not caught here; it takes the usual path below, where it gives page 0, which the
				// page setter turns into 1 whenever pages exist.
				if ((value < -2) || (value >= m_Values.Length))
				{
					m_SelectedIndex = -1;
					this.CurrentPage = 1;
				}
				else if (value == -2)
				{
					m_SelectedIndex = value;
					// C# truncates toward zero. With 5 lines, (-2 + 1) / 5 is 0 and -1 % 5 is -1,
					// which is not above 0, so Page is 0. Since CurrentPage is never negative, the
					// current page is kept and only assigned again, which refreshes the buttons.
					int Page = m_Lines.Length != 0 ? (m_SelectedIndex+1)/m_Lines.Length : 0;
					if ( m_Lines.Length != 0 && ( m_SelectedIndex + 1 )%m_Lines.Length > 0 )
						Page++;
					if (Page <= this.CurrentPage && m_SelectedIndex == -2)
					{
						this.CurrentPage = this.CurrentPage;
					}else{
						this.CurrentPage = Page;
					}
				}
				else // The Usual Case.
				{
					m_SelectedIndex = value;
					if(m_Lines.Length!=0)
					{
						// Page is the ceiling of (index + 1) / lines. Example: 5 lines and index 7
						// give 8 / 5 = 1 with remainder 3, so page 2. Index 4 gives 5 / 5 = 1 with
						// remainder 0, so page 1.
						int Page=(m_SelectedIndex+1)/m_Lines.Length;
						if ((m_SelectedIndex+1)%m_Lines.Length>0)
							Page++;
						this.CurrentPage = Page;
					}else{
						// Before layout there are no lines, so the selection is dropped and the
						// page is left unchanged.
						m_SelectedIndex =-1;
					}
				}
			}
		}
		
		// Page.(setter/getter)
		public int CurrentPage
		{
			get
			{
				return m_CurrentPage;
			}
			set
			{
				// An out-of-range page goes to 1, not to the nearest end. Example: with 3 pages, a
				// value of 4 becomes 1, and so does 0.
				if(NumberOfPages>0){
					// Restrict To Minimum And Maximum.
					if((value <= 0) || (value > this.NumberOfPages))
						m_CurrentPage = 1;
					else
						m_CurrentPage = (int)value;
				}else{
					// With no pages, any nonzero value becomes 0, so the else branch only stores
					// 0.
					if (NumberOfPages == 0 && value != 0) 
					{
						m_CurrentPage = 0;
					}
					else 
					{
						m_CurrentPage = value;
					}
				}

				// Adjust Buttons.
				m_ScrollUpButton.Enable = false;
				m_ScrollDownButton.Enable = false;
				if (NumberOfPages > 0)
				{
					if (m_CurrentPage > 1)
						m_ScrollUpButton.Enable = true;
					if (m_CurrentPage < NumberOfPages)
						m_ScrollDownButton.Enable = true;
				}
			}
		}


		// Pages.
		public int NumberOfPages
		{
			get
			{
				// With no lines the result is 0, which also avoids dividing by zero below.
				if (m_Lines.Length == 0)
					return 0;
				// Ceiling division. Example: 12 values and 5 lines give 2 with remainder 2, so 3
				// pages.
				int NumberOfPages = m_Values.Length / m_Lines.Length;
				if (m_Values.Length % m_Lines.Length > 0)
					NumberOfPages++;
				return NumberOfPages;
			}
		}


		// Calculate Layout.
		public override void CalculateChildLayout()
		{
			// Calculate Subtitle.
			m_SubtitleLabel.Text = this.Caption;
			m_SubtitleLabel.CalculateChildLayout();
			// Calculate Controls Within.
			int Diff = Rectangle.Right + LayoutNT.GetSize(LayoutSizesNT.LIST_VIEW_ARROW_X_OFFSET_SIZE) - X;
			int ItemHeight = LayoutNT.GetSize(LayoutSizesNT.LIST_VIEW_ITEM_HEIGHT_SIZE);
			
			// --- UP/DOWN BUTTONS ----------
			// Up Button.
			int Top = Rectangle.Top - this.Y;
			m_ScrollUpButton.RelativeLocation = new Point(Diff, Top);
			
			// Down Button.
			Top = Rectangle.Bottom - m_ScrollDownButton.Height - this.Y;
			m_ScrollDownButton.RelativeLocation = new Point(Diff, Top);

			// --- "Page Number" ---
			m_PageNum.RelativeLocation = new Point (Diff, (Rectangle.Height - m_PageNum.Height) / 2);

			// --- LIST ITEMS ---
			// Dispose Existing Items.
			int Index;
			// Old lines are unsubscribed and disposed before new ones are made, so stale lines do
			// not keep raising Line_OnClicked.
			if (m_Lines != null)
			{
				for (Index = 0; Index < m_Lines.Length; Index++)
				{
					if (null != m_Lines[Index])
					{
						m_Lines[Index].OnClickedEvent -= this.Line_OnClicked;
						m_Lines[Index].Dispose();
						m_Lines[Index] = null;
					}
				}
			}
			// Create New Items. Distribute Evenly From Top To Bottom.
			int Count = (int)(this.Height / (ItemHeight+1));
			int Distance = ItemHeight;
			if (Count > 1)
			{
				Distance += (this.Height - (Count * ItemHeight)) / (Count-1);
			}
			// Subclasses choose the line type through CreateLinesNT. Each new line is placed,
			// subscribed and laid out in the loop below.
			m_Lines = CreateLinesNT(Count, Rectangle, m_Font);
			for (Index = 0; Index < m_Lines.Length; Index++)
			{
				int Screen_X = Rectangle.X;
				int Screen_Y = Rectangle.Y + Distance * Index;
				int Screen_Width = Rectangle.Width;
				int Screen_Height = ItemHeight;
				m_Lines[Index].Rectangle = new Rectangle(Screen_X, Screen_Y, Screen_Width, Screen_Height);
				m_Lines[Index].OnClickedEvent += Line_OnClicked; 
				m_Lines[Index].CalculateChildLayout();
			}

			// Calculate Children.
			base.CalculateChildLayout();

			// Set Values.
			Values = Values;	
		}


		// Draw Element & Children.
		public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			// Draw Only If Visible.
			if (!Visible)
				return;
			    
			base.Draw(SurfaceBitmap, ScreenRectangle);

			for (int i = 0; i < m_Lines.Length; i++) 
			{
				int Index = -1;

				if (this.NumberOfPages > 0)
				{
					// Global index of line i on the current page. Example: page 3, 5 lines and i 1
					// give 11. An index past the end leaves the line empty and disabled.
					Index = (this.CurrentPage - 1) * m_Lines.Length + i;
					if (Index >= m_Values.Length)
						Index = -1;
				}
				m_Lines[i].Value = (Index != -1 ? m_Values[Index] : null);
				m_Lines[i].Enabled = (Index != -1 ? true : false);
				// A line is marked selected only when its global index equals SelectedIndex, so -1
				// and -2 mark nothing.
				m_Lines[i].Selected = (Index != -1 && Index == this.SelectedIndex ? true : false);

			}

			for (int Index = 0; Index < m_Lines.Length; Index++)
				m_Lines[Index].Draw(SurfaceBitmap, ScreenRectangle);
			// Draw Metalbar & Page Number
			amBitmap bmpMetalBar = new amBitmap(this.MetalBar);
			GraphicsEx gxsGraphics = SurfaceBitmap.CreateGraphics();
			int y = this.Rectangle.Bottom + m_MetalBarOffsetY;
			Point metalBarPoint = new Point(0, y - bmpMetalBar.Height);
    		
			AlgorithmsNT.DrawImage(gxsGraphics, bmpMetalBar.Bitmap, metalBarPoint, Color.Empty);

			string strPageNumber = string.Format("{0}/{1}", this.CurrentPage, this.NumberOfPages);
			// Texts of four or more characters, such as "12/15", are split after the slash into
			// "12/" and "15" and drawn on two lines in the GPS info font. Shorter ones such as
			// "2/5" are drawn on one line in the list font.
			if (strPageNumber.Length >= 4)
			{
				int tpos = strPageNumber.IndexOf("/");
				string FirstLine = strPageNumber.Substring(0, tpos + 1);
				string SecondLine = strPageNumber.Substring(tpos + 1);

				AlgorithmsNT.DrawTextIntoRectangle(gxsGraphics, ZenriTix.OBTATIX.FenteNor.WindowsCE.FontNT.GPSInfoFont, new string[] { FirstLine, SecondLine }, m_PageNum.AbsoluteRectangle, m_PageNum.TextColor,ColorNT.Empty,TextPositionNT.StandardCenter);
			}
			else
			{
				string TmpPageNumber = strPageNumber;
				AlgorithmsNT.DrawTextIntoRectangle(gxsGraphics, m_Font,TmpPageNumber, m_PageNum.AbsoluteRectangle, m_PageNum.TextColor, TextPositionNT.StandardCenter);
			}
			SurfaceBitmap.ReleaseGraphics(gxsGraphics);
            
			bmpMetalBar.Dispose();
		}


		// Draw Children When Pressed.
		public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
		{
			// Draw Children Only If Visible.
			if (!Visible)
				return;

			base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			// The lines are not child elements, so pressed drawing is passed on to them here.
			for (int Index = 0; Index < m_Lines.Length; Index++)
				m_Lines[Index].DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
		}


		// Handler.
		public override bool MouseClick(Point Location, bool LongClick)
		{
			// Tell Only If Visible.
			if (!Visible)
				return false;

			// Process Information To Children.
			for (int Index = 0; Index < m_Lines.Length; Index++)
			{
				// The first line that handles the click ends the search; after that the base
				// handles it, along with its child elements.
				if (m_Lines[Index].MouseClick(Location, LongClick))
					return true;
			}
			return base.MouseClick(Location, LongClick);
		}


		// Reaction Within Element.
		public override bool IntersectsWith(Point Location)
		{
			// Tell Only If Visible.
			if (!Visible)
				return false;
  
			// Test For Children.
			if (m_SubtitleLabel.IntersectsWith(Location))
				return true;
			if (m_ScrollUpButton.IntersectsWith(Location))
				return true;
			if (m_ScrollDownButton.IntersectsWith(Location))
				return true;
			// The lines are hit-tested here because the base does not hold them.
			for (int Index = 0; Index < m_Lines.Length; Index++)
			{
				if (m_Lines[Index].IntersectsWith(Location))
					return true;
			}
			return base.IntersectsWith(Location);
		}


		// Scrolls Up.
		private void UpButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// The setter clamps the new value, so stepping below page 1 lands on 1. Subscribers to
			// OnInvalidateEvent are then told to redraw.
			this.CurrentPage--;
			if (null != this.OnInvalidateEvent)
				this.OnInvalidateEvent(this, Location, LongClick);
		}


		// Scrolls Down.
		private void DownButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// Stepping past the last page goes through the setter and lands on page 1.
			this.CurrentPage++;
			if (null != this.OnInvalidateEvent)
				this.OnInvalidateEvent(this, Location, LongClick);
		}


		// Tell Items Were Selected.
		private void Line_OnClicked(object Sender, Point Location, bool LongClick)
		{
			int NewSelection = -1;
			for (int Index = 0; Index < m_Lines.Length; Index++)
			{
				if (m_Lines[Index].IntersectsWith(Location))
					// Calulate Global Index.
					NewSelection = ((CurrentPage - 1) * m_Lines.Length) + Index;
			}
			SelectedIndex = NewSelection;
			// Subscribers run after SelectedIndex already holds the new value.
			if (null != OnItemSelectedEvent)
				OnItemSelectedEvent(this, Location, LongClick);
		}

		// Member Variables.
		public event OnClickedHandlerNT OnItemSelectedEvent = null;

		/// <summary>
		/// Raised after an arrow button has changed the page.
		/// </summary>
		public event OnClickedHandlerNT OnInvalidateEvent = null;
	}

	// ListViewNT With Special Classes.
	public class TableViewNT : ListViewNT
	{
		// Create An Object.
		public TableViewNT(Rectangle Rectangle, FontNT Font)
			:base(Rectangle, Font)
		{
		}


		// Create An Object.
		public TableViewNT(bool Visible, Rectangle Rectangle, FontNT Font)
			:base(Visible, Rectangle, Font)
		{
		}


		// Create TableViewLines.
		protected override ListItemNT [] CreateLinesNT(int NumberOfItem, Rectangle Rectangle, FontNT Font)
		{
			// The same as the base method, but each line is a TableLineNT.
			ListItemNT[] Lines = new ListItemNT[NumberOfItem];
			for (int Index = 0; Index < Lines.Length; Index++)
				Lines[Index] = new TableLineNT(Rectangle, Font);
			return Lines;
		}
	}


	// Create DoubleLineListViewNT Which Represents A ListViewNT With DoubleLineListLineNT's.
	public class DoubleLineListViewNT : TableViewNT
	{
		// Create An Object.
		public DoubleLineListViewNT(Rectangle Rectangle, FontNT Font)
			:base(Rectangle, Font)
		{
		}


		// Create An Object.
		public DoubleLineListViewNT(bool Visible, Rectangle Rectangle, FontNT Font)
			:base(Visible, Rectangle, Font)
		{
		}


		// Create TableViewLines.
		protected override ListItemNT[] CreateLinesNT(int NumberOfItem, Rectangle Rectangle, FontNT Font)
		{
			// Each line here is a DoubleLineListLineNT.
			ListItemNT[] Lines = new ListItemNT[NumberOfItem];
			for (int Index = 0; Index < Lines.Length; Index++)
				Lines[Index] = new DoubleLineListLineNT(Rectangle, Font);
			return Lines;
		}
	}
}
