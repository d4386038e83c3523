/*
 * Keeps one shared on-screen debug overlay: a fixed header line followed by up to ten text rows,
 * drawn only while a static debug flag is set. Initialize creates the single instance and stores
 * the application interface on the first call, and Instance returns it afterwards. Each
 * SetDebugStringN setter writes one row and reruns CalculateChildLayout; the setters without the
 * WORefresh suffix also call OnInvalidate on the stored interface. Layout stacks the rows under
 * the header and sizes the panel from the header and the non-empty rows, and Draw paints only
 * non-empty rows. The class also exposes a native memory-status import, a wrapper debug-string
 * reader and read-only memory figures.
 */
using System;
using System.Text;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;


namespace ZenriTix.OBTATIX.FenteNor.Panels
{
    public class DebugPanelNT : ContentPanelNT
    {
        /// <summary>
        /// Font settings for the header and every debug row. The one FontNT built from them is
        /// shared by all eleven labels.
        /// </summary>
        const string CLOSING_TEXT_FONT_NAME = "Arial";
        const int CLOSING_TEXT_FONT_SIZE = 12;
        const FontStyle CLOSING_TEXT_FONT_STYLE = FontStyle.Regular;

        /// <summary>
        /// Padding added around the header and rows when CalculateChildLayout derives the panel
        /// rectangle.
        /// </summary>
        const int OFFSET_Y = 4;
        const int OFFSET_X = 10;


        /// <summary>
        /// Singleton state: the only instance, created by Initialize, and the application interface
        /// that the refreshing setters notify.
        /// </summary>
        private static DebugPanelNT m_Instance = null;
        private static IRealApplicationNT m_IRealApplication = null;
        /// <summary>
        /// Only the first call constructs the panel and keeps IRealApplication. Later calls return
        /// the same instance and ignore both arguments, so the first rectangle and interface stay
        /// in force.
        /// </summary>
        public static DebugPanelNT Initialize(IRealApplicationNT IRealApplication, Rectangle Rectangle)
        {
            if (m_Instance == null)
            {
                m_Instance = new DebugPanelNT(Rectangle);
                m_IRealApplication = IRealApplication;
            }
            return m_Instance;
        }

		private FontNT m_TextFont = null;
		private LabelNT m_MessageLabel = null;
        /// <summary>
        /// Reused buffer for GetDebugFromWrapper. Its initial capacity matches the 256 passed to
        /// the wrapper.
        /// </summary>
        private StringBuilder DebugString = new StringBuilder(256);
		private LabelNT m_MessageDebugLabel1 = null;
		private LabelNT m_MessageDebugLabel2 = null;
		private LabelNT m_MessageDebugLabel3 = null;
		private LabelNT m_MessageDebugLabel4 = null;
		private LabelNT m_MessageDebugLabel5 = null;
		private LabelNT m_MessageDebugLabel6 = null;
		private LabelNT m_MessageDebugLabel7 = null;
		private LabelNT m_MessageDebugLabel8 = null;
		private LabelNT m_MessageDebugLabel9 = null;
		private LabelNT m_MessageDebugLabel10 = null;

        /// <summary>
        /// Memory figures returned by the read-only properties at the end of the class. Each starts
        /// at 0.
        /// </summary>
        private int m_MemLoad = 0;
        private int m_TotalPhys = 0;
        private int m_AvailPhys = 0;
        private int m_TotalVirtual = 0;
        private int m_AvailVirtual = 0;

        /// <summary>
        /// Import of GlobalMemoryStatus from the Windows CE core library. It takes a pointer, so a
        /// caller needs an unsafe context and the address of a MEMORYSTATUS, such as a local.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        public static extern unsafe void GlobalMemoryStatus(MEMORYSTATUS* MemoryStatusStruct);

        /// <summary>
        /// Field order and Int32 sizes follow the Win32 MEMORYSTATUS layout, so the native call can
        /// fill the struct in place.
        /// </summary>
        public struct MEMORYSTATUS
        {
            public Int32 dwLength;
            public Int32 dwMemoryLoad;
            public Int32 dwTotalPhys;
            public Int32 dwAvailPhys;
            public Int32 dwTotalPageFile;
            public Int32 dwAvailPageFile;
            public Int32 dwTotalVirtual;
            public Int32 dwAvailVirtual;
        }

