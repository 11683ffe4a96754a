/*
 * Records one submitted answer. It counts a visit on the sheet, stores each chosen item as a
 * result, then raises totalVisitedChanged so the statistics lists pick up the new count. Each
 * instance subscribes its own handler in the constructor, so raising the event reaches the hot,
 * new and recommended lists.
 */
using System;
using System.Configuration;
using ISurveyU.Interface;
using ISurveyU.Data;
using ISurveyU.Statistics;

namespace ISurveyU.Model
{
    public class ResultBuider : IUpdateSheetResult
    {
        //某份问卷的浏览数至少要多少才能进入热门问卷统计的范围
        private static int hotSurveyMinVisited = Convert.ToInt16 (ConfigurationManager.
                     AppSettings["HotSurveyMinVisited"]);
        // A sheet's visit count is read, raised and stored under this lock, so answers submitted
        // at the same time each count one visit.
        private static readonly object visitLock = new object ();

        public event EventHandler<SheetVisitChangedEventArgs> totalVisitedChanged;

        public ResultBuider ()
        {
            this.totalVisitedChanged += new
                        EventHandler<SheetVisitChangedEventArgs>
                        (ResultBuider_totalVisitedChanged);
        }

        void ResultBuider_totalVisitedChanged (object sender, SheetVisitChangedEventArgs e)
        {
            // With a threshold of 50, a count of 49 updates only the new and recommended lists,
            // while a count of 50 also enters the hot list.
            if (e.TotalVisited >= hotSurveyMinVisited)
            {
                HotSurveyStatistics.Instance.ReplaceNode (e.SheetId, e.Title, e.TotalVisited);
            }
            RefreshedNewSurvey.Instance.ReplaceNode (e.SheetId, e.Title, e.TotalVisited);
            RefreshedRecommandSurvey.Instance.ReplaceNode (e.SheetId, e.Title, e.TotalVisited);
        }

        /// <summary>
        /// 更新浏览结果.若出现异常,返回-1;否则返回1.
        /// </summary>
        /// <param name="selectedItemsId"></param>
        /// <returns></returns>
        public int UpdateResult (string[] selectedItemsId)
        {
            // The sheet id is the first item id minus its last six characters, so a 10-character
            // id yields its first 4. An empty array, or an id shorter than six characters, throws
            // an exception that the catch below does not handle.
            string sheetId = selectedItemsId[0].Substring (0, selectedItemsId[0].Length - 6);
            SheetDataReader sdr = new SheetDataReader ();
            SheetDataWriter sdw = new SheetDataWriter ();
            try
            {
                SheetSkin sheetSkin;
                lock (visitLock)
                {
                    sheetSkin = sdr.GetSheetById (sheetId);
                    sheetSkin.TotalVisited++;
                    sheetSkin.Store (true, sdw);
                }
                // If an item write throws, the visit already stored stays counted, and the method
                // returns -1 without raising the event.
                foreach (string itemId in selectedItemsId)
                {
                    Item item = new Item (itemId);
                    sdw.UpdateResult (item);
                }
                OnTotalVisitedChanged (new SheetVisitChangedEventArgs (sheetId, sheetSkin.Title, sheetSkin.TotalVisited,
                    SurveyType.HotSurvey));
                return 1;
            }
            catch (DataBaseErrorException e)
            {
                Console.WriteLine (e.Message);
                return -1;
            }
            finally
            {
                sdr.Close ();
                sdw.Close ();
            }
        }

        protected virtual void OnTotalVisitedChanged (SheetVisitChangedEventArgs e)
        {
            if (totalVisitedChanged != null)
            {
                totalVisitedChanged (this, e);
            }
        }
    }
}
