/*
 * Maps a queued work item of the local store, with its status, type, priority, retry count and an
 * encrypted extra-info text, and links it by id to a CTransportOrder and a COrder. The linked rows
 * are loaded through getter properties while CSQL.LockDb() is held. Two static helpers fetch the
 * items with status 1 or with status 6.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Fennenix.Mobil.BaseLib;
using SQLite;

namespace DalsaTor.NonGUI.Db
{
    [Serializable]
    public class CDivisTodo
    {
        /// <summary>
        /// The setter is protected, so outside code cannot assign the id; SQLite sets it through
        /// autoincrement on insert.
        /// </summary>
        [AutoIncrement, PrimaryKey]
        public int pi4OId { get; protected set; }

        public int pi4Priority { get; set; }

        public int pi4ProcessId { get; set; }

        public int pi4Status { get; set; }

        public int pi4Type { get; set; }

        [Encrypt]
        public string psAdditionalInfo { get; set; }

        public string psErrorText { get; set; }

        public string psGuid { get; set; }

        public int pi4TryCount { get; set; }

        public int pi4TransportOrderId { get; set; }

        private CTransportOrder m_pTransportOrder = null;
        public CTransportOrder pTransportOrder
        {
            get
            {
                // There is no cache check here, so the transport order is looked up again on every
                // read. A changed pi4TransportOrderId is therefore picked up, and a missing row
                // gives null.
                using (CSQL.LockDb()) {
                    m_pTransportOrder = CSQL.pDBLocked.Table<CTransportOrder>().Where(r => r.pi4OId == pi4TransportOrderId).FirstOrDefault();
                }
                return m_pTransportOrder;
            }
        }

        /// <summary>
        /// Declares a SQLite index named Order over this column.
        /// </summary>
        [Indexed("Order",0)]
        public int pi4OrderId { get; set; }

        private COrder m_Order;
        /// <summary>
        /// The property is typed as object although it holds a COrder, so callers need a cast. The
        /// first lookup that finds a row is cached, and an id of 0 still runs a query.
        /// </summary>
        public object pOrder
        {
            get
            {
                if (m_Order == null)
                {
                    using (CSQL.LockDb())
                    {
                        m_Order = CSQL.pDBLocked.Table<COrder>().Where(o => o.pi4OId == pi4OrderId).FirstOrDefault();
                    }
                }
                return m_Order;
            }
        }

        public bool pbReadOnly { get; set; }

        public bool pbSuccessfullySent { get; set; }

        public bool pbOrdersDeleted { get; set; }

        public static List<CDivisTodo> GetActiveDivisToDos(int i4Type)
        {
            List<CDivisTodo> Todos = null;
            using (CSQL.LockDb())
            {
                // Status 1 marks active items. ToList runs the query inside the lock, so nothing
                // is read after the lock is released.
                Todos = CSQL.pDBLocked.Table<CDivisTodo>().Where(ToDo => ToDo.pi4Status == 1).ToList();
            }

            return Todos;
        }

        public static List<CDivisTodo> GetDoneToDos(int i4Type)
        {
            List<CDivisTodo> Todos = null;
            using (CSQL.LockDb())
            {
                // Status 6 marks done items, and the list is built inside the lock for the same
                // reason.
                Todos = CSQL.pDBLocked.Table<CDivisTodo>().Where(ToDo => ToDo.pi4Status == 6).ToList();
            }

            return Todos;
        }
    }
}
