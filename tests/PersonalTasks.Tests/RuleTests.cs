/*
 * Pins the exact SQL fragments that the seeker classes build, plus paging arithmetic, time
 * conversion and string cleaning, with no database involved. Each seeker collects field equality
 * conditions and OR-ed state lists, then renders them as where, select and order-by text.
 */
using System;
using Xunit;
using PersonalTasks.COMMON;
using PersonalTasks.DAO.UTILITY;

namespace PersonalTasks.Tests
{
    public class RuleTests
    {
        [Fact]
        public void TaskSeekerWhereClause()
        {
            TaskSeeker Seeker = new TaskSeeker();
            // An empty seeker yields no clause at all; with only state lists the text starts with
            // where, but once a field is set it starts with a space.
            Assert.Equal("", Seeker.createWhereString());
            Seeker.addState(1);
            Seeker.addState(3);
            Seeker.addSealState(0);
            Assert.Equal("where (State=1 or State=3) and (SealState=0)", Seeker.createWhereString());
            Seeker.Id = 4;
            Seeker.ParentId = 0;
            // The single quote in the title is doubled inside the rendered literal, and field
            // conditions come before the grouped state lists.
            Seeker.Title = "a'b";
            Assert.Equal(" where Id=4 and ParentId=0 and Title='a''b' and (State=1 or State=3) and (SealState=0)", Seeker.createWhereString());
        }

        [Fact]
        public void OtherSeekersWhereClauses()
        {
            NoteSeeker Notes = new NoteSeeker();
            Notes.TaskId = 7;
            Notes.addState(1);
            Assert.Equal(" where TaskId=7 and (State=1)", Notes.createWhereString());

            KnowledgeArticleSeeker Articles = new KnowledgeArticleSeeker();
            Articles.CatalogId = 5;
            Assert.Equal(" where CatalogId=5", Articles.createWhereString());

            KnowledgeCatalogSeeker Catalogs = new KnowledgeCatalogSeeker();
            Catalogs.addState(1);
            Assert.Equal("where (State=1)", Catalogs.createWhereString());
            Catalogs.Id = 2;
            Catalogs.ParentCatalogId = 0;
            Assert.Equal(" where Id=2 and ParentCatalogId=0 and (State=1)", Catalogs.createWhereString());
        }

        [Fact]
        public void TaskAdapterHandsOnTheChosenStates()
        {
            // Each true position in an array becomes that number as a state: positions 0 and 3
            // give State 0 or 3, and position 1 gives SealState 1.
            TaskSeeker Seeker = UI.UI_TaskAdapter.createSeeker(new bool[] { true, false, false, true }, new bool[] { false, true });
            Assert.Equal("where (State=0 or State=3) and (SealState=1)", Seeker.createWhereString());
        }

        [Fact]
        public void SelectAndOrderBy()
        {
            TaskSeeker Seeker = new TaskSeeker();
            // With no columns added the select falls back to *, and hasColumn accepts any name;
            // once columns are added, only those match.
            Assert.Equal("select  * ", Seeker.createSelectString());
            Assert.True(Seeker.hasColumn("Title"));
            Seeker.addColumn("Id");
            Seeker.addColumn("Title");
            // Passing false to orderBy gives descending order.
            Seeker.orderBy("Id", false);
            Assert.Equal("select Id,Title ", Seeker.createSelectString());
            Assert.False(Seeker.hasColumn("State"));
            Assert.Equal(" order by Id desc", Seeker.createOrderByString());
        }

        [Fact]
        public void PageComputesPagesAndStart()
        {
            Page Paging = new Page();
            // Default settings put all 25 rows on one page that starts at row 0.
            Paging.computPage(25);
            Assert.Equal(1, Paging.TotalPage);
            Assert.Equal(0, Paging.getStartIndex());

            Paging.PageSize = 10;
            Paging.CurrentPage = 3;
            // With PageSize 10, 25 rows need 3 pages, and page 3 starts at (3-1)*10 = 20.
            Paging.computPage(25);
            Assert.Equal(3, Paging.TotalPage);
            Assert.Equal(20, Paging.getStartIndex());
            Assert.True(Paging.IsLastPage);
            Assert.False(Paging.IsFirstPage);

            Paging.CurrentPage = 1;
            // Zero rows give zero pages, and page 1 then counts as first but not last.
            Paging.computPage(0);
            Assert.Equal(0, Paging.TotalPage);
            Assert.True(Paging.IsFirstPage);
            Assert.False(Paging.IsLastPage);
        }

        [Fact]
        public void TimeConversionKeepsZeroAsUnset()
        {
            // DateTime.MinValue and 0 stand for an unset time in both directions; a due time of 0
            // formats as placeholder text instead of a date.
            Assert.Equal(0, Utility.convertDateToLong(DateTime.MinValue));
            Assert.Equal(DateTime.MinValue, Utility.convertLongToDate(0));
            DateTime Time = new DateTime(2024, 3, 5, 6, 7, 8);
            Assert.Equal(Time, Utility.convertLongToDate(Utility.convertDateToLong(Time)));

            INFO.INFO_Task Task = new INFO.INFO_Task();
            Task.lDueTime = 0;
            Assert.Equal("未指定结束时间", Task.getFormatedDueTime());
            Task.DueTime = Time;
            Assert.Equal("2024年3月5日", Task.getFormatedDueTime());
        }

        [Fact]
        public void CleanStringRemovesQuotesWithoutDoubling()
        {
            // Quotes are replaced rather than removed or doubled, so the length stays the same;
            // text without quotes, including non-ASCII, passes through unchanged.
            string Clean = Utility.cleanString("it's 'x'");
            Assert.DoesNotContain("'", Clean);
            Assert.Equal("it's 'x'".Length, Clean.Length);
            Assert.Equal("plain 中文", Utility.cleanString("plain 中文"));
        }
    }
}