        /// <summary>
        /// Private so that only Initialize can create the panel. The base is built completely
        /// transparent, so only the label text shows.
        /// </summary>
        private DebugPanelNT(Rectangle Rectangle)
            : base(true, Rectangle, PanelBaseBackgroundModeNT.CompletelyTransparent)
        {
            m_TextFont = new FontNT(CLOSING_TEXT_FONT_NAME, CLOSING_TEXT_FONT_SIZE, CLOSING_TEXT_FONT_STYLE);
            // The header and all ten rows start with the constructor rectangle and empty text.
            // CalculateChildLayout assigns their real positions.
            m_MessageLabel = new LabelNT(Rectangle, m_TextFont, String.Empty);
            m_MessageLabel.ForegroundColor = ColorNT.MarkedTextColor;

			m_MessageDebugLabel1 = new LabelNT(Rectangle, m_TextFont, String.Empty);
			m_MessageDebugLabel1.ForegroundColor = ColorNT.MarkedTextColor;
			m_MessageDebugLabel2 = new LabelNT(Rectangle, m_TextFont, String.Empty);
			m_MessageDebugLabel2.ForegroundColor = ColorNT.MarkedTextColor;
			m_MessageDebugLabel3 = new LabelNT(Rectangle, m_TextFont, String.Empty);
			m_MessageDebugLabel3.ForegroundColor = ColorNT.MarkedTextColor;										     
			m_MessageDebugLabel4 = new LabelNT(Rectangle, m_TextFont, String.Empty);
			m_MessageDebugLabel4.ForegroundColor = ColorNT.MarkedTextColor;										     
			m_MessageDebugLabel5 = new LabelNT(Rectangle, m_TextFont, String.Empty);
			m_MessageDebugLabel5.ForegroundColor = ColorNT.MarkedTextColor;										     
			m_MessageDebugLabel6 = new LabelNT(Rectangle, m_TextFont, String.Empty);
			m_MessageDebugLabel6.ForegroundColor = ColorNT.MarkedTextColor;										     
			m_MessageDebugLabel7 = new LabelNT(Rectangle, m_TextFont, String.Empty);
			m_MessageDebugLabel7.ForegroundColor = ColorNT.MarkedTextColor;										     
			m_MessageDebugLabel8 = new LabelNT(Rectangle, m_TextFont, String.Empty);
			m_MessageDebugLabel8.ForegroundColor = ColorNT.MarkedTextColor;										     
			m_MessageDebugLabel9 = new LabelNT(Rectangle, m_TextFont, String.Empty);
			m_MessageDebugLabel9.ForegroundColor = ColorNT.MarkedTextColor;										     
			m_MessageDebugLabel10 = new LabelNT(Rectangle, m_TextFont, String.Empty);
			m_MessageDebugLabel10.ForegroundColor = ColorNT.MarkedTextColor;  
		}

        /// <summary>
        /// Null until Initialize has run, so code reaching the setters through Instance needs that
        /// call first.
        /// </summary>
        public static DebugPanelNT Instance
        {
            get
            {
                return m_Instance;
            }
        }

        /// <summary>
        /// The WORefresh setters change the text and rebuild the layout but do not call
        /// OnInvalidate. The new text shows only when a repaint is requested some other way.
        /// </summary>
        public string SetDebugString1WORefresh
		{
			set
			{ 
				m_MessageDebugLabel1.Text = value;
				CalculateChildLayout();
			}
		}

		public string SetDebugString2WORefresh
		{
			set
			{ 
				m_MessageDebugLabel2.Text = value;
				CalculateChildLayout();
			}
		}

		public string SetDebugString3WORefresh
		{
			set
			{ 
				m_MessageDebugLabel3.Text = value;
				CalculateChildLayout();
			}
		}

		public string SetDebugString4WORefresh
		{
			set
			{ 
				m_MessageDebugLabel4.Text = value;
				CalculateChildLayout();
			}
		}

