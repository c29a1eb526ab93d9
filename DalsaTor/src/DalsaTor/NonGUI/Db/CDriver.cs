/*
 * Represents the device's driver row and reaches related tables on demand. GetCurrentDriver takes
 * the first CDriver row, so the code treats the table as holding a single driver. The two
 * language-code properties map a stored language name to its CDefLanguage id. The settings and pOU
 * properties load once per instance and then keep the result. Each database read is wrapped in
 * CSQL.LockDb().
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using Fennenix.Mobil.BaseLib;


namespace DalsaTor.NonGUI.Db
{
    [Serializable]
    public class CDriver
    {
        private List<CMTSettings> m_xlCMTSettings;
        private CMTGeneralSettings m_GeneralSetting;
        private COU m_ou;

        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }
        [Encrypt]
        public string psName { get; set; }
        [Encrypt]
        public string psEmail { get; set; }

        public string psMobilePhoneNumber { get; set; }

        public string psReleaseNumber { get; set; }

        public string psIMEI { get; set; }

        public string psAndroidDeviceNumber { get; set; }
        public string psDriverTranspoDispoTray { get; set; }
        public Boolean pbIsAllowDynAssign { get; set; }
        [Encrypt]
        public string psOuName { get; set; }
        public Boolean pbAutoLogin { get; set; }
        public byte[] byLogo { get; set; }
        public string psLanguage { get; set; }
        public string psAppLanguage { get; set; }
        public string psCustomerLanguage { get; set; }
        public string psDriverImage { get; set; }

        public int pi4ServerOId { get; set; }

        public static CDriver GetCurrentDriver()
        {
            // Returns null when the table is empty.
            CDriver driver = null;
            using (CSQL.LockDb())
            {
                driver = CSQL.pDBLocked.Table<CDriver>().FirstOrDefault();
            }
            return driver;
        }

        public int GetDriverLanguageCode
        {
            get
            {
                List<CDefLanguage> defLaguages = null;
                using (CSQL.LockDb())
                {
                    defLaguages = CSQL.pDBLocked.Table<CDefLanguage>().ToList();
                }
                // Every CDefLanguage row is loaded on each read, and psLanguage is compared by
                // exact, case-sensitive string equality; when nothing matches, the id 2 is
                // returned.
                CDefLanguage curLang = defLaguages.Where(l => l.psLanguage == psLanguage).FirstOrDefault();
                if (curLang != null)
                    return curLang.piLanguageId;
                else
                    return 2;
            }

        }

        public int GetCustomerLanguageCode
        {
            get
            {
                List<CDefLanguage> defLaguages = null;
                using (CSQL.LockDb())
                {
                    defLaguages = CSQL.pDBLocked.Table<CDefLanguage>().ToList();
                }
                // Same lookup as GetDriverLanguageCode, but keyed on psCustomerLanguage, with the
                // same fallback to 2.
                CDefLanguage curLang = defLaguages.Where(l => l.psLanguage == psCustomerLanguage).FirstOrDefault();
                if (curLang != null)
                    return curLang.piLanguageId;
                else
                    return 2;
            }
        }

        public List<CMTSettings> pxlCMTSettings
        {
            get
            {
                // Cached after the first read even when empty, so settings added for this driver
                // later are not picked up by this instance.
                if (m_xlCMTSettings == null)
                {
                    using (CSQL.LockDb())
                    {
                        m_xlCMTSettings = CSQL.pDBLocked.Table<CMTSettings>().Where(s => s.piDriverId == this.pi4OId).ToList();
                    }
                }
                return m_xlCMTSettings;
            }
        }

        /// <summary>
        /// [Ignore] keeps this property out of the columns of the CDriver table.
        /// </summary>
        [Ignore]
        public CMTGeneralSettings pGeneralSettings
        {
            get
            {
                // If no row matches, the field stays null and the next read queries the table
                // again.
                if (m_GeneralSetting == null)
                {
                    using (CSQL.LockDb())
                    {
                        m_GeneralSetting = CSQL.pDBLocked.Table<CMTGeneralSettings>().Where(s => s.piDriverId == this.pi4OId).FirstOrDefault();

                    }
                }
                return this.m_GeneralSetting;
            }
        }

        [Ignore]
        public COU pOU
        {
            get
            {
                if (m_ou == null)
                {
                    using (CSQL.LockDb())
                    {
                        // Takes the first COU row without filtering by this driver.
                        this.m_ou = CSQL.pDBLocked.Table<COU>().FirstOrDefault();
                    }
                }
                return m_ou;
            }
        }

    }
}
