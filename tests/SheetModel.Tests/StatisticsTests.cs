/*
 * Exercises how each statistics list rewrites its XML file. Every test first writes the file
 * afresh through Lists.Write, with each entry at 3 visits. Tests run one at a time, so no other
 * test touches the files meanwhile. The rules differ by list: a recommended or newest entry is
 * overwritten and moved last; a hot entry is replaced in place, choosing the least visited; and
 * the refreshed lists change only an entry whose id matches.
 */
using System.IO;
using System.Linq;
using ISurveyU.Interface;
using ISurveyU.Settings;
using ISurveyU.Statistics;
using Xunit;

namespace SheetModel.Tests
{
    public class StatisticsTests
    {
        [Fact]
        public void RecommendASheetPutsItIntoTheRecommendedFile()
        {
            Lists.Write(Lists.Recommand, "r1", "r2", "r3");
            IUser user = Director.GetUserEditor(Accounts.Register(), false);

            // r1 was first, so r9 overwrites it and moves to the end with its visit count.
            user.SetRecommandSurvey("r9", "Favourite", 12);

            Assert.Equal(new[] { "r2", "r3", "r9" }, Lists.SheetIds(Lists.Recommand));
            Assert.Equal("12", (string)Lists.Entries(Lists.Recommand)[2].Attribute("TotalVisited"));
        }

        [Fact]
        public void SiteSettingsComeFromConfigXmlBesideTheAssembly()
        {
            string folder = Path.GetDirectoryName(typeof(ISurveyUConfiguration).Assembly.Location) + Path.DirectorySeparatorChar;
            // Path is the assembly's folder with a trailing separator. GetSettings returns null
            // for a name the config lacks.
            Assert.Equal(folder, ISurveyUConfiguration.Path);
            Assert.Equal("ISurveyU", ISurveyUConfiguration.GetSettings("SiteName"));
            Assert.Null(ISurveyUConfiguration.GetSettings("NoSuchSetting"));
        }

        [Fact]
        public void HotListReplacesTheSameSheetOrElseTheLeastVisited()
        {
            Lists.Write(Lists.Hot, "h1", "h2", "h3");
            HotSurveyStatistics.Instance.ReplaceNode("h1", "t", 4);
            HotSurveyStatistics.Instance.ReplaceNode("h2", "t", 9);

            // h1 has 4 visits, h2 has 9 and h3 keeps 3. So h4 takes the place of h3, the least
            // visited, and the order stays the same.
            HotSurveyStatistics.Instance.ReplaceNode("h4", "t", 5);

            Assert.Equal(new[] { "h1", "h2", "h4" }, Lists.SheetIds(Lists.Hot));
        }

        [Fact]
        public void NewestListOverwritesItsFirstEntryAndMovesItLast()
        {
            Lists.Write(Lists.New, "n1", "n2", "n3");

            // The first entry is overwritten and moved last even though n2 is already listed,
            // which leaves n2 twice.
            NewSurveyStatistics.Instance.ReplaceNode("n2", "t", 0);

            Assert.Equal(new[] { "n2", "n3", "n2" }, Lists.SheetIds(Lists.New));
        }

        [Fact]
        public void RecommendedListReplacesTheSameSheetOrElseItsFirstEntry()
        {
            Lists.Write(Lists.Recommand, "r1", "r2", "r3");

            RecommandSurveyStatistics.Instance.ReplaceNode("r2", "t", 1);
            RecommandSurveyStatistics.Instance.ReplaceNode("r4", "t", 1);

            // r2 matches, so it moves last (r1, r3, r2). r4 matches nothing, so it overwrites the
            // first entry, r1, and goes last.
            Assert.Equal(new[] { "r3", "r2", "r4" }, Lists.SheetIds(Lists.Recommand));
        }

        [Fact]
        public void RefreshedListsChangeOnlyAMatchingEntry()
        {
            Lists.Write(Lists.New, "n1", "n2", "n3");
            Lists.Write(Lists.Recommand, "r1", "r2", "r3");

            RefreshedNewSurvey.Instance.ReplaceNode("n9", "t", 7);
            RefreshedRecommandSurvey.Instance.ReplaceNode("r9", "t", 7);
            RefreshedNewSurvey.Instance.ReplaceNode("n1", "t", 7);
            RefreshedRecommandSurvey.Instance.ReplaceNode("r1", "t", 7);

            // n9 and r9 match no entry and change nothing. n1 and r1 move last, carrying 7 visits.
            Assert.Equal(new[] { "n2", "n3", "n1" }, Lists.SheetIds(Lists.New));
            Assert.Equal("7", (string)Lists.Entries(Lists.New)[2].Attribute("TotalVisited"));
            Assert.Equal(new[] { "r2", "r3", "r1" }, Lists.SheetIds(Lists.Recommand));
        }

        [Fact]
        public void TitlesArePaddedWithNbspOrCut()
        {
            Lists.Write(Lists.Hot, "h1", "h2");

            HotSurveyStatistics.Instance.ReplaceNode("h1", "Short title", 3);
            HotSurveyStatistics.Instance.ReplaceNode("h2", "A title that is far too long", 3);

            Assert.Equal("Short title" + string.Concat(Enumerable.Repeat("&nbsp;", 12)),
                (string)Lists.Entries(Lists.Hot)[0].Attribute("Title"));
            // Both titles come out 23 units long. "Short title" is 11 characters plus 12 &nbsp;.
            // The long title is cut to 21 characters plus "..".
            Assert.Equal("A title that is far t..", (string)Lists.Entries(Lists.Hot)[1].Attribute("Title"));
        }

        [Fact]
        public void AnswersToAnOlderSheetKeepANewerOneInTheNewestList()
        {
            Lists.Write(Lists.New, "", "", "", "");
            string owner = Accounts.Register();
            string sheetA = Sheets.Create(owner, "Sheet A");
            Assert.Equal(1, Director.GetResultUpdator().UpdateResult(new[] { sheetA + "Q01I01" }));
            string sheetB = Sheets.Create(owner, "Sheet B");

            Assert.Equal(1, Director.GetResultUpdator().UpdateResult(new[] { sheetA + "Q01I02" }));

            // Creating A, then B, leaves "", "", A, B. The second answer to A moves only A's entry
            // last and keeps B listed.
            Assert.Equal(new[] { "", "", sheetB, sheetA }, Lists.SheetIds(Lists.New));
        }
    }
}
