/*
 * Shows one alarm at a time in a half-transparent pop-up: a nearby sign mark, a lost GPS fix, or
 * driving over the speed limit. The AlarmType setter is the state machine. Clearing it to
 * UnknownAlarm hides the panel. Any other value is taken only while no alarm is showing and its
 * trigger condition holds, and it then lays out and shows the panel. OnTimer is polled by the
 * owner: it closes the active alarm when its condition ends, otherwise tries to raise a mark alarm
 * and then a speed alarm, and re-arms cancelled marks once they are out of range. Initialize must
 * supply the navigation source and mark list before AlarmType is raised or OnTimer runs.
 */
using System;

using System.Drawing;

using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Localization;

namespace ZenriTix.OBTATIX.FenteNor.Panels {
    /// <summary>
    /// Which child controls are laid out, drawn and clickable depends on m_AlarmType.
    /// </summary>
    public class AlarmPanelNT : ContentDialogNT {
        private static readonly ColorNT BORDER_COLOR = new ColorNT(InterfaceColorNT.AlarmPanelBorderColor);
        private static readonly ColorNT CAPTION_COLOR = new ColorNT(InterfaceColorNT.AlarmPanelTitleBackgroundColor);
        private static readonly ColorNT BOX_COLOR = new ColorNT(InterfaceColorNT.AlarmPanelBoxColor);
        /// <summary>
        /// Set at the end of the constructor, so Instance returns the most recently constructed
        /// panel, or null before any panel exists.
        /// </summary>
        private static AlarmPanelNT m_Instance = null;

        public static AlarmPanelNT Instance { get { return m_Instance; } }

        /// <summary>
        /// Public defaults for the alarm settings; this class itself reads only the live values
        /// from ApplicationSettingsNT.
        /// </summary>
        public const bool NO_GPS_FIX_ENABLED_DEFAULT = false;

        public const bool SPEED_ALARM_ENABLED_DEFAULT = false;
        /// <summary>
        /// The speed alarm compares against ApplicationSettingsNT.SpeedAlarmLimit, not against
        /// these constants.
        /// </summary>
        public const int SPEED_ALARM_LIMIT_DEFAULT = 130;
        public const int SPEED_ALARM_LIMIT_MINIMUM = 0;
        public const int SPEED_ALARM_LIMIT_MAXIMUM = 200;

        public const bool SAFETY_CAMERAS_TRACKED_DEFAULT = true;

        private const PanelBaseBackgroundModeNT BACKGROUND_MODE = PanelBaseBackgroundModeNT.HalfTransparent;
        private const int BORDER_WIDTH = 1;

        private const string TEXT_FONT_NAME = "Arial";
        private const int TEXT_FONT_SIZE = 10;
        private const FontStyle TEXT_FONT_STYLE = FontStyle.Regular;

        // general ad hoc margins and distances
        private const int OFFSET_X = 4;
        private const int OFFSET_Y = 1;

        /// <summary>
        /// A mark alarm shows a localized line plus the mark's name, so the text box is sized for
        /// two lines; the lost-fix alarm uses the same height.
        /// </summary>
        private const int NUMBER_OF_LINES_IN_TYPE_NAME_BOX = 2;

        private const int OFFSET_Y_INSIDE_BUTTON = 1;
        /// <summary>
        /// Minimum content width; the mark and lost-fix layouts add the cancel button's width to
        /// it.
        /// </summary>
        private const int DISTANCE_BOX_WIDTH = 120;
        private const int ICON_WIDTH = 24;
        private const int ICON_HEIGHT = 24;

        // constatnts for functioning
        private const int MAXIMAL_TIME_OF_ALARM = 10000; // in milliseconds
        private const int SAFETY_CAMERA_ALARM_REFRESH_TIME = 1000;  // in milliseconds
        /// <summary>
        /// After a mark alarm is cleared, cancelled marks are rechecked each time this period
        /// elapses, and they become eligible again once out of range.
        /// </summary>
        private const int MARK_ALARM_CANCELLED_CHECK_TIME = 30000; // in milliseconds


        //UI resources
        private FontNT m_TextFont = null;

        private PanelBaseNT m_CaptionPanel = null;
        private LabelNT m_CaptionLabel = null;
        private IconKeeperNT m_IconKeeper = null;
        private MultiLineNT m_TypeNameMultiLine = null;
        private PanelBaseNT m_DistancePanel = null;
        private LabelNT m_DistanceLabel = null;

