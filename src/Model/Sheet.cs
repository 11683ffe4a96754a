/*
 * Models one survey sheet as its SheetSkin plus an ordered list of questions, and cascades Store
 * and Delete from the skin down to each question and, through the questions, to their items.
 */
using System.Collections.Generic;

namespace ISurveyU.Model
{
    using ISurveyU.Model.Interface;
    using ISurveyU.Data;

    ///<summary>
    /// Sheet.cs
    /// modeling the sheet of a survey
    /// </summary>
    class Sheet:ISheetModel
    {
        #region member
        internal SheetSkin ss;
        List<Question> contents = new List<Question>();
        #endregion

        #region properity
        /// <summary>
        /// SheetBuilder feeds this count into QuestionSkin to number the next question, so
        /// questions have to be added one at a time and in order.
        /// </summary>
        public int NumberOfQuestionHasBefore
        {
            get { return contents.Count; }
        }
        #endregion

        #region 构造
        internal Sheet(SheetSkin ss,List<Question> contents):this(ss)
        {
            this.contents = contents;
        }
        internal Sheet(SheetSkin ss)
        {
            this.ss = ss;
        }
        /// <summary>
        /// Builds a new skin whose id is derived from the owner id and the owner's count of earlier
        /// sheets.
        /// </summary>
        internal Sheet(string ownerId, int numberOfSheetHasBefore)
        {
            this.ss = new SheetSkin(ownerId, numberOfSheetHasBefore);
        }
        #endregion
        #region ISheetModel Members

        /// <summary>
        /// The skin is written before the questions, and the first DataBaseErrorException stops the
        /// loop, leaving the earlier writes in place.
        /// </summary>
        public void Store(bool isUpdate, SheetDataWriter sdw)
        {
            ss.Store(isUpdate, sdw);
            foreach (Question q in contents)
            {
                q.Store(isUpdate, sdw);
            }
        }
        public void Delete(SheetDataWriter sdw)
        {
            /*
             * 注意级联删除，sheet中的所有的内容全部删除！！！
             * 
             */
            ss.Delete(sdw);
            // After Delete the skin reference is cleared, so SheetId and the other skin-based
            // values can no longer be read from this sheet.
            ss = null;
            foreach (Question q in contents)
            {
                q.Delete(sdw);
            }
        }
        #endregion
        #region methoeds
        public void AddAQuestion(Question q)
        {
            contents.Add(q);
        }
        #endregion
    }
}
