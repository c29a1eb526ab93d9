/*
 * Stores a queued scan task as an SQLite row with priority, process, numeric status, type, retry
 * count, error text and guid. It links to a rollcard and an order. GetActiveToDos and GetDoneToDos
 * select rows of one type by status code: 1 or 33 counts as active and 6 as done. pRollcard
 * reloads on every read, while pOrder keeps the first row it finds. All queries run inside
 * CSQL.LockDb.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;

using Fennenix.Mobil.BaseLib;

namespace DatabaseLib
{
    [Serializable]
    public class CScanToDo
    {
        [PrimaryKey, AutoIncrement]
        public Int32 pi4OId { get; set; }

        public Int32 pi4Priority { get; set; }

        public Int32 pi4ProcessId { get; set; }

        public Int32 pi4Status { get; set; }

        public Int32 pi4Type { get; set; }

        public String psAdditionalInfo { get; set; }

        public String psErrorText { get; set; }

        public String psGuid { get; set; }

        public Int32 pi4TryCount { get; set; }

        public Int32 pi4RollCardId { get; set; }

        private CTransportOrder m_pRollcard;
        /// <summary>
        /// Not cached: every access queries CTransportOrder by pi4RollCardId and returns null when
        /// no row matches.
        /// </summary>
        public CTransportOrder pRollcard
        {
            get
            {
                using (CSQL.LockDb())
                {
                    m_pRollcard = (from r in CSQL.pDBLocked.Table<CTransportOrder>()
                                   where r.pi4OId == pi4RollCardId
                                   select r).FirstOrDefault();
                }
                return m_pRollcard;
            }
        }

        /// <summary>
        /// Returns a list, empty when nothing matches; for example, a row with status 33 and type 2
        /// is included by GetActiveToDos(2), but one with status 6 is not.
        /// </summary>
        public static List<CScanToDo> GetActiveToDos(int i4Type)
        {
            List<CScanToDo> xlResult = null;
            using (CSQL.LockDb())
            {
                xlResult = (from ToDo in CSQL.pDBLocked.Table<CScanToDo>()
                            where (ToDo.pi4Status == 1 || ToDo.pi4Status == 33) && ToDo.pi4Type == i4Type
                            select ToDo).ToList();
            }
            return xlResult;
        }

        /// <summary>
        /// Only status 6 counts here, so a row with status 1 or 33 of the same type is never
        /// returned by both methods.
        /// </summary>
        public static List<CScanToDo> GetDoneToDos(int i4Type)
        {
            List<CScanToDo> xlResult = null;
            using (CSQL.LockDb())
            {
                xlResult = (from ToDo in CSQL.pDBLocked.Table<CScanToDo>()
                            where ToDo.pi4Status == 6 && ToDo.pi4Type == i4Type
                            select ToDo).ToList();
            }
            return xlResult;
        }


        #region Neue Sachen

        /// <summary>
        /// Named index "Order", with this column at position 0.
        /// </summary>
        [Indexed("Order", 0)]
        public Int32 pi4OrderId { get; set; }

        private COrder m_Order;
        /// <summary>
        /// Declared as Object although it holds a COrder, so callers must cast; a null lookup is
        /// retried on the next read.
        /// </summary>
        public Object pOrder
        {
            get
            {
                if (m_Order == null)
                {
                    using (CSQL.LockDb())
                    {
                        m_Order = (from o in CSQL.pDBLocked.Table<COrder>()
                                                where o.pi4OId == pi4OrderId
                                                select o).FirstOrDefault();
                    }
                }
                return m_Order;
            }
        }

        public Boolean pbReadOnly { get; set; }

        /// <summary>
        /// Successfully transmittet to AppServer.
        /// </summary>
        public Boolean pbSuccessfullySent { get; set; }

        /// <summary>
        /// INTERN: If true, all orders was deletet without creating a User-Feedback in ScanToDoService.
        /// </summary>
        public Boolean pbOrdersDeleted { get; set; }

        #endregion


    }
}