        private ButtonNT m_CancelButton = null;

        //runtime
        private TimerNT m_ExpiredTimer = null;
        private TimerNT m_SafetyCameraAlarmRefreshTimer = null;
        private TimerNT m_MarkAlarmCancelledCheckingTimer = null;

        /// <summary>
        /// UnknownAlarm means no alarm is showing; the AlarmType setter changes this field.
        /// </summary>
        private AlarmTypeNT m_AlarmType = AlarmTypeNT.UnknownAlarm;
        private NavigationNT m_Navigation = null;
        private MarkListNT m_MarkList = null;
        /// <summary>
        /// The mark that raised the current mark alarm; UpdateVisualAppearance reads its name and
        /// icon, so it must be set whenever m_AlarmType is MarkAlarm.
        /// </summary>
        private MarkPointNT m_MarkPoint = null;

        //to inform abount close command
        public event OnClickedHandlerNT OnCancelClickedEvent;

        //constructor and destructor
        public AlarmPanelNT(Rectangle Rectangle, IRealApplicationNT IRealApplication)
            : base(false, Rectangle, BACKGROUND_MODE, IRealApplication) {

            // Children are first built on the panel's own rectangle as a placeholder;
            // CalculateChildLayout gives them real positions.
            BorderWidth = BORDER_WIDTH;
            BorderColor = BORDER_COLOR;
            
            //UI
            m_TextFont = new FontNT (TEXT_FONT_NAME, 10, TEXT_FONT_STYLE);

            // The caption strip is drawn behind the caption label across the panel's full inner
            // width.
            m_CaptionPanel = new PanelBaseNT(true, Rectangle, ForegroundColor, CAPTION_COLOR, BackgroundMode);
            
            m_CaptionLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
            m_CaptionLabel.ForegroundColor = ForegroundColor;
            m_CaptionLabel.TextPosition = TextPositionNT.StandardCenter;

            m_IconKeeper = new IconKeeperNT(Rectangle);
            m_IconKeeper.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyOpaque;
            m_IconKeeper.BackgroundColor = BOX_COLOR;
            m_IconKeeper.BorderWidth = BORDER_WIDTH;
            m_IconKeeper.BorderColor = BORDER_COLOR;

            m_TypeNameMultiLine = new MultiLineNT(Rectangle, m_TextFont);

            m_DistancePanel = new PanelBaseNT(true, Rectangle, ForegroundColor, BOX_COLOR, BackgroundMode);
            m_DistancePanel.BorderWidth = BORDER_WIDTH;
            m_DistancePanel.BorderColor = BORDER_COLOR;

            m_DistanceLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
            m_DistanceLabel.TextPosition = TextPositionNT.StandardCenter;

            // The cancel button is owned by this panel at relative (0,0) and is moved to the
            // bottom-right corner by CalculateChildLayout for mark and lost-fix alarms.
            m_CancelButton = new ButtonNT(this,
                ImageResourceNT.IDR_PNG_STOP_01, ImageResourceNT.IDR_PNG_STOP_02, true, new Point(0, 0));
            m_CancelButton.OnClickedEvent += new OnClickedHandlerNT(CancelPanel_OnClicked);

            //runtime
            m_ExpiredTimer = new TimerNT(MAXIMAL_TIME_OF_ALARM);
            m_SafetyCameraAlarmRefreshTimer = new TimerNT(SAFETY_CAMERA_ALARM_REFRESH_TIME);
            m_MarkAlarmCancelledCheckingTimer = new TimerNT(MARK_ALARM_CANCELLED_CHECK_TIME);

            m_Instance = this;
        }        

