using ISurveyU.Model;

namespace ISurveyU.Interface
{
	/// <summary>
	/// Factory that hands out the model classes behind their interfaces.
	/// </summary>
	public class Director
	{
		public Director()
		{
		}

    /// <returns>an object you can use it to build a sheet</returns>
    public static ICreateSheet GetSheetCreator(string ownerId)
		{
            return new SheetBuilder(ownerId);
		}

    /// <returns>an object you can use it to edit the existed sheet</returns>
    public static IEditSheet GetSheetEditor(string sheetId)
    {
      return new SheetEditor(sheetId);
    }

    /// <returns>an object you can use it to Register a new User</returns>
    public static ICreateUser GetUserCreator()
    {
      return new UserBuilder();
    }

    /// <returns>an object you can use it in some methods like CanbeLogined(string UserName,string Password)..</returns>
    public static IUser GetUserEditor(string userId,bool isLogIn)
    {
      // With isLogIn false the user is loaded from the database at once. With true it stays empty
      // until IsUserlegal succeeds.
      return new UserBuilder(userId,isLogIn);
    }

    public static IUpdateSheetResult GetResultUpdator()
    {
      return new ResultBuider();
    }
	}
}
