using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.Dialogs;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Panels;
using ZenriTix.OBTATIX.FenteNor.Storage;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using Xunit;

namespace FenteNor.Tests
{
    /// <summary>
    /// The map engine's jobs through the program's own classes: a route built by NavigationNT/RoutingNT
    /// around a blocked road, a city and street search through the search dialogs, and the user data kept
    /// in the engine's XML store. The engine reads the map data beside the exe (charts/mapdata.txt).
    /// </summary>
    public class EngineTests
    {

        /// <summary>As MainFormNT and BaseApplicationNT start the engine: paths from project.info.</summary>
        private static void StartEngine()
        {
            SystemConfigFileNT SysFile = new SystemConfigFileNT();
            SysFile.Parse();
            ConstantsNT.CHARTS_PATH = SysFile.GetPathString("chartpath");
            ConstantsNT.CARD_ROOT_DIRECTORY = SysFile.GetPathString("rootpath");
            NTWrapper.NT_InitializeWithPath(MapPresentationModeNT.Terrestrial, ConstantsNT.SWVersion,
                                            ConstantsNT.CHARTS_PATH, ConstantsNT.CARD_ROOT_DIRECTORY,
                                            ConstantsNT.APPLICATION_DIRECTORY, ConstantsNT.DEBUG_LOG_PATH);
        }

        private static void StopEngine()
        {
            ConstantsNT.CHARTS_PATH = string.Empty;
            ConstantsNT.CARD_ROOT_DIRECTORY = string.Empty;
        }

        /// <summary>
        /// Lays a dialog out on the 320x240 screen as BaseApplicationNT and the dialog manager do, so its
        /// list has rows to select.
        /// </summary>
        private static void Show(ContentDialogNT Dialog, Rectangle Screen)
        {
            LayoutNT.Refresh(Screen, BaseScreenResolutionNT.BSR_320x240, ConstantsNT.SWVersion);
            ListViewNT.OnResize();
            Dialog.ParentRectangle = Screen;
            Dialog.Visible = true;
            Dialog.CalculateChildLayout();
        }

        /// <summary>
        /// Two position updates at the start, as the navigation timer gives them: the first starts the
        /// requested calculation through the waiting panel, the second reads the guidance.
        /// </summary>
        private static void Drive(RoutingNT Routing, LocationNT Start)
        {
            Assert.True(Routing.UpdateCurrentLocation(RouteBench.FixAt(Start)));
            Assert.False(Routing.UpdateCurrentLocation(RouteBench.FixAt(Start)));
            Assert.True(Routing.IsCalculated);
            Assert.True(Routing.IsOnRoute);
        }

        /// <summary>
        /// Runs Body with a NavigationNT on the started engine, its waiting panel doing what the real one
        /// does with the callbacks it is handed; the engine's lists and the debug panel are left as found.
        /// </summary>
        private static void WithNavigation(Action<NavigationNT> Body)
        {
            FieldInfo DebugPanelField = typeof(DebugPanelNT).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static);
            bool HadDebugPanel = DebugPanelNT.Instance != null;
            StartEngine();
            TargetPointListNT.NT_ClearTargetPointList();
            NavigationNT Navigation = new NavigationNT();
            try
            {
                DebugPanelNT.Initialize(new MapScreen.Window(), new Rectangle(0, 0, 320, 240));
                Navigation.Routing.OnWaitingPanelEvent += (Title, Normal, Failed, NormalButton, FailedButton, Starting, Progress, Terminated) =>
                {
                    bool IsFinished = false, IsSuccess = false;
                    int Value = 0;
                    Starting();
                    while (!IsFinished) Progress(out IsFinished, ref Value, out IsSuccess);
                    Assert.True(IsSuccess);
                    Terminated(false);
                };
                Body(Navigation);
            }
            finally
            {
                Navigation.FullDestroyRoute();
                NTWrapper.NT_ClearBlockedRoad();
                TargetPointListNT.NT_ClearTargetPointList();
                Navigation.Dispose();
                if (!HadDebugPanel) DebugPanelField.SetValue(null, null);
                StopEngine();
            }
        }