		public string SetDebugString5WORefresh
		{
			set
			{ 
				m_MessageDebugLabel5.Text = value;
				CalculateChildLayout();
			}
		}

		public string SetDebugString6WORefresh
		{
			set
			{ 
				m_MessageDebugLabel6.Text = value;
				CalculateChildLayout();
			}
		}

		public string SetDebugString7WORefresh
		{
			set
			{ 
				m_MessageDebugLabel7.Text = value;
				CalculateChildLayout();
			}
		}

		public string SetDebugString8WORefresh
		{
			set
			{ 
				m_MessageDebugLabel8.Text = value;
				CalculateChildLayout();
			}
		}

		public string SetDebugString9WORefresh
		{
			set
			{ 
				m_MessageDebugLabel9.Text = value;
				CalculateChildLayout();
			}
		}

		public string SetDebugString10WORefresh
		{
			set
			{ 
				m_MessageDebugLabel10.Text = value;
				CalculateChildLayout();
			}
		}

        /// <summary>
        /// These setters also call OnInvalidate on the interface stored by Initialize, requesting a
        /// repaint right after the layout is rebuilt.
        /// </summary>
        public string SetDebugString1
		{
			set
			{ 
				m_MessageDebugLabel1.Text = value;
				CalculateChildLayout();
				m_IRealApplication.OnInvalidate();
			}
		}

		public string SetDebugString2
		{
			set
			{ 
				m_MessageDebugLabel2.Text = value;
				CalculateChildLayout();
				m_IRealApplication.OnInvalidate();
			}
		}

		public string SetDebugString3
		{
			set
			{ 
				m_MessageDebugLabel3.Text = value;
				CalculateChildLayout();
                m_IRealApplication.OnInvalidate();
			}
		}

		public string SetDebugString4
		{
			set
			{ 
				m_MessageDebugLabel4.Text = value;
				CalculateChildLayout();
                m_IRealApplication.OnInvalidate();
			}
		}

		public string SetDebugString5
		{
			set
			{ 
				m_MessageDebugLabel5.Text = value;
				CalculateChildLayout();
                m_IRealApplication.OnInvalidate();
			}
		}

		public string SetDebugString6
		{
			set
			{ 
				m_MessageDebugLabel6.Text = value;
				CalculateChildLayout();
                m_IRealApplication.OnInvalidate();
			}
		}

		public string SetDebugString7
		{
			set
			{ 
				m_MessageDebugLabel7.Text = value;
				CalculateChildLayout();
                m_IRealApplication.OnInvalidate();
			}
		}

		public string SetDebugString8
		{
			set
			{ 
				m_MessageDebugLabel8.Text = value;
				CalculateChildLayout();
                m_IRealApplication.OnInvalidate();
			}
		}

		public string SetDebugString9
		{
			set
			{ 
				m_MessageDebugLabel9.Text = value;
				CalculateChildLayout();
                m_IRealApplication.OnInvalidate();
            }
		}

		public string SetDebugString10
		{
			set
			{ 
				m_MessageDebugLabel10.Text = value;
				CalculateChildLayout();
                m_IRealApplication.OnInvalidate();
			}
		}

