/*
 * Keeps a release number as a SQLite row; CDriver.GetCurrentDriver replaces all rows with a single
 * new one when it corrects a driver match.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using SQLite;
using Fennenix.Mobil.BaseLib;
using DalsaTor;

namespace DatabaseLib
{
    /// <summary>
    /// Daten des Fahrer für die Persistierung
    /// </summary>
    [Serializable]
    public class CLastDriver
	{
        [PrimaryKey, AutoIncrement]
		public Int32 pi4OId { get; set; }

        public string psReleaseNumber { get; set; }

        /// <summary>
        /// Returns null whenever Application.psRelNo is set; otherwise the first stored row, or
        /// null when the table is empty.
        /// </summary>
        public static CLastDriver GetLastDriver()
        {
            CLastDriver lastDriver = null;

            using (CSQL.LockDb())
            {
                if (string.IsNullOrEmpty(Application.psRelNo))
                {
                    //Android Version
                    lastDriver = CSQL.pDBLocked.Table<CLastDriver>().FirstOrDefault();
                }                
            }
            return lastDriver;
        }
  


    }
}
