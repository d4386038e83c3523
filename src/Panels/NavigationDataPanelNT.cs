/*
 * Shows a box of navigation figures (speed, time to go and remaining distance), anchored to the
 * bottom-left of the parent rectangle over a background bitmap. Initialize must supply the
 * application and navigation objects before Draw, OnTimer or the State setter run, because all of
 * them dereference those fields. CalculateChildLayout sizes the panel from the bitmap and stacks
 * nine labels into three rows. Each Draw first advances the NoGPS / NoDestination / DestinationSet
 * state machine through UpdateState, then paints the background, then fills the labels in
 * PrepareTexts. MouseClick and Draw are both skipped when the panel is hidden or disabled in the
 * application settings.
 */
using System;
using System.Drawing;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.Localization;

using LocalOpenNETCF.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.Panels
{
    public class NavigationDataPanelNT : ContentPanelNT
    {
        public const bool DEFAULT_LATITUDE_VISIBLE = false;
        public const bool DEFAULT_LONGITUDE_VISIBLE = false;
        public const bool DEFAULT_SPEED_OVER_GROUND_VISIBLE = false;
        public const bool DEFAULT_COURSE_OVER_GROUND_VISIBLE = false;
        public const bool DEFAULT_BEARING_VISIBLE = false;
        public const bool DEFAULT_RANGE_VISIBLE = true;
        public const bool DEFAULT_TIME_TO_GO_VISIBLE = true;

        private const string EMPTY_FIELD_VALUE = "---";
        /// <summary>
        /// Timeout passed to m_GPSTimer (30 * 1000 = 30000). When it expires in either destination
        /// state, the panel drops back to NoGPS.
        /// </summary>
        private const int MAXIMAL_TIME_WITHOUT_GPS = 30 * 1000;

        private const int OFFSET_FROM_BORDER_X = 10;
        private const int OFFSET_BETWEEN_ITEMS_X = 6;
        private const int OFFSET_BETWEEN_ITEMS_Y = 2;
        private const int OFFSET_BETWEEN_BOXES_Y = 5;
        /// <summary>
        /// Not const because CalculateChildLayout overwrites it with the layout's top-offset size.
        /// The 8 only holds until the first layout pass.
        /// </summary>
        private int OFFSET_FROM_BORDER_Y = 8;

        private IRealApplicationNT m_IRealApplication = null;
        private NavigationNT m_Navigation = null;
        /// <summary>
        /// Starts in NoGPS, so UpdateState shows nothing route-related until the first GPS fix
        /// arrives.
        /// </summary>
        private NavigationDataPanelStateNT m_State = NavigationDataPanelStateNT.NoGPS;
        private TimerNT m_GPSTimer = null;

        private LabelNT m_SpeedNameLabel = null;
        private LabelNT m_SpeedValueLabel = null;
        private LabelNT m_SpeedUnitLabel = null;

        private LabelNT m_RangeNameLabel = null;
        private LabelNT m_RangeValueLabel = null;
        private LabelNT m_RangeUnitLabel = null;

        private LabelNT m_TimeToGoNameLabel = null;
        private LabelNT m_TimeToGoValueLabel = null;
        private LabelNT m_TimeToGoUnitLabel = null;

        private amBitmap m_BackgroundBitmap = null;

        /// <summary>
        /// Assigned as TextPosition to all three value labels in the constructor.
        /// CalculateChildLayout sets its OffsetBottom from the layout sizes.
        /// </summary>
        private TextPositionNT m_ValueTextPosition = new TextPositionNT(TextAlignmentNT.Center,
                                                                        TextVerticalAlignmentNT.Down, 0, 0, 0, 1);

        /// <summary>
        /// Unit counterpart of m_ValueTextPosition, given its own bottom offset in
        /// CalculateChildLayout.
        /// </summary>
        private TextPositionNT m_UnitTextPosition = new TextPositionNT(TextAlignmentNT.Center,
                                                                       TextVerticalAlignmentNT.Down, 0, 0, 0, 2);

        /// <summary>
        /// Every label starts with the whole constructor rectangle and empty text. Real positions,
        /// texts and colours are set in CalculateChildLayout, so that must run before anything is
        /// drawn.
        /// </summary>
        public NavigationDataPanelNT(Rectangle Rectangle) : base(false, Rectangle, PanelBaseBackgroundModeNT.CompletelyTransparent)
        {
            m_GPSTimer = new TimerNT(MAXIMAL_TIME_WITHOUT_GPS);
            m_BackgroundBitmap = new amBitmap(ImageResourceNT.IDR_PNG_DAT_BOX);
            
            m_SpeedNameLabel = new LabelNT(Rectangle, FontNT.DBTitleFont, String.Empty);
            m_SpeedNameLabel.TextPosition = TextPositionNT.StandardCenter;
            
            m_SpeedValueLabel = new LabelNT(Rectangle, FontNT.SubtitleFont, String.Empty);
            m_SpeedValueLabel.TextPosition = m_ValueTextPosition;

            m_SpeedUnitLabel = new LabelNT(Rectangle, FontNT.GPSInfoFont, String.Empty);
            m_SpeedUnitLabel.TextPosition = m_UnitTextPosition;

            m_RangeNameLabel = new LabelNT(Rectangle, FontNT.DBTitleFont, String.Empty);
            m_RangeNameLabel.TextPosition = TextPositionNT.StandardCenter;

            m_RangeValueLabel = new LabelNT(Rectangle, FontNT.SubtitleFont, String.Empty);
            m_RangeValueLabel.TextPosition = m_ValueTextPosition;

            m_RangeUnitLabel = new LabelNT(Rectangle, FontNT.GPSInfoFont, String.Empty);
            m_RangeUnitLabel.TextPosition = m_UnitTextPosition;

            m_TimeToGoNameLabel = new LabelNT(Rectangle, FontNT.DBTitleFont, String.Empty);
            m_TimeToGoNameLabel.TextPosition = TextPositionNT.StandardCenter;

            m_TimeToGoValueLabel = new LabelNT(Rectangle, FontNT.SubtitleFont, String.Empty);
            m_TimeToGoValueLabel.TextPosition = m_ValueTextPosition;

            m_TimeToGoUnitLabel = new LabelNT(Rectangle, FontNT.GPSInfoFont, String.Empty);
            m_TimeToGoUnitLabel.TextPosition = m_UnitTextPosition;
        }

        /// <summary>
        /// Stores the collaborators used by the State setter (OnInvalidate) and by
        /// UpdateState/PrepareTexts (GPS fix, speed and routing data).
        /// </summary>
        public void Initialize(IRealApplicationNT IRealApplication, NavigationNT Navigation)
        {
            m_IRealApplication = IRealApplication;
            m_Navigation = Navigation;
        }

        /// <summary>
        /// Each owned label and the background bitmap is disposed and nulled, and the null checks
        /// keep a second Dispose call from touching them again. The base class is disposed last.
        /// </summary>
        public override void Dispose()
        {
            if (m_SpeedNameLabel != null)
            {
                m_SpeedNameLabel.Dispose(); 
                m_SpeedNameLabel = null;
            }

            if (m_SpeedValueLabel != null)
            { 
                m_SpeedValueLabel.Dispose();
                m_SpeedValueLabel = null;
            }

            if (m_SpeedUnitLabel != null)
            { 
                m_SpeedUnitLabel.Dispose();
                m_SpeedUnitLabel = null;
            }

            if (m_RangeNameLabel != null)
            { 
                m_RangeNameLabel.Dispose();
                m_RangeNameLabel = null;
            }

            if (m_RangeValueLabel != null)
            { 
                m_RangeValueLabel.Dispose();
                m_RangeValueLabel = null;
            }

            if (m_RangeUnitLabel != null)
            { 
                m_RangeUnitLabel.Dispose();
                m_RangeUnitLabel = null;
            }

            if (m_TimeToGoNameLabel != null)
            { 
                m_TimeToGoNameLabel.Dispose();
                m_TimeToGoNameLabel = null;
            }

            if (m_TimeToGoValueLabel != null)
            { 
                m_TimeToGoValueLabel.Dispose();
                m_TimeToGoValueLabel = null;
            }

            if (m_TimeToGoUnitLabel != null)
            { 
                m_TimeToGoUnitLabel.Dispose();
                m_TimeToGoUnitLabel = null;
            }

            if (m_BackgroundBitmap != null)
            {
                m_BackgroundBitmap.Dispose();
                m_BackgroundBitmap = null;
            }

            base.Dispose();
        }

        /// <summary>
        /// The setter requests a redraw through OnInvalidate only when the value actually changes.
        /// Repeated assignments of the same state from UpdateState therefore cost nothing.
        /// </summary>
        public NavigationDataPanelStateNT State
        {
            set 
            {
                if (m_State != value) m_IRealApplication.OnInvalidate();
                m_State = value;
            }
            get { return m_State; }
        }

        /// <summary>
        /// Rebuilds the layout from scratch: it resets visibility, positions the panel and stacks
        /// the rows top-down. It reads ParentRectangle and the bitmap size, so it depends on both
        /// being available.
        /// </summary>
        public override void CalculateChildLayout()
        {
            m_SpeedNameLabel.Visible = true;
            m_SpeedValueLabel.Visible = true;
            m_SpeedUnitLabel.Visible = true;

            m_RangeNameLabel.Visible = true;
            m_RangeValueLabel.Visible = true;
            m_RangeUnitLabel.Visible = true;

            m_TimeToGoNameLabel.Visible = true;
            m_TimeToGoValueLabel.Visible = true;
            // The time-to-go row has no unit text, so its unit label stays hidden.
            m_TimeToGoUnitLabel.Visible = false;

            // The panel takes the bitmap's size and sits at the parent's left edge, with its top
            // at parent bottom minus bitmap height plus one. For example, a parent Bottom of 320
            // and a bitmap height of 100 give Y = 221 and a panel Bottom of 321.
            this.Rectangle = new Rectangle(ParentRectangle.X, ParentRectangle.Bottom - m_BackgroundBitmap.Height + 1, m_BackgroundBitmap.Width, m_BackgroundBitmap.Height);
            m_ValueTextPosition.OffsetBottom = LayoutNT.GetSize(LayoutSizesNT.NAVIGATION_DATA_VALUE_BOTTOM_OFFSET_SIZE);
            m_UnitTextPosition.OffsetBottom = LayoutNT.GetSize(LayoutSizesNT.NAVIGATION_DATA_UNIT_BOTTOM_OFFSET_SIZE);
            OFFSET_FROM_BORDER_Y = LayoutNT.GetSize(LayoutSizesNT.NAVIGATION_DATA_TOP_OFFSET_SIZE);

            // Rows are laid out at X = 0. PrepareTexts later recomputes X for the value and unit
            // labels on every draw.
            int RealItemX = 0;
            int RealItemY = this.Rectangle.Y + OFFSET_FROM_BORDER_Y;

            m_SpeedNameLabel.Text = LocalizerNT.Localize("NAVIGATION_PANEL_SPEED");
            // Rows stack in the order speed, time to go, distance. Each name label is followed by
            // a 2-pixel gap, and each value row by a 5-pixel gap.
            m_SpeedNameLabel.Rectangle = new Rectangle(RealItemX, RealItemY, this.Rectangle.Width, m_SpeedNameLabel.MinimalHeight);
            RealItemY += m_SpeedNameLabel.MinimalHeight + 2;

            m_SpeedValueLabel.Text = String.Empty;
            m_SpeedValueLabel.Rectangle = new Rectangle(RealItemX, RealItemY, this.Rectangle.Width, m_SpeedValueLabel.MinimalHeight);
            m_SpeedUnitLabel.Text = String.Empty;
            // The unit label shares the value label's row and height. Only its X and width differ,
            // and PrepareTexts sets those.
            m_SpeedUnitLabel.Rectangle = new Rectangle(RealItemX, RealItemY, this.Rectangle.Width, m_SpeedValueLabel.Rectangle.Height);
            RealItemY += m_SpeedValueLabel.MinimalHeight + 5;

            // TimeToGo
            m_TimeToGoNameLabel.Text = LocalizerNT.Localize("NAVIGATION_PANEL_FINAL_TTG");
            m_TimeToGoNameLabel.Rectangle = new Rectangle(RealItemX, RealItemY, this.Rectangle.Width, m_TimeToGoNameLabel.MinimalHeight);
            RealItemY += m_TimeToGoNameLabel.MinimalHeight + 2;

            m_TimeToGoValueLabel.Text = String.Empty;
            m_TimeToGoValueLabel.Rectangle = new Rectangle(RealItemX, RealItemY, this.Rectangle.Width, m_TimeToGoValueLabel.MinimalHeight);
            RealItemY += m_TimeToGoValueLabel.MinimalHeight + 5;

            // Distance
            m_RangeNameLabel.Text = LocalizerNT.Localize("NAVIGATION_PANEL_FINAL_DISTANCE");
            m_RangeNameLabel.Rectangle = new Rectangle(RealItemX, RealItemY, this.Rectangle.Width, m_RangeNameLabel.MinimalHeight);
            RealItemY += m_RangeNameLabel.MinimalHeight + 2;

            m_RangeValueLabel.Text = String.Empty;
            m_RangeValueLabel.Rectangle = new Rectangle(RealItemX, RealItemY, this.Rectangle.Width, m_RangeValueLabel.MinimalHeight);
            m_RangeUnitLabel.Text = String.Empty;
            m_RangeUnitLabel.Rectangle = new Rectangle(RealItemX, RealItemY, this.Rectangle.Width, m_RangeValueLabel.Rectangle.Height);

            RealItemY += m_RangeValueLabel.MinimalHeight + 5;


            m_SpeedNameLabel.ForegroundColor = ColorNT.MapPanelsTextColor;
            m_SpeedValueLabel.ForegroundColor = ColorNT.MapPanelsTextColor;
            m_SpeedUnitLabel.ForegroundColor = ColorNT.MapPanelsTextColor;
            m_RangeNameLabel.ForegroundColor = ColorNT.MapPanelsTextColor;
            m_RangeValueLabel.ForegroundColor = ColorNT.MapPanelsTextColor;
            m_RangeUnitLabel.ForegroundColor = ColorNT.MapPanelsTextColor;
            m_TimeToGoNameLabel.ForegroundColor = ColorNT.MapPanelsTextColor;
            m_TimeToGoValueLabel.ForegroundColor = ColorNT.MapPanelsTextColor;
            m_TimeToGoUnitLabel.ForegroundColor = ColorNT.MapPanelsTextColor;

            // Runs after the child rectangles are set, so the base class sees the final layout.
            base.CalculateChildLayout();
        }

        public override void OnSettingsChanged()
        {
            // A settings change can alter the localized names and the layout sizes, so the whole
            // layout is recomputed.
            CalculateChildLayout();
        }

        public void OnTimer()
        {
            UpdateState();
        }

        /// <summary>
        /// Moves the panel between its three states from the current GPS fix and whether a stop
        /// point is assigned. Every transition into a destination state also recalculates the
        /// layout, while the fall back to NoGPS only sets State.
        /// </summary>
        private void UpdateState()
        {
            if (State == NavigationDataPanelStateNT.NoGPS)
            {
                if (m_Navigation.CurrentGPSInformation.Fix)
                {
                    // On a new fix, the state depends on the stop point: NotAssigned gives
                    // NoDestination, and any other mode gives DestinationSet.
                    State = (m_Navigation.Routing.StopPoint.Mode == Collections.TargetPointModeNT.NotAssigned) ? NavigationDataPanelStateNT.NoDestination:NavigationDataPanelStateNT.DestinationSet;
                    CalculateChildLayout();
                }
            }
            else
            if (State == NavigationDataPanelStateNT.NoDestination)
            {
                // This check runs before the GPS check below. In the same call, a newly assigned
                // destination can switch to DestinationSet and then still fall to NoGPS if the
                // timer has expired.
                if (m_Navigation.Routing.StopPoint.Mode != Collections.TargetPointModeNT.NotAssigned)
                { 
                    State = NavigationDataPanelStateNT.DestinationSet;
                    CalculateChildLayout();
                }

                // A fix stops the timer and a missing fix starts it. IsExpired can only become
                // true after calls without a fix, which drops the panel to NoGPS.
                if (m_Navigation.CurrentGPSInformation.Fix) m_GPSTimer.Stop(); else m_GPSTimer.Start();
                if (m_GPSTimer.IsExpired)
                { 
                    State = NavigationDataPanelStateNT.NoGPS;
                }
            }
            else
            if (State == NavigationDataPanelStateNT.DestinationSet)
            {
                // Mirror of the NoDestination branch: clearing the stop point returns to
                // NoDestination, and the same timer logic then decides whether to fall to NoGPS.
                if (m_Navigation.Routing.StopPoint.Mode == Collections.TargetPointModeNT.NotAssigned)
                { 
                    State = NavigationDataPanelStateNT.NoDestination;
                    CalculateChildLayout();
                }

                if (m_Navigation.CurrentGPSInformation.Fix) m_GPSTimer.Stop(); else m_GPSTimer.Start();
                if (m_GPSTimer.IsExpired)
                {
                    State = NavigationDataPanelStateNT.NoGPS;
                }
            }
        }

        /// <summary>
        /// Fills the value and unit labels for the current frame and centres each value/unit pair.
        /// It needs a Graphics only for MeasureString. Placeholders are set first, so they stay on
        /// screen without a fix, and the distance and time placeholders also stay when not on a
        /// route.
        /// </summary>
        private void PrepareTexts(GraphicsEx gGraphics)
        {
            int Position = 0;
            m_SpeedValueLabel.Text = EMPTY_FIELD_VALUE;
            m_SpeedValueLabel.X = this.Rectangle.X;
            m_SpeedValueLabel.Width = this.Rectangle.Width;
            
            m_RangeValueLabel.Text = EMPTY_FIELD_VALUE;
            m_RangeValueLabel.X = this.Rectangle.X;
            m_RangeValueLabel.Width = this.Rectangle.Width;

            m_TimeToGoValueLabel.Text = "--:--";
            m_SpeedUnitLabel.Text = String.Empty;
            m_RangeUnitLabel.Text = String.Empty;
            m_TimeToGoUnitLabel.Text = String.Empty;

            // Without a fix, speed shows "---", time to go shows "--:--", and distance shows
            // "---".
            if (!m_Navigation.CurrentGPSInformation.Fix) return;

            ApplicationSettingsNT Settings = ApplicationSettingsNT.Instance;
            UnitFormatsNT.SPEED_FORMAT SpeedFormat = Settings.UnitFormats.SpeedFormat;

            // The formatted speed is split at its first space, number before it and unit after.
            // This relies on the formatter putting a space between the two.
            string SpeedRepresentation = UnitFormatsNT.MakeSpeedPresentation(m_Navigation.CurrentGPSInformation.Speed, SpeedFormat);
            Position = SpeedRepresentation.IndexOf(" ");
            m_SpeedValueLabel.Text = SpeedRepresentation.Substring(0, Position);
            m_SpeedUnitLabel.Text = SpeedRepresentation.Substring(Position + 1);

            SizeF SpeedSize = gGraphics.MeasureString(m_SpeedValueLabel.Text, m_SpeedValueLabel.Font);
            SizeF SpeedUnitSize = gGraphics.MeasureString(m_SpeedUnitLabel.Text, m_SpeedUnitLabel.Font);
            m_SpeedValueLabel.Width = (int)SpeedSize.Width;
            m_SpeedUnitLabel.Width = (int)SpeedUnitSize.Width;
            // The pair is centred as one block with a 2-pixel gap. For example, with panel width
            // 200, value width 40 and unit width 30, the block is 72 wide, so value X = (200 - 72)
            // / 2 = 64 and unit X = 200 - 64 - 30 = 106, leaving the gap 104..106.
            int SpeedMetricsWidth = m_SpeedValueLabel.Width + m_SpeedUnitLabel.Width + 2;
            m_SpeedValueLabel.X = (this.Rectangle.Width - SpeedMetricsWidth) / 2 ;
            m_SpeedUnitLabel.X = (int)(this.Rectangle.Width - (this.Rectangle.Width - SpeedMetricsWidth) / 2 - SpeedUnitSize.Width);

            // Distance and time to go are filled only while on a route. Otherwise their
            // placeholders remain even with a fix.
            if (m_Navigation.Routing.IsOnRoute)
            {
                // RemainingDistance is scaled by 1000 before formatting. It is then split and
                // centred exactly like the speed pair.
                string DistanceRepresentation = UnitFormatsNT.MakeDistancePresentattion(m_Navigation.Routing.RemainingDistance * 1000, Settings.UnitFormats.DistanceFormat);
                Position = DistanceRepresentation.IndexOf(" ");
                m_RangeValueLabel.Text = DistanceRepresentation.Substring(0, Position);
                m_RangeUnitLabel.Text = DistanceRepresentation.Substring(Position + 1);

                SizeF DistanceSize = gGraphics.MeasureString(m_RangeValueLabel.Text, m_RangeValueLabel.Font);
                SizeF DistanceUnitSize = gGraphics.MeasureString(m_RangeUnitLabel.Text, m_RangeUnitLabel.Font);
                m_RangeValueLabel.Width = (int)DistanceSize.Width;
                m_RangeUnitLabel.Width = (int)DistanceUnitSize.Width;
                int DistanceMetricsWidth = m_RangeValueLabel.Width + m_RangeUnitLabel.Width + 2;
                m_RangeValueLabel.X = (this.Rectangle.Width - DistanceMetricsWidth) / 2;
                m_RangeUnitLabel.X = (int)(this.Rectangle.Width - (this.Rectangle.Width - DistanceMetricsWidth) / 2 - DistanceUnitSize.Width);

                m_TimeToGoValueLabel.Text = AlgorithmsNT.MakeDateTimeRepresentation(m_Navigation.Routing.RemainingTime);
            }
        }

        /// <summary>
        /// Draw order matters: the state is updated first, then the base and the background bitmap
        /// are painted, then the texts are prepared and the labels drawn on top of the background.
        /// </summary>
        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            if (Visible == false) return;
            if (ApplicationSettingsNT.Instance.NavigationDataPanelEnabled == false) return;

            // Runs on every draw, so state transitions happen at the redraw rate as well as from
            // OnTimer.
            UpdateState();

            base.Draw(SurfaceBitmap, ScreenRectangle);

            GraphicsEx gGraphics = SurfaceBitmap.CreateGraphics();
            // The background is drawn at the panel's top-left, with the bitmap's transparent
            // colour left unpainted. This Graphics is released before a new one is created for
            // text measurement.
            AlgorithmsNT.DrawImage(gGraphics, m_BackgroundBitmap.Bitmap, new Point(Rectangle.X, Rectangle.Y), m_BackgroundBitmap.TransparentColor);
            SurfaceBitmap.ReleaseGraphics(gGraphics);

            gGraphics = SurfaceBitmap.CreateGraphics();
            // Texts are prepared inside Draw, so the values always reflect the navigation data at
            // paint time rather than at layout time.
            PrepareTexts(gGraphics);
            SurfaceBitmap.ReleaseGraphics(gGraphics);
            
            m_SpeedNameLabel.Draw(SurfaceBitmap, ScreenRectangle);
            m_SpeedValueLabel.Draw(SurfaceBitmap, ScreenRectangle);
            m_SpeedUnitLabel.Draw(SurfaceBitmap, ScreenRectangle);
            m_RangeNameLabel.Draw(SurfaceBitmap, ScreenRectangle);
            m_RangeValueLabel.Draw(SurfaceBitmap, ScreenRectangle);
            m_RangeUnitLabel.Draw(SurfaceBitmap, ScreenRectangle);
            m_TimeToGoNameLabel.Draw(SurfaceBitmap, ScreenRectangle);
            m_TimeToGoValueLabel.Draw(SurfaceBitmap, ScreenRectangle);
            m_TimeToGoUnitLabel.Draw(SurfaceBitmap, ScreenRectangle);
        }

        /// <summary>
        /// Labels are tried in a fixed order, and the first one that handles the click ends the
        /// search. If none handles it, the click is still reported as handled whenever it falls
        /// inside the panel, so taps on the box don't reach whatever lies beneath.
        /// </summary>
        public override bool MouseClick(Point Location, bool LongClick)
        {
            if (Visible == false) return false;
            if (ApplicationSettingsNT.Instance.NavigationDataPanelEnabled == false) return false;

            if (m_SpeedNameLabel.MouseClick(Location, LongClick)) return true;
            if (m_SpeedValueLabel.MouseClick(Location, LongClick)) return true;
            if (m_SpeedUnitLabel.MouseClick(Location, LongClick)) return true;
            if (m_RangeNameLabel.MouseClick(Location, LongClick)) return true;
            if (m_RangeValueLabel.MouseClick(Location, LongClick)) return true;
            if (m_RangeUnitLabel.MouseClick(Location, LongClick)) return true;
            if (m_TimeToGoNameLabel.MouseClick(Location, LongClick)) return true;
            if (m_TimeToGoValueLabel.MouseClick(Location, LongClick)) return true;
            if (m_TimeToGoUnitLabel.MouseClick(Location, LongClick)) return true;
            return IntersectsWith(Location);
        }
    }
}
