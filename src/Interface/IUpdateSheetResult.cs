namespace ISurveyU.Interface
{
    /// <summary>
    /// The submitted item ids must all belong to one sheet, since the sheet is taken from the first
    /// id.
    /// </summary>
    public interface IUpdateSheetResult
    {
        /// <summary>
        /// 更新浏览结果，如果没有抛出异常，返回1，
        /// 如果抛出异常，则返回-1。
        /// </summary>
        /// <param name="selectedItemsId"></param>
        /// <returns></returns>
        int UpdateResult(string[] selectedItemsId);
    }
}
