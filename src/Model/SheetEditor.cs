/*
 * Loads a whole sheet with its questions and their items once, in the constructor, then deletes
 * single questions or the loaded sheet through short-lived writers. Each method opens its own
 * reader or writer and closes it in finally. The delete methods turn a DataBaseErrorException into
 * -1, while the constructor lets every exception reach the caller.
 */
using System;
using System.Collections.Generic;
using ISurveyU.Interface;
using ISurveyU.Data;

namespace ISurveyU.Model
{
    public class SheetEditor : IEditSheet
    {
        private Sheet sheet;

        public string SheetId
        {
            get { return sheet.ss.SheetId; }
        }

        /// <summary>
        /// 获取一份问卷作为EditSheet
        /// </summary>
        /// <param name="sheetId"></param>
        public SheetEditor(string sheetId)
        {
            SheetDataReader sdr = new SheetDataReader();
            try
            {
                sheet = new Sheet(sdr.GetSheetById(sheetId));

                // Questions are added in the order the reader returns them, and each is filled
                // with its items before it is added.
                List<QuestionSkin> questionList = sdr.GetQuestionsBySheetId(sheet.ss.SheetId);
                foreach(QuestionSkin qs in questionList)
                {
                    Question question = new Question(qs);
                    question.AddAListOfItem(sdr.GetItemsByQuestionId(question.qs.QuestionId));
                    sheet.AddAQuestion(question);
                }
            }
            finally
            {
                // The reader is closed also when an unknown id or a failed read throws.
                sdr.Close();
            }
        }

        public int DeleteQuestionById(string questionId)
        {
            SheetDataWriter sdw = new SheetDataWriter();
            try
            {
                // A bare question skin holding only the id is enough for Delete. The loaded sheet
                // is neither consulted nor changed.
                Question question = new Question(new QuestionSkin(questionId));
                question.Delete(sdw);
                return 1;
            }
            catch (DataBaseErrorException e)
            {
                Console.WriteLine(e.Message);
                return -1;
            }
            finally
            {
                sdw.Close();
            }
        }

        /// <summary>
        /// 删除问卷,不成功返回-1,成功返回1
        /// </summary>
        /// <returns></returns>
        public int DeleteSheet()
        {
            SheetDataWriter sdw = new SheetDataWriter();
            try
            {
                // Deletes the sheet as the constructor loaded it.
                sheet.Delete(sdw);
                return 1;
            }
            catch (DataBaseErrorException e)
            {
                Console.WriteLine(e.Message);
                return -1;
            }
            finally
            {
                sdw.Close();
            }
        }
    }
}
