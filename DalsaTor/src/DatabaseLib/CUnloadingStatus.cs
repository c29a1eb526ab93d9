/*
 * Records one status event as a SQLite row: a status code with its kind, creation time, comment,
 * GPS position with accuracy and provider, and the ids of the order, position, package unit and
 * address it refers to. Four properties load those linked rows lazily under CSQL.LockDb(). Each
 * skips the query when its id is 0 and caches a row once found.
 */
using SQLite;
using System;
using Fennenix.Mobil.BaseLib;

namespace DatabaseLib
{
    [Serializable]
    public class CUnloadingStatus
    {
        /// <summary>
        /// Numbered from 1, so OrderStatus is 1, PositionStatus 2, CustomerStatus 3, Reason 4 and
        /// None 5; a default peStatusType of 0 matches no member.
        /// </summary>
        public enum EStatusType
        {
            OrderStatus = 1,
            PositionStatus,
            CustomerStatus,
            Reason,
            None
        }
        /// <summary>
        /// Assigned by SQLite on insert.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        public int pi4OIdTranspoDispoServer { get; set; }
        public int pi4OIdMTC { get; set; }
        public string ps4StatusCode { get; set; }

        public string psMsgTextExtra { get; set; } //extra string with order id, position id etc. for the create trip event
        public DateTime pxtCreatedOn { get; set; }
        public string psComment { get; set; }


        public int pi4OrderOId { get; set; }
        public int pi4PositionOId { get; set; }
        public int pi4PUOId { get; set; }


        private COrder m_Order;
        /// <summary>
        /// Id 0 means no order and never touches the database. A found order is cached, while a
        /// miss leaves null and is queried again on the next read.
        /// </summary>
        public COrder pOrder
        {
            get
            {
                if
                (
                    m_Order == null
                    &&
                    pi4OrderOId != 0
                )
                {
                    using (CSQL.LockDb())
                    {
                        m_Order =
                            CSQL
                            .pDBLocked
                            .Table<COrder>()
                            .Where(pos => pos.pi4OId == this.pi4OrderOId)
                            .FirstOrDefault();
                    }
                }

                return m_Order;
            }
        }

        private CPosition m_Position;
        /// <summary>
        /// Follows the same lazy pattern as pOrder, keyed by pi4PositionOId.
        /// </summary>
        public CPosition pPosition
        {
            get
            {
                if
                (
                    m_Position == null
                    &&
                    pi4PositionOId != 0
                )
                {
                    using (CSQL.LockDb())
                    {
                        m_Position =
                            CSQL
                            .pDBLocked
                            .Table<CPosition>()
                            .Where(pos => pos.pi4OId == this.pi4PositionOId)
                            .FirstOrDefault();
                    }
                }

                return m_Position;
            }
        }

        private CPackageUnit m_PU;
        /// <summary>
        /// Same lazy pattern, keyed by pi4PUOId.
        /// </summary>
        public CPackageUnit pPU
        {
            get
            {
                if
                (
                    m_PU == null
                    &&
                    pi4PUOId != 0
                )
                {
                    using (CSQL.LockDb ())
                    {
                        m_PU =
                            CSQL
                            .pDBLocked
                            .Table<CPackageUnit>()
                            .Where(pos => pos.pi4OId == this.pi4PUOId)
                            .FirstOrDefault();
                    }
                }

                return m_PU;

            }
        }


        public int pi4AddressOId { get; set; }
        public double psCoordinateLongitude { get; set; }
        public double psCoordinateLatitude { get; set; }
        public string psCoordinateSite { get; set; }
        public float pfAccuracy { get; set; }
        public int piProviderType { get; set; }
        /// <summary>
        /// Stored as its integer value; see the EStatusType numbering above.
        /// </summary>
        public EStatusType peStatusType { get; set; }

        public bool pbIsManuelAdded { get; set; }

        private CAddress m_Address;
        /// <summary>
        /// The cache is checked before the id, so after pi4AddressOId changes this keeps returning
        /// the address found earlier.
        /// </summary>
        public CAddress pAddress
        {
            get
            {
                if
                (
                    m_Address == null
                    && 
                    pi4AddressOId != 0                    
                )
                {
                    using (CSQL.LockDb ())
                    {
                        m_Address =
                            CSQL
                            .pDBLocked
                            .Table<CAddress>()
                            .Where(addr => addr.pi4OId == this.pi4AddressOId)
                            .FirstOrDefault();
                    }
                }
                
                return m_Address;
            }
        }

        public bool pbTransmitted { get; set; }

        public int pi4RollCardId { get; set; }
    }
}
