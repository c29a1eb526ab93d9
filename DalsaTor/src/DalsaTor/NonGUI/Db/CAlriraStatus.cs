/*
 * Maps one status record of the local SQLite store to a row, linked to a CAlriraTransportOrder by
 * pi4AlriraTOrderOId and carrying optional position data and a transmitted flag. The order itself
 * is loaded lazily through pAlriraTOrder, which queries the database while CSQL.LockDb() is held
 * and keeps the result for later reads.
 */
using System;
using System.Linq;
using Fennenix.Mobil.BaseLib;
using SQLite;
using Android.Locations;

namespace DalsaTor.NonGUI.Db
{
    /// <summary>
    /// Status row tied to a CAlriraTransportOrder through pi4AlriraTOrderOId.
    /// </summary>
    [Serializable]
    public class CAlriraStatus
    {
        /// <summary>
        /// SQLite assigns the id on insert, so it stays 0 until the row has been inserted.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        public string ps4StatusCode { get; set; }

        public DateTime pxtCreatedOn { get; set; }

        public int pi4AlriraTOrderOId { get; set; }

        private CAlriraTransportOrder m_Order = null;

        public CAlriraTransportOrder pAlriraTOrder {
            get {
                // A zero foreign key means no order, so null is returned without a query. Once an
                // order is loaded it stays cached even if pi4AlriraTOrderOId changes later. A
                // lookup that finds no row leaves m_Order null, so it is tried again on the next
                // read.
                if (m_Order == null && pi4AlriraTOrderOId != 0) {
                    using (CSQL.LockDb()) {
                        m_Order = CSQL.pDBLocked.Table<CAlriraTransportOrder>().Where(pos => pos.pi4OId == pi4AlriraTOrderOId).FirstOrDefault();
                    }
                }

                return m_Order;
            }
        }

        public double psCoordinateLongitude { get; set; }

        public double psCoordinateLatitude { get; set; }

        public string psCoordinateSite { get; set; }

        public float pfAccuracy { get; set; }

        public int piProviderType { get; set; }

        public EStatusType peStatusType { get; set; }

        public bool pbTransmitted { get; set; }

        public int pi4RollCardId { get; set; }

        public enum EStatusType {
            OrderStatus = 1,
            PositionStatus = 2,
            CustomerStatus = 3,
            Reason = 4,
            None = 5
        }

        public CAlriraStatus() {}
    }
}
