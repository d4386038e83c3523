using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Panels;
using ZenriTix.OBTATIX.FenteNor.Storage;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using Xunit;

namespace FenteNor.Tests
{
    /// <summary>
    /// The program as MainFormNT drives BaseApplicationNT, on a 320x240 window bitmap: the engine paths from
    /// project.info, OnStart, OnResize, OnInitialize (which shows the warning page), pen taps and paints. The user
    /// data goes to a file of its own that doesn't exist at the start; the map view and the paths are put back
    /// on Dispose.
    /// </summary>
    internal sealed class MapScreen : IDisposable
    {
        public static readonly Rectangle Screen = new Rectangle(0, 0, 320, 240);
        public static readonly Point AcceptButton = new Point(252, 176);
        public static readonly Point CloseButton = new Point(310, 10);
        public static readonly Point ExitYesButton = new Point(117, 138);
        public static readonly Point ExitNoButton = new Point(203, 138);

        /// <summary>The window's side of IRealApplicationNT: it counts what the core asks of it.</summary>
        public class Window : IRealApplicationNT
        {
            public bool CloseRequested;
            public void OnInvalidate() { }
            public void OnChangeWindowState(RealApplicationWindowStateNT WindowState) { }
            public void OnChangeWindowText(string WindowText) { }
            public void OnCloseApplication() { CloseRequested = true; }
            public bool IsMapVisible() { return true; }
            public HardwareDeviceTypeNT DeviceType { get { return default(HardwareDeviceTypeNT); } }
            public HardwareScreenTypeNT ScreenType { get { return default(HardwareScreenTypeNT); } }
            public BaseScreenResolutionNT BaseScreenResolution { get { return BaseScreenResolutionNT.BSR_320x240; } }
        }

        public readonly Window Win = new Window();
        public readonly BaseApplicationNT App;
        public readonly BitmapNT WindowBitmap = new BitmapNT(Screen.Width, Screen.Height);
        private readonly GraphicsEx m_Graphics;

        /// <summary>Starts the program; GpsFile, when given, is the NMEA source of the GPS receiver.</summary>
        public MapScreen(string GpsFile = null, string ChartsPath = null)
        {
            Environment.SetEnvironmentVariable("FENTENOR_GPS_DEVICE", GpsFile);
            File.Delete(StorageNT.Instance.FileName);
            SystemConfigFileNT SysFile = new SystemConfigFileNT();
            SysFile.Parse();
            ConstantsNT.CHARTS_PATH = ChartsPath ?? SysFile.GetPathString("chartpath");
            ConstantsNT.CARD_ROOT_DIRECTORY = SysFile.GetPathString("rootpath");

            // Tests without a start (RouteBench) move the engine's view, and a settings save stores it in the
            // shared map info: each start begins from the defaults, following the vehicle.
            new MapInfoNT(Rectangle.Empty).CopyTo(MapPanelNT.Instance.Info);
            NTWrapper.NT_BackToAuto();

            m_Graphics = WindowBitmap.CreateGraphics();
            App = new BaseApplicationNT(Win);
            App.OnStart(m_Graphics, Screen);
            App.OnResize(Screen);
            App.OnInitialize();
        }

        public void Paint()
        {
            App.OnPaint(m_Graphics, Screen);
        }

        public void Tap(Point Location)
        {
            App.OnMouseDown(m_Graphics, Screen, Location, false);
            App.OnMouseUp(m_Graphics, Screen, Location);
        }

        public void Drag(Point From, Point To)
        {
            App.OnMouseDown(m_Graphics, Screen, From, false);
            App.OnMouseMove(m_Graphics, Screen, new Point((From.X + To.X) / 2, (From.Y + To.Y) / 2));
            App.OnMouseMove(m_Graphics, Screen, To);
            App.OnMouseUp(m_Graphics, Screen, To);
        }

