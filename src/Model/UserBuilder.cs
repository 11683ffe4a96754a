/*
 * Gives pages one object for a user account, working in three modes set by the constructor. The
 * parameterless form starts empty for registration through CreateAUser. With isLogin false it
 * loads the stored user at once; with isLogin true nothing is loaded until IsUserlegal accepts the
 * credentials. Each database call opens its own UserDataController and closes it before returning.
 * The properties and update methods read the loaded user, so one of the loading paths has to run
 * first.
 */
using System;
using System.Collections.Generic;
using ISurveyU.Data;

namespace ISurveyU.Model
{
    /*
     if you want to use it to create a new user, the .CreateAUser should be call,
    
     and if you want to use it to access some interface of a user,the isLogin should set to true
     */
    using ISurveyU.Interface;
    public class UserBuilder : ICreateUser, IUser
    {
        #region member
        User user;
        Dictionary<string, string> slist;
        /// <summary>
        /// True until a stored user is loaded; CreateAUser works only while it is true.
        /// </summary>
        bool isUserNewCreate = true;
        #endregion

        #region 构造
        public UserBuilder()
        {
        }
        public UserBuilder(string userId, bool isLogin)
        {
            if (!isLogin)
            {
                UserDataController udc = new UserDataController();
                UserInit(userId, udc);
            }
        }
        /// <summary>
        /// Closes udc after loading, so the caller should not use that controller again.
        /// </summary>
        void UserInit(string userId, UserDataController udc)
        {
            user = udc.GetUserInfo(userId);
            isUserNewCreate = false;
            udc.Close();
        }
        private UserBuilder(string userId, string password, string email, string blogURL, string QQMSN)
        {
            user = new User(userId, password, email, blogURL, QQMSN, 0);
        }
        #endregion

       
        #region IUser Members

        #region Create
        /// <summary>
        /// Returns 1 when the new user is stored and -1 otherwise, including when this builder
        /// already holds a loaded user; any exception during the store becomes -1. The new user
        /// starts with zero sheets.
        /// </summary>
        public int CreateAUser(string userId, string password, string email, string blogURL, string QQMSN)
        {
            if (isUserNewCreate)
            {
                user = new User(userId, password, email, blogURL, QQMSN, 0);
                UserDataController udc = new UserDataController();
                try
                {
                    user.Store(false, udc);
                    return 1;
                }
                catch (Exception)
                {
                    return -1;
                }
                finally
                {
                    udc.Close();
                }
            }
            return -1;
        }
        #endregion

        #region properity
        public string UserId
        {
            get { return user.UserId; }
        }

        public string Email
        {
            get { return user.Email; }
        }

        public string Blog
        {
            get { return user.Blog; }
        }

        public string QQMSN
        {
            get { return user.QQMSN; }
        }

        public int NumberOfSheetHasBefore
        {
            get { return user.NumberOfSheetHasBefore; }
        }

        public bool IsAdmin
        {
            get { return user.IsAdmin; }
        }

        #endregion

        #region Delete && Update
        /// <summary>
        /// Expects at least three entries, in the order email, blog, QQMSN. The values are set in
        /// memory before the write, so they stay changed on this object even when UpdateUser
        /// returns -1.
        /// </summary>
        public int UpdateUserInfo(string[] userInfos)
        {
            user.Email = userInfos[0];
            user.Blog = userInfos[1];
            user.QQMSN = userInfos[2];
            return UpdateUser();
        }

        /// <summary>
        /// Any exception from the delete gives -1.
        /// </summary>
        public int DeleteUser()
        {
            UserDataController udc = new UserDataController();
            try
            {
                user.Delete(udc);
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }finally
            {
                udc.Close();
            }
        }

        /// <summary>
        /// Returns the controller's result unchanged rather than 1 or -1.
        /// </summary>
        public int ModifyPassword( string newPassword)
        {
            user.ModifyPassword(newPassword);
            UserDataController udc = new UserDataController();
            int result = udc.UpdateUserPassword(user.UserId, newPassword);
            udc.Close();
            return result;
        }
        #endregion
        
        #region private methods

        /// <summary>
        /// Only DataBaseErrorException is turned into -1; other exceptions propagate after the
        /// controller is closed.
        /// </summary>
        private int UpdateUser()
        {
            UserDataController udc = new UserDataController();
            try
            {
                user.Store(true, udc);
                return 1;
            }
            catch (DataBaseErrorException ex)
            {
                System.Console.WriteLine(ex.Message);
                return -1;
            }
            finally
            {
                udc.Close();
            }
        }
        #endregion
        
        #region public methods
        
        /// <summary>
        /// A negative controller result means the pair was rejected. Otherwise the user is loaded
        /// into this builder and UserInit closes the controller. On an exception the controller is
        /// closed and the exception rethrown.
        /// </summary>
        public bool IsUserlegal(string userId, string userPassword)
        {
            
            UserDataController udc = new UserDataController();
            try
            {
                if (udc.IsUserLegal(userId, userPassword) < 0)
                {
                    udc.Close();
                    return false;
                }
                else
                {
                    UserInit(userId, udc);
                    return true;
                }
            }
            catch 
            {
                udc.Close();
                throw;
            }
        }
        /// <summary>
        /// Returns true when the controller's result is negative.
        /// </summary>
        public bool IsUserExists(string userId)
        {
            UserDataController udc = new UserDataController();
            int result = udc.IsUserExists(userId);
            udc.Close();
            return result < 0;
        }

        /// <summary>
        /// The first call fetches the owner's sheet titles and caches them in slist. Later calls
        /// return that same dictionary without querying again, so this builder does not see sheets
        /// created afterwards.
        /// </summary>
        public Dictionary<string, string> GetAllSheetTitle()
        {
            if (slist == null)
            {
                SheetDataReader sdr = new SheetDataReader();
                slist = sdr.GetAllSheetTitleByOwnerId(user.UserId);
                sdr.Close();
            }
            return slist;

        }
        #endregion

        /// <summary>
        /// Passes the values to RecommandSurveyStatistics, which updates the entry with this
        /// sheetId or, if none matches, overwrites the first entry, and then moves that entry to
        /// the end of its XML list.
        /// </summary>
        public void SetRecommandSurvey(string sheetId, string title, int totalVisited)
        {
            ISurveyU.Statistics.RecommandSurveyStatistics.Instance.ReplaceNode(sheetId, title, totalVisited);
        }

        #endregion

    }
}
