using System;
using System.Xml;
using System.Xml.XPath;

namespace ISurveyU.Statistics
{
    /// <summary>
    /// this is a modeling of a set of information about how many times a survey be visited
    /// 
    /// </summary>
    public abstract class SurveyStatistics
    {
        #region properties
        protected abstract string FilePath
        {
            get;
        }
        #endregion
        #region members

        protected XmlDocument m_doc = new XmlDocument();
        protected static object m_lock = new object();
        #endregion member

        #region constructors(copy)
        
        /// <summary>
        /// Loads the file through the virtual FilePath. The subclasses return a static field, so
        /// the path is already set before their constructor bodies run.
        /// </summary>
        protected SurveyStatistics()
        {
            LoadXML();
        }
        #endregion constructors(copy)

        protected void LoadXML()
        {
            CurrentFile.Load(FilePath);
        }

        // helper properties for convenience.
        protected XmlDocument CurrentFile
        {
            get
            {
                return m_doc;
            }
        }
        protected object CurrentLock
        {
            get { return m_lock; }
        }
        protected virtual XmlNode GetAimNode(string sheetId)
        {
            throw new NotSupportedException("use a subclass to call this method");
        }
        protected virtual void Save()
        {//调用Document的save（）方法保存文档
            CurrentFile.Save(FilePath);
        }
        /// <summary>
        /// Under the lock that all lists share, reloads the file, so each replace works on what the
        /// file holds, removes the target node, rewrites its three attributes, appends it as the last
        /// child and saves the whole file. A NullReferenceException during lookup or rewrite returns
        /// without saving.
        /// </summary>
        public void ReplaceNode(string sheetId, string title, int totalVisited)
        {
            lock (CurrentLock)
            {
                LoadXML();
                XmlDocument doc = CurrentFile;
                XmlNode old_node;
               try
                {
            
                    old_node = doc.DocumentElement.RemoveChild(GetAimNode(sheetId));
                } catch(NullReferenceException)
                {
                   return ;
                }

                try
                {
                    // change and store it
                    ((XmlElement)old_node).SetAttribute("sheetId", sheetId);
                    ((XmlElement)old_node).SetAttribute("Title", GetSuitableTitle(title));
                    ((XmlElement)old_node).SetAttribute("TotalVisited", totalVisited.ToString());
                    doc.DocumentElement.AppendChild(old_node);
                    Save();
                }
                catch (NullReferenceException)
                {
                    return;
                }
                catch
                {
                    throw;
                }

            }

        }
        #region methods for converting title
        protected const int TITLE_LENGTH = 23;

        /// <summary>
        /// convert a long title to a fixed length or short forwmat
        /// </summary>
        private string GetSuitableTitle(string title)
        {
            string converted = title;
            if (title.Length <= TITLE_LENGTH - 2)
            {
                for (int i = title.Length; i < TITLE_LENGTH; i++)
                {
                    converted += "&nbsp;";
                }
                return converted;
            }
            else
            {
                return title.Substring(0, TITLE_LENGTH - 2) + "..";
            }
        }
        #endregion

       
    }
}