        /// <summary>
        /// Converts the MarksDistance setting from small to big units, then to meters, then divides
        /// by 1000, and compares the result with the distance from the current GPS position to the
        /// mark. For example, if the conversions yield 500 meters, AlarmDistance is 0.5. Reads
        /// m_Navigation, so Initialize must have run first.
        /// </summary>
        private bool IsMarkPointNear(MarkPointNT MarkPoint) {
            double Distance = 0;
            double AlarmDistance = UnitFormatsNT.ConvertSmallUnitsIntoBigUnits(
                ApplicationSettingsNT.Instance.MarksDistance,
                ApplicationSettingsNT.Instance.UnitFormats.DistanceFormat);
            AlarmDistance = UnitFormatsNT.ConvertDistanceIntoMeters(
                AlarmDistance, ApplicationSettingsNT.Instance.UnitFormats.DistanceFormat) / 1000.0;

            NTWrapper.NT_CalculateDistance(
                m_Navigation.CurrentGPSInformation.Latitude,
                m_Navigation.CurrentGPSInformation.Longitude,
                MarkPoint.Latitude,
                MarkPoint.Longitude,
                ref Distance);

            // A distance exactly equal to AlarmDistance counts as near. A distance of exactly 0,
            // which is also Distance's starting value if the call leaves it unchanged, counts as
            // not near.
            if (Distance == 0 || Distance > AlarmDistance)
                return false;

            return true;
        }

        /// <summary>
        /// Only UnknownAlarm can replace an active alarm. Any other value is ignored unless the
        /// panel is idle, so setting a second alarm, or the same one again, while one shows changes
        /// nothing.
        /// </summary>
        public AlarmTypeNT AlarmType {
            get { return m_AlarmType; }
            set {
                // Clearing a mark alarm flags its mark as cancelled so the scan below skips it,
                // and starts the 30 s check that OnTimer uses to unflag it later. The panel is
                // then hidden and both timers are stopped.
                if (value == AlarmTypeNT.UnknownAlarm) {
                    if (m_MarkPoint != null) {
                        m_MarkAlarmCancelledCheckingTimer.Start();                                              
                        m_MarkPoint.IsCanceled = true;                        
                        m_MarkPoint = null;
                    }

                    m_AlarmType = value;
                    Visible = false;

                    m_ExpiredTimer.Stop();
                    m_SafetyCameraAlarmRefreshTimer.Stop();
                } else if (m_AlarmType == AlarmTypeNT.UnknownAlarm) {
                    switch (value) {
                        case AlarmTypeNT.MarkAlarm:
                            if (ApplicationSettingsNT.Instance.MarksTracked) {
                                MarkPointNT MarkPoint = null;
                                // The first mark in list order that has the Sign icon, is not
                                // cancelled and is near wins. The inner break leaves the loop, and
                                // the one after it leaves the switch.
                                for (int i = 0; i < m_MarkList.Count; i++) {
                                    MarkPoint = m_MarkList[i];
                                    if (MarkPoint.IconIndex != MarkPointIconNT.Sign || MarkPoint.IsCanceled)
                                        continue;
                                    if (IsMarkPointNear(MarkPoint)) {
                                        m_MarkPoint = MarkPoint;
                                        m_AlarmType = value;
                                        CalculateChildLayout();
                                        Visible = true;

                                        // Restarting here gives each new mark alarm the full 10 s
                                        // before OnTimer closes it.
                                        m_ExpiredTimer.Restart();
                                        break;
                                    }
                                }
                            }
                            break;
                        case AlarmTypeNT.LostFixAlarm:
                            // Only the setting is checked here; whether the fix is really lost is
                            // up to the caller, and OnTimer closes the alarm once the receiver
                            // reports a fix.
                            if (ApplicationSettingsNT.Instance.NoGPSFixAlarmEnabled) {
                                m_AlarmType = value;
                                CalculateChildLayout();
                                Visible = true;

                                m_ExpiredTimer.Restart();
                            };
                            break;
                        case AlarmTypeNT.SpeedAlarm:
                            // The alarm needs speed strictly above the limit. With a limit of 130,
                            // a speed of 130 raises nothing and 131 does. The expiry timer is not
                            // restarted here: OnTimer closes this alarm only when the speed drops
                            // back to the limit or the setting is turned off.
                            if (ApplicationSettingsNT.Instance.SpeedAlarmEnabled)
                                if (m_Navigation.CurrentGPSInformation.Speed > ApplicationSettingsNT.Instance.SpeedAlarmLimit) {
                                    m_AlarmType = value;
                                    CalculateChildLayout();
                                    Visible = true;
                                }                            
                            break;
                        case AlarmTypeNT.SafetyCameraAlarm:
                            break;
                    }

                }
            }
        }
            
        /// <summary>
        /// Both references are dereferenced by the AlarmType setter, IsMarkPointNear and OnTimer,
        /// so this must be called before any of them.
        /// </summary>
        public void Initialize(NavigationNT Navigation, MarkListNT MarkList) {
            m_Navigation = Navigation;
            m_MarkList = MarkList;               
        }

