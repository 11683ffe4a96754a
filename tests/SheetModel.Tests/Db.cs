using System.Collections.Generic;
using System.Configuration;
using Npgsql;

namespace SheetModel.Tests
{
    /// <summary>
    /// Reads the stored rows straight from the database behind the stand-in.
    /// </summary>
    static class Db
    {
        /// <summary>
        /// The first column of every row that the query gives for the single parameter @p.
        /// </summary>
        internal static List<object> Column(string sql, object p)
        {
            List<object> values = new List<object>();
            using (NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["SurveySheetConnectionString"].ConnectionString))
            {
                conn.Open();
                NpgsqlCommand command = new NpgsqlCommand(sql, conn);
                command.Parameters.AddWithValue("p", p);
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        values.Add(reader[0]);
                    }
                }
            }
            return values;
        }
    }
}
