/*
 * Stores one driver's profile as a SQLite row, picks which stored driver is current, and reads
 * related rows on demand. Every database read takes CSQL.LockDb() and runs through CSQL.pDBLocked
 * inside that using block. GetCurrentDriver chooses the driver by Application.psRelNo when it is
 * set. Otherwise it uses the auto-login preference or the first row, and it records a corrected
 * match in CLastDriver. The language properties map stored language strings to CDefLanguage ids.
 * The settings and OU properties keep their first found result on the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SQLite;
using Fennenix.Mobil.BaseLib;
using DalsaTor;

namespace DatabaseLib
{
	/// <summary>
	/// Daten des Fahrer für die Persistierung
	/// </summary>
	[Serializable]
	public class CDriver
	{
        /// <summary>
        /// Row key assigned by SQLite on insert; GetCurrentDriver finds drivers by it through
        /// CConfigPreference.piDriverId, and the settings properties match their piDriverId against
        /// it.
        /// </summary>
        [PrimaryKey, AutoIncrement]
		public Int32 pi4OId { get; set; }

        public string psName { get; set; }

        public string psEmail { get; set; }

        public string psMobilePhoneNumber { get; set; }

        /// <summary>
        /// Compared with Application.psRelNo in GetCurrentDriver and copied into CLastDriver when a
        /// second lookup succeeds.
        /// </summary>
        public string psReleaseNumber { get; set; }

        public string psIMEI { get; set; }

        public string psAndroidDeviceNumber { get; set; }

        public string psDriverTranspoDispoTray{ get; set; }

        public bool pbIsAllowDynAssign { get; set; }

        public bool pbIsRegister { get; set; }

        /// <summary>
        /// Ou's im Klartext
        /// </summary>
        public string psOuName { get; set; }

        public bool pbAutoLogin { get; set; }

        public byte[] byLogo { get; set; }

        public string psLanguage { get; set; }

        public string psAppLanguage { get; set; }

        public string psCustomerLanguage { get; set; }

        public string psDriverImage { get; set; }

        public bool pbIsHiddenDriver { get; set; }

        public string psLoginHashKey { get; set; }



        public int pi4ServerOId { get; set; }

		/// <summary>
		/// Key of this driver's COU row; pOU falls back to the first COU row when no row has this
		/// id.
		/// </summary>
		public int pi4OUOId { get; set; }

        /// <summary>
        /// With psRelNo set, a missing match returns null and no other row is tried; without it,
        /// null comes back only when the CDriver table is empty.
        /// </summary>
        public static CDriver GetCurrentDriver()
        {
            CDriver driver = null;

            using (CSQL.LockDb())
            {
                if (!string.IsNullOrEmpty(Application.psRelNo))
                {
                    driver = CSQL.pDBLocked.Table<CDriver>().Where(d => d.psReleaseNumber == Application.psRelNo).FirstOrDefault();
                }


                else
                {
                    //for  the Android app

                    //try to find driver by AutoLogin Flag
                    CConfigPreference cPref = CSQL.pDBLocked.Table<CConfigPreference>().Where(cp => cp.pbAutoLogin == true).FirstOrDefault();

                    // A missing auto-login preference, a piDriverId of 0 or below, or an id with
                    // no driver row all fall through to the first driver row.
                    if (cPref != null)
                    {
                        if (cPref.piDriverId > 0)
                        {
                            driver = CSQL.pDBLocked.Table<CDriver>().Where(d => d.pi4OId == cPref.piDriverId).FirstOrDefault();
                        }
                    }                    
                    
                    if (driver == null)
                    {
                        driver = CSQL.pDBLocked.Table<CDriver>().FirstOrDefault();
                    }
                }


                if (driver != null)
                {
                    // Runs only on the psRelNo path; string.Equals compares ordinally, so any
                    // stored release number differing from psRelNo leads to a second lookup.
                    if (!string.IsNullOrEmpty(Application.psRelNo))
                    {
                        //falscher Treffer
                        if (!driver.psReleaseNumber.Equals(Application.psRelNo))
                        {
                            CDriver driverOld = driver;
                            driver = CSQL.pDBLocked.Table<CDriver>().Where(d => d.psReleaseNumber == Application.psRelNo).FirstOrDefault();
                            if (driver != null)
                            {
                                using (CSQL.LockDb())
                                {
                                    // All CLastDriver rows are deleted before the insert, so the
                                    // table ends up with exactly the one row written here.
                                    CSQL.pDBLocked.DeleteAll<CLastDriver>();

                                    CLastDriver lDriver = new CLastDriver();
                                    lDriver.psReleaseNumber = driver.psReleaseNumber;

                                    CSQL.pDBLocked.Insert(lDriver);
                                }
                            }
                            else
                            {
                                // No second match: the first result is kept instead of returning
                                // null.
                                driver = driverOld;
                            }
                        }
                    }
                }
            }
            return driver;
        }

        /// <summary>
        /// Reads the whole CDefLanguage table on every access and returns the piLanguageId of the
        /// row whose psLanguage equals this driver's; an empty table or no matching string gives 2.
        /// </summary>
        public int GetDriverLanguageCode
        {
            get
            {
                List<CDefLanguage> xlLanguages = null;

                using (CSQL.LockDb())
                {
                    xlLanguages = CSQL.pDBLocked.Table<CDefLanguage>().ToList();
                }
                if (xlLanguages != null && xlLanguages.Count > 0)
                {
                    CDefLanguage defLang = xlLanguages.Where(l => l.psLanguage == psLanguage).FirstOrDefault();
                    if (defLang != null)
                    {
                        return defLang.piLanguageId;
                    }
                }
                return 2;
            }
        }

        /// <summary>
        /// Same lookup as GetDriverLanguageCode, keyed by psCustomerLanguage instead, with the same
        /// fallback of 2.
        /// </summary>
        public int GetCustomerLanguageCode
        {
            get
            {
                List<CDefLanguage> xlLanguages = null;

                using (CSQL.LockDb())
                {
                    xlLanguages = CSQL.pDBLocked.Table<CDefLanguage>().ToList();
                }
                if (xlLanguages != null && xlLanguages.Count > 0)
                {
                    CDefLanguage defLang = xlLanguages.Where(l => l.psLanguage == psCustomerLanguage).FirstOrDefault();
                    if (defLang != null)
                    {
                        return defLang.piLanguageId;
                    }
                }
                return 2;
            }
        }

		/// <summary>
		/// Cache behind pxlCMTSettings, set on first access and not reset afterwards.
		/// </summary>
		private List<CMTSettings>	m_xlCMTSettings;
		/// <summary>
		/// Not cached and not filtered by driver: each access queries again and returns the last
		/// Ready transport order in the order the table yields, or null if there is none.
		/// </summary>
		public CTransportOrder pTransportOrderLast
		{
			get
			{
				using (CSQL.LockDb())
				{
					return CSQL.pDBLocked.Table<CTransportOrder>().Where(t => t.peTransportOrderStatus == CTransportOrder.ETransportOrderStatus.Ready).LastOrDefault();
				}
			}
		}
        public List<CMTSettings> pxlCMTSettings
        {
            get
            {
                // The result is kept even when the list is empty, so settings added later or a
                // changed pi4OId are not seen through this instance.
                if (m_xlCMTSettings == null)
                {
                    using (CSQL.LockDb())
                    {
                        m_xlCMTSettings = CSQL.pDBLocked.Table<CMTSettings>().Where(s => s.piDriverId == pi4OId).ToList();
                    }
                }
                return m_xlCMTSettings;
            }
        }

        private CMTGeneralSettings m_GeneralSetting;
        [Ignore]
        public CMTGeneralSettings pGeneralSettings
        {
            get
            {
                // Only a found row is kept; when no row matches pi4OId the query runs again on the
                // next access.
                if (m_GeneralSetting == null)
                {
                    using (CSQL.LockDb())
                    {
                        m_GeneralSetting = CSQL.pDBLocked.Table<CMTGeneralSettings>().Where(s => s.piDriverId == pi4OId).FirstOrDefault();
                    }
                }
                return m_GeneralSetting;
            }
        }

        private COU m_ou;
        [Ignore]
        public COU pOU
        {
            get
            {
                if (m_ou == null)
                {
                    using (CSQL.LockDb())
                    {
                        m_ou = CSQL.pDBLocked.Table<COU>().Where(o => o.pi4OId == pi4OUOId).FirstOrDefault();
                        // An OU id with no row falls back to the first COU row, so the result is
                        // null only when the COU table is empty.
                        if (m_ou == null)
                        {
                            m_ou = CSQL.pDBLocked.Table<COU>().FirstOrDefault();
                        }
                    }
                }
                return m_ou;
            }
        }

    }
}
