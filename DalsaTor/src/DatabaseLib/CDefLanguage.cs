/*
 * Maps rows of the language table to their language ids, either as a dictionary built once or by
 * querying one id directly. Both paths read under CSQL.LockDb() through CSQL.pDBLocked.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using Fennenix.Mobil.BaseLib;

namespace DatabaseLib
{
    [Serializable]
    public class CDefLanguage
    {
        /// <summary>
        /// Null until pdicDefLanguages is first read; after that it is kept and never reloaded by
        /// this class, so later table changes are not reflected in it.
        /// </summary>
        private static Dictionary<int, CDefLanguage> m_dicDefLanguages;

        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }
        public int piLanguageId { get; set; }
        public String psLanguage { get; set; }
        public String psImageResId { get; set; }

        public static Dictionary<int, CDefLanguage>
            pdicDefLanguages
        {
            get
            {
                if (m_dicDefLanguages == null)
                {
                    m_dicDefLanguages = new Dictionary<int, CDefLanguage>();
                    List<CDefLanguage> xlLang = null;
                    using (CSQL.LockDb())
                    {
                        xlLang = CSQL.pDBLocked.Table<CDefLanguage>().ToList();
                    }
                    if (xlLang != null)
                    {
                        foreach (CDefLanguage c in xlLang)
                        {
                            // When several rows share a language id, the first row read wins and
                            // the later ones are skipped.
                            if (m_dicDefLanguages.ContainsKey(c.piLanguageId) == false)
                            {
                                m_dicDefLanguages.Add(c.piLanguageId, c);
                            }
                        }
                    }
                }
                return m_dicDefLanguages;
            }
        }

        public static String GetLanguageCode(int code)
        {
            // Id 0 falls back to id 1, so codes 0 and 1 return the same text.
            if (code == 0)
            {
                code = 1;
            }
            CDefLanguage myLang = null;
            using (CSQL.LockDb())
            {
                myLang =
                    CSQL.pDBLocked.Table<CDefLanguage>()
                    .Where(c => c.piLanguageId == code)
                    .FirstOrDefault();
            }
            if (myLang != null)
            {
                return myLang.psLanguage;
            }
            // An unknown id yields an empty string rather than null.
            return "";
        }




    }
}
