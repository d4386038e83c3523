/*
 * Round-trips marks and recently used POI categories through the shared StorageNT instance. One
 * set of lists is registered with Initialize and saved. Fresh empty lists are then registered and
 * loaded, and their contents are compared field by field. The finally block unregisters every list
 * and deletes the store file, so later tests start without user data.
 */
using System;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Storage;
using Xunit;

namespace FenteNor.Tests
{
    /// <summary>
    /// The user data kept in the engine's XML store through the program's StorageNT.
    /// </summary>
    public class EngineTests
    {
        [Fact]
        public void MarksAndRecentCategoriesSurviveTheXmlStore()
        {
            StorageNT Storage = StorageNT.Instance;
            try
            {
                MarkListNT Marks = new MarkListNT();
                Marks.FolderList.Add(new MarkFolderNT("Work"));
                DateTime Created = new DateTime(2008, 5, 17, 9, 30, 0);
                // The name and description hold XML markup characters and quotes, so the checks
                // show that the store escapes and restores them intact.
                Marks.Add(new MarkPointNT(6894000, 1490000, Created, "Office <A&B>", "2nd \"floor\"", MarkPointNT.DEFAULT_ICON_INDEX, "Work"));
                RecentlyUsedCategoryListNT Categories = new RecentlyUsedCategoryListNT();
                Categories.Add(POICategoryNT.FindCategory(12));
                Categories.Add(POICategoryNT.FindCategory(9));

                Storage.Initialize(null, Marks, null, Categories, null);
                Storage.SaveUserData();

                MarkListNT LoadedMarks = new MarkListNT();
                RecentlyUsedCategoryListNT LoadedCategories = new RecentlyUsedCategoryListNT();
                // Initialize runs again before LoadUserData because loading fills whichever lists
                // were registered last, here the new empty ones.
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
                // Categories were added as 12 then 9 but read back with 9 first, so the list puts
                // the last added category in front.
                Assert.Equal(9, LoadedCategories[0].ID);
                Assert.Equal(12, LoadedCategories[1].ID);
            }
            finally
            {
                Storage.Initialize(null, null, null, null, null);
                System.IO.File.Delete(Storage.FileName);
            }
        }
    }
}
