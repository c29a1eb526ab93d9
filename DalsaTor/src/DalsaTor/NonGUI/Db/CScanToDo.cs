using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using SQLite;
using Fennenix.Mobil.BaseLib;
using GUILayer;

namespace DalsaTor.NonGUI.Db
{
    /// <summary>
    /// A queued scan task. Its status uses the CProcess.EProcessStatus values stored as ints, and
    /// its type filters which tasks a query returns.
    /// </summary>
    [Serializable]
    public class CScanToDo
    {
        private COrder            m_Order;
        private CTransportOrder   m_pRollcard;       

        /// <summary>
        /// ID of ScanToDo
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public Int32 pi4OId { get; protected set; }
        /// <summary>
        /// Priorität
        /// </summary>
        public Int32 pi4Priority { get; set; }
        /// <summary>
        /// ID of Process who owns this ScanToDo
        /// </summary>
        public Int32 pi4ProcessId { get; set; }
        /// <summary>
        /// Status of ScanToDo
        /// </summary>
        public Int32 pi4Status { get; set; }
        /// <summary>
        /// Type of ScanToDo
        /// </summary>
        public Int32 pi4Type { get; set; }
        /// <summary>
        /// Additional Data of ScanToDo
        /// </summary>
        [Encrypt]
        public String psAdditionalInfo { get; set; }
        /// <summary>
        /// Only set when status is error
        /// </summary>
        public String psErrorText { get; set; }
        /// <summary>
        /// GUID
        /// </summary>
        public String psGuid { get; set; }
        /// <summary>
        /// Tried to send ScanToDo
        /// </summary>
        public Int32 pi4TryCount { get; set; }
        /// <summary>
        /// Internal ID of RollCard
        /// </summary>
        public Int32 pi4RollCardId { get; set; }
        /// <summary>
        /// Internal ID of Order
        /// </summary>
        [Indexed("Order", 0)]
        public Int32 pi4OrderId { get; set; }
        /// <summary>
        /// Read-Only
        /// </summary>
        public Boolean pbReadOnly { get; set; }
        /// <summary>
        /// Flag, that shows that this ScanToDo has been successfully sent to the Server
        /// </summary>
        public Boolean pbSuccessfullySent { get; set; }
        /// <summary>
        /// Flag, that shows that orders of this ScanToDo have been deleted
        /// </summary>
        public Boolean pbOrdersDeleted { get; set; }

        /// <summary>
        /// Loads all ScanToDo's who are in active status (Created / Aborted)
        /// </summary>
        /// <returns></returns>
        public static List<CScanToDo> GetActiveToDos(int i4Type)
        {
            // Aborted tasks count as active together with Created ones, so they are picked up
            // again. The result is empty, not null, when nothing matches.
            List<CScanToDo> xlToDos = null;
            using (CSQL.LockDb())
            {
                xlToDos = (from ToDo in CSQL.pDBLocked.Table<CScanToDo>() 
                           where
                              (ToDo.pi4Status == (int)CProcess.EProcessStatus.Created || ToDo.pi4Status == (int)CProcess.EProcessStatus.Aborted) 
                              && ToDo.pi4Type == i4Type
                                select ToDo).ToList<CScanToDo>();
            }
            return xlToDos;
        }

        /// <summary>
        /// Loads all ScanToDo's who are done (Successfully finished)
        /// </summary>
        /// <returns></returns>
        public static List<CScanToDo> GetDoneToDos(int i4Type)
        {
            // Only the Done status counts here. Created, Aborted and any other status are left
            // out.
            List<CScanToDo> xlToDos = null;
            using (CSQL.LockDb())
            {
                xlToDos = (from ToDo in CSQL.pDBLocked.Table<CScanToDo>() 
                           where ToDo.pi4Status == (int)CProcess.EProcessStatus.Done && ToDo.pi4Type == i4Type
                           select ToDo).ToList<CScanToDo>();
            }
            return xlToDos;
        }

        /// <summary>
        /// Referenced Order
        /// </summary>
        public object pOrder
        {
            get 
            {
                // Cached after the first successful lookup. While no order matches pi4OrderId, the
                // query runs again on every read.
                if (this.m_Order == null)
                {
                    using (CSQL.LockDb())
                    {
                        this.m_Order = (from o in CSQL.pDBLocked.Table<COrder>()
                                        where o.pi4OId == pi4OrderId
                                        select o).FirstOrDefault();
                    }
                }
                return m_Order;
            }
        }

        public CTransportOrder pRollcard
        {
            // Not cached. Every read queries the database again, so it reflects the current
            // pi4RollCardId.
            get
            {
                using (CSQL.LockDb())
                {
                    this.m_pRollcard = (from r in CSQL.pDBLocked.Table<CTransportOrder>()
                                        where r.pi4OId == pi4RollCardId
                                        select r).FirstOrDefault();
                }
                return m_pRollcard;
            }
        }
    }
}
