/*
 * Tests route building, guidance and the route dialogs against the navigation engine on a 320x240
 * screen. Each test creates a RouteBench in a using block. The bench sets up the engine and the
 * global layout, joins a waiting panel to RoutingNT's events, and puts the global state back on
 * Dispose. SetTrip places start, stop and vias, and Calculate steps the panel's timer until the
 * calculation ends. Dialogs are opened and painted through the bench before MouseClick is sent to
 * button pixels. The last test exercises the busy indicator alone, with a blocking background
 * action.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.Dialogs;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Panels;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using Xunit;

namespace FenteNor.Tests
{
    /// <summary>
    /// A route of the stand-in map data built as the program builds it: the engine started from project.info,
    /// a NavigationNT, and the real WaitingPanelNT joined to RoutingNT's events as BaseApplicationNT joins it.
    /// Start on Behrenstrasse (west), vias on Friedrichstrasse and Dorotheenstrasse, stop on Behrenstrasse (east).
    /// The engine's lists, the debug panel and the settings changed are put back on Dispose.
    /// </summary>
    internal sealed class RouteBench : IDisposable
    {
        public static readonly Rectangle Screen = new Rectangle(0, 0, 320, 240);


        public readonly MapScreen.Window Win = new MapScreen.Window();
        public readonly NavigationNT Navigation;
        public readonly WaitingPanelNT WaitingPanel;
        public bool IsBackFromWaiting;
        /// <summary>
        /// This is captured by a field initializer, before the constructor calls
        /// DebugPanelNT.Initialize, so Dispose can tell whether this bench created the static
        /// panel.
        /// </summary>
        private readonly bool m_HadDebugPanel = DebugPanelNT.Instance != null;

        public RouteBench()
        {
            // The chart and root paths come from the system config and must be stored in
            // ConstantsNT before NT_InitializeWithPath receives them. Dispose sets both back to
            // empty.
            SystemConfigFileNT SysFile = new SystemConfigFileNT();
            SysFile.Parse();
            ConstantsNT.CHARTS_PATH = SysFile.GetPathString("chartpath");
            ConstantsNT.CARD_ROOT_DIRECTORY = SysFile.GetPathString("rootpath");
            NTWrapper.NT_InitializeWithPath(MapPresentationModeNT.Terrestrial, ConstantsNT.SWVersion,
                                            ConstantsNT.CHARTS_PATH, ConstantsNT.CARD_ROOT_DIRECTORY,
                                            ConstantsNT.APPLICATION_DIRECTORY, ConstantsNT.DEBUG_LOG_PATH);
            // Target points are held by the engine, not by the bench, so the list is emptied
            // before this test adds any.
            TargetPointListNT.NT_ClearTargetPointList();
            LayoutNT.Refresh(Screen, BaseScreenResolutionNT.BSR_320x240, ConstantsNT.SWVersion);
            ListViewNT.OnResize();
            DebugPanelNT.Initialize(Win, Screen);

            Navigation = new NavigationNT();
            Navigation.Initialize(Win);
            WaitingPanel = new WaitingPanelNT(Screen, Win);
            WaitingPanel.ParentRectangle = Screen;
            // The handler is joined as the application joins it: all eight arguments go to
            // StartUsing and the panel is shown. Calculate relies on this to know that a
            // calculation began.
            Navigation.Routing.OnWaitingPanelEvent += (Title, Normal, Failed, NormalButton, FailedButton, Starting, Progress, Terminated) =>
            {
                WaitingPanel.StartUsing(Title, Normal, Failed, NormalButton, FailedButton, Starting, Progress, Terminated);
                WaitingPanel.Visible = true;
            };
            // Hiding the panel ends Calculate's polling loop, and the flag records that routing
            // asked to return from waiting.
            Navigation.Routing.OnSwitchApplicationBackFromWaitingMode += Sender =>
            {
                WaitingPanel.Visible = false;
                IsBackFromWaiting = true;
            };
            // Both handlers are attached before StartUsing, so no event that routing raises from
            // then on goes unheard.
            Navigation.Routing.StartUsing(Navigation);
        }

        /// <summary>
        /// Converts degrees to the engine's integer Mercator units through NT_DegreeToMercator's
        /// ref parameters. The doubles are the method's own copies, so the caller's values stay as
        /// given.
        /// </summary>
        public static LocationNT At(double Latitude, double Longitude)
        {
            int MercatorLatitude = 0, MercatorLongitude = 0;
            NTWrapper.NT_DegreeToMercator(ref Latitude, ref Longitude, ref MercatorLatitude, ref MercatorLongitude);
            return new LocationNT(MercatorLatitude, MercatorLongitude);
        }

        public static GPSInformationNT FixAt(LocationNT Location)
        {
            return new GPSInformationNT(FixStateNT.Mode3D, DateTime.UtcNow, Location.Latitude, Location.Longitude,
                                        0, 0, 0, 1, 1, 1, true, new SatelliteNT[0]);
        }

        public static readonly LocationNT Start = At(52.5145, 13.3780);
        public static readonly LocationNT Stop = At(52.5145, 13.3960);

        /// <summary>Start, stop and the two vias as the information panel sets them; the route is requested.</summary>
        public void SetTrip()
        {
            RoutingNT Routing = Navigation.Routing;
            // Each location is snapped to its nearest road before it is assigned, so every target
            // lies on a road.
            Navigation.AssignStartPoint(Routing.FindNearestRoad(Start, 0, 0, 0.05, false));
            Navigation.AssignStopPoint(Routing.FindNearestRoad(Stop, 0, 0, 0.05, false));
            foreach (LocationNT Via in new LocationNT[] { At(52.5190, 13.3890), At(52.5190, 13.3950) })
            {
                TargetPointNT Target = new TargetPointNT();
                Target.AssignLocation(Routing.FindNearestRoad(Via, 0, 0, 0.05, false), TargetPointModeNT.DirectDestination);
                // Add returns a negative index when the engine refuses the via, which fails the
                // test. With start and stop added, the list holds the four entries that the
                // trip-editing test counts.
                Assert.True(Routing.TargetPointList.Add(Target) >= 0);
            }
            Navigation.CreateRoute();
        }

        /// <summary>
        /// The slow timer's part: a position update (no fix) starts the waiting panel, whose timer polls the
        /// calculation until it ends; the next update reads the route.
        /// </summary>
        public void Calculate()
        {
            // An update without a fix returns true when it starts the pending calculation, and the
            // raised event shows the panel. Each OnTimer polls once, and within ten polls the
            // panel must have hidden itself. The second update lets Routing read the finished
            // route, so IsCalculated is checked only after it.
            Assert.True(Navigation.Routing.UpdateCurrentLocation(new GPSInformationNT()));
            Assert.True(WaitingPanel.Visible);
            for (int i = 0; i < 10 && WaitingPanel.Visible; i++)
            {
                WaitingPanel.OnTimer();
            }
            Assert.False(WaitingPanel.Visible);
            Navigation.Routing.UpdateCurrentLocation(new GPSInformationNT());
            Assert.True(Navigation.Routing.IsCalculated);
        }

        /// <summary>A dialog laid out on the screen as the dialog manager opens it.</summary>
        public T Open<T>(T Dialog) where T : ContentDialogNT
        {
            // The parent rectangle is set first, then visibility, then the child layout, so the
            // buttons have positions before a test sends MouseClick to fixed points.
            Dialog.ParentRectangle = Screen;
            Dialog.Visible = true;
            Dialog.CalculateChildLayout();
            return Dialog;
        }

        /// <summary>Paints a dialog as the screen shows it before the user taps it.</summary>
        public void Paint(ContentDialogNT Dialog)
        {
            // The bitmap is thrown away at once; only what Draw sets up inside the dialog matters
            // to the taps that follow.
            BitmapNT Surface = new BitmapNT(Screen.Width, Screen.Height);
            Dialog.Draw(Surface, Screen);
            Surface.Dispose();
        }

        public void Dispose()
        {
            // The route is destroyed both in the navigation object and in the engine, and the
            // detoured arcs and target points are cleared, so no route, detour or via carries into
            // the next test.
            Navigation.FullDestroyRoute();
            NTWrapper.NT_RemoveDetouredArcs();
            RoutingNT.NT_DestroyRoute();
            TargetPointListNT.NT_ClearTargetPointList();
            Navigation.Dispose();
            WaitingPanel.Dispose();
            // The static debug panel is cleared through reflection only when this bench created
            // it, so a panel that existed before is left in place.
            if (!m_HadDebugPanel)
            {
                typeof(DebugPanelNT).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
            ConstantsNT.CHARTS_PATH = string.Empty;
            ConstantsNT.CARD_ROOT_DIRECTORY = string.Empty;
        }
    }

    /// <summary>
    /// The route functions and the busy indicator, tapped where the 320x240 screens
    /// show their buttons.
    /// </summary>
    public class RouteTests
    {
        private static readonly Point TurnListButton = new Point(30, 132);
        private static readonly Point WaitingCancelButton = new Point(302, 222);
        private static readonly Point ListSideButton1 = new Point(264, 62);
        private static readonly Point ListSideButton2 = new Point(264, 98);
        private static readonly Point ListOkButton = new Point(264, 210);
        private static readonly Point ListCloseButton = new Point(264, 15);

        private static Point Row(int Index)
        {
            // Row centres are 39 pixels apart starting at y = 59: Row(0) is (120, 59), Row(1) is
            // (120, 98) and Row(2) is (120, 137).
            return new Point(120, 59 + 39 * Index);
        }

        [Fact]
        public void RouteMenuOffersTheTurnListOnlyForACalculatedRoute()
        {
            using (RouteBench Bench = new RouteBench())
            {
                RouteDialogNT Menu = Bench.Open(new RouteDialogNT(RouteBench.Screen, Bench.Win));
                Menu.Initialize(Bench.Navigation);
                int TurnListTaps = 0;
                Menu.OnTurnListClickedEvent += (Sender, Location, LongClick) => TurnListTaps++;

                // UpdateVisualAppearance is called after each change and before the tap; without a
                // calculated route, the turn-list tap raises nothing.
                Menu.UpdateVisualAppearance();
                Menu.MouseClick(TurnListButton, false);
                Assert.Equal(0, TurnListTaps);

                Bench.SetTrip();
                Bench.Calculate();
                Menu.UpdateVisualAppearance();
                Menu.MouseClick(TurnListButton, false);
                Assert.Equal(1, TurnListTaps);
            }
        }

        [Fact]
        public void WaitingPanelShowsWhileTheRouteIsCalculatedAndCancelDestroysIt()
        {
            using (RouteBench Bench = new RouteBench())
            {
                Bench.SetTrip();
                // The update is sent directly instead of through Calculate, so the test can act
                // while the calculation is still running.
                Assert.True(Bench.Navigation.Routing.UpdateCurrentLocation(new GPSInformationNT()));
                Assert.True(Bench.WaitingPanel.Visible);
                // Three legs: the first poll finds the calculation still running.
                Bench.WaitingPanel.OnTimer();
                Assert.True(Bench.WaitingPanel.Visible);

                // MouseClick returns true when the panel takes the tap. Cancel raises the
                // back-from-waiting event, which hides the panel.
                Assert.True(Bench.WaitingPanel.MouseClick(WaitingCancelButton, false));
                Assert.True(Bench.IsBackFromWaiting);
                Assert.False(Bench.WaitingPanel.Visible);
                // After the cancel, the next update finds no route: nothing is calculated and the
                // engine's turn list is empty.
                Bench.Navigation.Routing.UpdateCurrentLocation(new GPSInformationNT());
                Assert.False(Bench.Navigation.Routing.IsCalculated);
                Assert.Equal(0, NTWrapper.NT_GetTurnListSize());

                // Built again, it runs to its end.
                Bench.Navigation.CreateRoute();
                Bench.Calculate();
                Assert.True(NTWrapper.NT_GetTurnListSize() > 4);
            }
        }

        [Fact]
        public void TurnListShowsTheTurnsAndClosingItLeavesTheSharedNavigation()
        {
            using (RouteBench Bench = new RouteBench())
            {
                Bench.SetTrip();
                Bench.Calculate();
                // The receiver is initialized first so that the last assert can show that
                // disposing the turn list leaves the shared receiver initialized.
                Bench.Navigation.GPSReceiver.InitializeReceiver(false, 1, GPSReceiverNT.BAUD_RATE_DEFAULT, false);

                TurnDetailsDialogNT TurnList = Bench.Open(new TurnDetailsDialogNT(RouteBench.Screen, Bench.Win));
                TurnList.Initialize(Bench.Navigation);
                // A fix at the start gives guidance a position before StartUsing fills the list,
                // so the active turn can be chosen.
                Bench.Navigation.Routing.UpdateCurrentLocation(RouteBench.FixAt(RouteBench.Start));
                TurnList.StartUsing();
                // The selected item holds its distance in nautical miles. The assert converts it
                // to meters and compares it with the routing's next-exit distance rounded to whole
                // meters.
                Bench.Paint(TurnList);
                // The active turn is as far as the command bar says.
                Assert.Equal((int)Math.Round(Bench.Navigation.Routing.NextExitDistance), UnitFormatsNT.ConvertDistanceIntoMeters(
                    TurnList.SelectedTurnItem.TurnDistance, UnitFormatsNT.DISTANCE_FORMAT.NAUTICAL_MILES));
                int Opened = 0;
                TurnList.OnItemClickedEvent += (Sender, Location, LongClick) => Opened++;
                // Row(2) is the third visible row. The tap raises the item event once and selects
                // a turn that has a position.
                TurnList.MouseClick(Row(2), false);
                Assert.Equal(1, Opened);
                Assert.NotNull(TurnList.SelectedTurnItem);
                Assert.NotEqual(0, TurnList.SelectedTurnItem.Latitude);

                TurnList.Dispose();
                Assert.True(Bench.Navigation.GPSReceiver.Initialized);
            }
        }

        [Fact]
        public void EditTripCloseDiscardsAndOkRebuildsWithoutTheRemovedVia()
        {
            using (RouteBench Bench = new RouteBench())
            {
                Bench.SetTrip();
                Bench.Calculate();
                EditTripDialogNT EditTrip = Bench.Open(new EditTripDialogNT(RouteBench.Screen, Bench.Win));
                EditTrip.Initialize(Bench.Navigation);

                EditTrip.StartUsing();
                Bench.Paint(EditTrip);
                // Row(1) selects the second entry, the first via, and side button 1 removes it.
                // Close then discards the change, so all four entries remain.
                EditTrip.MouseClick(Row(1), false);
                EditTrip.MouseClick(ListSideButton1, false);
                EditTrip.MouseClick(ListCloseButton, false);
                Assert.Equal(4, Bench.Navigation.Routing.TargetPointList.Count);

                // The entry after the first via is remembered. Once OK keeps the removal, the list
                // shrinks to three entries and that entry moves up to index 1.
                string Kept = Bench.Navigation.Routing.TargetPointList[2].Description;
                EditTrip.StartUsing();
                Bench.Paint(EditTrip);
                EditTrip.MouseClick(Row(1), false);
                EditTrip.MouseClick(ListSideButton1, false);
                EditTrip.MouseClick(ListOkButton, false);
                Assert.Equal(3, Bench.Navigation.Routing.TargetPointList.Count);
                Assert.Equal(Kept, new TargetPointNT(1, Bench.Navigation.Routing.TargetPointList).Description);
                Bench.Calculate();
            }
        }

        private static bool RouteUses(string RoadName)
        {
            // NT_PrepareRoadsForDetour returns how many roads the engine lists for a detour. Each
            // name is read into a 100-character buffer and compared exactly, and the loop returns
            // at the first match.
            System.Text.StringBuilder Name = new System.Text.StringBuilder(100);
            int Count = NTWrapper.NT_PrepareRoadsForDetour();
            for (int i = 0; i < Count; i++)
            {
                NTWrapper.NT_GetRoadForDetour(i, Name, 100);
                if (Name.ToString() == RoadName)
                {
                    return true;
                }
            }
            return false;
        }

        [Fact]
        public void DetourAvoidsTheMarkedRoadAndClearDetourRestoresIt()
        {
            using (RouteBench Bench = new RouteBench())
            {
                Bench.SetTrip();
                Bench.Calculate();
                Assert.True(RouteUses("Wilhelmstrasse"));
                DetourDialogNT Detour = Bench.Open(new DetourDialogNT(RouteBench.Screen, Bench.Win));
                Detour.Initialize(Bench.Navigation);

                Detour.StartUsing();
                Bench.Paint(Detour);
                Detour.MouseClick(Row(1), false);   // Behrenstrasse, then Wilhelmstrasse
                // Side button 1 applies the detour to the marked road, so the recalculated route
                // no longer lists Wilhelmstrasse.
                Detour.MouseClick(ListSideButton1, false);
                Bench.Calculate();
                Assert.False(RouteUses("Wilhelmstrasse"));

                Detour.StartUsing();
                Bench.Paint(Detour);
                int Closed = 0;
                Detour.OnCloseAllEvent += (Sender, Location, LongClick) => Closed++;
                Detour.MouseClick(ListSideButton1, false);   // nothing marked in the new list: Detour is off
                Assert.Equal(0, Closed);
                // Side button 2 clears the detour, and the recalculated route uses Wilhelmstrasse
                // again.
                Detour.MouseClick(ListSideButton2, false);
                Bench.Calculate();
                Assert.True(RouteUses("Wilhelmstrasse"));
            }
        }

        [Fact]
        public void GuidanceFollowsThePositionToArrival()
        {
            using (RouteBench Bench = new RouteBench())
            {
                RoutingNT Routing = Bench.Navigation.Routing;
                Bench.SetTrip();
                Bench.Calculate();

                // With a fix at the start, the update returns false and activates guidance with
                // the vehicle on the route along Behrenstrasse.
                Assert.False(Routing.UpdateCurrentLocation(RouteBench.FixAt(RouteBench.Start)));
                Assert.True(Routing.IsActivated);
                Assert.True(Routing.IsOnRoute);
                Assert.NotEqual(string.Empty, Routing.NextExitRoadName);
                Assert.Equal("Behrenstrasse", Routing.CurrentRoadName);
                double AtStart = Routing.RemainingDistance;

                // At the first via, where Dorotheenstrasse crosses Friedrichstrasse.
                Assert.False(Routing.UpdateCurrentLocation(RouteBench.FixAt(RouteBench.At(52.5190, 13.3890))));
                Assert.True(Routing.IsOnRoute);
                Assert.NotEqual(string.Empty, Routing.CurrentRoadName);
                Assert.True(Routing.RemainingDistance < AtStart);
                Assert.True(Routing.RemainingTime > 0);

                // A fix at the stop ends guidance and empties the engine's turn list.
                Routing.UpdateCurrentLocation(RouteBench.FixAt(RouteBench.Stop));
                Assert.False(Routing.IsActivated);
                Assert.Equal(0, NTWrapper.NT_GetTurnListSize());
            }
        }

        [Fact]
        public void AVehicleOffTheRoutePastItsEndHasNotArrivedAndTheRouteStartsAgainAtItsRoad()
        {
            using (RouteBench Bench = new RouteBench())
            {
                RoutingNT Routing = Bench.Navigation.Routing;
                // A route left over from an earlier trip: the vehicle is 250 m west of its end, on the same road.
                Bench.Navigation.AssignStartPoint(Routing.FindNearestRoad(RouteBench.At(52.5170, 13.3960), 0, 0, 0.05, false));
                // The old route runs west, from longitude 13.3960 to 13.3870. The vehicle stands
                // further west, at 13.3830.
                Bench.Navigation.AssignStopPoint(Routing.FindNearestRoad(RouteBench.At(52.5172, 13.3870), 0, 0, 0.05, false));
                Bench.Calculate();
                GPSInformationNT Vehicle = RouteBench.FixAt(RouteBench.At(52.5170, 13.3830));

                // More than ROUTE_RECALCULATE_TIMEOUT off-route updates, then the rebuild from the vehicle's road.
                for (int i = 0; i < 32; i++)
                {
                    // Every update repeats the same off-route fix. Thirty-two of them are sent so
                    // that the rebuild has happened by the time of the asserts.
                    Routing.UpdateCurrentLocation(Vehicle);
                }
                Assert.True(Routing.IsActivated);
                // The new start lies within 100 Mercator units of the vehicle's longitude, so the
                // route now begins where the vehicle is.
                Assert.True(Math.Abs(Routing.StartPoint.Longitude - Vehicle.Longitude) < 100);
            }
        }

        [Fact]
        public void BusyIndicatorsStopButtonIsWhereItIsDrawn()
        {
            ManualResetEvent Release = new ManualResetEvent(false);
            // The background action blocks on Release for up to 5000 ms, keeping the thread alive
            // while the taps are checked. The stop handler sets Release so that the action
            // returns.
            AsynchronousOperationNT Operation = new AsynchronousOperationNT(null, () => Release.WaitOne(5000));
            int Stops = 0;
            Operation.OnStopEvent += Sender => { Stops++; Release.Set(); };
            BitmapNT Surface = new BitmapNT(320, 240);
            GraphicsEx Graphics = Surface.CreateGraphics();
            try
            {
                // After the asynchronous start and one timer tick, the thread counts as active.
                Operation.StartUsing(AsynchronousOperationModeNT.ASYNCHRONOUS_MODE, new MapScreen.Window());
                Operation.OnTimer();
                Assert.True(AsynchronousOperationNT.IsAnyThreadActive);

                // Drawing the indicator over the whole screen places its stop button. A tap in the
                // corner is taken but does not stop the operation; a tap at the centre stops it
                // once.
                Operation.OnFastTimer(Graphics, RouteBench.Screen, false, Point.Empty);
                Assert.True(Operation.MouseClick(new Point(2, 2), false));
                Assert.Equal(0, Stops);
                Assert.True(Operation.MouseClick(new Point(160, 120), false));
                Assert.Equal(1, Stops);
            }
            finally
            {
                // Release is set again in every case. Then up to 50 ticks, 20 ms apart, wait for
                // the thread to end before the operation is disposed. The graphics go back to the
                // bitmap before the bitmap is disposed.
                Release.Set();
                for (int i = 0; i < 50 && AsynchronousOperationNT.IsAnyThreadActive; i++)
                {
                    Thread.Sleep(20);
                    Operation.OnTimer();
                }
                Operation.Dispose();
                Surface.ReleaseGraphics(Graphics);
                Surface.Dispose();
            }
        }
    }
}
