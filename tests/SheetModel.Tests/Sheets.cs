using ISurveyU.Interface;
using Xunit;

namespace SheetModel.Tests
{
    static class Sheets
    {
        /// <summary>
        /// Creates a sheet through Director with two questions: "Like it?" (yes, no) and "Colour?"
        /// (red, green, blue).
        /// </summary>
        internal static string Create(string ownerId, string title, string tag1 = "art", string tag2 = "book", string tag3 = "car")
        {
            ICreateSheet creator = Director.GetSheetCreator(ownerId);
            creator.StartCreate(title, "About " + title, tag1, tag2, tag3);
            creator.CreateAQuestion("Like it?", new[] { "yes", "no" }, 0);
            creator.CreateAQuestion("Colour?", new[] { "red", "green", "blue" }, 1);
            Assert.Equal(1, creator.EndCreate());
            return creator.SheetId;
        }
    }
}
