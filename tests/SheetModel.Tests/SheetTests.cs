/*
 * Creates, edits, answers and browses sheets through Director, then checks what was stored by
 * reading the tables directly through Db. Every id is prefixed by its parent's id: a sheet by its
 * owner, a question by its sheet, an item by its question. So one prefix query finds all the rows
 * below a user or a sheet. Each test registers a fresh user, which keeps its rows apart from those
 * of earlier tests and earlier runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ISurveyU.Data;
using ISurveyU.Interface;
using Xunit;

namespace SheetModel.Tests
{
    public class SheetTests
    {
        static string[] Ids(string table, string column, string prefix)
        {
            // Sends plain PostgreSQL, so || joins the prefix to the wildcard. ORDER BY 1 sorts the
            // ids as strings, which is why the two-digit numbers keep Q10 after Q09.
            return Db.Column("SELECT " + column + " FROM " + table + " WHERE " + column + " LIKE @p || '%' ORDER BY 1", prefix)
                .Cast<string>().ToArray();
        }

        static int Count(string column, string table, string idColumn, string id)
        {
            // Single throws unless exactly one row has the id. The cast needs an integer column.
            return (int)Db.Column("SELECT " + column + " FROM " + table + " WHERE " + idColumn + " = @p", id).Single();
        }

        [Fact]
        public void CreateStoresTheSheetItsQuestionsAndItems()
        {
            string owner = Accounts.Register();

            string sheetId = Sheets.Create(owner, "Trip");

            // The user had no sheets, so the counter gives S01. The next sheet gets S02, as
            // checked at the end.
            Assert.Equal(owner + "S01", sheetId);
            Assert.Equal(new[] { sheetId }, Ids("SheetInfo", "SheetId", owner));
            Assert.Equal(new[] { sheetId + "Q01", sheetId + "Q02" }, Ids("QuestionInfo", "QuestionId", sheetId));
            // Items are numbered from 01 within each question. Like it? has two items and Colour?
            // has three.
            Assert.Equal(new[] { "Q01I01", "Q01I02", "Q02I01", "Q02I02", "Q02I03" }.Select(i => sheetId + i),
                Ids("ItemInfo", "ItemId", sheetId));
            Assert.Equal(1, Director.GetUserEditor(owner, false).NumberOfSheetHasBefore);
            // A newly created sheet is placed last in the newest list.
            Assert.Equal(sheetId, Lists.SheetIds(Lists.New).Last());
            Assert.Equal(owner + "S02", Sheets.Create(owner, "Second trip"));
        }

        [Fact]
        public void AbortStoresNothing()
        {
            string owner = Accounts.Register();
            ICreateSheet creator = Director.GetSheetCreator(owner);
            creator.StartCreate("Dropped", "never stored", "a", "b", "c");
            creator.CreateAQuestion("Why?", new[] { "because" }, 0);

            // Nothing remains after Abort: no sheet or question rows, and the user's sheet count
            // is unchanged.
            creator.Abort();

            Assert.Empty(Ids("SheetInfo", "SheetId", owner));
            Assert.Empty(Ids("QuestionInfo", "QuestionId", owner));
            Assert.Equal(0, Director.GetUserEditor(owner, false).NumberOfSheetHasBefore);
        }

        [Fact]
        public void ListAUsersSheetsGivesTitlesWithTheirParticipants()
        {
            string owner = Accounts.Register();
            string first = Sheets.Create(owner, "Trip");
            string second = Sheets.Create(owner, "Food");
            Assert.Equal(1, Director.GetResultUpdator().UpdateResult(new[] { second + "Q01I01" }));
            string third = Sheets.Create(owner, "Trip");

            Dictionary<string, string> titles = Director.GetUserEditor(owner, false).GetAllSheetTitle();

            Assert.Equal(3, titles.Count);
            // Each key is the title followed by the number of participants. The Food sheet has the
            // one answer given above.
            Assert.Equal(second, titles["Food(共1人参与)"]);
            // The row order decides which of the two Trip sheets carries its id.
            string other = titles["Trip(共0人参与)"] == first ? third : first;
            // Two sheets with the same title and count would give the same key. The one met second
            // gets its id appended in parentheses.
            Assert.Equal(other, titles["Trip(共0人参与)(" + other + ")"]);
        }

        [Fact]
        public void EditDeletesAQuestionWithItsItemsThenTheWholeSheet()
        {
            string sheetId = Sheets.Create(Accounts.Register(), "Trip");
            IEditSheet editor = Director.GetSheetEditor(sheetId);
            Assert.Equal(sheetId, editor.SheetId);

            // Deleting Q01 also removes its two items, leaving Q02 and its three items.
            Assert.Equal(1, editor.DeleteQuestionById(sheetId + "Q01"));

            Assert.Equal(new[] { sheetId + "Q02" }, Ids("QuestionInfo", "QuestionId", sheetId));
            Assert.Equal(new[] { "Q02I01", "Q02I02", "Q02I03" }.Select(i => sheetId + i), Ids("ItemInfo", "ItemId", sheetId));

            // Deleting the sheet removes its question and item rows as well.
            Assert.Equal(1, Director.GetSheetEditor(sheetId).DeleteSheet());

            Assert.Empty(Ids("SheetInfo", "SheetId", sheetId));
            Assert.Empty(Ids("QuestionInfo", "QuestionId", sheetId));
            Assert.Empty(Ids("ItemInfo", "ItemId", sheetId));
        }

        [Fact]
        public void SubmitAnswersCountsTheVisitAndEachChosenItem()
        {
            string sheetId = Sheets.Create(Accounts.Register(), "Trip");
            IUpdateSheetResult updator = Director.GetResultUpdator();

            // One submission counts one visit for the sheet and one selection for each chosen
            // item. Items that were not chosen stay at 0.
            Assert.Equal(1, updator.UpdateResult(new[] { sheetId + "Q01I02", sheetId + "Q02I03" }));

            Assert.Equal(1, Count("TotalVisited", "SheetInfo", "SheetId", sheetId));
            Assert.Equal(1, Count("TotalSelected", "ItemInfo", "ItemId", sheetId + "Q01I02"));
            Assert.Equal(1, Count("TotalSelected", "ItemInfo", "ItemId", sheetId + "Q02I03"));
            Assert.Equal(0, Count("TotalSelected", "ItemInfo", "ItemId", sheetId + "Q01I01"));
            // The sheet's entry in the newest list follows its visit count. Attributes hold
            // strings, so the count reads as "1".
            Assert.Equal("1", (string)Lists.Entries(Lists.New).Single(e => (string)e.Attribute("sheetId") == sheetId).Attribute("TotalVisited"));
        }

        [Fact]
        public void AnswersSubmittedAtTheSameTimeAllCount()
        {
            string sheetId = Sheets.Create(Accounts.Register(), "Trip");

            // Forty submissions run with up to eight at a time. Both counters reach 40 only if no
            // concurrent increment is lost.
            Parallel.For(0, 40, new ParallelOptions { MaxDegreeOfParallelism = 8 },
                i => Assert.Equal(1, Director.GetResultUpdator().UpdateResult(new[] { sheetId + "Q01I01" })));

            Assert.Equal(40, Count("TotalVisited", "SheetInfo", "SheetId", sheetId));
            Assert.Equal(40, Count("TotalSelected", "ItemInfo", "ItemId", sheetId + "Q01I01"));
        }

        [Fact]
        public void SubmitAnswersPutsASheetOnTheHotListFromTheMinimumVisits()
        {
            string sheetId = Sheets.Create(Accounts.Register(), "Trip");
            IUpdateSheetResult updator = Director.GetResultUpdator();

            updator.UpdateResult(new[] { sheetId + "Q01I01" });
            // One visit is below the hot list's minimum. The second visit reaches it and appends
            // the sheet.
            Assert.DoesNotContain(sheetId, Lists.SheetIds(Lists.Hot));

            updator.UpdateResult(new[] { sheetId + "Q01I01" });
            Assert.Equal(sheetId, Lists.SheetIds(Lists.Hot).Last());
        }

        [Fact]
        public void TagSuggestionsMatchTheFirstLetterSetTag1ColumnFirst()
        {
            string owner = Accounts.Register();
            Sheets.Create(owner, "Music", "xylo", "yak", "zoo");
            Sheets.Create(owner, "Wool", "yarn", "xeno", "quiet");
            TagInfoProvider tags = new TagInfoProvider();

            string[] all = tags.GetTags("xy", 0);

            // Tag1 values come first (xylo, yarn), then tag2 (yak, xeno). Tags not starting with x
            // or y are left out. A count of 0 returns every match, and Distinct folds repeats left
            // by earlier runs.
            Assert.Equal(new[] { "xylo", "yarn", "yak", "xeno" }, all.Distinct());
            Assert.Equal(all.Take(3), tags.GetTags("xy", 3));
            tags.Close();
        }

        [Fact]
        public void BrowseByTagFindsASheetByAnyOfItsTags()
        {
            string owner = Accounts.Register();
            // Tags made from the owner id match only this sheet.
            string sheetId = Sheets.Create(owner, "Trip", owner + "a", owner + "b", owner + "c");
            SheetDataReader reader = new SheetDataReader();

            foreach (string tag in new[] { owner + "a", owner + "b", owner + "c" })
            {
                // Each sheet found maps its id to its title followed by its participant count.
                Assert.Equal(new Dictionary<string, string> { { sheetId, "Trip(0人参与)" } }, reader.GetSheetSkinByTag(tag));
            }
            Assert.Empty(reader.GetSheetSkinByTag(owner + "d"));
            reader.Close();
        }

        [Fact]
        public void TenthSheetQuestionAndItemGetTwoDigitIdsThatAnswersFind()
        {
            string owner = Accounts.Register();
            // Raising the stored count to 9 makes the next sheet the tenth without creating nine
            // others.
            Db.Column("UPDATE UserInfo SET NumberOfSheetHasBefore = 9 WHERE UserId = @p RETURNING 0", owner);
            ICreateSheet creator = Director.GetSheetCreator(owner);
            creator.StartCreate("Long", "ten questions", "a", "b", "c");
            for (int i = 1; i <= 10; i++)
            {
                creator.CreateAQuestion("Question " + i, Enumerable.Range(1, 10).Select(n => "item " + n).ToArray(), 0);
            }
            Assert.Equal(1, creator.EndCreate());
            string sheetId = creator.SheetId;
            // The tenth sheet, question and item get two-digit numbers: S10, Q10, I10.
            Assert.Equal(owner + "S10", sheetId);
            Assert.Equal(sheetId + "Q10", Ids("QuestionInfo", "QuestionId", sheetId).Last());

            // Q10I10 must resolve to the last item of the tenth question for both counters to
            // reach 1.
            Assert.Equal(1, Director.GetResultUpdator().UpdateResult(new[] { sheetId + "Q10I10" }));

            Assert.Equal(1, Count("TotalVisited", "SheetInfo", "SheetId", sheetId));
            Assert.Equal(1, Count("TotalSelected", "ItemInfo", "ItemId", sheetId + "Q10I10"));
        }
    }
}
