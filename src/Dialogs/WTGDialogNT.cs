/*
 * Builds a "where to go" menu screen with a title, a page subtitle, two arrow buttons, two bottom
 * navigation buttons and four choice buttons. The constructor creates every child and registers it
 * in ChildElements. CalculateChildLayout then fills in the localized texts and fixed positions,
 * and OnSettingsChanged reruns it. Each Draw first sets the home button's enabled state from the
 * mark list and then hands off to the base dialog. Clicks on choice buttons are re-fired as public
 * events, and clicks on bottom buttons fire the inherited close events. Initialize must supply a
 * mark list before the dialog is first drawn while visible, because Draw reads it.
 */
using System.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
    using System;
    using BaseTypes;
    using Collections;
    using Localization;
    using WindowsCE;

    public class WTGDialogNT : ContentDialogNT
    {        
        //fields
        private MarkListNT m_MarkList = null;
        private TitleLabelNT m_TitleLabel = null;
        private SubtitleLabelNT m_SubtitleLabel = null;
        private ButtonNT m_LeftButton = null;
        private ButtonNT m_RightButton = null;
        private TextButtonNT m_MapButton = null;
        private TextButtonNT m_MainMenuButton = null;
        private TextButtonNT m_AddressButton = null;
        private TextButtonNT m_HomeButton = null;
        private TextButtonNT m_POIButton = null;
        private TextButtonNT m_ContactButton = null;
        /// <summary>
        /// Public events raised by the four choice-button handlers; subscribers receive this dialog
        /// as the sender rather than the button that was pressed.
        /// </summary>
        public ClickedEventNT OnAddressClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnHomeClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnPOIClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnContactClickedEvent = new ClickedEventNT();

        /// <summary>
        /// Constructor
        /// </summary>
        public WTGDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication)
            : base(false, Rectangle, ZenriTix.OBTATIX.FenteNor.BaseTypes.PanelBackgroundBitmapsNT.PNG_GND_BG, IRealApplication)
        {
            // The title starts empty and gets its text in CalculateChildLayout; the subtitle stays
            // at "1/1", since nothing here changes it.
            m_TitleLabel = new TitleLabelNT(TitleTypeNT.ScrollTitle, String.Empty);
            m_SubtitleLabel = new SubtitleLabelNT(SubtitleTypeNT.ScrollSubtitle, "1/1");

            // The arrow buttons are visible but disabled, and no click handler is attached to
            // them, so they only show as inactive.
            m_LeftButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_ARR_BK_1, ImageResourceNT.IDR_PNG_ARR_BK_3, ImageResourceNT.IDR_PNG_ARR_BK_4);
            m_LeftButton.Visible = true;
            m_LeftButton.Enable = false;


            m_RightButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_ARR_NX_1, ImageResourceNT.IDR_PNG_ARR_NX_3, ImageResourceNT.IDR_PNG_ARR_NX_4);
            m_RightButton.Visible = true;
            m_RightButton.Enable = false;

            // The bottom buttons use the bottom-button font and start with empty text, which
            // CalculateChildLayout replaces with upper-cased localized strings.
            m_MapButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_MAP_1, ImageResourceNT.IDR_PNG_MAP_3, String.Empty, FontNT.BottomButtonFont, ColorNT.ButtonEnabledTextColor);
            m_MapButton.OnClickedEvent += new OnClickedHandlerNT(MapButton_OnClicked);
            m_MapButton.Visible = true;
            m_MapButton.TextPosition = TextPositionNT.StandardMap;

            m_MainMenuButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_DX_1, ImageResourceNT.IDR_PNG_DX_3, String.Empty, FontNT.BottomButtonFont, ColorNT.ButtonEnabledTextColor);
            m_MainMenuButton.OnClickedEvent += new OnClickedHandlerNT(MainMenuButton_OnClicked);
            m_MainMenuButton.Visible = true;
            m_MainMenuButton.TextPosition = TextPositionNT.StandardSettings;

            m_AddressButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_WTG_ADD_1, ImageResourceNT.IDR_PNG_WTG_ADD_3, String.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
            m_AddressButton.OnClickedEvent += new OnClickedHandlerNT(AddressButton_OnClicked);
            m_AddressButton.Visible = true;
            m_AddressButton.Enable = true;
            m_AddressButton.TextPosition = TextPositionNT.StandardMenu;

            // Unlike the other choice buttons, the home button gets a third image resource. Its
            // Enable value set below is overwritten on every Draw by UpdateVisualAppearance.
            m_HomeButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_MM_DHM_1, ImageResourceNT.IDR_PNG_MM_DHM_3, ImageResourceNT.IDR_PNG_MM_DHM_4, String.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
            m_HomeButton.OnClickedEvent += new OnClickedHandlerNT(HomeButton_OnClicked);
            m_HomeButton.Visible = true;
            m_HomeButton.Enable = true;
            m_HomeButton.TextPosition = TextPositionNT.StandardMenu;

            m_POIButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_WTG_POI_1, ImageResourceNT.IDR_PNG_WTG_POI_3, String.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
            m_POIButton.OnClickedEvent += new OnClickedHandlerNT(POIButton_OnClicked);
            m_POIButton.Visible = true;
            m_POIButton.Enable = true;
            m_POIButton.TextPosition = TextPositionNT.StandardMenu;

            m_ContactButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_WTG_CNT_1, ImageResourceNT.IDR_PNG_WTG_CNT_3, String.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
            m_ContactButton.OnClickedEvent += new OnClickedHandlerNT(ContactButton_OnClicked);
            m_ContactButton.Visible = true;
            m_ContactButton.Enable = true;
            m_ContactButton.TextPosition = TextPositionNT.StandardMenu;

            // All ten children created above go into this array, so the base dialog works with
            // every button and label built here.
            ChildElements = new IGUIElement[]
				{
                    m_LeftButton ,
                    m_RightButton ,
                    m_MapButton ,
                    m_MainMenuButton ,
                    m_AddressButton ,
                    m_HomeButton ,
                    m_POIButton ,
                    m_ContactButton ,
                    m_TitleLabel ,
                    m_SubtitleLabel ,
				};
        }

        /// <summary>
        /// Free resources manually
        /// </summary>
        public override void Dispose()
        {
            // Each child is null-checked, disposed and then cleared, so a second Dispose call
            // skips children already released; base.Dispose runs only after all of them.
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
                // Removing a newly built delegate still detaches the handler added in the
                // constructor, because delegate removal matches on target and method, not on the
                // delegate instance.
                m_MapButton.OnClickedEvent -= new OnClickedHandlerNT(MapButton_OnClicked);
                m_MapButton.Dispose();
                m_MapButton = null;
            }

            if (m_MainMenuButton != null)
            {
                m_MainMenuButton.OnClickedEvent -= new OnClickedHandlerNT(MainMenuButton_OnClicked);
                m_MainMenuButton.Dispose();
                m_MainMenuButton = null;
            }

            if (m_AddressButton != null)
            {
                m_AddressButton.OnClickedEvent -= new OnClickedHandlerNT(AddressButton_OnClicked);
                m_AddressButton.Dispose();
                m_AddressButton = null;
            }
            if (m_HomeButton != null)
            {
                m_HomeButton.OnClickedEvent -= new OnClickedHandlerNT(HomeButton_OnClicked);
                m_HomeButton.Dispose();
                m_HomeButton = null;
            }
            if (m_POIButton != null)
            {
                m_POIButton.OnClickedEvent -= new OnClickedHandlerNT(POIButton_OnClicked);
                m_POIButton.Dispose();
                m_POIButton = null;
            }
            if (m_ContactButton != null)
            {
                m_ContactButton.OnClickedEvent -= new OnClickedHandlerNT(ContactButton_OnClicked);
                m_ContactButton.Dispose();
                m_ContactButton = null;
            }




            base.Dispose();
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public void Initialize(MarkListNT MarkList)
        {
            // Only the reference is stored. HomeMark is read again on each Draw, so a home mark
            // set or cleared later shows up at the next redraw.
            this.m_MarkList = MarkList;
        }


        public override void CalculateChildLayout()
        {
            // The dialog resizes itself to fill the whole parent rectangle each time layout is
            // recalculated.
            Rectangle = ParentRectangle;

            // texts
            m_TitleLabel.Text = LocalizerNT.Localize("WTG_DIALOG_WHERE_TO_GO").ToUpper();
            // The title text is assigned before the labels recompute their layout, so the layout
            // uses the current localized text.
            m_TitleLabel.CalculateChildLayout();
            m_SubtitleLabel.CalculateChildLayout();

            // Only the two bottom buttons are upper-cased; the four choice buttons keep the casing
            // returned by the localizer.
            m_MapButton.Text = LocalizerNT.Localize("SETTINGS_GENERAL_START_PAGE_MAP").ToUpper();
            m_MainMenuButton.Text = LocalizerNT.Localize("FIND_POI_DIALOG_MAIN_MENU").ToUpper();
            
            m_AddressButton.Text = LocalizerNT.Localize("WTG_DIALOG_ADDRESS");
            m_HomeButton.Text = LocalizerNT.Localize("WTG_DIALOG_DRIVE_ME_HOME");
            m_POIButton.Text = LocalizerNT.Localize("WTG_DIALOG_POI");
            m_ContactButton.Text = LocalizerNT.Localize("WTG_DIALOG_CONTACT");



            // Positions come from fixed layout slots. Rerunning this method after a settings
            // change refreshes both texts and positions together.
            this.m_LeftButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_LEFT_BUTTON_POSITION);
            this.m_RightButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_RIGHT_BUTTON_POSITION);
            this.m_MapButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MAP_BUTTON_POSITION);
            this.m_MainMenuButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_SETTINGS_BUTTON_POSITION);
            this.m_AddressButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.WTG_ADDRESS_POSITION);
            this.m_HomeButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.WTG_HOME_POSITION);
            this.m_POIButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.WTG_POI_POSITION);
            this.m_ContactButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.WTG_CONTACT_POSITION);
        }


        /// <summary>
        /// UpdateVisualAppearance
        /// </summary>
        void UpdateVisualAppearance()
        {
            // The home button is enabled only when the mark list holds a home mark; for example, a
            // null HomeMark disables it for this frame.
            if (m_MarkList.HomeMark != null)
            {
                m_HomeButton.Enable = true;
            }
            else
            {
                m_HomeButton.Enable = false;
            }
        }

        /// <summary>
        /// OnSettingsChanged
        /// </summary>
        public override void OnSettingsChanged()
        {
            // Settings changes, such as a new language, take effect by redoing the full text and
            // position pass rather than updating single elements.
            CalculateChildLayout();
        }

        /// <summary>
        /// Draw
        /// </summary>
        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            // A hidden dialog skips both the appearance update and the base drawing.
            if (!Visible)
            {
                return;
            }

            // The enabled state is refreshed before base.Draw so the home button is drawn with its
            // state for this frame.
            UpdateVisualAppearance();

            base.Draw(SurfaceBitmap, ScreenRectangle);
        }

        /// <summary>
        /// MapButton_OnClicked
        /// </summary>
        void MapButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            // The map button fires the inherited close-all event, while the main-menu button below
            // fires only the plain close event.
            this.OnCloseAllEvent.Fire(this, Location, LongClick);
        }

        /// <summary>
        /// MainMenuButton_OnClicked
        /// </summary>
        void MainMenuButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            // Location and LongClick are passed on unchanged, and the button sender is replaced by
            // this dialog.
            this.OnCloseEvent.Fire(this, Location, LongClick);
        }

        /// <summary>
        /// AddressButton_OnClicked
        /// </summary>
        void AddressButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            // Like the other choice handlers, this ignores Sender and forwards the click through
            // the matching public event, leaving the owner to decide what happens next.
            OnAddressClickedEvent.Fire(this, Location, LongClick);
        }


        /// <summary>
        /// HomeButton_OnClicked
        /// </summary>
        void HomeButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            // This handler fires whenever the button raises its click; the home-mark check is made
            // only in UpdateVisualAppearance.
            OnHomeClickedEvent.Fire(this, Location, LongClick);
        }


        /// <summary>
        /// POIButton_OnClicked
        /// </summary>
        void POIButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            // The point-of-interest choice is forwarded through OnPOIClickedEvent with the
            // original location and long-click flag.
            OnPOIClickedEvent.Fire(this, Location, LongClick);
        }

        /// <summary>
        /// ContactButton_OnClicked
        /// </summary>
        void ContactButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            // The contact choice is forwarded through OnContactClickedEvent in the same way as the
            // other three choice buttons.
            OnContactClickedEvent.Fire(this, Location, LongClick);
        }

	}
}
