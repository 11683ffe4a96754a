/*
 * Defines the event data sent when a sheet is created or visited, and the row data of a sheet.
 * SheetSkin derives a new sheet's id from its owner and writes or updates the row through
 * SheetDataWriter. On a first write it also increments the owner's stored sheet count, which the
 * next SheetBuilder reads to number the next sheet.
 */
using System;

namespace ISurveyU.Model
{
    using ISurveyU.Model.Interface;
    using ISurveyU.Data;
    using ISurveyU.Statistics;
    #region visit change event
    /// <summary>
    /// Carries a sheet's id, title, visit total and survey type; all of these values are fixed in
    /// the constructor.
    /// </summary>
    public class SheetVisitChangedEventArgs : EventArgs
    {
        private readonly string m_sheetId;
        private readonly string m_title;
        private readonly int m_totalVisited;
        private readonly SurveyType m_sType;
        public SheetVisitChangedEventArgs(string sheetId, string title,int totalVisited, SurveyType sType)
        {
            m_sheetId = sheetId;
            m_title = title;
            m_totalVisited = totalVisited;
            m_sType = sType;
        }
        public string SheetId
        {
            get { return m_sheetId; }
        }
        public string Title
        {
            get { return m_title; }
        }
        public int TotalVisited
        {
            get { return m_totalVisited; }
        }
        public SurveyType SType
        {
            get { return m_sType; }
        }
    }
    #endregion
    
    class SheetSkin : ISheetModel
    {
        #region member
        string sheetId;
        string ownerId;
        string title;
        string descrption;
        int totalVisited;
        string tag1;
        string tag2;
        string tag3;
        #endregion

        #region 属性
        public int TotalVisited
        {
            get { return totalVisited; }
            set { totalVisited = value; }
        }
        public string SheetId
        {
            get { return sheetId; }
        }

        public string OwnerId
        {
            get { return ownerId; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Descrption
        {
            get { return descrption; }
            set { descrption = value; }
        }
        public string Tag1
        {
            get { return tag1; }
            set { tag1 = value; }
        }

        public string Tag2
        {
            get { return tag2; }
            set { tag2 = value; }
        }
        public string Tag3
        {
            get { return tag3; }
            set { tag3 = value; }
        }
        #endregion
        #region 构造
        public SheetSkin(string ownerId, string sheetId, int totalVisited, string title, string descrption, string tag1, string tag2, string tag3)
        {
            this.ownerId = ownerId;
            this.sheetId = sheetId;
            this.totalVisited = totalVisited;
            this.title = title;
            this.descrption = descrption;
            this.tag1 = tag1;
            this.tag2 = tag2;
            this.tag3 = tag3;

        }

        /// <summary>
        /// Builds the id from the owner id, an "S" and the 1-based sheet number padded to two
        /// digits: owner "u7" with 0 earlier sheets gets "u7S01", and with 12 earlier sheets gets
        /// "u7S13". A new sheet starts with zero visits.
        /// </summary>
        public SheetSkin(string ownerId, int numberOfSheetHasBefore, string title, string descrption, string tag1, string tag2, string tag3)
            : this(ownerId, "", 0, title, descrption, tag1, tag2, tag3)
        {


            string sheetId = ownerId + "S";
            if (numberOfSheetHasBefore < 9)
            {
                sheetId += "0";
            }
            sheetId += (numberOfSheetHasBefore + 1);
            this.sheetId = sheetId;
        }


        /// <summary>
        /// Leaves the title, description and tags null for SheetBuilder.StartCreate to fill in
        /// later.
        /// </summary>
        public SheetSkin(string ownerId, int numberOfSheetHasBefore)
            : this(ownerId, numberOfSheetHasBefore, null, null, null, null, null)
        {
            
        }

        /// <summary>
        /// Carries only the id, which is enough for Delete.
        /// </summary>
        public SheetSkin(string sheetId)
        {
            this.sheetId = sheetId;
        }
        #endregion

        #region ISheetModel Members

        /// <summary>
        /// On insert, the owner's NumberOfSheetHasBefore is incremented only after the sheet row is
        /// written, so a failed write leaves the count unchanged; on update, the writer's result is
        /// not checked.
        /// </summary>
        public void Store(bool isUpdate, SheetDataWriter sdw)
        {
            
            if (!isUpdate) 
            {
                if (sdw.WriteSheetSkin(this) < 0)
                {
                    throw new DataBaseErrorException("WriteToSheetInfoError");
                }
                
                // A separate UserDataController loads the owner, adds one to the count and writes
                // the whole user record back before it is closed.
                UserDataController udc = new UserDataController();
                User user = udc.GetUserInfo(ownerId);
                user.NumberOfSheetHasBefore += 1;
                udc.UpdateUserInfo(user);
                udc.Close();
            }
            else
            {
                sdw.UpdateSheetSkin(this);
            }

        }
        public void Delete(SheetDataWriter sdw)
        {
            if (sdw.DeleteSheetById(sheetId) < 0)
            {
                throw new DataBaseErrorException("Cannot Delete Sheet ID=" + sheetId + " From DataBase");
            }
            
        }
        #endregion

       
    }
}
