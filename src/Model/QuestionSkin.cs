/*
 * Holds the row data of one question and writes or removes it through a SheetDataWriter, throwing
 * DataBaseErrorException when the writer reports a negative result.
 */
namespace ISurveyU.Model
{
    using ISurveyU.Model.Interface;
    using ISurveyU.Data;
    class QuestionSkin:ISheetModel
    {
        string questionId;
        string sheetId;
        string title;
        int style;

        #region properity
        public string QuestionId
        {
            get { return questionId; }
        }

        public string SheetId
        {
            get { return sheetId; }
        }
        public string Title
        {
            get { return title; }
        }
        public int Style
        {
            get { return style; }
        }
        #endregion

        #region 构造
        internal QuestionSkin(string sheetId,string questionId,string title,int style)
        {
            this.sheetId = sheetId;
            this.questionId = questionId;
            this.title = title;
            this.style = style;
        }
        /// <summary>
        /// Derives the id from the sheet id, a "Q" and the 1-based position padded to two digits:
        /// with sheetId "u7S01", 0 earlier questions give "u7S01Q01", 9 give "u7S01Q10" and 99 give
        /// "u7S01Q100" with no padding. The chained constructor first stores an empty id, which
        /// this body then overwrites.
        /// </summary>
        internal QuestionSkin(string sheetId, int numberOfQuestionHasBefore, string title, int style)
            : this(sheetId, "", title, style)
        {

            string questionId = sheetId + "Q";
            if (numberOfQuestionHasBefore < 9)
            {
                questionId += "0";
            }
            questionId += (numberOfQuestionHasBefore + 1);
            this.questionId = questionId;
        }
        /// <summary>
        /// Sets only the id and leaves sheet id, title and style unset, which is all that Delete
        /// needs.
        /// </summary>
        internal QuestionSkin(string questionId)
        {
            this.questionId = questionId;
        }
        #endregion

        #region ISheetModel Members

        /// <summary>
        /// isUpdate is not consulted here; every call goes to WriteQuestionSkins.
        /// </summary>
        public void Store(bool isUpdate, SheetDataWriter sdw)
        {
            if (sdw.WriteQuestionSkins(this) < 0)
            {
                throw new DataBaseErrorException("Cannot Write Questions");
            }
        }
        public void Delete(SheetDataWriter sdw)
        {
           
            if (sdw.DeleteQuestionById(questionId) < 0)
            {
                throw new DataBaseErrorException("Cannot Delete Question" + questionId);
            }

        }
        #endregion

    }
}
