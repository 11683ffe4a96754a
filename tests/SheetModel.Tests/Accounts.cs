using System;
using ISurveyU.Interface;
using Xunit;

// The list files and the database are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SheetModel.Tests
{
    static class Accounts
    {
        /// <summary>
        /// Registers a user with a fresh id through Director, the way the site does.
        /// </summary>
        internal static string Register(string password = "secret")
        {
            string userId = "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Assert.Equal(1, Director.GetUserCreator().CreateAUser(userId, password, userId + "@mail.test", "blog", "qq"));
            return userId;
        }
    }
}
