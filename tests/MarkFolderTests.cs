/*
 * Checks that moving a mark out of the default folder, where the list's Add placed it, changes the
 * mark's folder name, drops the old folder's count to zero and makes the mark the only one found
 * in the new folder.
 */
using System;
using ZenriTix.OBTATIX.FenteNor.Collections;
using Xunit;

namespace FenteNor.Tests
{
    public class MarkFolderTests
    {
        [Fact]
        public void MovedMarkLeavesOneFolderForTheOther()
        {
            MarkListNT marks = new MarkListNT();
            marks.FolderList.Add(new MarkFolderNT("Work"));
            MarkPointNT mark = new MarkPointNT(100, 200, DateTime.UtcNow, "Office", string.Empty, MarkPointNT.DEFAULT_ICON_INDEX);
            marks.Add(mark);
            // Each folder is looked up with IndexOf on a new instance carrying the same name, and
            // the lookup has to find the folder already in the list.
            MarkFolderNT home = marks.FolderList[marks.FolderList.IndexOf(new MarkFolderNT(MarkPointNT.MARK_POINT_DEFAULT_FOLDER))];
            MarkFolderNT work = marks.FolderList[marks.FolderList.IndexOf(new MarkFolderNT("Work"))];
            Assert.Equal(1, home.MarksInFolderNum);

            marks.FolderList.MoveMark(mark, "Work");

            Assert.Equal("Work", mark.Folder);
            Assert.Equal(0, home.MarksInFolderNum);
            Assert.Equal(new[] { mark }, marks.FindPointsFromFolder(work));
        }
    }
}
