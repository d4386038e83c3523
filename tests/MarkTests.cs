/*
 * Drives the program through MapScreen taps to create, inspect and delete marks. Each test opens a
 * fresh screen, taps its accept button first, and takes the dialog manager and mark list by field
 * name so that the effect of each tap can be asserted. Tap targets are fixed pixels on the 320x240
 * layout. One test makes a home mark from a long press, checks that its label is painted, and adds
 * a folder. The other walks a list row's long-press buttons through Go, Information and Delete.
 */
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.Manageres;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using Xunit;

namespace FenteNor.Tests
{
    /// <summary>
    /// Contacts and marks from the program's start: a mark made from a long press on the map and set as home,
    /// and a folder added in Where to go, Contact.
    /// </summary>
    public class MarkTests
    {
        /// <summary>
        /// Several targets share a point because different dialogs put different buttons there:
        /// (263, 100) is add folder, information and accept; (263, 172) is set home and Go; (263,
        /// 210) is keyboard accept and delete.
        /// </summary>
        private static readonly Point MenuButton = new Point(295, 228);
        private static readonly Point WhereToGoButton = new Point(32, 62);
        private static readonly Point ContactButton = new Point(180, 130);
        private static readonly Point AddFolderButton = new Point(263, 100);
        private static readonly Point KeyboardAcceptButton = new Point(263, 210);
        private static readonly Point EditorSetHomeButton = new Point(263, 172);
        private static readonly Point EditorAcceptButton = new Point(263, 216);
        private static readonly Point FirstRow = new Point(100, 60);
        private static readonly Point InformationButton = new Point(263, 100);
        private static readonly Point GoButton = new Point(263, 172);
        private static readonly Point AcceptButton = new Point(263, 100);
        private static readonly Point DeleteButton = new Point(263, 210);
        private static readonly Point FullInfoCloseButton = new Point(304, 14);

        [Fact]
        public void AMarkFromTheMapBecomesHomeAndAFolderIsAddedUnderANewName()
        {
            using (MapScreen screen = new MapScreen())
            {
                screen.Tap(MapScreen.AcceptButton);
                // Part reads the program's own instances by private field name, so the asserts see
                // the state that the taps changed.
                DialogManagerNT dialogs = screen.Part<DialogManagerNT>("m_DialogManager");
                MarkListNT marks = screen.Part<MarkListNT>("m_MarkList");

                MapPointTests.LongPress(screen, MapPointTests.EmptyMap);
                screen.Tap(MapPointTests.MarkButton);
                Assert.Equal(DialogManagerStateNT.MarkEditorDialog, dialogs.State);
                Assert.True(dialogs.IsMarkEditorDialogMarkPointNew);

                screen.Tap(EditorSetHomeButton);
                screen.Tap(EditorAcceptButton);

                // Accepting the editor after Set home adds the one mark and makes it the list's
                // home mark.
                Assert.Single(marks);
                Assert.Same(marks[0], marks.HomeMark);
                Assert.True(marks.HomeMark.IsHome);

                // Its name is drawn just under its icon, centred on the mark.
                screen.Tap(MapPointTests.CloseButton);
                screen.Paint();
                // The scan covers a band 16 rows high and 80 pixels wide, starting half an icon
                // below the press point, and counts pixels whose RGB value is 0. With a 32-pixel
                // icon the band runs from Y+16 to Y+31. More than 50 such pixels counts as drawn
                // text.
                int Top = MapPointTests.EmptyMap.Y + marks.HomeMark.IconImage.Height / 2, Outline = 0;
                for (int y = Top; y < Top + 16; y++)
                    for (int x = MapPointTests.EmptyMap.X - 40; x < MapPointTests.EmptyMap.X + 40; x++)
                        if (screen.Rgb(x, y) == 0)
                            Outline++;
                Assert.True(Outline > 50, "no name under the icon");

                screen.Tap(MenuButton);
                screen.Tap(WhereToGoButton);
                screen.Tap(ContactButton);
                Assert.Equal(DialogManagerStateNT.MarkListDialog, dialogs.State);

                screen.Tap(AddFolderButton);
                // The keyboard is accepted as it opens, so the new folder keeps its proposed name,
                // which must end in " 1", next to the default folder.
                screen.Tap(KeyboardAcceptButton);

                Assert.Equal(2, marks.FolderList.Count);
                Assert.EndsWith(" 1", marks.FolderList[1].FolderName);
            }
        }

        [Fact]
        public void ALongPressInTheListOffersTheMarksButtonsAndDeleteAsksBeforeItRemoves()
        {
            using (MapScreen screen = new MapScreen())
            {
                screen.Tap(MapScreen.AcceptButton);
                DialogManagerNT dialogs = screen.Part<DialogManagerNT>("m_DialogManager");
                MarkListNT marks = screen.Part<MarkListNT>("m_MarkList");

                // A mark far from any road.
                for (int i = 0; i < 5; i++)
                    screen.App.OnMapHardwareKeyEvent(HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_OUT);
                MapPointTests.LongPress(screen, MapPointTests.EmptyMap);
                screen.Tap(MapPointTests.MarkButton);
                screen.Tap(EditorAcceptButton);
                screen.Tap(MapPointTests.CloseButton);
                screen.Tap(MenuButton);
                screen.Tap(WhereToGoButton);
                screen.Tap(ContactButton);
                screen.Paint();
                screen.Tap(FirstRow);
                screen.Paint();
                // The first tap selects the row and the paint lays out the list. The long press
                // then brings up the mark's buttons without leaving the list.
                MapPointTests.LongPress(screen, FirstRow);
                Assert.Equal(DialogManagerStateNT.MarkListDialog, dialogs.State);

                // Go finds no road near it and stays in the list.
                screen.Tap(GoButton);
                Assert.Equal(DialogManagerStateNT.MarkListDialog, dialogs.State);

                screen.Tap(InformationButton);
                Assert.Equal(DialogManagerStateNT.FullInfoDialog, dialogs.State);
                screen.Tap(FullInfoCloseButton);

                screen.Tap(DeleteButton);
                // Delete only asks for confirmation: the mark stays until the confirmation is
                // accepted.
                Assert.Single(marks);
                screen.Tap(AcceptButton);
                Assert.Empty(marks);
            }
        }
    }
}
