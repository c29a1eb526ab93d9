/*
 * Stores one log entry with its level, time and message as a SQLite row. pDriver is not tied to
 * the entry. It loads the first CDriver row in the table and keeps it once found, so all entries
 * report the same driver.
 */
using DalsaTor;
using Fennenix.Mobil.BaseLib;
using SQLite;
using System;
using System.Linq;
namespace DatabaseLib
{
    /// <summary>
    /// Logging des MC
    /// </summary>
    [Serializable]
    public class CLogging
    {
        [PrimaryKey, AutoIncrement]
        public Int32 pi4OId { get;  set; }

        private CDriver m_Driver;

        public ELogLevel peLogLevel { get; set; }

        public DateTime pLogDate { get; set; }

        public String psLogMessage { get; set; }

        public CDriver pDriver
        {
            get
            {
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

        /// <summary>
        /// peLogLevel is stored as these numbers, 1 for Info up to 6 for All.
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

    }



}
