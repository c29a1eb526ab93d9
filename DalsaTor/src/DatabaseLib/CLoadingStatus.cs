/*
 * Records one loading status event as a SQLite row. It holds the ids of the order, position,
 * package unit and address it concerns, plus location, status type and a transmitted flag. The
 * navigation properties turn those ids into rows on access under CSQL.LockDb(). pOrder, pPosition
 * and pAddress skip the query when their id is 0 and keep a found row for later calls, whereas pPU
 * queries on every access.
 */
using System;
using System.Linq;
using SQLite;
using Fennenix.Mobil.BaseLib;

namespace DatabaseLib
{
    /// <summary>
    /// Datenklasse LoadingStatus
    /// </summary>
    [Serializable]
    public class CLoadingStatus
    {
        [PrimaryKey, AutoIncrement]
        public Int32 pi4OId { set; get; }

        /// <summary>
        /// Nachrichten Id vom Server 
        /// </summary>
        public Int32 pi4OIdTranspoDispoServer { get; set; }

        /// <summary>
        /// Nachrichten Id im MobileClient
        /// </summary>
        public Int32 pi4OIdMTC { get; set; }


        public String ps4StatusCode { get; set; }   

        public String psMsgTextExtra { get; set; }


        public DateTime pxtCreatedOn { get; set; }

		public String psComment { get; set; }




		public Int32 pi4OrderOId { get; set; }

        /// <summary>
        /// Cache for pOrder; an id of 0 returns null with no query, and a null result is retried on
        /// the next access since only a found row is kept.
        /// </summary>
        private COrder m_Order;
        public COrder pOrder
		{
			get
			{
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

		public Int32 pi4PositionOId { get; set; }

        /// <summary>
        /// Cache for pPosition, with the same zero-id guard and retry-on-null behaviour as pOrder.
        /// </summary>
        private CPosition m_Position;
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


        public Int32 pi4PUOId { get; set; }
        private CPackageUnit m_PU;
        public CPackageUnit pPU
		{
			get
			{
				// No cache check or zero guard: each access queries again and overwrites m_PU, so
				// a changed pi4PUOId takes effect at once.
				using (CSQL.LockDb())
				{
					m_PU = CSQL.pDBLocked.Table<CPackageUnit>().Where(pos => pos.pi4OId == pi4PUOId).FirstOrDefault();
				}				
				return m_PU;
			}
		}



		public Int32 pi4AddressOId { get; set; }
        /// <summary>
        /// Cache for pAddress; same rules as pOrder, so a changed pi4AddressOId is ignored once an
        /// address has been found.
        /// </summary>
        private CAddress m_Address;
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



		public Double psCoordinateLongitude { get; set; }

		public Double psCoordinateLatitude { get; set; }

		public String psCoordinateSite { get; set; }

        public EStatusType peStatusType
		{
			get;
			set;
		}

        public bool pbIsManuelAdded { get; set; }

        public float pfAccuracy { set; get; }

        public Int32 piProviderType { get; set; }

        public Int32 pi4RollCardId { get; set; }

        /// <summary>
        /// Stored as its integer value, from 1 for OrderStatus to 5 for None.
        /// </summary>
        public enum EStatusType
		{
			OrderStatus=1,
			PositionStatus=2,
			CustomerStatus=3,
			Reason =4,
			None=5
		}

        /// <summary>
        /// New records start as not transmitted.
        /// </summary>
        public bool pbTransmitted{ set; get; } = false;
    }
}
