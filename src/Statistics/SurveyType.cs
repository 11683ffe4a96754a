namespace ISurveyU.Statistics
{
    /// <summary>
    /// Names which statistics list a sheet's visit change is meant for.
    /// </summary>
    public enum SurveyType
    { 
        /// <summary>
        /// 热门问卷
        /// </summary>
        HotSurvey,
        /// <summary>
        /// 最新问卷
        /// </summary>
        NewSurvey,

        /// <summary>
        /// 推荐问卷
        /// </summary>
        RecommandSurvey,
        /// <summary>
        /// 留待以后使用
        /// </summary>
        LeaveForFutureUse
    }
}
