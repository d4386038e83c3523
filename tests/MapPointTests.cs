/*
 * Long-press flows on the map, driven through MapScreen. A held pen opens the information panel
 * and its buttons are tapped. Private fields of BaseApplicationNT, the navigation and the dialog
 * manager, are then read to check the target list, road blocks, dialog states and the engine's map
 * view. Tests that set targets clear the list when done, because the engine's list persists across
 * starts in one process.
 */
using System.Drawing;
using System.Threading;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.Manageres;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using Xunit;

namespace FenteNor.Tests
{
    /// <summary>
    /// Acting on a map point from the program's start: a long press opens the information panel, whose buttons
    /// set via points and the destination, block roads and open what-is-here, object info and show-on-map.
    /// At the start the map centre is the crossing of Unter den Linden and Friedrichstrasse.
    /// </summary>
    public class MapPointTests
    {
        /// <summary>On Friedrichstrasse, below the crossing.</summary>
        internal static readonly Point OnRoad = new Point(160, 150);
        internal static readonly Point EmptyMap = new Point(240, 160);

        // The information panel's buttons on a 320x240 screen.
        internal static readonly Point InfoButton = new Point(90, 35);
        internal static readonly Point DestinationButton = new Point(197, 33);
        internal static readonly Point MarkButton = new Point(92, 90);
        internal static readonly Point BlockButton = new Point(147, 90);
        internal static readonly Point ViaButton = new Point(202, 90);
        internal static readonly Point CloseButton = new Point(240, 15);

        // The full info list's first row, and object info's Show on map and Go.
        private static readonly Point FirstRow = new Point(110, 60);
        private static readonly Point ShowOnMapButton = new Point(263, 172);
        private static readonly Point GoButton = new Point(263, 210);
        private static readonly Point ShowOnMapBackButton = new Point(16, 16);

        /// <summary>The pen held still past the long-press time, as the 100 ms timer sees it.</summary>
        internal static void LongPress(MapScreen Screen, Point Location)
        {
            Screen.App.OnMouseDown(null, MapScreen.Screen, Location, false);
            // The sleep passes MINIMAL_TIME_DURATION_OF_LONG_STAYING with a 100 ms margin. The
            // fast tick then comes while the pen is still down, as the long press is judged on
            // that timer.
            Thread.Sleep(ConstantsNT.MINIMAL_TIME_DURATION_OF_LONG_STAYING + 100);
            Screen.App.OnFastTimer();
            Screen.App.OnMouseUp(null, MapScreen.Screen, Location);
        }

        [Fact]
        public void LongPressOpensThePanelWhoseButtonsAddAndRemoveAViaThenSetTheDestination()
        {
            using (MapScreen screen = new MapScreen())
            {
                screen.Tap(MapScreen.AcceptButton);
                TargetPointListNT targets = screen.Part<NavigationNT>("m_Navigation").Routing.TargetPointList;
                targets.Clear();   // the engine's list outlives earlier starts in this process

                LongPress(screen, OnRoad);
                Assert.Equal(BaseApplicationStateNT.Information, screen.App.State);

                // From the cleared list, one via tap gives a count of 3. A second tap on the same
                // spot then brings it back to 2, so the two other entries stay.
                screen.Tap(ViaButton);
                Assert.Equal(3, targets.Count);
                screen.Tap(ViaButton);   // now the remove-via button
                Assert.Equal(2, targets.Count);

                screen.Tap(DestinationButton);
                Assert.Equal(BaseApplicationStateNT.Navigation, screen.App.State);
                // The destination tap returns to Navigation with the stop point assigned. Clearing
                // afterwards leaves an empty list for the next start.
                Assert.NotEqual(TargetPointModeNT.NotAssigned, targets.StopPoint.Mode);
                targets.Clear();
            }
        }

