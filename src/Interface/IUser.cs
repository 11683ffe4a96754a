/*
 * Describes one user account: a password check, the user's sheet titles, profile and password
 * changes, deletion, and read-only profile fields including whether the user is an administrator.
 */
using System.Collections.Generic;

namespace ISurveyU.Interface
{
    public interface IUser
    {
        bool IsUserlegal (string userId, string userPassword);

        void SetRecommandSurvey (string sheetId, string title, int totalVisited);

        Dictionary<string, string> GetAllSheetTitle ();

        //删除用户
        int DeleteUser ();

        //用户的个人信息，只有登录后才能获取
        int UpdateUserInfo (string[] userInfos);

        //修改密码，成功返回1，失败返回-1
        int ModifyPassword (string newPassword);

        #region IUser 成员

        string UserId { get;}
        string Email { get;}
        string Blog { get;}
        string QQMSN { get;}
        int NumberOfSheetHasBefore { get;}
        bool IsAdmin { get;}

        #endregion
    }
}
