/*
 * Covers the user account life cycle through Director: registration, login, loading and updating
 * the profile, changing the password and deleting the account. Each test registers a fresh id so
 * its rows stay apart from other tests. One test checks that existence checks and refused logins
 * hand their database connections back without waiting for garbage collection. The last test
 * checks that DataBaseErrorException keeps its error time through serialization.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using ISurveyU.Data;
using ISurveyU.Interface;
using Xunit;

namespace SheetModel.Tests
{
    public class UserTests
    {
        [Fact]
        public void RegisterStoresANewUserAndRefusesATakenId()
        {
            // A fresh random id is never taken, so the first existence check is false.
            string userId = "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
            ICreateUser creator = Director.GetUserCreator();
            Assert.False(creator.IsUserExists(userId));

            Assert.Equal(1, creator.CreateAUser(userId, "pw", "a@mail.test", "blog", "qq"));

            IUser user = Director.GetUserEditor(userId, false);
            Assert.Equal(0, user.NumberOfSheetHasBefore);
            Assert.False(user.IsAdmin);
            ICreateUser again = Director.GetUserCreator();
            Assert.True(again.IsUserExists(userId));
            // A taken id is refused with -1, whatever the other values are.
            Assert.Equal(-1, again.CreateAUser(userId, "other", "", "", ""));
        }

        [Fact]
        public void LogInLoadsTheProfileOnlyWithTheRightPassword()
        {
            string userId = Accounts.Register("right");

            // Each login check uses its own editor. A wrong password returns false.
            Assert.False(Director.GetUserEditor(userId, true).IsUserlegal(userId, "wrong"));
            IUser user = Director.GetUserEditor(userId, true);
            Assert.True(user.IsUserlegal(userId, "right"));
            Assert.Equal(userId, user.UserId);
            Assert.Equal(userId + "@mail.test", user.Email);
            Assert.Equal(0, user.NumberOfSheetHasBefore);
        }

        [Fact]
        public void ExistenceChecksAndRefusedLoginsGiveTheirConnectionsBack()
        {
            string userId = Accounts.Register("right");
            GC.Collect();
            // Running the finalizers of earlier tests first lets the pool start with its
            // connections free.
            GC.WaitForPendingFinalizers();
            // No collection runs in the region, so a connection left open stays taken, and 110 of
            // them would empty the pool of 100.
            Assert.True(GC.TryStartNoGCRegion(16 * 1024 * 1024));
            try
            {
                // 110 rounds of both calls pass only if neither call leaves its connection taken.
                for (int i = 0; i < 110; i++)
                {
                    Assert.True(Director.GetUserCreator().IsUserExists(userId));
                    Assert.False(Director.GetUserEditor(userId, true).IsUserlegal(userId, "wrong"));
                }
            }
            finally
            {
                GC.EndNoGCRegion();
                // Collecting after the region lets finalizers close any connection still left open
                // before the next test.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        [Fact]
        public void LoadAProfileReadsTheStoredRow()
        {
            string userId = Accounts.Register();

            IUser user = Director.GetUserEditor(userId, false);

            Assert.Equal(userId, user.UserId);
            Assert.Equal(userId + "@mail.test", user.Email);
            Assert.Equal("blog", user.Blog);
            Assert.Equal("qq", user.QQMSN);
            Assert.False(user.IsAdmin);
        }

        [Fact]
        public void UpdateTheProfileStoresTheNewValues()
        {
            string userId = Accounts.Register();

            // The array order is email, blog, QQMSN. The call returns 1 for the updated row.
            Assert.Equal(1, Director.GetUserEditor(userId, false).UpdateUserInfo(new[] { "new@mail.test", "newblog", "newqq" }));

            IUser reloaded = Director.GetUserEditor(userId, false);
            Assert.Equal("new@mail.test", reloaded.Email);
            Assert.Equal("newblog", reloaded.Blog);
            Assert.Equal("newqq", reloaded.QQMSN);
        }

        [Fact]
        public void ChangeThePasswordLetsOnlyTheNewOneLogIn()
        {
            string userId = Accounts.Register("old");

            Assert.Equal(1, Director.GetUserEditor(userId, false).ModifyPassword("new"));

            Assert.True(Director.GetUserEditor(userId, true).IsUserlegal(userId, "new"));
            Assert.False(Director.GetUserEditor(userId, true).IsUserlegal(userId, "old"));
        }

        [Fact]
        public void DeleteTheAccountRemovesTheRowAndLaterWritesFail()
        {
            string userId = Accounts.Register();
            IUser user = Director.GetUserEditor(userId, false);

            Assert.Equal(1, user.DeleteUser());

            Assert.False(Director.GetUserCreator().IsUserExists(userId));
            // The object still holds the deleted id. With its row gone, later writes return -1.
            Assert.Equal(-1, user.UpdateUserInfo(new[] { "e", "b", "q" }));
            Assert.Equal(-1, user.ModifyPassword("again"));
        }

        [Fact]
        public void DataBaseErrorExceptionCarriesItsTimeThroughSerialization()
        {
            DataBaseErrorException error = new DataBaseErrorException("Cannot Write Questions");
            Assert.StartsWith("Cannot Write Questions", error.Message);
            // The message is the given text, followed by ErrorOcurredAt and the error time.
            Assert.Contains("ErrorOcurredAt" + error.ErrorTime, error.Message);

            SerializationInfo info = new SerializationInfo(typeof(DataBaseErrorException), new FormatterConverter());
#pragma warning disable SYSLIB0051
            error.GetObjectData(info, new StreamingContext());
#pragma warning restore SYSLIB0051
            // The non-public (SerializationInfo, StreamingContext) constructor rebuilds the
            // exception. ErrorTime must come from the stored info rather than be taken anew.
            DataBaseErrorException copy = (DataBaseErrorException)Activator.CreateInstance(typeof(DataBaseErrorException),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { info, new StreamingContext() }, null);

            Assert.Equal(error.ErrorTime, copy.ErrorTime);
            Assert.StartsWith("Cannot Write Questions", copy.Message);
        }
    }
}