        [Fact]
        public void AFullTargetListTakesNoMoreViaPoints()
        {
            using (MapScreen screen = new MapScreen())
            {
                TargetPointListNT targets = screen.Part<NavigationNT>("m_Navigation").Routing.TargetPointList;
                targets.Clear();
                // The loop fills the list to 16 entries. Each latitude is offset by the current
                // count, so every point is distinct and each Add returns a non-negative index.
                while (targets.Count < 16)
                {
                    TargetPointNT via = new TargetPointNT();
                    via.AssignLocation(new LocationNT(6894000 + targets.Count, 1490000), TargetPointModeNT.DirectDestination);
                    Assert.True(targets.Add(via) >= 0);
                }

                TargetPointNT extra = new TargetPointNT();
                extra.AssignLocation(new LocationNT(6894100, 1490000), TargetPointModeNT.DirectDestination);

                // At 16 entries Add refuses with -1 and the count stays at 16.
                Assert.Equal(-1, targets.Add(extra));
                Assert.Equal(16, targets.Count);
                targets.Clear();
            }
        }

        [Fact]
        public void ThePanelBlocksAndUnblocksTheRoadUnderThePoint()
        {
            using (MapScreen screen = new MapScreen())
            {
                screen.Tap(MapScreen.AcceptButton);
                NavigationNT navigation = screen.Part<NavigationNT>("m_Navigation");

                LongPress(screen, OnRoad);
                // The block button acts on the road under the long-pressed point. Tapping the same
                // button again unblocks it, as IsAnyRoadBlocked shows.
                screen.Tap(BlockButton);
                Assert.True(navigation.IsAnyRoadBlocked());

                screen.Tap(BlockButton);   // now the unblock button
                Assert.False(navigation.IsAnyRoadBlocked());

                // This close button is the panel's own, at (240, 15), not the exit button, so the
                // state returns to Navigation instead of asking for exit confirmation.
                screen.Tap(CloseButton);
                Assert.Equal(BaseApplicationStateNT.Navigation, screen.App.State);
            }
        }

        [Fact]
        public void InfoListsTheRoadWhoseObjectInfoGoSetsTheDestination()
        {
            using (MapScreen screen = new MapScreen())
            {
                screen.Tap(MapScreen.AcceptButton);
                DialogManagerNT dialogs = screen.Part<DialogManagerNT>("m_DialogManager");
                TargetPointListNT targets = screen.Part<NavigationNT>("m_Navigation").Routing.TargetPointList;

                LongPress(screen, OnRoad);
                screen.Tap(InfoButton);
                Assert.Equal(DialogManagerStateNT.FullInfoDialog, dialogs.State);
                // A paint comes between opening the full info list and tapping its first row, as
                // it does in both info tests.
                screen.Paint();

                screen.Tap(FirstRow);
                Assert.Equal(DialogManagerStateNT.ObjectInfoDialog, dialogs.State);

                screen.Tap(GoButton);
                // Go hides the dialogs and assigns the stop point from the object listed in the
                // first row.
                Assert.False(dialogs.IsVisible);
                Assert.NotEqual(TargetPointModeNT.NotAssigned, targets.StopPoint.Mode);
                targets.Clear();
            }
        }

        [Fact]
        public void ShowOnMapFromObjectInfoCentresTheMapOnTheObjectAndBackReturns()
        {
            using (MapScreen screen = new MapScreen())
            {
                screen.Tap(MapScreen.AcceptButton);
                DialogManagerNT dialogs = screen.Part<DialogManagerNT>("m_DialogManager");

                LongPress(screen, OnRoad);
                screen.Tap(InfoButton);
                screen.Paint();
                screen.Tap(FirstRow);
                screen.Tap(ShowOnMapButton);

                Assert.Equal(DialogManagerStateNT.ShowOnMapDialog, dialogs.State);
                Assert.True(screen.App.IsMapVisible());
                int level, latitude, longitude;
                MapScreen.MapView(out level, out latitude, out longitude);
                // The engine's map centre equals the dialog manager's RecenterMapLocation, so
                // show-on-map centres the view on that location while the map is visible.
                Assert.Equal(dialogs.RecenterMapLocation.Latitude, latitude);
                Assert.Equal(dialogs.RecenterMapLocation.Longitude, longitude);

                // The back button at the top left returns to object info rather than to the plain
                // map.
                screen.Tap(ShowOnMapBackButton);
                Assert.Equal(DialogManagerStateNT.ObjectInfoDialog, dialogs.State);
            }
        }
    }
}
