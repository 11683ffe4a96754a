namespace ISurveyU.Interface
{
    /// <summary>
    /// Creation runs as StartCreate, any number of CreateAQuestion calls, then EndCreate, or Abort
    /// to give it up.
    /// </summary>
    public interface ICreateSheet
    {
        /// <summary>
        /// 创建的问卷的Id
        /// </summary>
        string SheetId { get; }

        void StartCreate(string title, string descrption, string tag1, string tag2, string tag3);

        int EndCreate();

        /// <summary>
        /// 创建一个问题
        /// </summary>
        /// <param name="title">问题的题目</param>
        /// <param name="contents">问题选项的内容</param>
        /// <param name="sytle">问题类型</param>
        void CreateAQuestion(string title, string[] contents, int sytle);

        void Abort();
    }
}
