/*
 * Holds one status-code mapping: a shipment status code, a comma-separated list of package status
 * codes, and check and type enums. It resolves the package codes to CStatus rows from the SQLite
 * table. Both list properties share one cached query result, so whichever is read first loads it
 * and the other reuses it.
 */
using Fennenix.Mobil.BaseLib;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DatabaseLib
{
    [Serializable]
    public class CStatusCodeMapping
    {
        private List<CStatus> m_xlStatus;
        private List<string> m_StatusCodes;

        public enum EType : int
        {
            Pickup = 0,
            Shipment,
            Both
        }

        public enum ECheck : int
        {
            All = 0,
            Single
        }
        public const int DEFAULTCODE = -1;

        public int piShipmentStatusCode { get; set; }

        public string psPackageStatusCodes { get; set; }

        public ECheck peECheckType { get; set; }

        public EType peEType { get; set; }

        public string psSpecialMeaning { get; set; }

        /// <summary>
        /// Splits psPackageStatusCodes on commas and drops empty parts, so "10,,20" yields "10" and
        /// "20". The matching CStatus rows are read under the database lock only while m_xlStatus
        /// is null, and are reused after that. A null psPackageStatusCodes throws at Split.
        /// </summary>
        public List<CStatus> pxlStatus {
            get {
                List<string> activeStatusCode = new List<string>(psPackageStatusCodes.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList());
                if (m_xlStatus == null) {
                    using (CSQL.LockDb()) {
                        m_xlStatus = CSQL.pDBLocked.Table<CStatus>().Where(p => activeStatusCode.Contains(p.ps4StatusCode.ToString())).ToList();
                    }
                }
                return m_xlStatus;
            }
        }
        public List<string> pilStatus {
            get {
                List<string> activeStatusCode = new List<string>(psPackageStatusCodes.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList());
                if (m_xlStatus == null) {
                    using (CSQL.LockDb()) {
                        m_xlStatus = CSQL.pDBLocked.Table<CStatus>().Where(p => activeStatusCode.Contains(p.ps4StatusCode.ToString())).ToList();
                    }
                }
                // Rebuilt on every read from the cached rows, so each caller gets a fresh list of
                // the rows' ps4StatusCode values.
                m_StatusCodes = new List<string>();
                foreach (CStatus status in m_xlStatus) {
                    m_StatusCodes.Add(status.ps4StatusCode);
                }
                return m_StatusCodes;
            }
        }
    }
}
