/*
 * Keeps predefined message texts per language in SQLite and serves them through one static
 * dictionary keyed by pi4Position, built on first use for the active language with English as
 * fallback. ClearCache drops that dictionary so the next read rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using System.Runtime.CompilerServices;

namespace DatabaseLib
{
    [System.SerializableAttribute()]
    public class CPredefinedMessage
    {
        /// <summary>
        /// Shared by every instance of the class; null means the dictionary must be built on the
        /// next access.
        /// </summary>
        private static Dictionary<int, CPredefinedMessage> m_dicPredefinedMessages = null;

        #region AttributeTable

        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }
        public int pi4Position { get; set; }
        public string psText { get; set; }
        public bool pbExtaMessageValue { get; set; }
        public string psLanguage { get; set; }

        #endregion
        #region Constructors

        public CPredefinedMessage(string language, int i4Position, string sText, bool extraMessageValue)
        {
            pi4Position = i4Position;
            psText = sText;
            psLanguage = language;
            pbExtaMessageValue = extraMessageValue;
        }

        public CPredefinedMessage()
        {
        }

        #endregion

        public static Dictionary<int, CPredefinedMessage> pdicMessages
        {
            get
            {
                if (m_dicPredefinedMessages == null)
                {
                    string activeLanguage = PIResourceStrings.GetActiveLanguage();
                    m_dicPredefinedMessages = new Dictionary<int, CPredefinedMessage>();

                    List<CPredefinedMessage> messages = null;

                    using (CSQL.LockDb())
                    {
                        messages = (from status in CSQL.pDBLocked.Table<CPredefinedMessage>()
                                    where status.psLanguage == activeLanguage
                                      select status).ToList();
                        // Falls back to "en" only when the active language has no rows at all; if
                        // English has none either, an empty dictionary is cached.
                        if (messages.Count == 0)
                        {
                            messages = (from status in CSQL.pDBLocked.Table<CPredefinedMessage>()
                                        where status.psLanguage == "en"
                                         select status).ToList();
                        }
                    }
                    if (messages != null)
                    {
                        foreach (CPredefinedMessage preDef in messages)
                        {
                            // Add throws ArgumentException if two rows of the chosen language
                            // share a pi4Position, for example two rows at position 3.
                            m_dicPredefinedMessages.Add(preDef.pi4Position, preDef);
                        }
                    
                    }
        
                }
                return m_dicPredefinedMessages;
            }
        }

        /// <summary>
        /// Needed after the active language or the message table changes, because pdicMessages
        /// otherwise keeps returning the first dictionary it built.
        /// </summary>
        internal static void ClearCache()
        {
            m_dicPredefinedMessages = null;
        }
    }
}
