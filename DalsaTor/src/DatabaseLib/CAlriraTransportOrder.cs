/*
 * Stores a transport order as an SQLite row, with its route flags, order type, language, readable
 * text and record state, and loads its matching settings and status rows on demand. pSetting
 * caches the first CMTSettings whose transport type equals peTransportOrderType, while
 * pxlAlriraStatus queries again on every read. FinishAlriraTransportOrder first marks all given
 * orders as sent in one locked pass. It then builds, inserts and hands on one customer "Stop"
 * status per order to CAppDB.CreateAlriraMessage. DeleteLinks removes the order's speech wav file
 * for the active language. Database work happens inside CSQL.LockDb, through CSQL.pDBLocked.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;

using Fennenix.Mobil.BaseLib;
using System.IO;
using Android.OS;
using DalsaTor.NonGUI;
using GUILayer;

#endregion

namespace DatabaseLib
{
	[Serializable]
	public class CAlriraTransportOrder
	{
		#region Private Members
		/// <summary>
		/// Cache behind pSetting; a found row is kept, but a null result leaves it empty so the
		/// next read queries again.
		/// </summary>
		private CMTSettings m_setting;
		/// <summary>
		/// Holds whatever pxlAlriraStatus loaded last; every read replaces it.
		/// </summary>
		private List<CAlriraStatus> m_xlAlriraStatus;
		#endregion

		public enum EAlriraTransportOrderType
		{
			/// <summary>
			/// Explicit values are what get stored and what pSetting compares as integers against
			/// the settings' transport type.
			/// </summary>
			DirectLoad = 1,
			UnitLoad = 2,
			DirectAssignLoad = 3
		}

		public enum EAlriraStatus
		{
			Started = 0,
			Stopped = 1,
			None = 2
		}

        /// <summary>
        /// Assigned by SQLite on insert; FinishAlriraTransportOrder copies it into each new status,
        /// so an order must already be stored before it is finished.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public Int32 pi4OId { get; set; }

        /// <summary>
        /// Used in the wav file name and as the roll card id of the status created on finish.
        /// </summary>
        public Int32 pi4ServerOId { get; set; }

        public String psReference { get; set; }

        public String psTransportStart { get; set; }

        public String psTransportEnd { get; set; }

        public Boolean pbIsOnLocationStart { get; set; }

        public Boolean pbHasLeftLocationStart { get; set; }

        public Boolean pbHasArrivedLocationEnd { get; set; }

        public String psImportTNAlias { get; set; }

        public Int32 pi4ExternalOId { get; set; }

		public EAlriraTransportOrderType peTransportOrderType { get; set; }

		public String psLanguage { get; set; }

		public String psReadableOrder { get; set; }

		public EAlriraStatus eAlriraStatus { get; set; }

		/// <summary>
		/// Set to true together with ERecordState.Sent by FinishAlriraTransportOrder.
		/// </summary>
		public Boolean pbReadyToSent { get; set; }

		public enum ERecordState
        {
            New,
            Cancel,
            Accept,
            Done,
            Sent,
            Wait,
            Work,
            Sleep
        }

        public ERecordState peRecordState { get; set; }

		/// <summary>
		/// Ignore keeps this computed property out of the table.
		/// </summary>
		[Ignore]
		public CMTSettings pSetting
		{
			get
			{
				if (m_setting == null)
				{
					using (CSQL.LockDb())
					{
						// Both enums are cast to int, so the match is by numeric value; for
						// example, UnitLoad (2) selects the settings whose type value is 2.
						m_setting = (from s in CSQL.pDBLocked.Table<CMTSettings>()
									 where (int)s.peAlriraMTCTransportType == (int)peTransportOrderType
									 select s).FirstOrDefault();
					}
				}
				return m_setting;
			}
		}

        /// <summary>
        /// Read sending information for this rollcard
        /// </summary>
        /// <value>Sending information</value>
		public List<CAlriraStatus> pxlAlriraStatus
        {
            get
            {
                // No caching: each get runs a new query under the lock and returns an empty list
                // when no status points at this order.
                using (CSQL.LockDb())
                {
					m_xlAlriraStatus = (from s in CSQL.pDBLocked.Table<CAlriraStatus>()
                                            where s.pi4AlriraTOrderOId == pi4OId
											select s).ToList();
                }
                return m_xlAlriraStatus;
            }
        }

		/// <summary>
		/// Deletes the wav file created for this order
		/// </summary>
		public void DeleteLinks()
		{
			Java.IO.File xFolder = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory, "MobileTrack");
			// With server id 42 and an active language of "de", the path ends in
			// MobileTrack/mtc_tts_42_de.wav; files for other languages are left in place.
			String xsFileName = xFolder + "/mtc_tts_" + pi4ServerOId + "_" + PIResourceStrings.GetActiveLanguage() + ".wav";

			try
			{
				FileInfo xFi = new FileInfo(xsFileName);
				if (xFi.Exists)
				{
					xFi.Delete();
					Logging.AddMessage(new LogMessage(Logging.LogLevel.Information, "Delete successfully wav file " + xsFileName));
				}
			}
			catch (Exception xEx)
			{
				// Failures are only logged with the stack trace and not rethrown, so callers
				// cannot tell whether the file was removed.
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Delete wav file is not finished: " + xEx.StackTrace));
			}
		}
		/// <summary>
		/// Set alrira status to Send and create a scan message for mobile application
		/// </summary>
		/// <param name="pxlReapronetTransportOrder">a list of alrira transport order</param>
		public static void FinishAlriraTransportOrder(List<CAlriraTransportOrder> pxlReapronetTransportOrder)
		{
            // All orders are updated under a single lock before any status is created.
            using (CSQL.LockDb())
            {
                foreach (CAlriraTransportOrder xOrder in pxlReapronetTransportOrder)
                {
                    xOrder.pbReadyToSent = true;
                    xOrder.peRecordState = ERecordState.Sent;
                    CSQL.pDBLocked.Update(xOrder);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Information, "DB Update alrira order"));
                }
            }

			// The second pass runs outside that lock; each insert below takes its own lock.
			foreach (CAlriraTransportOrder xOrder in pxlReapronetTransportOrder)
			{
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Information, "Create scan message for alrira order:" + xOrder.psReference));

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Information, "Create a new status for alrira"));
                PIGeoCoordinateData xGeoCoord = PIDevice.GetLocation();
                CAlriraStatus xStatus = new CAlriraStatus();
                xStatus.peStatusType = CAlriraStatus.EStatusType.CustomerStatus;
                xStatus.pi4RollCardId = xOrder.pi4ServerOId;
                xStatus.pi4AlriraTOrderOId = xOrder.pi4OId;
                // Picks the first customer status code whose special meanings include "Stop"; if
                // none exists, the default pair has a null Value and ps4StatusCode stays unset.
                KeyValuePair<String, CStatusCode> xStatusCode = CStatusCode.pDicCustomerStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains("Stop")).FirstOrDefault();
                if (xStatusCode.Value != null)
                {
                    xStatus.ps4StatusCode = xStatusCode.Value.ps4StatusCode;
                }
                xStatus.pxtCreatedOn = DateTime.Now;
                // Coordinates are copied only when a location was returned and piSaveGeoCoords is
                // 1; otherwise the status keeps default coordinate values.
                if (xGeoCoord != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                {
                    xStatus.psCoordinateLatitude = xGeoCoord.psLatitude;
                    xStatus.psCoordinateLongitude = xGeoCoord.psLongitude;
                    xStatus.piProviderType = xGeoCoord.piProviderType;
                    xStatus.pfAccuracy = xGeoCoord.pfAccuracy;
                }
                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Insert(xStatus);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Information, "DB insert new alrira status"));
                }

                // Called after the insert, so the status already carries its SQLite-assigned key.
                CAppDB.CreateAlriraMessage(xStatus, xOrder);
			}
		}
	}
}
