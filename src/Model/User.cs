/*
 * Holds one user's account data in memory and writes it through a UserDataController: Store
 * chooses between creating and updating the row, and Delete removes it. Each negative result from
 * the controller becomes a DataBaseErrorException.
 */
namespace ISurveyU.Model
{
    using ISurveyU.Data;
    using ISurveyU.Model.Interface;
    class User 
    {
        #region member
        string userId;
        string userPassword;

        string email;
        string blog;
        string qqMSN;

        /// <summary>
        /// Number of sheets the user has created; SheetSkin uses it to build the next sheet id and
        /// increments it after storing a new sheet.
        /// </summary>
        int numberOfSheetHasBefore;
        bool isAdmin;
        #endregion

        #region 属性
        public string UserId
        {
            get { return userId; }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        public string Blog
        {
            get { return blog; }
            set { blog = value; }
        }

        public string QQMSN
        {
            get { return qqMSN; }
            set { qqMSN = value; }
        }
        public int NumberOfSheetHasBefore 
        {
            get { return numberOfSheetHasBefore; }
            set { numberOfSheetHasBefore = value; }
        }
        /// <summary>
        /// Readable only inside the assembly and changed only through ModifyPassword.
        /// </summary>
        internal string Password 
        {
            get { return userPassword; }
        }
        public bool IsAdmin
        {
            get { return isAdmin; }
        }
        #endregion Property
        #region 构造

        /// <summary>
        /// Users built with this constructor are never admins; the seven-argument overload sets the
        /// flag after chaining here.
        /// </summary>
        public User(string userId, string password, string email, string blog, string QQMSN,int numberOfSheetHasBefore)
        {
            this.userId = userId;
            this.userPassword = password;
            this.email = email;
            this.blog = blog;
            this.qqMSN = QQMSN;
            this.numberOfSheetHasBefore = numberOfSheetHasBefore;
            isAdmin = false;
        }
        public User(string userId, string password, string email, string blog, string QQMSN,int numberOfSheetHasBefore,bool isAdmin)
            : this(userId, password, email, blog, QQMSN,numberOfSheetHasBefore)
        {
            this.isAdmin = isAdmin;
        }
        #endregion

        #region public methods
        /// <summary>
        /// isUpdate false inserts a new row, and true rewrites the existing one.
        /// </summary>
        public void Store(bool isUpdate, UserDataController udc)
        {

            if (!isUpdate) 
            {
                if (udc.CreateNewUser(this) < 0)
                {
                    throw new DataBaseErrorException("Cannot Create User,id=" + userId);
                }
              
            }
            else 
            {
                
                if (udc.UpdateUserInfo(this) < 0)
                {
                    throw new DataBaseErrorException("Cannot Update User Information");
                }
            }
        }

        public void Delete(UserDataController udc) 
        {
            if (udc.DeleteAUser(userId) < 0) 
            {
                throw new DataBaseErrorException("Cannot Delete User");
            }

        }

        /// <summary>
        /// Changes only the in-memory value; UserBuilder.ModifyPassword writes the new password to
        /// the database separately.
        /// </summary>
        internal void ModifyPassword(string password)
        {
            userPassword = password;
        }
        #endregion public methods
    }
}
