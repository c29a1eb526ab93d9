/*
 * Keeps every log entry the base logger writes, also in a memory list of JSON objects holding the
 * level and formatted text. Once the list reaches the threshold, the first threshold entries are
 * packed into one JSON object. That object is stored as a CToDo row of the export type and then
 * removed from the list. The last instance constructed is exposed through pInstance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennenix.Mobil.BaseLib;

using System.Json;
using ComLib.Db;

namespace ComLib
{
    public class XLogDB : XLog
    {
        private static XLogDB m_cInstance;
        private List<JsonObject> m_lAppLog = new List<JsonObject>();

        private int m_i4LogUploadThreshold;

        private Boolean m_bIsWritingIntoDB;

        private int m_i4ExportToDoType;

        /// <summary>
        /// The threshold goes through the property, so any value below 100 becomes 100.
        /// Constructing a new instance replaces the static instance.
        /// </summary>
        public XLogDB(int i4LogUploadThreshold = 100, int i4ExportToDoType = 300) {
            this.m_i4ExportToDoType = i4ExportToDoType;
            pi4LogUploadThreshold = i4LogUploadThreshold;
            m_cInstance = this;
        }

        public int pi4LogUploadThreshold
        {
            get { return m_i4LogUploadThreshold; }
            // For example, 50 is stored as 100 and 250 stays 250.
            set { m_i4LogUploadThreshold = Math.Max(100,value); }
        }


        public static XLogDB pInstance
        {
            get { return m_cInstance; }
        }

        public override void createLogEntry(ELogLevel eLogLevel, String sFormatString, params Object[] pars)
        {
            base.createLogEntry(eLogLevel, sFormatString, pars);
            AddEntry(eLogLevel, sFormatString, pars);
        }



        private int GetLogEntryCount()
        {
            return m_lAppLog.Count;
        }

        private List<JsonObject> GetEntries(int iMaxId)
		{
            return m_lAppLog.GetRange(0, iMaxId);
		}

        private void AddEntry(ELogLevel eLogLevel, String sFormatString, params Object[] pars)
		{
			JsonObject cEntry = new JsonObject();
            cEntry.Add("LogLevel", eLogLevel.ToString());
            cEntry.Add("Description", String.Format(sFormatString, pars));
            m_lAppLog.Add(cEntry);
            

			// The flag stops a nested upload when the catch in UploadLog logs its error, since
			// that call comes back through AddEntry. With threshold 100, the 100th entry starts an
			// upload of entries 0 to 99.
			if (GetLogEntryCount() >= m_i4LogUploadThreshold && !m_bIsWritingIntoDB)
			{	
                UploadLog(m_i4LogUploadThreshold);
			}

		}

        private void UploadLog(int iMaxId)
		{
			m_bIsWritingIntoDB = true;
			try 
			{
				JsonObject cEntries = new JsonObject();
				int i = 0;
                for (i = 0; i < iMaxId; i++)
				{					
                    // Keys run "Log entry 0", "Log entry 1" and so on, so each key is unique
                    // within one upload.
                    cEntries.Add("Log entry " + i, this.m_lAppLog[i]);
				}
				CToDo cLogToDo = new CToDo();
                cLogToDo.psAdditionalInfo = cEntries.ToString();
				cLogToDo.pi4Type = m_i4ExportToDoType;
				using (var _DBLocker = CSQL.LockDb())
				{
					CSQL.pDBLocked.Insert(cLogToDo);
				}
				// Entries are removed only after the insert succeeds. On failure they stay in the
				// list, and the next added entry tries the upload again.
				DeleteUploaded(iMaxId);
			} 
			catch (Exception ex)
			{
				this.createLogEntry(ELogLevel.Error, "Could not write Logs into ToDo Table, reason: "+ex.Message);
			}
			this.m_bIsWritingIntoDB = false;
		}

        private void DeleteUploaded(int iMaxId)
		{
			this.m_lAppLog.RemoveRange(0, iMaxId);
		}
    }
}
