/*
 * Map-screen checks run through MapScreen, several of them fed by a generated NMEA file whose path
 * becomes the GPS device. Each OnSlowTimer tick reads one epoch from it. Assertions read painted
 * pixels, the engine's map parameters through NTWrapper, and private fields reached by reflection.
 * Shared settings changed by a test (palette, rotation, perspective, distance units) are restored
 * in finally blocks, and the GPS files are deleted after use.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Manageres;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Panels;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using Xunit;

namespace FenteNor.Tests
{
    /// <summary>
    /// The map screen from the program's start: moving map, pan and zoom, compass, scale bar, chart
    /// warning, data box, command bar and backlight, each through BaseApplicationNT as the window drives it.
    /// </summary>
    public class MapScreenTests
    {
        /// <summary>
        /// These are compared with Rgb results, which are masked to 24 bits, so the values carry no
        /// alpha.
        /// </summary>
        private const int NIGHT_BACKGROUND = 0x203040;
        private const int VEHICLE = 0x10A010;

        /// <summary>
        /// An NMEA file of a vehicle standing at 52.517 N, 13.389 E (the start position of the map), heading
        /// east at 22 knots.
        /// </summary>
        private static string WriteGpsFile()
        {
            // The random part of the name keeps repeated or parallel runs from sharing one GPS
            // file.
            string File = Path.Combine(Path.GetTempPath(), "map8_gps_" + Path.GetRandomFileName() + ".nmea");
            StringBuilder Text = new StringBuilder();
            // There are ten epochs, each a GGA fix and an RMC sentence with the same time.
            // 5231.0200 is 52° plus 31.02/60 = 0.517, and 01323.3400 is 13° plus 23.34/60 = 0.389.
            // RMC also gives 22 knots on course 90. The tests use at most three ticks of the ten
            // epochs.
            for (int i = 0; i < 10; i++)
            {
                Text.Append(Sentence("GPGGA,1200" + i.ToString("00") + ".00,5231.0200,N,01323.3400,E,1,08,0.9,35.0,M,0.0,M,,"));
                Text.Append(Sentence("GPRMC,1200" + i.ToString("00") + ".00,A,5231.0200,N,01323.3400,E,22.0,90.0,150624,,,A"));
            }
            System.IO.File.WriteAllText(File, Text.ToString());
            return File;
        }

        /// <summary>
        /// The checksum is the XOR of every body character, written as two upper-case hex digits
        /// after '*'. The sentence ends with CR LF, as NMEA 0183 frames it.
        /// </summary>
        private static string Sentence(string Body)
        {
            int Sum = 0;
            foreach (char c in Body)
            {
                Sum ^= c;
            }
            return "$" + Body + "*" + Sum.ToString("X2") + "\r\n";
        }

        [Fact]
        public void MovingMapShowsTheVehicleOnTheNightPalette()
        {
            ApplicationSettingsNT Settings = ApplicationSettingsNT.Instance;
            NTWrapper.PaletteMode OldPalette = Settings.PaletteMode;
            string Gps = WriteGpsFile();
            Settings.PaletteMode = NTWrapper.PaletteMode.NIGHT_PALETTE_MODE;
            try
            {
                using (MapScreen screen = new MapScreen(Gps))
                {
                    screen.Tap(MapScreen.AcceptButton);
                    // Three ticks give the receiver fixes before the paint, so the vehicle mark is
                    // drawn at the screen point (160, 99).
                    screen.Seconds(3);
                    screen.Paint();

                    Assert.Equal(VEHICLE, screen.Rgb(160, 99));
                    Assert.Equal(NIGHT_BACKGROUND, screen.Rgb(60, 50));
                    // The command bar's text, in the palette's map panel colour, stands out from the bar.
                    Assert.InRange(Math.Abs(Color.FromArgb(screen.Rgb(2, 236)).GetBrightness() - ColorNT.MapPanelsTextColor.Color.GetBrightness()), 0.5f, 1f);
                    // The loop counts pixels exactly in the text colour over the bottom-right 48 x
                    // 42 area, x 272 to 319 and y 198 to 239. More than 20 shows the menu button's
                    // label was drawn.
                    int Ink = 0;
                    for (int x = 272; x < 320; x++)
                    {
                        for (int y = 198; y < 240; y++)
                        {
                            Ink += (screen.Rgb(x, y) == (ColorNT.MapPanelsTextColor.Color.ToArgb() & 0xFFFFFF)) ? 1 : 0;
                        }
                    }
                    Assert.True(Ink > 20, "the menu button's text is not drawn");
                }
            }
            finally
            {
                Settings.PaletteMode = OldPalette;
                File.Delete(Gps);
            }
        }

        [Fact]
        public void DragZoomButtonsAndKeysMoveTheMap()
        {
            string Gps = WriteGpsFile();
            using (MapScreen screen = new MapScreen(Gps))
            {
                screen.Tap(MapScreen.AcceptButton);
                int Level, Lat, Lon, Level2, Lat2, Lon2;
                MapScreen.MapView(out Level, out Lat, out Lon);

                // The pen drags the map 40 px right and 20 px down: the centre goes west and north.
                screen.Drag(new Point(100, 60), new Point(140, 80));
                Assert.Equal(BaseApplicationStateNT.Navigation, screen.App.State);
                MapScreen.MapView(out Level2, out Lat2, out Lon2);
                // A pixel is 1 << Level map units. At level 2, for example, that is 4 units, so a
                // 40 px drag to the right moves the longitude 160 units west, and a 20 px drag
                // down moves the latitude 80 units north.
                int MetresPerPixel = 1 << Level;
                Assert.Equal(Lon - 40 * MetresPerPixel, Lon2);
                Assert.Equal(Lat + 20 * MetresPerPixel, Lat2);
                Lon = Lon2;

                // Menu, then Map: the pan stays while the fixes come in.
                screen.Tap(new Point(295, 228));
                screen.Tap(new Point(16, 210));
                Assert.True(screen.App.IsMapVisible());
                screen.Seconds(2);
                MapScreen.MapView(out Level2, out Lat2, out Lon2);
                Assert.Equal(Lon, Lon2);

                // Zoom out raises the level by one, and zoom in brings it back to the start level.
                screen.Tap(new Point(294, 156));   // MapControlNT zoom out
                MapScreen.MapView(out Level2, out Lat2, out Lon2);
                Assert.Equal(Level + 1, Level2);
                screen.Tap(new Point(294, 46));    // zoom in
                MapScreen.MapView(out Level2, out Lat2, out Lon2);
                Assert.Equal(Level, Level2);

                // Keys: zoom out, then a quarter of the 320 px map to the east at the new level.
                screen.App.OnMapHardwareKeyEvent(HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_OUT);
                screen.App.OnMapHardwareKeyEvent(HardwareKeyWrapperNT.KeyAction.ACTION_RIGHT);
                MapScreen.MapView(out Level2, out Lat2, out Lon2);
                Assert.Equal(Level + 1, Level2);
                Assert.Equal(Lon + 80 * 2 * MetresPerPixel, Lon2);
            }
            File.Delete(Gps);
        }

        [Fact]
        public void CompassTogglesNorthUpAndTrackUpButNotInPerspective()
        {
            ApplicationSettingsNT Settings = ApplicationSettingsNT.Instance;
            ChartRotationModeNT OldRotation = Settings.ChartRotationMode;
            ChartPerspectiveModeNT OldPerspective = Settings.PerspectiveEnabled;
            Point Compass = new Point(18, 18);
            string Gps = WriteGpsFile();
            try
            {
                // Starting from NorthUp lets one compass tap show the switch to TrackUp.
                // NT_IsNorthUpWork reports 0 for track-up and 1 for north-up.
                Settings.ChartRotationMode = ChartRotationModeNT.NorthUp;
                using (MapScreen screen = new MapScreen(Gps))
                {
                    screen.Tap(MapScreen.AcceptButton);
                    screen.Tap(Compass);
                    Assert.Equal(ChartRotationModeNT.TrackUp, Settings.ChartRotationMode);
                    Assert.Equal(0, NTWrapper.NT_IsNorthUpWork());
                    // Heading east in track-up, the needle points north: to the left of the compass centre.
                    screen.Seconds(3);
                    screen.Paint();
                    Rectangle Panel = screen.Part<RotationPanelNT>("m_RotationPanel").Rectangle;
                    Point Centre = new Point(Panel.X + Panel.Width / 2, Panel.Y + Panel.Height / 2);
                    int Needle = new ColorNT(InterfaceColorNT.RotationPanelColor).Color.ToArgb() & 0xFFFFFF;
                    // With the vehicle heading east in track-up, 8 px left of the compass centre
                    // is in the needle colour and 8 px right is not.
                    Assert.Equal(Needle, screen.Rgb(Centre.X - 8, Centre.Y));
                    Assert.NotEqual(Needle, screen.Rgb(Centre.X + 8, Centre.Y));
                    screen.Tap(Compass);
                    Assert.Equal(ChartRotationModeNT.NorthUp, Settings.ChartRotationMode);
                    Assert.Equal(1, NTWrapper.NT_IsNorthUpWork());
                }

                // With perspective on, a compass tap leaves the rotation at NorthUp. This second
                // start has no GPS file.
                Settings.PerspectiveEnabled = ChartPerspectiveModeNT.Perspective;
                using (MapScreen screen = new MapScreen())
                {
                    screen.Tap(MapScreen.AcceptButton);
                    screen.Tap(Compass);
                    Assert.Equal(ChartRotationModeNT.NorthUp, Settings.ChartRotationMode);
                }
            }
            finally
            {
                Settings.ChartRotationMode = OldRotation;
                Settings.PerspectiveEnabled = OldPerspective;
                File.Delete(Gps);
            }
        }

        /// <summary>
        /// The scale bar stands for a round distance of the units set: at the start level the map has
        /// cos(52.517°) true metres to a pixel, so 50 m is 82 px, and 200 ft (0.0379 of the table) 100 px.
        /// </summary>
        [Fact]
        public void ScaleBarStandsForARoundDistanceInTheUnitsSet()
        {
            UnitFormatsNT Units = ApplicationSettingsNT.Instance.UnitFormats;
            UnitFormatsNT.DISTANCE_FORMAT OldDistance = Units.DistanceFormat;
            try
            {
                using (MapScreen screen = new MapScreen())
                {
                    screen.Tap(MapScreen.AcceptButton);
                    screen.Paint();
                    // The range 81 to 83 allows one pixel either side of the expected 82 px for 50
                    // m.
                    Assert.InRange(ScaleBarLength(screen), 81, 83);

                    // Statute miles change the bar to 200 ft, about 100 px at this level. The next
                    // paint picks up the change without a restart.
                    Units.AssignUnits(Units.CoordinateFormat, Units.SpeedFormat, UnitFormatsNT.DISTANCE_FORMAT.STATUE_MILES, Units.AltitudeFormat);
                    screen.Paint();
                    Assert.InRange(ScaleBarLength(screen), 99, 101);
                }
            }
            finally
            {
                Units.AssignUnits(Units.CoordinateFormat, Units.SpeedFormat, OldDistance, Units.AltitudeFormat);
            }
        }

        /// <summary>The bar's pixels along its middle row: its frame colour or its dark blocks.</summary>
        private static int ScaleBarLength(MapScreen screen)
        {
            // The bar's row depends on whether the navigation data panel is shown: it starts at
            // (42, 25) with the panel and at (2, 193) without it.
            Point Start = ApplicationSettingsNT.Instance.NavigationDataPanelEnabled ? new Point(42, 25) : new Point(2, 193);
            int Frame = screen.Rgb(Start.X, Start.Y);
            int Length = 0;
            // Other stays -1 until the first pixel after the start that differs from the frame
            // colour. From then on, pixels in either colour are counted, and the loop stops at a
            // third colour or at the screen edge. For example, frame, frame, dark, frame, then
            // white gives a length of 4.
            int Other = -1;
            while (Start.X + Length < MapScreen.Screen.Width)
            {
                int Rgb = screen.Rgb(Start.X + Length, Start.Y);
                if (Rgb != Frame && Other == -1 && Length > 0)
                {
                    Other = Rgb;
                }
                if (Rgb != Frame && Rgb != Other)
                {
                    break;
                }
                Length++;
            }
            return Length;
        }

        [Fact]
        public void ChartWarningShowsOnlyWithoutTheDetailedChart()
        {
            using (MapScreen screen = new MapScreen())
            {
                // With the configured chart path the warning panel stays hidden. A chart path that
                // holds no charts makes it visible from the start.
                Assert.False(screen.Part<ChartAbsencePanelNT>("m_ChartAbsencePanel").Visible);
            }
            using (MapScreen screen = new MapScreen(null, "no-charts-here"))
            {
                Assert.True(screen.Part<ChartAbsencePanelNT>("m_ChartAbsencePanel").Visible);
            }
        }

        [Fact]
        public void DataBoxShowsFromTheStartAndFollowsTheFix()
        {
            string Gps = WriteGpsFile();
            try
            {
                using (MapScreen screen = new MapScreen(Gps))
                {
                    screen.Tap(MapScreen.AcceptButton);
                    // The data box is a private field of NavigationManagerNT, which is itself a
                    // private field of the core, so two reflection steps reach it.
                    NavigationDataPanelNT DataBox = (NavigationDataPanelNT)typeof(NavigationManagerNT)
                        .GetField("m_NavigationDataPanel", BindingFlags.NonPublic | BindingFlags.Instance)
                        .GetValue(screen.Part<NavigationManagerNT>("m_NavigationManager"));
                    Assert.True(DataBox.Visible);
                    // Before any tick the box shows NoGPS. After two ticks, with no destination
                    // set, it shows NoDestination.
                    Assert.Equal(NavigationDataPanelStateNT.NoGPS, DataBox.State);
                    // The third value, the distance, lies inside the box, above the command bar.
                    LabelNT Distance = (LabelNT)typeof(NavigationDataPanelNT).GetField("m_RangeValueLabel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(DataBox);
                    // The check reads only the label's bottom edge, which must fall within the
                    // box's vertical span.
                    Assert.InRange(Distance.Rectangle.Bottom, DataBox.Rectangle.Top, DataBox.Rectangle.Bottom);

                    screen.Seconds(2);
                    screen.Paint();
                    Assert.Equal(NavigationDataPanelStateNT.NoDestination, DataBox.State);
                }
            }
            finally
            {
                File.Delete(Gps);
            }
        }

        [Fact]
        public void CommandBarShowsGpsStateAndOpensTheMainMenu()
        {
            string Gps = WriteGpsFile();
            try
            {
                using (MapScreen screen = new MapScreen(Gps))
                {
                    screen.Tap(MapScreen.AcceptButton);
                    IndicationsPanelNT Bar = screen.Part<IndicationsPanelNT>("m_IndicationsPanel");
                    FieldInfo Mode = typeof(IndicationsPanelNT).GetField("m_Mode", BindingFlags.NonPublic | BindingFlags.Instance);
                    // m_Mode is read by reflection: it is NO_FIX before any tick and NO_ROUTE
                    // after two fixes without a route.
                    Assert.Equal(IndicationsPanelModeNT.NO_FIX, Mode.GetValue(Bar));

                    screen.Seconds(2);
                    Assert.Equal(IndicationsPanelModeNT.NO_ROUTE, Mode.GetValue(Bar));

                    // Tapping the command bar's menu button covers the map.
                    screen.Tap(new Point(295, 228));
                    Assert.False(screen.App.IsMapVisible());
                }
            }
            finally
            {
                File.Delete(Gps);
            }
        }

        [Fact]
        public void BacklightIsStartedTickedAndStoppedByTheCore()
        {
            // The backlight timer is a static field of BacklightWrapperNT. It can therefore be
            // read before the screen exists and checked again after Dispose.
            TimerNT Timer = (TimerNT)typeof(BacklightWrapperNT).GetField("m_BackLightTimer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // The screen is created outside a using block so that the timer can be checked after
            // the finally block has disposed it.
            MapScreen screen = new MapScreen();
            try
            {
                // After the start the timer is running and already expired. OnBackLightTimer
                // clears the expiry, and the OnStop inside Dispose stops the timer.
                Assert.True(Timer.IsStarted);
                Assert.True(Timer.IsExpired);
                screen.App.OnBackLightTimer();
                Assert.False(Timer.IsExpired);
            }
            finally
            {
                screen.Dispose();
            }
            Assert.False(Timer.IsStarted);
        }
    }
}
