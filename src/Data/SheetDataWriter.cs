/*
 * Inserts sheet, question and option records into SheetInfo, QuestionInfo and ItemInfo, updates
 * visit and vote counts, and deletes records by id. Every method sends a parameterized SqlCommand
 * on the inherited conn and maps null strings to empty strings. Failures inside each try block
 * become -1 and success becomes 1; most methods also print the exception to the console. Only
 * DeleteItemsByQuestionId uses a transaction. Removing a sheet, its questions and their options
 * therefore takes separate calls, whose order is up to the caller.
 */
using System;
using ISurveyU.Model;
using System.Data.SqlClient;
namespace ISurveyU.Data
{
    /// <summary>
    /// SheetDataWriter用于将问卷的相关信息从系统内部数据存入到数据库中。
    /// </summary>
    public class SheetDataWriter : DataController
    {
        /// <summary>
        /// Holds the command text of the last statement; each method overwrites it. The adapter and
        /// DataSet fields are used only by UpdateResult.
        /// </summary>
        private string commandString;
        private SqlDataAdapter thisAdapter;
        private System.Data.DataSet thisDataSet;
        //sheetSkin
        internal int WriteSheetSkin(SheetSkin ss)
        {
            commandString = "INSERT INTO SheetInfo "
                + "([SheetId],[OwnerId],[Title],[Description],"
                + "[TotalVisited],[Tag1],[Tag2],[Tag3]) VALUES (@SheetId,"
                + "@OwnerId,@Title,@Description,"
                + "@TotalVisited,@Tag1,@Tag2,@Tag3)";
        
            try
            {
                SqlCommand sqlCommandTemp = new SqlCommand(commandString, conn);
                sqlCommandTemp.Parameters.AddWithValue("@SheetId", ss.SheetId ?? "");
                sqlCommandTemp.Parameters.AddWithValue("@OwnerId", ss.OwnerId ?? "");
                sqlCommandTemp.Parameters.AddWithValue("@Title", ss.Title ?? "");
                sqlCommandTemp.Parameters.AddWithValue("@Description", ss.Descrption ?? "");
                sqlCommandTemp.Parameters.AddWithValue("@TotalVisited", ss.TotalVisited);
                sqlCommandTemp.Parameters.AddWithValue("@Tag1", ss.Tag1 ?? "");
                sqlCommandTemp.Parameters.AddWithValue("@Tag2", ss.Tag2 ?? "");
                sqlCommandTemp.Parameters.AddWithValue("@Tag3", ss.Tag3 ?? "");
                sqlCommandTemp.ExecuteNonQuery();
                return 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return -1;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Only TotalVisited is written, matched by SheetId, and the other fields of ss are
        /// ignored. The method returns 1 even when no row matches, because the affected-row count
        /// is not checked.
        /// </summary>
        internal int UpdateSheetSkin(SheetSkin ss)
        {
            commandString = "Update SheetInfo set TotalVisited=@TotalVisited " +
                            "where SheetId=@SheetId";
            try
            {
                SqlCommand sqlCommandTemp = new SqlCommand(commandString, conn);
                sqlCommandTemp.Parameters.AddWithValue("@TotalVisited", ss.TotalVisited);
                sqlCommandTemp.Parameters.AddWithValue("@SheetId", ss.SheetId ?? "");
                sqlCommandTemp.ExecuteNonQuery();
                return 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return -1;
            }
            finally
            {
            }
        }
        //QuestionSkin
        internal int WriteQuestionSkins(QuestionSkin qs)
        {
            commandString = "INSERT INTO QuestionInfo "
                + "([QuestionId],[SheetId],[Title],[Style]) VALUES (@QuestionId,"
                + "@SheetId,@Title,@Style)";
                     
            try
            {
                SqlCommand sqlCommandTemp = new SqlCommand(commandString, conn);
                sqlCommandTemp.Parameters.AddWithValue("@QuestionId", qs.QuestionId ?? "");
                sqlCommandTemp.Parameters.AddWithValue("@SheetId", qs.SheetId ?? "");
                sqlCommandTemp.Parameters.AddWithValue("@Title", qs.Title ?? "");
                sqlCommandTemp.Parameters.AddWithValue("@Style", qs.Style);
                sqlCommandTemp.ExecuteNonQuery();
                return 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return -1;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Inserts one ItemInfo row, using the item's TotalSelected as its stored count. Item.Store
        /// calls this and turns -1 into an exception.
        /// </summary>
        internal int WriteItem(Item item)
        {
            commandString = "INSERT INTO ItemInfo "
                + "([ItemId],[QuestionId],[Title],[TotalSelected]) VALUES (@ItemId,"
                + "@QuestionId,@Title,@TotalSelected)";
                

            try
            {
                SqlCommand sqlCommandTemp = new SqlCommand(commandString, conn);
                sqlCommandTemp.Parameters.AddWithValue("@ItemId", item.ItemId ?? "");
                sqlCommandTemp.Parameters.AddWithValue("@QuestionId", item.QuestionId ?? "");
                sqlCommandTemp.Parameters.AddWithValue("@Title", item.Title ?? "");
                sqlCommandTemp.Parameters.AddWithValue("@TotalSelected", item.TotalSelected);
                sqlCommandTemp.ExecuteNonQuery();
                return 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return -1;
            }
            finally
            {
            }
        }
        /// <summary>
        /// 根据问卷(sheetSkin)的SheetId
        /// 删除SheetInfo中的记录
        /// </summary>
        public int DeleteSheetById(string sheetId)
        {
            commandString = "DELETE FROM SheetInfo WHERE SheetId= @SheetId";
            try
            {
                SqlCommand sqlCommand = new SqlCommand(commandString, conn);
                sqlCommand.Parameters.AddWithValue("@SheetId", sheetId ?? "");
                sqlCommand.ExecuteNonQuery(); return 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return -1;
            }
        }
        /// <summary>
        /// 根据question的Id
        /// 删除该question
        /// </summary>
        public int DeleteQuestionById(string questionId)
        {
            commandString = "DELETE  FROM QuestionInfo WHERE QuestionId= @QuestionId";
            try
            {
                SqlCommand sqlCommand = new SqlCommand(commandString, conn);
                sqlCommand.Parameters.AddWithValue("@QuestionId", questionId ?? "");
                Console.WriteLine(commandString);
                sqlCommand.ExecuteNonQuery(); 
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// 根据问卷题目的QuestionId删除问卷题目记录中有关此QuestionId的记录
        /// </summary>
        public int DeleteItemsByQuestionId(string questionId)
        {
            // The transaction begins before the try block, so a failure to begin it reaches the
            // caller as an exception instead of -1. While it is pending, SqlClient rejects
            // commands on conn that are not enlisted in it, which is why the command is given
            // sqlTrans below.
            SqlTransaction sqlTrans = this.conn.BeginTransaction();
            commandString = "DELETE FROM ItemInfo WHERE QuestionId= @QuestionId";
            try
            {
                SqlCommand sqlCommand = new SqlCommand(commandString, conn);
                sqlCommand.Parameters.AddWithValue("@QuestionId", questionId ?? "");
                Console.WriteLine(commandString);
                sqlCommand.Transaction = sqlTrans;
                sqlCommand.ExecuteNonQuery();
                // Commit runs only after the delete succeeds. The catch rolls back, so a failed
                // delete leaves every option row of the question in place.
                sqlTrans.Commit();
                return 1;
            }
            catch (Exception)
            {
                sqlTrans.Rollback();
                return -1;
            }
        }
        /// <summary>
        /// 储存问卷调查结果
        /// </summary>
        /// <param name="itemSelected">问卷题目选项（Item）对象 </param>
        /// <returns>正常执行执行则返回1.</returns>
        internal int UpdateResult(Item itemSelected)
        {
            commandString = "SELECT * FROM ItemInfo WHERE ItemId= @ItemId";
            try
            {
                thisAdapter = new SqlDataAdapter(commandString, conn);
                thisAdapter.SelectCommand.Parameters.AddWithValue("@ItemId", itemSelected.ItemId ?? "");
                thisDataSet = new System.Data.DataSet();
                thisAdapter.Fill(thisDataSet, "ItemInfo");
                // Rows[0] throws for an unknown item. The database adds the vote itself, so answers
                // submitted at the same time all count.
                int TotalSelected = Convert.ToInt32(thisDataSet.Tables["ItemInfo"].Rows[0]["TotalSelected"]);
                /*进行update操作*/
                SqlCommand sqlCommandTemp = new SqlCommand("UPDATE ItemInfo SET TotalSelected = TotalSelected + 1 WHERE ItemId = @ItemId", conn);
                sqlCommandTemp.Parameters.AddWithValue("@ItemId", itemSelected.ItemId ?? "");
                // The select and this update run separately. An item removed in between makes the
                // update hit no row, while 1 is still returned.
                sqlCommandTemp.ExecuteNonQuery();
                return 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return -1;
            }
        }
    }
}
