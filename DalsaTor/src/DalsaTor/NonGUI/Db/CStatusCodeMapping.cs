/*
 * Maps a shipment status code to a comma-separated set of package status codes, with a check mode
 * and a pickup/shipment type. pxlStatus and pilStatus share one cached list of CStatus rows whose
 * ps4StatusCode appears in psPackageStatusCodes, and whichever property is read first fills that
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using Fennenix.Mobil.BaseLib;


namespace DalsaTor.NonGUI.Db
{
    [Serializable]
    public class CStatusCodeMapping
    {
        public enum ECheck 
        { 
            All = 0, 
            Single = 1
        }

        public enum EType
        {
            Pickup = 0,
            Shipment = 1,
            Both = 2
        }


        public const int DEFAULTCODE = -1;
        private List<CStatus> m_xlStatus;
        private List<string> m_StatusCodes;


        public int piShipmentStatusCode { get; set; }

        /// <summary>
        /// mehere status codes, getrennt mit "," 
        /// </summary>
        public string psPackageStatusCodes { get; set; }

        public ECheck peECheckType { get; set; }

        public EType peEType { get; set; }

        public string psSpecialMeaning { get; set; }

        public List<CStatus> pxlStatus
        {
            get
            {
                // Splitting drops empty parts, so "12,,15," gives ["12", "15"]; a null
                // psPackageStatusCodes makes Split throw a NullReferenceException. Once the cache
                // is filled, these codes are not consulted again, so a later change to
                // psPackageStatusCodes does not change the returned list.
                List<string> codes = psPackageStatusCodes.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
                if (m_xlStatus == null)
                {
                    using (CSQL.LockDb())
                    {
                        m_xlStatus = CSQL.pDBLocked.Table<CStatus>().Where((p) => codes.Contains(p.ps4StatusCode.ToString())).ToList();
                    }
                }
                return m_xlStatus;
            }
        }

        public List<string> pilStatus
        {
            get
            {
                List<string> codes = psPackageStatusCodes.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
                if (m_xlStatus == null)
                {
                    using (CSQL.LockDb())
                    {
                        m_xlStatus = CSQL.pDBLocked.Table<CStatus>().Where((p) => codes.Contains(p.ps4StatusCode.ToString())).ToList();
                    }
                }
                // A new list is built on every read, in the order of the cached rows rather than
                // the order written in psPackageStatusCodes.
                m_StatusCodes = new List<string>();
                foreach (CStatus status in m_xlStatus)
                {
                    m_StatusCodes.Add(status.ps4StatusCode);
                }
                return m_StatusCodes;
            }
        }

    }
}
