/*
 * Maps one status record row to SQLite, tying a status code, creation time, GPS fix and status
 * type to a transport order by its key. The order object itself is fetched lazily through
 * pAlriraTOrder under the database lock and then kept in m_Order.
 */
using System;
using SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using Fennenix.Mobil.BaseLib;

namespace DatabaseLib
{
    [System.SerializableAttribute()]
	public class CAlriraStatus
	{
        /// <summary>
        /// Members start at 1, so a new instance whose peStatusType was never set holds 0, which
        /// matches no named member.
        /// </summary>
        public enum EStatusType
        {
            OrderStatus = 1,
            PositionStatus = 2,
            CustomerStatus = 3,
            Reason = 4,
            None = 5
        };


        #region AttributeTable

        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }
        public string ps4StatusCode { get; set; }

        public DateTime pxtCreatedOn { get; set; }

        public int pi4AlriraTOrderOId { get; set; }
        public double psCoordinateLongitude { get; set; }
        public double psCoordinateLatitude { get; set; }
        public string psCoordinateSite { get; set; }

        public float pfAccuracy { get; set; }
        public int piProviderType { get; set; }
        public EStatusType peStatusType { get; set; }
        public int pi4RollCardId { get; set; }
        #endregion

        #region Attributes

        private CAlriraTransportOrder m_Order;

        #endregion

        #region Constructors

        public CAlriraStatus()
        {
        }

        #endregion

        #region Properties

        public CAlriraTransportOrder pAlriraTOrder
        {
            get
            {
                // A key of 0 skips the query; a key with no matching row leaves m_Order null, so
                // the query runs again on the next read.
                if (m_Order == null && pi4AlriraTOrderOId != 0)
                {
                    using (CSQL.LockDb())
                    {
                        m_Order = (from pos in CSQL.pDBLocked.Table<CAlriraTransportOrder>()
                                   where pos.pi4OId == pi4AlriraTOrderOId
                                   select pos).FirstOrDefault();
                    }
                }
                return m_Order;
            }
        }


        public Boolean pbTransmitted { get; set; }

        #endregion
    }
}
