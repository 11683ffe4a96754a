/*
 * Keeps the recommended-survey list in the XML file named by the RecommandSurveyXmlPath setting,
 * through one lazily created shared instance.
 */
using System.Xml;
using System.Xml.XPath;
using System.Configuration;

namespace ISurveyU.Statistics
{
    public class RecommandSurveyStatistics : SurveyStatistics
    {
        static RecommandSurveyStatistics m_singleton;

        protected RecommandSurveyStatistics()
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
                    m_singleton = new RecommandSurveyStatistics();
                }

                return m_singleton;
            }
        }
        protected override string FilePath
        {
            get
            {
                return m_filePath;
            }
        }
        #endregion

        #region override

        /// <summary>
        /// Returns the child whose sheetId attribute matches, so a listed sheet is updated and
        /// moved to the end; otherwise the first child is reused, which drops the oldest entry. A
        /// child with no sheetId attribute raises NullReferenceException, which ReplaceNode
        /// catches, returning without saving.
        /// </summary>
        protected override XmlNode GetAimNode(string sheetId)
        {
            XmlNodeList list = m_doc.DocumentElement.ChildNodes;
            foreach (XmlNode node in list)
            {
                if (node.Attributes["sheetId"].Value == sheetId)
                    return node;
            }
            return list[0];
        }
        #endregion
        #region static member
        private static readonly string m_filePath = ConfigurationManager.AppSettings["RecommandSurveyXmlPath"];
        #endregion

    }
}
