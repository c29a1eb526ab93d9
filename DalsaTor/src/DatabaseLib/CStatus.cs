/*
 * Stores a status record (order, position, customer status or reason) as an SQLite row with code,
 * texts, creation time, coordinates, accuracy and provider. It also holds the ids of a related
 * order, position, package unit and address, plus a transmitted flag. Four lazy getters turn those
 * ids into objects. Each getter queries under CSQL.LockDb only when its id is nonzero and caches a
 * found row. An id of 0 returns null without touching the database.
 */
using System;
using System.Linq;

using SQLite;

using Fennenix.Mobil.BaseLib;

namespace DatabaseLib
{
    [Serializable]
    public class CStatus
    {
        /// <summary>
        /// Stored as its integer value; values start at 1, so a zero in the column matches no
        /// member.
        /// </summary>
        public enum EStatusType
        {
            OrderStatus = 1,
            PositionStatus = 2,
            CustomerStatus = 3,
            Reason = 4,
            None = 5
        }

        [PrimaryKey, AutoIncrement]
        public Int32 pi4OId { get; set; }

        public Int32 pi4OIdTranspoDispoServer { get; set; }

        public Int32 pi4OIdMTC { get; set; }

        public String ps4StatusCode { get; set; }

        public String psMsgTextExtra { get; set; }

        public DateTime pxtCreatedOn { get; set; }

        public String psComment { get; set; }

        public Int32 pi4OrderOId { get; set; }

        public Int32 pi4PositionOId { get; set; }

        public Int32 pi4PUOId { get; set; }

        public Int32 pi4AddressOId { get; set; }

        public Double psCoordinateLongitude { get; set; }

        public Double psCoordinateLatitude { get; set; }

        public String psCoordinateSite { get; set; }

        public Single pfAccuracy { get; set; }

        public Int32 piProviderType { get; set; }

        public EStatusType peStatusType { get; set; }

        public Boolean pbIsManuelAdded { get; set; }

        public String psRemark { get; set; }

        /// <summary>
        /// Set from the transport order's server id when a status is created on finishing an order.
        /// </summary>
        public Int32 pi4RollCardId { get; set; }

        public Boolean pbUnloading { get; set; }

        private COrder m_Order;
        public COrder pOrder
        {
            get
            {
                // With pi4OrderOId 0, no query runs and null is returned; with 17, the first
                // COrder keyed 17 is loaded once and then reused.
                if (m_Order == null && pi4OrderOId != 0)
                {
                    using (CSQL.LockDb())
                    {
                        m_Order = (from pos in CSQL.pDBLocked.Table<COrder>()
                                           where pos.pi4OId == pi4OrderOId
                                           select pos).FirstOrDefault();
                    }
                }
                return m_Order;
            }
        }

        private CPosition m_Position;
        public CPosition pPosition
        {
            get
            {
                // Same rule as pOrder: id 0 means no position, and a missing row stays null and is
                // queried again next time.
                if (m_Position == null && pi4PositionOId != 0)
                {
                    using (CSQL.LockDb())
                    {
                        m_Position = (from pos in CSQL.pDBLocked.Table<CPosition>()
                                      where pos.pi4OId == pi4PositionOId
                                      select pos).FirstOrDefault();
                    }
                }
                return m_Position;
            }
        }

        private CPackageUnit m_PU;
        public CPackageUnit pPU
        {
            get
            {
                // Looks up the package unit by pi4PUOId; an id of 0 means no link.
                if (m_PU == null && pi4PUOId != 0)
                {
                    using (CSQL.LockDb())
                    {
                        // Takes the first matching package unit; the result is cached only when
                        // one is found.
                        m_PU = (from pos in CSQL.pDBLocked.Table<CPackageUnit>()
                                where pos.pi4OId == pi4PUOId
                                select pos).FirstOrDefault();
                    }
                }
                return m_PU;
            }
        }

        private CAddress m_Address;
        public CAddress pAddress
        {
            get
            {
                // Id 0 skips the lookup; otherwise the first CAddress with that key is loaded and
                // kept.
                if (m_Address == null && pi4AddressOId != 0)
                {
                    using (CSQL.LockDb())
                    {
                        m_Address = (from addr in CSQL.pDBLocked.Table<CAddress>()
                                        where addr.pi4OId == pi4AddressOId
                                        select addr).FirstOrDefault();
                    }
                }
                return m_Address;
            }
        }

		/// <summary>
		/// If true, status was transmitted
		/// </summary>
		public Boolean pbTransmitted { get; set; }


    }
}
