namespace ISurveyU.Interface
{
    /// <summary>
    /// Both deletes report failure through a return of -1, not by throwing.
    /// </summary>
    public interface IEditSheet
    {
        string SheetId { get; }

        /// <summary>
        /// 根据问题的id删除问题，如果没有抛出异常，返回1，
        /// 如果抛出异常，则返回-1。
        /// </summary>
        /// <param name="questionId"></param>
        /// <returns></returns>
        int DeleteQuestionById(string questionId);

        /// <summary>
        /// 如果没有抛出异常，返回1，否则返回-1。
        /// </summary>
        /// <returns></returns>
        int DeleteSheet();
    }
}
