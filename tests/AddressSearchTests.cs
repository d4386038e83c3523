/*
 * Drives the program as a user would, tapping fixed pixel points on a MapScreen and typing through
 * the on-screen keyboard, then checks the outcome by reading private fields through reflection.
 * Settle pumps the program's current AsynchronousOperationNT (paint, then timer) so that list
 * searches finish before the next tap. Every test starts from StartAtWhereToGo and ends in a
 * finally with Restore, because ApplicationSettingsNT.Instance, the target point list and
 * StorageNT.Instance are shared singletons that would otherwise leak one test's choices into the
 * next. The walk through the dialogs is read from the top of the dialog manager's state stack
 * after each step.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.Dialogs;
using ZenriTix.OBTATIX.FenteNor.Manageres;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.Storage;
using Xunit;

namespace FenteNor.Tests
{
    /// <summary>
    /// Where to go, the address search, recall, the keyboard, the walkway option and drive me home, tapped
    /// from the program's start on the 320x240 screen (MapScreen) over the engine stand-in's map data. The
    /// list searches run as MainFormNT's timers run them: a paint starts the operation, the 1 s timer moves it on.
    /// </summary>
    public class AddressSearchTests
    {
        // Main menu and where-to-go buttons.
        internal static readonly Point MenuButton = new Point(295, 228);
        internal static readonly Point WhereToGo = new Point(32, 65);
        /// <summary>
        /// DriveMeHome is a main-menu point and shares its row with WhereToGo; the Wtg points are
        /// only meaningful once the Where to go dialog is on top.
        /// </summary>
        internal static readonly Point DriveMeHome = new Point(229, 65);
        internal static readonly Point WtgAddress = new Point(82, 65);
        internal static readonly Point WtgHome = new Point(180, 65);
        internal static readonly Point WtgPoi = new Point(82, 133);
        // Search address dialog.
        internal static readonly Point CountryBox = new Point(200, 58);
        internal static readonly Point CityBox = new Point(200, 95);
        internal static readonly Point StreetBox = new Point(200, 132);
        internal static readonly Point NumberBox = new Point(170, 170);
        /// <summary>
        /// Switches the city box to a ZIP box in the same place, so CityBox is then tapped to enter
        /// a ZIP.
        /// </summary>
        internal static readonly Point ZipCityToggle = new Point(264, 172);
        internal static readonly Point ShowOnMap = new Point(40, 212);
        internal static readonly Point Recall = new Point(110, 212);
        internal static readonly Point Go = new Point(274, 212);
        /// <summary>
        /// A point on the show-on-map screen, not on the search dialog; it returns to the search.
        /// </summary>
        internal static readonly Point ShowOnMapBack = new Point(15, 15);
        // Keyboard: the accept and back buttons, the clear key; first list row.
        internal static readonly Point KeyAccept = new Point(264, 210);
        /// <summary>
        /// Leaves the keyboard without taking its text; the search address keeps whatever it had
        /// before.
        /// </summary>
        internal static readonly Point KeyBack = new Point(264, 62);
        internal static readonly Point KeyClear = new Point(133, 218);
        /// <summary>
        /// Rows are about 38 pixels apart; a row point that has no list entry under it selects
        /// nothing.
        /// </summary>
        internal static readonly Point FirstRow = new Point(100, 58);
        internal static readonly Point SecondRow = new Point(100, 97);
        internal static readonly Point ThirdRow = new Point(100, 135);

        /// <summary>The key of a letter or digit on the keyboard's current page (6 keys a row).</summary>
        internal static Point Key(char c)
        {
            // Only upper-case A to Z and the digits are on these pages. Any other character gives
            // index -1, and X[-1] then throws IndexOutOfRangeException.
            string Page = char.IsDigit(c) ? "1234567890" : "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            int i = Page.IndexOf(c);
            int[] X = { 22, 60, 96, 133, 170, 207 };
            // For example, 'H' has index 7, so X is X[7 % 6] = 60 and Y is 78 + 35 * 1 = 113. For
            // '0', with index 9, the key is at (133, 113).
            return new Point(X[i % 6], 78 + 35 * (i / 6));
        }

        internal static void Type(MapScreen Screen, string Text)
        {
            foreach (char c in Text)
            {
                Screen.Tap(Key(c));
            }
        }

        /// <summary>Paints and runs the 1 s timer until no list search is left running.</summary>
        internal static void Settle(MapScreen Screen)
        {
            // At most 20 rounds of about 10 ms each. If the operation is still running after that,
            // the method returns without failing, and the following assertion shows the unfinished
            // state.
            for (int i = 0; i < 20; i++)
            {
                // The paint comes before the check because a paint is what starts a pending
                // operation; checking first would see nothing running and return too early.
                Screen.Paint();
                AsynchronousOperationNT Operation = AsynchronousOperationNT.CurrentOperation;
                if (Operation == null || Operation.CurrentState == AsynchronousOperationStateNT.IDLE_OPERATION)
                {
                    return;
                }
                Operation.OnTimer();
                System.Threading.Thread.Sleep(10);
            }
        }

        internal static void TapAndSettle(MapScreen Screen, Point Location)
        {
            Screen.Tap(Location);
            Settle(Screen);
        }

        internal static T Field<T>(object Owner, string Name)
        {
            // Only private instance fields declared on the object's own runtime type are found. A
            // misspelt name makes GetField return null, so GetValue throws NullReferenceException
            // rather than failing an assertion.
            return (T)Owner.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Owner);
        }

        internal static DialogManagerNT Dialogs(MapScreen Screen)
        {
            return Screen.Part<DialogManagerNT>("m_DialogManager");
        }

        internal static DialogManagerStateNT Top(MapScreen Screen)
        {
            // The dialog shown on top is the current entry of the manager's state stack, so this
            // also tells which dialog a Back or Close returned to.
            return Field<DialogManagerStateStackNT>(Dialogs(Screen), "m_StateStack").Current;
        }

        internal static MapAddressNT Searched(MapScreen Screen)
        {
            // The address the search dialog has built so far; its Type shows how far the search
            // got (None, Zip, street, Building).
            return Field<SearchAddressDialogNT>(Dialogs(Screen), "m_SearchAddressDialog").MapAddress;
        }

        /// <summary>Starts the program, accepts the warning and opens Where to go.</summary>
        internal static MapScreen StartAtWhereToGo()
        {
            // The last-used address is cleared before the screen is built so that the address
            // search opens empty, with the country keyboard shown by itself.
            ApplicationSettingsNT.Instance.ClearLastUsed();
            MapScreen Screen = new MapScreen();
            Screen.Tap(MapScreen.AcceptButton);
            Screen.Tap(MenuButton);
            Screen.Tap(WhereToGo);
            Assert.Equal(DialogManagerStateNT.WTGDialog, Top(Screen));
            return Screen;
        }

        /// <summary>Puts the singletons the program changed back as a fresh start has them.</summary>
        internal static void Restore()
        {
            // The order matters little, but all three are needed: tests change routing options
            // (walkway avoidance), Go stores a last-used address, and Go also sets a routing
            // target.
            ApplicationSettingsNT.Instance.ResetToDefaultOptions();
            ApplicationSettingsNT.Instance.ClearLastUsed();
            TargetPointListNT.NT_ClearTargetPointList();
        }

        /// <summary>Country, city and street each typed in part on the keyboard; the lists pick the one match.</summary>
        private static void TypeBerlinFriedrichstrasse(MapScreen Screen)
        {
            // After these steps the search dialog is back on top with country, city and street
            // set, but no building number yet.
            TapAndSettle(Screen, WtgAddress);           // no address yet: the country keyboard opens by itself
            Type(Screen, "D");
            TapAndSettle(Screen, KeyAccept);
            TapAndSettle(Screen, CityBox);
            Type(Screen, "BERL");
            TapAndSettle(Screen, KeyAccept);
            TapAndSettle(Screen, StreetBox);
            Type(Screen, "FR");
            TapAndSettle(Screen, KeyAccept);
        }

        [Fact]
        public void WhereToGoButtonsLeadWhereTheDialogManagerWiresThem()
        {
            try
            {
                using (MapScreen Screen = StartAtWhereToGo())
                {
                    TapAndSettle(Screen, WtgPoi);
                    Assert.Equal(DialogManagerStateNT.FindPOIDialog, Top(Screen));
                    // The same point is Main menu here and on Where to go (test DriveMeHome uses
                    // it from there).
                    Screen.Tap(new Point(205, 210));         // Main menu
                    Assert.Equal(DialogManagerStateNT.MainMenuDialog, Top(Screen));
                    Screen.Tap(WhereToGo);
                    TapAndSettle(Screen, new Point(180, 133));   // Contact
                    Assert.Equal(DialogManagerStateNT.MarkListDialog, Top(Screen));
                    Screen.Tap(new Point(264, 15));          // the folder list's Close: back to Where to go
                    Assert.Equal(DialogManagerStateNT.WTGDialog, Top(Screen));
                    TapAndSettle(Screen, WtgAddress);
                    // The keyboard is pushed over the search dialog, so Back pops one level and
                    // shows the search underneath, not Where to go.
                    Assert.Equal(DialogManagerStateNT.KeyboardDialog, Top(Screen));   // the country keyboard over the search
                    Screen.Tap(KeyBack);
                    Assert.Equal(DialogManagerStateNT.SearchAddressDialog, Top(Screen));
                    Screen.Tap(new Point(264, 15));          // the search's Close: back to Where to go
                    Assert.Equal(DialogManagerStateNT.WTGDialog, Top(Screen));
                    Screen.Tap(new Point(15, 210));          // Map
                    // Map hides the whole dialog stack rather than popping one level.
                    Assert.False(Dialogs(Screen).IsVisible);
                }
            }
            finally
            {
                Restore();
            }
        }

        [Fact]
        public void AnAddressTypedInPartIsShownOnTheMapThenDrivenTo()
        {
            try
            {
                using (MapScreen Screen = StartAtWhereToGo())
                {
                    TypeBerlinFriedrichstrasse(Screen);
                    TapAndSettle(Screen, NumberBox);
                    Type(Screen, "120");
                    TapAndSettle(Screen, KeyAccept);

                    // Accepting "120" in the number box completes the address to a building
                    // without a list, so Type is Building.
                    MapAddressNT Address = Searched(Screen);
                    Assert.Equal(DialogManagerStateNT.SearchAddressDialog, Top(Screen));
                    Assert.Equal(MapAddressTypeNT.Building, Address.Type);
                    Assert.Equal("Deutschland", Address.CountryName);
                    Assert.Equal("Berlin", Address.CityName);
                    Assert.Equal("Friedrichstrasse", Address.StreetName);
                    Assert.Equal("10117", Address.ZipCode);
                    Assert.Equal(120, Address.BuildingNumber);

                    Screen.Tap(ShowOnMap);
                    Assert.Equal(DialogManagerStateNT.ShowOnMapDialog, Top(Screen));
                    int Level, Latitude, Longitude;
                    MapScreen.MapView(out Level, out Latitude, out Longitude);
                    // The map's view centre may differ from the address by up to 2 units in either
                    // coordinate; for a latitude of 6894000 any value from 6893998 to 6894002
                    // passes.
                    Assert.InRange(Latitude, Address.Latitude - 2, Address.Latitude + 2);
                    Assert.InRange(Longitude, Address.Longitude - 2, Address.Longitude + 2);
                    Screen.Tap(ShowOnMapBack);

                    // Go does three things that the asserts below check: it closes the dialogs,
                    // sets the routing stop point to the address, and records the address both as
                    // the settings' last-used address and in the recent list.
                    Screen.Tap(Go);
                    Assert.False(Dialogs(Screen).IsVisible);
                    TargetPointNT Stop = Screen.Part<NavigationNT>("m_Navigation").Routing.StopPoint;
                    Assert.Equal(Address.Latitude, Stop.Latitude);
                    Assert.Equal(Address.Longitude, Stop.Longitude);
                    Assert.True(Address.IsEqual(ApplicationSettingsNT.Instance.SearchAddressLastUsed));
                    Assert.True(Address.IsEqual(Screen.Part<RecentlyUsedAddressListNT>("m_RecentlyUsedAddressList")[0]));
                }
            }
            finally
            {
                Restore();
            }
        }

        [Fact]
        public void AZipSearchFindsTheStreetsOfThatZipOnly()
        {
            try
            {
                using (MapScreen Screen = StartAtWhereToGo())
                {
                    TapAndSettle(Screen, WtgAddress);
                    Type(Screen, "D");
                    TapAndSettle(Screen, KeyAccept);
                    Screen.Tap(ZipCityToggle);
                    TapAndSettle(Screen, CityBox);           // the ZIP box takes the city box's place
                    Type(Screen, "14");                      // 14467 and 14057: the list offers both
                    TapAndSettle(Screen, KeyAccept);
                    Assert.Equal(DialogManagerStateNT.ZipListDialog, Top(Screen));
                    // The rows' text stays inside the rows.
                    ListViewNT List = Field<ListViewNT>(Field<ZipListDialogNT>(Dialogs(Screen), "m_ZipListDialog"), "m_ZipList");
                    // m_Lines is read through typeof(ListViewNT) so the private field is found
                    // even if the list's runtime type is a subclass.
                    foreach (ListItemNT Row in (ListItemNT[])typeof(ListViewNT).GetField("m_Lines", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(List))
                    {
                        // Each row's text must end between the row's left edge and its right edge,
                        // so text longer than the row would fail here.
                        Assert.InRange(Row.TextRectangle.Right, Row.X, Row.Right);
                    }
                    // The first row is 14467, so the search address becomes a ZIP-only address
                    // with that code.
                    TapAndSettle(Screen, FirstRow);
                    Assert.Equal(MapAddressTypeNT.Zip, Searched(Screen).Type);
                    Assert.Equal("14467", Searched(Screen).ZipCode);

                    // "B" leaves Breite and Berliner Strasse of Potsdam; Bernau's Berliner Strasse has another ZIP.
                    TapAndSettle(Screen, StreetBox);
                    Type(Screen, "B");
                    TapAndSettle(Screen, KeyAccept);
                    Assert.Equal(DialogManagerStateNT.AddressListDialog, Top(Screen));
                    // The street list holds only Potsdam's two B streets, and Berliner Strasse is
                    // the second row. A ZIP of 14467 on the chosen street shows that the street
                    // search stayed inside the chosen ZIP.
                    TapAndSettle(Screen, SecondRow);
                    MapAddressNT Address = Searched(Screen);
                    Assert.Equal("Berliner Strasse", Address.StreetName);
                    Assert.Equal("Potsdam", Address.CityName);
                    Assert.Equal("14467", Address.ZipCode);
                }
            }
            finally
            {
                Restore();
            }
        }

        [Fact]
        public void TheRecentAddressSurvivesARestartAndARecallFillsTheSearch()
        {
            StorageNT Storage = StorageNT.Instance;
            try
            {
                // A street-level address built directly, not through the dialogs, so that storage
                // can be checked on its own.
                MapAddressNT Street = MapAddressNT.CreateStreet(6894000, 1490000, "Deutschland", "Berlin", "Berlin", "Berlin",
                    "Berlin", "Behrenstrasse", "10117", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                RecentlyUsedAddressListNT Recent = new RecentlyUsedAddressListNT();
                Recent.AddMapAddress(Street);
                ApplicationSettingsNT.Instance.SearchAddressLastUsed = Street;
                // Only the recent-address list is attached. The settings' last-used address is set
                // separately above, yet it is also expected back after loading.
                Storage.Initialize(null, null, null, null, Recent);
                Storage.SaveUserData();

                // The live value is cleared and a fresh empty list is attached before loading, so
                // the asserts below can only pass if the data came from the saved file.
                ApplicationSettingsNT.Instance.ClearLastUsed();
                RecentlyUsedAddressListNT Loaded = new RecentlyUsedAddressListNT();
                Storage.Initialize(null, null, null, null, Loaded);
                Assert.True(Storage.LoadUserData());
                Assert.Equal(1, Loaded.Count);
                Assert.True(Street.IsEqual(Loaded[0]));
                Assert.True(Street.IsEqual(ApplicationSettingsNT.Instance.SearchAddressLastUsed));
            }
            finally
            {
                // The lists are detached before the file is deleted, and the file is deleted so
                // that no later test or start loads this address.
                Storage.Initialize(null, null, null, null, null);
                System.IO.File.Delete(Storage.FileName);
                Restore();
            }

            try
            {
                using (MapScreen Screen = StartAtWhereToGo())
                {
                    TypeBerlinFriedrichstrasse(Screen);
                    // Going to Friedrichstrasse puts it into the recent list that Recall shows
                    // below.
                    Screen.Tap(Go);
                    Screen.Tap(MenuButton);
                    Screen.Tap(WhereToGo);
                    TapAndSettle(Screen, WtgAddress);
                    // The search reopens on the previous address. Clearing the country and
                    // choosing Italia changes it, so the recall can be seen to overwrite it.
                    Screen.Tap(CountryBox);
                    Screen.Tap(KeyClear);
                    Type(Screen, "I");
                    TapAndSettle(Screen, KeyAccept);
                    Assert.Equal("Italia", Searched(Screen).CountryName);

                    Screen.Tap(Recall);
                    Assert.Equal(DialogManagerStateNT.SelectRecentlyUsedAddressDialog, Top(Screen));
                    // A single paint is done before tapping the row, instead of Settle.
                    Screen.Paint();
                    Screen.Tap(FirstRow);
                    Assert.Equal(DialogManagerStateNT.SearchAddressDialog, Top(Screen));
                    // The recalled entry replaces the whole search address: the street and city of
                    // Berlin come back even though the country had been changed to Italia.
                    Assert.Equal("Friedrichstrasse", Searched(Screen).StreetName);
                    Assert.Equal("Berlin", Searched(Screen).CityName);
                }
            }
            finally
            {
                Restore();
            }
        }

        [Fact]
        public void TheKeyboardRefusesALetterNoNameContinuesAndItsCancelClosesTheList()
        {
            try
            {
                using (MapScreen Screen = StartAtWhereToGo())
                {
                    TapAndSettle(Screen, WtgAddress);
                    KeyboardDialogNT Keyboard = Field<KeyboardDialogNT>(Dialogs(Screen), "m_KeyboardDialog");
                    Type(Screen, "X");                       // no country starts with X
                    // A key that would start no name is ignored, so the text stays empty instead
                    // of becoming "X".
                    Assert.Equal(string.Empty, Keyboard.Text);
                    Type(Screen, "E");
                    Type(Screen, "Q");                       // "Espana" goes on with s, not q
                    Assert.Equal("E", Keyboard.Text);

                    Screen.Tap(KeyBack);
                    Assert.Equal(DialogManagerStateNT.SearchAddressDialog, Top(Screen));
                    // Leaving the keyboard with Back sets no country, even though "E" was typed.
                    Assert.Equal(MapAddressTypeNT.None, Searched(Screen).Type);
                }
            }
            finally
            {
                Restore();
            }
        }

        [Fact]
        public void GoingToAWalkwayWhileWalkwaysAreAvoidedOffersTheClosestOrdinaryRoad()
        {
            try
            {
                using (MapScreen Screen = StartAtWhereToGo())
                {
                    ApplicationSettingsNT Settings = ApplicationSettingsNT.Instance;
                    // Every routing option is passed back with its current value except the
                    // seventh argument, which is set to true; the last assert confirms that this
                    // is the avoid-walkway option. Restore puts it back.
                    Settings.AssignRoutingParameters(Settings.RoutingOffRoad, Settings.RoutingFastTime, Settings.RoutingShorterDistance,
                        Settings.RoutingLeastTurns, Settings.RoutingAvoidTollRoad, Settings.RoutingAvoidHighway, true,
                        Settings.RoutingAvoidUTurn, Settings.RoutingAvoidFerryRoad, Settings.RoutingAvoidBuiltUpAreas,
                        Settings.RoutingAvoidUnpavedRoads);
                    TapAndSettle(Screen, WtgAddress);
                    Type(Screen, "E");
                    TapAndSettle(Screen, KeyAccept);
                    TapAndSettle(Screen, CityBox);
                    Type(Screen, "M");                       // Madrid and Mostoles: the city list shows both
                    TapAndSettle(Screen, KeyAccept);
                    Assert.Equal(DialogManagerStateNT.CityListDialog, Top(Screen));
                    TapAndSettle(Screen, FirstRow);
                    Assert.Equal("Madrid", Searched(Screen).CityName);
                    TapAndSettle(Screen, StreetBox);
                    Type(Screen, "C");                       // Calle de Alcala, Calle Mayor, Calle de Preciados
                    TapAndSettle(Screen, KeyAccept);
                    // The third street, Calle de Preciados, is a walkway, which makes Go ask what
                    // to do.
                    TapAndSettle(Screen, ThirdRow);
                    Assert.True(Searched(Screen).IsWalkway);
                    TapAndSettle(Screen, NumberBox);
                    Type(Screen, "20");
                    TapAndSettle(Screen, KeyAccept);         // the building list takes its one match by itself
                    Assert.Equal(20, Searched(Screen).BuildingNumber);
                    Assert.True(Searched(Screen).IsWalkway);

                    Screen.Tap(Go);
                    // Because walkways are avoided and the target is a walkway, Go shows the
                    // walkway option dialog instead of routing at once.
                    Assert.Equal(DialogManagerStateNT.WalkwayOptionDialogNT, Top(Screen));
                    Screen.Tap(new Point(178, 165));         // go to the nearest ordinary road
                    Assert.False(Dialogs(Screen).IsVisible);
                    // Choosing the nearest ordinary road replaces the search address with that
                    // road, and the stop point follows it.
                    MapAddressNT Closest = Searched(Screen);
                    Assert.False(Closest.IsWalkway);
                    Assert.NotEqual("Calle de Preciados", Closest.StreetName);
                    TargetPointNT Stop = Screen.Part<NavigationNT>("m_Navigation").Routing.StopPoint;
                    Assert.Equal(Closest.Latitude, Stop.Latitude);
                    // Taking the nearest road does not change the setting; walkways are still
                    // avoided afterwards.
                    Assert.True(Settings.RoutingAvoidWalkway);
                }
            }
            finally
            {
                Restore();
            }
        }

        [Fact]
        public void DriveMeHomeIsOffWithoutAHomeMarkAndRoutesToItsRoad()
        {
            try
            {
                using (MapScreen Screen = StartAtWhereToGo())
                {
                    NavigationNT Navigation = Screen.Part<NavigationNT>("m_Navigation");
                    // With no home mark set, the Home button leaves Where to go on top.
                    Screen.Tap(WtgHome);
                    Assert.Equal(DialogManagerStateNT.WTGDialog, Top(Screen));

                    // Home 20 m north of Unter den Linden.
                    double Lat = 52.5172, Lon = 13.3850;
                    int MercatorLatitude = 0, MercatorLongitude = 0;
                    // The degrees are converted by ref into the program's integer Mercator units,
                    // which MarkPointNT takes.
                    NTWrapper.NT_DegreeToMercator(ref Lat, ref Lon, ref MercatorLatitude, ref MercatorLongitude);
                    Screen.Part<MarkListNT>("m_MarkList").HomeMark = new MarkPointNT(MercatorLatitude, MercatorLongitude,
                        DateTime.UtcNow, "Home", string.Empty, MarkPointNT.DEFAULT_ICON_INDEX);
                    Screen.Tap(new Point(205, 210));         // Main menu
                    Assert.Equal(DialogManagerStateNT.MainMenuDialog, Top(Screen));
                    Screen.Tap(DriveMeHome);
                    Assert.False(Dialogs(Screen).IsVisible);
                    // The expected road is computed independently through the same routing's
                    // FindNearestRoad for the home mark. The stop point must then be on that road,
                    // not on the home mark itself, which lies 20 m away from it.
                    MapAddressNT Road = Navigation.Routing.FindNearestRoad(Screen.Part<MarkListNT>("m_MarkList").HomeMark);
                    Assert.Equal("Unter den Linden", Road.StreetName);
                    Assert.Equal(Road.Latitude, Navigation.Routing.StopPoint.Latitude);
                    Assert.Equal(Road.Longitude, Navigation.Routing.StopPoint.Longitude);
                }
            }
            finally
            {
                Restore();
            }
        }
    }
}
