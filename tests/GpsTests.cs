/*
 * Tests the GPS receiver against a temporary NMEA file that WriteNmea writes and WithReceiver
 * names through FENTENOR_GPS_DEVICE before it initializes the receiver, so each
 * UpdateSomeGPSInformation poll reads the next epoch. They check the values the receiver parses,
 * the labels of the GPS page built from those values, and the simulation moving the position along
 * a route from RouteBench. They also check that the live track breaks once the fix is gone.
 * Settings, environment variables and reflected static flags are process-wide, so each test saves
 * them and puts them back in a finally block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using LocalOpenNETCF.IO.Serial;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.Dialogs;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using Xunit;

namespace FenteNor.Tests
{
    /// <summary>
    /// The GPS receiver, the GPS status page, the simulation and the live track. The
    /// receiver reads NMEA from the file FENTENOR_GPS_DEVICE names, one epoch a poll, as the engine stand-in
    /// documents; the settings and statics changed are put back.
    /// </summary>
    public class GpsTests
    {
        /// <summary>
        /// The NMEA checksum is the XOR of every character between '$' and '*', written as two
        /// uppercase hex digits: a body of "A" gives 0x41, so "$A*41\r\n".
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

        /// <summary>Epochs of a fix driving east on Unter den Linden at 26 knots, five of six tracked satellites used.</summary>
        private static string WriteNmea(int Epochs)
        {
            StringBuilder Text = new StringBuilder();
            for (int i = 0; i < Epochs; i++)
            {
                // Epoch i gets the time 1000ii.00, so epoch 1 is "100001.00", which is 10:00:01.
                string Time = "1000" + i.ToString("d2") + ".00";
                // NMEA longitude is dddmm.mmmm, so 13°22.68' is formatted as "01322.6800" and each
                // epoch moves 0.012 minutes east; InvariantCulture keeps the decimal point a '.'
                // under any locale.
                string Longitude = (1322.6800 + i * 0.012).ToString("00000.0000", System.Globalization.CultureInfo.InvariantCulture);
                // An RMC with status A, speed 26.2 knots, course 90 and the date field the
                // GPSDateTime assertion expects.
                Text.Append(Sentence("GPRMC," + Time + ",A,5231.0200,N," + Longitude + ",E,26.2,90.0,170524,,,A"));
                Text.Append(Sentence("GPGGA," + Time + ",5231.0200,N," + Longitude + ",E,1,05,1.2,34.5,M,39.0,M,,"));
                // GSA mode 3 (3D) lists the five satellites used, then PDOP, HDOP and VDOP 2.1,
                // 1.2 and 1.7, the values asserted later.
                Text.Append(Sentence("GPGSA,A,3,03,07,11,19,24,,,,,,,,2.1,1.2,1.7"));
                // GSV message 1 of 2 shows six satellites in view, with elevation, azimuth and SNR
                // for four; message 2 adds 24 and 28, and 28 is not in the GSA list.
                Text.Append(Sentence("GPGSV,2,1,06,03,67,045,44,07,40,120,38,11,22,200,31,19,55,300,42"));
                Text.Append(Sentence("GPGSV,2,2,06,24,12,030,20,28,08,250,25"));
            }
            // A random name keeps files of parallel tests apart; WithReceiver deletes the file.
            string FileName = Path.Combine(Path.GetTempPath(), "route1314_" + Path.GetRandomFileName() + ".nmea");
            File.WriteAllText(FileName, Text.ToString());
            return FileName;
        }

        /// <summary>Runs Body with the receiver of the bench reading FileName.</summary>
        private static void WithReceiver(RouteBench Bench, string FileName, Action Body)
        {
            // The variable is set before InitializeReceiver because the receiver opens the device
            // this variable names.
            Environment.SetEnvironmentVariable("FENTENOR_GPS_DEVICE", FileName);
            try
            {
                Bench.Navigation.GPSReceiver.InitializeReceiver(false, 1, BaudRates.CBR_4800, false);
                Body();
            }
            finally
            {
                // Runs even when Body throws, so a failed assertion leaves no receiver open, no
                // variable set and no file behind.
                Bench.Navigation.GPSReceiver.UninitializeReceiver();
                Environment.SetEnvironmentVariable("FENTENOR_GPS_DEVICE", null);
                File.Delete(FileName);
            }
        }

        [Fact]
        public void ReceiverTakesIniDefaultsReadsTheNmeaDeviceAndStops()
        {
            // The ini file takes the assembly name of UserConfigFileNT and lives in the
            // application directory.
            string IniFile = Path.Combine(ConstantsNT.APPLICATION_DIRECTORY, Assembly.GetAssembly(typeof(UserConfigFileNT)).GetName().Name + ".ini");
            try
            {
                // CPDefault, CPSpeedDefault and CPAutoDiscavery become COM port 3, 9600 baud and
                // no autodiscovery in the static defaults of GPSReceiverNT.
                File.WriteAllText(IniFile, "CPDefault=3\nCPSpeedDefault=9600\nCPAutoDiscavery=0\n");
                Assert.True(new UserConfigFileNT().Parse());
                Assert.Equal(3, GPSReceiverNT.COM_PORT_DEFAULT);
                Assert.Equal(BaudRates.CBR_9600, GPSReceiverNT.BAUD_RATE_DEFAULT);
                Assert.False(GPSReceiverNT.AUTODISCOVERY_DEFAULT);
            }
            finally
            {
                File.Delete(IniFile);
                // Parsing also set these private static flags, so they are cleared by reflection
                // to keep them from carrying into later tests in the process.
                foreach (string Flag in new string[] { "m_AutoDiscaveryChanged", "m_ComPortDefaultChanged", "m_BaudRateDefaultChanged" })
                {
                    typeof(GPSReceiverNT).GetField(Flag, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
                }
            }

            using (RouteBench Bench = new RouteBench())
            {
                GPSReceiverNT Receiver = Bench.Navigation.GPSReceiver;
                WithReceiver(Bench, WriteNmea(3), () =>
                {
                    Assert.True(Receiver.Initialized);
                    // Two polls read epochs 0 and 1, so the time afterwards is epoch 1's,
                    // 10:00:01.
                    Receiver.UpdateSomeGPSInformation();
                    Receiver.UpdateSomeGPSInformation();
                    Assert.True(Receiver.IsGPSConnected);
                    Assert.Equal(FixStateNT.Mode3D, Receiver.FixState);
                    // 26.2 knots × 1.852 gives 48.52 km/h.
                    Assert.InRange(Receiver.Speed, 48.4, 48.6);   // 26.2 knots
                    Assert.Equal(90, Receiver.Course);
                    Assert.Equal(34.5, Receiver.Altitude);
                    Assert.Equal(new double[] { 2.1, 1.2, 1.7 }, new double[] { Receiver.PDOP, Receiver.HDOP, Receiver.VDOP });
                    Assert.Equal(new DateTime(2024, 5, 17, 10, 0, 1), Receiver.GPSDateTime);
                    Assert.InRange(Receiver.Latitude, RouteBench.At(52.5170, 13.38).Latitude - 2, RouteBench.At(52.5170, 13.38).Latitude + 2);

                    // Uninitializing inside Body checks the stop itself; WithReceiver's finally
                    // calls it again.
                    Receiver.UninitializeReceiver();
                    Assert.False(Receiver.Initialized);
                });
            }
        }

        [Fact]
        public void GpsPageShowsTheFixAndTheSatellitesThenNotConnectedWhenTheFeedStops()
        {
            using (RouteBench Bench = new RouteBench())
            {
                GPSReceiverNT Receiver = Bench.Navigation.GPSReceiver;
                GPSPageDialogNT Page = Bench.Open(new GPSPageDialogNT(RouteBench.Screen, Bench.Win));
                Page.Initialize(Bench.Navigation);
                BitmapNT Surface = new BitmapNT(320, 240);
                // Reads a private LabelNT field of the page by its name and returns its Text.
                Func<string, string> Text = Name => ((LabelNT)typeof(GPSPageDialogNT).GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Page)).Text;
                try
                {
                    WithReceiver(Bench, WriteNmea(2), () =>
                    {
                        Receiver.UpdateSomeGPSInformation();
                        Receiver.UpdateSomeGPSInformation();
                        // The labels are filled when the page draws, so Draw runs before each
                        // group of assertions.
                        Page.Draw(Surface, RouteBench.Screen);
                        Assert.EndsWith(LocalizerNT_Localize("GPS_PAGE_DIALOG_FIX_GOOD"), Text("m_SubTitleLabel"));
                        // 48.52 km/h shows as "48" followed by a space and the unit.
                        Assert.StartsWith("48 ", Text("m_Speed"));
                        Assert.Equal("10:00:01", Text("m_Time"));
                        LabelNT[] Numbers = (LabelNT[])typeof(GPSPageDialogNT).GetField("m_SatNumArray", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Page);
                        // The satellite numbers show without the leading zero the GSA gives them
                        // ("03" becomes "3").
                        Assert.Equal("3", Numbers[0].Text);
                        Assert.Equal("24", Numbers[4].Text);
                        // GSA came before GSV: only the satellites it lists are used.
                        Assert.True(Receiver.Satellites[23].Active);
                        // The array is indexed so that 23 is satellite 24 and 27 is satellite 28.
                        Assert.False(Receiver.Satellites[27].Active);

                        // The feed stops (the device is closed): after MAX_GPS_SENTENCES_TIMEOUT polls, no receiver.
                        NTWrapper.GPSStop();
                        // The loop runs MAX_GPS_SENTENCES_TIMEOUT + 1 polls, because the condition
                        // is <=.
                        for (int i = 0; i <= GPSReceiverNT.MAX_GPS_SENTENCES_TIMEOUT; i++)
                        {
                            Receiver.UpdateSomeGPSInformation();
                        }
                        Page.Draw(Surface, RouteBench.Screen);
                        Assert.EndsWith(LocalizerNT_Localize("GPS_PAGE_DIALOG_NOT_CONNECTED"), Text("m_SubTitleLabel"));
                        // With no receiver the time label shows dashes instead of the last fix's
                        // time.
                        Assert.Equal("--:--:--", Text("m_Time"));
                    });
                }
                finally
                {
                    Surface.Dispose();
                }
            }
        }

        /// <summary>
        /// Shorthand for LocalizerNT.Localize, for the page texts the assertions compare against.
        /// </summary>
        private static string LocalizerNT_Localize(string Key)
        {
            return ZenriTix.OBTATIX.FenteNor.Localization.LocalizerNT.Localize(Key);
        }

        /// <summary>Runs Body with the simulation switched on at 50 km/h; the settings are put back.</summary>
        private static void WithSimulation(Action Body)
        {
            ApplicationSettingsNT Settings = ApplicationSettingsNT.Instance;
            // The three simulation settings are saved one by one so the finally block can pass
            // them back through the same setter.
            bool Enabled = Settings.SimulationEnabled;
            int Speed = Settings.SimulationSpeedOnRoute;
            bool SlowDown = Settings.SimulationSlowDownOnTurns;
            try
            {
                // Turns the simulation on at 50 km/h with slow-down on turns off.
                Settings.AssignSimulationParamaters(true, 50, false);
                Body();
            }
            finally
            {
                Settings.AssignSimulationParamaters(Enabled, Speed, SlowDown);
            }
        }

        [Fact]
        public void SimulationDrivesTheCalculatedRouteAndSwitchesOffWithoutOne()
        {
            using (RouteBench Bench = new RouteBench())
            {
                NavigationNT Navigation = Bench.Navigation;
                // The simulation drives the calculated route, so the test sets a trip and
                // calculates it before the first tick.
                Bench.SetTrip();
                Bench.Calculate();
                WithSimulation(() =>
                {
                    // The first tick with the simulation on activates routing and gives a fix.
                    Navigation.OnTimer();
                    Assert.True(Navigation.Routing.IsActivated);
                    Assert.True(Navigation.CurrentGPSInformation.Fix);
                    LocationNT First = new LocationNT(Navigation.CurrentGPSInformation.Latitude, Navigation.CurrentGPSInformation.Longitude);
                    for (int i = 0; i < 5; i++)
                    {
                        Navigation.OnTimer();
                    }
                    double Driven = 0;
                    NTWrapper.NT_CalculateDistance(First.Latitude, First.Longitude, Navigation.CurrentGPSInformation.Latitude,
                                                   Navigation.CurrentGPSInformation.Longitude, ref Driven);
                    // 50 km/h is 13.89 m/s, so 5 ticks cover 69.4 m; NT_CalculateDistance returns
                    // kilometres, so the range is 0.05 to 0.08.
                    Assert.InRange(Driven, 0.05, 0.08);   // 5 s at 50 km/h: 69 m
                    // The simulated GPS information has 12 satellites.
                    Assert.Equal(12, Navigation.CurrentGPSInformation.Satellites.Length);

                    // With no route to drive, the next tick turns the simulation setting off.
                    Navigation.FullDestroyRoute();
                    Navigation.OnTimer();
                    Assert.False(ApplicationSettingsNT.Instance.SimulationEnabled);
                });
            }
        }

        [Fact]
        public void LiveTrackKeepsTheDrivenFixesAndBreaksWithoutFix()
        {
            ApplicationSettingsNT Settings = ApplicationSettingsNT.Instance;
            // The private storing flag is read and set by reflection and put back as the same
            // boxed value in the finally block.
            FieldInfo Storing = typeof(ApplicationSettingsNT).GetField("m_TrackPointStoringEnabled", BindingFlags.NonPublic | BindingFlags.Instance);
            object WasStoring = Storing.GetValue(Settings);
            using (RouteBench Bench = new RouteBench())
            {
                NavigationNT Navigation = Bench.Navigation;
                Bench.SetTrip();
                Bench.Calculate();
                try
                {
                    Storing.SetValue(Settings, true);
                    WithSimulation(() =>
                    {
                        // Four simulated ticks, with track storing on, add driven fixes to the
                        // track.
                        for (int i = 0; i < 4; i++)
                        {
                            Navigation.OnTimer();
                        }
                    });
                    Assert.True(Navigation.Track.Count >= 2);
                    // A break is stored as a point whose Latitude is TRACK_BREAK, so the last
                    // point has a real latitude while the fix lasts.
                    Assert.NotEqual(TrackNT.TRACK_BREAK, Navigation.Track[Navigation.Track.Count - 1].Latitude);

                    // Without the simulation there is no fix: the track breaks.
                    Navigation.OnTimer();
                    Assert.Equal(TrackNT.TRACK_BREAK, Navigation.Track[Navigation.Track.Count - 1].Latitude);
                }
                finally
                {
                    Storing.SetValue(Settings, WasStoring);
                }
            }
        }
    }
}
