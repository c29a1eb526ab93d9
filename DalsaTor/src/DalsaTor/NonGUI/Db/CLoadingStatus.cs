/*
 * Maps a loading status record of the local store: a status code with optional encrypted texts, a
 * creation time, position data, flags for manual entry and transmission, and ids that link it to
 * an order, a position, a package unit and an address. Each link has a getter that queries the
 * matching table while CSQL.LockDb() is held. The order, position and address getters skip the
 * query when the id is 0 and cache their first non-null result. The package-unit getter queries on
 * every read.
 */
using System;
using System.Linq;
using Fennenix.Mobil.BaseLib;
using SQLite;
using System.Linq.Expressions;
using Android.Locations;

namespace DalsaTor.NonGUI.Db
{
    [Serializable]
    public class CLoadingStatus
    {
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        public int pi4OIdTranspoDispoServer { get; set; }

        public int pi4OIdMTC { get; set; }

        public string ps4StatusCode { get; set; }

        [Encrypt]
        public string psMsgTextExtra { get; set; }

        public DateTime pxtCreatedOn { get; set; }

        [Encrypt]
        public string psComment { get; set; }

        public int pi4OrderOId { get; set; }

        private COrder m_Order = null;
        public COrder pOrder
        {
            get
            {
                // Once the order is cached it is not reloaded, so setting pi4OrderOId afterwards
                // leaves pOrder pointing at the old row.
                if (m_Order == null && pi4OrderOId != 0)
                {
                    using (CSQL.LockDb())
                    {
                        m_Order = CSQL.pDBLocked.Table<COrder>().Where(pos => pos.pi4OId == pi4OrderOId).FirstOrDefault();
                    }
                }
				return m_Order;
            }
        }

        public int pi4PositionOId { get; set; }

        private CPosition m_Position = null;
        public CPosition pPosition
        {
            get
            {
                if (m_Position == null && pi4PositionOId != 0)
                {
                    using (CSQL.LockDb())
                    {
                        m_Position = CSQL.pDBLocked.Table<CPosition>().Where(pos => pos.pi4OId == pi4PositionOId).FirstOrDefault();
                    }
                }

                return m_Position;
            }
        }

        public int pi4PUOId { get; set; }

        private CPackageUnit m_PU = null;
        public CPackageUnit pPU
        {
            get
            {
                // This getter has no cache check and no zero-id guard. Each read runs the query
                // and overwrites m_PU, so a missing row yields null.
                using (CSQL.LockDb())
                {
                    m_PU = CSQL.pDBLocked.Table<CPackageUnit>().Where(pos => pos.pi4OId == pi4PUOId).FirstOrDefault();
                }
                return m_PU;
            }
        }

        public int pi4AddressOId { get; set; }

        private CAddress m_Address = null;
        public CAddress pAddress
        {
            get
            {
                if (m_Address == null && pi4AddressOId != 0)
                {
                    using (CSQL.LockDb())
                    {
                        m_Address = CSQL.pDBLocked.Table<CAddress>().Where(addr => addr.pi4OId == pi4AddressOId).FirstOrDefault();
                    }
                }

                return m_Address;
            }
        }

        public double psCoordinateLongitude { get; set; }

        public double psCoordinateLatitude { get; set; }

        public string psCoordinateSite { get; set; }

        public float pfAccuracy { get; set; }

        public int piProviderType { get; set; }

        public EStatusType peStatusType { get; set; }

        public bool pbIsManuelAdded { get; set; }

        public bool pbTransmitted { get; set; }

        public int pi4RollCardId { get; set; }

        /// <summary>
        /// The value is stored as its integer. None is 5, not 0, so a row created without setting
        /// peStatusType holds 0, which matches no named member.
        /// </summary>
        public enum EStatusType {
            OrderStatus = 1, PositionStatus = 2, CustomerStatus = 3, Reason = 4, None = 5
        }
    }
}
