namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
	using ZenriTix.OBTATIX.FenteNor.BaseTypes;
	using ZenriTix.OBTATIX.FenteNor.Localization;
	using ZenriTix.OBTATIX.FenteNor.Navigation;
	using ZenriTix.OBTATIX.FenteNor.Settings;
	using ZenriTix.OBTATIX.FenteNor.WindowsCE;

	using LocalOpenNETCF.Drawing;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>Dialog containing gps information</summary>
	public class GPSPageDialogNT : ContentDialogNT
	{
		/// <summary>Sats row dx position</summary>
		private int SAT_COLUMN_DX_POS = 0;
		/// <summary>Sat text label width</summary>
		private int SAT_COLUMN_TEXT_WIDTH = 0;
		/// <summary>Sat text label height</summary>
		private int SAT_COLUMN_TEXT_HEIGHT = 0;
		/// <summary>Sat column bar width</summary>
		private int SAT_COLUMN_WIDTH = 0;
		/// <summary>Sat column bar height</summary>
		private int SAT_COLUMN_HEIGHT = 0;
		/// <summary>GPS sky position</summary>
		private System.Drawing.Point GPS_SKY_POSITION = System.Drawing.Point.Empty;
		/// <summary>Satelite bar position</summary>
		private System.Drawing.Point SATELITE_BAR_POSITION = System.Drawing.Point.Empty;
		/// <summary>Gps sky radius</summary>
		private int GPS_SKY_RADIUS = 0;
		/// <summary>GetSat counter for update info (not so often)</summary>
		private int GetSatsInfo = 0;
		/// <summary>Navigation class is used for getting information from GPS unit and making calculations with coordinates</summary>
		private NavigationNT m_Navigation = null;

		/// <summary>Unit formats</summary>
		private UnitFormatsNT m_UnitFormats = null;

		/// <summary>All satellites</summary>
		private SatelliteNT[] AllSatellites = null;
		/// <summary>Active satellite</summary>
		private SatelliteNT[] ActiveSatellites = null;

		/// <summary>Title label</summary>
		private TitleLabelNT m_TitleLabel = null;
		/// <summary>Subtitle label</summary>
		private SubtitleLabelNT m_SubTitleLabel = null;
		/// <summary>Close button</summary>
		private ButtonNT m_CloseButton = null;

		/// <summary>Latitude label</summary>
		private LabelNT m_LatLonHeader = null;
		/// <summary>Latitude data text label</summary>
		private LabelNT m_LatText = null;
		/// <summary>Longitude data text label</summary>
		private LabelNT m_LonText = null;

		/// <summary>Course label</summary>
		private LabelNT m_CourseHeader = null;
		/// <summary>Course data text label</summary>
		private LabelNT m_Course = null;

		/// <summary>Speed label</summary>
		private LabelNT m_SpeedHeader = null;
		/// <summary>Speed data text label</summary>
		private LabelNT m_Speed = null;

		/// <summary>Data and time label</summary>
		private LabelNT m_DataTimeHeader = null;
		/// <summary>Data text label</summary>
		private LabelNT m_Data = null;
		/// <summary>Time text label</summary>
		private LabelNT m_Time = null;

		/// <summary>Altitude label</summary>
		private LabelNT m_AltitudeHeader = null;
		/// <summary>Altitude data text label</summary>
		private LabelNT m_Altitude = null;
		/// <summary>SatNum data text label</summary>
		private LabelNT[] m_SatNumArray = null;
		/// <summary>SatSNR data text label</summary>
		private LabelNT[] m_SatSNRArray = null;

		/// <summary>GPS sky</summary>
		private amBitmap m_GPSSky = null;
		/// <summary>Sat column</summary>
		private amBitmap m_SatColumn = null;
		/// <summary>FixGood color</summary>
		private static ColorNT GOOD_FIX_COLOR = new ColorNT(InterfaceColorNT.GPSPageGoodFixSatteliteBarColor);
		/// <summary>FixBad color</summary>
		private static ColorNT BAD_FIX_COLOR = new ColorNT(InterfaceColorNT.GPSPageBadFixSatteliteBarColor);
		/// <summary>Sat's num color</summary>
		private static ColorNT SAT_NUM_COLOR = new ColorNT(InterfaceColorNT.GPSPageSatNumColor);

		/// <summary>Sat G image</summary>
		private amBitmap m_SatG = null;
		/// <summary>Sat N image</summary>
		private amBitmap m_SatN = null;
		/// <summary>Sat R image</summary>
		private amBitmap m_SatR = null;

		/// <summary>Degrees to radians factor (Pi / 180)</summary>
		private const double PI_2 = Math.PI / 180;

		/// <summary>Ctor some friendly ctor some</summary>
		/// <param name="Rectangle">Rectangle</param>
		/// <param name="IRealApplication">Main application</param>
		public GPSPageDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication)
			: base(false,
				   Rectangle,
				   PanelBackgroundBitmapsNT.PNG_GPS_BG,
				   IRealApplication)
		{
			// Font for text
			FontNT l_Font = null;
			// On square screens a dedicated GPS font is used for the text labels, while other
			// screens use the button font.
			if (m_IRealApplication.ScreenType == HardwareScreenTypeNT.SQUARE_SCREEN)
			{
				l_Font = FontNT.GPSInfoFont;
			}
			else
			{
				l_Font = FontNT.ButtonFont;
			}

			m_UnitFormats = new ZenriTix.OBTATIX.FenteNor.Settings.UnitFormatsNT();

			m_TitleLabel = new TitleLabelNT(TitleTypeNT.GPSTitle, string.Empty);
			m_SubTitleLabel = new SubtitleLabelNT(SubtitleTypeNT.GPSSubtitle, string.Empty);

			// Close button
			m_CloseButton = new ButtonNT(
				this,
				ImageResourceNT.IDR_PNG_CLOSE_1,
				ImageResourceNT.IDR_PNG_CLOSE_3);
			m_CloseButton.OnClickedEvent += new OnClickedHandlerNT(CloseButton_OnClicked);
			m_CloseButton.Visible = true;

			// Sat elements creation
			m_GPSSky = new amBitmap(ImageResourceNT.IDR_PNG_GPS_SKY);
			m_SatColumn = new amBitmap(ImageResourceNT.IDR_PNG_SAT_00);

			// Size of column image
			SAT_COLUMN_WIDTH = m_SatColumn.Width;
			SAT_COLUMN_HEIGHT = m_SatColumn.Height;

			// Satellites
			m_SatG = new amBitmap(ImageResourceNT.IDR_PNG_SAT_G);
			m_SatN = new amBitmap(ImageResourceNT.IDR_PNG_SAT_N);
			m_SatR = new amBitmap(ImageResourceNT.IDR_PNG_SAT_R);

			// LatLonHeader
			m_LatLonHeader = new LabelNT(Rectangle, l_Font, "");
			m_LatLonHeader.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
			m_LatLonHeader.ForegroundColor = ColorNT.GPSPageTextColor;
			m_LatLonHeader.TextPosition = TextPositionNT.StandardCenter;

			// LatText
			m_LatText = new LabelNT(Rectangle, l_Font, "");
			m_LatText.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
			m_LatText.ForegroundColor = ColorNT.GPSPageTextColor;
			m_LatText.TextPosition = TextPositionNT.StandardCenter;

			// LonText
			m_LonText = new LabelNT(Rectangle, l_Font, "");
			m_LonText.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
			m_LonText.ForegroundColor = ColorNT.GPSPageTextColor;
			m_LonText.TextPosition = TextPositionNT.StandardCenter;

			// CourseHeader
			m_CourseHeader = new LabelNT(Rectangle, l_Font, "");
			m_CourseHeader.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
			m_CourseHeader.ForegroundColor = ColorNT.GPSPageTextColor;
			m_CourseHeader.TextPosition = TextPositionNT.StandardCenter;

			// Course
			m_Course = new LabelNT(Rectangle, l_Font, "");
			m_Course.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
			m_Course.ForegroundColor = ColorNT.GPSPageTextColor;
			m_Course.TextPosition = TextPositionNT.StandardCenter;

			// SpeedHeader
			m_SpeedHeader = new LabelNT(Rectangle, l_Font, "");
			m_SpeedHeader.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
			m_SpeedHeader.ForegroundColor = ColorNT.GPSPageTextColor;
			m_SpeedHeader.TextPosition = TextPositionNT.StandardCenter;

			// Speed
			m_Speed = new LabelNT(Rectangle, l_Font, "");
			m_Speed.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
			m_Speed.ForegroundColor = ColorNT.GPSPageTextColor;
			m_Speed.TextPosition = TextPositionNT.StandardCenter;

			// DataTimeHeader
			m_DataTimeHeader = new LabelNT(Rectangle, l_Font, "");
			m_DataTimeHeader.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
			m_DataTimeHeader.ForegroundColor = ColorNT.GPSPageTextColor;
			m_DataTimeHeader.TextPosition = TextPositionNT.StandardCenter;

			// DATA
			m_Data = new LabelNT(Rectangle, l_Font, "");
			m_Data.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
			m_Data.ForegroundColor = ColorNT.GPSPageTextColor;
			m_Data.TextPosition = TextPositionNT.StandardCenter;

			// TIME
			m_Time = new LabelNT(Rectangle, l_Font, "");
			m_Time.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
			m_Time.ForegroundColor = ColorNT.GPSPageTextColor;
			m_Time.TextPosition = TextPositionNT.StandardCenter;

			// AltitudeHeader
			m_AltitudeHeader = new LabelNT(Rectangle, l_Font, "");
			m_AltitudeHeader.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
			m_AltitudeHeader.ForegroundColor = ColorNT.GPSPageTextColor;
			m_AltitudeHeader.TextPosition = TextPositionNT.StandardCenter;

			// ALTITUDE
			m_Altitude = new LabelNT(Rectangle, l_Font, "");
			m_Altitude.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
			m_Altitude.ForegroundColor = ColorNT.GPSPageTextColor;
			m_Altitude.TextPosition = TextPositionNT.StandardCenter;
			
			// SatsNum and SatsSNR
			m_SatNumArray = new LabelNT[12];
			m_SatSNRArray = new LabelNT[12];
			for (int i = 0; i < 12; i++)
			{
				m_SatNumArray[i] = new LabelNT(Rectangle, FontNT.GPSSmallFont, "");
				m_SatNumArray[i].BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
				m_SatNumArray[i].ForegroundColor = SAT_NUM_COLOR;
				m_SatNumArray[i].TextPosition = TextPositionNT.StandardCenter;

				m_SatSNRArray[i] = new LabelNT(Rectangle, FontNT.GPSSmallFont, "");
				m_SatSNRArray[i].BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
				m_SatSNRArray[i].ForegroundColor = ColorNT.GPSPageTextColor;
				m_SatSNRArray[i].TextPosition = TextPositionNT.StandardCenter;
			}

			// Summary
			ChildElements = new IGUIElement[15] { m_TitleLabel, 
												  m_SubTitleLabel, 
												  m_CloseButton,

												  m_LatLonHeader, 
												  m_LatText, 
												  m_LonText,

												  m_CourseHeader,
												  m_Course,

												  m_SpeedHeader,
												  m_Speed,

												  m_DataTimeHeader, 
												  m_Data, 
												  m_Time,

												  m_AltitudeHeader,
												  m_Altitude };
		}// Ctor(...)

		/// <summary>Dispose some</summary>
		public override void Dispose()
		{
			if (m_TitleLabel != null)
			{
				m_TitleLabel.Dispose();
				m_TitleLabel = null;
			}

			if (m_SubTitleLabel != null)
			{
				m_SubTitleLabel.Dispose();
				m_SubTitleLabel = null;
			}

			if (m_CloseButton != null)
			{
				// The click handler is detached before the button is disposed, so the button holds
				// no reference back to this dialog.
				m_CloseButton.OnClickedEvent -= new OnClickedHandlerNT(CloseButton_OnClicked);
				m_CloseButton.Dispose();
				m_CloseButton = null;
			}

			if (m_GPSSky != null)
			{
				m_GPSSky.Dispose();
				m_GPSSky = null;
			}

			if (m_SatColumn != null)
			{
				m_SatColumn.Dispose();
				m_SatColumn = null;
			}

			if (m_SatG != null)
			{
				m_SatG.Dispose();
				m_SatG = null;
			}

			if (m_SatN != null)
			{
				m_SatN.Dispose();
				m_SatN = null;
			}

			if (m_SatR != null)
			{
				m_SatR.Dispose();
				m_SatR = null;
			}

			#region LatLon
			if (m_LatLonHeader != null)
			{
				m_LatLonHeader.Dispose();
				m_LatLonHeader = null;
			}

			if (m_LatText != null)
			{
				m_LatText.Dispose();
				m_LatText = null;
			}

			if (m_LonText != null)
			{
				m_LonText.Dispose();
				m_LonText = null;
			}
			#endregion

			#region Course
			if (m_CourseHeader != null)
			{
				m_CourseHeader.Dispose();
				m_CourseHeader = null;
			}

			if (m_Course != null)
			{
				m_Course.Dispose();
				m_Course = null;
			}
			#endregion

			#region Speed
			if (m_SpeedHeader != null)
			{
				m_SpeedHeader.Dispose();
				m_SpeedHeader = null;
			}

			if (m_Speed != null)
			{
				m_Speed.Dispose();
				m_Speed = null;
			}
			#endregion

			#region DataTime
			if (m_DataTimeHeader != null)
			{
				m_DataTimeHeader.Dispose();
				m_DataTimeHeader = null;
			}

			if (m_Data != null)
			{
				m_Data.Dispose();
				m_Data = null;
			}

			if (m_Time != null)
			{
				m_Time.Dispose();
				m_Time = null;
			}
			#endregion
			
			#region Altitude
			if (m_AltitudeHeader != null)
			{
				m_AltitudeHeader.Dispose();
				m_AltitudeHeader = null;
			}

			if (m_Altitude != null)
			{
				m_Altitude.Dispose();
				m_Altitude = null;
			}
			#endregion
			
			#region Sats
			// The loops assume the label arrays exist, and the constructor always creates them.
			for (int i = 0; i < m_SatNumArray.Length; i++)
			{
				if (m_SatNumArray[i] != null)
				{
					m_SatNumArray[i].Dispose();
					m_SatNumArray[i] = null;
				}
			}

			for (int i = 0; i < m_SatSNRArray.Length; i++)
			{
				if (m_SatSNRArray[i] != null)
				{
					m_SatSNRArray[i].Dispose();
					m_SatSNRArray[i] = null;
				}
			}
			#endregion

			// Call of base Dispose() must be last line in method
			base.Dispose();
		}// Dispose()

		/// <summary>Initializes </summary>
		/// <param name="Navigation">Navigation</param>
		public void Initialize(ZenriTix.OBTATIX.FenteNor.Navigation.NavigationNT Navigation)
		{
			m_Navigation = Navigation;
		}// Initialize(...)

		/// <summary> Method is called before showing dialog </summary> 
		public void StartUsing()
		{
			// Resetting the counter makes the first update after showing reread the satellite list
			// immediately.
			GetSatsInfo = 0;
			// Updating labels
			UpdateVisualAppearance();
		}// StartUsing()

		/// <summary>Calculate current size and location</summary>
		public override void CalculateChildLayout()
		{
			// The dialog always takes the full parent rectangle, replacing whatever rectangle the
			// constructor received.
			Rectangle = ParentRectangle;

			m_TitleLabel.Text = LocalizerNT.Localize("GPS_PAGE_DIALOG_GPS_PAGE").ToUpper();
			m_TitleLabel.CalculateChildLayout();

			m_SubTitleLabel.CalculateChildLayout();

			// Text values calculating
			m_LatLonHeader.Text = LocalizerNT.Localize("GPS_PAGE_DIALOG_LAT_LON");
			m_CourseHeader.Text = LocalizerNT.Localize("GPS_PAGE_DIALOG_COURSE");
			m_SpeedHeader.Text = LocalizerNT.Localize("GPS_PAGE_DIALOG_SPEED");
			m_DataTimeHeader.Text = LocalizerNT.Localize("GPS_PAGE_DIALOG_DATA_TIME");
			m_AltitudeHeader.Text = LocalizerNT.Localize("GPS_PAGE_DIALOG_ALTITUDE");

			// Close button location
			m_CloseButton.RelativeLocation = new System.Drawing.Point(Width - m_CloseButton.Width, 0);

			// Positions and sizes
			GPS_SKY_POSITION = LayoutNT.GetPosition(LayoutPositionsNT.GPS_PAGE_DIALOG_SCY_POSITION);
			SATELITE_BAR_POSITION = LayoutNT.GetPosition(LayoutPositionsNT.GPS_PAGE_DIALOG_SATELITE_BAR_POSITION);

			// Rectangles
			m_LatLonHeader.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.GPS_PAGE_DIALOG_LAT_LON_HEADER_RECTANGLE);
			m_LatText.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.GPS_PAGE_DIALOG_LAT_TEXT_RECTANGLE);
			m_LonText.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.GPS_PAGE_DIALOG_LON_TEXT_RECTANGLE);
			m_CourseHeader.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.GPS_PAGE_DIALOG_COURSE_HEADER_RECTANGLE);
			m_Course.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.GPS_PAGE_DIALOG_COURSE_RECTANGLE);
			m_SpeedHeader.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.GPS_PAGE_DIALOG_SPEED_HEADER_RECTANGLE);
			m_Speed.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.GPS_PAGE_DIALOG_SPEED_RECTANGLE);
			m_AltitudeHeader.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.GPS_PAGE_DIALOG_ALTITUDE_HEADER_RECTANGLE);
			m_Altitude.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.GPS_PAGE_DIALOG_ALTITUDE_RECTANGLE);
			m_DataTimeHeader.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.GPS_PAGE_DIALOG_DATA_TIME_HEADER_RECTANGLE);
			m_Data.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.GPS_PAGE_DIALOG_DATA_RECTANGLE);
			m_Time.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.GPS_PAGE_DIALOG_TIME_RECTANGLE);

			SAT_COLUMN_DX_POS = LayoutNT.GetSize(LayoutSizesNT.GPS_PAGE_SAT_COLUMN_DX_SIZE);
			SAT_COLUMN_TEXT_WIDTH = LayoutNT.GetSize(LayoutSizesNT.GPS_PAGE_SAT_COLUMN_TEXT_WIDTH_SIZE);
			SAT_COLUMN_TEXT_HEIGHT = LayoutNT.GetSize(LayoutSizesNT.GPS_PAGE_SAT_COLUMN_TEXT_HEIGHT_SIZE);
			// These layout sizes overwrite the column width and height that the constructor took
			// from the image.
			SAT_COLUMN_WIDTH = LayoutNT.GetSize(LayoutSizesNT.GPS_PAGE_SAT_COLUMN_WIDTH_SIZE);
			SAT_COLUMN_HEIGHT = LayoutNT.GetSize(LayoutSizesNT.GPS_PAGE_SAT_COLUMN_HEIGHT_SIZE);
			GPS_SKY_RADIUS = LayoutNT.GetSize(LayoutSizesNT.GPS_PAGE_SKY_RADIUS_SIZE);

			// Text alignment
			m_LatLonHeader.TextPosition = LayoutNT.GetTextPosition(LayoutTextPositionsNT.GPS_PAGE_DIALOG_LAT_LON_HEADER_ALIGNMENT);
			m_LatText.TextPosition = LayoutNT.GetTextPosition(LayoutTextPositionsNT.GPS_PAGE_DIALOG_LAT_TEXT_ALIGNMENT);
			m_LonText.TextPosition = LayoutNT.GetTextPosition(LayoutTextPositionsNT.GPS_PAGE_DIALOG_LON_TEXT_ALIGNMENT);
			m_CourseHeader.TextPosition = LayoutNT.GetTextPosition(LayoutTextPositionsNT.GPS_PAGE_DIALOG_COURSE_HEADER_ALIGNMENT);
			m_SpeedHeader.TextPosition = LayoutNT.GetTextPosition(LayoutTextPositionsNT.GPS_PAGE_DIALOG_SPEED_HEADER_ALIGNMENT);
			m_AltitudeHeader.TextPosition = LayoutNT.GetTextPosition(LayoutTextPositionsNT.GPS_PAGE_DIALOG_ALTITUDE_HEADER_ALIGNMENT);
			m_DataTimeHeader.TextPosition = LayoutNT.GetTextPosition(LayoutTextPositionsNT.GPS_PAGE_DIALOG_DATA_TIME_HEADER_ALIGNMENT);
			
			// SatNum and SatSNR
			for (int i = 0; i < m_SatNumArray.Length; i++)
			{
				// The ID labels sit in the bottom text strip of each column, and the SNR labels
				// sit just above the column. Both are spaced SAT_COLUMN_DX_POS apart.
				m_SatNumArray[i].Rectangle = new System.Drawing.Rectangle(SATELITE_BAR_POSITION.X + (SAT_COLUMN_DX_POS * i),
																			 SATELITE_BAR_POSITION.Y + SAT_COLUMN_HEIGHT - SAT_COLUMN_TEXT_HEIGHT,
																			 SAT_COLUMN_TEXT_WIDTH,
																			 SAT_COLUMN_TEXT_HEIGHT);
				m_SatSNRArray[i].Rectangle = new System.Drawing.Rectangle(SATELITE_BAR_POSITION.X + (SAT_COLUMN_DX_POS * i),
																			 SATELITE_BAR_POSITION.Y - SAT_COLUMN_TEXT_HEIGHT,
																			 SAT_COLUMN_TEXT_WIDTH,
																			 SAT_COLUMN_TEXT_HEIGHT);
			}//for(int i = 0...)
			
		}// CalculateChildLayout()

		/// <summary> Used to handle event when settings was changed </summary> 
		public override void OnSettingsChanged()
		{
			// We need to recalculate everything, even locations, because settings have changed
			// Maybe that is only language settings, maybe that is resolution
			CalculateChildLayout();
		}//OnSettingsChanged()

		/// <summary> Used to handle event when RedrawTimer was tickd </summary> 
		public void OnTimer()
		{
			// We don't need to update GPS values because we aren't showing
			if (!this.Visible)
			{
				return;
			}

			// We aren't drawing directly
			m_IRealApplication.OnInvalidate();
		}//OnTimer()
		
		/// <summary>Update label which shows status Fix and gps information</summary>
		private bool UpdateVisualAppearance()
		{
			// Getting current position and calculating its latitude and longitude
			GPSInformationNT l_GPSInformation = new GPSInformationNT();
			if (ApplicationSettingsNT.Instance.SimulationEnabled)
			{
				// In simulation the shown values come from the navigation's current information
				// rather than the receiver, and the satellite list is taken from the same source
				// below.
				m_Navigation.CurrentGPSInformation.CopyTo(l_GPSInformation);
			}
			else
			{
				m_Navigation.GPSReceiver.CopyTo(l_GPSInformation);
			}

			// Satellite lists and the per-bar labels are rebuilt only when this counter is a
			// multiple of 3, so on the other two of every three redraws the bars keep the previous
			// list. Position, course, speed and time are still refreshed on every call.
			if (GetSatsInfo % 3 == 0)
			{
				// Reading from Receiver
				AllSatellites = (ApplicationSettingsNT.Instance.SimulationEnabled) ? m_Navigation.CurrentGPSInformation.Satellites : m_Navigation.GPSReceiver.UpdateSatellite();

				int l_ActiveCounts = 0;
				int l_NotActiveCounts = 0;
				for (int i = 0; i < AllSatellites.Length; i++)
				{
					// ID of satelite (0 if satelite isn't active (is not in view))
					// SNR ignored if ID == 0
					// If signal/noice ratio equals 0 this means that signal noice ratio isn't measured
					if ((AllSatellites[i].ID != 0) && (!AllSatellites[i].Active) && (AllSatellites[i].SignalNoiceRatio > 0))
					{
						l_NotActiveCounts++;
					}

					if (AllSatellites[i].Active)
					{
						l_ActiveCounts++;
					}
				}

				// The label arrays and the bar loop in Draw are both fixed at 12, so the count is
				// capped at 12. Without the cap, the label loop that follows would index past the
				// end of m_SatNumArray.
				int l_Count = l_NotActiveCounts + l_ActiveCounts;
				if (l_Count > 12)
				{
					l_Count = 12;
				}
				ActiveSatellites = new SatelliteNT[l_Count];
				int l_Position = 0;

				// firstly active satellites
				for (int i = 0; i < AllSatellites.Length; i++)
				{
					// l_Count has already been capped at 12, so this check stops the active pass
					// before it can write past ActiveSatellites. For example, with 14 active
					// satellites only the first 12 found in AllSatellites are kept.
					if (l_Position >= 12)
					{
						break;
					}
					if (AllSatellites[i].Active)
					{
						ActiveSatellites[l_Position++] = AllSatellites[i];
					}
				}// for(int i = 0...)

				// secondly not active satellites
				for (int i = 0; i < AllSatellites.Length; i++)
				{
					// Not-active satellites only fill the slots that active ones left free. With
					// 10 active and 5 measured-but-inactive satellites, only 2 of the inactive
					// ones are shown.
					if (l_Position >= 12)
					{
						break;
					}
					// ID of satelite (0 if satelite isn't active (is not in view))
					// SNR ignored if ID == 0
					// If signal/noice ratio equals 0 this means that signal noice ratio isn't measured
					if ((AllSatellites[i].ID != 0) && (!AllSatellites[i].Active) && (AllSatellites[i].SignalNoiceRatio > 0))
					{
						ActiveSatellites[l_Position++] = AllSatellites[i];
					}
				}// for(int i = 0...)			

				// bubble sorting: Sat ID ascending order
				for (int i = 0; i < ActiveSatellites.Length; i++)
				{
					for (int j = ActiveSatellites.Length - 1; j > i; j--)
					{
						if (ActiveSatellites[j - 1].ID > ActiveSatellites[j].ID)
						{
							SatelliteNT l_Temp = ActiveSatellites[j - 1];
							ActiveSatellites[j - 1] = ActiveSatellites[j];
							ActiveSatellites[j] = l_Temp;
						}
					}
				}// for(int i = 0...)

				// conctructing strings with num and SNR
				for (int i = 0; i < m_SatNumArray.Length; i++)
				{
					m_SatNumArray[i].Text = "";
					m_SatSNRArray[i].Text = "";
				}// for(int i = 0...)
				for (int i = 0; i < ActiveSatellites.Length; i++)
				{
					m_SatNumArray[i].Text = ActiveSatellites[i].ID.ToString();
					m_SatSNRArray[i].Text = ActiveSatellites[i].SignalNoiceRatio.ToString();
				}// for(int i = 0...)
			
			}// if(GetSatsInfo % 3 == 0)
			// New sat's position request on every 3-th redraw
			GetSatsInfo++;

			// Text values updating

			//run-time updating
			// If we are running on PocketPC, we have enough space for status bar and need to show Fix status
			if (m_IRealApplication.ScreenType != HardwareScreenTypeNT.SQUARE_SCREEN)
			{
				m_SubTitleLabel.Text = LocalizerNT.Localize("GPS_PAGE_DIALOG_GPS_STATUS");
				m_SubTitleLabel.Text = m_SubTitleLabel.Text + ": ";
			}
			else// but if we're running on other devices
			{
				m_SubTitleLabel.Text = "";
			}// if-else if(at.ScreenType != HardwareScreenTypeNT...)

			// Fix is valid
			if (l_GPSInformation.Fix && l_GPSInformation.IsGPSConnected)
			{
				if (ApplicationSettingsNT.Instance.SimulationEnabled)
				{
					m_SubTitleLabel.Text = m_SubTitleLabel.Text + LocalizerNT.Localize("GPS_PAGE_DIALOG_SIMULATOR");
				}
				else
				{
					m_SubTitleLabel.Text = m_SubTitleLabel.Text + LocalizerNT.Localize("GPS_PAGE_DIALOG_FIX_GOOD");
				} // if-else(ApplicationSettingsNT.Instance.SimulationEnabled)

				m_LatText.Text = UnitFormatsNT.MakeCoordinatePresentation(l_GPSInformation.Latitude, true, m_UnitFormats.CoordinateFormat);
				m_LonText.Text = UnitFormatsNT.MakeCoordinatePresentation(l_GPSInformation.Longitude, false, m_UnitFormats.CoordinateFormat);

				m_Course.Text = Math.Round(l_GPSInformation.Course) + "°";
				// The speed is rounded to one decimal and then cast to int, so the fraction is
				// truncated. For example, 12.96 rounds to 13.0 and shows as 13, while 12.94 rounds
				// to 12.9 and shows as 12.
				m_Speed.Text = ((int)Math.Round(UnitFormatsNT.ConvertSpeed(l_GPSInformation.Speed, m_UnitFormats.SpeedFormat),1)) + " " + UnitFormatsNT.SpeedUnitName(m_UnitFormats.SpeedFormat);
				m_Data.Text = l_GPSInformation.GPSDateTime.ToShortDateString();
				// Each part is formatted with two digits, so 9:05:03 appears as 09:05:03.
				m_Time.Text = l_GPSInformation.GPSDateTime.Hour.ToString("d2") + ":" + l_GPSInformation.GPSDateTime.Minute.ToString("d2") + ":" + l_GPSInformation.GPSDateTime.Second.ToString("d2");
				m_Altitude.Text = UnitFormatsNT.MakeAltitudePresentattion(l_GPSInformation.Altitude, m_UnitFormats.AltitudeFormat);
			}
			else// Fix isn't exists
			{
				if (l_GPSInformation.IsGPSConnected)
				{
					m_SubTitleLabel.Text = m_SubTitleLabel.Text + LocalizerNT.Localize("GPS_PAGE_DIALOG_CONNECTED");
				}
				else
				{
					// Both arrays are replaced with empty ones, not null, because Draw loops over
					// AllSatellites and ActiveSatellites with no null check. With no receiver
					// connected, the bars and sky plot then draw nothing.
					ActiveSatellites = new SatelliteNT[0];
					AllSatellites = new SatelliteNT[0];
					// conctructing strings with num and SNR
					for (int i = 0; i < m_SatNumArray.Length; i++)
					{
						m_SatNumArray[i].Text = "";
						m_SatSNRArray[i].Text = "";
					}// for(int i = 0...)
					
					m_SubTitleLabel.Text = m_SubTitleLabel.Text + LocalizerNT.Localize("GPS_PAGE_DIALOG_NOT_CONNECTED");
				}

				m_LatText.Text = "-- --.-- -";
				m_LonText.Text = "--- --.-- -";
				m_Course.Text = "---";
				m_Speed.Text = "---.-";
				m_Data.Text = "--/--/--";
				m_Time.Text = "--:--:--";
				m_Altitude.Text = "-----";
			}// if-else(l_GPSInformation.Fix && l_GPSInformation.IsGPSConnected)

			// The fix flag is returned even when the receiver is disconnected. Both callers ignore
			// this result.
			return l_GPSInformation.Fix;
		}// UpdateVisualAppearance()

		////////////////////////////////////////////////////////////
		////////////////////          draw         /////////////////
		////////////////////////////////////////////////////////////
		/// <summary> Draw map into specified buffer </summary> 
		/// <param name="SurfaceBitmap">Bitmap</param>
		/// <param name="ScreenRectangle">Recangle</param>
		public override void Draw(BitmapNT SurfaceBitmap, System.Drawing.Rectangle ScreenRectangle)
		{
			if (!this.Visible)
			{
				return;
			}

			// This holds the default bar colour. Each filled bar overwrites it depending on
			// whether that satellite is active.
			ColorNT l_SatColor = BAD_FIX_COLOR;

			// Values are refreshed on every draw, and that refresh also advances the every-third
			// satellite counter.
			UpdateVisualAppearance();

			base.Draw(SurfaceBitmap, ScreenRectangle);

			// And now some specific info
			GraphicsEx l_Graphics = SurfaceBitmap.CreateGraphics();


			// GPS Sky
			if (m_GPSSky != null)
			{
				// The top-left pixel is passed as the colour treated as transparent. The same is
				// done for the column and satellite icons.
				AlgorithmsNT.DrawImage(l_Graphics, m_GPSSky.Bitmap, GPS_SKY_POSITION, m_GPSSky.GetPixel(new Point(0, 0)));
			}//if(m_GPSSky != null)

			// Sat column
			if (m_SatColumn != null)
			{
				for (int i = 0; i < 12; i++)
				{
					Point l_SatBarSmallPosition = new Point(SATELITE_BAR_POSITION.X + SAT_COLUMN_DX_POS * i,
												   SATELITE_BAR_POSITION.Y);
					AlgorithmsNT.DrawImage(l_Graphics, m_SatColumn.Bitmap, new Point(l_SatBarSmallPosition.X, l_SatBarSmallPosition.Y), m_SatColumn.GetPixel(new Point(0, 0)));

					if (i < ActiveSatellites.Length)
					{
						// drawing the second part image
						int l_SatY = (int)Math.Round((m_SatColumn.Height - SAT_COLUMN_TEXT_HEIGHT) * ActiveSatellites[i].SignalNoiceRatio / 100.0);

						// The bar rises from just above the bottom text strip, where the ID label
						// sits. Its top is at the column top plus height minus (bar height + text
						// height).
						Rectangle l_Rectangle = new Rectangle(l_SatBarSmallPosition.X,
															  l_SatBarSmallPosition.Y + (m_SatColumn.Height - (l_SatY + SAT_COLUMN_TEXT_HEIGHT)),
															  m_SatColumn.Width,
															  l_SatY);

						if (ActiveSatellites.Length > 0 && ActiveSatellites[i].SignalNoiceRatio > 0)
						{
							if (ActiveSatellites[i].Active)
							{
								l_SatColor = GOOD_FIX_COLOR;
							}
							else
							{
								l_SatColor = BAD_FIX_COLOR;
							}
							l_Graphics.FillRectangle(l_SatColor.Color, l_Rectangle);
						}
					}// if(i < ActiveSatellites.Length)
				}// for(int i = 0...)
			}// if(m_SatColumn != null)

			// Sats azimuth/elevation

			int l_Azimuth = 0;

			for (int i = 0; i < AllSatellites.Length; i++)
			{
				// A satellite at both azimuth 0 and elevation 0 is treated as having no position
				// and is left off the sky plot.
				if (AllSatellites[i].Azimuth != 0 || AllSatellites[i].Elevation != 0)
				{
					// satellite azimuth position
					int Azi = l_Azimuth + AllSatellites[i].Azimuth;

					// 0 <= Azi < 360
					for (; Azi < 0; Azi += 360) { }
					// The azimuth is normalised to the range 0 to 359 before the trig. For
					// example, 370 becomes 10 and -30 becomes 330.
					for (; Azi >= 360; Azi -= 360) { }

					// satellite elevation position
					double Rad = GPS_SKY_RADIUS - GPS_SKY_RADIUS / 90.0 * AllSatellites[i].Elevation;

					// satellite X/Y position
					int X = GPS_SKY_POSITION.X + m_GPSSky.Width / 2 +
						ScreenResizingNT.ResizeByX((int)Math.Round(Math.Sin(Azi * PI_2) * Rad), m_IRealApplication.BaseScreenResolution);

					// Y is subtracted because screen Y grows downward. Azimuth 0 then plots above
					// the centre, and 90 plots to the right through the sine on X.
					int Y = GPS_SKY_POSITION.Y + m_GPSSky.Height / 2 -
						ScreenResizingNT.ResizeByY((int)Math.Round(Math.Cos(Azi * PI_2) * Rad), m_IRealApplication.BaseScreenResolution);

					amBitmap l_Satellite = null;

					// images depending on satellite state
					if (AllSatellites[i].Active)
					{
						// Icon choice: active satellites get m_SatG, satellites with no measured
						// SNR get m_SatN, and the rest get m_SatR.
						l_Satellite = m_SatG;
					}
					else if (AllSatellites[i].SignalNoiceRatio == 0)
					{
						l_Satellite = m_SatN;
					}
					else // not active with measured signal/noice ratio
					{
						l_Satellite = m_SatR;
					}

					// drawing image and its ID		
					AlgorithmsNT.DrawImage(l_Graphics, l_Satellite.Bitmap, new System.Drawing.Point(X - l_Satellite.Width / 2,
						Y - l_Satellite.Height / 2), l_Satellite.GetPixel(new Point(0, 0)));

					AlgorithmsNT.DrawTextIntoRectangle(l_Graphics,
													   ZenriTix.OBTATIX.FenteNor.WindowsCE.FontNT.GPSSmallFont,
													   AllSatellites[i].ID.ToString(),
													   new System.Drawing.Rectangle(X - l_Satellite.Width / 2,
																					Y - l_Satellite.Height / 2, l_Satellite.Width, l_Satellite.Height),
													   ColorNT.GPSPageTextColor, TextPositionNT.StandardCenter);
				}
			}// for(int i = 0...)

			// The graphics are released before the label Draw calls, which draw onto the same
			// SurfaceBitmap themselves.
			SurfaceBitmap.ReleaseGraphics(l_Graphics);

			// m_SatNumArray & m_SatSNRArray
			for (int i = 0; i < m_SatNumArray.Length; i++)
			{
				m_SatNumArray[i].Draw(SurfaceBitmap, ScreenRectangle);
				m_SatSNRArray[i].Draw(SurfaceBitmap, ScreenRectangle);
			}// for(int i = 0...)
		}// Draw(...)

		/// <summary>Need to go back</summary>
		private void CloseButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// Closing is handled by raising the back event, so the owner decides what is shown
			// next.
			OnBackEvent.Fire(this, Location, LongClick);
		}// CloseButton_OnClicked(...)
	}// class GPSPageDialogNT
}// namesapce ZenriTix.OBTATIX.FenteNor.Dialogs
