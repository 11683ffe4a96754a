/*
 * Groups one question's skin with its items so that a sheet can store or delete them together:
 * Store writes the skin and then each item in list order, and Delete removes the skin row and then
 * all items that carry its QuestionId.
 */
using System.Collections.Generic;

namespace ISurveyU.Model
{
    using ISurveyU.Model.Interface;
    using ISurveyU.Data;
    class Question : ISheetModel
    {
        #region member
        internal QuestionSkin qs;
        #endregion

        #region properity
        /// <summary>
        /// Counts the items added so far; SheetBuilder passes it as the index of the next item, so
        /// each item is numbered before it is added.
        /// </summary>
        public int NumberOfItemHasBefore
        {
            get { return contents.Count; }
        }
        #endregion

        List<Item> contents = new List<Item>();

        #region 构造
        internal Question(QuestionSkin qs, List<Item> contents)
        {
            this.qs = qs;
            this.contents = contents;
        }
        internal Question(QuestionSkin qs)
        {
            this.qs = qs;
        }
        #endregion

        #region ISheetModel Members

        public void Store(bool isUpdate, SheetDataWriter sdw)
        {
            qs.Store(isUpdate, sdw);
            foreach (Item i in contents)
            {
                i.Store(isUpdate, sdw);
            }
        }
        /// <summary>
        /// A negative result from either writer call raises DataBaseErrorException; if the skin
        /// delete throws, the items are not touched.
        /// </summary>
        public void Delete(SheetDataWriter sdw)
        {
            qs.Delete(sdw);
            if (sdw.DeleteItemsByQuestionId(qs.QuestionId) < 0)
            {
                throw new DataBaseErrorException("Cannot Delete Items which QuestionId is" + qs.QuestionId);
            }
        }
        #endregion

        #region methoeds
        internal void AddAnItem(Item i)
        {
            contents.Add(i);
        }
        internal void AddAListOfItem(List<Item> list)
        {
            contents.AddRange(list);
        }
        #endregion
    }
}
