/*
 * Builds the main menu screen: a fixed set of image buttons and two labels are created once,
 * handed to the base dialog as ChildElements, and each button click is turned into a public event
 * that the owning code subscribes to. Initialize must supply a MarkListNT before the first visible
 * Draw, because every Draw reads its HomeMark to enable or disable the drive-home button.
 * CalculateChildLayout fills in localized texts and positions, and on square screens it swaps two
 * menu slots and hides the display settings button. OnSettingsChanged re-runs that layout, and
 * Dispose unsubscribes each handler before releasing the controls and then the base dialog.
 */
using System;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.Localization;


namespace ZenriTix.OBTATIX.FenteNor.Dialogs {
    /// <summary>
    /// Main menu dialog whose children are wired in the constructor, laid out in
    /// CalculateChildLayout and refreshed in Draw; callers react only through the public
    /// ClickedEventNT fields.
    /// </summary>
    public class MainMenuDialogNT : ContentDialogNT {
        /// <summary>
        /// Stays null until Initialize is called; only UpdateVisualAppearance reads it, so a
        /// visible Draw before Initialize dereferences null.
        /// </summary>
        private MarkListNT m_MarkList = null;

        private TitleLabelNT m_TitleLabel = null;
        private SubtitleLabelNT m_SubtitleLabel = null;
        /// <summary>
        /// Both arrow buttons are created visible but disabled, and nothing in this class enables
        /// them, which matches the fixed "1/1" page subtitle.
        /// </summary>
        private ButtonNT m_LeftButton = null;
        private ButtonNT m_RightButton = null;
        /// <summary>
        /// The map and settings buttons use the bottom-button font and their own text positions,
        /// while the menu buttons below share ButtonFont and StandardMenu.
        /// </summary>
        private TextButtonNT m_MapButton = null;
        private TextButtonNT m_SettingsButton = null;
        private TextButtonNT m_WTGButton = null;
        private TextButtonNT m_RouteButton = null;
        private TextButtonNT m_HomeFunctionButton = null;
        private TextButtonNT m_DisplaySettingsButton = null;
        private TextButtonNT m_VolumeButton = null;
        private TextButtonNT m_MeassurementButton = null;

        /// <summary>
        /// Public events raised by the private click handlers; subscribers receive this dialog as
        /// sender, not the button that was pressed. The map button has no event here and raises the
        /// inherited OnCloseAllEvent instead.
        /// </summary>
        public ClickedEventNT OnSettingsClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnWTGClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnRouteFunctionClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnDriveMeHomeClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnDisplaySettingsClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnVolumeClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnMeasurementClickedEvent = new ClickedEventNT();

        //---------------------------------------------------------------------
        //  Constructor
        public MainMenuDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication)
            : base(false, Rectangle, PanelBackgroundBitmapsNT.PNG_MM_BG, IRealApplication) {

            //---------------------
            //  Create controls.
            m_TitleLabel = new TitleLabelNT(TitleTypeNT.ScrollTitle, string.Empty);

            // The subtitle is fixed at "1/1" and never changed in this class.
            m_SubtitleLabel = new SubtitleLabelNT(SubtitleTypeNT.ScrollSubtitle, "1/1");

            // Three image resources are passed here, while the map, settings, display settings and
            // volume buttons receive only two.
            m_LeftButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_ARR_BK_1, ImageResourceNT.IDR_PNG_ARR_BK_3, ImageResourceNT.IDR_PNG_ARR_BK_4);
            m_LeftButton.Visible = true;
            m_LeftButton.Enable = false;

