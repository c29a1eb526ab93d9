/*
 * Reads storage mean rows for the active UI language and exposes them as a code-keyed dictionary
 * and as a list of changeable codes. Both static properties re-query the table on every read and
 * replace their static backing field, so callers get a new collection each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;

using Fennenix.Mobil.BaseLib;

using GUILayer;
namespace DalsaTor.NonGUI.Db 
{
    [Serializable()]
    public class CStorageMean 
    {
		[AutoIncrement, PrimaryKey]
        public int pi4OId { get; set; }

		public string psCode { get; set; }

		public string psCodeText { get; set; }

        public string psLanguage { get; set; }

        public bool pbIsChangeable { get; set; }

        /// <summary>
        /// Overwritten on each read of pdictStorageMeans; the getter never returns an earlier
        /// instance.
        /// </summary>
        static Dictionary<string, CStorageMean> m_dictStorageMeans = null;
        public static Dictionary<string, CStorageMean> pdictStorageMeans {
            get {

                //Get the Active Language
                string activeLanguage = PIResourceStrings.GetActiveLanguage();

                List<CStorageMean> listStorageMeans;

                m_dictStorageMeans = new Dictionary<string, CStorageMean>();

                listStorageMeans = null;
                using (CSQL.LockDb()) {
                    // English rows are loaded only when the active language has none at all. If a
                    // language has the same psCode twice, the first row returned keeps the slot
                    // and later ones are skipped.
                    listStorageMeans = CSQL.pDBLocked.Table<CStorageMean>().Where(s => s.psLanguage == activeLanguage).ToList();

                    if (listStorageMeans.Count == 0)
                    {
                        listStorageMeans = CSQL.pDBLocked.Table<CStorageMean>().Where(s => s.psLanguage == "en").ToList();
                    }
                    
                }

                if (listStorageMeans != null) {
                    foreach (CStorageMean sm in listStorageMeans) {
                        if (!m_dictStorageMeans.ContainsKey(sm.psCode)) {
                            m_dictStorageMeans.Add(sm.psCode, sm);
                        }
                    }
                }

                return m_dictStorageMeans;
            }
        }

        private static List<string> m_changableStorageMeans;
        public static List<string> changeableStorageMeans 
        {
            get {
                //Get the Active Language
                string activeLanguage = PIResourceStrings.GetActiveLanguage();

                m_changableStorageMeans = new List<string>();

                List<CStorageMean> listStorageMeans = new List<CStorageMean>();
                using (CSQL.LockDb()) {
                    // Unlike pdictStorageMeans there is no English fallback here, so a language
                    // with no changeable rows gives an empty list. Codes are de-duplicated in
                    // query order.
                    listStorageMeans = CSQL.pDBLocked.Table<CStorageMean>().Where(s => s.pbIsChangeable == true && s.psLanguage == activeLanguage).ToList();
                }

                foreach (CStorageMean sm in listStorageMeans) {
                    if (!m_changableStorageMeans.Contains(sm.psCode)) {
                        m_changableStorageMeans.Add(sm.psCode);
                    }
                }
                return m_changableStorageMeans;
            }
        }
    }
}
