/*
 * Keeps the list of newest surveys in the XML file named by the NewSurveyXmlPath setting, through
 * one lazily created shared instance that loads the file when first requested.
 */
using System.Xml;
using System.Xml.XPath;
using System.Configuration;

namespace ISurveyU.Statistics
{
    public class NewSurveyStatistics : SurveyStatistics
    {
        static NewSurveyStatistics m_singleton;

        protected NewSurveyStatistics()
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
                    m_singleton = new NewSurveyStatistics();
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
        /// Ignores sheetId and returns the first child, so ReplaceNode overwrites the oldest entry
        /// and appends it at the end: entries A, B, C become B, C, new.
        /// </summary>
        protected override XmlNode GetAimNode(string sheetId)
        {
            XmlNodeList list = m_doc.DocumentElement.ChildNodes;
            return list[0];
        }
        #endregion
        #region static member
        /// <summary>
        /// This field is static, so it is set before the base constructor reads FilePath to load
        /// the file.
        /// </summary>
        protected static readonly string m_filePath = ConfigurationManager.AppSettings["NewSurveyXmlPath"];
        #endregion

    }
}