        [Fact]
        public void RouteGoesRoundABlockedRoadAndBackWhenItIsFreed()
        {
            WithNavigation(Navigation =>
            {
                RoutingNT Routing = Navigation.Routing;
                // From Ebertstrasse to Friedrichstrasse, both 100 m south of Unter den Linden; Behrenstrasse
                // runs 170 m south of the two points.
                LocationNT Start = RouteBench.At(52.5160, 13.3770);
                Navigation.AssignStartPoint(Routing.FindNearestRoad(Start, 0, 0, 0.05, false));
                Navigation.AssignStopPoint(Routing.FindNearestRoad(RouteBench.At(52.5160, 13.3890), 0, 0, 0.05, false));
                Assert.Equal(2, Routing.TargetPointList.Count);

                Drive(Routing, Start);
                Assert.Equal("Unter den Linden", Routing.NextExitRoadName);
                Assert.InRange(Routing.RemainingDistance, 1.00, 1.07);   // 0.11 + 0.81 + 0.11 km

                LocationNT OnLinden = RouteBench.At(52.5170, 13.3860);
                Assert.True(Navigation.AddBlockedRoad(OnLinden));
                Assert.True(Navigation.IsBlockedRoad(OnLinden));
                Drive(Routing, Start);
                Assert.Equal("Behrenstrasse", Routing.NextExitRoadName);
                Assert.InRange(Routing.RemainingDistance, 1.11, 1.18);   // 0.17 + 0.81 + 0.17 km

                // The handle the engine gives back on delete finds the entry the add made.
                Assert.True(Navigation.RemoveBlockedRoad(OnLinden));
                Assert.False(Navigation.IsAnyRoadBlocked());
                Drive(Routing, Start);
                Assert.Equal("Unter den Linden", Routing.NextExitRoadName);
            });
        }

        [Fact]
        public void RemainingTimeCountsTheRoadAheadAtItsOwnSpeed()
        {
            WithNavigation(Navigation =>
            {
                RoutingNT Routing = Navigation.Routing;
                // Along the A115 motorway (110 km/h), then Kaiserdamm and Strasse des 17. Juni (60 km/h).
                LocationNT Start = RouteBench.At(52.4700, 13.2000);
                Navigation.AssignStartPoint(Routing.FindNearestRoad(Start, 0, 0, 0.05, false));
                Navigation.AssignStopPoint(Routing.FindNearestRoad(RouteBench.At(52.5150, 13.3500), 0, 0, 0.05, false));
                Drive(Routing, Start);

                // Halfway along Kaiserdamm, only 60 km/h roads are left to drive.
                Assert.False(Routing.UpdateCurrentLocation(RouteBench.FixAt(RouteBench.At(52.5100, 13.2900))));
                Assert.True(Routing.IsOnRoute);
                Assert.Equal("Strasse des 17. Juni", Routing.NextExitRoadName);
                double Expected = Routing.RemainingDistance / 60 * 3600;
                Assert.InRange(Routing.RemainingTime, Expected * 0.98, Expected * 1.02);
            });
        }

