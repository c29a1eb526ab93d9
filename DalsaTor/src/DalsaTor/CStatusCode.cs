/*
 * Describes a status code row read from the local SQLite database through CSQL and offers static
 * lookups over those rows. Each dictionary property queries the table afresh on every read for one
 * EStatusType in the active language, falls back to "en" when that language has no rows, keys
 * entries by ps4StatusCode and orders them by pi4Orderseq. The named status helpers filter those
 * dictionaries by a tag in the semicolon-separated psSpecialMeaning field. The five package-unit
 * code strings resolve their tag once and then keep the result in static fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Fennenix.BaseLib;
using Fennenix.Mobil.BaseLib;
using SQLite;
using GUILayer;
using DalsaTor.NonGUI.Db;

namespace DalsaTor
{
    /// <summary>
    /// Rows are filtered by peStatusType and psLanguage; within one type and language the
    /// dictionary builders below expect each ps4StatusCode only once, since Dictionary.Add throws
    /// on a repeated key.
    /// </summary>
    [Serializable]
    public class CStatusCode
    {
        /// <summary>
        /// Stored type of a row; the getters map OrderStatus to pdicShipmentStatusCodes,
        /// PositionStatus to pdicPositionStatusCodes, CustomerStatus to pDicCustomerStatusCodes and
        /// Reason to pdicPackageStatusCodes.
        /// </summary>
        public enum EStatusType : int
        {
            OrderStatus = 1,
            PositionStatus = 2,
            CustomerStatus = 3,
            Reason = 4
        }

        public enum ECommentField : int
        {
            Visible = 0,
            Invisible = 1,
            Mandatory = 2,
        }

        public enum EAction : int
        {
            None = 0,
            Signature = 1,
            Photo = 2
        }

        /// <summary>
        /// Status-Code-Nr vom Status X von der Auftrags- bzw. Positionsverwaltung
        /// </summary>
        public string ps4StatusCode { get; set; }

        /// <summary>
        /// Bezeichnung vom Status X von der Auftrags- bzw. Positionsverwaltung
        /// </summary>
        public string psDescription { get; set; }

        /// <summary>
        /// Kommentarfeld des Status X (Bemerkung)
        /// </summary>
        public ECommentField peCommentField { get; set; }

        /// <summary>
        /// Maske (Unterschriften-, Fotomaske ...) die nach Anklicken des Buttons für den Status X aufgerufen werden soll
        /// </summary>
        public EAction peAction { get; set; }

        public string psAbbreviation { get; set; }

        public EStatusType peStatusType { get; set; }

        public bool pbExtaMessageValue { get; set; }

        /// <summary>
        /// Sort key for every dictionary getter; the order-status row with value 0 is the one
        /// DefaultShipmentStatusCode returns.
        /// </summary>
        public int pi4Orderseq { get; set; }

        /// <summary>
        /// Semicolon-separated tags such as "OK" or "Start", read through pxlSpecialMeaning and
        /// matched by the static lookups against exact tag text.
        /// </summary>
        public string psSpecialMeaning{ get; set; }

        /// <summary>
        /// Compared by exact string with PIResourceStrings.GetActiveLanguage(), with
        /// CDefLanguage.psLanguage, or with the literal "en" fallback.
        /// </summary>
        public string psLanguage { get; set; }

        public string psDepStatusCode { get; set; }

        public bool pbIsTree { get; set; }

        /// <summary>
        /// Sentinel held by the five cached package-unit code strings while no matching code has
        /// been found; a getter returns it unchanged when nothing matches.
        /// </summary>
        public const string DEFAULTCODE = "-1";

        public List<string> pxlSpecialMeaning
        {
            get
            {
                // Rebuilt on every read, so a change to psSpecialMeaning shows up at once; null or
                // empty text yields an empty list, never null.
                m_xlSpecialMeaning = new List<string>();
                if (!string.IsNullOrEmpty(psSpecialMeaning))
                {
                    // RemoveEmptyEntries drops gaps but nothing is trimmed: "OK;;Missing" gives
                    // ["OK","Missing"], while "OK; Missing" gives ["OK"," Missing"], which fails a
                    // Contains("Missing") test.
                    m_xlSpecialMeaning = psSpecialMeaning.Split(new[]{";"}, StringSplitOptions.RemoveEmptyEntries).ToList();
                }
                return m_xlSpecialMeaning;
            }
        }

        /// <summary>
        /// Holds only the list from the latest pxlSpecialMeaning read; nothing else in the class
        /// reads it.
        /// </summary>
        private List<string> m_xlSpecialMeaning;

        public static CStatusCode DeliveredStatus()
        {
            // Takes the first order-status code tagged "Special1" in pi4Orderseq order; when none
            // matches, FirstOrDefault yields a default KeyValuePair whose Value is null, so the
            // method returns null instead of throwing. The single-status helpers below work the
            // same way.
            return pdicShipmentStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains("Special1")).FirstOrDefault().Value;
        }

        public static CStatusCode PutInPlaceStatus()
        {
            return pdicShipmentStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains("Special2")).FirstOrDefault().Value;
        }

        public static Dictionary<string, CStatusCode> NotDeliveredStatus()
        {
            // Unlike the single-status helpers, collects every order-status code tagged
            // "Special3", keyed by code; the result is empty rather than null when none match.
            Dictionary<string, CStatusCode> retVal = pdicShipmentStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains("Special3")).ToDictionary(t=>t.Key,t=>t.Value);
            return retVal;
        }

        public static CStatusCode LoadingEndStatus()
        {
            // Searches customer-status codes, not order-status codes, for the
            // "MobileTrackLoadingScanClose" tag.
            return pDicCustomerStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains("MobileTrackLoadingScanClose")).FirstOrDefault().Value;
        }

        public static CStatusCode UnloadingEndStatusPickup()
        {
            return pdicShipmentStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains("UnloadingScanPickup")).FirstOrDefault().Value;
        }

        public static CStatusCode UnloadingEndStatusDelivery()
        {
            return pdicShipmentStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains("UnloadingScanDelivery")).FirstOrDefault().Value;
        }

        public static CStatusCode AlriraStoppStatus()
        {
            // Tags are compared as whole list entries, so a row tagged only "Stopped" would not
            // match "Stop"; returns null when no customer-status code carries the tag.
            return pDicCustomerStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains("Stop")).FirstOrDefault().Value;
        }

        public static CStatusCode AlriraStartStatus()
        {
            return pDicCustomerStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains("Start")).FirstOrDefault().Value;
        }

        public static CStatusCode AcceptPickupStatus()
        {
            return pDicCustomerStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains("AcceptPickup")).FirstOrDefault().Value;
        }

        public static CStatusCode NotAcceptPickupStatus()
        {
            // Exact entry matching keeps this apart from AcceptPickupStatus: a row tagged only
            // "NotAcceptPickup" is never returned there.
            return pDicCustomerStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains("NotAcceptPickup")).FirstOrDefault().Value;
        }

        public static CStatusCode NoFinish()
        {
            return pdicShipmentStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains("NoFinish")).FirstOrDefault().Value;
        }

        public static CStatusCode DefaultShipmentStatusCode()
        {
            // Stays null when no order-status code has pi4Orderseq 0.
            CStatusCode code = null;
            using (CSQL.LockDb())
            {
                // Any exception raised while building the dictionary, such as ArgumentException
                // from a repeated status code, is swallowed and the method returns null.
                try
                {
                    code = pdicShipmentStatusCodes.Where(s => s.Value.pi4Orderseq == 0).FirstOrDefault().Value;
                }
                catch (Exception)
                {
                    return code;
                }
            }
            return code;
        }

        public static CStatusCode GetStatusForCode(string code, EStatusType type)
        {
            // Queries the table directly for one code, type and active language; unlike the
            // dictionary getters there is no "en" fallback, so a code missing in the active
            // language returns null.
            string activeLanguage = PIResourceStrings.GetActiveLanguage();
            CStatusCode retStatus = null;
            using (CSQL.LockDb())
            {
                retStatus = CSQL.pDBLocked.Table<CStatusCode>().Where(s => s.ps4StatusCode == code && s.psLanguage == activeLanguage && s.peStatusType == type).FirstOrDefault();
            }
            return retStatus;
        }

        public static CStatusCode GetStatusForCodeWithLanguage(string code, EStatusType type, int activeLanguage)
        {
            // Resolves a numeric language id through the CDefLanguage table to its language
            // string, using "en" when the id is unknown; a status row absent in that language
            // still yields null.
            List<CDefLanguage> daten = null;
            CStatusCode retStatus = null;
            using (CSQL.LockDb())
            {
                // Loads every language row and filters in memory.
                daten = CSQL.pDBLocked.Table<CDefLanguage>().ToList();
                CDefLanguage lang = daten.Where(l => l.piLanguageId == activeLanguage).FirstOrDefault();
                var sLang = "";
                if (lang != null)
                {
                    sLang = lang.psLanguage;
                }
                else
                {
                    sLang = "en";
                }
                retStatus = CSQL.pDBLocked.Table<CStatusCode>().Where(s => s.ps4StatusCode == code && s.psLanguage == sLang && s.peStatusType == type).FirstOrDefault();
            }
            return retStatus;
        }

        /// <summary>
        /// Statuscode und Beschreibung
        /// </summary>
        public static Dictionary<string, CStatusCode> pdicShipmentStatusCodes
        {
            get
            {
                var activeLanguage = PIResourceStrings.GetActiveLanguage();
                // Runs at most two queries: the active language first, then "en" only when the
                // first returned no rows, so rows of both languages are never mixed.
                m_dicShipmentStatusCodes = new Dictionary<string, CStatusCode>();
                List<CStatusCode> codes = null;
                using (CSQL.LockDb())
                {
                    codes = CSQL.pDBLocked.Table<CStatusCode>().Where(status => status.peStatusType == EStatusType.OrderStatus && status.psLanguage == activeLanguage).ToList();
                    if (codes.Count == 0)
                        codes = CSQL.pDBLocked.Table<CStatusCode>().Where(status => status.peStatusType == EStatusType.OrderStatus && status.psLanguage == "en").ToList();
                }
                if (codes != null)
                {
                    foreach (var _code in codes)
                    {
                        // Dictionary.Add throws ArgumentException if two rows share the same
                        // ps4StatusCode.
                        m_dicShipmentStatusCodes.Add(_code.ps4StatusCode, _code);
                    }
                }
                // Returns a new dictionary on each call, filled in ascending pi4Orderseq order;
                // codes with sequence 3, 0 and 1 are inserted as 0, 1, 3. Changing the returned
                // dictionary does not affect later reads.
                return m_dicShipmentStatusCodes.OrderBy(x => x.Value.pi4Orderseq).ToDictionary(x => x.Key, x => x.Value);
            }
        }

        /// <summary>
        /// Statuscode und Beschreibung
        /// </summary>
        public static Dictionary<string, CStatusCode> pdicPackageStatusCodes
        {
            get
            {
                var activeLanguage = PIResourceStrings.GetActiveLanguage();
                // Built from rows of type Reason, with the same language fallback, key rule and
                // ordering as pdicShipmentStatusCodes.
                m_dicPackageStatusCodes = new Dictionary<string, CStatusCode>();
                List<CStatusCode> daten = null;
                using (CSQL.LockDb())
                {
                    daten = CSQL.pDBLocked.Table<CStatusCode>().Where(status => status.peStatusType == EStatusType.Reason && status.psLanguage == activeLanguage).ToList();
                    if (daten.Count == 0)
                        daten = CSQL.pDBLocked.Table<CStatusCode>().Where(status => status.peStatusType == EStatusType.Reason && status.psLanguage == "en").ToList();
                }
                if (daten != null)
                {
                    foreach (var _code in daten)
                    {
                        m_dicPackageStatusCodes.Add(_code.ps4StatusCode, _code);
                    }
                }
                return m_dicPackageStatusCodes.OrderBy(x => x.Value.pi4Orderseq).ToDictionary(x => x.Key, x => x.Value);
            }
        }

        /// <summary>
        /// Statuscode und Beschreibung
        /// </summary>
        public static Dictionary<string, CStatusCode> pdicPositionStatusCodes
        {
            get
            {
                var activeLanguage = PIResourceStrings.GetActiveLanguage();
                // Source for all five package-unit code strings below; same fallback and ordering
                // as the other getters.
                m_dicPositionStatusCodes = new Dictionary<string, CStatusCode>();
                List<CStatusCode> daten = null;
                using (CSQL.LockDb())
                {
                    daten = CSQL.pDBLocked.Table<CStatusCode>().Where(status => status.peStatusType == EStatusType.PositionStatus && status.psLanguage == activeLanguage).ToList();
                    if (daten.Count == 0)
                        daten = CSQL.pDBLocked.Table<CStatusCode>().Where(status => status.peStatusType == EStatusType.PositionStatus && status.psLanguage == "en").ToList();
                }
                if (daten != null)
                {
                    foreach (var code in daten)
                    {
                        m_dicPositionStatusCodes.Add(code.ps4StatusCode, code);
                    }
                }
                return m_dicPositionStatusCodes.OrderBy(x => x.Value.pi4Orderseq).ToDictionary(x => x.Key, x => x.Value);
            }
        }

        public static Dictionary<string, CStatusCode> pDicCustomerStatusCodes
        {
            get
            {
                var activeLanguage = PIResourceStrings.GetActiveLanguage();
                // Source for the customer-side helpers such as LoadingEndStatus, AlriraStartStatus
                // and the pickup acceptance lookups.
                m_dicCustomerStatusCodes = new Dictionary<string, CStatusCode>();
                List<CStatusCode> daten = null;
                using (CSQL.LockDb())
                {
                    daten = CSQL.pDBLocked.Table<CStatusCode>().Where(status => status.peStatusType == EStatusType.CustomerStatus && status.psLanguage == activeLanguage).ToList();
                    if (daten.Count == 0)
                        daten = CSQL.pDBLocked.Table<CStatusCode>().Where(status => status.peStatusType == EStatusType.CustomerStatus && status.psLanguage == "en").ToList();
                }
                if (daten != null)
                {
                    foreach (var code in daten)
                    {
                        m_dicCustomerStatusCodes.Add(code.ps4StatusCode, code);
                    }
                }
                return m_dicCustomerStatusCodes.OrderBy(x => x.Value.pi4Orderseq).ToDictionary(x => x.Key, x => x.Value);
            }
        }

        /// <summary>
        /// Each getter overwrites its field on every read and returns a freshly built copy, so
        /// these fields hold scratch data rather than a cache.
        /// </summary>
        private static Dictionary<string, CStatusCode> m_dicShipmentStatusCodes = null;
        private static Dictionary<string, CStatusCode> m_dicPositionStatusCodes = null;
        private static Dictionary<string, CStatusCode> m_dicCustomerStatusCodes = null;
        private static Dictionary<string, CStatusCode> m_dicPackageStatusCodes = null;

        /// <summary>
        /// Start at DEFAULTCODE and are replaced by a real code the first time a matching
        /// position-status code is found; from then on that value is returned without any database
        /// query.
        /// </summary>
        private static string m_psStatusNotScannedPackage = CStatusCode.DEFAULTCODE;
        private static string m_psStatusOtherOrderPackage = CStatusCode.DEFAULTCODE;
        private static string m_psStatusOkPackage = CStatusCode.DEFAULTCODE;
        private static string m_psStatusOvercountPackage = CStatusCode.DEFAULTCODE;
        private static string m_psStatusMissingPackage = CStatusCode.DEFAULTCODE;

        public static string pi4PackageUnitStatusOk
        {
            get
            {
                // If position status "20" carries the tag "OK", the first read stores "20" and
                // later reads return it directly; if no row is tagged, "-1" is returned and the
                // lookup repeats on the next read.
                if (m_psStatusOkPackage == CStatusCode.DEFAULTCODE)
                {
                    var code = (from pair in pdicPositionStatusCodes where pair.Value.pxlSpecialMeaning.Contains("OK") select pair).FirstOrDefault();
                    // Checks Value because FirstOrDefault on an empty match returns a default pair
                    // whose Value is null.
                    if (code.Value != null)
                        m_psStatusOkPackage = code.Value.ps4StatusCode;
                }
                return m_psStatusOkPackage;
            }
        }

        public static string pi4PackageUnitStatusOvercount
        {
            get
            {
                if (m_psStatusOvercountPackage == CStatusCode.DEFAULTCODE)
                {
                    var code = (from pair in pdicPositionStatusCodes where pair.Value.pxlSpecialMeaning.Contains("Overcount") select pair).FirstOrDefault();
                    if (code.Value != null)
                        m_psStatusOvercountPackage = code.Value.ps4StatusCode;
                }
                return m_psStatusOvercountPackage;
            }
        }

        public static string pi4PackageUnitStatusMissing
        {
            get
            {
                if (m_psStatusMissingPackage == CStatusCode.DEFAULTCODE)
                {
                    var code = (from pair in pdicPositionStatusCodes where pair.Value.pxlSpecialMeaning.Contains("Missing") select pair).FirstOrDefault();
                    if (code.Value != null)
                        m_psStatusMissingPackage = code.Value.ps4StatusCode;
                }
                return m_psStatusMissingPackage;
            }
        }

        public static string pi4PackageUnitStatusOtherOrder
        {
            get
            {
                if (m_psStatusOtherOrderPackage == CStatusCode.DEFAULTCODE)
                {
                    var code = (from pair in pdicPositionStatusCodes where pair.Value.pxlSpecialMeaning.Contains("OtherOrder") select pair).FirstOrDefault();
                    if (code.Value != null)
                        m_psStatusOtherOrderPackage = code.Value.ps4StatusCode;
                }
                return m_psStatusOtherOrderPackage;
            }
        }

        public static string pi4PackageUnitStatusNotScanned
        {
            get
            {
                if (m_psStatusNotScannedPackage == CStatusCode.DEFAULTCODE)
                {
                    var code = (from pair in pdicPositionStatusCodes where pair.Value.pxlSpecialMeaning.Contains("NotScanned") select pair).FirstOrDefault();
                    if (code.Value != null)
                        m_psStatusNotScannedPackage = code.Value.ps4StatusCode;
                }
                return m_psStatusNotScannedPackage;
            }
        }

        internal static void ClearCache()
        {
            // Resets three dictionary fields; m_dicPackageStatusCodes and the five cached code
            // strings are left as they are, so resolved package-unit codes survive this call,
            // while the getters rebuild their dictionaries on each read regardless.
            m_dicPositionStatusCodes = null;
            m_dicShipmentStatusCodes = null;
            m_dicCustomerStatusCodes = null;
        }

        internal static List<CStatusCode> DeliveredCategoryStatus()
        {
            List<CStatusCode> retVal = new List<CStatusCode>();
            // Collects order-status codes tagged "UnloadScan" in pi4Orderseq order; returns an
            // empty list when none match.
            foreach (var keyValuePair in pdicShipmentStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains("UnloadScan")))
            {
                retVal.Add(keyValuePair.Value);
            }

            return retVal;
        }

    }
}