        //destructors
        public override void Dispose() {

            // Each owned child is disposed and its field nulled, so a repeated Dispose skips it.
            if (m_TextFont != null) {
                m_TextFont.Dispose();
                m_TextFont = null;
            }

            if (m_CaptionPanel != null) {
                m_CaptionPanel.Dispose();
                m_CaptionPanel = null;
            }
            if (m_CaptionLabel != null) {
                m_CaptionLabel.Dispose();
                m_CaptionLabel = null;
            }

            if (m_IconKeeper != null) {
                m_IconKeeper.Dispose();
                m_IconKeeper = null;
            }

            if (m_TypeNameMultiLine != null) {
                m_TypeNameMultiLine.Dispose();
                m_TypeNameMultiLine = null;
            }

            if (m_DistancePanel != null) {
                m_DistancePanel.Dispose();
                m_DistancePanel = null;
            }
            if (m_DistanceLabel != null) {
                m_DistanceLabel.Dispose();
                m_DistanceLabel = null;
            }

            if (m_CancelButton != null) {
                // The click handler is detached before the button is disposed, so the button no
                // longer holds a reference back to this panel.
                m_CancelButton.OnClickedEvent -= new OnClickedHandlerNT(CancelPanel_OnClicked);
                m_CancelButton.Dispose();
                m_CancelButton = null;
            }
            
            base.Dispose();
        }
        
        
        /// <summary>
        /// Starts from the parent's rectangle. For each visible alarm type it sizes the panel to
        /// its content, centres it horizontally in the parent and places it near the top. For
        /// UnknownAlarm the panel keeps the full parent rectangle.
        /// </summary>
        public override void CalculateChildLayout() {
            Rectangle = ParentRectangle;

            // The caption colour is read again on every layout, so a changed interface colour
            // shows after OnSettingsChanged.
            m_CaptionPanel.BackgroundColor = new ColorNT(InterfaceColorNT.AlarmPanelTitleBackgroundColor);

            int RequiredHeight;
            int RequiredWidth;
            int PanelHeight;

            int PanelX;
            int PanelY;

            // Vertical offset from the parent's top edge: 45 pixels on vertical-rectangle and
            // square screens, 1 pixel otherwise.
            int tmpSpecialDelt = 1;
            if (m_IRealApplication.ScreenType == HardwareScreenTypeNT.VERTICAL_RECTANGLE_SCREEN || m_IRealApplication.ScreenType == HardwareScreenTypeNT.SQUARE_SCREEN)
                tmpSpecialDelt = 45;
            else
                tmpSpecialDelt = 1;
                

            // Must run before the measurements below, because TextSize and CalculateMinimalHeight
            // depend on the texts it sets.
            UpdateVisualAppearance();

            m_TypeNameMultiLine.TextPosition = TextPositionNT.StandardLeft;
            switch (AlarmType) {
                case AlarmTypeNT.MarkAlarm:
                    // The content row must fit the bordered icon (24 + 2*1 = 26) and the two-line
                    // text, whichever is taller.
                    RequiredHeight = Math.Max(
                        ICON_HEIGHT + 2 * m_IconKeeper.BorderWidth,
                        m_TypeNameMultiLine.CalculateMinimalHeight(NUMBER_OF_LINES_IN_TYPE_NAME_BOX));

                    // For example, with BorderWidth 1, a caption height of 16 and RequiredHeight
                    // 30, PanelHeight is 2 + 2 + 5 + 16 + 30 = 55.
                    PanelHeight = 2 * BorderWidth + 2 * OFFSET_Y + 5 + m_CaptionLabel.MinimalHeight + RequiredHeight;

                    RequiredWidth = 0;

                    // Width is the wider of the caption text and the 120-pixel box plus the cancel
                    // button.
                    RequiredWidth = Math.Max(
                        RequiredWidth,
                        m_CaptionLabel.TextSize.Width);

                    RequiredWidth = Math.Max(
                        RequiredWidth,
                        DISTANCE_BOX_WIDTH + m_CancelButton.Width);

                    // Centring: the total width is RequiredWidth + 2*BorderWidth + 2*OFFSET_X.
                    // With a parent width of 320 and RequiredWidth 160, the total is 170 and the
                    // panel starts 75 pixels in from the parent's left edge.
                    Rectangle = new Rectangle(
                        ParentRectangle.X + (ParentRectangle.Width - RequiredWidth - 2 * BorderWidth - 2 * OFFSET_X) / 2,
                        ParentRectangle.Y + tmpSpecialDelt,
                        RequiredWidth + 2 * BorderWidth + 2 * OFFSET_X,
                        PanelHeight);

                    // The caption strip is two pixels taller than the label so the label sits
                    // inside it with a 1-pixel margin.
                    m_CaptionPanel.Rectangle = new Rectangle(
                        X + BorderWidth,
                        Y + BorderWidth,
                        Width - 2 * BorderWidth,
                        m_CaptionLabel.MinimalHeight + 2 * 1);

                    PanelX = X + OFFSET_X + BorderWidth;
                    PanelY = Y + OFFSET_Y + BorderWidth;

                    m_CaptionLabel.Rectangle = new Rectangle(
                        PanelX, PanelY,
                        RequiredWidth, m_CaptionLabel.MinimalHeight);

                    // A 3-pixel gap separates the caption from the content row.
                    PanelY += m_CaptionLabel.Height + 3;

                    // The icon box is centred vertically in the content row: with RequiredHeight
                    // 30 and a 26-pixel box, it sits 2 pixels down.
                    m_IconKeeper.Rectangle = new Rectangle(
                        PanelX,
                        PanelY + (RequiredHeight - ICON_HEIGHT - 2 * m_IconKeeper.BorderWidth) / 2,
                        ICON_WIDTH + 2 * m_IconKeeper.BorderWidth,
                        ICON_HEIGHT + 2 * m_IconKeeper.BorderWidth);

                    PanelX = PanelX + m_IconKeeper.Width + OFFSET_X;
                    // The text box starts right of the icon and leaves room on the right for the
                    // cancel button.
                    m_TypeNameMultiLine.Rectangle = new Rectangle(
                        PanelX, PanelY,
                        RequiredWidth - OFFSET_X - m_IconKeeper.Width - m_CancelButton.Width, m_TypeNameMultiLine.CalculateMinimalHeight(NUMBER_OF_LINES_IN_TYPE_NAME_BOX));

                    PanelY = PanelY + RequiredHeight + 1;

                    // RelativeLocation is measured from the panel's corner: the button sits
                    // OFFSET_X - 1 pixels from the right edge and 2 pixels from the bottom.
                    m_CancelButton.RelativeLocation = new Point(Rectangle.Width - (m_CancelButton.Width + OFFSET_X - 1),
                        Rectangle.Height - (m_CancelButton.Height + 2));
                    break;
                // The speed alarm shows a single centred line with no icon and no cancel button,
                // so its minimum width is the bare 120-pixel box.
                case AlarmTypeNT.SpeedAlarm:
                    m_TypeNameMultiLine.TextPosition = TextPositionNT.StandardCenter;

                    RequiredHeight = m_TypeNameMultiLine.CalculateMinimalHeight(1);

                    // The constant 4 here, against 5 in the other cases, makes this panel one
                    // pixel shorter for the same content height.
                    PanelHeight = 2 * BorderWidth + 2 * OFFSET_Y + 4 + m_CaptionLabel.MinimalHeight + RequiredHeight;

                    RequiredWidth =0;

                    RequiredWidth = Math.Max(
                        RequiredWidth,
                        m_CaptionLabel.TextSize.Width);

                    RequiredWidth = Math.Max(
                        RequiredWidth,
                        DISTANCE_BOX_WIDTH);

                    Rectangle = new Rectangle(
                        ParentRectangle.X + (ParentRectangle.Width - RequiredWidth - 2 * BorderWidth - 2 * OFFSET_X) / 2,
                        ParentRectangle.Y + tmpSpecialDelt,
                        RequiredWidth + 2 * BorderWidth + 2 * OFFSET_X,
                        PanelHeight);

                    m_CaptionPanel.Rectangle = new Rectangle(
                        X + BorderWidth,
                        Y + BorderWidth,
                        Width - 2 * BorderWidth,
                        m_CaptionLabel.MinimalHeight + 2 * 1);

                    PanelX = X + OFFSET_X + BorderWidth;
                    PanelY = Y + OFFSET_Y + BorderWidth;

                    m_CaptionLabel.Rectangle = new Rectangle(
                        PanelX, PanelY,
                        RequiredWidth, m_CaptionLabel.MinimalHeight);

                    PanelY = PanelY + m_CaptionLabel.Height + 3;

                    m_TypeNameMultiLine.Rectangle = new Rectangle(
                        PanelX, PanelY,
                        RequiredWidth - OFFSET_X, RequiredHeight);
                    
                    PanelY = PanelY + RequiredHeight + 1;

                    break;
                case AlarmTypeNT.LostFixAlarm:
                    // Same frame as the mark alarm, but without the icon the text box spans the
                    // full content width.
                    RequiredHeight = m_TypeNameMultiLine.CalculateMinimalHeight(NUMBER_OF_LINES_IN_TYPE_NAME_BOX);

                    PanelHeight = 2 * BorderWidth + 2 * OFFSET_Y + 5 + m_CaptionLabel.MinimalHeight + RequiredHeight;

                    RequiredWidth = 0;

                    RequiredWidth = Math.Max(
                        RequiredWidth,
                        m_CaptionLabel.TextSize.Width);

                    RequiredWidth = Math.Max(
                        RequiredWidth,
                        DISTANCE_BOX_WIDTH + m_CancelButton.Width);

                    Rectangle = new Rectangle(
                        ParentRectangle.X + (ParentRectangle.Width - RequiredWidth - 2 * BorderWidth - 2 * OFFSET_X) / 2,
                        ParentRectangle.Y + tmpSpecialDelt,
                        RequiredWidth + 2 * BorderWidth + 2 * OFFSET_X,
                        PanelHeight);

                    m_CaptionPanel.Rectangle = new Rectangle(
                        X + BorderWidth,
                        Y + BorderWidth,
                        Width - 2 * BorderWidth,
                        m_CaptionLabel.MinimalHeight + 2 * 1);

                    PanelX = X + OFFSET_X + BorderWidth;
                    PanelY = Y + OFFSET_Y + BorderWidth;

                    m_CaptionLabel.Rectangle = new Rectangle(
                        PanelX, PanelY,
                        RequiredWidth, m_CaptionLabel.MinimalHeight);

                    PanelY = PanelY + m_CaptionLabel.Height + 3;
                    
                    m_TypeNameMultiLine.Rectangle = new Rectangle(
                        PanelX, PanelY,
                        RequiredWidth - OFFSET_X, RequiredHeight);

                    PanelY = PanelY + RequiredHeight + 1;

                    // Same bottom-right placement as in the mark alarm.
                    m_CancelButton.RelativeLocation = new Point(Rectangle.Width - (m_CancelButton.Width + OFFSET_X - 1),
                        Rectangle.Height - (m_CancelButton.Height + 2));
                    break;
            }
            // Runs last so the base class sees this panel's final rectangle.
            base.CalculateChildLayout();
        }