		/// <summary>
		/// The shared font goes first, then the header and the ten rows. Each field is nulled after
		/// disposal so a repeat call skips it before base.Dispose runs.
		/// </summary>
		public override void Dispose()
        {
            if (m_TextFont != null)
            {
                m_TextFont.Dispose();
                m_TextFont = null;
            }

			if (m_MessageLabel != null)
			{
				m_MessageLabel.Dispose();
				m_MessageLabel = null;
			}
			if (m_MessageDebugLabel1 != null)
			{
				m_MessageDebugLabel1.Dispose();
				m_MessageDebugLabel1 = null;
			}
			if (m_MessageDebugLabel2 != null)
			{
				m_MessageDebugLabel2.Dispose();
				m_MessageDebugLabel2 = null;
			}
			if (m_MessageDebugLabel3 != null)
			{
				m_MessageDebugLabel3.Dispose();
				m_MessageDebugLabel3 = null;
			}
			if (m_MessageDebugLabel4 != null)
			{
				m_MessageDebugLabel4.Dispose();
				m_MessageDebugLabel4 = null;
			}
			if (m_MessageDebugLabel5 != null)
			{
				m_MessageDebugLabel5.Dispose();
				m_MessageDebugLabel5 = null;
			}
			if (m_MessageDebugLabel6 != null)
			{
				m_MessageDebugLabel6.Dispose();
				m_MessageDebugLabel6 = null;
			}
			if (m_MessageDebugLabel7 != null)
			{
				m_MessageDebugLabel7.Dispose();
				m_MessageDebugLabel7 = null;
			}
			if (m_MessageDebugLabel8 != null)
			{
				m_MessageDebugLabel8.Dispose();
				m_MessageDebugLabel8 = null;
			}
			if (m_MessageDebugLabel9 != null)
			{
				m_MessageDebugLabel9.Dispose();
				m_MessageDebugLabel9 = null;
			}
			if (m_MessageDebugLabel10 != null)
			{
				m_MessageDebugLabel10.Dispose();
				m_MessageDebugLabel10 = null;
			}

			base.Dispose(); 
        }


