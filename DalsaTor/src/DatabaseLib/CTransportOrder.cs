/*
 * Stores a transport order as a SQLite row and reaches related data through the shared lock:
 * shipments are the COrder rows whose pi4OTransportOrderId equals pi4OId, and settings are the
 * first CMTSettings row matching peTransportOrderType. Every database access runs inside a
 * CSQL.LockDb() block through CSQL.pDBLocked. It also deletes the order's wav file and can clear
 * the checked flag on all orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SQLite;

using Android.OS;
using Fennenix.Mobil.BaseLib;

namespace DatabaseLib
{
	[Serializable]
	public class CTransportOrder
	{
		public enum ETransportOrderType
		{
			None = 0,
			DirectLoad,
			UnitLoad,
			DirectAssignLoad
		}
		/// <summary>
		/// PlannedForLoading and Started equal New (1), and LoadingScanCompleted and Ready equal
		/// LoadingFinish (2), so each alias compares equal to its base value.
		/// </summary>
		public enum ETransportOrderStatus
		{
			New = 1,
			LoadingFinish = 2,

			// The names other versions of the app use for these states.
			PlannedForLoading = New, Started = New, LoadingScanCompleted = LoadingFinish, Ready = LoadingFinish
		}

		/// <summary>
		/// SQLite assigns this on insert, and the shipment query matches on it.
		/// </summary>
		[PrimaryKey, AutoIncrement]
		public int pi4OId { get; set; }
		public int pi4ServerOId { get; set; }
		public string psReference { get; set; }
		public string psTransportStart { get; set; }
		public string psTransportEnd { get; set; }
		public bool pbIsOnLocationStart { get; set; }
		public bool pbHasLeftLocationStart { get; set; }
		public bool pbHasArrivedLocationEnd { get; set; }
		public string psImportTNAlias { get; set; }
		public int pi4ExternalOId { get; set; }
		public ETransportOrderType peTransportOrderType { get; set; }
		public string psLanguage { get; set; }
		public string psReadableOrder { get; set; }
		public bool pbIsChecked { get; set; }
		public ETransportOrderStatus peTransportOrderStatus { get; set; }

		/// <summary>
		/// Get the referenced shipments.
		/// </summary>
		/// <value>The px shipments.</value>
		public List<COrder> pxlShipments
		{
			// Queries again on every access and overwrites m_xlShipments, so the result reflects
			// the current table.
			get 
			{
				using (CSQL.LockDb())
				{
					m_xlShipments = CSQL.pDBLocked.Table<COrder>().Where(pitem => pitem.pi4OTransportOrderId == this.pi4OId).ToList();
				}

				return m_xlShipments;
			}
		}

		/// <summary>
		/// Hold the referenced list of shipments
		/// </summary>
		private List<COrder> m_xlShipments;

		private CMTSettings m_setting;
		/// <summary>
		/// Ignore keeps the settings out of the table columns.
		/// </summary>
		[Ignore]
		public CMTSettings pSetting
		{
			get
			{
				// Caches only a non-null result; a later change of peTransportOrderType does not
				// refresh it.
				if(m_setting == null)
				{
					using (CSQL.LockDb())
					{
						m_setting = CSQL.pDBLocked.Table<CMTSettings>().Where(s => (int)s.peMTCTransportType == (int)peTransportOrderType).FirstOrDefault();
					}
				}
				return m_setting;
			}
		}

		/// <summary>
		/// Deletes the audio file of this transport order
		/// </summary>
		public void DeleteLinks()
		{
			Java.IO.File path = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory, "MobileTrack");
			// For example, pi4ServerOId 42 and active language "en" give
			// "<storage>/MobileTrack/mtc_tts_42_en.wav".
			string filename = path + "/mtc_tts_" + pi4ServerOId.ToString() + "_" + GUILayer.PIResourceStrings.GetActiveLanguage() + ".wav";

			try
			{
				System.IO.FileInfo fileInfo = new System.IO.FileInfo(filename);
				if(fileInfo.Exists) {
					fileInfo.Delete();
					Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Delete successfully wav file " + filename));
				}
			}
			catch (Exception ex)
			{
				// Errors are only logged and are not rethrown.
				Logging.AddMessage(new LogMessage(Logging.LogLevel.ERROR, "Delete wav file is not finished: " + ex.StackTrace));
			}
		}

		/// <summary>
		/// Resets the is checked flag.
		/// </summary>
		public static void ResetIsCheckedFlag()
		{
			using (CSQL.LockDb())
			{
				// Updates each row one by one while holding the lock.
				foreach (CTransportOrder to in CSQL.pDBLocked.Table<CTransportOrder> ())
				{
					to.pbIsChecked = false; 
					CSQL.pDBLocked.Update(to);
				}
				Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "All TransportOrder flags (IsChecked) reset to <false>."));
			}	
		}
	}
}