        /// <summary>
        /// A settings change can alter texts, colours and sizes, so the whole layout is rebuilt.
        /// </summary>
        public override void OnSettingsChanged() {
            CalculateChildLayout();


        }

        /// <summary>
        /// Intended for periodic polling. An active alarm is closed when its condition ends. When
        /// idle, a mark alarm is tried first and a speed alarm only if that fails; a lost-fix alarm
        /// is never raised from here.
        /// </summary>
        public void OnTimer() {
            switch (AlarmType) {
                case AlarmTypeNT.LostFixAlarm:
                    // Closes when the setting is off, the 10 s limit has passed, or the receiver
                    // reports a fix; the break on the same line ends the case in every branch.
                    if (!ApplicationSettingsNT.Instance.NoGPSFixAlarmEnabled || m_ExpiredTimer.IsExpired || m_Navigation.GPSReceiver.Fix == true)
                        AlarmType = AlarmTypeNT.UnknownAlarm; break;
                case AlarmTypeNT.MarkAlarm:
                    // Closing through the setter also flags the mark as cancelled, so the same
                    // mark cannot raise the alarm again right away.
                    if (!ApplicationSettingsNT.Instance.MarksTracked || m_ExpiredTimer.IsExpired)
                        AlarmType = AlarmTypeNT.UnknownAlarm;
                    break;
                case AlarmTypeNT.SpeedAlarm:
                    // Speed at or below the limit ends the alarm, mirroring the strict
                    // greater-than test that raises it.
                    if (!ApplicationSettingsNT.Instance.SpeedAlarmEnabled || (m_Navigation.CurrentGPSInformation.Speed <= ApplicationSettingsNT.Instance.SpeedAlarmLimit))
                        AlarmType = AlarmTypeNT.UnknownAlarm;
                    break;
                case AlarmTypeNT.UnknownAlarm:

                    // The setter leaves the panel idle when no mark is near, which the next check
                    // reads back to fall through to the speed alarm.
                    AlarmType = AlarmTypeNT.MarkAlarm;

                    if (AlarmType == AlarmTypeNT.UnknownAlarm)
                        AlarmType = AlarmTypeNT.SpeedAlarm;                 

                    // Runs even if an alarm was just raised in this call. Cancelled marks that are
                    // no longer near are unflagged so they can alarm again. If any cancelled mark
                    // is still near, the check is re-armed for another 30 s; otherwise the timer
                    // is stopped.
                    if (m_MarkAlarmCancelledCheckingTimer.IsExpired) {
                        bool CancelledMarkExists = false;
                        MarkPointNT MarkPoint = null;

                        for (int i = 0; i < m_MarkList.Count; i++) {
                            MarkPoint = m_MarkList[i];
                            if (MarkPoint.IsCanceled) {
                                if (!IsMarkPointNear(MarkPoint)) {                                    
                                    MarkPoint.IsCanceled = false;
                                }
                                else {
                                    CancelledMarkExists = true;
                                }
                            }
                        }

                        if (CancelledMarkExists)
                            m_MarkAlarmCancelledCheckingTimer.Restart();
                        else
                            m_MarkAlarmCancelledCheckingTimer.Stop();
                    }
                    break;
            }
        }

