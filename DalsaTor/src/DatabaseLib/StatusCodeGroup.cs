/*
 * Turns status codes into keyed CPIStatusCode entries, and loads shipment (type 1) and position
 * (type 2) status codes from the database for the active language. The two Get methods sort their
 * input by pi4Orderseq and give each item a running position. They nest children under parents,
 * then copy each child's position from the child's own entry. The dictionary properties query the
 * database again on each read and fall back to English rows when the active language has none. The
 * parent and kid properties filter those results by the tree flag and by whether psDepStatusCode
 * equals the code's own ps4StatusCode.
 */
using Fennenix.Mobil.BaseLib;
using GUILayer;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DatabaseLib
{
    [Serializable]
    public class StatusCodeGroup
    {
        private static Dictionary<string, CStatusCode> m_dicShipmentStatusCodes;
        private static Dictionary<string, CStatusCode> m_dicPositionStatusCodes;
        /// <summary>
        /// Builds the text variant. Each code whose special meaning contains "Text" gets one child
        /// entry keyed "T_" plus its code, with type "Text" and true as the last argument. Other
        /// codes get no children.
        /// </summary>
        public static Dictionary<string, CPIStatusCode> GetStatusCodeGroupDictForText(List<CStatusCode> sortedStatusCodes) {
            Dictionary<string, CPIStatusCode> db = new Dictionary<string, CPIStatusCode>();
            int position = 0;
            foreach (CStatusCode statCode in sortedStatusCodes.OrderBy(o => o.pi4Orderseq).ToList()) { // Reihenfolge wird aus dem Servicelevel in die StatusCode Group konzeptionell übertragen
                bool is_invisible = false;
                is_invisible = statCode.pxlSpecialMeaning.Contains("Invisible");
                if (statCode.pxlSpecialMeaning.Contains("Text")) {
                    List<CPIStatusCode> lsTemp = new List<CPIStatusCode>();
                    lsTemp.Add(new CPIStatusCode("T_" + statCode.ps4StatusCode, "Text", false, position, null, true));
                    // When ps4StatusCode values repeat, the first, lower-ordered entry is kept.
                    // Position still advances, so later positions leave a gap.
                    if (!db.ContainsKey(statCode.ps4StatusCode)) {      // Eingabefeld mit Statuscode platzhalter
                        db.Add(statCode.ps4StatusCode, new CPIStatusCode(statCode.ps4StatusCode, statCode.psAbbreviation, true, position, lsTemp, is_invisible));
                    }
                }
                else {
                    if (!db.ContainsKey(statCode.ps4StatusCode)) {
                        db.Add(statCode.ps4StatusCode, new CPIStatusCode(statCode.ps4StatusCode, statCode.psAbbreviation, true, position, null, is_invisible));
                    }
                }
                // Position counts every input item: sorted codes A, A, B give A position 0 and B
                // position 2.
                position++;
            }
            // jetzt noch die Positionen der Children raussuchen
            foreach (KeyValuePair<string, CPIStatusCode> kvpStatCode in db) {
                if (kvpStatCode.Value.hasStatusCodes()) {
                    foreach (CPIStatusCode statCode in kvpStatCode.Value.pxlStatusCodes) {
                        // A "T_" key matches only if some input code has that exact value.
                        // Otherwise FirstOrDefault gives a default pair with a null Value, and the
                        // child keeps its parent's position.
                        KeyValuePair<string, CPIStatusCode> kvpCh = db.Where(c => c.Key == statCode.psStatusCode).FirstOrDefault();
                        if (kvpCh.Value != null)
                            statCode.pi4Position = kvpCh.Value.pi4Position;
                    }
                }
            }
            return db;
        }

        // Dynamisch nach Hierarchie
        public static Dictionary<string, CPIStatusCode> GetStatusCodeGroupDict(List<CStatusCode> sortedStatusCodes) {
            Dictionary<string, CPIStatusCode> db = new Dictionary<string, CPIStatusCode>(); // Plugin DB
            int position = 0;
            List<CStatusCode> originalOrderedList = sortedStatusCodes.OrderBy(o => o.pi4Orderseq).ToList(); // Reihenfolge wird aus dem Servicelevel in die StatusCode Group konzeptionell übertragen
            foreach (CStatusCode statCode in originalOrderedList) {
                bool is_invisible = false;
                is_invisible = statCode.pxlSpecialMeaning.Contains("Invisible");
                if (statCode.pbIsTree) {
                    if (statCode.psDepStatusCode == statCode.ps4StatusCode) {
                        List<CPIStatusCode> lsTemp = new List<CPIStatusCode>();
                        foreach (CStatusCode statCodeChild in originalOrderedList.Where(s => s.pbIsTree && s.psDepStatusCode == statCode.ps4StatusCode && s.ps4StatusCode != statCode.ps4StatusCode)) {
                            // Children take the parent's Invisible flag and, for now, the parent's
                            // position. The loop after the main pass replaces that position.
                            lsTemp.Add(new CPIStatusCode(statCodeChild.ps4StatusCode, statCodeChild.psAbbreviation, false, position, null, is_invisible));
                        }
                        if (!db.ContainsKey(statCode.ps4StatusCode)) {
                            db.Add(statCode.ps4StatusCode, new CPIStatusCode(statCode.ps4StatusCode, statCode.psAbbreviation, true, position, lsTemp, is_invisible));
                        }
                    }
                    else if (!db.ContainsKey(statCode.ps4StatusCode)) {
                        db.Add(statCode.ps4StatusCode, new CPIStatusCode(statCode.ps4StatusCode, statCode.psAbbreviation, false, position, null, is_invisible));
                    }
                }
                else {
                    if (!db.ContainsKey(statCode.ps4StatusCode)) { // Eingabefeld mit Statuscode platzhalter
                        db.Add(statCode.ps4StatusCode, new CPIStatusCode(statCode.ps4StatusCode, statCode.psAbbreviation, true, position, null, is_invisible));
                    }
                }
                position++;
            }
            // jetzt noch die Positionen der Children raussuchen
            foreach (KeyValuePair<string, CPIStatusCode> kvpStatCode in db) {
                if (kvpStatCode.Value.hasStatusCodes()) {
                    foreach (CPIStatusCode statCode in kvpStatCode.Value.pxlStatusCodes) {
                        KeyValuePair<string, CPIStatusCode> kvpCh = db.Where(c => c.Key == statCode.psStatusCode).FirstOrDefault();
                        // No null check is needed here: every child came from the same sorted list
                        // and was given its own db entry, so the lookup finds it. Example: parent
                        // A at orderseq 1 and child B at orderseq 2 first give the nested B
                        // position 0, then 1.
                        statCode.pi4Position = kvpCh.Value.pi4Position;
                    }
                }
            }
            return db;
        }

        public static List<CStatusCode> pxlShipmentStatusCodeParents {
            get {
                List<CStatusCode> lsTemp = new List<CStatusCode>();
                // Re-reads the database through pdicShipmentStatusCodes on each access. The
                // Contains check skips a CStatusCode that was already added.
                List<KeyValuePair<string, CStatusCode>> lsStatusCodes = pdicShipmentStatusCodes.Where(s => s.Value.pbIsTree && s.Value.psDepStatusCode == s.Value.ps4StatusCode).ToList();
                foreach (KeyValuePair<string, CStatusCode> kvp in lsStatusCodes) {
                    if (!lsTemp.Contains(kvp.Value))
                        lsTemp.Add(kvp.Value);
                }
                return lsTemp;
            }
        }

        /// <summary>
        /// Tree codes that point to another code, meaning children. Each access queries the
        /// database again.
        /// </summary>
        public static List<CStatusCode> pxlShipmentStatusCodeKids {
            get {
                List<CStatusCode> lsTemp = new List<CStatusCode>();
                List<KeyValuePair<string, CStatusCode>> lsStatusCodes = pdicShipmentStatusCodes.Where(s => s.Value.pbIsTree && s.Value.psDepStatusCode != s.Value.ps4StatusCode).ToList();
                foreach (KeyValuePair<string, CStatusCode> kvp in lsStatusCodes) {
                    lsTemp.Add(kvp.Value);
                }
                return lsTemp;
            }
        }

        public static Dictionary<string, CStatusCode> pdicShipmentStatusCodes {
            get {
                string activeLanguage = PIResourceStrings.GetActiveLanguage();
                // The static field is replaced on each read and only used within this getter.
                // Callers receive the separate ordered copy built at the end.
                m_dicShipmentStatusCodes = new Dictionary<string, CStatusCode>();
                List<CStatusCode> xlLoad = null;
                using (CSQL.LockDb()) {
                    xlLoad = CSQL.pDBLocked.Table<CStatusCode>().Where(status => (int)status.peStatusType == 1 && status.psLanguage == activeLanguage).ToList();    // Shipmentstatuscodes selektieren
                    // If the active language has no type 1 rows, the English rows are loaded
                    // instead. If those are empty too, the result is empty.
                    if (xlLoad.Count == 0) {    // Englische Eintraege abspalten
                        xlLoad = CSQL.pDBLocked.Table<CStatusCode>().Where(status => (int)status.peStatusType == 1 && status.psLanguage == "en").ToList(); // Shipmentstatuscodes selektieren
                    }
                }
                if (xlLoad != null) {
                    foreach (CStatusCode statusCode in xlLoad) {
                        // Add throws ArgumentException when two rows share a ps4StatusCode.
                        m_dicShipmentStatusCodes.Add(statusCode.ps4StatusCode, statusCode);
                    }
                }
                return m_dicShipmentStatusCodes.OrderBy(x => x.Value.pi4Orderseq).ToDictionary(x => x.Key, x => x.Value);
            }
        }

        /// <summary>
        /// Same as the shipment parent list, but for position codes and without a duplicate check.
        /// </summary>
        public static List<CStatusCode> pxlPositionStatusCodeParents {
            get {
                List<CStatusCode> lsTemp = new List<CStatusCode>();
                List<KeyValuePair<string, CStatusCode>> lsStatusCodes = pdicPositionStatusCodes.Where(s => s.Value.pbIsTree && s.Value.psDepStatusCode == s.Value.ps4StatusCode).ToList();
                foreach (KeyValuePair<string, CStatusCode> kvp in lsStatusCodes) {
                    lsTemp.Add(kvp.Value);
                }
                return lsTemp;
            }
        }
        public static List<CStatusCode> pxlPositionStatusCodeKids {
            get {
                List<CStatusCode> lsTemp = new List<CStatusCode>();
                List<KeyValuePair<string, CStatusCode>> lsStatusCodes = pdicPositionStatusCodes.Where(s => s.Value.pbIsTree && s.Value.psDepStatusCode != s.Value.ps4StatusCode).ToList();
                foreach (KeyValuePair<string, CStatusCode> kvp in lsStatusCodes) {
                    lsTemp.Add(kvp.Value);
                }
                return lsTemp;
            }
        }

        public static Dictionary<string, CStatusCode> pdicPositionStatusCodes {
            get {
                string activeLanguage = PIResourceStrings.GetActiveLanguage();
                // Mirrors pdicShipmentStatusCodes for statuses of type 2, with the same English
                // fallback and the same exception on duplicate codes.
                m_dicPositionStatusCodes = new Dictionary<string, CStatusCode>();
                List<CStatusCode> xlLoad = null;
                using (CSQL.LockDb()) {
                    xlLoad = CSQL.pDBLocked.Table<CStatusCode>().Where(status => (int)status.peStatusType == 2 && status.psLanguage == activeLanguage).ToList();    // Positionsstatuscodes selektieren
                    if (xlLoad.Count == 0) {    // Englische Eintraege abspalten
                        xlLoad = CSQL.pDBLocked.Table<CStatusCode>().Where(status => (int)status.peStatusType == 2 && status.psLanguage == "en").ToList(); // Positionsstatuscodes selektieren
                    }
                }

                if (xlLoad != null) {
                    foreach (CStatusCode StatusCode in xlLoad) {
                        m_dicPositionStatusCodes.Add(StatusCode.ps4StatusCode, StatusCode);
                    }
                }
                return m_dicPositionStatusCodes.OrderBy(x => x.Value.pi4Orderseq).ToDictionary(x => x.Key, x => x.Value);
            }
        }
    }
}
