/*
 * Returns up to count tag values from the SheetInfo table, reading the Tag1, Tag2 and Tag3 columns
 * in that order over the connection that the base DataController constructor opened.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ISurveyU.Data
{
  public class TagInfoProvider:DataController 
  {
    public string[] GetTags(string profix, int count)
    {
      // In SQL Server LIKE, '[' + @profix + ']%' is a character class, so a row matches when its
      // tag's first character is any one of the characters in profix; duplicate tags are kept.
      string sqlStatement = "Select [Tag1] from SheetInfo where Tag1 like '[' + @profix + ']%';" +
                            "Select [Tag2] from SheetInfo where Tag2 like '[' + @profix + ']%';" +
                            "Select [Tag3] from SheetInfo where Tag3 like '[' + @profix + ']%'";

      List<string> list = new List<string>();

      SqlCommand comm = new SqlCommand(sqlStatement, conn);
      comm.Parameters.AddWithValue("@profix", profix ?? string.Empty);
      SqlDataReader reader = comm.ExecuteReader();
      do
      {
        while (reader.Read())
        {
          list.Add((string)reader[0]);
          // This check runs after each add, so a count of zero or less never matches and every
          // matching row is returned.
          if (list.Count == count)
          {
            reader.Close();
            return list.ToArray();
          }
        }
      } while (reader.NextResult());
      reader.Close();
      return list.ToArray();
    }
  }
}