        /// <summary>
        /// Fills the caption and body texts for the current type. The mark case dereferences
        /// m_MarkPoint, which the setter sets before calling layout. For UnknownAlarm nothing is
        /// touched and the previous texts stay.
        /// </summary>
        private void UpdateVisualAppearance() {
            switch (AlarmType) {
                case AlarmTypeNT.LostFixAlarm:
                    m_CaptionLabel.Text = LocalizerNT.Localize("SAFETY_CAMERA_PANEL_TITLE");
                    m_TypeNameMultiLine.Texts = new string[] {
                        LocalizerNT.Localize("ALARM_PANEL_FIX_LOST_ALARM_TEXT")                        
                     };
                    break;
                 case AlarmTypeNT.MarkAlarm:
                    m_CaptionLabel.Text = LocalizerNT.Localize("SAFETY_CAMERA_PANEL_TITLE");
                    m_TypeNameMultiLine.Texts = new string[] {
                        LocalizerNT.Localize("ALARM_PANEL_MARK_ALARM_TEXT"),
                        m_MarkPoint.Name
                     };
                    m_IconKeeper.Bitmap = m_MarkPoint.IconImage;
                    break;
                 case AlarmTypeNT.SpeedAlarm:
                    m_CaptionLabel.Text = LocalizerNT.Localize("SAFETY_CAMERA_PANEL_TITLE");
                    m_TypeNameMultiLine.Texts = new string[] {
                        LocalizerNT.Localize("ALARM_PANEL_SPEED_ALARM_TEXT")
                     };
                    break;
                case AlarmTypeNT.SafetyCameraAlarm:
                    break;
            }
        }        
        