        public override void CalculateChildLayout()
        {
			// The trailing spaces widen the header, so its measured TextSize gives the fixed row
			// width and height used for every row below.
			m_MessageLabel.Text = "DEBUG                                             ";
            Size LabelSize = m_MessageLabel.TextSize;
			// PosY counts rows in units of the header height. The header is on row 1 with a
			// 2-pixel offset, and the debug rows are on rows 2 to 11 with a 4-pixel offset. With a
			// 14-pixel height, the header is at parent Y+16, debug row 1 at +32 and debug row 10
			// at +158.
			int PosY = 1;

			m_MessageLabel.Rectangle = new Rectangle(ParentRectangle.X + 5,
													 ParentRectangle.Y + LabelSize.Height  * PosY + 2,
													 LabelSize.Width,
													 LabelSize.Height);
			++PosY;

			// Every row gets a fixed slot whether or not it has text, so a row keeps its place
			// when earlier rows are empty.
			m_MessageDebugLabel1.Rectangle = new Rectangle(ParentRectangle.X + 5,
														   ParentRectangle.Y + LabelSize.Height * PosY + 4,
														   LabelSize.Width,
														   LabelSize.Height);
			++PosY;
			
			m_MessageDebugLabel2.Rectangle = new Rectangle(ParentRectangle.X + 5,
														   ParentRectangle.Y + LabelSize.Height * PosY + 4,
														   LabelSize.Width,
														   LabelSize.Height);
			++PosY;

			m_MessageDebugLabel3.Rectangle = new Rectangle(ParentRectangle.X + 5,
														   ParentRectangle.Y + LabelSize.Height * PosY + 4,
														   LabelSize.Width,
														   LabelSize.Height);
			++PosY;
			
			m_MessageDebugLabel4.Rectangle = new Rectangle(ParentRectangle.X + 5,
														   ParentRectangle.Y + LabelSize.Height * PosY + 4,
														   LabelSize.Width,
														   LabelSize.Height);
			++PosY;

			m_MessageDebugLabel5.Rectangle = new Rectangle(ParentRectangle.X + 5,
														   ParentRectangle.Y + LabelSize.Height * PosY + 4,
														   LabelSize.Width,
														   LabelSize.Height);
			++PosY;
			
			m_MessageDebugLabel6.Rectangle = new Rectangle(ParentRectangle.X + 5,
														   ParentRectangle.Y + LabelSize.Height * PosY + 4,
														   LabelSize.Width,
														   LabelSize.Height);
			++PosY;

			m_MessageDebugLabel7.Rectangle = new Rectangle(ParentRectangle.X + 5,
														   ParentRectangle.Y + LabelSize.Height * PosY + 4,
														   LabelSize.Width,
														   LabelSize.Height);
			++PosY;
			
			m_MessageDebugLabel8.Rectangle = new Rectangle(ParentRectangle.X + 5,
														   ParentRectangle.Y + LabelSize.Height * PosY + 4,
														   LabelSize.Width,
														   LabelSize.Height);
			++PosY;

			m_MessageDebugLabel9.Rectangle = new Rectangle(ParentRectangle.X + 5,
														   ParentRectangle.Y + LabelSize.Height * PosY + 4,
														   LabelSize.Width,
														   LabelSize.Height);
			++PosY;
			
			m_MessageDebugLabel10.Rectangle = new Rectangle(ParentRectangle.X + 5,
															ParentRectangle.Y + LabelSize.Height * PosY + 4,
															LabelSize.Width,
															LabelSize.Height);
			++PosY;

			// Panel width starts from the header and grows only for a non-empty row whose Width is
			// larger. Empty rows never widen the panel.
			int Width = m_MessageLabel.Rectangle.Width;
			if (m_MessageDebugLabel1.Text != string.Empty && m_MessageDebugLabel1.Width > Width)
				Width = m_MessageDebugLabel1.Width;
			if (m_MessageDebugLabel2.Text != string.Empty && m_MessageDebugLabel2.Width > Width)
				Width = m_MessageDebugLabel2.Width;
			if (m_MessageDebugLabel3.Text != string.Empty && m_MessageDebugLabel3.Width > Width)
				Width = m_MessageDebugLabel3.Width;
			if (m_MessageDebugLabel4.Text != string.Empty && m_MessageDebugLabel4.Width > Width)
				Width = m_MessageDebugLabel4.Width;
			if (m_MessageDebugLabel5.Text != string.Empty && m_MessageDebugLabel5.Width > Width)
				Width = m_MessageDebugLabel5.Width;
			if (m_MessageDebugLabel6.Text != string.Empty && m_MessageDebugLabel6.Width > Width)
				Width = m_MessageDebugLabel6.Width;
			if (m_MessageDebugLabel7.Text != string.Empty && m_MessageDebugLabel7.Width > Width)
				Width = m_MessageDebugLabel7.Width;
			if (m_MessageDebugLabel8.Text != string.Empty && m_MessageDebugLabel8.Width > Width)
				Width = m_MessageDebugLabel8.Width;
			if (m_MessageDebugLabel9.Text != string.Empty && m_MessageDebugLabel9.Width > Width)
				Width = m_MessageDebugLabel9.Width;
			if (m_MessageDebugLabel10.Text != string.Empty && m_MessageDebugLabel10.Width > Width)
				Width = m_MessageDebugLabel10.Width;

			// Height is the header height plus each non-empty row's height. With a 14-pixel height
			// and three non-empty rows it is 14+42=56, so the panel becomes 64 tall. Empty rows
			// add nothing even though their slots stay reserved.
			int Height = m_MessageLabel.Rectangle.Height;
			if (m_MessageDebugLabel1.Text != string.Empty)
				Height += m_MessageDebugLabel1.Height;
			if (m_MessageDebugLabel2.Text != string.Empty)
				Height += m_MessageDebugLabel2.Height;
			if (m_MessageDebugLabel3.Text != string.Empty)
				Height += m_MessageDebugLabel3.Height;
			if (m_MessageDebugLabel4.Text != string.Empty)
				Height += m_MessageDebugLabel4.Height;
			if (m_MessageDebugLabel5.Text != string.Empty)
				Height += m_MessageDebugLabel5.Height;
			if (m_MessageDebugLabel6.Text != string.Empty)
				Height += m_MessageDebugLabel6.Height;
			if (m_MessageDebugLabel7.Text != string.Empty)
				Height += m_MessageDebugLabel7.Height;
			if (m_MessageDebugLabel8.Text != string.Empty)
				Height += m_MessageDebugLabel8.Height;
			if (m_MessageDebugLabel9.Text != string.Empty)
				Height += m_MessageDebugLabel9.Height;
			if (m_MessageDebugLabel10.Text != string.Empty)
				Height += m_MessageDebugLabel10.Height;
				

			// The panel is anchored OFFSET_X left of and OFFSET_Y above the header. A header at
			// (parent X+5, parent Y+16) puts the panel at (parent X-5, parent Y+12).
			Rectangle = new Rectangle(m_MessageLabel.Rectangle.X - OFFSET_X,
                                      m_MessageLabel.Rectangle.Y - OFFSET_Y,
									  Width + OFFSET_X * 2,
                                      Height + OFFSET_Y * 2);

            base.CalculateChildLayout();
        }


