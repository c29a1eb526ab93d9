/*
 * Stores the OIds of the transport orders the user has selected, one row each, and resolves them
 * to CTransportOrder objects. Every method runs its database work inside CSQL.LockDb().
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using Fennenix.Mobil.BaseLib;
namespace DatabaseLib
{
    [Serializable]
    public class CTOrderSelected
    {
        #region Properties
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }
        /// <summary>
        /// Holds the pi4OId of a CTransportOrder, not the pi4OId of this selection row.
        /// </summary>
        public int pi4SelectedTOOId { get; set; }
        #endregion Properties

        public static List<CTransportOrder> pxlSelectedTOs
        {
            get
            {
                // The early return inside the using block still disposes the lock.
                using (CSQL.LockDb())
                {
                    List<CTOrderSelected> selectedObjects = CSQL.pDBLocked.Table<CTOrderSelected>().ToList();
                    if(selectedObjects.Count > 0)
                    {
                        //Retrieve selOIDs of the selected TOs
                        List<int> xlSelTOSOId = selectedObjects.Select(t => t.pi4SelectedTOOId).ToList();
                        // Selection rows whose order no longer exists are silently left out.
                        // Duplicate selection rows give only one order.
                        return CSQL.pDBLocked.Table<CTransportOrder>().Where(t => xlSelTOSOId.Contains(t.pi4OId)).ToList();
                        
                    }
                }
                return new List<CTransportOrder>();
            }
        }

        /// <summary>
        /// The oids argument is matched against pi4SelectedTOOId, so callers pass transport-order
        /// OIds. Every matching selection row is deleted, one at a time, while the lock is held.
        /// </summary>
        public static void DeleteObjectsByOId(List<int> oids)
        {
            using (CSQL.LockDb())
            {
                List<CTOrderSelected> selectedTOOrders = CSQL.pDBLocked.Table<CTOrderSelected>().Where(t=> oids.Contains(t.pi4SelectedTOOId)).ToList();
                if (selectedTOOrders != null)
                {
                    foreach (CTOrderSelected selectedTO in selectedTOOrders)
                    {
                        CSQL.pDBLocked.Delete(selectedTO);
                    }
                }
            }
        }

        public static void DeleteAll()
        {
            using (CSQL.LockDb())
            {
                // Empties the whole selection table.
                CSQL.pDBLocked.DeleteAll<CTOrderSelected>();
            }
        }
    }
}
