/*
 * Stores one message as a SQLite row: sender and recipient, text, read and resent flags, creation
 * time, location, and the order it belongs to by pi4OrderOId. pOrder loads that order under
 * CSQL.LockDb() on first access and keeps it once found.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using SQLite;
using Fennenix.Mobil.BaseLib;
using DalsaTor;

namespace DatabaseLib
{
    [Serializable]
    public class CMessage
	{
        [PrimaryKey, AutoIncrement]
        public Int32 pi4OId { set; get; }

        private COrder m_Order;
        public COrder pOrder
		{
			get
			{
				// Unlike CLoadingStatus.pOrder there is no zero-id guard, so an unset pi4OrderOId
				// still queries, and a null result repeats the query next time.
				if (m_Order == null)
				{
					using (CSQL.LockDb())
					{
						m_Order = CSQL.pDBLocked.Table<COrder>().Where(pos => pos.pi4OId == pi4OrderOId).FirstOrDefault();
					}
				}
				return m_Order;
			}
		}

        /// <summary>
        /// Marked Ignore, so it is not a column and is false on every object loaded from the table.
        /// </summary>
        [Ignore]
        public bool pbChecked { set; get; }

		public EMessageType peMessageType
		{
			get;
			set;
		}

		public EMessageBadgeState peMessageBadgeState
		{
			get;
			set;
		}

		public COrder.ERecordState peRecordState
		{
			get;
			set;
		}


		public String psTNRecipient
		{
			get;
			set;
		}

		public String psTNSender
		{
			get;
			set;
		}

		public String psMsgText
		{
			get;
			set;
		}

		public String psMsgTextExtra
		{
			get;
			set;
		}

		public Boolean pbRead
		{
			get;
			set;
		}

		public Boolean pbReSent
		{
			get;
			set;
		}

		public DateTime pxtCreationDate
		{
			get;
			set;
		}

		public Int32 pi4OrderOId
		{
			get;
			set;
		}

		public Double psCoordinateLongitude
		{
			get;
			set;
		}

		public Double psCoordinateLatitude
		{
			get;
			set;
		}

		public String psCoordinateSite { get; set; }

		public String psSenderPhoneNumber { set; get; }

		public float pfAccuracy { set; get; }

        public Int32 piProviderType { get; set; }
    }
}
