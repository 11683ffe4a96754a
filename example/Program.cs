/*
 * Drives the library end to end against the configured database and prints each result. It
 * registers a user, logs in, builds a two-question sheet, answers it, lists the user's sheet
 * titles, asks for tag suggestions and then dumps the three list files named in appSettings. Each
 * step needs the one before it: the sheet is owned by the registered user, and the answer ids are
 * built from the sheet id that EndCreate settles.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using ISurveyU.Data;
using ISurveyU.Interface;

namespace ISurveyU.Example
{
    /// <summary>
    /// Uses the library the way the site does and prints what each call returned.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // Without an argument the id is time-stamped, e.g. demo142305. A second run within the
            // same second hits a taken id, and CreateAUser then answers -1, as UserTests checks.
            string userId = args.Length > 0 ? args[0] : "demo" + DateTime.Now.ToString("HHmmss");

            ICreateUser creator = Director.GetUserCreator();
            Console.WriteLine("IsUserExists(\"{0}\"): {1}", userId, creator.IsUserExists(userId));
            Console.WriteLine("CreateAUser: {0}", creator.CreateAUser(userId, "secret", userId + "@example.org", "blog.example.org", "12345"));

            // An editor made with true is filled by IsUserlegal. The profile printed below is the
            // one that login loaded.
            IUser user = Director.GetUserEditor(userId, true);
            Console.WriteLine("IsUserlegal: {0}", user.IsUserlegal(userId, "secret"));
            Console.WriteLine("  Email {0}, Blog {1}, QQMSN {2}, sheets {3}, admin {4}",
                user.Email, user.Blog, user.QQMSN, user.NumberOfSheetHasBefore, user.IsAdmin);

            ICreateSheet sheet = Director.GetSheetCreator(userId);
            sheet.StartCreate("Weekend plans", "What do you do at the weekend?", "leisure", "life", "sport");
            sheet.CreateAQuestion("Where do you go?", new[] { "park", "cinema", "home" }, 0);
            sheet.CreateAQuestion("Who comes along?", new[] { "friends", "family" }, 1);
            // SheetId is read only after EndCreate. It is the owner id plus S and a two-digit
            // count, e.g. demo142305S01 for a user's first sheet.
            Console.WriteLine("EndCreate: {0} (sheet {1})", sheet.EndCreate(), sheet.SheetId);

            // Q01I01 picks park, the first item of question one, and Q02I02 picks family, the
            // second item of question two.
            string[] answers = { sheet.SheetId + "Q01I01", sheet.SheetId + "Q02I02" };
            Console.WriteLine("UpdateResult({0}): {1}", string.Join(", ", answers), Director.GetResultUpdator().UpdateResult(answers));

            foreach (KeyValuePair<string, string> title in Director.GetUserEditor(userId, false).GetAllSheetTitle())
            {
                Console.WriteLine("GetAllSheetTitle: {0} -> {1}", title.Key, title.Value);
            }

            TagInfoProvider tags = new TagInfoProvider();
            // Each letter of the first argument may start a tag, so "ls" can match leisure, life
            // and sport. The 5 caps the count.
            Console.WriteLine("GetTags(\"ls\", 5): {0}", string.Join(", ", tags.GetTags("ls", 5)));
            tags.Close();

            foreach (string key in new[] { "HotSurveyXmlPath", "NewSurveyXmlPath", "RecommandSurveyXmlPath" })
            {
                Console.WriteLine("{0}:", key);
                // A key missing from appSettings gives a null path, and ReadAllText throws on it.
                Console.WriteLine(File.ReadAllText(ConfigurationManager.AppSettings[key]));
            }
        }
    }
}
