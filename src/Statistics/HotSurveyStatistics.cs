/*
 * Provides one lazily created instance of the hot-survey statistics. The instance supplies the XML
 * file path from the HotSurveyXmlPath app setting and chooses which node of m_doc a sheet maps to.
 */
using System;
using System.Xml;
using System.Configuration;

namespace ISurveyU.Statistics
{
    /// <summary>
    /// 用于统计热门问卷信息的处理类，继承自SurveyStatistics类
    /// HotSurveyStatistics是单例模式
    /// </summary>
    public class HotSurveyStatistics : SurveyStatistics
    {
        private HotSurveyStatistics() {}
        #region 属性（Property）, 私有字段（private Fields）
        private static HotSurveyStatistics m_singleton;
        protected static readonly string m_filePath = ConfigurationManager.AppSettings["HotSurveyXmlPath"];

        public static SurveyStatistics Instance
        {
            get
            {
                if (null == m_singleton)
                {
                    m_singleton = new HotSurveyStatistics();
                }
                return m_singleton;
            }
        }

        /// <summary>
        /// 获取热门问卷统计信息文件的物理路径
        /// </summary>
        protected override string FilePath
        {
            get { return m_filePath; }
        }
        #endregion

        /// <summary>
        /// Returns a node whose sheetId matches as soon as it is reached. Otherwise it returns the
        /// node with the smallest TotalVisited, keeping the first one on ties. A missing or
        /// unparseable count stays int.MaxValue and is never picked, so an empty list or all-bad
        /// counts give null. Example: A=5, B=2, C=2 with no match gives B.
        /// </summary>
        protected override XmlNode GetAimNode(string sheetId)
        {
            XmlNodeList nodes = m_doc.DocumentElement.ChildNodes;
            int minVisited = int.MaxValue;
            XmlNode aimNode = null;
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes["sheetId"].Value == sheetId)
                {
                    return node;
                }
                int nowVisited = int.MaxValue;
                try
                {
                    nowVisited = Convert.ToInt32(node.Attributes["TotalVisited"].Value);
                }
                catch { }
                if (nowVisited < minVisited)
                {
                    minVisited = nowVisited;
                    aimNode = node; // 不能返回，要遍历该节点的兄弟节点，寻找最小值
                }
            }
            return aimNode;
        }
    }
}