            m_RightButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_ARR_NX_1, ImageResourceNT.IDR_PNG_ARR_NX_3, ImageResourceNT.IDR_PNG_ARR_NX_4);
            m_RightButton.Visible = true;
            m_RightButton.Enable = false;

            //---------------------
            //  Map button.
            m_MapButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_MAP_1, ImageResourceNT.IDR_PNG_MAP_3, string.Empty, FontNT.BottomButtonFont, ColorNT.ButtonEnabledTextColor);
            // Each handler attached in the constructor has a matching removal in Dispose; a new
            // button needs both.
            m_MapButton.OnClickedEvent += this.MapButton_OnClicked;
            m_MapButton.Visible = true;
            // Text starts empty here and is only filled in by CalculateChildLayout, so the button
            // shows no caption until the first layout pass.
            m_MapButton.TextPosition = TextPositionNT.StandardMap;

            //---------------------
            //  Settings button.
            m_SettingsButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_DX_1, ImageResourceNT.IDR_PNG_DX_3, string.Empty, FontNT.BottomButtonFont, ColorNT.ButtonEnabledTextColor);
            m_SettingsButton.OnClickedEvent += this.SettingsButton_OnClicked;
            m_SettingsButton.Visible = true;
            m_SettingsButton.TextPosition = TextPositionNT.StandardSettings;

            //---------------------
            //  WTG button.
            m_WTGButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_MM_WTG_1, ImageResourceNT.IDR_PNG_MM_WTG_3, ImageResourceNT.IDR_PNG_MM_WTG_4, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
            m_WTGButton.OnClickedEvent += this.WTGButton_OnClicked;
            m_WTGButton.Visible = true;
            m_WTGButton.TextPosition = TextPositionNT.StandardMenu;

            //---------------------
            //  Route button.
            m_RouteButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_MM_RTF_1, ImageResourceNT.IDR_PNG_MM_RTF_3, ImageResourceNT.IDR_PNG_MM_RTF_4, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
            m_RouteButton.OnClickedEvent += this.RouteButton_OnClicked;
            m_RouteButton.Visible = true;
            m_RouteButton.TextPosition = TextPositionNT.StandardMenu;

            //---------------------
            //  Drive me home button
            m_HomeFunctionButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_MM_DHM_1, ImageResourceNT.IDR_PNG_MM_DHM_3, ImageResourceNT.IDR_PNG_MM_DHM_4, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
            m_HomeFunctionButton.OnClickedEvent += this.HomeButton_OnClicked;
            m_HomeFunctionButton.Visible = true;
            m_HomeFunctionButton.TextPosition = TextPositionNT.StandardMenu;

            //---------------------
            //  Display Settings button
            m_DisplaySettingsButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_DPL_ST_1, ImageResourceNT.IDR_PNG_DPL_ST_3, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
            m_DisplaySettingsButton.OnClickedEvent += this.DisplaySettingsButton_OnClicked;
            m_DisplaySettingsButton.Visible = true;
            m_DisplaySettingsButton.TextPosition = TextPositionNT.StandardMenu;

            //---------------------
            //  Volume button
            m_VolumeButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_VOL_ST_1, ImageResourceNT.IDR_PNG_VOL_ST_3, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
            m_VolumeButton.OnClickedEvent += this.VolumeButton_OnClicked;
            m_VolumeButton.Visible = true;
            m_VolumeButton.TextPosition = TextPositionNT.StandardMenu;

            //---------------------
            //  Meassurement button
            m_MeassurementButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_MM_MSR_1, ImageResourceNT.IDR_PNG_MM_MSR_3, ImageResourceNT.IDR_PNG_MM_MSR_4, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
            m_MeassurementButton.OnClickedEvent += this.MeasurementButton_OnClicked;
            // Created hidden and disabled; CalculateChildLayout still sets its text and slot 6
            // position, but nothing in this class makes it visible or enabled.
            m_MeassurementButton.Visible = false;
            m_MeassurementButton.Enable = false;
            m_MeassurementButton.TextPosition = TextPositionNT.StandardMenu;

            //---------------------
            //  Enlist all child elements.
            ChildElements = new IGUIElement[] {
                m_LeftButton,
                m_RightButton,
                m_MapButton,
                m_SettingsButton,
                m_WTGButton,
                m_RouteButton,
                m_HomeFunctionButton,
                m_DisplaySettingsButton,
                m_VolumeButton,
                m_MeassurementButton,

                m_TitleLabel,
                m_SubtitleLabel
            };

        }

        //---------------------------------------------------------------------
        public void Initialize(MarkListNT MarkList) {
            // Stores the reference without a null check; UpdateVisualAppearance will read HomeMark
            // from it on every visible Draw.
            m_MarkList = MarkList;
        }

        //---------------------------------------------------------------------
        public override void Dispose() {

            // Each control is null-checked and then set to null, so a repeated Dispose call skips
            // controls this class has already released.
            if (m_TitleLabel != null) {
                m_TitleLabel.Dispose();
                m_TitleLabel = null;
            }

            if (m_SubtitleLabel != null) {
                m_SubtitleLabel.Dispose();
                m_SubtitleLabel = null;
            }

            if (m_LeftButton != null) {
                m_LeftButton.Dispose();
                m_LeftButton = null;
            }

            if (m_RightButton != null) {
                m_RightButton.Dispose();
                m_RightButton = null;
            }

            if (m_MapButton != null) {
                // Removing the handler before disposing means the button no longer holds a
                // delegate pointing back at this dialog.
                m_MapButton.OnClickedEvent -= this.MapButton_OnClicked;
                m_MapButton.Dispose();
                m_MapButton = null;
            }

            if (m_SettingsButton != null) {
                m_SettingsButton.OnClickedEvent -= this.SettingsButton_OnClicked;
                m_SettingsButton.Dispose();
                m_SettingsButton = null;
            }

            if (m_WTGButton != null) {
                m_WTGButton.OnClickedEvent -= this.WTGButton_OnClicked;
                m_WTGButton.Dispose();
                m_WTGButton = null;
            }

            if (m_RouteButton != null) {
                m_RouteButton.OnClickedEvent -= this.RouteButton_OnClicked;
                m_RouteButton.Dispose();
                m_RouteButton = null;
            }

            if (m_HomeFunctionButton != null) {
                m_HomeFunctionButton.OnClickedEvent -= this.HomeButton_OnClicked;
                m_HomeFunctionButton.Dispose();
                m_HomeFunctionButton = null;
            }

            if (m_DisplaySettingsButton != null) {
                m_DisplaySettingsButton.OnClickedEvent -= this.DisplaySettingsButton_OnClicked;
                m_DisplaySettingsButton.Dispose();
                m_DisplaySettingsButton = null;
            }

            if (m_VolumeButton != null) {
                m_VolumeButton.OnClickedEvent -= this.VolumeButton_OnClicked;
                m_VolumeButton.Dispose();
                m_VolumeButton = null;
            }

            if (m_MeassurementButton != null) {
                m_MeassurementButton.OnClickedEvent -= this.MeasurementButton_OnClicked;
                m_MeassurementButton.Dispose();
                m_MeassurementButton = null;
            }

            // The base dialog is released last, after all the children owned by this class.
            base.Dispose();
        }

        //---------------------------------------------------------------------
        public override void CalculateChildLayout() {
            // The dialog is resized to fill its parent on each layout pass.
            Rectangle = ParentRectangle;

            // Texts are re-read from the localizer on every pass, so a language change shows up
            // after OnSettingsChanged. Only the title, map and settings captions are upper-cased;
            // the menu captions keep the localizer's casing.
            m_TitleLabel.Text = LocalizerNT.Localize("MAIN_MENU_DIALOG_TITLE").ToUpper();
            m_TitleLabel.CalculateChildLayout();
            // The subtitle keeps its "1/1" text and is only laid out again.
            m_SubtitleLabel.CalculateChildLayout();

            m_MapButton.Text = LocalizerNT.Localize("SETTINGS_GENERAL_START_PAGE_MAP").ToUpper();
            m_SettingsButton.Text = LocalizerNT.Localize("MAIN_MENU_DIALOG_SETTINGS").ToUpper();
            m_WTGButton.Text = LocalizerNT.Localize("MAIN_MENU_DIALOG_WHERE_TO_GO");
            m_RouteButton.Text = LocalizerNT.Localize("MAIN_MENU_DIALOG_ROUTE_FUNCTION");
            m_HomeFunctionButton.Text = LocalizerNT.Localize("MAIN_MENU_DIALOG_DRIVE_ME_HOME");
            m_DisplaySettingsButton.Text = LocalizerNT.Localize("MAIN_MENU_DIALOG_DISPLAY_SETTINGS");
            m_VolumeButton.Text = LocalizerNT.Localize("MAIN_MENU_DIALOG_VOLUME");
            m_MeassurementButton.Text = LocalizerNT.Localize("MAIN_MENU_DIALOG_MEASURE");

            // Positions come from the shared LayoutNT table and are set relative to this dialog.
            m_LeftButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_LEFT_BUTTON_POSITION);
            m_RightButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_RIGHT_BUTTON_POSITION);

            m_MapButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MAP_BUTTON_POSITION);
            m_SettingsButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_SETTINGS_BUTTON_POSITION);
            // The menu buttons occupy numbered slots 1 to 6 in a fixed order, apart from the
            // screen-dependent swap below.
            m_WTGButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_1_POSITION);
            m_RouteButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_2_POSITION);
            m_HomeFunctionButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_3_POSITION);
            // On a square screen volume takes slot 4 and display settings slot 5; on any other
            // screen the two are reversed. Since display settings is hidden on square screens,
            // volume moves up to slot 4 and leaves no gap after the drive-home button.
            if (m_IRealApplication.ScreenType == HardwareScreenTypeNT.SQUARE_SCREEN) {
                m_VolumeButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_4_POSITION);
                m_DisplaySettingsButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_5_POSITION);
            } else {
                m_DisplaySettingsButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_4_POSITION);
                m_VolumeButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_5_POSITION);
            }
            m_MeassurementButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_6_POSITION);
            // Visibility is recomputed on every layout pass, so a changed ScreenType takes effect
            // without rebuilding the dialog.
            if (m_IRealApplication.ScreenType == HardwareScreenTypeNT.SQUARE_SCREEN) {
                m_DisplaySettingsButton.Visible = false;
            } else {
                m_DisplaySettingsButton.Visible = true;
            }

            // The base layout runs after the child texts and positions are set, so it sees this
            // pass's final values.
            base.CalculateChildLayout();
        }

        //---------------------------------------------------------------------
        private void UpdateVisualAppearance() {
            // The drive-home button is usable only while the mark list holds a home mark; for
            // example, once HomeMark becomes null the next Draw disables the button.
            if (m_MarkList.HomeMark != null) {
                m_HomeFunctionButton.Enable = true;
            } else {
                m_HomeFunctionButton.Enable = false;
            }
        }

        //---------------------------------------------------------------------
        public override void OnSettingsChanged() {
            // A settings change re-runs the full layout, so texts, positions and square-screen
            // visibility all follow the new settings.
            CalculateChildLayout();
        }

        //---------------------------------------------------------------------
        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle) {
            // A hidden dialog returns before UpdateVisualAppearance, so the mark list is not read
            // while the menu is not shown.
            if (!Visible) return;

            // Enable state is refreshed on every visible frame rather than only when the home mark
            // changes.
            UpdateVisualAppearance();

            base.Draw(SurfaceBitmap, ScreenRectangle);
        }

        //---------------------------------------------------------------------
        private void MapButton_OnClicked(object Sender, Point Location, bool LongClick) {
            // Pressing the map button fires the inherited close-all event instead of an event of
            // its own, passing on the click location and long-click flag.
            OnCloseAllEvent.Fire(this, Location, LongClick);
        }

        private void SettingsButton_OnClicked(object Sender, Point Location, bool LongClick) {
            // Each handler swaps the button sender for this dialog and passes Location and
            // LongClick through unchanged.
            OnSettingsClickedEvent.Fire(this, Location, LongClick);
        }

        private void WTGButton_OnClicked(object Sender, Point Location, bool LongClick) {
            OnWTGClickedEvent.Fire(this, Location, LongClick);
        }

        private void RouteButton_OnClicked(object Sender, Point Location, bool LongClick) {
            OnRouteFunctionClickedEvent.Fire(this, Location, LongClick);
        }

        private void HomeButton_OnClicked(object Sender, Point Location, bool LongClick) {
            // Fired only when the button is enabled, assuming the button suppresses clicks while
            // disabled, which depends on a home mark at the last Draw.
            OnDriveMeHomeClickedEvent.Fire(this, Location, LongClick);
        }


        private void DisplaySettingsButton_OnClicked(object Sender, Point Location, bool LongClick) {
            OnDisplaySettingsClickedEvent.Fire(this, Location, LongClick);
        }

        private void VolumeButton_OnClicked(object Sender, Point Location, bool LongClick) {
            OnVolumeClickedEvent.Fire(this, Location, LongClick);
        }

        private void MeasurementButton_OnClicked(object Sender, Point Location, bool LongClick) {
            // Can only be raised once something outside this class makes the measurement button
            // visible and enabled.
            OnMeasurementClickedEvent.Fire(this, Location, LongClick);
        }

    }
}
