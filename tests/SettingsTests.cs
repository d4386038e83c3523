/*
 * Drives the settings dialogs the way a user would and checks the results in the
 * ApplicationSettingsNT singleton and in the StorageNT user-data file. Each test opens a dialog on
 * a 320x240 screen through Open. Item uses reflection over private fields to find a button, Tap
 * clicks its centre, and Ok presses OK. xUnit builds a new instance for each test, so the
 * constructor and Dispose run around every test. They reset the shared settings and delete the
 * file, so a saved file or a changed value can only come from the current test. Tests that change
 * global state (localization path, card root, backlight, storage lists) restore it in finally
 * blocks.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Dialogs;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Panels;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.Sound;
using ZenriTix.OBTATIX.FenteNor.Storage;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using Xunit;

namespace FenteNor.Tests
{
    /// <summary>
    /// The settings pages as the user works them: a tap on an item of a page, then OK.
    /// </summary>
    public class SettingsTests : IDisposable
    {

        /// <summary>
        /// Covers both private and public instance members, so Field reads either kind of field;
        /// static fields are not found with these flags.
        /// </summary>
        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// The singleton is shared with the dialogs under test, and every assertion about a setting
        /// reads it.
        /// </summary>
        private readonly ApplicationSettingsNT m_Settings = ApplicationSettingsNT.Instance;
        /// <summary>
        /// Taken once per instance; tests use File.Exists on this path to tell whether a save
        /// happened.
        /// </summary>
        private readonly string m_File = StorageNT.Instance.FileName;

        public SettingsTests()
        {
            // File.Delete does not throw when the file is absent, so a fresh run with no saved
            // file starts the same way.
            File.Delete(m_File);
            m_Settings.ResetToDefaultOptions();
            // Static layout step, run before Open builds any dialog in the test.
            CommonSettingsDialogNT.OnResize();
        }

        public void Dispose()
        {
            m_Settings.ResetToDefaultOptions();
            // The culture is cleared as well, because ResetToDefaultOptions is run before it and a
            // language chosen by a test must not reach the next one.
            m_Settings.Culture = string.Empty;
            File.Delete(m_File);
        }

        private static object Field(object o, string name)
        {
            // If the name is not a field, GetField returns null and the GetValue call throws, so a
            // misspelt field name fails the test at once.
            return o.GetType().GetField(name, Any).GetValue(o);
        }

        private static Point Centre(ButtonNT p)
        {
            Rectangle r = p.AbsoluteRectangle;
            // Integer division gives the centre: a rectangle at (10, 20) sized 61x30 yields (40,
            // 35).
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        private static CommonSettingsDialogNT Open(CommonSettingsTypeNT type)
        {
            CommonSettingsDialogNT dialog = new CommonSettingsDialogNT(new Rectangle(0, 0, 320, 240), new MapScreen.Window());
            // The parent rectangle equals the dialog's own, so the absolute button rectangles used
            // by Centre are screen coordinates.
            dialog.ParentRectangle = new Rectangle(0, 0, 320, 240);
            dialog.Visible = true;
            // The type chooses which settings pages the dialog builds.
            dialog.StartUsing(type);
            return dialog;
        }

        /// <summary>The item button of element Element on page Page, as the page lays it out.</summary>
        private static ButtonNT Item(CommonSettingsDialogNT dialog, int Page, int Element, int Index, string Array = "m_ButtonArray")
        {
            // Pages are reached only by tapping the right arrow, so the dialog's own paging runs.
            // The loop stops only when CurrentPage equals Page.
            while (dialog.CurrentPage != Page)
            {
                dialog.MouseClick(Centre((ButtonNT)Field(dialog, "m_RightButton")), false);
            }
            Array pages = (Array)Field(dialog, "m_Pages");
            // m_Pages is read as an Array of page objects. Each page exposes ElementArray as a
            // property, read here by reflection. For example, Item(dialog, 1, 0, 2) takes element
            // 0 of page 1.
            object element = ((Array)pages.GetValue(Page).GetType().GetProperty("ElementArray").GetValue(pages.GetValue(Page))).GetValue(Element);
            object buttons = Field(element, Array);
            // The named field may hold an array, such as m_ButtonArray, or a single button, such
            // as m_RightButton or m_Button. For a single button, Index is ignored.
            return (ButtonNT)(buttons is Array ? ((Array)buttons).GetValue(Index) : buttons);
        }

        private static void Tap(CommonSettingsDialogNT dialog, ButtonNT button)
        {
            // MouseClick returns whether the click was handled, so a tap that hits no control
            // fails here.
            Assert.True(dialog.MouseClick(Centre(button), false));
        }

        private static bool Ok(CommonSettingsDialogNT dialog)
        {
            bool back = false;
            // The handler records whether pressing OK made the dialog raise its back event. It is
            // never removed, but each Open builds a new dialog.
            dialog.OnBackEvent += (s, l, c) => back = true;
            // The OK button is clicked at its centre like any other tap; the click's return value
            // is ignored, and only the back event is reported.
            dialog.MouseClick(Centre((ButtonNT)Field(dialog, "m_OkButton")), false);
            return back;
        }

        [Fact] // OK applies the route preferences (avoid toll roads, shortest), saves through StorageNT and goes back.
        public void RoutePreferencesOkAppliesSavesAndGoesBack()
        {
            CommonSettingsDialogNT dialog = Open(CommonSettingsTypeNT.Routing);
            Tap(dialog, Item(dialog, 0, 0, 0));
            Tap(dialog, Item(dialog, 1, 0, 2));
            // Before OK, the taps change no setting and write no file: the dialog keeps the
            // choices until it is confirmed.
            Assert.False(m_Settings.RoutingAvoidTollRoad);
            Assert.False(File.Exists(m_File));

            Assert.True(Ok(dialog));
            Assert.True(m_Settings.RoutingAvoidTollRoad);
            Assert.True(m_Settings.RoutingShorterDistance);
            Assert.False(m_Settings.RoutingFastTime);
            Assert.True(File.Exists(m_File));
        }

        [Fact] // One choice sets distance, speed and altitude; this build shows only that page.
        public void MilesSetDistanceSpeedAndAltitudeTogether()
        {
            CommonSettingsDialogNT dialog = Open(CommonSettingsTypeNT.GeneralSettings);
            // m_Pages holds exactly one page for this type.
            Assert.Equal(1, ((Array)Field(dialog, "m_Pages")).Length);

            Tap(dialog, Item(dialog, 0, 0, 0));
            Ok(dialog);

            Assert.Equal(UnitFormatsNT.DISTANCE_FORMAT.STATUE_MILES, m_Settings.UnitFormats.DistanceFormat);
            Assert.Equal(UnitFormatsNT.SPEED_FORMAT.MILES_PER_HOUR, m_Settings.UnitFormats.SpeedFormat);
            // Altitude has its own enum, and its STATUE_MILES value is expected here as well.
            Assert.Equal(UnitFormatsNT.ALTITUDE_FORMAT.STATUE_MILES, m_Settings.UnitFormats.AltitudeFormat);
        }

        [Fact] // A language from locals/*Strings.<culture>.resources is listed and its texts are used.
        public void LanguageFileInLocalsIsListedAndUsed()
        {
            // A random folder name keeps repeated runs from reusing an earlier folder.
            string folder = Path.Combine(Path.GetTempPath(), "settings1516_locals_" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // ResourceWriter writes the .resources file when it is disposed at the end of the
            // using block, which is before LocalizerNT scans the folder.
            using (System.Resources.ResourceWriter writer = new System.Resources.ResourceWriter(Path.Combine(folder, "Strings.de-DE.resources")))
            {
                writer.AddResource("SETTINGS_LANGUAGE_LANGUAGE", "Deutsch");
                writer.AddResource("MAIN_MENU_DIALOG_TITLE", "Hauptmenue");
            }
            // Global path, pointed at the new folder before the scan and cleared in finally.
            ConstantsNT.LOCALIZATION_PATH = folder;
            // Kept so that the global language list can be put back in finally.
            LanguageNT[] before = LocalizerNT.AvailableLanguages;
            try
            {
                // What LocalizerNT finds at start in the locals folder, English being built in.
                System.Collections.ArrayList found = new System.Collections.ArrayList(before);
                // The private static scan is called with a list that already holds the current
                // languages. The test then reads the last entry, so the German language is
                // expected to be appended after them.
                typeof(LocalizerNT).GetMethod("GetTextResources", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { found });
                LanguageNT german = (LanguageNT)found[found.Count - 1];
                Assert.Equal("de-DE", german.CultureID);
                Assert.Equal("Deutsch", german.CultureLocalizedName);

                // The list is installed globally so that the culture set next can be matched.
                LocalizerNT.AvailableLanguages = (LanguageNT[])found.ToArray(typeof(LanguageNT));
                m_Settings.Culture = "de-DE";
                Assert.Equal("Hauptmenue", LocalizerNT.Localize("MAIN_MENU_DIALOG_TITLE"));
            }
            finally
            {
                m_Settings.Culture = string.Empty;
                LocalizerNT.Localize("MAIN_MENU_DIALOG_TITLE");
                LocalizerNT.AvailableLanguages = before;
                ConstantsNT.LOCALIZATION_PATH = string.Empty;
                // The recursive delete also removes the resources file written above.
                Directory.Delete(folder, true);
            }
        }

        [Fact] // A file of the voices folder is listed by the language dialog, and OK makes it the voice language.
        public void VoiceFileIsListedAndChosenInTheLanguageDialog()
        {
            string root = Path.Combine(Path.GetTempPath(), "settings_card_" + Path.GetRandomFileName());
            Directory.CreateDirectory(root);
            // The content is left empty, because only the file's name is listed and checked.
            File.WriteAllBytes(Path.Combine(root, "Voice.de-DE.resources"), new byte[0]);
            // The card root is set before SoundWrapperNT.Instance.Initialize, so the voice files
            // it finds come from this folder; finally clears the root and initializes again.
            ConstantsNT.CARD_ROOT_DIRECTORY = root;
            try
            {
                SoundWrapperNT.Instance.Initialize();
                ListViewNT.OnResize();
                LanguageDialogNT dialog = new LanguageDialogNT(new Rectangle(0, 0, 320, 240), new MapScreen.Window());
                dialog.ParentRectangle = new Rectangle(0, 0, 320, 240);
                dialog.Visible = true;
                // UpdateTable fills the rows. CalculateChildLayout then places the buttons, which
                // Centre needs to find the OK button.
                dialog.UpdateTable();
                dialog.CalculateChildLayout();
                TableViewNT voices = (TableViewNT)Field(dialog, "m_VoiceLanguagesView");
                // The folder holds exactly one voice file, so exactly one row is expected.
                Assert.Single(voices.Values);

                // The row is selected through the table itself rather than by a tap.
                voices.SelectedIndex = 0;
                dialog.MouseClick(Centre((ButtonNT)Field(dialog, "m_OkButton")), false);
                Assert.Equal("Voice.de-DE.resources", m_Settings.VoiceLanguage.FileName);
            }
            finally
            {
                // The voice language is cleared here, because it was set by OK during the test.
                m_Settings.VoiceLanguage = null;
                ConstantsNT.CARD_ROOT_DIRECTORY = string.Empty;
                SoundWrapperNT.Instance.Initialize();
                Directory.Delete(root, true);
            }
        }

        [Fact] // The brightness arrow reaches the backlight at once; night is stored as the palette.
        public void BrightnessArrowAndNightPalette()
        {
            CommonSettingsDialogNT dialog = Open(CommonSettingsTypeNT.DisplayOptions);
            int mode = 0, before = 0, status = 0, after = 0;
            // The current backlight is read first; before is restored in finally.
            NTWrapper.NT_GetBackLightValue(ref mode, ref before, ref status);
            try
            {
                // The right arrow of element 0 is a single button, so it is fetched by field name.
                Tap(dialog, Item(dialog, 0, 0, 0, "m_RightButton"));
                NTWrapper.NT_GetBackLightValue(ref mode, ref after, ref status);
                // The value changes after a single tap and without OK, by exactly one step: for
                // example, 3 becomes 4.
                Assert.Equal(before + 1, after);

                // Element 1, button 1 is the night choice; it is stored only once OK is pressed.
                Tap(dialog, Item(dialog, 0, 1, 1));
                Ok(dialog);
                Assert.Equal(NTWrapper.PaletteMode.NIGHT_PALETTE_MODE, m_Settings.PaletteMode);
            }
            finally
            {
                // Runs even if an assertion fails, so the device backlight is left as it was
                // found.
                NTWrapper.NT_SetBackLightValue(mode, before);
            }
        }

        [Fact] // The stored voice-prompt mode shows selected and a change is written back.
        public void StoredDetailedPromptShowsSelected()
        {
            // Set before Open, so the dialog reads the stored value when it builds the page.
            m_Settings.VoiceEnabled = VoiceSettingsNT.Detailed;
            CommonSettingsDialogNT dialog = Open(CommonSettingsTypeNT.Instructions);
            // In element 1, button 1 is the detailed choice and button 0 is the simplified one.
            Assert.True(Item(dialog, 0, 1, 1).Selected);
            Assert.False(Item(dialog, 0, 1, 0).Selected);

            Tap(dialog, Item(dialog, 0, 1, 0));
            Ok(dialog);
            Assert.Equal(VoiceSettingsNT.Simplified, m_Settings.VoiceEnabled);
        }

        [Fact] // The speed alarm slider sets the limit, and turns the alarm on.
        public void SpeedAlarmSliderSetsTheLimit()
        {
            CommonSettingsDialogNT dialog = Open(CommonSettingsTypeNT.Alarms);
            // Item also moves the dialog to page 1. The same button object is then tapped each
            // time.
            ButtonNT right = Item(dialog, 1, 0, 0, "m_RightButton");
            // Worked count: the first of the 20 taps gives 10 km/h and the other 19 add 1 each, so
            // 10 + 19 = 29.
            for (int i = 0; i < 20; i++)
            {
                Tap(dialog, right);
            }
            Ok(dialog);

            // From off the first step lands on 10 km/h, each further step adds 1 km/h.
            Assert.True(m_Settings.SpeedAlarmEnabled);
            Assert.Equal(29, m_Settings.SpeedAlarmLimit);
        }

        [Fact] // Restore defaults resets a changed setting and saves.
        public void ResetRestoresDefaults()
        {
            m_Settings.VoiceEnabled = VoiceSettingsNT.Simplified;
            CommonSettingsDialogNT dialog = Open(CommonSettingsTypeNT.Reset);
            // Restore defaults acts on the tap itself; no OK is pressed in this test.
            Tap(dialog, Item(dialog, 0, 1, 0, "m_Button"));

            Assert.Equal(ApplicationSettingsNT.VOICE_DEFAULT, m_Settings.VoiceEnabled);
            // The file exists because the tap saved it; the constructor deleted any earlier one.
            Assert.True(File.Exists(m_File));
        }

        [Fact] // Clear recently used empties the recall list, and the file is saved with it empty.
        public void ClearRecentEmptiesTheRecallList()
        {
            // Recent receives an entry and is then cleared. Loaded starts empty and later receives
            // what the file holds, so its count shows what was saved.
            RecentlyUsedAddressListNT Recent = new RecentlyUsedAddressListNT(), Loaded = new RecentlyUsedAddressListNT();
            Recent.AddMapAddress(MapAddressNT.CreateStreet(6894000, 1490000, "Deutschland", "Berlin", "Berlin", "Berlin",
                "Berlin", "Behrenstrasse", "10117", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty));
            // Only the fifth argument, the recently used list, is given; the other four are null.
            StorageNT.Instance.Initialize(null, null, null, null, Recent);
            try
            {
                // A save with one entry is made first, so an empty load later shows that the
                // clearing was saved.
                StorageNT.Instance.SaveUserData();
                CommonSettingsDialogNT dialog = Open(CommonSettingsTypeNT.Reset);
                Tap(dialog, Item(dialog, 0, 0, 0, "m_Button"));
                Assert.Equal(0, Recent.Count);

                // Loaded is swapped in before LoadUserData, so the file is read into the fresh
                // list.
                StorageNT.Instance.Initialize(null, null, null, null, Loaded);
                Assert.True(StorageNT.Instance.LoadUserData());
                Assert.Equal(0, Loaded.Count);
            }
            finally
            {
                // The list is released in finally, so later tests do not save or load it.
                StorageNT.Instance.Initialize(null, null, null, null, null);
            }
        }

        [Fact] // Map direction and vision from the map settings page.
        public void MapSettingsTrackUpAndPerspective()
        {
            CommonSettingsDialogNT dialog = Open(CommonSettingsTypeNT.MapSettings);
            // In both elements, button 1 is the second choice: track up for direction and
            // perspective for vision.
            Tap(dialog, Item(dialog, 0, 0, 1));
            Tap(dialog, Item(dialog, 0, 1, 1));
            Ok(dialog);

            Assert.Equal(ChartRotationModeNT.TrackUp, m_Settings.ChartRotationMode);
            Assert.Equal(ChartPerspectiveModeNT.Perspective, m_Settings.PerspectiveEnabled);
        }

        [Fact] // The last POI row is "Others" and edits the Others flag; the RV group has the row before it.
        public void OthersRowEditsTheOthersFlag()
        {
            MapIconsDialogNT dialog = new MapIconsDialogNT(new Rectangle(0, 0, 320, 240), new MapScreen.Window());
            dialog.ParentRectangle = new Rectangle(0, 0, 320, 240);
            dialog.Visible = true;
            dialog.StartUsing();
            // Layout places the OK button, so its centre can be clicked.
            dialog.CalculateChildLayout();
            TableViewNT rows = (TableViewNT)Field(dialog, "m_CategoryGroupView");
            int last = rows.Values.Length - 1;
            // Assert.Same compares references, so each row must hold the static group object
            // itself.
            Assert.Same(POICategoryGroupNT.POI_GROUP_OTHERS, ((CategoryValueNT)rows.Values[last]).CategoryGroup);
            Assert.Same(POICategoryGroupNT.POI_GROUP_RECREATIONAL_VEHICLES, ((CategoryValueNT)rows.Values[last - 1]).CategoryGroup);

            // Only the last row is cleared. The RV row stays selected, so the check shows that the
            // rows map one to one onto the flags.
            rows.Values[last].Selected = false;
            dialog.MouseClick(Centre((ButtonNT)Field(dialog, "m_OkButton")), false);

            Assert.False(m_Settings.POI_OthersEnabled);
            Assert.True(m_Settings.POI_RecreationalVehiclesEnabled);
        }

        [Fact] // Settings saved with OK are read back by a fresh start.
        public void ConfirmedSettingsSurviveARestart()
        {
            CommonSettingsDialogNT dialog = Open(CommonSettingsTypeNT.GeneralSettings);
            Tap(dialog, Item(dialog, 0, 0, 0));
            Ok(dialog);
            dialog = Open(CommonSettingsTypeNT.DisplayOptions);
            Tap(dialog, Item(dialog, 0, 1, 1));
            Ok(dialog);

            // In-memory settings go back to defaults, and LoadUserData must bring back both values
            // from the file, which both OK presses saved in turn.
            m_Settings.ResetToDefaultOptions();
            Assert.True(StorageNT.Instance.LoadUserData());

            Assert.Equal(UnitFormatsNT.DISTANCE_FORMAT.STATUE_MILES, m_Settings.UnitFormats.DistanceFormat);
            Assert.Equal(NTWrapper.PaletteMode.NIGHT_PALETTE_MODE, m_Settings.PaletteMode);
        }
    }
}
