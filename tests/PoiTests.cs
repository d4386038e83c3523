using System;
using System.Drawing;
using System.IO;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Dialogs;
using ZenriTix.OBTATIX.FenteNor.Manageres;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using Xunit;
using static FenteNor.Tests.AddressSearchTests;

namespace FenteNor.Tests
{
    /// <summary>
    /// Where to go → POI from the program's start (MapScreen): near a city of the data and near the GPS
    /// position, by category (group, category, results nearest first) and by name, a result opened in the
    /// object info and driven to.
    /// </summary>
    public class PoiTests
    {
        private static readonly Point NearMe = new Point(32, 65);
        private static readonly Point NearCity = new Point(229, 65);
        private static readonly Point ListBack = new Point(264, 62);
        private static readonly Point ByName = new Point(264, 210);
        private static readonly Point InfoGo = new Point(264, 210);
        private static readonly Point FourthRow = new Point(100, 176);

        private static TableViewNT Results(MapScreen Screen)
        {
            return Field<TableViewNT>(Field<SelectPOICategoryDialogNT>(Dialogs(Screen), "m_SelectPOICategoryDialog"), "m_PointOfInterestTable");
        }

        private static string Result(MapScreen Screen, int Index)
        {
            return ((MapObjectValueNT)Results(Screen).Values[Index]).MapObject.Name;
        }

        [Fact]
        public void PoisOfTwoCategoriesNearACityAndNearMeOneByNameOpenedAndDrivenTo()
        {
            string Gps = Path.Combine(Path.GetTempPath(), "search1011_gps_" + Path.GetRandomFileName() + ".nmea");
            // A fix on Unter den Linden at Friedrichstrasse, 52°31.080'N 13°23.100'E.
            File.WriteAllText(Gps, "$GPGGA,120000,5231.080,N,01323.100,E,1,08,0.9,40.0,M,46.9,M,,*70\r\n" +
                                   "$GPRMC,120000,A,5231.080,N,01323.100,E,000.0,000.0,141224,,,A*7C\r\n");
            try
            {
                Restore();
                using (MapScreen Screen = new MapScreen(Gps))
                {
                    Screen.Tap(MapScreen.AcceptButton);
                    Screen.Seconds(2);
                    Screen.Tap(MenuButton);
                    Screen.Tap(WhereToGo);

                    // Near a city: country and city lists as in the address search, then Food & drink → Restaurant.
                    TapAndSettle(Screen, WtgPoi);
                    TapAndSettle(Screen, NearCity);
                    Type(Screen, "D");
                    TapAndSettle(Screen, KeyAccept);
                    Type(Screen, "BERL");
                    TapAndSettle(Screen, KeyAccept);
                    Assert.Equal(DialogManagerStateNT.SelectPOICategoryDialog, Top(Screen));
                    TapAndSettle(Screen, FourthRow);
                    TapAndSettle(Screen, FourthRow);
                    Assert.Equal(4, Results(Screen).Values.Length);
                    Assert.Equal("Cafe Einstein", Result(Screen, 0));          // 200 m from Berlin's centre
                    Assert.Equal("Restaurant Borchardt", Result(Screen, 1));   // 280 m
                    Assert.Equal("Restaurante Botin", Result(Screen, 3));      // Madrid, farthest

                    // The engine draws the category icon into the row's placeholder.
                    Screen.Paint();
                    Assert.NotEqual(Screen.Rgb(40, 214), Screen.Rgb(40, 60));

                    // Near my position: Emergency → all categories finds the hospital.
                    TapAndSettle(Screen, new Point(264, 15));    // Close: Where to go
                    TapAndSettle(Screen, WtgPoi);
                    TapAndSettle(Screen, NearMe);
                    TapAndSettle(Screen, SecondRow);
                    TapAndSettle(Screen, FirstRow);
                    Assert.Single(Results(Screen).Values);
                    Assert.Equal("Charite", Result(Screen, 0));

                    // By a part of the name, from the groups.
                    TapAndSettle(Screen, ListBack);
                    TapAndSettle(Screen, ListBack);
                    TapAndSettle(Screen, ByName);
                    Assert.Equal(DialogManagerStateNT.KeyboardDialog, Top(Screen));
                    Type(Screen, "ADL");
                    TapAndSettle(Screen, KeyAccept);
                    Screen.Paint();
                    Assert.Single(Results(Screen).Values);
                    Assert.Equal("Hotel Adlon", Result(Screen, 0));

                    TapAndSettle(Screen, FirstRow);
                    Assert.Equal(DialogManagerStateNT.ObjectInfoDialog, Top(Screen));
                    RecentlyUsedCategoryListNT Recent = Field<RecentlyUsedCategoryListNT>(Dialogs(Screen), "m_RecentlyUsedCategoryList");
                    Assert.Equal(9, Recent[0].ID);                                  // hotel/motel

                    Screen.Tap(InfoGo);
                    Assert.False(Dialogs(Screen).IsVisible);
                    NavigationNT Navigation = Screen.Part<NavigationNT>("m_Navigation");
                    Assert.Equal("Unter den Linden", Navigation.Routing.FindNearestRoad(Navigation.Routing.StopPoint).StreetName);
                }
            }
            finally
            {
                Restore();
                File.Delete(Gps);
            }
        }
    }
}
