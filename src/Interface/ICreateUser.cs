using ISurveyU.Model;

namespace ISurveyU.Interface
{
    /// <summary>
    /// IsUserExists lets callers check an id before CreateAUser, which returns -1 if creation was
    /// interrupted and 1 on success.
    /// </summary>
    public interface ICreateUser
    {
        /// <summary>
        /// 创建用户，若中断了则返回-1，若成功则返回1
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <param name="email"></param>
        /// <param name="blogURL"></param>
        /// <param name="QQMSN"></param>
        /// <returns></returns>
        int CreateAUser(string userId, string password, string email, string blogURL, string QQMSN);

        bool IsUserExists(string userId);
    }
}