        //draw
        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle) {
            if (!Visible)
                return;

            // background etc.
            base.Draw(SurfaceBitmap, ScreenRectangle);
                    
            switch (AlarmType) {
                case AlarmTypeNT.LostFixAlarm:
                    m_CaptionPanel.Draw(SurfaceBitmap, ScreenRectangle);
                    m_CaptionLabel.Draw(SurfaceBitmap, ScreenRectangle);                    
                    m_TypeNameMultiLine.Draw(SurfaceBitmap, ScreenRectangle);
                    m_CancelButton.Draw(SurfaceBitmap, ScreenRectangle);
                    break;
                case AlarmTypeNT.MarkAlarm:
                    m_CaptionPanel.Draw(SurfaceBitmap, ScreenRectangle);
                    m_CaptionLabel.Draw(SurfaceBitmap, ScreenRectangle);
                    m_IconKeeper.Draw(SurfaceBitmap, ScreenRectangle);
                    m_TypeNameMultiLine.Draw(SurfaceBitmap, ScreenRectangle);
                    m_CancelButton.Draw(SurfaceBitmap, ScreenRectangle);
                    break;
                case AlarmTypeNT.SpeedAlarm:
                    m_CaptionPanel.Draw(SurfaceBitmap, ScreenRectangle);
                    m_CaptionLabel.Draw(SurfaceBitmap, ScreenRectangle);
                    m_TypeNameMultiLine.Draw(SurfaceBitmap, ScreenRectangle);
                    break;
            }
        }

