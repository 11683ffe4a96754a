using System.Xml;
using System.Xml.XPath;

namespace ISurveyU.Statistics
{
    /// <summary>
    /// Uses the same file as NewSurveyStatistics but updates the entry whose sheetId matches. It
    /// has its own singleton; ReplaceNode reloads the file, so both work on what the file holds.
    /// </summary>
    public class RefreshedNewSurvey : NewSurveyStatistics
    {
        static RefreshedNewSurvey m_singleton;

        private RefreshedNewSurvey()
        {
        }

        #region properity
        /// <summary>
        /// Gets the global instance for this server.
        /// </summary>
        public static SurveyStatistics Instance
        {
            get
            {
                if (null == m_singleton)
                {
                    m_singleton = new RefreshedNewSurvey();
                }

                return m_singleton;
            }
        }
        #endregion

        #region override

        /// <summary>
        /// Returns null when no child matches. A child without a sheetId attribute throws
        /// NullReferenceException, which ReplaceNode catches before returning without saving.
        /// </summary>
        protected override XmlNode GetAimNode(string sheetId)
        {
            XmlNodeList list = m_doc.DocumentElement.ChildNodes;
            foreach (XmlNode node in list)
            {
                if (node.Attributes["sheetId"].Value==sheetId)
                    return node;
            }
            return null;
        }
        #endregion
    }
}
