using System;
using System.Drawing;
using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.Panels
{
    /// <summary>
    /// Command bar along the bottom of the map, ConstantsNT.COMMAND_BAR_HEIGHT high. It shows the
    /// next turn and road (or the current road), the GPS status and the power status, and holds
    /// the main menu button. The areas come from the INDICATION_PANEL_* layout entries, clipped
    /// to the bar; the power status sits above the GPS status in its column.
    /// </summary>
    public class IndicationsPanelNT : ContentPanelNT
    {
        private const string INDICATION_PANEL_TEXT_FONT_NAME = "Arial";
        private const int INDICATION_PANEL_TEXT_FONT_SIZE = 9;
        private const FontStyle INDICATION_PANEL_TEXT_FONT_STYLE = FontStyle.Bold;

        /// <summary>
        /// Battery percentages at or below these values count as low and critically low.
        /// </summary>
        private const int POWER_STATUS_LOW_PERCENT = 30;
        private const int POWER_STATUS_CRITICALLY_LOW_PERCENT = 10;

        public event OnClickedHandlerNT OnMainMenuClickedEvent;
        public event OnClickedHandlerNT OnGPSStatusClickedEvent;

        private IRealApplicationNT m_IRealApplication = null;
        private NavigationNT m_Navigation = null;

        private FontNT m_TextFont = null;

        private IndicationsPanelModeNT m_Mode = IndicationsPanelModeNT.NO_FIX;
        private IndicationsPanelStateNT m_State = IndicationsPanelStateNT.Normal;
        private PowerStatusNT m_PowerStatus = PowerStatusNT.NOT_INITIALIZED;
        private int m_BatteryLifePercent = 0;

        private Rectangle m_MainMenuRectangle = Rectangle.Empty;
        private Rectangle m_GPSStatusRectangle = Rectangle.Empty;
        private Rectangle m_NextTurnDistanceRectangle = Rectangle.Empty;
        private Rectangle m_NextRoadNameRectangle = Rectangle.Empty;
        private Rectangle m_PowerStatusRectangle = Rectangle.Empty;

        public IndicationsPanelNT(Rectangle Rectangle)
            : base(true, Rectangle, ColorNT.MapPanelsTextColor, new ColorNT(InterfaceColorNT.MarkPointNameShadowColor), PanelBaseBackgroundModeNT.CompletelyOpaque)
        {
            m_TextFont = new FontNT(INDICATION_PANEL_TEXT_FONT_NAME, INDICATION_PANEL_TEXT_FONT_SIZE, INDICATION_PANEL_TEXT_FONT_STYLE);
        }

        /// <summary>
        /// Must be called before OnTimer or Draw, which read the navigation data.
        /// </summary>
        public void Initialize(IRealApplicationNT IRealApplication, NavigationNT Navigation)
        {
            m_IRealApplication = IRealApplication;
            m_Navigation = Navigation;
        }

        public override void Dispose()
        {
            if (m_TextFont != null)
            {
                m_TextFont.Dispose();
                m_TextFont = null;
            }
            base.Dispose();
        }

        /// <summary>
        /// Normal, or Measurement while the map is in measurement mode.
        /// </summary>
        public IndicationsPanelStateNT State
        {
            set
            {
                m_State = value;
                m_IRealApplication.OnInvalidate();
            }
        }

        /// <summary>
        /// The bar takes the bottom of the parent (screen) rectangle. Each area keeps the layout
        /// entry's horizontal place and is clipped to the bar.
        /// </summary>
        public override void CalculateChildLayout()
        {
            Rectangle = new Rectangle(ParentRectangle.X, ParentRectangle.Bottom - ConstantsNT.COMMAND_BAR_HEIGHT,
                                      ParentRectangle.Width, ConstantsNT.COMMAND_BAR_HEIGHT);

            Point MainMenuPosition = LayoutNT.GetPosition(LayoutPositionsNT.INDICATION_PANEL_MAIN_MENU_POSITION);
            Point GPSStatusPosition = LayoutNT.GetPosition(LayoutPositionsNT.INDICATION_PANEL_GPS_STATUS_POSITION);

            m_MainMenuRectangle = new Rectangle(ParentRectangle.X + MainMenuPosition.X, Rectangle.Y,
                                                Rectangle.Right - (ParentRectangle.X + MainMenuPosition.X), Rectangle.Height);
            // The GPS status takes its layout row at the bottom of its column, the power status
            // the rest of the column above it.
            int GPSStatusTop = Math.Max(Rectangle.Y, ParentRectangle.Y + GPSStatusPosition.Y);
            m_GPSStatusRectangle = new Rectangle(ParentRectangle.X + GPSStatusPosition.X, GPSStatusTop,
                                                 MainMenuPosition.X - GPSStatusPosition.X, Rectangle.Bottom - GPSStatusTop);

            m_NextTurnDistanceRectangle = ClipToBar(LayoutNT.GetRectangle(LayoutRectanglesNT.INDICATION_PANEL_NEXT_TURN_DIST_RECTANGLE));
            m_NextRoadNameRectangle = ClipToBar(LayoutNT.GetRectangle(LayoutRectanglesNT.INDICATION_PANEL_NEXT_ROAD_NAME_RECTANGLE));
            m_PowerStatusRectangle = new Rectangle(m_GPSStatusRectangle.X, Rectangle.Y, m_GPSStatusRectangle.Width, GPSStatusTop - Rectangle.Y);

            // The road name must not run under the GPS status and the menu button.
            if (m_NextRoadNameRectangle.Right > m_GPSStatusRectangle.Left && m_NextRoadNameRectangle != Rectangle.Empty)
            {
                m_NextRoadNameRectangle.Width = Math.Max(0, m_GPSStatusRectangle.Left - m_NextRoadNameRectangle.Left);
            }
        }

        /// <summary>
        /// The layout entry's horizontal extent over the full height of the bar. An empty entry
        /// stays empty.
        /// </summary>
        private Rectangle ClipToBar(Rectangle LayoutRectangle)
        {
            if (LayoutRectangle == Rectangle.Empty)
            {
                return Rectangle.Empty;
            }
            Rectangle Result = new Rectangle(ParentRectangle.X + LayoutRectangle.X, Rectangle.Y, LayoutRectangle.Width, Rectangle.Height);
            Result.Intersect(Rectangle);
            return Result;
        }

        /// <summary>
        /// Works out the mode from the GPS fix, the route and the alarm panel, and reads the
        /// power status. Repaints only when something shown has changed.
        /// </summary>
        public void OnTimer()
        {
            bool IsAlarm = (AlarmPanelNT.Instance != null && AlarmPanelNT.Instance.Visible);

            IndicationsPanelModeNT NewMode;
            if (!m_Navigation.CurrentGPSInformation.Fix)
            {
                NewMode = IndicationsPanelModeNT.NO_FIX;
            }
            else if (m_Navigation.Routing.IsCalculated)
            {
                NewMode = IsAlarm ? IndicationsPanelModeNT.ROUTE_AND_ALARM : IndicationsPanelModeNT.ROUTE;
            }
            else
            {
                NewMode = IsAlarm ? IndicationsPanelModeNT.NO_ROUTE_AND_ALARM : IndicationsPanelModeNT.NO_ROUTE;
            }

            NTWrapper.PowerSourceNT PowerSource = NTWrapper.PowerSourceNT.AC_LINE_ON;
            int BatteryLifePercent = 0;
            NTWrapper.NT_GetSystemPowerStatus(ref PowerSource, ref BatteryLifePercent);

            PowerStatusNT NewPowerStatus;
            if (PowerSource == NTWrapper.PowerSourceNT.AC_LINE_ON)
            {
                NewPowerStatus = PowerStatusNT.CHARGING;
            }
            else if (BatteryLifePercent <= POWER_STATUS_CRITICALLY_LOW_PERCENT)
            {
                NewPowerStatus = PowerStatusNT.CRITICALLY_LOW;
            }
            else if (BatteryLifePercent <= POWER_STATUS_LOW_PERCENT)
            {
                NewPowerStatus = PowerStatusNT.LOW;
            }
            else
            {
                NewPowerStatus = PowerStatusNT.HIGH;
            }

            // The route texts change while driving, so a bar with a route is repainted each tick.
            if (NewMode != m_Mode || NewPowerStatus != m_PowerStatus || BatteryLifePercent != m_BatteryLifePercent ||
                NewMode == IndicationsPanelModeNT.ROUTE || NewMode == IndicationsPanelModeNT.ROUTE_AND_ALARM)
            {
                m_Mode = NewMode;
                m_PowerStatus = NewPowerStatus;
                m_BatteryLifePercent = BatteryLifePercent;
                m_IRealApplication.OnInvalidate();
            }
        }

        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            if (!Visible)
            {
                return;
            }

            base.Draw(SurfaceBitmap, ScreenRectangle);

            GraphicsEx g = SurfaceBitmap.CreateGraphics();

            // Left part: the next turn and road while a route runs, otherwise the current road.
            if (m_State == IndicationsPanelStateNT.Normal)
            {
                if (m_Mode == IndicationsPanelModeNT.ROUTE || m_Mode == IndicationsPanelModeNT.ROUTE_AND_ALARM)
                {
                    if (m_NextTurnDistanceRectangle != Rectangle.Empty)
                    {
                        // NextExitDistance is in metres, as the formatter takes it.
                        string DistanceText = UnitFormatsNT.MakeDistancePresentattion(m_Navigation.Routing.NextExitDistance,
                                                                                    ApplicationSettingsNT.Instance.UnitFormats.DistanceFormat);
                        AlgorithmsNT.DrawTextIntoRectangle(g, m_TextFont, DistanceText, m_NextTurnDistanceRectangle,
                                                           ColorNT.MapPanelsTextColor, TextPositionNT.StandardCenter);
                    }
                    if (m_NextRoadNameRectangle != Rectangle.Empty)
                    {
                        AlgorithmsNT.DrawTextIntoRectangle(g, m_TextFont, m_Navigation.Routing.NextExitRoadName, m_NextRoadNameRectangle,
                                                           ColorNT.MapPanelsTextColor, TextPositionNT.StandardLeft);
                    }
                }
                else if (m_Mode == IndicationsPanelModeNT.NO_ROUTE || m_Mode == IndicationsPanelModeNT.NO_ROUTE_AND_ALARM)
                {
                    if (m_NextRoadNameRectangle != Rectangle.Empty)
                    {
                        AlgorithmsNT.DrawTextIntoRectangle(g, m_TextFont, m_Navigation.Routing.CurrentRoadName, m_NextRoadNameRectangle,
                                                           ColorNT.MapPanelsTextColor, TextPositionNT.StandardLeft);
                    }
                }
            }

            // Power status as the battery percentage, or the mains sign while charging.
            if (m_PowerStatusRectangle != Rectangle.Empty && m_PowerStatus != PowerStatusNT.NOT_INITIALIZED)
            {
                string PowerText = (m_PowerStatus == PowerStatusNT.CHARGING) ? "~" : m_BatteryLifePercent.ToString() + "%";
                ColorNT PowerColor = (m_PowerStatus == PowerStatusNT.LOW || m_PowerStatus == PowerStatusNT.CRITICALLY_LOW) ?
                                     new ColorNT(InterfaceColorNT.GPSPageBadFixSatteliteBarColor) : ColorNT.MapPanelsTextColor;
                AlgorithmsNT.DrawTextIntoRectangle(g, m_TextFont, PowerText, m_PowerStatusRectangle, PowerColor, TextPositionNT.StandardCenter);
            }

            // GPS status: the fix colour of the GPS page bars, good with a fix and bad without.
            ColorNT GPSColor = (m_Mode == IndicationsPanelModeNT.NO_FIX) ?
                               new ColorNT(InterfaceColorNT.GPSPageBadFixSatteliteBarColor) :
                               new ColorNT(InterfaceColorNT.GPSPageGoodFixSatteliteBarColor);
            AlgorithmsNT.DrawTextIntoRectangle(g, m_TextFont, "GPS", m_GPSStatusRectangle, GPSColor, TextPositionNT.StandardCenter);

            AlgorithmsNT.DrawTextIntoRectangle(g, m_TextFont, LocalizerNT.Localize(LocalizationStringNT.ON_MAP_MANU_BUTTON), m_MainMenuRectangle,
                                               ColorNT.MapPanelsTextColor, LayoutNT.GetTextPosition(LayoutTextPositionsNT.INDICATION_PANEL_MAIN_MENU_TEXT_ALIGNMENT));

            SurfaceBitmap.ReleaseGraphics(g);
        }

        /// <summary>
        /// The menu button and the GPS status take taps; any other tap on the bar is consumed so
        /// it does not reach the map underneath.
        /// </summary>
        public override bool MouseClick(Point Location, bool LongClick)
        {
            if (!Visible || !Rectangle.Contains(Location))
            {
                return false;
            }

            if (m_MainMenuRectangle.Contains(Location))
            {
                if (OnMainMenuClickedEvent != null)
                {
                    OnMainMenuClickedEvent(this, Location, LongClick);
                }
            }
            else if (m_GPSStatusRectangle.Contains(Location))
            {
                if (OnGPSStatusClickedEvent != null)
                {
                    OnGPSStatusClickedEvent(this, Location, LongClick);
                }
            }
            return true;
        }
    }
}
