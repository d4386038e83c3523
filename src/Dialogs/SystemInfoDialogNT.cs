/*
 * Builds a two-page information panel: page 0 shows software version strings and page 1 shows two
 * text lines for each entry reported by NTWrapper. The constructor queries NTWrapper once, formats
 * every string into m_StringSw and m_StringChrt, creates the buttons and subscribes their
 * handlers. CalculateChildLayout then positions the children, writes the "page/total" subtitle and
 * enables the arrows. Draw paints only the text of CurrentPage. The arrow handlers change
 * CurrentPage, lay out again and ask the application to repaint, while three buttons along the top
 * edge count taps and raise OnDebugClickedEvent after a set sequence.
 */
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using LocalOpenNETCF.Drawing;
using integer = System.Int32;
using PixelCoordinate = System.Int32;
using PixelExtent = System.Int32;
using System;
using System.Drawing;
using System.Text;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
	public class SystemInfoDialogNT : ContentDialogNT
	{
		public SystemInfoDialogNT(Rectangle rRectangle, IRealApplicationNT IRealApplication) :
			base(false, rRectangle, PanelBackgroundBitmapsNT.PNG_SETT_BG, IRealApplication)
		{
			m_TitleLabel = new TitleLabelNT(TitleTypeNT.ScrollTitle, string.Empty);
			m_SubitleLabel = new SubtitleLabelNT(SubtitleTypeNT.ScrollSubtitle, string.Empty);

			// Each index from 0 to stNumChrt-1 fills two slots of m_StringChrt, so a count of zero
			// leaves an empty array and page 1 then shows no text lines.
			short stNumChrt = NTWrapper.cmGetNumOfCartridges();

			m_StringChrt = new string[2 * stNumChrt];
			for (short i = 0; i < stNumChrt; i++)
			{
				int cellId = 0;
				int version = 0;
				byte type = 0;
				short root = 0;
				short numIndexes = 0;
				// The string buffers are sized to 100 characters, and each one's Capacity is
				// passed right after it in the call below as its length argument.
				StringBuilder productName = new StringBuilder(100);
				int expMo = 0;
				int expDa = 0;
				int expYr = 0;
				int totalHoursASCII = 0;
				byte customerService = 0;
				StringBuilder region = new StringBuilder(100);
				int timeBaseValue = 0;
				byte timeBaseUnits = 0;
				int datumEmbeddingFlag = 0;
				int horDatumShift = 0;
				byte datumDefChar = 0;
				byte currentDatum = 0;
				StringBuilder currentDatumName = new StringBuilder(100);

				// Only productName, region, currentDatumName and root are used afterwards; the
				// other values are read and then ignored.
				NTWrapper.NT_GetCdgInfo(i, ref cellId, ref version, ref type, ref root, ref numIndexes, productName,
							productName.Capacity, ref expMo, ref expDa, ref expYr, ref totalHoursASCII, ref customerService, region,
							region.Capacity, ref timeBaseValue, ref timeBaseUnits, ref datumEmbeddingFlag, ref horDatumShift,
							ref datumDefChar, ref currentDatum, currentDatumName, currentDatumName.Capacity);

				// The even slot is the heading line, with root split by /100 and %100 into two
				// numbers: root 205 gives "v2.5" and 1210 gives "v12.10".
				m_StringChrt[2 * i] = currentDatumName + "-" + region + " (v" + root / 100 + "." + root % 100 + ")";
				// The odd slot is drawn on its own row, indented beneath its heading (see Draw).
				m_StringChrt[2 * i + 1] = productName.ToString();
			}

			int swVersion = 0;
			int swRevision = 0;
			int swMods = 0;
			int swPatches = 0;
			int swDay = 0;
			int swMonth = 0;
			int swYear = 0;
			int swAddInfo = 0;
			StringBuilder szInfo =  new StringBuilder(1024);

			NTWrapper.NT_GetLibraryReleaseInfo(ref swVersion, ref swRevision, ref swMods, ref swPatches, ref swAddInfo, 
										ref swDay, ref swMonth, ref swYear, szInfo, szInfo.Capacity);

			// If the library reports a day, month or year that is zero or out of range, the
			// DateTime constructor throws, and the dialog is not created.
			DateTime buildDate = new DateTime(swYear, swMonth, swDay);

			// The four entries are drawn as two rows of pairs, [0] beside [1] and [2] beside [3];
			// Draw relies on this pairing.
			m_StringSw = new string[4];
			m_StringSw[0] = Localization.LocalizerNT.Localize("SYSTEM_INFO_SOFTWARE");
			m_StringSw[1] = ConstantsNT.PRODUCT_NAME;
			m_StringSw[1] += "  V "+ConstantsNT.VERSION_NUMBER;
			m_StringSw[2] = "NTSL";
			m_StringSw[3] = "V " + swVersion + "." + swRevision + "." + swMods + "." + swPatches + " [" + buildDate.ToShortDateString() + "]";											
													

			// Both setting elements start with an empty rectangle and get their real one in
			// CalculateChildLayout; they are not in ChildElements, so this class lays them out,
			// draws them and disposes them itself.
			m_SettingElementSw = new CommonSettingsDialogNT.SettingElementNT(m_IRealApplication, this, "SYSTEM_INFO_SOFTWARE", Rectangle.Empty);

			m_SettingElementChrt = new CommonSettingsDialogNT.SettingElementNT(m_IRealApplication, this, "SYSTEM_INFO_PRESENT_CHARTS", Rectangle.Empty);

			m_LeftButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_ARR_BK_1, ImageResourceNT.IDR_PNG_ARR_BK_3,
										ImageResourceNT.IDR_PNG_ARR_BK_4);
			m_LeftButton.OnClickedEvent += new OnClickedHandlerNT(LeftButton_OnClicked);
			m_LeftButton.Visible = true;
			m_RightButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_ARR_NX_1, ImageResourceNT.IDR_PNG_ARR_NX_3,
										ImageResourceNT.IDR_PNG_ARR_NX_4);
			m_RightButton.OnClickedEvent += new OnClickedHandlerNT(RightButton_OnClicked);
			m_RightButton.Visible = true;

			m_OkButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_OK_1, ImageResourceNT.IDR_PNG_OK_3);
			m_OkButton.OnClickedEvent += new OnClickedHandlerNT(OkButton_OnClicked);
			m_OkButton.Visible = true;

			m_LeftHiddenButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_HIDDEN_BUTTON);
			m_LeftHiddenButton.OnClickedEvent += new OnClickedHandlerNT(LeftHButton_OnClicked);
			m_LeftHiddenButton.Visible = true;
			m_CenterHiddenButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_HIDDEN_BUTTON);
			m_CenterHiddenButton.OnClickedEvent += new OnClickedHandlerNT(CenterHButton_OnClicked);
			m_CenterHiddenButton.Visible = true;
			m_RightHiddenButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_HIDDEN_BUTTON);
			m_RightHiddenButton.OnClickedEvent += new OnClickedHandlerNT(RightHButton_OnClicked);
			m_RightHiddenButton.Visible = true;

			// Only these eight elements are passed to the base class as children.
			ChildElements = new IGUIElement[]
			{
				m_TitleLabel, m_SubitleLabel, m_LeftButton, m_RightButton, m_OkButton,
				m_LeftHiddenButton, m_CenterHiddenButton, m_RightHiddenButton
			};
		}
		#region Properties
		public int CurrentPage
		{
			get
			{
				return m_CurrentPage;
			}
			set
			{
				// Clamps to the two pages 0 and 1, so decrementing from page 0 stores 0 again and
				// incrementing from page 1 stores 1.
				if (value > 1) { m_CurrentPage = 1; } else if (value < 0) { m_CurrentPage = 0; } else { m_CurrentPage = value; }
			}
		}
		#endregion

		#region Private Data Members
		private ApplicationSettingsNT m_ApplicationSettings = ApplicationSettingsNT.Instance;

		private TitleLabelNT m_TitleLabel = null;
		private SubtitleLabelNT m_SubitleLabel = null;
		private CommonSettingsDialogNT.SettingElementNT m_SettingElementSw = null;
		private CommonSettingsDialogNT.SettingElementNT m_SettingElementChrt = null;
		private string[] m_StringSw = null;
		private string[] m_StringChrt = null;

		private ButtonNT m_LeftButton = null;
		private ButtonNT m_RightButton = null;
		private ButtonNT m_OkButton = null;
		private ButtonNT m_LeftHiddenButton = null;
		private ButtonNT m_CenterHiddenButton = null;
		private ButtonNT m_RightHiddenButton = null;

		private int m_CurrentPage = 0;

		/// <summary>
		/// Tap counters for the left and right hidden buttons, reset by StartUsing and by the tap
		/// sequence itself.
		/// </summary>
		private int LeftEvent = 0;
		private int CenterEvent = 0;
		private int RightEvent = 0;

		/// <summary>
		/// Raised by RightHButton_OnClicked once the hidden tap sequence has been completed.
		/// </summary>
		public ClickedEventNT OnDebugClickedEvent = new ClickedEventNT();
		#endregion

		#region Public Member Functions
		public override void Dispose()
		{
			if (m_TitleLabel != null) { m_TitleLabel.Dispose(); m_TitleLabel = null; }
			if (m_SubitleLabel != null) { m_SubitleLabel.Dispose(); m_SubitleLabel = null; }
			if (m_LeftButton != null) 
			{
				// Handlers are detached before each button is disposed, and every field is set to
				// null, so a second Dispose call skips everything already released.
				m_LeftButton.OnClickedEvent -= new OnClickedHandlerNT(LeftButton_OnClicked);
				m_LeftButton.Dispose(); 
				m_LeftButton = null; 
			}

			if (m_RightButton != null)
			{
				m_RightButton.OnClickedEvent -= new OnClickedHandlerNT(RightButton_OnClicked);
				m_RightButton.Dispose();
				m_RightButton = null;
			}

			if (m_OkButton != null)
			{
				m_OkButton.OnClickedEvent -= new OnClickedHandlerNT(OkButton_OnClicked);
				m_OkButton.Dispose();
				m_OkButton = null;
			}

			if (m_LeftHiddenButton != null)
			{
				m_LeftHiddenButton.OnClickedEvent -= new OnClickedHandlerNT(LeftHButton_OnClicked);
				m_LeftHiddenButton.Dispose();
				m_LeftHiddenButton = null;
			}
			if (m_CenterHiddenButton != null)
			{
				m_CenterHiddenButton.OnClickedEvent -= new OnClickedHandlerNT(CenterHButton_OnClicked);
				m_CenterHiddenButton.Dispose();
				m_CenterHiddenButton = null;
			}
			if (m_RightHiddenButton != null)
			{
				m_RightHiddenButton.OnClickedEvent -= new OnClickedHandlerNT(RightHButton_OnClicked);
				m_RightHiddenButton.Dispose();
				m_RightHiddenButton = null;
			}

			// The setting elements are disposed here because they are not in ChildElements.
			if (m_SettingElementSw != null) { m_SettingElementSw.Dispose(); m_SettingElementSw = null; }
			if (m_SettingElementChrt != null) { m_SettingElementChrt.Dispose(); m_SettingElementChrt = null; }

			base.Dispose();
		}

		/// <summary>
		/// Clears the tap counters so that a sequence left half-done from an earlier showing cannot
		/// complete on this one.
		/// </summary>
		public void StartUsing()
		{
			LeftEvent = 0;
			CenterEvent = 0;
			RightEvent = 0;
		}

		public override void CalculateChildLayout()
		{
			// The dialog always takes its parent's full rectangle before any child is placed.
			Rectangle = ParentRectangle;

			m_TitleLabel.Text = Localization.LocalizerNT.Localize("SETTINGS_MENU_SYSTEM_INFO");
			m_TitleLabel.CalculateChildLayout();

			m_SubitleLabel.CalculateChildLayout();
			// CurrentPage is 0-based, so page is 1 or 2; with pageTotal 2 the subtitle reads "1/2"
			// or "2/2".
			int page = CurrentPage + 1;
			int pageTotal = 2;
			m_SubitleLabel.Text = page.ToString() + "/" + pageTotal.ToString();
				
			PixelExtent xOffs = LayoutNT.GetSize(LayoutSizesNT.SYSTEM_INFO_X_OFFSET_SIZE);
			PixelExtent yOffs = LayoutNT.GetSize(LayoutSizesNT.SYSTEM_INFO_Y_OFFSET_SIZE);
			PixelExtent iWidth = CommonSettingsDialogNT.COMMON_SETTINGS_ELEM2_SX;
			PixelExtent iHeight = CommonSettingsDialogNT.COMMON_SETTINGS_ELEM5_SY;

			m_LeftButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_LEFT_BUTTON_POSITION);
			m_RightButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_RIGHT_BUTTON_POSITION);
			m_OkButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_OK_BUTTON_POSITION);

			// On page 1 only the right arrow is enabled, and on page 2 only the left one.
			m_LeftButton.Enable = (page > 1);
			m_RightButton.Enable = (page < pageTotal);

			// The hidden buttons are placed from the arrows' AbsoluteLocation, so the arrows must
			// be positioned first; all three sit at y 0, just right of the left arrow, centred,
			// and just left of the right arrow.
			m_LeftHiddenButton.RelativeLocation = new Point(m_LeftButton.AbsoluteLocation.X + m_LeftButton.Width, 0);
			m_CenterHiddenButton.RelativeLocation = new Point((Rectangle.Width - m_CenterHiddenButton.Width) / 2, 0);
			m_RightHiddenButton.RelativeLocation = new Point(m_RightButton.AbsoluteLocation.X - m_RightHiddenButton.Width, 0);

			// Both setting elements share one rectangle because Draw shows only one of them per
			// page.
			Rectangle elementRect = new Rectangle(xOffs, yOffs, iWidth, iHeight);

			if (m_SettingElementSw != null)
			{
				m_SettingElementSw.Rectangle = elementRect;
				m_SettingElementSw.CalculateChildLayout();
			}

			if (m_SettingElementChrt != null)
			{
				m_SettingElementChrt.Rectangle = elementRect;
				m_SettingElementChrt.CalculateChildLayout();
			}

			// The heading is localized again on each layout, so a language change that reaches
			// OnSettingsChanged updates it too.
			if (m_StringSw.Length > 0)
			{
				m_StringSw[0] = Localization.LocalizerNT.Localize("SYSTEM_INFO_SOFTWARE");
			}

			base.CalculateChildLayout();
		}

		/// <summary>
		/// A settings change only requires a fresh layout, which also refreshes the localized
		/// texts.
		/// </summary>
		public override void OnSettingsChanged()
		{
			CalculateChildLayout();
		}

		public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			// Nothing at all is drawn while hidden, not even the base background.
			if (!Visible) { return; }

			base.Draw(SurfaceBitmap, ScreenRectangle);

			// Draw the "mtle_br" image // it needs also for system information dialog
			amBitmap steImg = new amBitmap(ImageResourceNT.IDR_PNG_MTLE_BR);
			GraphicsEx gr = SurfaceBitmap.CreateGraphics();
			// The overlay image is drawn over the base output, its bottom edge aligned with the
			// bottom of the dialog.
			Point pmtle = new Point(0, Height - steImg.Height);
			AlgorithmsNT.DrawImage(gr, steImg.Bitmap, pmtle, Color.Empty);
			SurfaceBitmap.ReleaseGraphics(gr);
			steImg.Dispose();

			PixelExtent xOffs = LayoutNT.GetSize(LayoutSizesNT.SYSTEM_INFO_TEXT_X_OFFSET_SIZE);
			PixelExtent indent = LayoutNT.GetSize(LayoutSizesNT.SYSTEM_INFO_TEXT_INDENT_SIZE);
			PixelExtent yOffs = LayoutNT.GetSize(LayoutSizesNT.SYSTEM_INFO_TEXT_STRING_HEIGHT_SIZE);

			// Each text row is yOffs high and starts at COMMON_SETTINGS_ELEM2_Y; the loops below
			// move rect down one row height at a time.
			Rectangle rect = new Rectangle(0, CommonSettingsDialogNT.COMMON_SETTINGS_ELEM2_Y,
				CommonSettingsDialogNT.COMMON_SETTINGS_ELEM3_SX, yOffs);

			if (m_SettingElementSw != null && CurrentPage == 0)
			{
				m_SettingElementSw.Draw(SurfaceBitmap, ScreenRectangle);

				if (m_StringSw != null)
				{
					gr = SurfaceBitmap.CreateGraphics();
					integer i;
					// The strings are taken two at a time, and each pair shares one row.
					for (i = 0; i < m_StringSw.Length; i += 2)
					{
						rect.X = m_SettingElementSw.Rectangle.X + xOffs;

						AlgorithmsNT.DrawTextIntoRectangle(gr, FontNT.ButtonFont, m_StringSw[i],
							rect, CommonSettingsDialogNT.COMMON_SETTINGS_TEXT_COLOR,
							TextPositionNT.StandardLeft);
						// If the array had an odd length, the last string would be drawn alone and
						// the loop would stop.
						if (i + 1 >= m_StringSw.Length) { break; }

						// The second string of the pair stays on the same row and is shifted right
						// by COMMON_SETTINGS_ELEM2_SY.
						rect.X += CommonSettingsDialogNT.COMMON_SETTINGS_ELEM2_SY;

						AlgorithmsNT.DrawTextIntoRectangle(gr, FontNT.ButtonFont, m_StringSw[i + 1],
							rect, CommonSettingsDialogNT.COMMON_SETTINGS_TEXT_COLOR,
							TextPositionNT.StandardLeft);
						rect.Y += rect.Height;
					}

					SurfaceBitmap.ReleaseGraphics(gr);
				}
			}
			// Y is reset so that the text on page 1 starts at the same top row as the text on page
			// 0.
			rect.Y = CommonSettingsDialogNT.COMMON_SETTINGS_ELEM2_Y;
			if (m_SettingElementChrt != null && CurrentPage == 1)
			{
				m_SettingElementChrt.Draw(SurfaceBitmap, ScreenRectangle);

				if (m_StringChrt != null)
				{
					gr = SurfaceBitmap.CreateGraphics();
					integer i;
					for (i = 0; i < m_StringChrt.Length; i += 2)
					{
						rect.X = m_SettingElementChrt.Rectangle.X + xOffs;

						AlgorithmsNT.DrawTextIntoRectangle(gr, FontNT.ButtonFont, m_StringChrt[i],
							rect, CommonSettingsDialogNT.COMMON_SETTINGS_TEXT_COLOR,
							TextPositionNT.StandardLeft);

						// Unlike page 0, each string gets its own row here, so every entry takes
						// two rows.
						rect.Y += rect.Height;

						if (i + 1 >= m_StringChrt.Length) { break; }

						// The second line of each entry is moved right by indent from the
						// heading's X.
						rect.X = m_SettingElementChrt.Rectangle.X + xOffs + indent;

						AlgorithmsNT.DrawTextIntoRectangle(gr, FontNT.ButtonFont, m_StringChrt[i + 1],
							rect, CommonSettingsDialogNT.COMMON_SETTINGS_TEXT_COLOR,
							TextPositionNT.StandardLeft);
						rect.Y += rect.Height;
					}

					SurfaceBitmap.ReleaseGraphics(gr);
				}
			}
		}
		#endregion

		#region Private Member Functions
		private void LeftButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// This relies on the CurrentPage setter to keep the value at 0 or above, and then
			// relays out so that the subtitle and the arrow enabling follow the page.
			CurrentPage--;
			CalculateChildLayout();
			m_IRealApplication.OnInvalidate();
		}

		private void RightButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			CurrentPage++;
			CalculateChildLayout();
			m_IRealApplication.OnInvalidate();
		}

		private void OkButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// OK closes through the inherited back event and does not change the page.
			OnBackEvent.Fire(this, Location, LongClick);
		}

		/// <summary>
		/// A left tap adds to LeftEvent and clears RightEvent, so right taps must follow the last
		/// left tap without a break.
		/// </summary>
		private void LeftHButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			LeftEvent++;
			RightEvent = 0;
		}

		private void CenterHButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
		}

		private void RightHButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			RightEvent++;

			// For example, three left taps give LeftEvent 3, and three right taps then raise
			// RightEvent to 3, which fires the event and resets both counters.
			if (LeftEvent >= 3 && RightEvent >= 3)
			{
				OnDebugClickedEvent.Fire(this, Location, LongClick);
				LeftEvent = 0;
				RightEvent = 0;
			}

			// A right tap before three left taps clears both counters, so the sequence must start
			// over with left taps.
			if (LeftEvent < 3)
			{
				LeftEvent = 0;
				RightEvent = 0;
			}
		}
		#endregion
	}
}
