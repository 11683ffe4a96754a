/*
 * Builds a new sheet in memory and writes it in one step. The constructor reserves the next sheet
 * id for the owner, StartCreate fills in the title, description and three tags, each
 * CreateAQuestion appends a numbered question with its items, and EndCreate stores everything and
 * then raises newSheetCreated. The builder's own handler for that event passes the new sheet's id,
 * title and visit count to NewSurveyStatistics, so the sheet enters that shared XML list.
 */
using System;
using System.Collections.Generic;

namespace ISurveyU.Model
{
    using ISurveyU.Data;
    using ISurveyU.Interface;
    using ISurveyU.Statistics;
    /// <summary>
    /// this class is to modeling the new sheet for user
    /// 
    /// the .aspx.cs must follow some methods in some order.
    /// StartCreate()
    /// CreateAQuestion(...) * n to

    /// finish must be call ,in order to store to database
    /// EndCreate()
    /// 
    /// </summary>
    public class SheetBuilder :ICreateSheet
    {
        #region member
        Sheet sheet;
        #endregion

        #region 构造
        /// <summary>
        /// Reads the owner's stored sheet count through a UserBuilder in non-login mode, so the new
        /// id follows on from the owner's existing sheets.
        /// </summary>
        public SheetBuilder(string ownerId)
        {
            UserBuilder ub = new UserBuilder(ownerId, false);
            sheet = new Sheet(ownerId, ub.NumberOfSheetHasBefore);
            this.newSheetCreated += new EventHandler<SheetVisitChangedEventArgs>(SheetBuilder_newSheetCreated);
        }

        void SheetBuilder_newSheetCreated(object sender, SheetVisitChangedEventArgs e)
        {
            NewSurveyStatistics.Instance.ReplaceNode(e.SheetId, e.Title, e.TotalVisited);
        }
        internal SheetBuilder(SheetSkin ss, List<Question> l)
        {
            sheet = new Sheet(ss,null);
        }
        #endregion

        #region SheetVisitChanged event
        public event EventHandler<SheetVisitChangedEventArgs> newSheetCreated;
        #endregion newSheetVisited event
        #region properity
        public string SheetId
        {
            get { return sheet.ss.SheetId; }
        }
        #endregion
        #region creation methods
        public void StartCreate(string title, string descrption, string tag1, string tag2, string tag3)
        {
            sheet.ss.Title = title;
            sheet.ss.Descrption = descrption;
            sheet.ss.Tag1 = tag1;
            sheet.ss.Tag2 = tag2;
            sheet.ss.Tag3 = tag3;
        }

        /// <summary>
        /// Returns 1 after a successful store and event, and -1 when a DataBaseErrorException is
        /// thrown; other exceptions propagate, and the writer is closed in every case. The event is
        /// raised only after the store completes.
        /// </summary>
        public int EndCreate()
        {
            SheetDataWriter sdw = new SheetDataWriter();
            try
            {
                sheet.Store(false, sdw);
                OnNewSheetCreated(new SheetVisitChangedEventArgs(sheet.ss.SheetId, sheet.ss.Title, sheet.ss.TotalVisited, SurveyType.NewSurvey));
                return 1;
            }
            catch (DataBaseErrorException ex)
            {
                System.Console.WriteLine(ex.Message);
                 return -1;
            }
            finally
            {
                sdw.Close();
            }
         
        }

        public void CreateAQuestion(string title, string[] contents,int style)
        {
            // Question and item numbers come from the current counts: with two earlier questions
            // this one gets position 3, and its items are numbered 0, 1 and so on as each one is
            // added.
            Question q = new Question(new QuestionSkin(sheet.ss.SheetId, sheet.NumberOfQuestionHasBefore, title,style));
            foreach (string content in contents)
            {
                Item i = new Item(q.NumberOfItemHasBefore, q.qs.QuestionId, content);
                q.AddAnItem(i);
            }
            sheet.AddAQuestion(q);
        }

        /// <summary>
        /// Drops the built sheet without writing it; nothing reaches the database before EndCreate.
        /// </summary>
        public void Abort()
        {
            sheet = null;
        }
        #endregion

        #region event firing methods
        protected virtual void OnNewSheetCreated(SheetVisitChangedEventArgs e)
        {
            if (newSheetCreated != null)
                newSheetCreated(this, e);
        }
        #endregion
    }
}