        /// <summary>The slow timer ticks of MainFormNT, each reading one GPS epoch.</summary>
        public void Seconds(int Count)
        {
            for (int i = 0; i < Count; i++)
            {
                App.OnSlowTimer();
            }
        }

        /// <summary>The RGB of a painted window pixel.</summary>
        public int Rgb(int X, int Y)
        {
            return WindowBitmap.GetPixel(X, Y).ToArgb() & 0xFFFFFF;
        }

        /// <summary>A part of the core the window can't see, read to look at it.</summary>
        public T Part<T>(string FieldName)
        {
            return (T)typeof(BaseApplicationNT).GetField(FieldName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(App);
        }

        public static void MapView(out int Level, out int Latitude, out int Longitude)
        {
            Level = Latitude = Longitude = 0;
            double Angle = 0;
            NTWrapper.NT_GetMapParams(ref Level, ref Latitude, ref Longitude, ref Angle);
        }

        public void Dispose()
        {
            App.OnStop(m_Graphics, Screen);
            WindowBitmap.ReleaseGraphics(m_Graphics);
            WindowBitmap.Dispose();
            // OnStop disposed the shared map panel's bitmap: an empty rectangle lets the next start make it anew.
            MapPanelNT.Instance.Rectangle = Rectangle.Empty;
            new MapInfoNT(Rectangle.Empty).CopyTo(MapPanelNT.Instance.Info);
            // The engine keeps its view and a route asked for (e.g. by a Go) across starts in one process.
            // Back to auto first: it centres on the last fix, which a later settings save would store.
            NTWrapper.NT_BackToAuto();
            MapPanelNT.Instance.Info.SetMapParametersOnLoad(MapPanelNT.Instance.Info);
            RoutingNT.NT_DestroyRoute();
            Environment.SetEnvironmentVariable("FENTENOR_GPS_DEVICE", null);
            File.Delete(StorageNT.Instance.FileName);
            ConstantsNT.CHARTS_PATH = string.Empty;
            ConstantsNT.CARD_ROOT_DIRECTORY = string.Empty;
        }
    }

    public class BaseApplicationTests
    {
        /// <summary>Day map background and road colours of the engine stand-in.</summary>
        private const int MAP_BACKGROUND = 0xF2EFE6;
        private const int ROAD = 0xFFFFFF;

        [Fact]
        public void StartAcceptAndPaintShowTheMapThenCloseAsksAndYesCloses()
        {
            using (MapScreen screen = new MapScreen())
            {
                screen.Paint();
                Assert.False(screen.App.IsMapVisible());   // the warning page covers the map
                Assert.NotEqual(MAP_BACKGROUND, screen.Rgb(60, 50));

                screen.Tap(MapScreen.AcceptButton);
                screen.Paint();

                Assert.True(screen.App.IsMapVisible());
                Assert.Equal(BaseApplicationStateNT.Navigation, screen.App.State);
                // At the start position the map shows the stand-in data's roads: Unter den Linden
                // crosses Friedrichstrasse in the middle of the map, the command bar lies below.
                Assert.Equal(MAP_BACKGROUND, screen.Rgb(60, 50));
                Assert.Equal(ROAD, screen.Rgb(120, 99));
                Assert.Equal(ROAD, screen.Rgb(160, 50));
                Assert.NotEqual(MAP_BACKGROUND, screen.Rgb(10, 230));

                screen.Tap(MapScreen.CloseButton);
                Assert.Equal(BaseApplicationStateNT.WaitingExitConfirmation, screen.App.State);
                screen.Tap(MapScreen.ExitNoButton);
                Assert.Equal(BaseApplicationStateNT.Navigation, screen.App.State);
                Assert.False(screen.Win.CloseRequested);

                screen.Tap(MapScreen.CloseButton);
                screen.Tap(MapScreen.ExitYesButton);
                Assert.True(screen.Win.CloseRequested);
            }
        }
    }
}
