/*
 * Builds a paged settings menu: eight captioned menu buttons, back and forward arrows, an OK
 * button, a title and a page-counter subtitle, spread over one or two pages depending on the
 * application's screen type. The constructor creates every child, subscribes its click handler and
 * hands all of them to the base dialog. CalculateChildLayout then localizes the captions, places
 * each child, works out the page count and chooses which menu buttons the current page shows.
 * Arrow clicks move CurrentPage, rerun the layout and request a repaint. Each menu click is passed
 * on through its own public ClickedEventNT so the owner can react, and Dispose unsubscribes and
 * releases every child.
 */
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
	/// <summary>
	/// Paging state lives in m_PageCount and m_CurrentPage, and CalculateChildLayout must run after
	/// either changes, since only it updates the subtitle, the arrow states and the button
	/// visibility.
	/// </summary>
	public class UserPreferencesDialogNT : ContentDialogNT
	{
		#region variables

		/// <summary>
		/// Title and subtitle have no click handlers, so Dispose only disposes and nulls them.
		/// </summary>
		private TitleLabelNT m_TitleLabel = null;
		private SubtitleLabelNT m_SubtitleLabel = null;
		/// <summary>
		/// Number of pages, 1 or 2. It is set only in CalculateChildLayout from the screen type, so
		/// it stays 1 until the first layout pass.
		/// </summary>
		private int m_PageCount = 1;
		/// <summary>
		/// Zero-based page index; the subtitle shows it plus one. Assign it through CurrentPage so
		/// the value is clamped.
		/// </summary>
		private int m_CurrentPage = 0;
		/// <summary>
		/// The two arrow buttons step between pages; OK raises the inherited back event.
		/// </summary>
		private ButtonNT m_LeftButton = null;
		private ButtonNT m_RightButton = null;
		private ButtonNT m_OkButton = null;
		/// <summary>
		/// Each menu button below has its own handler and matching public event.
		/// </summary>
		private TextButtonNT m_GeneralSettingsButton = null;
		private TextButtonNT m_LanguageButton = null;
		private TextButtonNT m_RoutingButton = null;
		private TextButtonNT m_DisplayOptionsButton = null;
		private TextButtonNT m_VoiceOptionsButton = null;
		private TextButtonNT m_SimulationButton = null;
		private TextButtonNT m_AlarmsButton = null;
		private TextButtonNT m_ResetButton = null;

		#endregion
		#region properties

		/// <summary>
		/// Clamps any assignment into 0..m_PageCount-1 instead of rejecting it, so stepping past
		/// either end leaves the page at the edge. Example: with two pages, 1 + 1 = 2 exceeds 1 and
		/// is stored as 1, and 0 - 1 = -1 is stored as 0. The clamp uses the page count from the
		/// last layout pass.
		/// </summary>
		public int CurrentPage
		{
			set
			{
				if (value > m_PageCount - 1)
					m_CurrentPage = m_PageCount - 1;
				else if (value < 0)
					m_CurrentPage = 0;
				else
					m_CurrentPage = value;
			}
			get { return m_CurrentPage; }
		}

		#endregion
		#region events

		/// <summary>
		/// Each public ClickedEventNT relays one menu button's click. The handlers below fire them
		/// with the dialog, not the button, as sender, and pass the click location and long-click
		/// flag through unchanged.
		/// </summary>
		public BaseTypes.ClickedEventNT OnGeneralSettingsClickedEvent = new BaseTypes.ClickedEventNT();
		public BaseTypes.ClickedEventNT OnLanguageClickedEvent = new BaseTypes.ClickedEventNT();
		public BaseTypes.ClickedEventNT OnRoutingClickedEvent = new BaseTypes.ClickedEventNT();
		public BaseTypes.ClickedEventNT OnDisplayOptionsClickedEvent = new BaseTypes.ClickedEventNT();
		public BaseTypes.ClickedEventNT OnVoiceOptionsClickedEvent = new BaseTypes.ClickedEventNT();
		public BaseTypes.ClickedEventNT OnSimulationClickedEvent = new BaseTypes.ClickedEventNT();
		public BaseTypes.ClickedEventNT OnAlarmsClickedEvent = new BaseTypes.ClickedEventNT();
		public BaseTypes.ClickedEventNT OnResetClickedEvent = new BaseTypes.ClickedEventNT();

		#endregion
		#region constructors

		/// <summary>
		/// Creates every child and wires its handler, but captions, positions, page count and
		/// visibility stay unset until CalculateChildLayout runs.
		/// </summary>
		public UserPreferencesDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication)
			: base(false, Rectangle, BaseTypes.PanelBackgroundBitmapsNT.PNG_SETT_BG, IRealApplication)
		{
			// The title starts empty and the subtitle shows 1/1, matching the initial single page.
			// CalculateChildLayout rewrites both.
			m_TitleLabel = new TitleLabelNT(BaseTypes.TitleTypeNT.ScrollTitle, string.Empty);
			m_SubtitleLabel = new SubtitleLabelNT(BaseTypes.SubtitleTypeNT.ScrollSubtitle, "1/1");
			m_LeftButton = new ButtonNT(this,
				WindowsCE.ImageResourceNT.IDR_PNG_ARR_BK_1, WindowsCE.ImageResourceNT.IDR_PNG_ARR_BK_3, WindowsCE.ImageResourceNT.IDR_PNG_ARR_BK_4);
			m_LeftButton.OnClickedEvent +=
				new BaseTypes.OnClickedHandlerNT(LeftButton_OnClicked);
			m_LeftButton.Visible = true;
			// Both arrows start disabled; CalculateChildLayout enables them from the page
			// position.
			m_LeftButton.Enable = false;
			m_RightButton = new ButtonNT(this,
				WindowsCE.ImageResourceNT.IDR_PNG_ARR_NX_1, WindowsCE.ImageResourceNT.IDR_PNG_ARR_NX_3, WindowsCE.ImageResourceNT.IDR_PNG_ARR_NX_4);
			m_RightButton.OnClickedEvent +=
				new BaseTypes.OnClickedHandlerNT(RightButton_OnClicked);
			m_RightButton.Visible = true;
			m_RightButton.Enable = false;
			m_OkButton = new ButtonNT(this,
				WindowsCE.ImageResourceNT.IDR_PNG_OK_1, WindowsCE.ImageResourceNT.IDR_PNG_OK_3);
			m_OkButton.OnClickedEvent +=
				new BaseTypes.OnClickedHandlerNT(OkButton_OnClicked);
			m_OkButton.Visible = true;
			// Menu captions start as empty strings and are filled with localized text on each
			// layout pass. StandardMenu sets where the caption sits on the image.
			m_GeneralSettingsButton = new TextButtonNT(this,
				WindowsCE.ImageResourceNT.IDR_PNG_GEN_ST_1, WindowsCE.ImageResourceNT.IDR_PNG_GEN_ST_3, string.Empty,
				WindowsCE.FontNT.ButtonFont, BaseTypes.ColorNT.ButtonEnabledTextColor);
			m_GeneralSettingsButton.OnClickedEvent +=
				new BaseTypes.OnClickedHandlerNT(GeneralSettingsButton_OnClicked);
			m_GeneralSettingsButton.Visible = true;
			m_GeneralSettingsButton.TextPosition = BaseTypes.TextPositionNT.StandardMenu;
			m_LanguageButton = new TextButtonNT(this,
				WindowsCE.ImageResourceNT.IDR_PNG_LNG_ST_1, WindowsCE.ImageResourceNT.IDR_PNG_LNG_ST_3, string.Empty,
				WindowsCE.FontNT.ButtonFont, BaseTypes.ColorNT.ButtonEnabledTextColor);
			m_LanguageButton.OnClickedEvent +=
				new BaseTypes.OnClickedHandlerNT(LanguageButton_OnClicked);
			m_LanguageButton.Visible = true;
			m_LanguageButton.TextPosition = BaseTypes.TextPositionNT.StandardMenu;
			m_RoutingButton = new TextButtonNT(this,
				WindowsCE.ImageResourceNT.IDR_PNG_RTG_ST_1, WindowsCE.ImageResourceNT.IDR_PNG_RTG_ST_3, string.Empty,
				WindowsCE.FontNT.ButtonFont, BaseTypes.ColorNT.ButtonEnabledTextColor);
			m_RoutingButton.OnClickedEvent +=
				new BaseTypes.OnClickedHandlerNT(RoutingButton_OnClicked);
			m_RoutingButton.Visible = true;
			m_RoutingButton.TextPosition = BaseTypes.TextPositionNT.StandardMenu;
			m_DisplayOptionsButton = new TextButtonNT(this,
				WindowsCE.ImageResourceNT.IDR_PNG_DPL_ST_1, WindowsCE.ImageResourceNT.IDR_PNG_DPL_ST_3, string.Empty,
				WindowsCE.FontNT.ButtonFont, BaseTypes.ColorNT.ButtonEnabledTextColor);
			m_DisplayOptionsButton.OnClickedEvent +=
				new BaseTypes.OnClickedHandlerNT(DispleyOptionsButton_OnClicked);
			m_DisplayOptionsButton.Visible = true;
			m_DisplayOptionsButton.TextPosition = BaseTypes.TextPositionNT.StandardMenu;
			m_VoiceOptionsButton = new TextButtonNT(this,
				WindowsCE.ImageResourceNT.IDR_PNG_VOL_ST_1, WindowsCE.ImageResourceNT.IDR_PNG_VOL_ST_3, string.Empty,
				WindowsCE.FontNT.ButtonFont, BaseTypes.ColorNT.ButtonEnabledTextColor);
			m_VoiceOptionsButton.OnClickedEvent +=
				new BaseTypes.OnClickedHandlerNT(VoiceOptionsButton_OnClicked);
			m_VoiceOptionsButton.Visible = true;
			m_VoiceOptionsButton.TextPosition = BaseTypes.TextPositionNT.StandardMenu;
			m_SimulationButton = new TextButtonNT(this,
				WindowsCE.ImageResourceNT.IDR_PNG_SML_ST_1, WindowsCE.ImageResourceNT.IDR_PNG_SML_ST_3, WindowsCE.ImageResourceNT.IDR_PNG_SML_ST_4, string.Empty,
				WindowsCE.FontNT.ButtonFont, BaseTypes.ColorNT.ButtonEnabledTextColor);
			m_SimulationButton.OnClickedEvent +=
				new BaseTypes.OnClickedHandlerNT(SimulationButton_OnClicked);
			m_SimulationButton.Visible = true;
			m_SimulationButton.TextPosition = BaseTypes.TextPositionNT.StandardMenu;
			m_AlarmsButton = new TextButtonNT(this,
				WindowsCE.ImageResourceNT.IDR_PNG_ARL_ST_1, WindowsCE.ImageResourceNT.IDR_PNG_ARL_ST_3, string.Empty,
				WindowsCE.FontNT.ButtonFont, BaseTypes.ColorNT.ButtonEnabledTextColor);
			m_AlarmsButton.OnClickedEvent +=
				new BaseTypes.OnClickedHandlerNT(AlarmsButton_OnClicked);
			m_AlarmsButton.Visible = true;
			m_AlarmsButton.TextPosition = BaseTypes.TextPositionNT.StandardMenu;
			m_ResetButton = new TextButtonNT(this,
				WindowsCE.ImageResourceNT.IDR_PNG_CLEAR_1, WindowsCE.ImageResourceNT.IDR_PNG_CLEAR_3, WindowsCE.ImageResourceNT.IDR_PNG_CLEAR_4, string.Empty,
				WindowsCE.FontNT.ButtonFont, BaseTypes.ColorNT.ButtonEnabledTextColor);
			m_ResetButton.OnClickedEvent +=
				new BaseTypes.OnClickedHandlerNT(ResetButton_OnClicked);
			m_ResetButton.Visible = true;
			m_ResetButton.TextPosition = BaseTypes.TextPositionNT.StandardMenu;
			// Hands all thirteen children to the base dialog through ChildElements. A new control
			// needs an entry here as well as its creation and handler above and its release in
			// Dispose.
			ChildElements = new IGUIElement[13] {
				m_LeftButton, m_RightButton,
				m_OkButton, 
				m_GeneralSettingsButton, m_LanguageButton, m_RoutingButton, m_DisplayOptionsButton, m_VoiceOptionsButton, m_SimulationButton, m_AlarmsButton, m_ResetButton,
				m_TitleLabel, m_SubtitleLabel
			};
		}

		#endregion
		#region dispose

		/// <summary>
		/// Unsubscribes each button's handler, disposes each child and nulls its field, so a second
		/// call finds every field null and does nothing. Removing with a fresh delegate works
		/// because delegates compare equal when they wrap the same method on the same instance.
		/// </summary>
		public override void Dispose()
		{
			if (m_TitleLabel != null)
			{
				m_TitleLabel.Dispose();
				m_TitleLabel = null;
			}
			if (m_SubtitleLabel != null)
			{
				m_SubtitleLabel.Dispose();
				m_SubtitleLabel = null;
			}
			if (m_LeftButton != null)
			{
				m_LeftButton.OnClickedEvent -=
					new BaseTypes.OnClickedHandlerNT(LeftButton_OnClicked);
				m_LeftButton.Dispose();
				m_LeftButton = null;
			}
			if (m_RightButton != null)
			{
				m_RightButton.OnClickedEvent -=
					new BaseTypes.OnClickedHandlerNT(RightButton_OnClicked);
				m_RightButton.Dispose();
				m_RightButton = null;
			}
			if (m_OkButton != null)
			{
				m_OkButton.OnClickedEvent -=
					new BaseTypes.OnClickedHandlerNT(OkButton_OnClicked);
				m_OkButton.Dispose();
				m_OkButton = null;
			}
			if (m_GeneralSettingsButton != null)
			{
				m_GeneralSettingsButton.OnClickedEvent -=
					new BaseTypes.OnClickedHandlerNT(GeneralSettingsButton_OnClicked);
				m_GeneralSettingsButton.Dispose();
				m_GeneralSettingsButton = null;
			}
			if (m_LanguageButton != null)
			{
				m_LanguageButton.OnClickedEvent -=
					new BaseTypes.OnClickedHandlerNT(LanguageButton_OnClicked);
				m_LanguageButton.Dispose();
				m_LanguageButton = null;
			}
			if (m_RoutingButton != null)
			{
				m_RoutingButton.OnClickedEvent -=
					new BaseTypes.OnClickedHandlerNT(RoutingButton_OnClicked);
				m_RoutingButton.Dispose();
				m_RoutingButton = null;
			}
			if (m_DisplayOptionsButton != null)
			{
				m_DisplayOptionsButton.OnClickedEvent -=
					new BaseTypes.OnClickedHandlerNT(DispleyOptionsButton_OnClicked);
				m_DisplayOptionsButton.Dispose();
				m_DisplayOptionsButton = null;
			}
			if (m_VoiceOptionsButton != null)
			{
				m_VoiceOptionsButton.OnClickedEvent -=
					new BaseTypes.OnClickedHandlerNT(VoiceOptionsButton_OnClicked);
				m_VoiceOptionsButton.Dispose();
				m_VoiceOptionsButton = null;
			}
			if (m_SimulationButton != null)
			{
				m_SimulationButton.OnClickedEvent -=
					new BaseTypes.OnClickedHandlerNT(SimulationButton_OnClicked);
				m_SimulationButton.Dispose();
				m_SimulationButton = null;
			}
			if (m_AlarmsButton != null)
			{
				m_AlarmsButton.OnClickedEvent -=
					new BaseTypes.OnClickedHandlerNT(AlarmsButton_OnClicked);
				m_AlarmsButton.Dispose();
				m_AlarmsButton = null;
			}
			if (m_ResetButton != null)
			{
				m_ResetButton.OnClickedEvent -=
					new BaseTypes.OnClickedHandlerNT(ResetButton_OnClicked);
				m_ResetButton.Dispose();
				m_ResetButton = null;
			}
		}

		#endregion
		#region functions

		public override void CalculateChildLayout()
		{
			// Takes the parent's rectangle so the dialog covers the same area.
			Rectangle = ParentRectangle;
			// Captions are localized again on every pass, so a rerun through OnSettingsChanged
			// refreshes them. The title alone is upper-cased.
			m_TitleLabel.Text = Localization.LocalizerNT.Localize("SETTINGS_USER_PREFERENCES_TITLE").ToUpper();
			m_TitleLabel.CalculateChildLayout();
			m_SubtitleLabel.CalculateChildLayout();
			m_GeneralSettingsButton.Text = Localization.LocalizerNT.Localize("SETTINGS_GENERAL_TITLE");
			m_LanguageButton.Text = Localization.LocalizerNT.Localize("SETTINGS_LANGUAGE_TAB");
			m_RoutingButton.Text = Localization.LocalizerNT.Localize("SETTINGS_USER_PREFERENCES_ROUTING");
			m_DisplayOptionsButton.Text = Localization.LocalizerNT.Localize("SETTINGS_DISPLAY_OPTIONS_TITLE");
			m_VoiceOptionsButton.Text = Localization.LocalizerNT.Localize("SETTINGS_VOICE_OPTIONS_TITLE");
			m_SimulationButton.Text = Localization.LocalizerNT.Localize("SETTINGS_SIMULATION_TAB");
			m_AlarmsButton.Text = Localization.LocalizerNT.Localize("SETTINGS_ALARMS_TAB");
			m_ResetButton.Text = Localization.LocalizerNT.Localize("SETTINGS_RESET_TITLE");
			// Each child's position comes from the shared layout table, keyed by a constant for
			// that control.
			m_LeftButton.RelativeLocation = BaseTypes.LayoutNT.GetPosition(BaseTypes.LayoutPositionsNT.STANDARD_LEFT_BUTTON_POSITION);
			m_RightButton.RelativeLocation = BaseTypes.LayoutNT.GetPosition(BaseTypes.LayoutPositionsNT.STANDARD_RIGHT_BUTTON_POSITION);
			m_OkButton.RelativeLocation = BaseTypes.LayoutNT.GetPosition(BaseTypes.LayoutPositionsNT.STANDARD_OK_BUTTON_POSITION);
			m_GeneralSettingsButton.RelativeLocation = BaseTypes.LayoutNT.GetPosition(BaseTypes.LayoutPositionsNT.USER_PREFERENCES_GENERAL_SETTINGS_POSITION);
			m_LanguageButton.RelativeLocation = BaseTypes.LayoutNT.GetPosition(BaseTypes.LayoutPositionsNT.USER_PREFERENCES_LANGUAGE_POSITION);
			m_RoutingButton.RelativeLocation = BaseTypes.LayoutNT.GetPosition(BaseTypes.LayoutPositionsNT.USER_PREFERENCES_ROUTING_POSITION);
			m_DisplayOptionsButton.RelativeLocation = BaseTypes.LayoutNT.GetPosition(BaseTypes.LayoutPositionsNT.USER_PREFERENCES_DISPLAY_OPTIONS_POSITION);
			m_VoiceOptionsButton.RelativeLocation = BaseTypes.LayoutNT.GetPosition(BaseTypes.LayoutPositionsNT.USER_PREFERENCES_VOICE_OPTIONS_POSITION);
			m_SimulationButton.RelativeLocation = BaseTypes.LayoutNT.GetPosition(BaseTypes.LayoutPositionsNT.USER_PREFERENCES_SIMULATION_POSITION);
			m_AlarmsButton.RelativeLocation = BaseTypes.LayoutNT.GetPosition(BaseTypes.LayoutPositionsNT.USER_PREFERENCES_ALARMS_POSITION);
			m_ResetButton.RelativeLocation = BaseTypes.LayoutNT.GetPosition(BaseTypes.LayoutPositionsNT.USER_PREFERENCES_RESET_POSITION);
			// Screen type 0 gives a single page; any other value splits the menu over two pages.
			if (m_IRealApplication.ScreenType == 0)
				m_PageCount = 1;
			else
				m_PageCount = 2;
			// Example: with two pages on index 0 the subtitle is 1/2, Left is disabled because 1 >
			// 1 is false, and Right is enabled because 1 < 2. On index 1 it shows 2/2 with Left
			// enabled and Right disabled. A single page shows 1/1 with both arrows disabled.
			int FromPage = CurrentPage + 1;
			int ToPage = m_PageCount;
			m_SubtitleLabel.Text = FromPage.ToString() + "/" + ToPage.ToString();
			m_LeftButton.Enable = FromPage > 1;
			m_RightButton.Enable = FromPage < ToPage;
			// First of two pages: General, Language, Routing and Display always show. Voice and
			// Simulation show here only on a vertical rectangle screen, and Alarms and Reset are
			// left for page two.
			if (m_PageCount == 2 && CurrentPage == 0)
			{
				m_GeneralSettingsButton.Visible = true;
				m_LanguageButton.Visible = true;
				m_RoutingButton.Visible = true;
				m_DisplayOptionsButton.Visible = true;
				if (m_IRealApplication.ScreenType == HardwareScreenTypeNT.VERTICAL_RECTANGLE_SCREEN)
				{
					m_VoiceOptionsButton.Visible = true;
					m_SimulationButton.Visible = true;
				}
				else
				{
					m_VoiceOptionsButton.Visible = false;
					m_SimulationButton.Visible = false;
				}
				m_AlarmsButton.Visible = false;
				m_ResetButton.Visible = false;
			}
			else if (m_PageCount == 2 && CurrentPage == 1)
			{
				m_GeneralSettingsButton.Visible = false;
				m_LanguageButton.Visible = false;
				m_RoutingButton.Visible = false;
				m_DisplayOptionsButton.Visible = false;
				if (m_IRealApplication.ScreenType == HardwareScreenTypeNT.VERTICAL_RECTANGLE_SCREEN)
				{
					m_VoiceOptionsButton.Visible = false;
					m_SimulationButton.Visible = false;
				}
				else
				{
					m_VoiceOptionsButton.Visible = true;
					m_SimulationButton.Visible = true;
				}
				m_AlarmsButton.Visible = true;
				m_ResetButton.Visible = true;
			}
			else
			{
				m_GeneralSettingsButton.Visible = true;
				m_LanguageButton.Visible = true;
				m_RoutingButton.Visible = true;
				m_DisplayOptionsButton.Visible = true;
				m_VoiceOptionsButton.Visible = true;
				m_SimulationButton.Visible = true;
				m_AlarmsButton.Visible = true;
				m_ResetButton.Visible = true;
			}
		}

		/// <summary>
		/// Reruns the whole layout so captions, page count, arrows and visibility follow the
		/// changed settings.
		/// </summary>
		public override void OnSettingsChanged()
		{
			CalculateChildLayout();
		}

		#endregion
		#region onclicked-events

		private void LeftButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// The clamp in CurrentPage absorbs a step below 0. The layout is rebuilt before
			// OnInvalidate so the repaint shows the new page's buttons and subtitle.
			CurrentPage--;
			CalculateChildLayout();
			m_IRealApplication.OnInvalidate();
		}

		private void RightButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// A step past the last page is clamped back to it, so with one page this leaves the
			// index at 0. The layout runs before the repaint request, as with the left arrow.
			CurrentPage++;
			CalculateChildLayout();
			m_IRealApplication.OnInvalidate();
		}

		private void OkButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// OK does not close the dialog itself; it raises the inherited OnBackEvent and leaves
			// the reaction to its subscribers.
			OnBackEvent.Fire(this, Location, LongClick);
		}

		private void GeneralSettingsButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// Like the handlers below it, this only re-raises the click with the dialog as sender.
			// It does not change the page or rerun the layout.
			OnGeneralSettingsClickedEvent.Fire(this, Location, LongClick);
		}

		private void LanguageButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			OnLanguageClickedEvent.Fire(this, Location, LongClick);
		}

		private void RoutingButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			OnRoutingClickedEvent.Fire(this, Location, LongClick);
		}

		/// <summary>
		/// The misspelled handler name matches the one used in the constructor and in Dispose, so
		/// all three must change together.
		/// </summary>
		private void DispleyOptionsButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			OnDisplayOptionsClickedEvent.Fire(this, Location, LongClick);
		}

		private void VoiceOptionsButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			OnVoiceOptionsClickedEvent.Fire(this, Location, LongClick);
		}

		private void SimulationButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			OnSimulationClickedEvent.Fire(this, Location, LongClick);
		}

		private void AlarmsButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			OnAlarmsClickedEvent.Fire(this, Location, LongClick);
		}

		private void ResetButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			OnResetClickedEvent.Fire(this, Location, LongClick);
		}

		#endregion
	}
}
