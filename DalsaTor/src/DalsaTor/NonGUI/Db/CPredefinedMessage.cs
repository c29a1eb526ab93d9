/*
 * Holds predefined message texts per language and serves them through a static dictionary keyed by
 * position. The first read of pdicMessages loads the rows for the active language, falling back to
 * English rows when there are none. The result is kept until ClearCache resets it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Fennenix.Mobil.BaseLib;
using GUILayer;

namespace DalsaTor.NonGUI.Db
{
    [Serializable]
    public class CPredefinedMessage
    {
        /// <summary>
        /// Shared cache. The active language is read only while this is null, so a language switch
        /// takes effect only after ClearCache.
        /// </summary>
        private static Dictionary<int, CPredefinedMessage> m_dicPredefinedMessages;

        [AutoIncrement, PrimaryKey]
        public int pi4OId { get; set; }
	
        public int pi4Position { get; set; }

        public string psText { get; set; }

        public bool pbExtaMessageValue { get; set; }

        public string psLanguage { get; set; }

        public CPredefinedMessage(string language, int i4Position, string sText, bool extraMessageValue)
        {
            this.pi4Position = i4Position;
            this.psText = sText;
            psLanguage = language;
            this.pbExtaMessageValue = extraMessageValue;
        }

        /// <summary>
        /// Parameterless constructor used by sqlite-net when reading rows.
        /// </summary>
        public CPredefinedMessage()
        { 

        }

        /// <summary>
        /// Dictionary of all language specific messages
        /// </summary>
        public static Dictionary<int, CPredefinedMessage> pdicMessages
        {
            get
            {
                if (m_dicPredefinedMessages == null)
                {                    
                    string activeLanguage = PIResourceStrings.GetActiveLanguage();
                    m_dicPredefinedMessages = new Dictionary<int, CPredefinedMessage>();

                    List<CPredefinedMessage> xlList = null;
                    
                    using (CSQL.LockDb())
                    {
                        xlList = (from status in CSQL.pDBLocked.Table<CPredefinedMessage>()
                                    where status.psLanguage == activeLanguage
                                    select status).ToList<CPredefinedMessage>();
                        // If the active language has no rows, the English ("en") rows are loaded
                        // instead. If those are also missing, the dictionary stays empty.
                        if (xlList.Count == 0) //English messages list scan
                        {
                            xlList = (from status in CSQL.pDBLocked.Table<CPredefinedMessage>()
                                        where status.psLanguage == "en"
                                        select status).ToList<CPredefinedMessage>();
                        }
                    }

                    if (xlList != null)
                    {
                        foreach (CPredefinedMessage xItem in xlList)
	                    {
                            // Positions must be unique within the loaded language; a duplicate
                            // pi4Position makes Add throw an ArgumentException.
                            m_dicPredefinedMessages.Add(xItem.pi4Position, xItem);
                        }
                    }
                }
                
                return m_dicPredefinedMessages; 
            }
        }

        /// <summary>
        /// Clears the cache
        /// </summary>
        internal static void ClearCache()
        {
            // The next read of pdicMessages rebuilds the dictionary from the database.
            m_dicPredefinedMessages = null;
        }
	

    }
}
