/*
 * Holds one answer option of a question: its id, owning question id, text and vote count, exposed
 * through get-only properties. It stores itself through SheetDataWriter. An option is either
 * rebuilt from a database row with all four values, or created new from a question id and a
 * position, which derives the ItemId and starts the count at zero.
 */
using ISurveyU.Model.Interface;
using ISurveyU.Data;
namespace ISurveyU.Model
{
    class Item : ISheetModel
    {
        #region 自动属性（AutoProperty）

        public string ItemId
        {
            get { return itemId; }
        }
        public string QuestionId
        {
            get { return questionId; }
        }
        public string Title
        {
            get { return title; }
        }
        public int TotalSelected
        {
            get { return totalSelected; }
        }
        #endregion
        #region 私有字段（private Fields）
        private string itemId;
        private string questionId;
        private string title;
        private int totalSelected;
        #endregion
        public Item(string itemId, string questionId, string title, int totalSelected)
        {
            this.itemId = itemId;
            this.questionId = questionId;
            this.title = title;
            this.totalSelected = totalSelected;
        }
        /// <summary>
        /// 做为Store方法中update操作的前提条件：
        /// 二次构造函数，给出questionId，题目内容，题目在题内的索引号生成ItemId
        /// numberOfItemHasBefore只说明第几项
        /// 不是在Question中的个数，个数为(numberOfQuestionHasBefore+1)
        /// </summary>
        /// <param name="numberOfItemHasBefore">题目在题内的索引号, 起始为0</param>
        public Item(int numberOfItemHasBefore, string questionId,  string title)
            : this("", questionId, title, 0)
        {
            // Example: questionId Q5 with index 0 gives Q5I01, index 8 gives Q5I09, and index 9
            // gives Q5I10. From index 99 on, the number has three digits.
            string _itemId = questionId + "I";
            if (numberOfItemHasBefore < 9)
            {
                _itemId += "0";
            }
            _itemId += (numberOfItemHasBefore + 1).ToString();
            this.itemId = _itemId;
        }
        /// <summary>
        /// QuestionId and Title stay null and TotalSelected stays 0.
        /// </summary>
        public Item(string itemId)
        {
            this.itemId = itemId;
        }
        #region 接口实现
        /// <summary>
        /// 当sheet对象调用这个方法时，题目对象所属的问卷信息中应该还有该题目的具体Total,
        /// 否则没有存储题目的必要
        /// </summary>
        public void Store(bool isUpdate, SheetDataWriter sdw)
        {
            if (sdw.WriteItem(this)<0)
            {
                throw new DataBaseErrorException("Cannot Update Item Data");
            }
        }
        public void Delete(SheetDataWriter sdw)
        {
        }
        #endregion
    }
}
