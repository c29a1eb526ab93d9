/*
 * Stores an SQLite row tying a to-do id to an order and a message by their local ids. It also
 * offers lazily loaded COrder and CMessage objects. Each getter queries once under CSQL.LockDb and
 * keeps a found row. A missing row yields null and is looked up again on the next read.
 */
using System;
using System.Linq;

using SQLite;

using Fennenix.Mobil.BaseLib;

namespace DatabaseLib
{
    [Serializable]
    public class CReference
    {
        [PrimaryKey, AutoIncrement]
        public Int32 pi4OId { get; set; }

        /// <summary>
        /// Indexed so rows can be found quickly by their to-do id.
        /// </summary>
        [Indexed]
        public Int32 pi4ToDoId { get; set; }

        public Int32 pi4OrderOId { get; set; }

        private COrder m_Order;
        public COrder pOrder
        {
            get
            {
                if (m_Order == null)
                {
                    using (CSQL.LockDb())
                    {
                        // Runs even when pi4OrderOId is 0 and returns the first COrder with that
                        // key, or null.
                        m_Order = (from pos in CSQL.pDBLocked.Table<COrder>()
                                           where pos.pi4OId == pi4OrderOId
                                           select pos).FirstOrDefault();
                    }
                }
                return m_Order;
            }
        }

        public Int32 pi4OrderMTCId { get; set; }

        public Int32 pi4MessageOId { get; set; }

        private CMessage m_Message;
        public CMessage pMessage
        {
            get
            {
                if (m_Message == null)
                {
                    using (CSQL.LockDb())
                    {
                        // Same pattern as pOrder: first CMessage whose key equals pi4MessageOId,
                        // cached only when found.
                        m_Message = (from msg in CSQL.pDBLocked.Table<CMessage>()
                                     where msg.pi4OId == pi4MessageOId
                                     select msg).FirstOrDefault();
                    }
                }
                return m_Message;
            }
        }
    }
}
