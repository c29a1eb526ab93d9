/*
 * Stores a queued task as a SQLite row with priority, status, type, retry count, error text and
 * links to an order and a transport order. Static helpers fetch rows by status, and two properties
 * load the linked rows by id. Every query runs under CSQL.LockDb() on CSQL.pDBLocked.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using Fennenix.Mobil.BaseLib;

namespace DatabaseLib
{
    [Serializable]
    public class CDivisTodo
    {
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }
        public int pi4Priority { get; set; }
        public int pi4ProcessId { get; set; }
        public int pi4Status { get; set; }
        public int pi4Type { get; set; }
        public String psAdditionalInfo { get; set; }
        public String psErrorText { get; set; }
        public String psGuid { get; set; }
        public int pi4TryCount { get; set; }
        public int pi4TransportOrderId { get; set; }

        /// <summary>
        /// Indexed for lookups by order id; the index is named "Order".
        /// </summary>
        [Indexed("Order", 0)]
        public int pi4OrderId { get; set; }
        public bool pbReadOnly { get; set; }
        public bool pbSuccessfullySent { get; set; }
        public bool pbOrdersDeleted { get; set; }

        private CTransportOrder m_pTransportOrder;

        public CTransportOrder
            pTransportOrder
        {
            get
            {
                // Queried again on every read, unlike pOrder, so the result follows the current
                // table; it is null when no transport order has this id.
                using (CSQL.LockDb())
                {
                    m_pTransportOrder =
                        CSQL
                        .pDBLocked
                        .Table<CTransportOrder>()
                        .Where(r => r.pi4OId == this.pi4TransportOrderId)
                        .FirstOrDefault();
                }

                return
                    m_pTransportOrder;
            }
        }


        /// <summary>
        /// Returns all rows with status 1 as a new list.
        /// </summary>
        public static List<CDivisTodo> GetActiveDivisToDos(int i4Type)
        {
            List<CDivisTodo> xlTodos = null;
            using (CSQL.LockDb())
            {
                xlTodos =
                    CSQL
                    .pDBLocked
                    .Table<CDivisTodo>()
                    .Where(ToDo => ToDo.pi4Status == 1)
                    .ToList();
            }

            return xlTodos;
        }

        /// <summary>
        /// Same query as GetActiveDivisToDos, but for status 6.
        /// </summary>
        public static List<CDivisTodo> GetDoneToDos(int i4Type)
        {
            List<CDivisTodo> xlTodos = null;
            using (CSQL.LockDb())
            {
                xlTodos =
                    CSQL
                    .pDBLocked
                    .Table<CDivisTodo>()
                    .Where(ToDo => ToDo.pi4Status == 6)
                    .ToList();
            }

            return xlTodos;
        }




        private COrder m_Order;

        /// <summary>
        /// Typed as object but holds a COrder. A found order is cached, so a later change to
        /// pi4OrderId does not reload it; a miss stays null and is queried again on the next read.
        /// </summary>
        public object pOrder
        {
            get
            {
                if (m_Order == null)
                {
                    using (CSQL.LockDb())
                    {
                        m_Order =
                            CSQL
                            .pDBLocked
                            .Table<COrder>()
                            .Where(o => o.pi4OId == this.pi4OrderId)
                            .FirstOrDefault();
                    }
                }
                return m_Order;
            }
        }
    }
}
