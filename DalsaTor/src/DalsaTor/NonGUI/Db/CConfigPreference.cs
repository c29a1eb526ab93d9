/*
 * Reads the preference row for the current driver from the SQLite table under the shared database
 * lock. The row holds speech, GPS logging, auto-login, web service URL, navigation and
 * barcode-engine choices.
 */
using System;
using System.Linq;

using SQLite;

using Fennenix.Mobil.BaseLib;

namespace DalsaTor.NonGUI.Db {
	[Serializable()]
	public class CConfigPreference {
		private static CConfigPreference m_ConfigPreference;

		[PrimaryKey, AutoIncrement()]
		public int pi4OId { get; set; }
		public int piDriverId { get; set; }

		public bool pbTextToSpeech { get; set; }
		public bool pbGPSLogging { get; set; }
		public bool pbAutoLogin { get; set; }
		public string psWebserviceUrl { get; set; }
		public int pi4LoggingInterval { get; set; }

		#region TomTom vs Google vs Navigon-Config
		public enum ENavigationSystem {// BZ390602
			Navigon = 1,
			Google = 2,
			TomTom = 3
		}
		public ENavigationSystem peNavigationSystem { get; set; }
		#endregion

        #region ZXing vs Fennenix changes
        public enum EBarcodeEngine {
            Fennenix,
            ZXing
        }
        public EBarcodeEngine peBarcodeEngine { get; set; }
        #endregion

		/// <summary>
		/// Returns null when no driver is current, and also when that driver has no row. The result
		/// is stored in the static field, replacing whatever an earlier call left there.
		/// </summary>
		public static CConfigPreference GetConfigPreference() {
			CDriver driver = CDriver.GetCurrentDriver();
			if (driver == null) {
				return null;
			}
			using (CSQL.LockDb()) {
				m_ConfigPreference = CSQL.pDBLocked.Table<CConfigPreference>().Where(cp => cp.piDriverId == driver.pi4OId).FirstOrDefault();
			}
			return m_ConfigPreference;
		}
	}
}
