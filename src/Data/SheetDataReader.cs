/*
 * Reads survey data: single sheet records, the questions of a sheet, the options of a question,
 * and sheet lists by owner or by tag. Each method puts a parameterized SELECT into commandString,
 * fills a new DataSet through a new SqlDataAdapter on the inherited conn, and casts the columns
 * into model objects or dictionary entries. QuestionInfo rows are looked up by SheetId and
 * ItemInfo rows by QuestionId. A whole sheet is therefore read by passing the ids each level
 * returns into the next call. Any exception turns the result into null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ISurveyU.Model;
namespace ISurveyU.Data
{
    /// <summary>
    /// SheetDataReader用于将问卷的相关信息从数据库中取出并存储到系统内部数据中。
    /// </summary>
    public class SheetDataReader : DataController
    {
        /// <summary>
        /// These three fields are shared by every method. Each call replaces them, so after a call
        /// they hold only that call's query and results.
        /// </summary>
        private SqlDataAdapter thisAdapter;
        private DataSet thisDataSet;
        private string commandString;
        /// <summary>
        /// 根据问卷的Id取外键关联表中的记录
        /// </summary>
        internal SheetSkin GetSheetById(string sheetId)
        {
            // There must be exactly one row to read. No row makes Rows[0] throw, and a NULL in any
            // text column makes its string cast throw. Both cases, like a database error, return
            // null.
            commandString = "SELECT * FROM SheetInfo WHERE SheetId= @SheetId";
            try
            {
                thisAdapter = new SqlDataAdapter(commandString, conn);
                thisAdapter.SelectCommand.Parameters.AddWithValue("@SheetId", sheetId ?? "");
                thisDataSet = new DataSet();
                // Fill opens conn itself when it is closed and restores its state afterwards.
                thisAdapter.Fill(thisDataSet, "SheetInfo");
                string ownerId = (string)thisDataSet.Tables["SheetInfo"].Rows[0]["OwnerId"];
                string title = (string)thisDataSet.Tables["SheetInfo"].Rows[0]["Title"];
                string description = (string)thisDataSet.Tables["SheetInfo"].Rows[0]["Description"];
                string tag1 = (string)thisDataSet.Tables["SheetInfo"].Rows[0]["Tag1"];
                string tag2 = (string)thisDataSet.Tables["SheetInfo"].Rows[0]["Tag2"];
                string tag3 = (string)thisDataSet.Tables["SheetInfo"].Rows[0]["Tag3"];
                int totalVisited = (int)thisDataSet.Tables["SheetInfo"].Rows[0]["TotalVisited"];
                
                // The sheet id in the result is the argument, not the column value. TotalVisited
                // must hold an int, or the unboxing cast throws.
                return new SheetSkin(ownerId, sheetId, totalVisited, title, description, tag1, tag2, tag3);
            }
            catch (System.Exception _e)
            {
                Console.WriteLine(_e.Message);
                return null;

            }
            finally
            {
            }
        }
        /// <summary>
        /// Returns one QuestionSkin per QuestionInfo row of the sheet. No matching rows give an
        /// empty list, while any exception, such as a NULL Title or a non-int Style, gives null.
        /// </summary>
        internal List<QuestionSkin> GetQuestionsBySheetId(string _sheetId)
        {
            List<QuestionSkin> listQuestionSkins=new List<QuestionSkin>();
            commandString = "SELECT * FROM QuestionInfo WHERE SheetId= @SheetId";
            try
            {
                thisAdapter = new SqlDataAdapter(commandString, conn);
                thisAdapter.SelectCommand.Parameters.AddWithValue("@SheetId", _sheetId ?? "");
                thisDataSet = new DataSet();
                thisAdapter.Fill(thisDataSet, "QuestionInfo");
                DataTable dataTable = thisDataSet.Tables["QuestionInfo"];
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    string questionId = (string)dataRow["QuestionId"];
                    string sheetId = (string)dataRow["SheetId"];
                    string title = (string)dataRow["Title"];
                    int style = (int)dataRow["Style"];
                    QuestionSkin qs = new QuestionSkin(sheetId, questionId, title, style);
                    listQuestionSkins.Add(qs);
                 }
                 return listQuestionSkins;

            }
            catch (System.Exception _e)
            {
                Console.WriteLine(_e.Message);
                return null;
            }
        }

        /// <summary>
        /// Same pattern for ItemInfo: the options of one question with their current TotalSelected
        /// counts. The result is an empty list when none match and null on any failure.
        /// </summary>
        internal List<Item> GetItemsByQuestionId(string _questionId)
        {
            List<Item> listItems = new List<Item>();
            commandString = "SELECT * FROM ItemInfo WHERE QuestionId= @QuestionId";
            try
            {
                thisAdapter = new SqlDataAdapter(commandString, conn);
                thisAdapter.SelectCommand.Parameters.AddWithValue("@QuestionId", _questionId ?? "");
                thisDataSet = new DataSet();
                thisAdapter.Fill(thisDataSet, "ItemInfo");
                DataTable dataTable = thisDataSet.Tables["ItemInfo"];
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    string questionId = (string)dataRow["QuestionId"];
                    string itemId = (string)dataRow["ItemId"];
                    string title = (string)dataRow["Title"];
                    int totalSelected = (int)dataRow["TotalSelected"];
                    Item item = new Item(itemId, questionId, title, totalSelected);
                    listItems.Add(item);
                }
                return listItems;

            }
            catch (System.Exception _e)
            {
                Console.WriteLine(_e.Message);
                return null;

            }
            finally
            {
            }

        }
        /// <summary>
        /// Any exception discards the whole map and returns null. This includes Add rejecting a
        /// suffixed key that is itself already present.
        /// </summary>
        public Dictionary<string,string> GetAllSheetTitleByOwnerId(string ownerId)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            commandString = "SELECT * FROM SheetInfo WHERE OwnerId= @OwnerId";
            try
            {
                thisAdapter = new SqlDataAdapter(commandString, conn);
                thisAdapter.SelectCommand.Parameters.AddWithValue("@OwnerId", ownerId ?? "");
                thisDataSet = new DataSet();
                thisAdapter.Fill(thisDataSet, "SheetInfo");
                foreach (DataRow dataRow in thisDataSet.Tables["SheetInfo"].Rows)
                {
                    string sheetId = (string)dataRow["SheetId"];
                    string title = (string)dataRow["Title"];
                    int totalVisited = (int)dataRow["TotalVisited"];
                    // Example: title Poll with TotalVisited 3 gives the key Poll(共3人参与). A second
                    // such sheet with id S2 is stored under Poll(共3人参与)(S2).
                    string key = title + "(共" + totalVisited  + "人参与)";
                    // Sheets that share title and count tell themselves apart by their id.
                    dic.Add(dic.ContainsKey(key) ? key + "(" + sheetId + ")" : key, sheetId);
                } 
            }
            catch (System.Exception)
            {
                return null;

            }
            return dic;
        }
        /// <summary>
        /// Maps SheetId to a title-and-count label for sheets carrying the tag in any of the three
        /// tag columns. A row matching in several columns still comes back once. The result is null
        /// on any exception.
        /// </summary>
        public Dictionary<string, string> GetSheetSkinByTag(string _tag)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            commandString = "SELECT * FROM [SheetInfo] WHERE [Tag1]= @Tag" +
                " OR [Tag2]= @Tag OR [Tag3]= @Tag";
            try
            {
                thisAdapter = new SqlDataAdapter(commandString, conn);
                thisAdapter.SelectCommand.Parameters.AddWithValue("@Tag", _tag ?? "");
                thisDataSet = new DataSet();
                thisAdapter.Fill(thisDataSet, "SheetInfo");
                foreach (DataRow dataRow in thisDataSet.Tables["SheetInfo"].Rows)
                {
                    string sheetId = (string)dataRow["SheetId"];
                    string title = (string)dataRow["Title"];
                    int totalVisited = (int)dataRow["TotalVisited"];
                    // Example: title Poll with 3 visits gives the value Poll(3人参与). Keys are
                    // SheetIds, so a repeated id makes Add throw and the method return null.
                    dic.Add(sheetId, title + "(" + totalVisited.ToString() + "人参与)");
                }
            }
            catch (System.Exception)
            {
                return null;

            }
            return dic;
        }
    }
}
