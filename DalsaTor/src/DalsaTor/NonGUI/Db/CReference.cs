using System;
using System.Linq;
using SQLite;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor.NonGUI.Db
{
    [Serializable]
    public class CReference
    {
        private COrder      m_Order;
        private CMessage    m_Message;
        
        /// <summary>
        /// ID of Order
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public Int32 pi4OId { get; set; }
        /// <summary>
        /// ID of the ToDo which contains the base informations
        /// </summary>
        [Indexed]
        public Int32 pi4ToDoId { get; set; }
        /// <summary>
        /// ID of the Order
        /// </summary>
        public Int32 pi4OrderOId { get; set; }
        public Int32 pi4OrderMTCId { get; set; }
        /// <summary>
        /// ID of Message that could be contained
        /// </summary>
        public Int32 pi4MessageOId { get; set; }
        /// <summary>
        /// Referenced Order
        /// </summary>
        public COrder pOrder
        {
            get 
            {
                // The cached value is reused once found. If pi4OrderOId is later changed, the old
                // order is still returned. A lookup that finds nothing returns null and is tried
                // again on the next read.
                if (this.m_Order == null)
                {
                    using (CSQL.LockDb())
                    {
                        this.m_Order = (from pos in CSQL.pDBLocked.Table<COrder>() 
                                        where pos.pi4OId == pi4OrderOId 
                                        select pos).FirstOrDefault();
                    }
                }
                return m_Order;
            }
        }
        /// <summary>
        /// Referenced Message
        /// </summary>
        public CMessage pMessage
        {
            get 
            {
                // Cached like pOrder. When no message is linked, the lookup finds nothing and the
                // result stays null.
                if (this.m_Message == null)
                {
                    using (CSQL.LockDb())
                    {
                        this.m_Message = (from msg in CSQL.pDBLocked.Table<CMessage>()
                                          where msg.pi4OId == pi4MessageOId
                                          select msg).FirstOrDefault();
                    }
                }
                return m_Message;
            }
        }
    }
}