        /// <summary>
        /// Unlike Draw, the press location is forwarded to the children whatever the alarm type is.
        /// </summary>
        public override void DrawPressed (BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location) {
            if (!Visible)
                return;            

            base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

            m_CaptionPanel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            
            m_CaptionPanel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_CaptionLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_IconKeeper.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_TypeNameMultiLine.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

            m_DistancePanel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_DistanceLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

            m_CancelButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
        }
        
        //events
        public override bool MouseClick(Point Location, bool LongClick) {
            if (!Visible)
                return false;

            switch (AlarmType) {
                case AlarmTypeNT.LostFixAlarm:
                    if (m_CaptionPanel.MouseClick(Location, LongClick))
                        return true;
                    if (m_CaptionPanel.MouseClick(Location, LongClick))
                        return true;
                    if (m_CaptionLabel.MouseClick(Location, LongClick))
                        return true;
                    if (m_TypeNameMultiLine.MouseClick(Location, LongClick))
                        return true;
                    if (m_CancelButton.MouseClick(Location, LongClick)) {
                        return true;
                    }
                    break;
                case AlarmTypeNT.MarkAlarm:
                    if (m_CaptionPanel.MouseClick(Location, LongClick))
                        return true;
                    if (m_CaptionPanel.MouseClick(Location, LongClick))
                        return true;
                    if (m_CaptionLabel.MouseClick(Location, LongClick))
                        return true;
                    if (m_IconKeeper.MouseClick(Location, LongClick))
                        return true;
                    if (m_TypeNameMultiLine.MouseClick(Location, LongClick))
                        return true;
                    if (m_CancelButton.MouseClick(Location, LongClick)) {
                        return true;
                    }
                    break;
                // The speed alarm never offers the cancel button a click; it ends only through
                // OnTimer.
                case AlarmTypeNT.SpeedAlarm:
                    if (m_CaptionPanel.MouseClick(Location, LongClick))
                        return true;
                    if (m_CaptionPanel.MouseClick(Location, LongClick))
                        return true;
                    if (m_CaptionLabel.MouseClick(Location, LongClick))
                        return true;
                    if (m_TypeNameMultiLine.MouseClick(Location, LongClick))
                        return true;
                    break;
                case AlarmTypeNT.UnknownAlarm:
                default:
                    if (m_CaptionPanel.MouseClick(Location, LongClick))
                        return true;
                    if (m_CaptionPanel.MouseClick(Location, LongClick))
                        return true;
                    if (m_CaptionLabel.MouseClick(Location, LongClick))
                        return true;
                    if (m_TypeNameMultiLine.MouseClick(Location, LongClick))
                        return true;
                    if (m_CancelButton.MouseClick(Location, LongClick)) {
                        return true;
                    }
                    break;
            }

            // A click anywhere inside the visible panel is reported as handled even if no child
            // took it.
            return IntersectsWith(Location);
        }

        /// <summary>
        /// Clearing through the setter hides the panel, cancels any mark and stops the timers
        /// before listeners are told, so handlers see the panel already idle.
        /// </summary>
        private void CancelPanel_OnClicked(object Sender, Point Location, bool LongClick) {
            switch (AlarmType) {
                case AlarmTypeNT.UnknownAlarm:
                    break;
                case AlarmTypeNT.SafetyCameraAlarm:                    
                    break;
                case AlarmTypeNT.LostFixAlarm:
                    break;
                case AlarmTypeNT.SpeedAlarm:
                    break;
                case AlarmTypeNT.MarkAlarm:
                    break;
            }
            AlarmType = AlarmTypeNT.UnknownAlarm;

            // With no subscribers the event is null and nothing is raised.
            if (OnCancelClickedEvent != null)
                OnCancelClickedEvent(this, Location, LongClick);
        }               
    }
}