        public override void OnSettingsChanged()
        {
            // Reruns the same layout pass that the setters trigger.
            CalculateChildLayout();
        }

        /// <summary>
        /// Static flag shared by every use of the panel. Draw shows nothing while it is false,
        /// which is its starting value.
        /// </summary>
        private static bool m_debug = false;
        /// <summary>
        /// Because of the Conditional attribute, calls to SetDebug are left out of any build
        /// without the DEBUG symbol, so only such builds can switch the overlay on this way.
        /// SetDebugVisibility below works in every build and can also turn the overlay off.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public void SetDebug()
        {
            m_debug = true;
        }

        public static void SetDebugVisibility(bool IsVisible)
        {
            m_debug = IsVisible;
        }

        /// <summary>
        /// Asks the wrapper to fill the shared builder for index i, passing 256 as the buffer
        /// length, and returns the builder's current content as a string.
        /// </summary>
        public string GetDebugFromWrapper(int i)
        {
            NTWrapper.NT_GetDebugString(i, DebugString, 256); // 256 = texte length
            return DebugString.ToString();        
        }

        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            // Both the panel's own Visible flag and the static debug flag must be set before
            // anything is drawn.
            if (!Visible)
                return;

            if (!m_debug)
                return;

            // The base draws first, then the header, then each row that has text. Empty rows are
            // skipped even though they hold a slot.
            base.Draw(SurfaceBitmap, ScreenRectangle);

            m_MessageLabel.Draw(SurfaceBitmap, ScreenRectangle);
			if (m_MessageDebugLabel1.Text != string.Empty)
				m_MessageDebugLabel1.Draw(SurfaceBitmap, ScreenRectangle);
			if (m_MessageDebugLabel2.Text != string.Empty)
				m_MessageDebugLabel2.Draw(SurfaceBitmap, ScreenRectangle);
			if (m_MessageDebugLabel3.Text != string.Empty)
				m_MessageDebugLabel3.Draw(SurfaceBitmap, ScreenRectangle);
			if (m_MessageDebugLabel4.Text != string.Empty)
				m_MessageDebugLabel4.Draw(SurfaceBitmap, ScreenRectangle);
			if (m_MessageDebugLabel5.Text != string.Empty)
				m_MessageDebugLabel5.Draw(SurfaceBitmap, ScreenRectangle);
			if (m_MessageDebugLabel6.Text != string.Empty)
				m_MessageDebugLabel6.Draw(SurfaceBitmap, ScreenRectangle);
			if (m_MessageDebugLabel7.Text != string.Empty)
				m_MessageDebugLabel7.Draw(SurfaceBitmap, ScreenRectangle);
			if (m_MessageDebugLabel8.Text != string.Empty)
				m_MessageDebugLabel8.Draw(SurfaceBitmap, ScreenRectangle);
			if (m_MessageDebugLabel9.Text != string.Empty)
				m_MessageDebugLabel9.Draw(SurfaceBitmap, ScreenRectangle);
			if (m_MessageDebugLabel10.Text != string.Empty)
				m_MessageDebugLabel10.Draw(SurfaceBitmap, ScreenRectangle);
        }

        /// <summary>
        /// Read-only views of the memory fields declared near the top of the class.
        /// </summary>
        public int MemLoad
        {
            get
            {
                return m_MemLoad;
            }
        }

        public int TotalPhys
        {
            get
            {
                return m_TotalPhys;
            }
        }

        public int AvailPhys
        {
            get
            {
                return m_AvailPhys;
            }
        }

        public int TotalVirtual
        {
            get
            {
                return m_TotalVirtual;
            }
        }

        public int AvailVirtual
        {
            get
            {
                return m_AvailVirtual;
            }
        }
    }
}
