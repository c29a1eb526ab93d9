/*
 * Reads the language definition table. A static dictionary keyed by piLanguageId is filled from
 * the database on first access and kept for the process, while GetLanguageCode queries the table
 * directly on every call. Both reads hold CSQL.LockDb() around the database access.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using Fennenix.Mobil.BaseLib;



namespace DalsaTor.NonGUI.Db
{
    [Serializable]
    public class CDefLanguage
    {
        /// <summary>
        /// Shared by all instances; it stays null until pdicDefLanguages is first read.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, CDefLanguage> m_dicDefLanguages;

        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; protected set; }

        public int piLanguageId { get; set; }
        public string psLanguage { get; set; }
        /// <summary>
        /// this is the code for the corresponding language code flag
        /// e.g. piLanguageId=8 -> ctlFranceFlag
        /// </summary>
        public string psImageResId { get; set; }

        public static System.Collections.Generic.Dictionary<int, CDefLanguage> pdicDefLanguages
        {
            get
            {
                // The dictionary is built only once, so rows added to the table later are not seen
                // through it.
                if (m_dicDefLanguages == null)
                {
                    m_dicDefLanguages = new Dictionary<int, CDefLanguage>();
                    List<CDefLanguage> xlDefLanguages = null;
                    using (CSQL.LockDb())
                    {
                        xlDefLanguages = CSQL.pDBLocked.Table<CDefLanguage>().ToList();                        
                    }
                    if (xlDefLanguages != null)
                    {
                        foreach (CDefLanguage defLanguage in xlDefLanguages)
                        {
                            // If two rows share a piLanguageId, the first row returned wins and
                            // later ones are skipped, so Add never throws on a duplicate key.
                            if (!m_dicDefLanguages.ContainsKey(defLanguage.piLanguageId))
                                m_dicDefLanguages.Add(defLanguage.piLanguageId, defLanguage);                            
                        }
                    }
                }
                return m_dicDefLanguages;
            }
        }


        public static string GetLanguageCode(int code)
        {
            
            // Zero is treated as language 1, so GetLanguageCode(0) returns the same text as
            // GetLanguageCode(1).
            if (code == 0) 
                code = 1;

            CDefLanguage lang = null;
            using (CSQL.LockDb())
            {
                lang = CSQL.pDBLocked.Table<CDefLanguage>().Where(c => c.piLanguageId == code).FirstOrDefault();
            }
            // An unknown id yields an empty string, not null.
            if (lang != null)
                return lang.psLanguage;
            else
                return "";
                
        }

    }
}
