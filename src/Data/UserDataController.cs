/*
 * Checks logins and whether a name is free, and reads, creates, updates and deletes UserInfo rows
 * keyed by UserId. Lookups, inserts and deletes run parameterized SqlCommands directly on the
 * inherited conn. The two update methods instead fill a DataSet through a SqlDataAdapter, edit its
 * first row, and let a SqlCommandBuilder write the change back. Most methods return 1 or -1.
 * IsUserLegal rethrows errors, GetUserInfo returns null on failure, and IsUserExists returns 1
 * when the user is absent. The adapter, DataSet, builder and command text are instance fields that
 * every call replaces.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using ISurveyU.Model;
namespace ISurveyU.Data
{
	/// <summary>
    /// 用于控制用户基础信息数据的控制器
	/// </summary>
	public class UserDataController:DataController
    {
        private SqlDataAdapter thisAdapter;
        private DataSet thisDataSet;
        private SqlCommandBuilder thisCommandBuilder;
        /// <summary>
        /// 增，删，改，查 命令
        /// </summary>
        private string commandString;


        /// <summary>
        /// 是否存在该userId和password对应的用户
        /// </summary>
        /// <returns>存在返回1，否则返回-1</returns>
        public int IsUserLegal(string userId, string password)
        {
            // Id and password are matched in one query, so a wrong password and an unknown user
            // both return -1. Database errors are logged and rethrown, not turned into -1.
            commandString = "SELECT [UserId],[Password] FROM UserInfo WHERE UserId= @UserId"
                + " and Password=@Password";
            try
            {
                SqlCommand _sqlCommand = new SqlCommand(commandString, this.conn);
                _sqlCommand.Parameters.AddWithValue("@UserId", userId ?? "");
                _sqlCommand.Parameters.AddWithValue("@Password", password ?? "");
                // The reader is closed in both branches before returning. SqlClient allows only
                // one open reader per connection unless multiple active result sets are enabled.
                SqlDataReader sqlDataReader = _sqlCommand.ExecuteReader();
                if (sqlDataReader.Read())
                {
                      sqlDataReader.Close();
                      return 1;
                }
                else
                {
                    sqlDataReader.Close();
                    return -1;
                }
            }
            catch(Exception e)
            {
                Console.WriteLine(e.ToString());
                throw;
            }
        }
        /// <summary>
        /// 根据User对象更新用户信息
        /// 由于非主键是算法生成的数字[UserId]，不用考虑修改
        /// 由于任有有参与过的问卷，修改口令必须通过验证，且不能删除用户
        /// </summary>
        /// <param name="user">需要更新的用户对象</param>
        /// <returns>更新正确返回1</returns>
        internal int UpdateUserInfo(User user)
        {
            commandString = "SELECT * FROM UserInfo WHERE UserId= @UserId";
            try
            {
                thisAdapter = new SqlDataAdapter(commandString, conn);
                thisAdapter.SelectCommand.Parameters.AddWithValue("@UserId", user.UserId ?? "");
                thisDataSet = new DataSet();
                thisCommandBuilder = new SqlCommandBuilder(thisAdapter);
                thisAdapter.Fill(thisDataSet, "UserInfo");
                // Only these four columns change; UserId, Password and IsAdmin keep their stored
                // values.
                thisDataSet.Tables["UserInfo"].Rows[0]["Email"] = user.Email;
                thisDataSet.Tables["UserInfo"].Rows[0]["Blog"] = user.Blog;
                thisDataSet.Tables["UserInfo"].Rows[0]["QQMSN"] = user.QQMSN;
                thisDataSet.Tables["UserInfo"].Rows[0]["NumberOfSheetHasBefore"] = user.NumberOfSheetHasBefore;
                // Update sends only the rows whose state changed since Fill, here the single
                // edited row.
                thisAdapter.Update(thisDataSet, "UserInfo");
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// 单独修改UserPassWord的方法
        /// 成功返回1，否则-1
        /// </summary>
        public int UpdateUserPassword(string userId, string password)
        {
            commandString = "SELECT * FROM UserInfo WHERE UserId= @UserId";
            try
            {
                thisAdapter = new SqlDataAdapter(commandString, conn);
                thisAdapter.SelectCommand.Parameters.AddWithValue("@UserId", userId ?? "");
                thisCommandBuilder = new SqlCommandBuilder(thisAdapter);
                thisDataSet = new DataSet();
                thisAdapter.Fill(thisDataSet, "UserInfo");
                // Setting the column marks the row Modified, and that is what makes the following
                // Update send it.
                thisDataSet.Tables["UserInfo"].Rows[0]["Password"] = password;
                thisAdapter.Update(thisDataSet, "UserInfo");
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// 根据用户的UserId返回User对象
        /// </summary>
        /// <param name="_userId">用户的账户名</param>
        /// <returns>User对象</returns>
        internal User GetUserInfo(string _userId)
        {
            commandString = "SELECT * FROM UserInfo WHERE UserId= @UserId";
            try
            {
                thisAdapter = new SqlDataAdapter(commandString, conn);
                thisAdapter.SelectCommand.Parameters.AddWithValue("@UserId", _userId ?? "");
                thisCommandBuilder = new SqlCommandBuilder(thisAdapter);
                thisDataSet = new DataSet();
                thisAdapter.Fill(thisDataSet, "UserInfo");
                DataRow dataRow = thisDataSet.Tables["UserInfo"].Rows[0];	
                string userId = (string)dataRow["UserId"];
                string password = (string)dataRow["Password"];
                string email = "";
                if (dataRow["Email"] != System.DBNull.Value)
                {
                    email = (string)dataRow["Email"];
                }
                string blog = "";
                if (dataRow["Blog"] != System.DBNull.Value)
                {
                    blog = (string)dataRow["Blog"];
                }
                string QQMSN = "";
                if (dataRow["QQMSN"] != System.DBNull.Value)
                {
                    QQMSN = (string)dataRow["QQMSN"];
                }
                int numberOfSheetHasBefore = (int)dataRow["NumberOfSheetHasBefore"];
                bool isAdmin = (bool)dataRow["IsAdmin"];
                return new User(userId, password, email,
                    blog, QQMSN, numberOfSheetHasBefore, isAdmin);
                
            }
            catch (System.Exception)
            {
                return null;

            }
        }
        /// <summary>
        /// 根据新建的User对象向后台添加记录
        /// 数据存储必须按顺序
        /// </summary>
        /// <param name="user">User对象</param>
        internal int CreateNewUser(User user)
        {
            commandString = "INSERT INTO UserInfo "+
                "([UserId],[Password],[Email],[Blog],[QQMSN],"+
                "[NumberOfSheetHasBefore],[IsAdmin]) VALUES "
                + "(@UserId,@Password,@Email,@Blog,@QQMSN,"
                + "@NumberOfSheetHasBefore,@IsAdmin)";
            try
            {

                SqlCommand sqlCommand = new SqlCommand(commandString,conn);
                sqlCommand.Parameters.AddWithValue("@UserId", user.UserId ?? "");
                sqlCommand.Parameters.AddWithValue("@Password", user.Password ?? "");
                sqlCommand.Parameters.AddWithValue("@Email", user.Email ?? "");
                sqlCommand.Parameters.AddWithValue("@Blog", user.Blog ?? "");
                sqlCommand.Parameters.AddWithValue("@QQMSN", user.QQMSN ?? "");
                sqlCommand.Parameters.AddWithValue("@NumberOfSheetHasBefore", user.NumberOfSheetHasBefore);
                sqlCommand.Parameters.AddWithValue("@IsAdmin", user.IsAdmin);
                sqlCommand.ExecuteNonQuery(); return 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0},{1}", ex.Message, ex.TargetSite);
                return -1;
            }
        }
        /// <summary>
        /// 给定一个string类型的userId
        /// 从后台删除该用户
        /// </summary>
        /// <param name="userId"></param>
        /// <returns>返回1为成功，-1为失败</returns>
        public int DeleteAUser(string userId)
        {
            SqlCommand sqlCommand = new SqlCommand();
            try
            {
                commandString = "DELETE FROM UserInfo WHERE UserId= @UserId";
                sqlCommand.CommandText = commandString;
                sqlCommand.Parameters.AddWithValue("@UserId", userId ?? "");
                sqlCommand.Connection = conn;
                sqlCommand.ExecuteNonQuery(); return 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message, ex.Source);
                return -1;
            }
        }
        /// <summary>
        /// 给出一个用户名(用户的账户名)，判断是否已存在用户
        /// </summary>
        /// <param name="userId">用户账户名(string)</param>
        /// <returns>不存在返回1</returns>
        public int IsUserExists(string userId)
        {
            SqlCommand sqlCommand=new SqlCommand("SELECT [UserId] FROM [UserInfo] WHERE UserId= @UserId", conn);
            sqlCommand.Parameters.AddWithValue("@UserId", userId ?? "");
            try
            {
                SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
                if (sqlDataReader.Read())
                {
                    sqlDataReader.Close();
                    return -1;
                }
                else 
                {
                    sqlDataReader.Close();
                    return 1; 
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
	}
}
