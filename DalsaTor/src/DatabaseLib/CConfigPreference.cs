/*
 * Stores per-driver preferences as sqlite-net rows keyed by piDriverId, with 0 used when no driver
 * is current. GetConfigPreference returns the row for the current driver, creating the driver-0
 * row on demand, and keeps the result in a static field. SetAllAutoLoginFlagsToFalse clears
 * auto-login everywhere and deletes rows that have no positive driver id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Fennenix.Mobil.BaseLib;

namespace DatabaseLib
{
    [Serializable]
    public class CConfigPreference
    {
        /// <summary>
        /// Numbered from 1, unlike CConfig.ENavigationSystems, which starts at 0 in a different
        /// order, so the two enums can't be swapped by integer cast.
        /// </summary>
        public enum ENavigationSystem
        {
            Navigon = 1,
            Google = 2,
            TomTom = 3
        }

        public enum EBarcodeEngine
        { 
            Fennenix = 0,
            ZXing = 1
        }
        /// <summary>
        /// The attribute applies to pi4OId despite the blank line after it.
        /// </summary>
        [PrimaryKey, AutoIncrement]

        public int pi4OId { get; set; }

        private static CConfigPreference m_ConfigPreference;

        public int piDriverId { get; set; }
        
        public Boolean pbTextToSpeech { get; set; }
        
        public Boolean pbGPSLogging { get; set; }

        public Boolean pbAutoLogin { get; set; }

        public string psWebserviceUrl { get; set; }

        public int pi4LoggingInterval { get; set; }

        public ENavigationSystem peNavigationSystem { get; set; }

        public EBarcodeEngine peBarcodeEngine { get; set; }
    
        public static CConfigPreference GetConfigPreference()
        {
            CDriver driver = CDriver.GetCurrentDriver();
            using (CSQL.LockDb())
            {
                if (driver == null)
                {
                    m_ConfigPreference = CSQL.pDBLocked.Table<CConfigPreference>().Where(c => c.piDriverId == 0).FirstOrDefault();
                    if (m_ConfigPreference == null)
                    {
                        m_ConfigPreference = new CConfigPreference();
                        m_ConfigPreference.piDriverId = 0;
                        // This default is set only when the fallback row is created; rows for real
                        // drivers are never created here.
                        m_ConfigPreference.pi4LoggingInterval = 180000;
                        CSQL.pDBLocked.Insert(m_ConfigPreference);
                        // Read back so that the returned object is the stored row.
                        m_ConfigPreference = CSQL.pDBLocked.Table<CConfigPreference>().Where(c => c.piDriverId == 0).FirstOrDefault();
                    }
                    return m_ConfigPreference;
                }
                // For a known driver, the result is null when that driver has no row.
                m_ConfigPreference = CSQL.pDBLocked.Table<CConfigPreference>().Where(cp => cp.piDriverId == driver.pi4OId).FirstOrDefault();
            }
            return m_ConfigPreference;
        }

        public static void SetAllAutoLoginFlagsToFalse()
        {
            using (CSQL.LockDb())
            {
                List<CConfigPreference> lSave = new List<CConfigPreference>();

                foreach (var item in CSQL.pDBLocked.Table<CConfigPreference>().ToList())
                {
                    item.pbAutoLogin = false;
                    // Rows with a driver id of 0 or less, including the default driver-0 row, are
                    // deleted. GetConfigPreference recreates that row on its next call made
                    // without a driver.
                    if (item.piDriverId > 0)
                    {
                        lSave.Add(item);
                    }
                    else
                    {
                        CSQL.pDBLocked.Delete(item);
                    }
                }
                // The second argument makes sqlite-net run all the updates in one transaction,
                // inside the same lock as the deletes.
                CSQL.pDBLocked.UpdateAll(lSave, true);
            }
        }
    }
}
