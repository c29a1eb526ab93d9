/*
 * Describes one log entry stored in SQLite, with its level, timestamp and message, plus lazy
 * access to the driver row.
 */
using System;
using System.Linq;

using SQLite;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor.NonGUI.Db
{
    [Serializable]
    public class CLogging
    {
        /// <summary>
        /// The levels carry explicit numbers from 1 to 6.
        /// </summary>
        public enum ELogLevel
        {
            Info = 1,
            Debug = 2,
            Error = 3,
            Exception = 4,
            Warning = 5,
            All = 6
        }

        private CDriver m_Driver = null;

        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; protected set; }

        public ELogLevel peLogLevel { get; set; }
        public DateTime pLogDate { get; set; }

        public string psLogMessage { get; set; }

        public CDriver pDriver
        {
            get
            {
                // Loads the first CDriver row once; while the table is empty the field stays null
                // and the table is queried again on each read.
                if (m_Driver == null)
                {
                    using (CSQL.LockDb())
                    {
                        m_Driver = CSQL.pDBLocked.Table<CDriver>().FirstOrDefault();
                    }
                }
                return m_Driver;
            }
        }
    }
}
