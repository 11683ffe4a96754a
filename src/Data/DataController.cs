using System;
using System.Data.SqlClient;
using System.Configuration;

namespace ISurveyU.Data
{
	/// <summary>
	/// the DataController is a base class of various data operator.
  /// implement the IDisposible interface to be used in using(){} syntax
	/// </summary>
  public class DataController:IDisposable
  {
    protected SqlConnection conn;

    /// <summary>
    /// Read from the connection string named SurveySheetConnectionString when the object is
    /// constructed.
    /// </summary>
    private string connString = ConfigurationManager.ConnectionStrings["SurveySheetConnectionString"].ToString();
    #region 构造

    /// <summary>
    /// Opens the connection here, so every instance holds an open connection until Close or Dispose
    /// is called.
    /// </summary>
    public DataController()
    {
      conn = new SqlConnection(connString);
      conn.Open();
    }
    #endregion

    #region close connection

    public void Close()
    {
      conn.Close();
    }
    #endregion

    #region IDisposable Members

    public void Dispose()
    {
      Close();
    }
    #endregion
  }
}
