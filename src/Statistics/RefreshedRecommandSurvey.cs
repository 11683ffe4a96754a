/*
 * Keeps a single, lazily created recommended-survey statistics object and finds a sheet's entry
 * among the child nodes of its XML document's root.
 */
using System.Xml;
using ISurveyU.Data;

namespace ISurveyU.Statistics
{
    public class RefreshedRecommandSurvey : RecommandSurveyStatistics
    {
        private static RefreshedRecommandSurvey m_singleton;

        private RefreshedRecommandSurvey()
        { }

        public static SurveyStatistics Instance
        {
            get
            {
                if (null == m_singleton)
                {
                    m_singleton = new RefreshedRecommandSurvey();
                }
                return m_singleton;
            }
        }

        /// <summary>
        /// Returns the first direct child whose sheetId attribute equals the id exactly, or null if
        /// none does.
        /// </summary>
        protected override XmlNode GetAimNode(string sheetId)
        {
            XmlNodeList nodeList = m_doc.DocumentElement.ChildNodes;
            foreach (XmlNode node in nodeList)
            {
                if (node.Attributes["sheetId"].Value == sheetId)
                {
                    return node;
                }
            }
            return null;
        }
    }
}
