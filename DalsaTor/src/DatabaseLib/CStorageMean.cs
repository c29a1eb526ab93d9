/*
 * Loads storage-mean codes from the local database and gives them in two forms: a dictionary keyed
 * by code and a list of changeable codes. Both static getters query the CStorageMean table under
 * CSQL.LockDb() on every access. Each access also replaces its static backing field with a fresh
 * collection, so callers should cache the result when they read it repeatedly.
 */
using System.Collections.Generic;
using System;
using System.Linq;

using SQLite;
using GUILayer;
using Fennenix.Mobil.BaseLib;


namespace DatabaseLib
{
    [Serializable]
    public class CStorageMean
    { 
        /// <summary>
        /// Replaced on every read of changeableStorageMeans.
        /// </summary>
        private static List<String> m_changableStorageMeans;

        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }
        public string psCode { get; set; }
        public string psCodeText { get; set; }
        public string psLanguage { get; set; }
        public bool pbIsChangeable { get; set; }

        /// <summary>
        /// Rebuilt from scratch on every read of pdictStorageMeans.
        /// </summary>
        private static Dictionary<string, CStorageMean> m_dictStorageMeans;

        public static Dictionary<string,CStorageMean> pdictStorageMeans 
        {
            get
            {
                var activeLanguage = PIResourceStrings.GetActiveLanguage();
                m_dictStorageMeans = new Dictionary<string, CStorageMean>();

                List<CStorageMean> check = new List<CStorageMean>();
                // retrieving stoarge means for current language
                using (CSQL.LockDb())
                {
                    check = CSQL.pDBLocked.Table<CStorageMean>().Where(s => activeLanguage == s.psLanguage).ToList();

                    if (check.Count == 0)
                    {
                        // The "en" rows are used only when the active language has no storage
                        // means at all.
                        check = CSQL.pDBLocked.Table<CStorageMean>().Where(s => "en" == s.psLanguage).ToList();
                    }
                }

                if (check != null)
                {
                    foreach (CStorageMean sm in check)
                    {
                        // When several rows share a psCode, the first row returned by the query is
                        // kept and the others are skipped.
                        if(!m_dictStorageMeans.ContainsKey(sm.psCode)){
                            m_dictStorageMeans.Add(sm.psCode, sm);
                        }
                    }
                }
            	return m_dictStorageMeans;
            }
        
        }

        /// <summary>
        /// Retrieve changeable storage means
        /// </summary>
        public static List<String> changeableStorageMeans
        {
            get
            {
                var activeLanguage = PIResourceStrings.GetActiveLanguage();
                m_changableStorageMeans = new List<string>();

                List<CStorageMean> check = new List<CStorageMean>();
                // retrieving stoarge means for current language
                using (CSQL.LockDb())
                {
                    // Unlike pdictStorageMeans, this query has no "en" fallback. If the active
                    // language has no changeable rows, the list is empty.
                    check = CSQL.pDBLocked.Table<CStorageMean>().Where(s => true == s.pbIsChangeable && activeLanguage == s.psLanguage).ToList();
                }

                foreach (CStorageMean sm in check)
                {
                    // Removes repeated codes, so rows with codes A, A, B yield ["A","B"].
                    if (!m_changableStorageMeans.Contains(sm.psCode))
                    {
                        m_changableStorageMeans.Add(sm.psCode);
                    }
                }

                return m_changableStorageMeans;
            }
        }
    }
}