        [Fact]
        public void CityAndStreetSearchFindTheHouseThatMapMatchingNamesBack()
        {
            StartEngine();
            TargetPointListNT.NT_ClearTargetPointList();
            try
            {
                MapScreen.Window Window = new MapScreen.Window();
                Rectangle Screen = new Rectangle(0, 0, 320, 240);

                // The city box with the keyboard: "Ber" leaves Berlin and Bernau to choose from, "Berl"
                // picks Berlin by itself.
                CityListDialogNT Cities = new CityListDialogNT(Screen, Window);
                Show(Cities, Screen);
                Cities.StartUsing(MapAddressNT.CreateCountry(0, 0, "Deutschland"));
                Cities.AutoKeyboard();
                Cities.SearchCriteria = "Ber";
                Cities.FindCities();
                Cities.FindCitiesContinue(null);
                Cities.FindCitiesFinish(null);
                Assert.Null(Cities.SelectedMapAddress);
                Cities.AutoKeyboard();
                Cities.SearchCriteria = "Berl";
                Cities.FindCities();
                Cities.FindCitiesContinue(null);
                Cities.FindCitiesFinish(null);
                MapAddressNT City = Cities.SelectedMapAddress;
                Assert.Equal("Berlin", City.CityName);
                Assert.Equal("Deutschland", City.CountryName);

                // The street box without the keyboard, house number 100 wanted.
                City.DesiredBuildingNumber = 100;
                AddressListDialogNT Streets = new AddressListDialogNT(Screen, Window);
                Show(Streets, Screen);
                Streets.StartUsing(City, SearchModeNT.ByCityName, false);
                Streets.SearchCriteria = "Friedr";
                Streets.FindAddress();
                Streets.FindAddressContinue(null);
                Streets.FindAddressFinish(null);
                MapAddressNT House = Streets.SelectedMapAddress;
                Assert.Equal(MapAddressTypeNT.Building, House.Type);
                Assert.Equal("Friedrichstrasse", House.StreetName);
                Assert.Equal(100, House.BuildingNumber);

                // Map matching at the house's position names the same street and number.
                MapAddressNT Matched = new RoutingNT().FindNearestRoad(House, 0, 0, 0.05, false);
                Assert.Equal("Friedrichstrasse", Matched.StreetName);
                Assert.InRange(Matched.BuildingNumber, 99, 101);
            }
            finally
            {
                TargetPointListNT.NT_ClearTargetPointList();
                StopEngine();
            }
        }

        [Fact]
        public void MarksAndRecentCategoriesSurviveTheXmlStore()
        {
            string File = Path.Combine(Path.GetTempPath(), "enginetests_userdata_" + Path.GetRandomFileName() + ".xml");
            StorageNT Storage = StorageNT.Instance;
            try
            {
                MarkListNT Marks = new MarkListNT();
                Marks.FolderList.Add(new MarkFolderNT("Work"));
                DateTime Created = new DateTime(2008, 5, 17, 9, 30, 0);
                Marks.Add(new MarkPointNT(6894000, 1490000, Created, "Office <A&B>", "2nd \"floor\"", MarkPointNT.DEFAULT_ICON_INDEX, "Work"));
                RecentlyUsedCategoryListNT Categories = new RecentlyUsedCategoryListNT();
                Categories.Add(POICategoryNT.FindCategory(12));
                Categories.Add(POICategoryNT.FindCategory(9));

                Storage.FileName = File;
                Storage.Initialize(null, Marks, null, Categories, null);
                Storage.SaveUserData();

                MarkListNT LoadedMarks = new MarkListNT();
                RecentlyUsedCategoryListNT LoadedCategories = new RecentlyUsedCategoryListNT();
                Storage.Initialize(null, LoadedMarks, null, LoadedCategories, null);
                Assert.True(Storage.LoadUserData());

                Assert.Equal(1, LoadedMarks.Count);
                MarkPointNT Mark = LoadedMarks[0];
                Assert.Equal("Office <A&B>", Mark.Name);
                Assert.Equal("2nd \"floor\"", Mark.Description);
                Assert.Equal("Work", Mark.Folder);
                Assert.Equal(Created, Mark.CreationTime);
                Assert.Equal(6894000, Mark.Latitude);
                Assert.Equal(1490000, Mark.Longitude);
                Assert.Equal(2, LoadedCategories.Length);
                Assert.Equal(9, LoadedCategories[0].ID);
                Assert.Equal(12, LoadedCategories[1].ID);
            }
            finally
            {
                Storage.Initialize(null, null, null, null, null);
                Storage.FileName = null;
                System.IO.File.Delete(File);
            }
        }
    }
}
