/*
 * Builds a settings menu as a content dialog with a title, a fixed subtitle, two arrow buttons, a
 * map button, a system-info button and six menu buttons. Clicks on five of these buttons are
 * passed on through events. The constructor creates each child, hooks up the click handlers and
 * registers all twelve children in ChildElements. CalculateChildLayout then sets localized text
 * and positions, and OnSettingsChanged reruns it. Dispose removes the same handlers before
 * disposing each child, then calls the base class. Three menu buttons are created hidden and
 * disabled with no handler, so they only receive text and a slot.
 */
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using Rectangle = System.Drawing.Rectangle;
using Point = System.Drawing.Point;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
    /// <summary>
    /// Only ChildElements ties the children to the base dialog; these fields are kept so layout and
    /// Dispose can reach each child directly.
    /// </summary>
    public class SettingsMenuDialogNT : ContentDialogNT
    {
        /// <summary>
        /// Dispose sets each field to null after disposing it, so a second Dispose call skips that
        /// child.
        /// </summary>
        private TitleLabelNT m_TitleLabel = null;
        private SubtitleLabelNT m_SubtitleLabel = null;
        private ButtonNT m_LeftButton = null;
        private ButtonNT m_RightButton = null;
        private TextButtonNT m_MapButton = null;
        private TextButtonNT m_SystemInfoButton = null;
        private TextButtonNT m_UserPreferencesButton = null;
        private TextButtonNT m_MapSettingsButton = null;
        private TextButtonNT m_MapIconsButton = null;
        private TextButtonNT m_TimeZoneButton = null;
        private TextButtonNT m_TrafficSettingsButton = null;
        private TextButtonNT m_SetDataBoxesButton = null;

        /// <summary>
        /// Owners subscribe to these to react to the matching menu button; each is fired with this
        /// dialog as sender, not the button, plus the original click location and long-click flag.
        /// </summary>
        public ClickedEventNT OnSystemInfoClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnUserPreferencesClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnMapSettingsClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnMapIconsClickedEvent = new ClickedEventNT();

        /// <summary>
        /// The base receives false, the given rectangle, a background bitmap and the application
        /// object; the rectangle is later replaced by ParentRectangle in CalculateChildLayout.
        /// </summary>
        public SettingsMenuDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication) :
            base(false, Rectangle, PanelBackgroundBitmapsNT.PNG_GND_BG, IRealApplication)
        {
            // The title starts empty and gets its localized, upper-cased text in
            // CalculateChildLayout, so it is blank until the first layout pass.
            m_TitleLabel = new TitleLabelNT(TitleTypeNT.ScrollTitle, string.Empty);
            // Nothing in this class changes the subtitle from "1/1", which matches the arrow
            // buttons never being enabled.
            m_SubtitleLabel = new SubtitleLabelNT(SubtitleTypeNT.ScrollSubtitle, "1/1");

            m_LeftButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_ARR_BK_1, ImageResourceNT.IDR_PNG_ARR_BK_3, ImageResourceNT.IDR_PNG_ARR_BK_4);
            m_LeftButton.Visible = true;
            // No click handler is attached to either arrow, so they are shown but inert; enabling
            // them would also need a handler and a matching removal in Dispose.
            m_LeftButton.Enable = false;

            m_RightButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_ARR_NX_1, ImageResourceNT.IDR_PNG_ARR_NX_3, ImageResourceNT.IDR_PNG_ARR_NX_4);
            m_RightButton.Visible = true;
            m_RightButton.Enable = false;

            m_MapButton = new TextButtonNT(this,
                                           ImageResourceNT.IDR_PNG_MAP_1,
                                           ImageResourceNT.IDR_PNG_MAP_3,
                                           string.Empty,
                                           FontNT.BottomButtonFont,
                                           ColorNT.ButtonEnabledTextColor);
            // Each += here has a matching -= in Dispose; adding a handled button means changing
            // both places.
            m_MapButton.OnClickedEvent += new OnClickedHandlerNT(MapButton_OnClicked);
            m_MapButton.Visible = true;
            // TextPosition differs by button group: StandardMap here, StandardSettings for system
            // info and StandardMenu for the six menu buttons.
            m_MapButton.TextPosition = TextPositionNT.StandardMap;

            // Like the map button, this uses the six-argument overload with two images and
            // BottomButtonFont, while the menu buttons below pass a third image and use
            // ButtonFont.
            m_SystemInfoButton = new TextButtonNT(this,
                                           ImageResourceNT.IDR_PNG_DX_1,
                                           ImageResourceNT.IDR_PNG_DX_3,
                                           string.Empty,
                                           FontNT.BottomButtonFont,
                                           ColorNT.ButtonEnabledTextColor);
            m_SystemInfoButton.OnClickedEvent += new OnClickedHandlerNT(SystemInfoButton_OnClicked);
            m_SystemInfoButton.Visible = true;
            m_SystemInfoButton.TextPosition = TextPositionNT.StandardSettings;

            m_UserPreferencesButton = new TextButtonNT(this,
                                               ImageResourceNT.IDR_PNG_USER_1,
                                               ImageResourceNT.IDR_PNG_USER_3,
                                               ImageResourceNT.IDR_PNG_USER_4,
                                               string.Empty,
                                               FontNT.ButtonFont,
                                               ColorNT.ButtonEnabledTextColor);
            m_UserPreferencesButton.OnClickedEvent += new OnClickedHandlerNT(UserPreferencesButton_OnClicked);
            m_UserPreferencesButton.Visible = true;
            m_UserPreferencesButton.TextPosition = TextPositionNT.StandardMenu;

            m_MapSettingsButton = new TextButtonNT(this,
                                               ImageResourceNT.IDR_PNG_MAP_B_1,
                                               ImageResourceNT.IDR_PNG_MAP_B_3,
                                               ImageResourceNT.IDR_PNG_MAP_B_4,
                                               string.Empty,
                                               FontNT.ButtonFont,
                                               ColorNT.ButtonEnabledTextColor);
            m_MapSettingsButton.OnClickedEvent += new OnClickedHandlerNT(MapSettingsButton_OnClicked);
            m_MapSettingsButton.Visible = true;
            m_MapSettingsButton.TextPosition = TextPositionNT.StandardMenu;

            // The first image is passed again in the third image slot, where the other menu
            // buttons pass their own third image.
            m_MapIconsButton = new TextButtonNT(this,
                                               ImageResourceNT.IDR_PNG_WTG_POI_1,
                                               ImageResourceNT.IDR_PNG_WTG_POI_3,
                                               ImageResourceNT.IDR_PNG_WTG_POI_1,
                                               string.Empty,
                                               FontNT.ButtonFont,
                                               ColorNT.ButtonEnabledTextColor);
            m_MapIconsButton.OnClickedEvent += new OnClickedHandlerNT(MapIconsButton_OnClicked);
            m_MapIconsButton.Visible = true;
            m_MapIconsButton.TextPosition = TextPositionNT.StandardMenu;

            m_TimeZoneButton = new TextButtonNT(this,
                                               ImageResourceNT.IDR_PNG_TIMEZ_1,
                                               ImageResourceNT.IDR_PNG_TIMEZ_3,
                                               ImageResourceNT.IDR_PNG_TIMEZ_4,
                                               string.Empty,
                                               FontNT.ButtonFont,
                                               ColorNT.ButtonEnabledTextColor);
            // Hidden, disabled and without a handler; to activate it, set both flags, subscribe a
            // handler here and unsubscribe it in Dispose.
            m_TimeZoneButton.Visible = false;
            m_TimeZoneButton.Enable = false;
            m_TimeZoneButton.TextPosition = TextPositionNT.StandardMenu;

            m_TrafficSettingsButton = new TextButtonNT(this,
                                               ImageResourceNT.IDR_PNG_TMC_B_1,
                                               ImageResourceNT.IDR_PNG_TMC_B_3,
                                               ImageResourceNT.IDR_PNG_TMC_B_4,
                                               string.Empty,
                                               FontNT.ButtonFont,
                                               ColorNT.ButtonEnabledTextColor);
            // Same inactive state as the time-zone button: it still gets localized text and a
            // layout slot but cannot be seen or clicked.
            m_TrafficSettingsButton.Visible = false;
            m_TrafficSettingsButton.Enable = false;
            m_TrafficSettingsButton.TextPosition = TextPositionNT.StandardMenu;

            m_SetDataBoxesButton = new TextButtonNT(this,
                                               ImageResourceNT.IDR_PNG_DAT_B_1,
                                               ImageResourceNT.IDR_PNG_DAT_B_3,
                                               ImageResourceNT.IDR_PNG_DAT_B_4,
                                               string.Empty,
                                               FontNT.ButtonFont,
                                               ColorNT.ButtonEnabledTextColor);

            // Same inactive state as the two buttons above; it takes the sixth menu slot.
            m_SetDataBoxesButton.Visible = false;
            m_SetDataBoxesButton.Enable = false;
            m_SetDataBoxesButton.TextPosition = TextPositionNT.StandardMenu;


            // Every child must be in this array for the base dialog to handle it; buttons come
            // first and the two labels last.
            ChildElements = new IGUIElement[]
            {
                m_LeftButton,
                m_RightButton,
                m_MapButton,
                m_SystemInfoButton,
                m_UserPreferencesButton,
                m_MapSettingsButton,
                m_MapIconsButton,
                m_TimeZoneButton,
                m_TrafficSettingsButton,
                m_SetDataBoxesButton,

                m_TitleLabel,
                m_SubtitleLabel
            };
        }

        #region Dispose
        /// <summary>
        /// The null checks make Dispose safe to call again; the order is labels, arrows, then the
        /// buttons, and the base runs last.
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
                m_LeftButton.Dispose();
                m_LeftButton = null;
            }

            if (m_RightButton != null)
            {
                m_RightButton.Dispose();
                m_RightButton = null;
            }

            if (m_MapButton != null)
            {
                // Removing a newly created delegate works because C# delegates compare equal when
                // target and method match, so this detaches the one added in the constructor.
                m_MapButton.OnClickedEvent -= new OnClickedHandlerNT(MapButton_OnClicked);
                m_MapButton.Dispose();
                m_MapButton = null;
            }

            if (m_SystemInfoButton != null)
            {
                m_SystemInfoButton.OnClickedEvent -= new OnClickedHandlerNT(SystemInfoButton_OnClicked);
                m_SystemInfoButton.Dispose();
                m_SystemInfoButton = null;
            }

            if (m_UserPreferencesButton != null)
            {
                m_UserPreferencesButton.OnClickedEvent -= new OnClickedHandlerNT(UserPreferencesButton_OnClicked);
                m_UserPreferencesButton.Dispose();
                m_UserPreferencesButton = null;
            }

            if (m_MapSettingsButton != null)
            {
                m_MapSettingsButton.OnClickedEvent -= new OnClickedHandlerNT(MapSettingsButton_OnClicked);
                m_MapSettingsButton.Dispose();
                m_MapSettingsButton = null;
            }

            if (m_MapIconsButton != null)
            {
                m_MapIconsButton.OnClickedEvent -= new OnClickedHandlerNT(MapIconsButton_OnClicked);
                m_MapIconsButton.Dispose();
                m_MapIconsButton = null;
            }

            // The three inactive buttons never got a handler, so they are only disposed.
            if (m_TimeZoneButton != null)
            {
                m_TimeZoneButton.Dispose();
                m_TimeZoneButton = null;
            }

            if (m_TrafficSettingsButton != null)
            {
                m_TrafficSettingsButton.Dispose();
                m_TrafficSettingsButton = null;
            }

            if (m_SetDataBoxesButton != null)
            {
                m_SetDataBoxesButton.Dispose();
                m_SetDataBoxesButton = null;
            }

            // Called after all children are released so the base dialog tears down last.
            base.Dispose();
        }
        #endregion

        #region Layout

        /// <summary>
        /// Must run before the dialog is shown, since the title text and all button labels are
        /// empty until now; it also resizes the dialog to fill its parent.
        /// </summary>
        public override void CalculateChildLayout()
        {
            Rectangle = ParentRectangle;

            // Set the text before the title's own layout pass so that pass measures the current
            // localized string.
            m_TitleLabel.Text = LocalizerNT.Localize("MAIN_MENU_DIALOG_SETTINGS").ToUpper();
            m_TitleLabel.CalculateChildLayout();
            // The subtitle keeps its "1/1" text and is only laid out again.
            m_SubtitleLabel.CalculateChildLayout();

            // Only the title and this map label are upper-cased; parameterless ToUpper uses the
            // current culture, so casing follows the active language.
            m_MapButton.Text = LocalizerNT.Localize("SETTINGS_GENERAL_START_PAGE_MAP").ToUpper();
            m_SystemInfoButton.Text = LocalizerNT.Localize("SETTINGS_MENU_SYSTEM_INFO");
            m_UserPreferencesButton.Text = LocalizerNT.Localize("SETTINGS_USER_PREFERENCES_BUTTON_TEXT");
            m_MapSettingsButton.Text = LocalizerNT.Localize("SETTINGS_MAP_SETTINGS_TITLE");
            m_MapIconsButton.Text = LocalizerNT.Localize("SETTINGS_MAP_ICONS_TITLE");
            // The hidden buttons still get text, so making them visible needs no extra text setup.
            m_TimeZoneButton.Text = LocalizerNT.Localize("SETTINGS_TIME_ZONE_TITLE");
            m_TrafficSettingsButton.Text = LocalizerNT.Localize("SETTINGS_TRAFFIC_SETTINGS_TITLE");
            m_SetDataBoxesButton.Text = LocalizerNT.Localize("SETTINGS_SET_DATA_BOXES_TITLE");

            // Positions come from named layout slots, not computed here; the six menu buttons take
            // slots 1 to 6 in field order.
            m_LeftButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_LEFT_BUTTON_POSITION);
            m_RightButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_RIGHT_BUTTON_POSITION);
            m_MapButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MAP_BUTTON_POSITION);
            m_SystemInfoButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_SETTINGS_BUTTON_POSITION);
            m_UserPreferencesButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_1_POSITION);
            m_MapSettingsButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_2_POSITION);
            m_MapIconsButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_3_POSITION);
            m_TimeZoneButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_4_POSITION);
            m_TrafficSettingsButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_5_POSITION);
            m_SetDataBoxesButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_6_POSITION);
        }
        #endregion

        #region Event subscriber

        /// <summary>
        /// Rerunning the full layout re-reads every localized string and position, so a language or
        /// layout change shows without rebuilding the dialog.
        /// </summary>
        public override void OnSettingsChanged()
        {
            CalculateChildLayout();
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Unlike the other handlers, this fires the inherited OnCloseAllEvent rather than an event
        /// of its own.
        /// </summary>
        private void MapButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            OnCloseAllEvent.Fire(this, Location, LongClick);
        }

        private void SystemInfoButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            // The button sender is replaced by this dialog; location and long-click flag pass
            // through unchanged.
            OnSystemInfoClickedEvent.Fire(this, Location, LongClick);
        }

        private void UserPreferencesButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            // Same pass-through pattern: this dialog as sender, the click's location and
            // long-click flag unchanged.
            OnUserPreferencesClickedEvent.Fire(this, Location, LongClick);
        }

        private void MapSettingsButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            // Same pass-through pattern as the handlers above.
            OnMapSettingsClickedEvent.Fire(this, Location, LongClick);
        }

        private void MapIconsButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            // Same pass-through pattern; this is the last handled button, and the three inactive
            // buttons have no handler.
            OnMapIconsClickedEvent.Fire(this, Location, LongClick);
        }
        #endregion
    }
}
